/*
 * Event data holding an attachment filename, an authorization flag and a launch type, set by the
 * constructor but publicly settable afterwards.
 */
namespace CaldaTra;

public class OpenAttachmentEventArgs : EventArgs
{
    public string filename { get; set; }

    public bool allowAuthorization { get; set; }

    public int launchType { get; set; }

    public OpenAttachmentEventArgs(string filename, bool allowAuthorization, int launchType)
    {
        this.filename = filename;
        this.allowAuthorization = allowAuthorization;
        this.launchType = launchType;
    }
}
