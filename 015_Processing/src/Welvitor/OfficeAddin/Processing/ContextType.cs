/*
 * Where collected content sits: body, header/footer or text box.
 */
namespace Welvitor.OfficeAddin.Processing
{
    public enum ContextType
    {
        Body,
        HeaderFooter,
        TextBox
    }
}
