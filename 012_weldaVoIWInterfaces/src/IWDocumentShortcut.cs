/*
 * Document shortcut: it carries every document profile member, plus the database, number, document
 * type, id, name, type and WSTypes of its target.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDocumentShortcut : IWDocument
    {
        string TargetDatabase { get; set; }
        long TargetDocument_Number { get; set; }
        string TargetDoc_Type { get; set; }
        string TargetID { get; set; }
        string TargetName { get; set; }
        string TargetType { get; set; }
        WSTypes TargetWStype { get; set; }
    }
}
