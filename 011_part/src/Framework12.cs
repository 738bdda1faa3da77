/// <summary>
/// Exposes a set of read-only static properties, each returning whatever the Framework12PINVOKE
/// getter of the same name with _get appended yields. Every read goes through that getter again,
/// and the class keeps no state or cache. Most members come in pairs: a string property prefixed
/// name and a property prefixed default, where the default is either passed through as a string or
/// int or cast to an enum. Nothing here ties a name to its default except the shared suffix, and
/// the last two str-prefixed strings have no default partner.
/// </summary>
public class Framework12 {
    public static string nameCustomBrowseDirectory { get {
    return Framework12PINVOKE.nameCustomBrowseDirectory_get();
  } }

  /// <summary>
  /// This default is a plain string, so unlike the enum-typed defaults below it is returned without
  /// a cast, and no path checks or trimming happen in this class.
  /// </summary>
  public static string defaultCustomBrowseDirectory { get {
    return Framework12PINVOKE.defaultCustomBrowseDirectory_get();
  } }

  public static string nameDefaultFolderType { get {
    return Framework12PINVOKE.nameDefaultFolderType_get();
  } }

  /// <summary>
  /// The cast to DefaultFolderType does not check that the number is a defined member. If the
  /// getter returned 99 and no member had that value, callers would still get an enum holding 99,
  /// and the problem would only show where a switch or comparison expects a named member.
  /// </summary>
  public static DefaultFolderType defaultDefaultFolderType { get {
    return (DefaultFolderType)Framework12PINVOKE.defaultDefaultFolderType_get();
  } }

  public static string nameDefaultFileName { get {
    return Framework12PINVOKE.nameDefaultFileName_get();
  } }

  public static DefaultFileName defaultDefaultFileName { get {
    return (DefaultFileName)Framework12PINVOKE.defaultDefaultFileName_get();
  } }

  public static string nameFileExistAction { get {
    return Framework12PINVOKE.nameFileExistAction_get();
  } }

  /// <summary>
  /// Like the other enum defaults, the value from the getter is reinterpreted as FileExistAction
  /// without validation. A caller that switches on it should keep a default branch for values
  /// outside the named set.
  /// </summary>
  public static FileExistAction defaultFileExistAction { get {
    return (FileExistAction)Framework12PINVOKE.defaultFileExistAction_get();
  } }

  public static string namePdfVersion { get {
    return Framework12PINVOKE.namePdfVersion_get();
  } }

  /// <summary>
  /// PdfVersion and PdfCompliance are read separately. This class does not check that a chosen
  /// compliance value suits the version, so any such rule belongs to callers.
  /// </summary>
  public static PdfVersion defaultPdfVersion { get {
    return (PdfVersion)Framework12PINVOKE.defaultPdfVersion_get();
  } }

  public static string namePdfCompliance { get {
    return Framework12PINVOKE.namePdfCompliance_get();
  } }

  public static PdfCompliance defaultPdfCompliance { get {
    return (PdfCompliance)Framework12PINVOKE.defaultPdfCompliance_get();
  } }

  public static string nameEnableTagging { get {
    return Framework12PINVOKE.nameEnableTagging_get();
  } }

  /// <summary>
  /// EnabledState is the type used for many defaults in this class, including tagging, progress
  /// closing, file opening, link and heading conversion, and the password-required flags. Each one
  /// is cast the same way from the getter's number.
  /// </summary>
  public static EnabledState defaultEnableTagging { get {
    return (EnabledState)Framework12PINVOKE.defaultEnableTagging_get();
  } }

  public static string nameCloseProgressAfterConversion { get {
    return Framework12PINVOKE.nameCloseProgressAfterConversion_get();
  } }

  public static EnabledState defaultCloseProgressAfterConversion { get {
    return (EnabledState)Framework12PINVOKE.defaultCloseProgressAfterConversion_get();
  } }

  public static string nameOpenFileAfterConversion { get {
    return Framework12PINVOKE.nameOpenFileAfterConversion_get();
  } }

  public static EnabledState defaultOpenFileAfterConversion { get {
    return (EnabledState)Framework12PINVOKE.defaultOpenFileAfterConversion_get();
  } }

