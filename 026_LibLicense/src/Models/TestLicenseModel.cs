using LibLicense.Enums;

namespace LibLicense.Models
{
    /// <summary>
    /// Model for the designer's sample of the trial dialog.
    /// </summary>
    public class TestLicenseModel : LicenseModel
    {
        public TestLicenseModel() : base(ProductTypes.ToPDF, 30, "")
        {
        }
    }
}
