using System;
using System.IO;

namespace weldaVo.Utilities
{
    public static class FileUtil
    {
        /// <summary>
        /// 1 when the file exists, 0 when it does not, -1 when the path cannot be checked.
        /// </summary>
        public static int FileExists(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                    return -1;
                return File.Exists(Path.GetFullPath(path)) ? 1 : 0;
            }
            catch (Exception e)
            {
                Log.Debug($"FileExists '{path}': {e.Message}");
                return -1;
            }
        }

        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(path);
        }

        /// <summary>
        /// A temporary file is one whose extension is .tmp.
        /// </summary>
        public static bool IsTempFile(string path)
        {
            return !string.IsNullOrEmpty(path) && string.Equals(Path.GetExtension(path), ".tmp", StringComparison.OrdinalIgnoreCase);
        }

        public static string GetTempFileName()
        {
            return Path.GetTempFileName();
        }

        public static void FileCopy(string source, string destination, bool overwrite)
        {
            File.Copy(source, destination, overwrite);
        }

        /// <summary>
        /// Deletes the file, clearing a read-only attribute first; a missing file is no error.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (!File.Exists(path))
                return;
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
        }

        public static bool IsNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && long.TryParse(value, out _);
        }

        /// <summary>
        /// True when a file can be created in the folder.
        /// </summary>
        public static bool IsLocationWritable(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, Path.GetRandomFileName());
                using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Debug($"Location '{folder}' is not writable: {e.Message}");
                return false;
            }
        }
    }
}
