/*
 * Public enumerations for attachment file kinds and for barcode reading settings: capabilities,
 * text encodings, engine choices, recognition mode and session parameters. Every member carries an
 * explicit integer, so its number stays fixed if members are moved, and values stored or passed as
 * integers keep their meaning. Except BarcodeCapability, which starts at one, each enum has a
 * member at zero, so a default-initialized field of those types holds its first listed member.
 */
namespace IDRSNET
{
    //**************************************************************** 
    // AttachmentType
    //---------------------------------------------------------------- 
    public enum AttachmentType
    {
        /// <summary>
        /// Values run without gaps from 0 (Text) to 25 (AppSpecific), so a range check of 0 through
        /// 25 covers every named member.
        /// </summary>
        Text = 0,
        Pdf = 1,
        Xml = 2,
        Html = 3,
        Rtf = 4,
        Doc = 5,
        Dot = 6,
        Docx = 7,
        Dotx = 8,
        Xls = 9,
        Xlt = 10,
        Xla = 11,
        Xlsx = 12,
        Xltx = 13,
        Csv = 14,
        Ppt = 15,
        Pptx = 16,
        Pot = 17,
        Potx = 18,
        Pps = 19,
        Ppa = 20,
        Jpeg = 21,
        Png = 22,
        Tiff = 23,
        Gif = 24,
        AppSpecific = 25,
    }
    //**************************************************************** 
    // BarcodeCapability
    //---------------------------------------------------------------- 
    public enum BarcodeCapability
    {
        /// <summary>
        /// No member is zero, so default(BarcodeCapability), or a field left unset, holds 0, which
        /// matches no named member.
        /// </summary>
        ImageBlackAndWhite = 1,
        ImageGreyscale = 2,
        ImageColor = 3,
        /// <summary>
        /// Named like BarcodeSessionParameter.Code128ControlCode but valued 4 instead of 7, so
        /// converting between the two enums by number lands on a different member.
        /// </summary>
        Code128ControlCode = 4,
    }
    //**************************************************************** 
    // BarcodeEncoding
    //---------------------------------------------------------------- 
    public enum BarcodeEncoding
    {
        Utf8 = 0,
        Sjis = 1,
    }
    //**************************************************************** 
    // BarcodeEngineIdentifier
    //---------------------------------------------------------------- 
    public enum BarcodeEngineIdentifier
    {
        Standard = 0,
        Advanced = 1,
        Datamatrix = 2,
        Extra2d = 3,
        StandardDespeckle = 4,
        Extra2dDespeckle = 5,
        StandardUndither = 6,
        Extra2dUndither = 7,
        Custom = 8,
    }
    //**************************************************************** 
    // BarcodeRecognitionMode
    //---------------------------------------------------------------- 
    public enum BarcodeRecognitionMode
    {
        StopOnFirstResult = 0,
        ReadAllBarcodes = 1,
    }
    //**************************************************************** 
    // BarcodeSessionParameter
    //---------------------------------------------------------------- 
    public enum BarcodeSessionParameter
    {
        Workdepth = 0,
        MinHeight = 1,
        MaxHeight = 2,
        MinLength = 3,
        MaxLength = 4,
        RecognitionMode = 5,
        TimeoutMilliseconds = 6,
        Code128ControlCode = 7,
        AutomaticEncodingDetectionUtf8 = 8,
        AutomaticEncodingDetectionSJIS = 9,
        /// <summary>
        /// Max is 10, equal to the number of members before it, which run from 0 through 9.
        /// </summary>
        Max = 10,
    }
}
