using System;
using LibLicense.Enums;

namespace LibLicense.Models
{
    /// <summary>
    /// What the trial dialog needs of a product: its type, the length of its trial and where to
    /// buy it. The install date is kept by Reg.
    /// </summary>
    public class LicenseModel
    {
        public ProductTypes ProductType { get; }
        public int TrialDay { get; }
        public string PurchaseUrl { get; }

        public LicenseModel(ProductTypes productType, int trialDay, string purchaseUrl)
        {
            ProductType = productType;
            TrialDay = trialDay;
            PurchaseUrl = purchaseUrl;
        }

        public DateTime GetInstallDate()
        {
            return new Reg(ProductType).GetInstallDate();
        }
    }
}
