using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Defines the list of options for a File Picker File Type Filter during open/save operations.
    /// </summary>
    [ComVisible(true), Guid("9DC9AF54-B96B-47CE-B92C-94FBC413088D")]
    public enum IWEnumFileFilterType
    {
        /// <summary>
        /// Use system default
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// MS Word file
        /// </summary>
        Winword = 1,
        /// <summary>
        /// MS Excel file
        /// </summary>
        Excel = 2,
        /// <summary>
        /// MS PowerPoint file
        /// </summary>
        PowerPoint = 3,
        /// <summary>
        /// MS Visio file
        /// </summary>
        Visio = 4,
        /// <summary>
        /// MS Project file
        /// </summary>
        Project = 5,
        /// <summary>
        /// PDF file
        /// </summary>
        PDF = 6
    }
}
