/*
 * Saves Word's visibility, screen updating and selection range into a State value, then changes
 * those settings until the Suspender is disposed. Dispose puts the saved values back and reselects
 * the saved range, so a using block wraps work on Word.
 */
using System;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;

namespace Welvitor.OfficeAddin.Processing
{
    internal struct State
    {
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }
        public Range SelectionRange { get; set; }
    }

    internal class Suspender:IDisposable
    {
        private readonly Application _wordApplication;
        /// <summary>
        /// A mutable struct held in a non-readonly field, so the setters in Suspend change the
        /// stored value rather than a copy.
        /// </summary>
        private State _state;


        public Suspender(Application wordApplication)
        {
            _wordApplication = wordApplication;
            // Suspending in the constructor lets a using statement cover the whole operation.
            Suspend();

        }

        public void Dispose()
        {
            Resume(); 
        }

        public void Suspend()
        {
            _state.Visible = _wordApplication.Visible;
            _state.ScreenUpdating = _wordApplication.ScreenUpdating;
            _state.SelectionRange = _wordApplication.Selection.Range;

            // While suspended, Word is forced visible and redrawing is turned off.
            _wordApplication.Visible = true;
            _wordApplication.ScreenUpdating = false;
        }

        public void Resume()
        {
            _wordApplication.Visible = _state.Visible;
            _wordApplication.ScreenUpdating = _state.ScreenUpdating;
            // The selection is restored last, after visibility and redrawing are back to their
            // saved values.
            _state.SelectionRange.Select();   
        }
    }
}
