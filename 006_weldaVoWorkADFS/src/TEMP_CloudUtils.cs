namespace weldaVo.iwObjects
{
    // TEMPORARY until 007 has CloudUtils.IsDirectoryWritable (adfs)
    internal static class CloudUtils
    {
        internal static bool IsDirectoryWritable(string path) => false;
    }
}
