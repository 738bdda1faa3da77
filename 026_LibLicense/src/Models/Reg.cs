/*
 * Stores a product's licence key and first-run date under the current user's registry, at
 * Software\LibLicense\<product name>. Each method opens the registry key only for its own call and
 * disposes it. IsProduct does more than find a stored value: it re-verifies the key through
 * ProductLicense and turns any failure into false. The install date is written on first read and
 * never changed later.
 */
using System;
using System.Globalization;
using LibLicense.Enums;
using Microsoft.Win32;

namespace LibLicense.Models
{
    /// <summary>
    /// The per-user registry store of a product's licence key and install date.
    /// </summary>
    public class Reg
    {
        private const string LicenseKeyName = "LicenseKey";
        private const string InstallDateName = "InstallDate";
        /// <summary>
        /// Invariant year-month-day text keeps the stored date readable whatever the user's
        /// culture.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";

        private readonly ProductTypes product;

        public Reg(ProductTypes product)
        {
            this.product = product;
        }

        public string KeyPath => $@"Software\LibLicense\{product}";

        /// <summary>
        /// True only when a stored key is one that ProductLicense accepts for this product.
        /// </summary>
        public bool IsProduct()
        {
            var key = GetLicenseKey();
            // Null when the registry key or its value is absent.
            if (string.IsNullOrEmpty(key)) return false;
            try
            {
                new ProductLicense(product, key);
                return true;
            }
            catch (Exception)
            {
                // Any failure, whether format, signature or wrong product, counts as not licensed.
                return false;
            }
        }

        public string GetLicenseKey()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                // A value stored with a non-string type also reads as null here.
                return key?.GetValue(LicenseKeyName) as string;
            }
        }

        public void SetLicenseKey(string licenseKey)
        {
            // Creates the registry key if it is missing and opens it writable.
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(LicenseKeyName, licenseKey);
            }
        }

        public void DeleteLicenseKey()
        {
            // Opens writable. When the registry key is missing, nothing happens.
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath, true))
            {
                // Passing false means an absent value does not throw.
                key?.DeleteValue(LicenseKeyName, false);
            }
        }

        /// <summary>
        /// The first call records today; later calls return that day.
        /// </summary>
        public DateTime GetInstallDate()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                // A missing value, or one that does not parse, is treated as no date and
                // overwritten with today.
                if (key.GetValue(InstallDateName) is string text &&
                    DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                {
                    return date;
                }
                // The value is written before returning, so later calls return this same day and
                // the trial period counts from it.
                key.SetValue(InstallDateName, DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture));
                return DateTime.Today;
            }
        }
    }
}
