/*
 * Adds image data, held as a string, to the base widget; equality needs the base fields and an
 * exact ImageData match, and the hash mixes both.
 */
namespace CaldaTra;
using Newtonsoft.Json;

public class ImageWidget : BaseWidget
{
    [JsonProperty("imageData")]
    public string? ImageData { get; set; }

    /// <summary>
    /// Compares only ImageData, by string value; two null values count as equal.
    /// </summary>
    public bool Equals(ImageWidget? other)
    {
        if (other == null)
        {
            return false;
        }

        return this.ImageData == other.ImageData;
    }

    public override bool Equals(object? obj)
    {
        return base.Equals(obj) && this.Equals(obj as ImageWidget);
    }

    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(this.ImageData);
        hash.Add(base.GetHashCode());
        return hash.ToHashCode();
    }
}
