/*
 * Holds the layout and highlight choices for a push button on top of the base visual settings.
 * StringEnumConverter writes each choice as the text in its EnumMember attribute. Equality and
 * hashing combine both choices with the base result.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra
{
    public class PushButtonVisualSettings : BaseVisualSettings
    {
        public enum ButtonLayout
        {
            [EnumMember(Value = "labelOnly")]
            LabelOnly,
        }

        public enum ButtonHighlight
        {
            [EnumMember(Value = "inverted")]
            Inverted,

            [EnumMember(Value = "none")]
            None,

            [EnumMember(Value = "outline")]
            Outline,

            [EnumMember(Value = "push")]
            Push,
        }

        /// <summary>
        /// This is an enum field, so it is LabelOnly, the zero member, unless the JSON sets it. It
        /// is written out as "labelOnly".
        /// </summary>
        [JsonProperty("layout")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ButtonLayout Layout;

        /// <summary>
        /// Defaults to Inverted, the first and zero-valued member, not None.
        /// </summary>
        [JsonProperty("highlight")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ButtonHighlight Highlight;

        public bool Equals(PushButtonVisualSettings other)
        {
            if (other == null) return false;
            return
                this.Layout == other.Layout &&
                this.Highlight == other.Highlight;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as PushButtonVisualSettings);
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(
                base.GetHashCode(),
                this.Layout,
                this.Highlight);
        }
    }
}
