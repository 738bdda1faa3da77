/*
 * Models a list box whose selection, Value, is itself a list of strings beside the choices and
 * unique names. Equality treats each null list as empty and compares the lists in order, and the
 * hash walks every element.
 */
namespace CaldaTra;
using Newtonsoft.Json;
using System.Collections.Generic;

public class ListBoxWidget : BaseWidget
{
    [JsonProperty("value")]
    public IList<string>? Value { get; set; }

    [JsonProperty("choices")]
    public IList<string>? Choices { get; set; }

    [JsonProperty("uniqueNames")]
    public IList<string>? UniqueNames { get; set; }

    /// <summary>
    /// Compares all three lists in order, so a selection of ["a","b"] differs from ["b","a"]. A
    /// null list and an empty list compare equal.
    /// </summary>
    public bool Equals(ListBoxWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return (this.Value ?? Enumerable.Empty<string>()).SequenceEqual(other.Value ?? Enumerable.Empty<string>()) &&
            (this.Choices ?? Enumerable.Empty<string>()).SequenceEqual(other.Choices ?? Enumerable.Empty<string>()) &&
            (this.UniqueNames ?? Enumerable.Empty<string>()).SequenceEqual(other.UniqueNames ?? Enumerable.Empty<string>());
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as ListBoxWidget);
    }

    /// <summary>
    /// The lists are hashed in a different order than Equals compares them, Choices then
    /// UniqueNames then Value. That order is the same for all instances, so equal widgets still
    /// hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        foreach (var choice in this.Choices ?? Enumerable.Empty<string>())
        {
            hash.Add(choice);
        }

        foreach (var uniqueName in this.UniqueNames ?? Enumerable.Empty<string>())
        {
            hash.Add(uniqueName);
        }

        foreach (var value in this.Value ?? Enumerable.Empty<string>())
        {
            hash.Add(value);
        }

        hash.Add(base.GetHashCode());

        return hash.ToHashCode();
    }
}
