/*
 * Checks how options are read: WOptionsManager lookups with type conversion and defaults, and the
 * typed WOptionsSettings views over the options on the WServerMgr singleton and over a local
 * config file. It also covers the filter parser and the options file watcher. Each test creates
 * Folder from the RedirectedFolders base, and Dispose clears the singleton's Options so no test
 * sees another's values.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Xunit;

// Mono's JIT has crashed (SIGSEGV) while test classes started at the same moment; the tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace weldaVo.iwObjects.Tests
{
    /// <summary>
    /// Tests that change process-wide state (server manager, folders, environment) or use the
    /// server stand-in run one at a time.
    /// </summary>
    [CollectionDefinition("process state", DisableParallelization = true)]
    public class ProcessStateCollection : ICollectionFixture<ServerFixture>
    {
    }

    [Collection("process state")]
    public class OptionsTests : RedirectedFolders
    {
        public OptionsTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public override void Dispose()
        {
            base.Dispose();
            WServerMgr.Instance.Options = null;
        }

        /// <summary>
        /// Builds an options set with one option holding one key and value; tests add more keys or
        /// options to it.
        /// </summary>
        private static WOptions Options(string option, string key, string value)
        {
            var options = new WOptions();
            var keys = new WOptionKeys();
            keys.Add(key, value);
            options.Add(option, false, keys);
            return options;
        }

        [Fact]
        public void OptionsManager_ReadsValuesAsBooleanAndInt()
        {
            var options = Options("common", "Flag", "No");
            // Option names match ignoring case, so "COMMON" and "common" reach the same key
            // collection.
            options.ItemByName("COMMON").OptionNameValueCollection.Add("Count", "12");
            options.ItemByName("common").OptionNameValueCollection.Add("Bad", "abc");

            // Key names match ignoring case too: "flag" finds "Flag".
            Assert.Equal("No", WOptionsManager.GetOptionValue(options, "common", "flag", "x"));
            Assert.False(WOptionsManager.GetOptionValueAsBoolean(options, "common", "Flag", true));
            Assert.Equal(12, WOptionsManager.GetOptionValueAsInt(options, "common", "Count", -1));
            // "abc" doesn't parse as a number, so the default -1 comes back.
            Assert.Equal(-1, WOptionsManager.GetOptionValueAsInt(options, "common", "Bad", -1));
            Assert.Equal("dflt", WOptionsManager.GetOptionValue(options, "common", "Missing", "dflt"));
        }

        [Fact]
        public void OptionsManager_OnlyOpposingWordsChangeTheDefault()
        {
            // "maybe" is neither a yes nor a no word, so each call returns the default it was
            // given.
            var options = Options("common", "Flag", "maybe");

            Assert.True(WOptionsManager.GetOptionValueAsBoolean(options, "common", "Flag", true));
            Assert.False(WOptionsManager.GetOptionValueAsBoolean(options, "common", "Flag", false));
        }

        [Fact]
        public void Settings_AutoUpdateAndFilingReadTheServerOptions()
        {
            var options = Options("workagent", "EnableAutoUpdateChannelSelection", "N");
            options.ItemByName("workagent").OptionNameValueCollection.Add("UpdateCountdownInDays", "3");
            options.Add("common", false, new WOptionKeys());
            options.ItemByName("common").OptionNameValueCollection.Add("OpenMessageFromOnline", "Y");
            // From here the settings classes read this set; setting it back to null makes them
            // fall back to their defaults.
            WServerMgr.Instance.Options = options;

            Assert.False(WOptionsSettings.AutoUpdate.ChannelSelectionEnabled);
            Assert.Equal(3d, WOptionsSettings.AutoUpdate.UpdateCountdownInDays);
            Assert.True(WOptionsSettings.Filing.OpenMessageFromOnline);

            WServerMgr.Instance.Options = null;
            Assert.True(WOptionsSettings.AutoUpdate.ChannelSelectionEnabled);
        }

        [Fact]
        public void Settings_NativeFilePickerReadsTheOptionsFile()
        {
            // The file is written at the local app data path, so ConfigFilePath is expected to
            // resolve to it.
            var path = WOptionsSettings.NativeFilePicker.LocalAppDataConfigFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<Options><NativeFilePickerSettings><EnableNativeFilePicker>N</EnableNativeFilePicker>" +
                                    "<NativeFilePickerAsDefault>Y</NativeFilePickerAsDefault></NativeFilePickerSettings></Options>");

            Assert.Equal(path, WOptionsSettings.NativeFilePicker.ConfigFilePath);
            // With EnableNativeFilePicker set to N, both Enabled and TurnedOn are false, while
            // AsDefault still reads Y.
            Assert.False(WOptionsSettings.NativeFilePicker.Enabled);
            Assert.False(WOptionsSettings.NativeFilePicker.TurnedOn);
            Assert.True(WOptionsSettings.NativeFilePicker.AsDefault);
        }

        [Fact]
        public void InnerXmlParser_ReadsFilters()
        {
            // Only filter elements become entries; a filter without a types attribute gets an
            // empty string.
            var filters = WOptionInnerXMLParser.Parse("<filter name=\"Word\" types=\"DOC,DOCX\"/><other/><filter name=\"Mail\"/>")
                .Cast<WDocumentTypeFilter>().ToList();

            Assert.Equal(2, filters.Count);
            Assert.Equal("DOC,DOCX", filters[0].Types);
            Assert.Equal("", filters[1].Types);
        }

        [Fact]
        public void FileWatcher_SeesChangedOptionsFile()
        {
            // Mono's inotify watcher takes the backslash path literally; its managed watcher goes
            // through MONO_IOMAP like the rest of the file calls.
            Environment.SetEnvironmentVariable("MONO_MANAGED_WATCHER", "1");
            using (var changed = new ManualResetEventSlim())
            {
                // The handler sets the event, and the test waits up to 15 seconds for it after
                // writing the file.
                var watcher = (WOptionsFileWatcher)WOptionsFileWatcher.CreateInstance("imWorkOptions.xml");
                watcher.OnOptionsFileChanged += (s, e) => changed.Set();

                // The watcher is expected to watch imWorkOptions.xml in the weldaVo\Work\Configs
                // folder under application data.
                var dir = Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "weldaVo\\", "Work\\", "Configs\\");
                File.WriteAllText(Path.Combine(dir, "imWorkOptions.xml"), "<Options/>");

                Assert.True(changed.Wait(15000));
                watcher.Dispose();
            }
        }
    }
}
