/*
 * Models a drop-down with a current value, the list of choices, a matching list of unique names
 * and an editable flag. Equality compares the lists element by element, and the hash walks the
 * same elements.
 */
namespace CaldaTra;
using Newtonsoft.Json;
using System.Collections.Generic;

public class DropDownWidget : BaseWidget
{
    [JsonProperty("value")]
    public string? Value { get; set; }

    [JsonProperty("choices")]
    public IList<string>? Choices { get; set; }

    [JsonProperty("uniqueNames")]
    public IList<string>? UniqueNames { get; set; }

    [JsonProperty("isEditable")]
    public bool IsEditable { get; set; }

    /// <summary>
    /// A null list is treated as empty, so null Choices equals an empty list. SequenceEqual is
    /// order-sensitive: ["a","b"] does not equal ["b","a"].
    /// </summary>
    public bool Equals(DropDownWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return
            this.Value == other.Value &&
            (this.Choices ?? Enumerable.Empty<string>()).SequenceEqual(other.Choices ?? Enumerable.Empty<string>()) &&
            (this.UniqueNames ?? Enumerable.Empty<string>()).SequenceEqual(other.UniqueNames ?? Enumerable.Empty<string>()) &&
            this.IsEditable == other.IsEditable;
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as DropDownWidget);
    }

    /// <summary>
    /// Each element is added one at a time, so list contents rather than list references drive the
    /// hash, matching SequenceEqual. A null list and an empty list add nothing and hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(this.Value);
        // Elements from both lists go into one stream, so Choices ["a"] with no UniqueNames hashes
        // the same as UniqueNames ["a"] with no Choices, even though Equals tells them apart.
        foreach (var choice in this.Choices ?? Enumerable.Empty<string>())
        {
            hash.Add(choice);
        }

        foreach (var uniqueName in this.UniqueNames ?? Enumerable.Empty<string>())
        {
            hash.Add(uniqueName);
        }

        hash.Add(this.IsEditable);
        hash.Add(base.GetHashCode());
        return hash.ToHashCode();
    }
}
