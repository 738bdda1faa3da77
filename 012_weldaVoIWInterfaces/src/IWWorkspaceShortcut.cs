/*
 * Workspace shortcut: a workspace carrying its target's database, id, subtype and WSTypes, with
 * Resolve returning an IWWorkspace for that target.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWWorkspaceShortcut : IWWorkspace
    {
        string TargetDatabase { get; set; }
        string TargetID { get; set; }
        string TargetSubType { get; set; }
        WSTypes TargetWStype { get; set; }
        IWWorkspace Resolve();
    }
}
