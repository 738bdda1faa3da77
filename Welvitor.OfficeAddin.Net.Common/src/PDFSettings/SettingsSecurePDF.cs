/*
 * Keeps the security options in their own "SecurePDF" section, apart from the creation settings.
 * The two passwords are [NotStored], so they exist only in memory. Clone gives a copy that can be
 * changed without changing this object.
 */
namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// Encryption, passwords and permissions of a secure PDF. Passwords are kept for the session only.
    /// </summary>
    public class SettingsSecurePDF : SettingsBase
    {
        public SettingsSecurePDF(ISettingsStorage storage) : base(storage)
        {
            DocumentEncryption = EncryptionLevel.AES_128;
            AllowScreenReaderAccess = true;
            AllowEdit = EditPermission.NotAllowed;
            AllowCopyContent = false;
            AllowPrint = PrintPermission.HighResolution;
        }

        protected override string SectionName
        {
            get { return "SecurePDF"; }
        }

        public EncryptionLevel DocumentEncryption { get; set; }
        [NotStored]
        public string UserPassword { get; set; }
        [NotStored]
        public string OwnerPassword { get; set; }
        public bool AllowScreenReaderAccess { get; set; }
        public EditPermission AllowEdit { get; set; }
        public bool AllowCopyContent { get; set; }
        public PrintPermission AllowPrint { get; set; }

        public SettingsSecurePDF Clone()
        {
            // Every property is an enum, a bool or a string, so the shallow copy shares nothing
            // mutable. It does share Storage, so Save on either object writes to the same storage.
            return (SettingsSecurePDF)MemberwiseClone();
        }
    }
}
