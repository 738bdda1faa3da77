/*
 * Defines the common surface of a file-picker dialog. Callers set the caption, starting location,
 * servers, allowed types and commands, call ShowDialog with a parent window handle, then read the
 * selected objects and the returned profile.
 */
using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    public interface IFiwFilePicker : IDisposable
    {
        string FormText { get; set; }

        string BrowseStartingLocation { get; set; }

        IWFormServerList ServerList { get; set; }
        ArrayList AllowedSelectionTypes { get; set; }

        ArrayList Commands { get; set; }

        uint SelectedCommand { get; set; }

        IWObjects SelectedWObjects { get; }
        string ReturnedProfile { get; }
        /// <summary>
        /// The result is a bool?, so callers must handle null as well as true and false.
        /// </summary>
        Boolean? ShowDialog(IntPtr parent);
        string HostApplicationName { get; set; }
        /// <summary>
        /// The host supplies this callback, which takes a server and refreshes the type filters for
        /// it.
        /// </summary>
        Action<IWWeldaVoServer> RefreshTypeFilters { get; set; }


    }
}
