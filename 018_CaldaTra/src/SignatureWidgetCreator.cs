/*
 * Describes PDF signature fields for the client and signs them with a CMS handler. CreateSpecific
 * reads the field's signed state and falls back to the handler for name and date. Sign loads the
 * signer and chain through LoadCertificate, then sets the handler, the reason, location and
 * contact, and the appearance sized from the first widget. ListSignatures reads the current user's
 * personal certificate store.
 */
using System.Security.Cryptography.X509Certificates;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;

namespace CaldaTra;

/// <summary>
/// Describes a signature field and signs it with a certificate from a PFX or the user's store.
/// </summary>
public class SignatureWidgetCreator : WidgetCreator
{
    /// <summary>
    /// Signing could not go ahead; the message is meant for the user.
    /// </summary>
    public class SigningFailedException : Exception
    {
        public SigningFailedException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        // A widget whose field is not a signature field still yields a SignatureWidget, with null
        // details and Signed false.
        var field = widget.Field as SignatureField;
        var handler = field?.SignatureHandler;
        // Verify runs only for signed fields, because the && stops at IsSigned; a missing field
        // date falls back to the handler's date in round-trip "o" format.
        return new SignatureWidget
        {
            Name = field?.FullName,
            Tooltip = field?.ToolTip,
            Visuals = new BaseVisualSettings(),
            SignatureData = new SignatureData
            {
                Signed = field?.IsSigned ?? false,
                Valid = field?.IsSigned == true && field.Verify(),
                SignedName = field?.SignerName ?? handler?.Name,
                SignedDate = field?.SignDate ?? handler?.SignDate.ToString("o"),
                Reason = field?.Reason,
                Location = field?.Location,
                Contact = field?.ContactInfo,
            }
        };
    }

    /// <summary>
    /// A signature field takes no typed value.
    /// </summary>
    public override bool Update(Field field, UpdateParamaters updateParameters) => false;

    public bool Sign(Field field, SignParameters signParameters)
    {
        if (field is not SignatureField signatureField)
            return false;

        // The certificate is loaded first, so a loading failure throws before the field is changed
        // at all.
        var (signer, chain) = LoadCertificate(signParameters);
        signatureField.SignatureHandler = new CmsSignatureHandler(signer, chain);
        signatureField.Reason = signParameters.Reason;
        signatureField.Location = signParameters.Location;
        signatureField.ContactInfo = signParameters.Contact;

        // The appearance is composed only when the field has a widget and the request gives a
        // spec; otherwise it is left as it was and true is still returned.
        var widget = signatureField.Widgets.FirstOrDefault();
        if (widget != null && signParameters.Appearance != null)
            signatureField.Appearance = SignatureAppearanceComposer.Compose(widget.Width, widget.Height, signParameters.Appearance);
        return true;
    }

    /// <summary>
    /// The digital IDs of the user's store that can sign, each with a preview of its signature.
    /// </summary>
    public IList<SignatureDetails> ListSignatures()
    {
        // The store is disposed when the method returns, so ToList must run the query before that
        // happens.
        using var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadOnly);
        return store.Certificates.Where(c => c.HasPrivateKey).Select(c => new SignatureDetails
        {
            InfoToShow = new SignatureInfoSettings { UseName = true, UseDate = true },
            CertDetails = new CertificateDetails(c),
            SignaturePreview = new SignatureData { SignedName = c.GetNameInfo(X509NameType.SimpleName, false), SignedDate = DateTime.Now.ToString("o") },
        }).ToList();
    }

    private static (X509Certificate2, IEnumerable<X509Certificate2>) LoadCertificate(SignParameters signParameters)
    {
        try
        {
            // Only the exact lowercase string "pfx" selects the PFX path; any other value, null
            // included, searches the store by serial number.
            if (signParameters.CertType == "pfx")
            {
                var certificates = X509CertificateLoader.LoadPkcs12Collection(Convert.FromBase64String(signParameters.Pfx), signParameters.Password);
                var signer = certificates.FirstOrDefault(c => c.HasPrivateKey)
                    ?? throw new SigningFailedException("The digital ID holds no private key, so the form was not signed.");
                return (signer, certificates);
            }

            using var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            // The last argument is validOnly false, so certificates that fail validation are found
            // too.
            var found = store.Certificates.Find(X509FindType.FindBySerialNumber, signParameters.SerialNumber ?? "", false);
            if (found.Count == 0)
                throw new SigningFailedException("The digital ID was not found, so the form was not signed.");
            return (found[0], Array.Empty<X509Certificate2>());
        }
        catch (System.Security.Cryptography.CryptographicException ex)
        {
            // Opening errors such as a wrong password are rewrapped with a user-facing message and
            // the original kept as inner exception; SigningFailedException thrown above passes
            // through unchanged.
            throw new SigningFailedException("The digital ID could not be opened. Check the password and try again.", ex);
        }
    }
}