  public static string nameConversionQuality { get {
    return Framework12PINVOKE.nameConversionQuality_get();
  } }

  /// <summary>
  /// ConversionQuality, PageOrientation, PageView and PageZoom all follow the same unchecked cast
  /// from the getter's result.
  /// </summary>
  public static ConversionQuality defaultConversionQuality { get {
    return (ConversionQuality)Framework12PINVOKE.defaultConversionQuality_get();
  } }

  public static string namePageOrientation { get {
    return Framework12PINVOKE.namePageOrientation_get();
  } }

  public static PageOrientation defaultPageOrientation { get {
    return (PageOrientation)Framework12PINVOKE.defaultPageOrientation_get();
  } }

  public static string nameCxPageSize { get {
    return Framework12PINVOKE.nameCxPageSize_get();
  } }

  /// <summary>
  /// defaultCxPageSize and defaultCyPageSize are plain ints passed straight through, with no unit
  /// conversion or range check. A zero or negative value from the getter reaches callers unchanged.
  /// </summary>
  public static int defaultCxPageSize { get {
    return Framework12PINVOKE.defaultCxPageSize_get();
  } }

  public static string nameCyPageSize { get {
    return Framework12PINVOKE.nameCyPageSize_get();
  } }

  public static int defaultCyPageSize { get {
    return Framework12PINVOKE.defaultCyPageSize_get();
  } }

  public static string namePageFormName { get {
    return Framework12PINVOKE.namePageFormName_get();
  } }

  /// <summary>
  /// The form name default is a string, while its companion defaultPageFormOrderNumber is an int.
  /// The two are read independently, so this class does not keep them consistent with each other.
  /// </summary>
  public static string defaultPageFormName { get {
    return Framework12PINVOKE.defaultPageFormName_get();
  } }

  public static string namePageFormOrderNumber { get {
    return Framework12PINVOKE.namePageFormOrderNumber_get();
  } }

  public static int defaultPageFormOrderNumber { get {
    return Framework12PINVOKE.defaultPageFormOrderNumber_get();
  } }

  public static string namePageView { get {
    return Framework12PINVOKE.namePageView_get();
  } }

  public static PageView defaultPageView { get {
    return (PageView)Framework12PINVOKE.defaultPageView_get();
  } }

  public static string namePageZoom { get {
    return Framework12PINVOKE.namePageZoom_get();
  } }

  public static PageZoom defaultPageZoom { get {
    return (PageZoom)Framework12PINVOKE.defaultPageZoom_get();
  } }

  public static string namePageOpenNumber { get {
    return Framework12PINVOKE.namePageOpenNumber_get();
  } }

  /// <summary>
  /// This int passes through untouched, so a zero or negative number is returned as is. Any
  /// clamping to a real page range must happen in the caller.
  /// </summary>
  public static int defaultPageOpenNumber { get {
    return Framework12PINVOKE.defaultPageOpenNumber_get();
  } }

  public static string nameMetaTitle { get {
    return Framework12PINVOKE.nameMetaTitle_get();
  } }

  /// <summary>
  /// The metadata defaults for title, author, subject, hyperlink base and keywords are all strings
  /// returned as the getter yields them, with no empty-string or null substitution here.
  /// </summary>
  public static string defaultMetaTitle { get {
    return Framework12PINVOKE.defaultMetaTitle_get();
  } }

  public static string nameMetaAuthor { get {
    return Framework12PINVOKE.nameMetaAuthor_get();
  } }

  public static string defaultMetaAuthor { get {
    return Framework12PINVOKE.defaultMetaAuthor_get();
  } }

  public static string nameMetaSubject { get {
    return Framework12PINVOKE.nameMetaSubject_get();
  } }

  public static string defaultMetaSubject { get {
    return Framework12PINVOKE.defaultMetaSubject_get();
  } }

  public static string nameMetaHyperlinkBase { get {
    return Framework12PINVOKE.nameMetaHyperlinkBase_get();
  } }

