namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Microsoft Excel Document interface
    /// </summary>
    //============================================================================
    public interface IWExcelDocument
    {
        //========================================================================
        /// <summary>
        /// Is the current document protected?
        /// </summary>
        //========================================================================
        bool IsProtected();

        //========================================================================
        /// <summary>
        /// Return Excel file format
        /// </summary>
        //========================================================================
        int FileFormat
        {
            // Excel file format code as an int, so callers need no Excel interop types.
            get;
        }

        //========================================================================
        /// <summary>
        /// Save the active excel document.
        /// </summary>
        /// <param name="SaveAsUI">The value of this argument is always ignored.</param>
        //========================================================================
        bool Save(bool SaveAsUI, ref bool Cancel);
    };
}
