namespace Welvitor.OfficeAddin.Net.Common.Enums
{
    /// <summary>
    /// Outcome of one print to PDF, as shown to the user.
    /// </summary>
    public enum CreationResult
    {
        None,
        Success,
        Cancelled,
        Error,
        Failed,
        BadData,
        NothingToPrint,
        PdfaNotCompliant,
        Timeout
    }
}
