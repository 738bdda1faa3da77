/*
 * Describes a barcode widget: symbology, encoding, checksum, module size, layout options and the
 * value to encode, all serialized under fixed JSON names through Newtonsoft. The enum-typed
 * properties are written and read through LowerCaseFirstLetterEnumConverter. Equality works in two
 * layers: Equals(object) first runs the shared BaseWidget comparison and then the barcode-specific
 * overload. GetHashCode mixes the same barcode properties with the base hash, so widgets that
 * compare equal hash alike.
 */
namespace CaldaTra;
using Newtonsoft.Json;
using CaldaTra.Serialization;

public class BarcodeWidget : BaseWidget
{
    /// <summary>
    /// An unset ChecksumAlgorithm is None, because None is the first member and so has value 0.
    /// </summary>
    public enum Checksum
    {
        None,
        Auto,
        OneMod10,
        TwoMod10,
        OneMod10OneMod11
    }

    /// <summary>
    /// Unlike the other enums here, None is not first, so an unset CharacterEncoding reads as
    /// BigFive (value 0) rather than None.
    /// </summary>
    public enum Encoding
    {
        BigFive,
        FontSpecific,
        Gbk,
        Gb18030,
        Gb2312,
        Iso88591,
        Iso88592,
        Iso88597,
        Ksc5601,
        None,
        ShiftJis,
        Ucs2,
        Utf8,
        Utf16
    }

    public enum Preprocessing
    {
        None,
        FlateCompress
    }

    public enum TextPosition
    {
        Top,
        Bottom
    }

    public enum UPSMode
    {
        UsCarrier,
        InternationalCarrier,
        StandardSymbol,
        SecureSymbol
    }

    /// <summary>
    /// Written and read under the JSON name "encoding". The C# property name differs because
    /// Encoding is taken by the nested enum.
    /// </summary>
    [JsonProperty("encoding")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public Encoding CharacterEncoding { get; set; }

    [JsonProperty("checksum")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public Checksum ChecksumAlgorithm { get; set; }

    /// <summary>
    /// Column, row and data-length counts are plain ints with no range check in this class, and
    /// they default to 0.
    /// </summary>
    [JsonProperty("noOfColumns")]
    public int NoOfColumns { get; set; }

    [JsonProperty("dataLength")]
    public int DataLength { get; set; }

    [JsonProperty("preprocessing")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public Preprocessing PreprocessingAlgorithm { get; set; }

    [JsonProperty("noOfRows")]
    public int NoOfRows { get; set; }

    [JsonProperty("endChar")]
    public string EndChar { get; set; }

    [JsonProperty("errorCorrection")]
    public string ErrorCorrection { get; set; }

    /// <summary>
    /// Module sizes are floats, and Equals compares them exactly with no tolerance.
    /// </summary>
    [JsonProperty("moduleHeight")]
    public float ModuleHeight { get; set; }

    [JsonProperty("moduleWidth")]
    public float ModuleWidth { get; set; }

    [JsonProperty("printCheckDigit")]
    public bool PrintCheckDigit { get; set; }

    /// <summary>
    /// The ratio values are kept as raw strings, so "2:1" and "2.0:1" count as different values
    /// here.
    /// </summary>
    [JsonProperty("rowColumnRatio")]
    public string RowColumnRatio { get; set; }

    [JsonProperty("startChar")]
    public string StartChar { get; set; }

    [JsonProperty("truncate")]
    public bool Truncate { get; set; }

    [JsonProperty("upsMode")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public UPSMode UpsMode { get; set; }

    [JsonProperty("wideNarrowRatio")]
    public string WideNarrowRatio { get; set; }

    [JsonProperty("barcodeType")]
    public string BarcodeType { get; set; }

    [JsonProperty("textLocation")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextPosition TextLocation { get; set; }

    [JsonProperty("displayValue")]
    public bool DisplayValue { get; set; }

    [JsonProperty("isEmbeddedText")]
    public bool IsTextEmbedded { get; set; }

    [JsonProperty("value")]
    public string Value { get; set; }

    /// <summary>
    /// Compares each barcode-specific property with ==, which compares strings by value and enums
    /// by number. It does not look at any BaseWidget field, so calling this overload directly can
    /// report two widgets equal even when their positions or names differ. A null argument returns
    /// false.
    /// </summary>
    public bool Equals(BarcodeWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return
            this.BarcodeType == other.BarcodeType &&
            this.TextLocation == other.TextLocation &&
            this.DisplayValue == other.DisplayValue &&
            this.IsTextEmbedded == other.IsTextEmbedded &&
            this.Value == other.Value &&
            this.CharacterEncoding == other.CharacterEncoding &&
            this.ChecksumAlgorithm == other.ChecksumAlgorithm &&
            this.NoOfColumns == other.NoOfColumns &&
            this.DataLength == other.DataLength &&
            this.PreprocessingAlgorithm == other.PreprocessingAlgorithm &&
            this.NoOfRows == other.NoOfRows &&
            this.EndChar == other.EndChar &&
            this.ErrorCorrection == other.ErrorCorrection &&
            this.ModuleHeight == other.ModuleHeight &&
            this.ModuleWidth == other.ModuleWidth &&
            this.PrintCheckDigit == other.PrintCheckDigit &&
            this.RowColumnRatio == other.RowColumnRatio &&
            this.StartChar == other.StartChar &&
            this.Truncate == other.Truncate &&
            this.UpsMode == other.UpsMode &&
            this.WideNarrowRatio == other.WideNarrowRatio;
    }

    /// <summary>
    /// The base check runs first and rejects null and any object that is not a BaseWidget. After
    /// that, obj as BarcodeWidget yields null for other widget kinds, and the typed overload
    /// returns false for that null.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as BarcodeWidget);
    }

    /// <summary>
    /// Adds the same properties that Equals compares. The order differs from Equals, but it is the
    /// same for every instance, so the hash stays consistent.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(this.BarcodeType);
        hash.Add(this.TextLocation);
        hash.Add(this.DisplayValue);
        hash.Add(this.Value);
        hash.Add(this.IsTextEmbedded);
        hash.Add(this.CharacterEncoding);
        hash.Add(this.ChecksumAlgorithm);
        hash.Add(this.NoOfColumns);
        hash.Add(this.DataLength);
        hash.Add(this.PreprocessingAlgorithm);
        hash.Add(this.NoOfRows);
        hash.Add(this.EndChar);
        hash.Add(this.ErrorCorrection);
        hash.Add(this.ModuleHeight);
        hash.Add(this.ModuleWidth);
        hash.Add(this.PrintCheckDigit);
        hash.Add(this.RowColumnRatio);
        hash.Add(this.StartChar);
        hash.Add(this.Truncate);
        hash.Add(this.UpsMode);
        hash.Add(this.WideNarrowRatio);
        // Folding in the base hash makes position, name and other shared fields affect the result,
        // just as base.Equals affects equality.
        hash.Add(base.GetHashCode());
        return hash.ToHashCode();
    }
}
