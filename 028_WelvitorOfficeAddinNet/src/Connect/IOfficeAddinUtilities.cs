/*
 * Declares the COM-visible interface that outside callers use to reach the add-in's utilities:
 * preprocessing into an XML file, opening documents, creating a PDF, setting an option and dumping
 * the options. The fixed GUID is the interface's identity for COM clients. The dual type allows
 * both early-bound vtable calls and late-bound IDispatch calls.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.Connect
{
    [ComVisible(true), Guid("2DECC178-72D3-4F5F-A0F9-58B0674C13A3"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOfficeAddinUtilities
    {
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        long GeneratePreProcessInfo(string xmlFileName, string optionFileName);

        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        long GeneratePreProcessInfoSharp(string xmlFileName, bool convertLinks, bool convertHeadings);

        /// <summary>
        /// File names arrive as a SAFEARRAY of BSTR strings and are marshalled to string[].
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        object OpenDocument([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] sFileName);

        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        bool CreatePdf();

        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        bool SetOption(string option, object value);

        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        object DumpOptions();
    }
}