  public static string defaultMetaHyperlinkBase { get {
    return Framework12PINVOKE.defaultMetaHyperlinkBase_get();
  } }

  public static string nameMetaKeywords { get {
    return Framework12PINVOKE.nameMetaKeywords_get();
  } }

  public static string defaultMetaKeywords { get {
    return Framework12PINVOKE.defaultMetaKeywords_get();
  } }

  /// <summary>
  /// Each password has separate name properties for the value and its confirmation, each with its
  /// own default getter. This class never compares a password with its confirmation, so any
  /// matching check rests with the code that reads these.
  /// </summary>
  public static string nameUserPassword { get {
    return Framework12PINVOKE.nameUserPassword_get();
  } }

  public static string nameUserPasswordConfirm { get {
    return Framework12PINVOKE.nameUserPasswordConfirm_get();
  } }

  public static string defaultUserPassword { get {
    return Framework12PINVOKE.defaultUserPassword_get();
  } }

  public static string defaultUserPasswordConfirm { get {
    return Framework12PINVOKE.defaultUserPasswordConfirm_get();
  } }

  public static string nameIsUserPasswordRequired { get {
    return Framework12PINVOKE.nameIsUserPasswordRequired_get();
  } }

  /// <summary>
  /// This flag is cast to EnabledState independently of the password strings. Nothing here links
  /// whether a password is required to whether a default password is non-empty.
  /// </summary>
  public static EnabledState defaultIsUserPasswordRequired { get {
    return (EnabledState)Framework12PINVOKE.defaultIsUserPasswordRequired_get();
  } }

  public static string nameOwnerPassword { get {
    return Framework12PINVOKE.nameOwnerPassword_get();
  } }

  public static string nameOwnerPasswordConfirm { get {
    return Framework12PINVOKE.nameOwnerPasswordConfirm_get();
  } }

  /// <summary>
  /// This property is declared before defaultOwnerPassword, the reverse of the user-password group.
  /// Member order has no effect in C#, so callers see the same pair either way.
  /// </summary>
  public static string defaultOwnerPasswordConfirm { get {
    return Framework12PINVOKE.defaultOwnerPasswordConfirm_get();
  } }

  public static string defaultOwnerPassword { get {
    return Framework12PINVOKE.defaultOwnerPassword_get();
  } }

  public static string nameIsOwnerPasswordRequired { get {
    return Framework12PINVOKE.nameIsOwnerPasswordRequired_get();
  } }

  public static EnabledState defaultIsOwnerPasswordRequired { get {
    return (EnabledState)Framework12PINVOKE.defaultIsOwnerPasswordRequired_get();
  } }

  /// <summary>
  /// The default for this name is declared much further down, after defaultConvHeadings. Matching
  /// rests on the shared suffix, not on position in the file.
  /// </summary>
  public static string nameSecurityPrintingAllowed { get {
    return Framework12PINVOKE.nameSecurityPrintingAllowed_get();
  } }

  public static string nameMetaFilename { get {
    return Framework12PINVOKE.nameMetaFilename_get();
  } }

  public static string defaultMetaFilename { get {
    return Framework12PINVOKE.defaultMetaFilename_get();
  } }

  public static string nameConvLinks { get {
    return Framework12PINVOKE.nameConvLinks_get();
  } }

  public static EnabledState defaultConvLinks { get {
    return (EnabledState)Framework12PINVOKE.defaultConvLinks_get();
  } }

  public static string nameConvHeadings { get {
    return Framework12PINVOKE.nameConvHeadings_get();
  } }

  public static EnabledState defaultConvHeadings { get {
    return (EnabledState)Framework12PINVOKE.defaultConvHeadings_get();
  } }

  /// <summary>
  /// This property is the partner of nameSecurityPrintingAllowed. It is cast to its own
  /// SecurityPrintingAllowed enum rather than EnabledState, so it can carry more than an on/off
  /// pair of values.
  /// </summary>
  public static SecurityPrintingAllowed defaultSecurityPrintingAllowed { get {
    return (SecurityPrintingAllowed)Framework12PINVOKE.defaultSecurityPrintingAllowed_get();
  } }

