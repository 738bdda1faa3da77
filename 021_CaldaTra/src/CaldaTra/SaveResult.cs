using System.Windows.Forms;

namespace CaldaTra
{
    /// <summary>
    /// The answer of the save dialog: how it was closed and the file chosen.
    /// </summary>
    public class SaveResult
    {
        public DialogResult DialogResult { get; set; }
        public string FileName { get; set; }
    }
}
