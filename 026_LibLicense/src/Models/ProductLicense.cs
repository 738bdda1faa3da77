/*
 * Parses a licence key for one product and verifies it. Once the signature and the product name
 * pass, it fills the type, count, holder name and site, and keeps the normalised key. RegisterKey
 * writes that key to the registry through Reg. Reg.IsProduct constructs this class again to
 * re-check a stored key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using LibLicense.Enums;

namespace LibLicense.Models
{
    /// <summary>
    /// A licence key: "payload.signature", both Base64. The payload holds product, licence type,
    /// count, holder name and site separated by tabs; the signature is the publisher's RSA
    /// SHA-256 signature of the payload, checked against the public key below.
    /// </summary>
    public class ProductLicense
    {
        private const string PublicModulus =
            "r/3/fXJs1JdBaK73XnyVA9t4uHcTFi2vt62fZohHSjOVlvCTFiZTX6KUhDDgAyZjv/8+kerFxjt/Ei0oTAW6I0a4AKAJEdY6NDwpIHLlWNFBzoTozx3xJOqrOhxyGQxxy8s3utcbT4YYMtfpOiXeKqzZu86v4Sja/Afvvdf1dRTJr8bpBwsrfIvPaHoBctOnsp8YcPmAorz3bMF5hi4GMVlCLSi2aqYBbmeiW1BVtY6vV7/zWUpmQDwvIu7aQ2e1apNIuI4T8aVQPFOzSMGLTm/FVe2M85CfraKz8JNmJ2lqmbCY9lVy9DTfI23XSBNxDaHxIqEYYxhxqadQ05rQYw==";
        private const string PublicExponent = "AQAB";

        public ProductTypes ProductType { get; }
        public string LicenseKey { get; private set; }
        public string PublishName { get; private set; }
        public string PublishSite { get; private set; }
        public LicenseTypes LicenseType { get; private set; }
        public int Count { get; private set; }

        public ProductLicense(ProductTypes productType)
        {
            ProductType = productType;
        }

        public ProductLicense(ProductTypes productType, string licenseKey) : this(productType)
        {
            ReadKey(licenseKey);
        }

        /// <summary>
        /// Throws when the key is empty, malformed, not signed by the publisher or for another
        /// product.
        /// </summary>
        public void ReadKey(string licenseKey)
        {
            if (string.IsNullOrWhiteSpace(licenseKey)) throw new ArgumentException("empty licence key");
            // Removes all whitespace, so a pasted key that is wrapped or indented, such as "Ab
            // c.\n dE", becomes "Abc.dE".
            var key = string.Concat(licenseKey.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            var parts = key.Split('.');
            // Base64 contains no dots, so a valid key has exactly one, and it splits the key into
            // two parts.
            if (parts.Length != 2) throw new FormatException("malformed licence key");
            // Throws FormatException when either part is not valid Base64.
            var payload = Convert.FromBase64String(parts[0]);
            var signature = Convert.FromBase64String(parts[1]);

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters
                {
                    Modulus = Convert.FromBase64String(PublicModulus),
                    Exponent = Convert.FromBase64String(PublicExponent)
                });
                // Checks an RSA signature over the SHA-256 hash of the raw payload bytes, using
                // only the public modulus and exponent.
                if (!rsa.VerifyData(payload, CryptoConfig.MapNameToOID("SHA256"), signature))
                    throw new ArgumentException("licence key is not valid");
            }

            var fields = Encoding.UTF8.GetString(payload).Split('\t');
            // The first field must equal the enum name of this product, and there must be exactly
            // five fields.
            if (fields.Length != 5 || fields[0] != ProductType.ToString())
                throw new ArgumentException("licence key is for another product");

            // Enum.Parse is case-sensitive and also accepts numeric strings. An unknown name
            // throws, and so does a non-numeric count on the next line.
            LicenseType = (LicenseTypes)Enum.Parse(typeof(LicenseTypes), fields[1]);
            Count = int.Parse(fields[2]);
            PublishName = fields[3];
            PublishSite = fields[4];
            // The stored key is the whitespace-free form, not the text that was passed in.
            LicenseKey = key;
        }

        public void RegisterKey()
        {
            new Reg(ProductType).SetLicenseKey(LicenseKey);
        }
    }
}
