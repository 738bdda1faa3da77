/*
 * Word's options add to the shared ones, and heading styles become bookmarks by default.
 */
namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public class SettingsWord : SettingsCreatePDF
    {
        public SettingsWord(ISettingsStorage storage) : base(storage)
        {
            ConvertHeadingStylesToBookmarks = true;
        }

        public bool ConvertHeadingStylesToBookmarks { get; set; }
    }
}
