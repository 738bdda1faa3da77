namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Microsoft Excel Application interface
    /// </summary>
    //============================================================================
    public interface IWExcelApplication
    {
        //========================================================================
        /// <summary>
        /// Total number of file opened by this application
        /// </summary>
        /// <param name="includeProtectedFile">include protected files</param>
        //========================================================================
        int GetFileCount(bool includeProtectedFile);

        //========================================================================
        /// <summary>
        /// Close the file with name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        //========================================================================
        bool CloseFile(string fileName);
    };
}
