// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Selection); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class Selection : NetOffice.COMObject
    {
        /// <summary>The selected text; null when nothing is selected.</summary>
        internal string Text { get; set; }

        /// <summary>Copies the selected text to the stand-in's clipboard; with nothing selected it fails, as in PowerPoint.</summary>
        public void Copy()
        {
            if (Text == null)
                throw new System.Runtime.InteropServices.COMException("Selection (unknown member) : Invalid request. Nothing appropriate is currently selected.");
            Clipboard.Text = Text;
        }

        internal static class Clipboard
        {
            public static string Text;
        }
    }
}
