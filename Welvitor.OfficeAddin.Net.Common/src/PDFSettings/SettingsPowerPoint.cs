/*
 * PowerPoint's options add to the shared ones. By default bookmarks are added, SlidesLayout is
 * SingleSlides and FrameSlides is false.
 */
namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    public class SettingsPowerPoint : SettingsCreatePDF
    {
        public SettingsPowerPoint(ISettingsStorage storage) : base(storage)
        {
            AddBookmarks = true;
            SlidesLayout = enSlidesLayout.SingleSlides;
        }

        public bool AddBookmarks { get; set; }

        public bool FrameSlides { get; set; }

        public enSlidesLayout SlidesLayout { get; set; }
    }
}
