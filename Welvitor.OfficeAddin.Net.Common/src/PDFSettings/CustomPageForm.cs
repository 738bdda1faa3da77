namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// A paper size that is not a printer standard: width and height in millimetres and the form's name.
    /// </summary>
    public class CustomPageForm
    {
        public CustomPageForm(float width, float height, string name)
        {
            Width = width;
            Height = height;
            Name = name;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }

        public string Name { get; private set; }
    }
}
