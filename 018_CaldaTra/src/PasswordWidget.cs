/*
 * Adds a string value to the widget base and folds it into equality and hashing, so two widgets
 * match only when the base check passes and their values are equal.
 */
using Newtonsoft.Json;

namespace CaldaTra
{
    public class PasswordWidget : BaseWidget
    {
        /// <summary>
        /// Specifies the value for the widget
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }

        public bool Equals(PasswordWidget other)
        {
            if (other == null) return false;
            // String == compares ordinally, so two null values count as equal.
            return this.Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as PasswordWidget);
        }

        public override int GetHashCode()
        {
            var hashCode = new System.HashCode();
            hashCode.Add(this.Value);
            hashCode.Add(base.GetHashCode());
            return hashCode.ToHashCode();
        }
    }
}
