using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IWNgcFile is an object to contain parameters needed when launching
    /// Power Web coauthor on DMS.
    /// Reference To Impl:	DocumentManagerPlugInImplementation/formDE/Office/IWNgcFileImpl.cs
    /// </summary>
    [ComVisible(true), Guid("24933436-F598-4B9A-9C08-BF7E755F8D60")]
    public interface IWNgcFile
    {
        /// <summary>
        /// Point to Power Web coauthor web site
        /// </summary>
        string HostUrl { get; set; }

        /// <summary>
        /// Host name of the coauthor site, kept apart from HostUrl.
        /// </summary>
        string HostName { get; set; }

        /// <summary>
        /// The port opened for Power Web, CoAuthor, e.g 80
        /// </summary>
        int HostPort { get; set; }

        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string CustomerId { get; set; }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string FileId { get; set; }

        /// <summary>
        /// escaped encoded document name to fit in URL e.g Doc2
        /// </summary>
        string UriEncodedDocumentName { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DocumentName { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Extension { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DocumentNumber { get; set; }

        /// <summary>
        /// E.g weldaVo_extsvr
        /// </summary>
        string LibraryId { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool promptForLatestVersion { get; set; }

        /// <summary>
        /// Client request the document to be opened in read-only mode.
        /// This is implemented in DCAgent only.
        /// </summary>
        Nullable<bool> ReadOnly { get;set;}

        /// <summary>
        /// Produce a web link to Power Web, that is http based.
        /// </summary>
        /// <returns></returns>
        string GetCoauthorWeblink();

        /// <summary>
        /// Produce a desktop app link.
        /// </summary>
        string GetCoauthorDesktopLink();

        /// <summary>
        /// Produce a fake IWDocument for COAuthor to edit.
        /// </summary>
        /// <returns></returns>
        IWDocument GetWDocument();
    }
}
