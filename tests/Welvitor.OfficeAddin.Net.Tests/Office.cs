using System;
using System.IO;
using OfficeHost;
using Welvitor.OfficeAddin.Net.Common;

namespace Welvitor.OfficeAddin.Net.Tests
{
    /// <summary>
    /// A test's Office: a temp folder for its documents and the add-in's settings, and the host example
    /// driving the add-in.
    /// </summary>
    public sealed class Office : IDisposable
    {
        public Office()
        {
            Folder = Path.Combine(Path.GetTempPath(), "OfficeAddinTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(Folder, "config"));
            if (File.Exists(Logger.LogFile))
                File.Delete(Logger.LogFile);
        }

        public string Folder { get; private set; }

        public string Log
        {
            get { return File.Exists(Logger.LogFile) ? File.ReadAllText(Logger.LogFile) : string.Empty; }
        }

        public string Write(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Starts the host with the add-in loaded and set for unattended runs into the document's folder.</summary>
        public Host Start(string kind, string documentPath)
        {
            var host = new Host(kind, Host.CreateApplication(kind, documentPath));
            host.Start();
            host.Utilities.SetOption("PromptForFilename", false);
            host.Utilities.SetOption("OpenPDFFileAfterCreation", false);
            host.Utilities.SetOption("TargetFolderType", 3);
            return host;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
