using System;
using System.IO;

namespace weldaVo.iwObjects
{
    public static class CloudUtils
    {
        /// <summary>
        /// True when the folder exists, or can be created, and a file can be written in it.
        /// </summary>
        public static bool IsDirectoryWritable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                Directory.CreateDirectory(path);
                string probe = Path.Combine(path, Path.GetRandomFileName());
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
