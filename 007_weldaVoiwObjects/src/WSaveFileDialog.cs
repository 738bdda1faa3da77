/*
 * Wraps a Windows Forms SaveFileDialog behind the IWSaveFileDialog interface, so callers can
 * configure, show and dispose a save dialog without depending on the Forms type directly. Each
 * property reads and writes the wrapped dialog, so every setting goes straight onto the instance
 * that ShowDialog displays.
 */
using weldaVo.IWInterfaces;
using System.Windows.Forms;

namespace weldaVo.iwObjects
{
    public class WSaveFileDialog : IWSaveFileDialog
    {
        private SaveFileDialog _saveFileDialog;

        public WSaveFileDialog()
        {
            _saveFileDialog = new SaveFileDialog();
        }

        /// <summary>
        /// Exposes the wrapped dialog itself; assigning a new one redirects every forwarding
        /// property, ShowDialog and Dispose to that instance.
        /// </summary>
        public SaveFileDialog SaveFileDialog { get => _saveFileDialog; set => _saveFileDialog = value; }

        public bool AddExtension
        {
            get => _saveFileDialog.AddExtension;
            set => _saveFileDialog.AddExtension = value;
        }

        public bool CheckFileExists
        {
            get => _saveFileDialog.CheckFileExists;
            set => _saveFileDialog.CheckFileExists = value;
        }

        public bool CheckPathExists
        {
            get => _saveFileDialog.CheckPathExists;
            set => _saveFileDialog.CheckPathExists = value;
        }

        public string DefaultExt
        {
            get => _saveFileDialog.DefaultExt;
            set => _saveFileDialog.DefaultExt = value;
        }

        public string FileName
        {
            get => _saveFileDialog.FileName;
            set => _saveFileDialog.FileName = value;
        }

        public string Filter
        {
            get => _saveFileDialog.Filter;
            set => _saveFileDialog.Filter = value;
        }

        public int FilterIndex
        {
            get => _saveFileDialog.FilterIndex;
            set => _saveFileDialog.FilterIndex = value;
        }

        public string InitialDirectory
        {
            get => _saveFileDialog.InitialDirectory;
            set => _saveFileDialog.InitialDirectory = value;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            // A null owner falls back to the parameterless overload, so the dialog is shown
            // without a parent window instead of failing.
            return owner == null ? _saveFileDialog.ShowDialog() : _saveFileDialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the wrapped dialog only when called with true, which Dispose always passes; the
        /// class has no finalizer that would call it with false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing is true)
            {
                _saveFileDialog.Dispose();
            }
        }
    }
}
