/*
 * Models a signature field. SignatureData carries the signature's flags, text details and three
 * integer status codes, and SignatureWidget adds that data and an ordered certificate list to the
 * widget base. Equality on the data compares all ten properties. The widget compares the base, the
 * data through object.Equals and the certificates in order, and its hash follows the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CaldaTra
{
    public class SignatureData
    {
        [JsonProperty("signed")]
        public bool Signed { get; set; }

        [JsonProperty("valid")]
        public bool Valid { get; set; }

        [JsonProperty("signedName")]
        public string SignedName { get; set; }

        [JsonProperty("signedDate")]
        public string SignedDate { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("contact")]
        public string Contact { get; set; }

        /// <summary>
        /// The three status codes are plain integers and are compared and hashed by value.
        /// </summary>
        [JsonProperty("modificationStatus")]
        public int ModificationStatus { get; set; }

        [JsonProperty("signerStatus")]
        public int SignerStatus { get; set; }

        [JsonProperty("timeValidityStatus")]
        public int TimeValidityStatus { get; set; }

        public bool Equals(SignatureData other)
        {
            if (other == null) return false;
            // Strings compare ordinally with ==, so a null string matches only another null.
            return
                this.Signed == other.Signed &&
                this.Valid == other.Valid &&
                this.SignedName == other.SignedName &&
                this.SignedDate == other.SignedDate &&
                this.Reason == other.Reason &&
                this.Location == other.Location &&
                this.Contact == other.Contact &&
                this.ModificationStatus == other.ModificationStatus &&
                this.SignerStatus == other.SignerStatus &&
                this.TimeValidityStatus == other.TimeValidityStatus;
        }

        public override bool Equals(object obj)
        {
            // Does not call base.Equals, so equality here depends only on the properties. Any
            // argument that is not a SignatureData becomes null and gives false.
            return this.Equals(obj as SignatureData);
        }

        public override int GetHashCode()
        {
            var hashCode = new System.HashCode();
            hashCode.Add(this.Signed);
            hashCode.Add(this.Valid);
            hashCode.Add(this.SignedName);
            hashCode.Add(this.SignedDate);
            hashCode.Add(this.Reason);
            hashCode.Add(this.Location);
            hashCode.Add(this.Contact);
            hashCode.Add(this.ModificationStatus);
            hashCode.Add(this.SignerStatus);
            hashCode.Add(this.TimeValidityStatus);
            return hashCode.ToHashCode();
        }
    }

    public class SignatureWidget : BaseWidget
    {
        /// <summary>
        /// Signature metadata extracted from the document
        /// </summary>
        [JsonProperty("signatureData")]
        public SignatureData? SignatureData { get; set; }

        /// <summary>
        /// List of certificates associated with the signature
        /// </summary>
        [JsonProperty("certificates")]
        public IList<CertificateDetails>? Certificates { get; set; }

        public bool Equals(SignatureWidget other)
        {
            if (other == null) return false;

            // object.Equals treats two null data objects as equal and one null as unequal;
            // otherwise it calls the data's Equals. Certificate lists match when they are the same
            // reference, both null, or both present with equal certificates in the same order.
            return
                object.Equals(this.SignatureData, other.SignatureData) &&
                (this.Certificates == other.Certificates ||
                    (this.Certificates != null && other.Certificates != null &&
                        this.Certificates.SequenceEqual(other.Certificates)));
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as SignatureWidget);
        }

        public override int GetHashCode()
        {
            var hashCode = new System.HashCode();
            // HashCode.Add accepts a null SignatureData, so a widget without data still hashes.
            hashCode.Add(this.SignatureData);
            // Certificate hashes are added in list order to agree with the ordered SequenceEqual.
            // A null list adds nothing.
            foreach (var certificate in this.Certificates ?? Enumerable.Empty<CertificateDetails>())
            {
                hashCode.Add(certificate.GetHashCode());
            }
            hashCode.Add(base.GetHashCode());
            return hashCode.ToHashCode();
        }
    }
}
