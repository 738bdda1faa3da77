/*
 * Adds a value and an ordered list of shapes to the widget base. Equality needs the base check, an
 * equal value, and shapes that are equal pair by pair in the same order. Hashing walks the shapes
 * in that same order.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CaldaTra
{
    public class PushButtonWidget : BaseWidget
    {
        /// <summary>
        /// Specifies the current value for the widget
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// List of shapes to be drawn for the widget
        /// </summary>
        [JsonProperty("shapes")]
        public IList<BaseShape> Shapes { get; set; }

        public bool Equals(PushButtonWidget other)
        {
            if (other == null) return false;
            return
                this.Value == other.Value &&
                ShapesEqual(this.Shapes, other.Shapes);
        }

        private static bool ShapesEqual(IList<BaseShape> left, IList<BaseShape> right)
        {
            // Two references to the same list, or two null lists, count as equal; a null list on
            // only one side does not.
            if (ReferenceEquals(left, right)) return true;
            if (left == null || right == null) return false;
            // Counts are checked first because Zip stops at the shorter list. Each pair goes
            // through static Equals, so two null shapes match.
            return left.Count == right.Count &&
                left.Zip(right).All(pair => Equals(pair.First, pair.Second));
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as PushButtonWidget);
        }

        public override int GetHashCode()
        {
            var hashCode = new System.HashCode();
            hashCode.Add(base.GetHashCode());
            hashCode.Add(this.Value);
            // A null list adds nothing to the hash, so it hashes the same as an empty one.
            foreach (var shape in this.Shapes ?? Enumerable.Empty<BaseShape>())
            {
                hashCode.Add(shape);
            }
            return hashCode.ToHashCode();
        }
    }
}
