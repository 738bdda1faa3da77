using Newtonsoft.Json;

namespace CaldaTra;

/// <summary>
/// The purpose of those structs is to allow an update that has same value
/// never be handled.
/// This is important for IStateProperty implementors, i.e. StatePropertyCollection
/// that broadcasts change events to its event handlers
/// This eliminate the need to set default value to Brush = null
/// </summary>
public struct FillBrush : IEquatable<FillBrush>
{
    [JsonProperty("color")] public string Color { get; set; }

    [JsonProperty("opacity")] public float Opacity { get; set; }

    public readonly bool Equals(FillBrush other)
    {
        // Exact float comparison, so opacities 0.5 and 0.50001 differ and still raise a change.
        return Color == other.Color && Opacity == other.Opacity;
    }

    public override readonly bool Equals(object? obj)
    {
        return obj is FillBrush other && Equals(other);
    }

    public override readonly int GetHashCode()
    {
        // Combines the same two fields Equals compares, so equal brushes hash equally.
        return HashCode.Combine(Color, Opacity);
    }

    public static bool operator ==(FillBrush left, FillBrush right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(FillBrush left, FillBrush right)
    {
        return !(left == right);
    }
}
