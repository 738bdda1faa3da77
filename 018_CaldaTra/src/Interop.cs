/*
 * Collects the data that moves between the host and the document layer: parameter bags, event
 * argument types, and JSON-serialized signature and certificate structs. It also holds
 * BlockedAttachmentExtensions, the one part with behaviour of its own. There, IsBlocked asks the
 * current provider for a set of extensions. By default that provider is a process-wide lazy
 * registry read that Parse turns into a case-insensitive set. A blank, absent or unreadable
 * setting gives an empty set, so nothing is blocked.
 */
using CaldaTra.Messages.DocumentModel;
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CaldaTra
{
	public class UpdateParamaters
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public UpdateEventType EventType { get; set; }
		public bool IsRawValue { get; set; }
		public int? Uid { get; set; }
		public bool IsPending { get; set; }
	}

    public class SignParameters
	{
		public string Name { get; set; }
        public string CertType { get; set; }
		public string SerialNumber { get; set; }
		public string Pfx { get; set; }
		public string Password { get; set; }
		public string Reason { get; set; }
		public string Location { get; set; }
		public string Contact { get; set; }
		public SignatureAppearanceSpec Appearance { get; set; }
		public SignatureTextDetails TextDetails { get; set; }
	}

	public class MessageBoxEventArgs: EventArgs
	{
		public string Type { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public IList<string> ButtonLabels { get; set; }
	}
	public class DocumentNavigationEventArgs: EventArgs
	{
		public NavigationParameters NavigationParameters { get; set; }
	}

	public class ExecuteMenuItemEventArgs: EventArgs
	{
		public MenuItem MenuItem { get; set; }
	}

	public class ExecDialogEventArgs: EventArgs
	{
		public DialogDescription Description { get; set; }
	}

	public class AddAttachmentEventArgs: EventArgs
	{
	}
	public class SendFileEventArgs: EventArgs
	{
		/// <summary>
		/// Copies each argument into the property of the same name. The properties can still be
		/// changed afterwards.
		/// </summary>
		public SendFileEventArgs(string filename, string base64Data, bool allowAuthorization, bool warnIfNotPdf, FileLaunchType launchType)
		{
			this.filename = filename;
			this.allowAuthorization = allowAuthorization;
			this.warnIfNotPdf = warnIfNotPdf;
			this.launchType = launchType;
			this.base64Data = base64Data;
		}
		public string filename { get; set; }
		public string base64Data { get; set; }
		public bool allowAuthorization { get; set; }
		public bool warnIfNotPdf { get; set; }
		public FileLaunchType launchType { get; set; }
	}

	public class DocumentOpenedEventArgs: EventArgs
	{
	}
	public class DocumentFailedToOpenEventArgs: EventArgs
	{
	}

	public class DocumentClosedEventArgs: EventArgs
	{
	}

	public class DocumentUpdatedEventArgs: EventArgs
	{
		/// <summary>
		/// ContentChanged is fixed here, because its setter is private.
		/// </summary>
		public DocumentUpdatedEventArgs(bool contentChanged)
		{
			ContentChanged = contentChanged;
		}
		public bool ContentChanged { get; private set; }
	}


	public class DocumentPagesRequestedEventArgs : EventArgs
	{
		public int FirstPage { get; set; }
		public int NumPages { get; set; }
		
		/// <summary>
		/// Stores the range exactly as given, with no check for negative or zero counts.
		/// </summary>
		public DocumentPagesRequestedEventArgs(int firstPage, int numPages) {
			FirstPage = firstPage;
			NumPages = numPages;
		}
	}

    /// <summary>
    /// Each flag serializes under its own camelCase key, and a default struct has every flag false.
    /// </summary>
    public struct SignatureInfoSettings
    {
        [JsonProperty("useGraphic")]
        public bool UseGraphic { get; set; }
        [JsonProperty("useName")]
        public bool UseName { get; set; }
        [JsonProperty("useDate")]
        public bool UseDate { get; set; }
        [JsonProperty("useReason")]
        public bool UseReason { get; set; }
        [JsonProperty("useLabels")]
        public bool UseLabels { get; set; }
        [JsonProperty("useLocation")]
        public bool UseLocation { get; set; }
        [JsonProperty("useDistinguishedName")]
        public bool UseDistinguishedName { get; set; }
    }

    public struct CertificateDetails
    {
        /// <summary>
        /// Fills every field from the certificate. The two fingerprints are hex strings of the
        /// certificate's MD5 and SHA-1 hashes.
        /// </summary>
        public CertificateDetails(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            DisplayName = certificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
            FriendlyName = certificate.FriendlyName;
            Issuer = certificate.Issuer;
            SerialNumber = certificate.SerialNumber;
            Subject = certificate.Subject;
            // Keeps only the calendar date as yyyy-MM-dd text and drops the time of day.
            NotBefore = certificate.NotBefore.ToString("yyyy-MM-dd");
            NotAfter = certificate.NotAfter.ToString("yyyy-MM-dd");
            KeyAlgorithm = certificate.SignatureAlgorithm.FriendlyName;

            // Stays "Unknown" unless an extension's OID friendly name is "Key Usage". If several
            // match, the last one wins. The value is the flags enum's ToString, so it holds
            // comma-separated member names.
            IntendedUsage = "Unknown";
            foreach (var extension in certificate.Extensions)
            {
                if (extension.Oid.FriendlyName == "Key Usage")
                {
                    var ku = extension as System.Security.Cryptography.X509Certificates.X509KeyUsageExtension;
                    IntendedUsage = ku.KeyUsages.ToString();
                }
            }
            StorageFormat = "System Store";
            MD5Fingerprint = certificate.GetCertHashString(System.Security.Cryptography.HashAlgorithmName.MD5);
            SHA1Fingerprint = certificate.GetCertHashString(System.Security.Cryptography.HashAlgorithmName.SHA1);
        }

        /// <summary>
        /// SimpleName from the certificate.
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("issuer")]
        public string Issuer { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("subject")]
        public string Subject { get; set; }
        /// <summary>
        /// FriendlyName from the certificate.
        /// </summary>
        [JsonProperty("friendlyName")]
        public string FriendlyName { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("notBefore")]
        public string NotBefore { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("notAfter")]
        public string NotAfter { get; set; }
        /// <summary>
        /// FriendlyName of the SignatureAlgorithm.
        /// </summary>
        [JsonProperty("keyAlgorithm")]
        public string KeyAlgorithm { get; set; }
        /// <summary>
        /// From the certificate.
        /// </summary>
        [JsonProperty("intendedUsage")]
        public string IntendedUsage { get; set; }
        /// <summary>
        /// Always "System Store".
        /// </summary>
        [JsonProperty("storageFormat")]
        public string StorageFormat { get; set; }
        /// <summary>
        /// Hash of the certificate.
        /// </summary>
        [JsonProperty("md5Fingerprint")]
        public string MD5Fingerprint { get; set; }
        /// <summary>
        /// Hash of the certificate.
        /// </summary>
        [JsonProperty("sha1Fingerprint")]
        public string SHA1Fingerprint { get; set; }

        /// <summary>
        /// Compares all twelve string fields with ordinal ==, so two details built from the same
        /// certificate are equal, and null fields match null fields.
        /// </summary>
        public bool Equals(CertificateDetails other)
        {
            return DisplayName == other.DisplayName &&
                    SerialNumber == other.SerialNumber &&
                    Issuer == other.Issuer &&
                    Subject == other.Subject &&
                    FriendlyName == other.FriendlyName &&
                    NotBefore == other.NotBefore &&
                    NotAfter == other.NotAfter &&
                    KeyAlgorithm == other.KeyAlgorithm &&
                    IntendedUsage == other.IntendedUsage &&
                    StorageFormat == other.StorageFormat &&
                    MD5Fingerprint == other.MD5Fingerprint &&
                    SHA1Fingerprint == other.SHA1Fingerprint;
        }
    }

    /// <summary>
    /// Serialized as one JSON object that nests the display flags, the certificate details and the
    /// preview under their camelCase keys.
    /// </summary>
    public struct SignatureDetails
    {
        [JsonProperty("infoToShow")]
        public SignatureInfoSettings InfoToShow { get; set; }
        [JsonProperty("certDetails")]
        public CertificateDetails CertDetails { get; set; }
        [JsonProperty("signaturePreview")]
        public SignatureData SignaturePreview { get; set; }
    }

    public class SignaturesListArgs : EventArgs {
        public IList<SignatureDetails> Signatures { get; set; }
    }
    public class SubmissionEventArgs : EventArgs
    {
       public SubmitResult SubmitResult { get; set; }
    }
    /// <summary>
    /// Only PrintAnnotations starts true. Every other flag starts false and both page numbers start
    /// at 0 until set.
    /// </summary>
    public class PrintParameters: EventArgs
    {
        public bool DisplayPrintDialog { get; set; }
        public int StartPage { get; set; }
        public int EndPage { get; set; }
        public bool DisplayCancelDialog { get; set; }
        public bool ShrinkPage { get; set; }
        public bool PrintAsImage { get; set; }
        public bool PrintAnnotations { get; set; } = true;
        public bool PrintInReverseOrder { get; set; }
    }

    public class FilePickerRequestedEventArgs: EventArgs
    {
        public string Filter { get; set; }
        public bool AllowMultipleFiles { get; set; }
        public bool AllowAllFilesFilter { get; set; }
        public FilePickerType Type { get; set; }
    }

    public class ShowAttachmentsEventArgs: EventArgs
    {
        public AttachmentsPanelAction Action { get; set; }
        public bool OpenAddDialog { get; set; }
    }

    public class RuntimeHighlightChangedEventArgs: EventArgs
    {
        public bool Enabled { get; set; }
        public string Color { get; set; }
    }

	public class DocumentAppearanceSource
	{
		public INativeXfaAPI Document { get; set; }
		public int PageIndex { get; set; }
		public string SourcePdf { get; set; }
	}

	/// <summary>
	/// A match of the document's text content used when navigating to search results.
	/// </summary>
	public class TextSearchHit
	{
		[JsonProperty("pageIndex")]
		public int PageIndex { get; set; }

		[JsonProperty("pageLabel")]
		public string PageLabel { get; set; }

		[JsonProperty("target")]
		public CaldaTra.Messages.Target Target { get; set; }

		/// <summary>
		/// The three preview parts default to "" instead of null, so an unset part serializes as an
		/// empty string.
		/// </summary>
		[JsonProperty("previewBefore")]
		public string PreviewBefore { get; set; } = "";

		[JsonProperty("previewMatch")]
		public string PreviewMatch { get; set; } = "";

		[JsonProperty("previewAfter")]
		public string PreviewAfter { get; set; } = "";
	}

	/// <summary>
	/// Public fields, all false until set.
	/// </summary>
	public class OpenOptions
	{
		public bool WarnIfDocIsNotXFA;
		public bool HostReportsSubmissionResults;
		public bool SendFilesAsData;
	}

	/// <summary>
	/// Resolves configured file attachment extensions that the host must not save.
	/// Provider and shared state are process-wide, matching the registry default it caches.
	/// </summary>
	public static class BlockedAttachmentExtensions
	{
		/// <summary>
		/// Registry location.
		/// Values may be separated by semicolons, commas, pipes, whitespace, or a REG_MULTI_SZ array.
		/// </summary>
		private const string RegistryPath = @"SOFTWARE\Welvitor\PDF Pro\CV\settings";
		private const string ValueName = "blocked_attachment_extensions";
		/// <summary>
		/// RemoveEmptyEntries in Parse skips any run of these characters, so "exe; ,js" gives two
		/// entries.
		/// </summary>
		private static readonly char[] Separators = [';', ',', '|', ' ', '\t', '\r', '\n'];

		/// <summary>
		/// Lazy defers the registry read to the first Value access and, in its default thread-safe
		/// mode, runs it at most once per process even when several threads ask at the same time.
		/// </summary>
		private static readonly Lazy<IReadOnlySet<string>> registryDefault = new (ReadFromRegistry);

		/// <summary>
		/// One delegate instance serves as the field's initial value, the setter's null fallback,
		/// ResetProvider's target and RegistryBackedProvider. Comparing references against it
		/// therefore shows whether the registry default is in use.
		/// </summary>
		private static readonly Func<IReadOnlySet<string>> RegistryProvider = () => registryDefault.Value;

		/// <summary>
		/// Static and shared by every caller in the process, so replacing it changes what IsBlocked
		/// sees everywhere.
		/// </summary>
		private static Func<IReadOnlySet<string>> extensionsProvider = RegistryProvider;

		internal static Func<IReadOnlySet<string>> RegistryBackedProvider => RegistryProvider;

		/// <summary>
		/// Supplies the blocked extension list. Pass null to restore the registry-backed provider.
		/// </summary>
		public static Func<IReadOnlySet<string>> ExtensionsProvider
		{
			get => extensionsProvider;
			set => extensionsProvider = value ?? RegistryProvider;
		}

		/// <summary>
		/// Same effect as assigning null to ExtensionsProvider.
		/// </summary>
		public static void ResetProvider() => ExtensionsProvider = RegistryProvider;

		/// <summary>
		/// Calls the provider on every check and does not cache its result, so a custom provider
		/// can return a different set each time.
		/// </summary>
		public static bool IsBlocked(string fileName) => IsBlocked(fileName, ExtensionsProvider());

		internal static bool IsBlocked(string fileName, IReadOnlySet<string> blocked)
		{
			// A null or empty set, or a blank file name, means nothing is blocked.
			if (blocked is null || blocked.Count == 0 || string.IsNullOrWhiteSpace(fileName))
			{
				return false;
			}

			// Trailing dots and spaces are cut before the extension is taken. For example,
			// "report.EXE. " becomes "report.EXE", then ".EXE", then "EXE". A name with no
			// extension gives "", which is never blocked.
			string extension = Path.GetExtension(fileName.TrimEnd('.', ' ')).TrimStart('.').Trim();
			// Case sensitivity follows the set's own comparer. Sets from Parse ignore case, so
			// "EXE" matches a stored "exe".
			return extension.Length > 0 && blocked.Contains(extension);
		}

		/// <summary>
		/// Always returns a new OrdinalIgnoreCase set, which is empty for blank input. Duplicates
		/// that differ only in case collapse into one entry.
		/// </summary>
		internal static IReadOnlySet<string> Parse(string value)
		{
			var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			if (string.IsNullOrWhiteSpace(value))
			{
				return set;
			}

			foreach (string token in value.Split(Separators, StringSplitOptions.RemoveEmptyEntries))
			{
				// Wildcard and dot prefixes are stripped. For example, " *.exe " becomes "*.exe",
				// then ".exe", then "exe", and a lone "*" or "." becomes "" and is dropped.
				string extension = token.Trim().TrimStart('*').TrimStart('.').Trim();
				// A "/s" token in any letter case is skipped and never stored as an extension.
				if (extension.Length > 0 && !extension.Equals("/s", StringComparison.OrdinalIgnoreCase))
				{
					set.Add(extension);
				}
			}

			return set;
		}

		// A read failure or missing value leaves attachment blocking off.
		private static IReadOnlySet<string> ReadFromRegistry()
		{
			try
			{
				// Off Windows the registry is never touched and the result is an empty set.
				if (!OperatingSystem.IsWindows())
				{
					return Parse(null);
				}

				// A missing key leaves key null, so data is null and Parse returns an empty set.
				// The using statement disposes the key after the read.
				using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath);
				object data = key?.GetValue(ValueName);
				// A REG_MULTI_SZ value arrives as string[] and is joined with ';' so that Parse
				// splits it again. Any other non-string value becomes null, which gives an empty
				// set.
				string registryValue = data is string[] values ? string.Join(";", values) : data as string;
				IReadOnlySet<string> parsed = Parse(registryValue);
				// Logs the count even when it is 0, so an absent setting still leaves a log line.
				Serilog.Log.Information("Blocked attachment extensions loaded from registry: {Count}", parsed.Count);
				return parsed;
			}
			catch (Exception e)
			{
				// Catches every exception, so the Lazy never stores a failure; later calls keep
				// getting this empty set.
				Serilog.Log.Warning(e, "Could not read {ValueName}; no attachment types will be blocked.", ValueName);
				return Parse(null);
			}
		}
	}
}
