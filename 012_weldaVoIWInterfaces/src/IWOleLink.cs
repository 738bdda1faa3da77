// =======================================================
// IM8 Status for all properties/methods: AD
// =======================================================

namespace weldaVo.IWInterfaces
{
    //============================================================================
    //CLASS
    /// <summary>
    /// Weldavo OLE Link Interface
    /// </summary>
    //============================================================================
    public interface IWOleLink
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        EnumOleLinkType LinkType
        {
            // Link type, also the key IWOleLinkCounts counts by.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOleLinkState LinkState
        {
            get;
            // State of the link.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SourceFullName { get; }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOleLinkInstances LinkInstances
        {
            // Instances of this link in the document.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObject LinkSourceObject
        {
            get;
            // DMS object the link points to.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool? LinkToLatestVersion
        {
            get;
            // Nullable; null means no choice was made between latest and fixed version.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        object LinkSourceSnapshot
        {
            get;
            // Untyped snapshot of the source taken for the link.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOleLink Clone();
    }
}
