/*
 * Two static helpers: one reads text embedded in this assembly, the other has the shell open a
 * file in its associated program and logs a failure rather than throwing it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Welvitor.OfficeAddin.Net.Utils
{
    public static class Utilities
    {
        /// <summary>Reads a text resource of this assembly, e.g. ".UIResources.Ribbon.RibbonWord.xml".</summary>
        public static string ReadString(string relativeName)
        {
            var assembly = typeof(Utilities).Assembly;
            // The name is appended as is, so it must start with a dot. For example, the assembly
            // name plus ".UIResources.Ribbon.RibbonWord.xml" forms the full manifest resource
            // name.
            Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + relativeName);
            if (stream == null)
                throw new FileNotFoundException("Resource not found: " + relativeName);
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Opens a file in the program the system associates with it.</summary>
        public static void OpenDocument(string fileName)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Common.Logger.Log(Common.Level.Error, "OpenDocument {0}: {1}", fileName, e.Message);
            }
        }
    }
}
