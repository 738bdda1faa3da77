using System;
using System.IO;
using weldaVo.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace weldaVo.Utilities.Tests
{
    /// <summary>
    /// Points the user's special folders at a fresh temp folder before any test touches them, and
    /// writes the options file that Locale reads once per process.
    /// </summary>
    internal static class TestFolders
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "wv-utilities-tests-" + Guid.NewGuid().ToString("N"));

        static TestFolders()
        {
            IWorkEnvironment.GetFolderPath = folder => Path.Combine(Home, folder.ToString());

            string options = Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                          "weldaVo\\", "Work\\", "Configs\\", "imWorkOptions.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(options));
            File.WriteAllText(options,
                "<ws_options><ws_option name='common'><key name='iwLocale' value='de-DE'/></ws_option></ws_options>");
        }

        public static void Init()
        {
        }
    }
}
