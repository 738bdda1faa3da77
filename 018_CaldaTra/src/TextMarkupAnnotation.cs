/*
 * Defines a markup annotation record that adds one Appearance value to the MarkupAnnotation base.
 * Appearance is serialized under the name appearance through LowerCaseFirstLetterEnumConverter.
 */
using System;
using System.Text;
using CaldaTra.Serialization;

namespace CaldaTra;

using Newtonsoft.Json;

public record TextMarkupAnnotation : MarkupAnnotation, IEquatable<TextMarkupAnnotation>
{
    public static class TextMarkupAnnotationTypes
    {
        /// <summary>
        /// Unknown is value 0, so a new or unset annotation reports Unknown.
        /// </summary>
        public enum Appearance
        {
            Unknown,
            Highlight,
            Underline,
            Squiggly,
            StrikeOut
        }
    }
    
    [JsonProperty("appearance")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextMarkupAnnotationTypes.Appearance  Appearance { get; set; }
    
    
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("TextMarkupAnnotation");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints the base members, then text such as ", Appearance = Highlight". It always returns
    /// true, so ToString adds the space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Appearance = ");
        builder.Append(this.Appearance.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Folds Appearance into the base hash with the same multiply-and-add step used by the
        // other records here.
        int num = base.GetHashCode() * -1521134295;
        TextMarkupAnnotationTypes.Appearance Appearance = this.Appearance;
        return num + EqualityComparer<TextMarkupAnnotationTypes.Appearance>.Default.GetHashCode(Appearance);
    }
    
    public virtual bool Equals(TextMarkupAnnotation? other)
    {
        // Appearance is read from other only after base.Equals(other) succeeds.
        return (object)this == other || (base.Equals(other) && EqualityComparer<TextMarkupAnnotationTypes.Appearance>.Default.Equals(this.Appearance, other.Appearance));
    }
    protected TextMarkupAnnotation(TextMarkupAnnotation original) : base(original)
    {
        this.Appearance = original.Appearance;
    }

    public TextMarkupAnnotation() { }
}
