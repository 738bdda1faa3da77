// Stand-in for the PDF engine the add-in drives (native, not in the tree).
public enum EncryptionLevel
{
    None = 0,
    RC4_40 = 1,
    RC4_128 = 2,
    AES_128 = 3,
    AES_256 = 4
}
