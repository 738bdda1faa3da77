using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// One email picked for mailbox sync.
    /// </summary>
    public interface IWMailboxSyncCandidate
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string MsgId
        {
            // Message id used to find the email in the mailbox.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DocId
        {
            // DMS document id of the filed email.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Subject
        {
            get;
            // Subject of the email.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEmailAddress[] Recipients
        {
            get;
            // Recipients of the email.
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        DateTime FilingDate
        {
            get;
            // Time the email was filed.
            set;
        }
    }
}
