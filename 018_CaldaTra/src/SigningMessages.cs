namespace CaldaTra;

/// <summary>
/// User-facing strings for the signing error MessageBox used on both the VST and desktop paths.
/// One title + per-cause message + one generic fallback, so every signing failure tells the
/// user what actually went wrong instead of a single misleading catch-all.
/// </summary>
public static class SigningMessages
{
    /// <summary>
    /// All signing failures share this one title, so only the message text varies by cause.
    /// </summary>
    public const string Title = "Signing Error";
    public const string NotOpen = "The form is no longer open, so it was not signed.";
    public const string FieldGone = "The signature field is no longer in the form, so the form was not signed.";
    public const string AlreadySigned = "The signature field is already signed. Clear the signature to sign it again.";
    /// <summary>
    /// Shown when a failure matches none of the specific causes below.
    /// </summary>
    public const string Generic = "Something went wrong while signing, so the form was not signed.";
    /// <summary>
    /// Used when the digital ID cannot be used, as distinct from a PFX file that cannot be opened.
    /// </summary>
    public const string WriteFailed = "The digital ID could not be used, so the form was not signed. Check that it is available and try again.";
    /// <summary>
    /// Used only for an unusable PFX file, where a wrong password is one likely cause.
    /// </summary>
    public const string PfxUnusable = "The digital ID file could not be used, so the form was not signed. Check the file and its password.";
}
