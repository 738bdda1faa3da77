/*
 * Defines a markup annotation record that carries a text annotation's icon, marked flag and three
 * state fields. Its enum properties serialize through LowerCaseFirstLetterEnumConverter. ToString,
 * equality, hashing and copying extend the MarkupAnnotation base, handling the base members first
 * and then these.
 */
using System;
using System.Text;
using CaldaTra.Serialization;

namespace CaldaTra;

using Newtonsoft.Json;

public record TextAnnotation : MarkupAnnotation, IEquatable<TextAnnotation>
{
    /// <summary>
    /// Value 0 of each enum is what an unset property holds, so a new TextAnnotation has Icon
    /// Comment and every state None, not Unknown.
    /// </summary>
    public static class TextAnnotationTypes
    {
        public enum StateModel
        {
            None,
            Marked,
            Review,
            Migration
        }

        public enum MigrationState
        {
            None,
            Confirmed,
            NotConfirmed
        }

        public enum ReviewState
        {
            None,
            Accepted,
            Rejected,
            Cancelled,
            Completed
        }

        public enum Icon
        {
            Comment,
            Key,
            Note,
            Help,
            NewParagraph,
            Paragraph,
            Insert,
            Star,
            Circle,
            Cross,
            Unknown
        }

    }

    [JsonProperty("stateModel")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextAnnotationTypes.StateModel StateModel { get; set; }

    /// <summary>
    /// Serialized under the JSON name iconName rather than icon.
    /// </summary>
    [JsonProperty("iconName")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextAnnotationTypes.Icon Icon { get; set; }

    [JsonProperty("reviewState")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextAnnotationTypes.ReviewState ReviewState { get; set; }

    [JsonProperty("migrationState")]
    [JsonConverter(typeof(LowerCaseFirstLetterEnumConverter))]
    public TextAnnotationTypes.MigrationState MigrationState { get; set; }

    /// <summary>
    /// A plain bool under the name marked, set independently of StateModel in this code.
    /// </summary>
    [JsonProperty("marked")]
    public bool Marked { get; set; }
    
    
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("TextAnnotation");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends after the base members, adding ", " only when the base printed something. Members
    /// appear alphabetically, not in declaration order, giving a tail such as Icon = Note, Marked =
    /// False, MigrationState = None, ReviewState = Accepted, StateModel = Review.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Icon = ");
        builder.Append(this.Icon.ToString());
        builder.Append(", Marked = ");
        builder.Append(this.Marked.ToString());
        builder.Append(", MigrationState = ");
        builder.Append(this.MigrationState.ToString());
        builder.Append(", ReviewState = ");
        builder.Append(this.ReviewState.ToString());
        builder.Append(", StateModel = ");
        builder.Append(this.StateModel.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash and folds in each member by multiplying by the constant and
        // adding its hash, following the order Equals compares them.
        int num = base.GetHashCode() * -1521134295;
        TextAnnotationTypes.Icon icon = this.Icon;
        int num2 = (num + EqualityComparer<TextAnnotationTypes.Icon>.Default.GetHashCode(icon)) * -1521134295;
        bool marked = this.Marked;
        int num3 = (num2 + EqualityComparer<bool>.Default.GetHashCode(marked)) * -1521134295;
        TextAnnotationTypes.MigrationState migrationState = this.MigrationState;
        int num4 = (num3 + EqualityComparer<TextAnnotationTypes.MigrationState>.Default.GetHashCode(migrationState)) * -1521134295;
        TextAnnotationTypes.ReviewState reviewState = this.ReviewState;
        int num5 = (num4 + EqualityComparer<TextAnnotationTypes.ReviewState>.Default.GetHashCode(reviewState)) * -1521134295;
        TextAnnotationTypes.StateModel stateModel = this.StateModel;
        return num5 + EqualityComparer<TextAnnotationTypes.StateModel>.Default.GetHashCode(stateModel);
    }
    
    public virtual bool Equals(TextAnnotation? other)
    {
        // A reference-equal instance returns true at once. Otherwise members of other are read
        // only after base.Equals(other) succeeds, and all five must match.
        return (object)this == other || (base.Equals(other) && EqualityComparer<TextAnnotationTypes.Icon>.Default.Equals(this.Icon, other.Icon) && EqualityComparer<bool>.Default.Equals(this.Marked, other.Marked) && EqualityComparer<TextAnnotationTypes.MigrationState>.Default.Equals(this.MigrationState, other.MigrationState) && EqualityComparer<TextAnnotationTypes.ReviewState>.Default.Equals(this.ReviewState, other.ReviewState) && EqualityComparer<TextAnnotationTypes.StateModel>.Default.Equals(this.StateModel, other.StateModel));
    }
    /// <summary>
    /// Copy constructor for with-expressions; base(original) copies the inherited members before
    /// the five below.
    /// </summary>
    protected TextAnnotation(TextAnnotation original) : base(original)
    {
        this.Icon = original.Icon;
        this.Marked = original.Marked;
        this.MigrationState = original.MigrationState;
        this.ReviewState = original.ReviewState;
        this.StateModel = original.StateModel;
    }

    public TextAnnotation() { }
}
