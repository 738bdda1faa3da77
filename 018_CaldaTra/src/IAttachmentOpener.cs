using TallComponents.PDF;
using TallComponents.PDF.Annotations;

namespace CaldaTra;

/// <summary>
/// Implementations copy the embedded file to a temporary path and open it with the application
/// registered for its extension, asking the user first.
/// </summary>
public interface IAttachmentOpener
{
    /**
     * get the filesystem path to a temporary file to which the attachment embeddedFile is copied
     * and open that file with the OS using the associated application for the file extension. Goes
     * through ApplicationLauncherBase.LaunchFile() which asks the user's permission and handles
     * non-Windows launch options as in the desktop viewer.
     */
    void OpenAttachment(EmbeddedFile embeddedFile, bool allowAuthorization, bool warnIfNotPdf, FileLaunchType launchType, bool serialize);
}
