using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Reasons for removal of item from context service
    /// Use to inform context service for action taken.
    /// EX: Declare/Relation
    /// </summary>
    [ComVisible(true)]
    public enum IWEnumRemoveContextItemReason
    {
        /// <summary>
        /// Unknown reason to remove an item from the context service
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Item is removed from context service because it is being replaced.
        /// For example, Record/DeRecord.
        /// </summary>
        Replace = 1,

        /// <summary>
        /// Item is removed because it has exceeded the default expiry.
        /// </summary>
        Expired = 2,

        /// <summary>
        /// The user explicitly removed the item.
        /// </summary>
        Remove = 3,

        /// <summary>
        /// The user action resulted in the removal of the item.
        /// For example, Undecrypt file.
        /// </summary>
        Removed = 4,

        /// <summary>
        /// The item was removed because it is being in rarely used or underused.
        /// </summary>
        Underused = 5
    }
}