  public static string nameSecurityChangingAllowed { get {
    return Framework12PINVOKE.nameSecurityChangingAllowed_get();
  } }

  public static SecurityChangingAllowed defaultSecurityChangingAllowed { get {
    return (SecurityChangingAllowed)Framework12PINVOKE.defaultSecurityChangingAllowed_get();
  } }

  public static string nameContentCopyEnabled { get {
    return Framework12PINVOKE.nameContentCopyEnabled_get();
  } }

  public static EnabledState defaultContentCopyEnabled { get {
    return (EnabledState)Framework12PINVOKE.defaultContentCopyEnabled_get();
  } }

  public static string nameTextAccessForScreenReaderEnabled { get {
    return Framework12PINVOKE.nameTextAccessForScreenReaderEnabled_get();
  } }

  public static EnabledState defaultTextAccessForScreenReaderEnabled { get {
    return (EnabledState)Framework12PINVOKE.defaultTextAccessForScreenReaderEnabled_get();
  } }

  public static string nameEncryptionType { get {
    return Framework12PINVOKE.nameEncryptionType_get();
  } }

  /// <summary>
  /// EncryptionType is cast without validation like the others. This class applies no encryption
  /// itself; it only reports the default value.
  /// </summary>
  public static EncryptionType defaultEncryptionType { get {
    return (EncryptionType)Framework12PINVOKE.defaultEncryptionType_get();
  } }

  public static string nameTaskSaveFileName { get {
    return Framework12PINVOKE.nameTaskSaveFileName_get();
  } }

  public static string defaultTaskSaveFileName { get {
    return Framework12PINVOKE.defaultTaskSaveFileName_get();
  } }

  /// <summary>
  /// Its suffix TaskJoId differs from the one in defaultTaskJobId below. Each property calls the
  /// getter spelled exactly as itself, so a search by shared suffix will not link these two.
  /// </summary>
  public static string nameTaskJoId { get {
    return Framework12PINVOKE.nameTaskJoId_get();
  } }

  public static int defaultTaskJobId { get {
    return Framework12PINVOKE.defaultTaskJobId_get();
  } }

  public static string nameColorDownsampleDPI { get {
    return Framework12PINVOKE.nameColorDownsampleDPI_get();
  } }

  /// <summary>
  /// DownsampleDPI and DownsampleType are shared by the color, gray and monochrome groups. A change
  /// to either enum affects the defaults of all three.
  /// </summary>
  public static DownsampleDPI defaultColorDownsampleDPI { get {
    return (DownsampleDPI)Framework12PINVOKE.defaultColorDownsampleDPI_get();
  } }

  public static string nameColorImageCompression { get {
    return Framework12PINVOKE.nameColorImageCompression_get();
  } }

  public static ImageCompression defaultColorImageCompression { get {
    return (ImageCompression)Framework12PINVOKE.defaultColorImageCompression_get();
  } }

  public static string nameColorDownsampleType { get {
    return Framework12PINVOKE.nameColorDownsampleType_get();
  } }

  public static DownsampleType defaultColorDownsampleType { get {
    return (DownsampleType)Framework12PINVOKE.defaultColorDownsampleType_get();
  } }

  public static string nameGrayDownsampleDPI { get {
    return Framework12PINVOKE.nameGrayDownsampleDPI_get();
  } }

  public static DownsampleDPI defaultGrayDownsampleDPI { get {
    return (DownsampleDPI)Framework12PINVOKE.defaultGrayDownsampleDPI_get();
  } }

  public static string nameGrayImageCompression { get {
    return Framework12PINVOKE.nameGrayImageCompression_get();
  } }

  public static ImageCompression defaultGrayImageCompression { get {
    return (ImageCompression)Framework12PINVOKE.defaultGrayImageCompression_get();
  } }

  public static string nameGrayDownsampleType { get {
    return Framework12PINVOKE.nameGrayDownsampleType_get();
  } }

  public static DownsampleType defaultGrayDownsampleType { get {
    return (DownsampleType)Framework12PINVOKE.defaultGrayDownsampleType_get();
  } }

