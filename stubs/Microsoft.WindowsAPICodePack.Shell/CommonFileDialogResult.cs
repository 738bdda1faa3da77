// Stand-in for the Windows API Code Pack (not served on NuGet): the result of a common file dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }
}
