/*
 * A property bag with no behaviour: every member is an auto-property with no validation, and only
 * ClientType and Locale start with non-default values.
 */
using System;

using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WEmailFilingProfile : IWEmailFilingProfile
    {
        public WEmailFilingProfile() : base()
        {
            // Set explicitly so a new profile reports EM_CLIENT_TYPE_UNKNWON until a caller
            // assigns a client type.
            this.ClientType = WEMClientType.EM_CLIENT_TYPE_UNKNWON;
        }

        public WEMClientType ClientType
        {
            get;
            set;
        }

        public long DocumentNumber
        {
            get;
            set;
        }

        public string EmailGuid
        {
            get;
            set;
        }

        public string FolderID
        {
            get;
            set;
        }

        public string FolderPath
        {
            get;
            set;
        }

        /// <summary>
        /// Can be overwritten with any string, including null or an empty string.
        /// </summary>
        public string Locale
        {
            get;
            set;
        } = "en"; // defaulted to en

        public string MailboxID
        {
            get;
            set;
        }

        public string MessageID
        {
            get;
            set;
        }

        public string Operator
        {
            get;
            set;
        }

        public int Options
        {
            get;
            set;
        }

        public string ProjectID
        {
            get;
            set;
        }

        /// <summary>
        /// RetryCount, Status and the other int members start at 0 and are not range-checked.
        /// </summary>
        public int RetryCount
        {
            get;
            set;
        }

        public int SharedAccess
        {
            get;
            set;
        }

        public int Status
        {
            get;
            set;
        }

        public string StatusDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Stays default(DateTime), zero ticks, until set; nothing here records the submission
        /// time.
        /// </summary>
        public DateTime SubmitDate
        {
            get;
            set;
        }

        public int Type
        {
            get;
            set;
        }

        public string User
        {
            get;
            set;
        }

        public long version
        {
            get;
            set;
        }
    }
}
