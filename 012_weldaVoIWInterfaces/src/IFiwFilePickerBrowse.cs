/*
 * Extends the picker for browsing: callers set the selectable object type, the type filters and
 * whether multiple items may be selected, then read ParentObject afterwards.
 */
using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Listing IDisposable again adds nothing, because IFiwFilePicker already derives from it.
    /// </summary>
    public interface IFiwFilePickerBrowse : IFiwFilePicker, IDisposable
    {
        IWEnumObjectSelectionType SelectableWObjectType { get; set; }

        ArrayList BrowseTypeFilters { get; set; }

        uint SelectedTypeFilterIndex { get; set; }

        bool MultipleSelection { get; set; }

        IWObject ParentObject { get; }


    }
}
