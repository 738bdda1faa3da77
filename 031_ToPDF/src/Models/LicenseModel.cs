/*
 * Supplies ToPDF's product type, the value 30 and the purchase URL to the library's license base
 * class.
 */
using LibLicense.Enums;
using ToPDF.Extentions;
using Reactive.Bindings;

using LibLicense.Models;
using ToPDF.Properties;

namespace ToPDF.Models
{
    class LicenseModel : LibLicense.Models.LicenseModel
    {
        public LicenseModel() : base(ProductTypes.ToPDF, 30, Resources.url_Purchase)
        {
        }
    }
}
