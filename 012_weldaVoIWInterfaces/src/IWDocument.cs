using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A document's profile as the client holds it: the REST profile fields, its check-out state
    /// and the attribute access by WSProfileAttributeID that IWFolder has too.
    /// </summary>
    [ComVisible(true)]
    public interface IWDocument : IWObject
    {
        string Name { get; set; }
        string Description { get; set; }
        string Class { get; set; }
        string Type { get; set; }
        string DocExtension { get; set; }
        string content_type { get; set; }
        long DocNum { get; set; }
        long VersionNumber { get; set; }
        long Size { get; set; }
        int IsLatest { get; set; }
        string IWL { get; set; }
        string VirtualID { get; set; }
        string Parent_ID { get; set; }
        string DefaultSecurity { get; set; }
        string FilePath { get; set; }
        DateTime CreateDate { get; set; }
        DateTime EditDate { get; set; }
        DateTime EditProfileTime { get; set; }
        DateTime FileCreateDate { get; set; }
        DateTime FileModifyDate { get; set; }
        bool InUse { get; set; }
        string in_use_by { get; set; }
        bool IsCheckedOut { get; set; }
        string checkout_path { get; set; }
        string checkout_location { get; set; }
        string checkout_comments { get; set; }
        DateTime checkout_date { get; set; }
        DateTime checkout_due_date { get; set; }
        IWACLs documentSecurity { get; set; }
        IWAdditionalProperties AdditionalProperties { get; }
        void SetAttributeByID(WSProfileAttributeID Attribute, object pVal);
        object GetAttributeValueByID(WSProfileAttributeID Attribute);
        /// <summary>
        /// Takes the profile fields of another document, as after an upload.
        /// </summary>
        void UpdatePropertyByProfile(IWDocument profile);
    }
}
