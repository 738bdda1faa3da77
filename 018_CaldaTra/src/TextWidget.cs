using Newtonsoft.Json;

namespace CaldaTra
{
    /// <summary>
    /// Text field widget. FormattedValue takes part in equality, so a redacted display text makes
    /// two widgets unequal even when their Value matches.
    /// </summary>
    public class TextWidget : BaseWidget
    {
        /// <summary>
        /// The value of the text widget
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Optional formatted value to use for display. This can differ from the Value that would be
        /// Exported, e.g. when the text is redacted
        /// If null the Value should be used for display instead.
        /// </summary>
        [JsonProperty("formattedValue")]
        public string FormattedValue { get; set; }

        /// <summary>
        /// Specifies whether the widget supports multiline text
        /// </summary>
        [JsonProperty("multiline")]
        public bool Multiline { get; set; }

        /// <summary>
        /// Specifies whether the widget support rich text, based on the value.
        /// </summary>
        [JsonProperty("allowRichText")]
        public bool AllowRichText { get; set; }

        /// <summary>
        /// Specifies the maximum number of characters allowed
        /// </summary>
        [JsonProperty("maxcharacters")]
        public int MaxCharacters { get; set; }

        /// <summary>
        /// Specifies whether to enable multi-cell input mode
        /// </summary>
        [JsonProperty("comb")]
        public bool Comb { get; set; }

        public bool Equals(TextWidget other)
        {
            if (other == null) return false;
            // MaxCharacters is compared even though it serializes under the all-lowercase name
            // "maxcharacters".
            return
                this.Value == other.Value &&
                this.FormattedValue == other.FormattedValue &&
                this.Multiline == other.Multiline &&
                this.AllowRichText == other.AllowRichText &&
                this.Comb == other.Comb &&
                this.MaxCharacters == other.MaxCharacters;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as TextWidget);
        }

        /// <summary>
        /// Combines the base hash with every field Equals compares. HashCode.Combine accepts at
        /// most eight values, and this call uses seven.
        /// </summary>
        public override int GetHashCode() => System.HashCode.Combine(
            base.GetHashCode(),
            this.Value,
            this.FormattedValue,
            this.Multiline,
            this.AllowRichText,
            this.Comb,
            this.MaxCharacters);
    }
}
