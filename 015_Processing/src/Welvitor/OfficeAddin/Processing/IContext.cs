namespace Welvitor.OfficeAddin.Processing
{
    /// <summary>
    /// Where the hyperlinks being collected sit (body, header/footer, text box); it decides the page height used.
    /// </summary>
    public interface IContext
    {
        ContextType Type { get; }
    }
}
