/*
 * Checks trial and key handling in the licensing library against the current user's registry. Each
 * test starts and ends by deleting that product's key under HKEY_CURRENT_USER, so the trial state
 * comes only from what the test writes. DaysLeft recomputes the remaining trial days from TrialDay
 * and the install date the model reports.
 */
using System;
using System.Text;
using LibLicense.Enums;
using LibLicense.Models;
using Microsoft.Win32;
using Xunit;

namespace ToPDF.Tests
{
    public class LicenseTests : IDisposable
    {
        // A product other than ToPDF, so the tests leave this machine's ToPDF trial alone.
        private const ProductTypes Product = ProductTypes.ExcelDiffMerge;
        private readonly Reg reg = new Reg(Product);

        public LicenseTests()
        {
            // Passing false means no exception is thrown when the key doesn't exist.
            Registry.CurrentUser.DeleteSubKeyTree(reg.KeyPath, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(reg.KeyPath, false);
        }

        /// <summary>
        /// Example: TrialDay 30 with an install date of today gives 30, and an install date 31 days
        /// back gives -1.
        /// </summary>
        private static int DaysLeft(LicenseModel model) => model.TrialDay - (DateTime.Today - model.GetInstallDate()).Days;

        [Fact]
        public void FreshInstallIsInItsTrialAndKeepsItsDate()
        {
            // With no key present, the first model must record today as the install date, and a
            // second model must read back that same date.
            var model = new LicenseModel(Product, 30, "");

            Assert.Equal(30, DaysLeft(model));
            Assert.Equal(DateTime.Today, new LicenseModel(Product, 30, "").GetInstallDate());
        }

        [Fact]
        public void InstallDatePastTheTrialIsExpired()
        {
            // Stores an install date 31 days back in yyyy-MM-dd form, one day past a 30-day trial.
            using (var key = Registry.CurrentUser.CreateSubKey(reg.KeyPath))
                key.SetValue("InstallDate", DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"));

            Assert.True(DaysLeft(new LicenseModel(Product, 30, "")) <= 0);
        }

        [Fact]
        public void KeysNotSignedByThePublisherAreRefused()
        {
            // Has the shape of a real key: base64 of tab-separated fields, a dot, then a made-up
            // 256-byte signature part that the publisher never produced.
            var forged = Convert.ToBase64String(Encoding.UTF8.GetBytes("ToPDF\tEnterprise\t999\tSomeone\tSomewhere"))
                + "." + Convert.ToBase64String(new byte[256]);

            // Both a string without the key's shape and the forged key must make ReadKey throw.
            Assert.ThrowsAny<Exception>(() => new ProductLicense(ProductTypes.ToPDF).ReadKey("ABCD-EFGH-IJKL"));
            Assert.ThrowsAny<Exception>(() => new ProductLicense(ProductTypes.ToPDF).ReadKey(forged));

            // Once stored, the forged key must not count as a licence, neither for the product it
            // is stored under nor for the product named in its fields.
            reg.SetLicenseKey(forged);
            Assert.False(reg.IsProduct());
            Assert.False(new Reg(ProductTypes.ToPDF).IsProduct());
        }
    }
}
