/// <summary>
/// Holds the message names exchanged with the front end and the data-URL prefix placed before
/// base64 PDF bytes. It also holds the save-dialog filter and the flag that makes a save-on-exit
/// prompt non-cancellable.
/// </summary>
public static class Constants
{
    public const string SaveAs = "saveas";
    public const string Save = "save";
    public const string Ready = "ready";
    public const string Open = "open";
    public const string Flatten = "flatten";
    public const string Email = "email";
    public const string SaveOnExit = "saveonexit";
    public const string SaveCancelled = "savecancelled";
    public const string EmailClientClosed = "emailclientclosed";

    public const string PdfDataPrefix = "data:application/pdf;base64,";
    public const string PdfFilter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";

    public const string DisallowCancel = "disallowcancel";
}
