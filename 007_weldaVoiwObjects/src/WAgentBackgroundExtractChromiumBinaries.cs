using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.IO;
using System.Management;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// WebAgent class to extract chromium binaries under %appdata%/local if it does not exit
    /// </summary>
    public class WAgentBackgroundExtractChromiumBinaries : IWAgentBackgroundRunOnceTask
    {
        private const string CHROMIUM_FOLDER_NAME = "Chromium";
        public string Name { get; private set; } = "extract chromium binaries";
        /// <summary>
        /// Seconds the runner waits before Execute; defaults to 10.
        /// </summary>
        public int DelayInSeconds { get; set; } = 10;

        /// <summary>
        /// Use this contructor while creating an object of this class
        /// </summary>
        /// <param name="extract"></param>
        public WAgentBackgroundExtractChromiumBinaries(Action<string> extract)
        {
            Extract = extract;
        }

        /// <summary>
        /// Method to extract 
        /// </summary>
        private Action<string> Extract { get; }

        /// <summary>
        /// Not used yet
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Implementation of the interface method
        /// </summary>
        public void Execute()
        {
            Log.TraceEnter();
            string chromiumdirectory = new ReadRegCustom().EMMChromiumDirectory;
            // Runs only when the target folder is absent, so an existing folder, even partial, is
            // never refreshed.
            if (!IWorkDirectory.Exists(chromiumdirectory))
            {
                // Source is the Chromium folder beside the assembly holding ReadRegCustom, i.e.
                // the install folder.
                string sourcechromiumdirectory = Path.Combine(Path.GetDirectoryName(typeof(ReadRegCustom).Assembly.Location), CHROMIUM_FOLDER_NAME);
                if (IWorkDirectory.Exists(sourcechromiumdirectory))
                {
                    // Copying from the install folder is preferred; extraction is the fallback
                    // when that folder is missing too.
                    IWorkDirectory.CopyDirectory(sourcechromiumdirectory, chromiumdirectory, true);
                }
                else
                {
                    // Extract must be non-null here or this call throws; it receives the target
                    // folder path.
                    Extract(chromiumdirectory);
                }
            }
            Log.TraceExit();
        }
    }
}
