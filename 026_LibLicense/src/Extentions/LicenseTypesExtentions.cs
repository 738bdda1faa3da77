/*
 * Maps a licence type to its localized display name and description in the resources.
 */
using LibLicense.Enums;
using LibLicense.Properties;

namespace LibLicense.Extentions
{
    public static class LicenseTypesExtentions
    {
        public static string GetName(this LicenseTypes type)
        {
            switch (type)
            {
                case LicenseTypes.Personal: return Resources.enumLicTypesPermanentPersonal;
                case LicenseTypes.Corporatin: return Resources.enumLicTypesPermanentCorporatin;
                case LicenseTypes.Site: return Resources.enumLicTypesPermanentSite;
                // Every value not listed, including Enterprise and any undefined cast number, gets
                // the Enterprise text.
                default: return Resources.enumLicTypesPermanentEnterprise;
            }
        }

        public static string GetDescription(this LicenseTypes type)
        {
            switch (type)
            {
                case LicenseTypes.Personal: return Resources.PermanentPersonal;
                case LicenseTypes.Corporatin: return Resources.PermanentCorporatin;
                case LicenseTypes.Site: return Resources.PermanentSite;
                // Falls back the same way as GetName, so the two methods always agree on the type.
                default: return Resources.PermanentEnterprise;
            }
        }
    }
}
