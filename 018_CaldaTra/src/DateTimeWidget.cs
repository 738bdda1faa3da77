/*
 * Models a date/time entry widget that carries the raw value, a parsed form, a formatted form, a
 * validity flag and comb/max-length layout options, all under fixed JSON names. Equality and
 * hashing extend the base widget's with these fields.
 */
namespace CaldaTra;

using Newtonsoft.Json;
using CaldaTra.Serialization;

public class DateTimeWidget : BaseWidget
{
    /// <summary>
    /// An unset Format is Date, because Date is the first member and so has value 0.
    /// </summary>
    public enum DateTimeFormat
    {
        Date,
        Time,
        DateAndTime
    }

    [JsonProperty("value")]
    public string? Value { get; set; }

    [JsonProperty("parsedValue")]
    public string? ParsedValue { get; set; }

    [JsonProperty("isValueValid")]
    public bool IsValueValid { get; set; }

    [JsonProperty("comb")]
    public bool Comb { get; set; }

    [JsonProperty("maxcharacters")]
    public int MaxCharacters { get; set; }

    [JsonProperty("formattedValue")]
    public string? FormattedValue { get; set; }

    /// <summary>
    /// Format is a public field rather than a property; the JsonProperty attribute still gives it
    /// the JSON name "format".
    /// </summary>
    [JsonProperty("format")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public DateTimeFormat Format;

    /// <summary>
    /// Pattern is left out of both Equals and GetHashCode, so widgets that differ only in Pattern
    /// compare equal.
    /// </summary>
    public string? Pattern { get; set; }

    /// <summary>
    /// Compares seven fields with ==; strings compare by value and nulls match only nulls. Base
    /// fields are not checked by this overload.
    /// </summary>
    public bool Equals(DateTimeWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return
            this.Value == other.Value &&
            this.ParsedValue == other.ParsedValue &&
            this.FormattedValue == other.FormattedValue &&
            this.Format == other.Format &&
            this.IsValueValid == other.IsValueValid &&
            this.Comb == other.Comb &&
            this.MaxCharacters == other.MaxCharacters;
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as DateTimeWidget);
    }

    /// <summary>
    /// Hashes the same seven fields plus the base hash, in an order fixed for every instance.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(this.Value);
        hash.Add(this.ParsedValue);
        hash.Add(this.FormattedValue);
        hash.Add(this.Format);
        hash.Add(this.IsValueValid);
        hash.Add(this.Comb);
        hash.Add(this.MaxCharacters);
        hash.Add(base.GetHashCode());
        return hash.ToHashCode();
    }
}
