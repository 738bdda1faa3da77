/*
 * Defines small value types for content geometry and styling: a float point, a stroke edge
 * description and a 2D translate/scale/skew transform. Each is serialized by Newtonsoft.Json under
 * camel-case property names. Each defines value equality with a matching hash code, so two
 * instances holding the same numbers compare equal and hash alike.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;
using CaldaTra.Serialization;

namespace CaldaTra;

using Newtonsoft.Json;
using System.Drawing;

/// <summary>
/// Equality compares X and Y with float ==, so a Position holding NaN in either coordinate is
/// unequal even to itself.
/// </summary>
public struct Position : IEquatable<Position>
{
    [JsonProperty("x")]
    public float X;
    [JsonProperty("y")]
    public float Y;

    public Position()
    {
        this.X = this.Y = 0;
    }
    public Position(PointF point)
    {
        X = point.X;
        Y = point.Y;
    }
    public Position(float x, float y)
    {
        X = x;
        Y = y;
    }
    /// <summary>
    /// Both doubles are cast to float, so digits past float precision are dropped and magnitudes
    /// beyond float range become infinity.
    /// </summary>
    public Position(double x, double y)
    {
        X = (float)x;
        Y = (float)y;
    }

    public readonly PointF GetPointF() => new(X, Y);

    public readonly bool Equals(Position other) => other.X == X && other.Y == Y;

    /// <summary>
    /// Any object that is not a boxed Position, null included, yields false; otherwise it is
    /// unboxed and compared with the typed Equals.
    /// </summary>
    public override readonly bool Equals(object? obj)
    {
        if (!(obj is Position)) { return false; }
        Position other = (Position)obj;
        return this.Equals(other);
    }

    public override readonly int GetHashCode() => HashCode.Combine(X, Y);

    public static bool operator ==(Position left, Position right) => left.Equals(right);

    public static bool operator !=(Position left, Position right) => !(left == right);

}

/// <summary>
/// Equality and hashing cover all four members plus EqualityContract, so an instance of a derived
/// record never equals a plain Edge with the same values.
/// </summary>
public record Edge : IEquatable<Edge>
{
    [JsonProperty("width")]
    public double Width { get; set; }
    [JsonProperty("margin")]
    public double Margin { get; set; }
    [JsonProperty("color")]
    public string? Color { get; set; }
    [JsonProperty("pattern")]
    public StrokePattern Pattern { get; set; }
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Edge");
        builder.Append(" { ");
        // Produces text such as Edge { Width = 1.5, Margin = 0, Color = red, Pattern = <pattern
        // name> }. PrintMembers returns true here, so the space before the closing brace is always
        // added.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // Throws InsufficientExecutionStackException instead of overflowing the stack when
        // printing nests too deeply.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("Width = ");
        builder.Append(this.Width);
        builder.Append(", Margin = ");
        builder.Append(this.Margin);
        builder.Append(", Color = ");
        // The object cast makes a null Color append nothing, so the text goes straight on to ",
        // Pattern = ".
        builder.Append((object)this.Color);
        builder.Append(", Pattern = ");
        builder.Append(this.Pattern.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Each step multiplies the running hash by the same constant and adds the next member's
        // hash, following the member order that Equals compares.
        int num = (((EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.Width)) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.Margin)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Color)) * -1521134295;
        StrokePattern Pattern = this.Pattern;
        return num + EqualityComparer<StrokePattern>.Default.GetHashCode(Pattern);
    }

    public virtual bool Equals(Edge? other)
    {
        return (object)this == other || ((object)other != null && this.EqualityContract == other.EqualityContract && EqualityComparer<double>.Default.Equals(this.Width, other.Width) && EqualityComparer<double>.Default.Equals(this.Margin, other.Margin) && EqualityComparer<string>.Default.Equals(this.Color, other.Color) && EqualityComparer<StrokePattern>.Default.Equals(this.Pattern, other.Pattern));
    }
    /// <summary>
    /// Copy constructor used by with-expressions; it copies all four members.
    /// </summary>
    protected Edge(Edge original)
    {
        this.Width = original.Width;
        this.Margin = original.Margin;
        this.Color = original.Color;
        this.Pattern = original.Pattern;
    }

    public Edge() { }


}

/// <summary>
/// Represents the 2D translation, scale and skew of a subform
/// </summary>
public class TwoDTransformation : IEquatable<TwoDTransformation>
{
    /// <summary>
    /// Defaults form the identity transform (no translation, unit scale, no skew), so a fresh
    /// instance leaves geometry unchanged.
    /// </summary>
    public TwoDTransformation()
    {
        this.TranslateX = 0.0F;
        this.TranslateY = 0.0F;
        this.ScaleX = 1.0F;
        this.ScaleY = 1.0F;
        this.SkewX = 0.0F;
        this.SkewY = 0.0F;
    }

    [JsonProperty("scaleX")]
    public float ScaleX { get; set; }
    [JsonProperty("scaleY")]
    public float ScaleY { get; set; }
    [JsonProperty("translateX")]
    public float TranslateX { get; set; }
    [JsonProperty("translateY")]
    public float TranslateY { get; set; }
    [JsonProperty("skewX")]
    public float SkewX { get; set; }
    [JsonProperty("skewY")]
    public float SkewY { get; set; }

    public bool Equals(TwoDTransformation? other)
    {
        // The six floats are compared in a different order than GetHashCode combines them. Both
        // cover the same members, so equal objects still hash alike.
        return (this.ScaleX == other.ScaleX && this.ScaleY == other.ScaleY &&
                this.TranslateX == other.TranslateX
                && this.TranslateY == other.TranslateY && this.SkewX == other.SkewX && this.SkewY == other.SkewY);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(this.ScaleX, this.ScaleY, this.TranslateX, this.TranslateY, this.SkewX, this.SkewY);
    }

    public override bool Equals(object? obj)
    {
        var other = obj as TwoDTransformation;
        return other is not null && this.Equals(other);
    }
}
