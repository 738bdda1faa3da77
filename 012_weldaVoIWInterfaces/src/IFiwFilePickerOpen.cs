/*
 * Extends the picker for opening documents. It adds document type filters with a selected index,
 * flags for selecting multiple documents or multiple versions, and the kind of caller.
 */
using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    public interface IFiwFilePickerOpen : IFiwFilePicker, IDisposable
    {

        ArrayList DocumentTypeFilters { get; set; }

        uint SelectedDocumentTypeFilterIndex { get; set; }

        bool MultipleSelect { get; set; }

        bool MultipleVersionSelect { get; set; }
        OpenFormCallerType OpenFormCaller { get; set; }

        IWObject ParentObject { get; }


        bool IsVersionSelected { get; set; }
    }
}
