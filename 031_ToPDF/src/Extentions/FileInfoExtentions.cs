/*
 * Deletes a file only if it exists, first resetting a read-only file's attributes to Normal, since
 * Delete fails on read-only files.
 */
using System.IO;

namespace ToPDF.Extentions
{
    public static class FileInfoExtentions
    {
        public static void Delete2(this FileInfo fi)
        {
            if (fi.Exists)
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    fi.Attributes = FileAttributes.Normal;

                fi.Delete();
            }
        }
    }
}