  public static string nameMonochromeDownsampleDPI { get {
    return Framework12PINVOKE.nameMonochromeDownsampleDPI_get();
  } }

  public static DownsampleDPI defaultMonochromeDownsampleDPI { get {
    return (DownsampleDPI)Framework12PINVOKE.defaultMonochromeDownsampleDPI_get();
  } }

  public static string nameMonochromeDownsampleType { get {
    return Framework12PINVOKE.nameMonochromeDownsampleType_get();
  } }

  public static DownsampleType defaultMonochromeDownsampleType { get {
    return (DownsampleType)Framework12PINVOKE.defaultMonochromeDownsampleType_get();
  } }

  public static string nameMonochromeImageCompression { get {
    return Framework12PINVOKE.nameMonochromeImageCompression_get();
  } }

  /// <summary>
  /// Monochrome compression is cast to MonoImageCompression, while color and gray compression use
  /// ImageCompression. Code that handles the three image groups together cannot treat these
  /// compression defaults as one type.
  /// </summary>
  public static MonoImageCompression defaultMonochromeImageCompression { get {
    return (MonoImageCompression)Framework12PINVOKE.defaultMonochromeImageCompression_get();
  } }

  public static string nameFontEmbedding { get {
    return Framework12PINVOKE.nameFontEmbedding_get();
  } }

  /// <summary>
  /// FontEmbedding, EmbeddingErrorAction and the base-14 EnabledState flag are three separate
  /// reads. No combination of them is checked here.
  /// </summary>
  public static FontEmbedding defaultFontEmbedding { get {
    return (FontEmbedding)Framework12PINVOKE.defaultFontEmbedding_get();
  } }

  public static string nameEmbeddingErrorAction { get {
    return Framework12PINVOKE.nameEmbeddingErrorAction_get();
  } }

  public static EmbeddingErrorAction defaultEmbeddingErrorAction { get {
    return (EmbeddingErrorAction)Framework12PINVOKE.defaultEmbeddingErrorAction_get();
  } }

  public static string nameEmbedBase14FontsEnabled { get {
    return Framework12PINVOKE.nameEmbedBase14FontsEnabled_get();
  } }

  public static EnabledState defaultEmbedBase14FontsEnabled { get {
    return (EnabledState)Framework12PINVOKE.defaultEmbedBase14FontsEnabled_get();
  } }

  public static string nameSourceDocumentType { get {
    return Framework12PINVOKE.nameSourceDocumentType_get();
  } }

  /// <summary>
  /// SourceDocumentType is cast unchecked. defaultSourceFileName and defaultPortfolioFileName are
  /// strings passed through without any path handling.
  /// </summary>
  public static SourceDocumentType defaultSourceDocumentType { get {
    return (SourceDocumentType)Framework12PINVOKE.defaultSourceDocumentType_get();
  } }

  public static string nameSourceFileName { get {
    return Framework12PINVOKE.nameSourceFileName_get();
  } }

  public static string defaultSourceFileName { get {
    return Framework12PINVOKE.defaultSourceFileName_get();
  } }

  public static string namePortfolioFileName { get {
    return Framework12PINVOKE.namePortfolioFileName_get();
  } }

  public static string defaultPortfolioFileName { get {
    return Framework12PINVOKE.defaultPortfolioFileName_get();
  } }

  public static string nameAttachOriginalFiles { get {
    return Framework12PINVOKE.nameAttachOriginalFiles_get();
  } }

  /// <summary>
  /// This default is typed as a string, not an enum, so callers get no type checking here. Any
  /// interpretation of its text is left to them.
  /// </summary>
  public static string defaultAttachOriginalFiles { get {
    return Framework12PINVOKE.defaultAttachOriginalFiles_get();
  } }

  /// <summary>
  /// These last two members return strings fetched fresh on each access, like every other property
  /// here. They have no default partner and use a str prefix instead of name.
  /// </summary>
  public static string strTaskProgressExchangeName { get {
    return Framework12PINVOKE.strTaskProgressExchangeName_get();
  } }

  public static string strGetJobFilePathName { get {
    return Framework12PINVOKE.strGetJobFilePathName_get();
  } }
}
