/*
 * Runs two agent background tasks with their side effects replaced: the IWLink process launcher is
 * swapped for a recorder, and Chromium extraction goes to a delegate. Dispose restores the
 * launcher and removes any Chromium folder the test created next to the assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class BackgroundTaskTests : RedirectedFolders
    {
        private readonly string _source = Path.Combine(Path.GetDirectoryName(typeof(ReadRegCustom).Assembly.Location), "Chromium");
        private readonly Func<ProcessStartInfo, Process> _launcher = IWLink.Launcher;

        public override void Dispose()
        {
            base.Dispose();
            IWLink.Launcher = _launcher;
            if (Directory.Exists(_source))
            {
                Directory.Delete(_source, true);
            }
        }

        [Fact]
        public void CheckAutoupdate_StartsTheUpdaterCommandThroughIwl()
        {
            ProcessStartInfo started = null;
            // Records the start info and returns null instead of starting a process.
            IWLink.Launcher = info => { started = info; return null; };

            new WAgentBackgroundCheckAutoupdate().Execute();

            Assert.Equal("iwlnrl.exe", Path.GetFileName(started.FileName));
            Assert.Equal("\"iwl:dms=dummy&WUpdaterRxCmd&message:check_update_interval\"", started.Arguments);
        }

        [Fact]
        public void ExtractChromium_CopiesTheInstalledFolderElseExtracts()
        {
            string extractedTo = null;
            // The delegate receives the target directory whenever the task extracts rather than
            // copies.
            var task = new WAgentBackgroundExtractChromiumBinaries(target => extractedTo = target);
            string target = new ReadRegCustom().EMMChromiumDirectory;

            task.Execute();
            Assert.Equal(target, extractedTo);

            // Once a Chromium folder exists beside the assembly, the task copies it to the target
            // and no longer calls the delegate.
            extractedTo = null;
            Directory.CreateDirectory(Path.Combine(_source, "locales"));
            File.WriteAllText(Path.Combine(_source, "locales", "en-US.pak"), "pak");
            task.Execute();
            Assert.Null(extractedTo);
            Assert.Equal("pak", File.ReadAllText(Path.Combine(target, "locales", "en-US.pak")));
        }
    }
}
