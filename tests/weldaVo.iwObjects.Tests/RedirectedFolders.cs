using System;
using System.IO;
using weldaVo.Utilities;

namespace weldaVo.iwObjects.Tests
{
    /// <summary>
    /// Points the folders the code looks up (IWorkEnvironment.GetFolderPath, SysWorkFolder) into a
    /// fresh temp folder for one test, and back afterwards.
    /// </summary>
    public abstract class RedirectedFolders : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "iwobjects-" + Guid.NewGuid().ToString("N"));
        private readonly Func<Environment.SpecialFolder, string> _getFolderPath = IWorkEnvironment.GetFolderPath;

        protected RedirectedFolders()
        {
            IWorkEnvironment.GetFolderPath = folder => Path.Combine(Folder, folder.ToString());
            SysWorkFolder.Reset();
        }

        public virtual void Dispose()
        {
            IWorkEnvironment.GetFolderPath = _getFolderPath;
            SysWorkFolder.Reset();
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
