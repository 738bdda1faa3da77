using System;
using System.IO;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// This class provides the option to watch for changes in options file.
    /// It watches for changes in the AppData and LocalAppData Work\Configs folders
    /// </summary>
    public class WOptionsFileWatcher : IWOptionsFileWatcher
    {
        /// <summary>
        /// Two watchers are kept because the options file can live in either the roaming AppData or
        /// the LocalAppData configs folder, and a change in either must raise the event.
        /// </summary>
        private readonly FileSystemWatcher m_oAppDataFileSystemWatcher = new FileSystemWatcher();
        private readonly FileSystemWatcher m_oLocalAppDataFileSystemWatcher = new FileSystemWatcher();

        /// <summary>
        /// Constructor
        /// </summary>
        public WOptionsFileWatcher()
        {
            // With no filter given, only the default options file name is watched.
            InitializeFileWatchers("imWorkOptions.xml");
        }

        /// <summary>
        /// Constructor to create the object with specified filter
        /// </summary>
        /// <param name="filter">string specifying the filter for file changed events</param>
        public WOptionsFileWatcher(string filter)
        {
            // An empty filter would match every file in the folder, so it is rejected along with
            // null.
            if (string.IsNullOrEmpty(filter))
            {
                throw (new ArgumentNullException("filter"));
            }

            InitializeFileWatchers(filter);
        }

        #region private method

        /// <summary>
        /// Initializes the file watchers for the AppData and LocalAppData configs folders
        /// </summary>
        /// <param name="filter">string specifying the filter for file changed events</param>
        private void InitializeFileWatchers(string filter)
        {
            // Watching AppData configs folder
            m_oAppDataFileSystemWatcher.Path = GetConfigDir(false);
            // FileName and DirectoryName are included so that creates, deletes and renames are
            // reported as well as writes.
            m_oAppDataFileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            m_oAppDataFileSystemWatcher.Filter = filter;
            m_oAppDataFileSystemWatcher.Changed += File_Changed;
            // Created, Deleted and Renamed all route to the same handler, so a replaced or removed
            // options file is treated like an edit.
            m_oAppDataFileSystemWatcher.Created += File_Changed;
            m_oAppDataFileSystemWatcher.Deleted += File_Changed;
            m_oAppDataFileSystemWatcher.Renamed += File_Changed;
            // Events only start once EnableRaisingEvents is set, so this comes after the path,
            // filter and handlers are in place.
            m_oAppDataFileSystemWatcher.EnableRaisingEvents = true;

            // Watching LocalAppData configs folder
            m_oLocalAppDataFileSystemWatcher.Path = GetConfigDir(true);
            m_oLocalAppDataFileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            m_oLocalAppDataFileSystemWatcher.Filter = filter;
            m_oLocalAppDataFileSystemWatcher.Changed += File_Changed;
            m_oLocalAppDataFileSystemWatcher.Created += File_Changed;
            m_oLocalAppDataFileSystemWatcher.Deleted += File_Changed;
            m_oLocalAppDataFileSystemWatcher.Renamed += File_Changed;
            m_oLocalAppDataFileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Gets the configs folder and makes sure it exists
        /// </summary>
        /// <param name="bLocalAppData">true for LocalAppData, false for AppData</param>
        /// <returns>configs folder path</returns>
        private static string GetConfigDir(bool bLocalAppData)
        {
            // The folder is always AppData or LocalAppData followed by weldaVo\Work\Configs.
            string sConfigDir = bLocalAppData
                ? Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "weldaVo\\", "Work\\", "Configs\\")
                : Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "weldaVo\\", "Work\\", "Configs\\");
            // The folder is created first, because a watcher cannot be given a path that does not
            // exist.
            EnsurePathExists(sConfigDir);
            return sConfigDir;
        }

        /// <summary>
        /// Creates the folder if it does not exist
        /// </summary>
        /// <param name="sPath">folder path</param>
        private static void EnsurePathExists(string sPath)
        {
            if (!Directory.Exists(sPath))
            {
                try
                {
                    Directory.CreateDirectory(sPath);
                }
                catch (Exception ex)
                {
                    // A failure to create the folder is only logged here. The Path assignment that
                    // follows can still throw if the folder is missing.
                    WProdCloudLog.PublishException(ExceptionType.Warning, ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Occurs when the file changes 
        /// Wait for 1 second allow for multiple changes to notify
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void File_Changed(object sender, FileSystemEventArgs e)
        {
            // The handler returns at once, and the wait and raise run off the watcher's thread.
            // Each file event starts its own task, so one save that fires several events raises
            // the event several times, each about a second later.
            IWorkTask.Run_Async(() =>
            {
                IWorkThread.Sleep(1000);
                // The event is raised with a null sender and empty args, so subscribers must
                // reread the options file themselves instead of using the arguments.
                OnOptionsFileChanged?.Invoke(null, new EventArgs());
            });
        }

        private bool bDisposed;
        /// <summary>
        /// IDisposable interface method
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose file watchers
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The watchers are released only on an explicit Dispose, and only once.
            if (disposing && !bDisposed)
            {
                m_oAppDataFileSystemWatcher?.Dispose();
                m_oLocalAppDataFileSystemWatcher?.Dispose();
                bDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Event handler when Options file changed
        /// </summary>
        public event EventHandler OnOptionsFileChanged;

        /// <summary>
        /// Gets and sets object for create instance
        /// </summary>
        public static Func<string, IWOptionsFileWatcher> CreateInstance { get; set; } = (filter) => { return new WOptionsFileWatcher(filter); };
    }
}
