/*
 * Holds one font's identifiers, optional family name, bold and italic flags, and whether it is
 * embedded.
 */
namespace CaldaTra.Native;

public sealed class EmbeddedFontInfo
{
    public required string Id { get; init; }
    public required string BaseName { get; init; }
    public string? FamilyName { get; init; }
    public bool Bold { get; init; }
    public bool Italic { get; init; }
    public bool Embedded { get; init; }
}
