/*
 * Extends the picker for saving. It keeps separate save and open type filters, each with its own
 * selected index, plus the file name and the starting document.
 */
using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    public interface IFiwFilePickerSave : IFiwFilePicker, IDisposable
    {

        ArrayList SaveTypeFilters { get; set; }

        uint SelectedTypeFilterIndex { get; set; }
        string SavedFileName { get; set; }
        IWDocument StartingDocument { get; set; }

        ArrayList OpenTypeFilters { get; set; }
        uint SelectedOpenTypeFilterIndex { get; set; }

    }
}
