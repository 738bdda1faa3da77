/*
 * Lists the two interface languages: Japanse is 0 and English is 1.
 */
namespace LibLicense.Enums
{
    public enum LanguageType
    {
        Japanse = 0,
        English = 1,
    }
}
