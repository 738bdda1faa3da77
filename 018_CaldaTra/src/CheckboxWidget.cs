/*
 * Adds a checked state to the base widget: equality requires the base fields and Checked to match,
 * and the hash combines both.
 */
namespace CaldaTra;
using Newtonsoft.Json;

public class CheckboxWidget : BaseWidget
{
    [JsonProperty("checked")]
    public bool Checked { get; set; }

    /// <summary>
    /// Compares only Checked. The base fields are checked only through Equals(object).
    /// </summary>
    public bool Equals(CheckboxWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return this.Checked == other.Checked;
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as CheckboxWidget);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), this.Checked);
    }
}
