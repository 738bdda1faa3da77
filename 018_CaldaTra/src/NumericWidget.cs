/*
 * Models a numeric entry widget with a raw value, a formatted value, a number format and
 * comb/max-length options. Equality and hashing add these fields to the base widget's.
 */
namespace CaldaTra;
using Newtonsoft.Json;
using CaldaTra.Serialization;

public class NumericWidget : BaseWidget
{
    /// <summary>
    /// An unset Format is Integer, because Integer is the first member and so has value 0.
    /// </summary>
    public enum NumberFormat
    {
        Integer,
        Decimal,
        Float
    }

    [JsonProperty("value")]
    public string? Value { get; set; }

    [JsonProperty("formattedValue")]
    public string? FormattedValue { get; set; }

    [JsonProperty("maxcharacters")]
    public int MaxCharacters { get; set; }

    [JsonProperty("comb")]
    public bool Comb { get; set; }

    /// <summary>
    /// Format is a public field rather than a property; JsonProperty still maps it to "format".
    /// </summary>
    [JsonProperty("format")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public NumberFormat Format;

    /// <summary>
    /// Compares the five numeric-widget fields only. Value and FormattedValue are strings, so "1.0"
    /// and "1" differ.
    /// </summary>
    public bool Equals(NumericWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return this.Value == other.Value && this.FormattedValue == other.FormattedValue && this.Format == other.Format &&
            this.Comb == other.Comb && this.MaxCharacters == other.MaxCharacters;
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as NumericWidget);
    }

    /// <summary>
    /// Passes the base hash and the five compared fields to HashCode.Combine, which accepts up to
    /// eight values.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), this.Value, this.FormattedValue, this.Format, this.Comb, this.MaxCharacters);
    }
}
