namespace Welvitor.OfficeAddin.Net.Connect
{
    using System;
    using Welvitor.OfficeAddin.Net.Common;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Implements a set of Office Add-in utility functions.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class OfficeAddinUtilities : StandardOleMarshalObject, IOfficeAddinUtilities
    {
        /// <summary>
        /// Every call is forwarded to this connect object's add-in manager, so it has to be set
        /// before any interface method is called.
        /// </summary>
        private ConnectBase m_Connect;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Connect">An instance of the main connect class for the product.</param>
        public OfficeAddinUtilities(ConnectBase Connect)
        {
            // Calls from other programs are logged with their arguments at debug level before
            // being forwarded.
            Logger.LogStack(Level.Debug, Connect);
            m_Connect = Connect;
        }

        /// <summary>
        /// Pre-process additional content contained in URIs for all HTML objects of the open documents.
        /// The XML file that contains the URI-to-PDF mapping is created. The call is synchronous.
        /// </summary>
        /// <param name="xmlFileName">Full path to an XML file where the mapping should be written</param>
        /// <param name="optionFileName">Option XML string to specify additional processing options</param>
        /// <returns>The result code returned by the add-in manager.</returns>
        public System.Int64 GeneratePreProcessInfo(string xmlFileName, string optionFileName)
        {
            Logger.LogStack(Level.Debug, xmlFileName, optionFileName);
            return m_Connect.AddinManager.GeneratePreProcessInfo(xmlFileName, optionFileName);
        }

        // .NET implementation of GeneratePreProcessInfo
        public System.Int64 GeneratePreProcessInfoSharp(string xmlFileName, bool convertLinks, bool convertHeadings)
        {
            Logger.LogStack(Level.Debug, xmlFileName, convertLinks, convertHeadings);
            return m_Connect.AddinManager.GeneratePreProcessInfoSharp(xmlFileName, convertLinks, convertHeadings);
        }

        /// <summary>
        /// Command to open a document specified by the full path of the file.
        /// </summary>
        /// <param name="fileNameArray">An array of the document file name items, including full path of the item.</param>
        /// <returns>The opened document object.</returns>
        public object OpenDocument(string[] fileNameArray)
        {
            Logger.LogStack(Level.Debug, fileNameArray);
            return m_Connect.AddinManager.OpenDocument(fileNameArray);
        }

        
        /// <summary>
        /// Creates a Pdf by calling the add-in manager's CreatePDF function as an external call.
        /// </summary>
        /// <returns>true if Pdf created successfully, false otherwise.</returns>
        public bool CreatePdf()
        {
            Logger.LogStack(Level.Debug);
            // The flag is set before the call so the manager treats this creation as external; it
            // stays set after the call returns.
            m_Connect.AddinManager.IsExternalCall = true;
            return m_Connect.AddinManager.CreatePDF();
        }

        /// <summary>
        /// Sets Office Add-in option value identified by option string.
        /// </summary>
        /// <param name="option">command option identifier</param>
        /// <param name="value">command option value</param>
        /// <returns>The result returned by the add-in manager.</returns>
        public bool SetOption(string option, object value)
        {
            // Unlike the other calls, options and dumps are forwarded without being logged.
            return m_Connect.AddinManager.SetOption(option, value);
        }

        /// <summary>
        /// Dumps the Add-in command options assembled so far by the Add-in manager.
        /// </summary>
        /// <returns>Options dump data.</returns>
        public object DumpOptions()
        {
            return m_Connect.AddinManager.DumpOptions();
        }

    }
}
