using Newtonsoft.Json;

namespace CaldaTra
{
    public class RadioButtonWidget : BaseWidget
    {
        /// <summary>
        /// Specifies the current value for the widget
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Specifies whether the radio button is checked
        /// </summary>
        [JsonProperty("checked")]
        public bool Checked { get; set; }

        /// <summary>
        /// Specifies whether any radio button in the group is checked
        /// </summary>
        [JsonProperty("groupChecked")]
        public bool GroupChecked { get; set; }

        /// <summary>
        /// Checked and GroupChecked are compared separately, so two buttons with the same value
        /// differ when only one of them is selected in the group.
        /// </summary>
        public bool Equals(RadioButtonWidget other)
        {
            if (other == null) return false;
            return
                this.Value == other.Value &&
                this.Checked == other.Checked &&
                this.GroupChecked == other.GroupChecked;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as RadioButtonWidget);
        }

        /// <summary>
        /// Hashes exactly the fields that Equals compares, plus the base hash, so equal widgets
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = new System.HashCode();
            hashCode.Add(this.Value);
            hashCode.Add(this.Checked);
            hashCode.Add(this.GroupChecked);
            hashCode.Add(base.GetHashCode());
            return hashCode.ToHashCode();
        }
    }
}
