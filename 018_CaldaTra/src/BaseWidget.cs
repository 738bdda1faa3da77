/*
 * Holds the data common to every widget: name, uid, position, dimensions, flags, tooltip, visuals,
 * z-order and font reference, each under a fixed JSON name. Subclasses extend the equality defined
 * here by calling base.Equals first and then comparing their own fields. The widget kind is
 * derived from the runtime class rather than stored.
 */
namespace CaldaTra;

using Newtonsoft.Json;

public abstract class BaseWidget : IEquatable<BaseWidget>
{
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("uid")]
    public int Uid { get; set; }

    [JsonProperty("position")]
    public Position Position { get; set; }

    [JsonProperty("dimensions")]
    public Dimensions Dimensions { get; set; }

    [JsonProperty("readOnly")]
    public bool ReadOnly { get; set; }

    /// <summary>
    /// Computed from the runtime class, so a CheckboxWidget serializes "CheckboxWidget". There is
    /// no setter, so reading JSON cannot change it.
    /// </summary>
    [JsonProperty("widgetType")]
    public string WidgetType => this.GetType().Name;

    [JsonProperty("tooltip")]
    public string? Tooltip { get; set; }

    [JsonProperty("visuals")]
    public BaseVisualSettings? Visuals { get; set; }

    [JsonProperty("actionFlags")]
    public int ActionFlags { get; set; }

    [JsonProperty("mandatory")]
    public string? Mandatory { get; set; }

    [JsonProperty("zIndex")]
    public int? ZIndex { get; set; }

    [JsonProperty("embeddedFontId")]
    public string? EmbeddedFontId { get; set; }

    [JsonProperty("splitStartHeight")]
    public double? SplitStartHeight { get; set; }

    /// <summary>
    /// Tooltip, EmbeddedFontId and WidgetType are not compared, so widgets that differ only in
    /// those fields are equal here. Visuals is compared null-aware: two nulls match, while null
    /// against a set value does not.
    /// </summary>
    public bool Equals(BaseWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return
            this.Name == other.Name &&
            this.Uid == other.Uid &&
            this.Position.Equals(other.Position) &&
            this.Dimensions.Equals(other.Dimensions) &&
            this.ReadOnly == other.ReadOnly &&
            this.Mandatory == other.Mandatory &&
            this.ActionFlags == other.ActionFlags &&
            (this.Visuals?.Equals(other.Visuals) ?? other.Visuals is null) &&
            this.ZIndex == other.ZIndex &&
            this.SplitStartHeight == other.SplitStartHeight;
    }

    /// <summary>
    /// Any obj that is null or not a BaseWidget becomes null through the as cast, and the typed
    /// overload returns false for it.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return this.Equals(obj as BaseWidget);
    }

    /// <summary>
    /// Hashes exactly the fields that Equals compares, so equal widgets get equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(this.Name);
        hash.Add(this.Uid);
        hash.Add(this.Position);
        hash.Add(this.Dimensions);
        hash.Add(this.ReadOnly);
        hash.Add(this.Mandatory);
        hash.Add(this.ActionFlags);
        hash.Add(this.Visuals);
        hash.Add(this.ZIndex);
        hash.Add(this.SplitStartHeight);
        return hash.ToHashCode();
    }
}
