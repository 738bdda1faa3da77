using System.IO;

namespace Welvitor.OfficeAddin.Net.Common.Utils
{
    /// <summary>
    /// Copies the add-in's help file beside the add-in to the temp folder, where the help viewer may open
    /// it, and removes that copy again.
    /// </summary>
    public static class HelpFileHelper
    {
        public const string HelpFileName = "WelvitorOfficeAddin.chm";

        public static string TempHelpFile
        {
            get { return Path.Combine(Path.GetTempPath(), HelpFileName); }
        }

        public static void PrepareHelpFile()
        {
            string source = Path.Combine(Path.GetDirectoryName(typeof(HelpFileHelper).Assembly.Location), HelpFileName);
            if (File.Exists(source))
            {
                File.Copy(source, TempHelpFile, true);
            }
        }

        public static void DeleteTempHelpFile()
        {
            if (File.Exists(TempHelpFile))
            {
                File.Delete(TempHelpFile);
            }
        }
    }
}
