/*
 * Holds the state of one email filing request: an operation and request type that callers may
 * change, plus an email filing profile, a document profile and a collection of extra properties,
 * each created with the request and exposed read-only. Server, Database and ServerName keep no
 * state of their own; they read and write through the document profile, so the request reports
 * whatever location its document profile holds. ObjectType reports an email object whatever
 * operation or request type is set.
 */
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WEMFilingRequest : WObjectBase, IWEMFilingRequest
    {
        /// <summary>
        /// These instances are created once per request and never replaced, so callers that fill
        /// EmailFilingProfile, DocProfile or OtherProperties change these objects in place.
        /// </summary>
        private IWEmailFilingProfile m_emailprofile = new WEmailFilingProfile();
        private IWDocument m_docprofile = new WDocument();
        private IWStrings m_strs = new WStrings();
        /// <summary>
        /// Until a caller sets Operation or RequestType, they stay at EM_OP_FILE_OR_PROFILE and the
        /// unknown request type.
        /// </summary>
        private WEMOperation m_ops = WEMOperation.EM_OP_FILE_OR_PROFILE;
        private WEMFilingRequestType m_requestType = WEMFilingRequestType.EM_CLIENT_REQUEST_TYPE_UNKNOWN;

        public WEMFilingRequest() : base()
        {
            // A new request reports read-only effective rights, and the property has a public
            // setter, so a caller must raise them explicitly.
            this.EffectiveRights = WSAccessRights.EFFECTIVERIGHTS_READ;
        }

        /// <summary>
        /// Collection of search filters
        /// </summary>
        public IWStrings Filters
        {
            // Filters is created eagerly and exposed only through a getter, so it is never null.
            get;
        } = new WStrings();

        /// <summary>
        /// Email Filing Operation
        /// </summary>
        public WEMOperation Operation
        {
            get
            {
                return m_ops;
            }
            set
            {
                m_ops = value;
            }
        }

        /// <summary>
        /// Collection of All Search Criterias
        /// </summary>
        public IWStrings OtherProperties
        {
            // OtherProperties is kept apart from Filters: they are distinct WStrings instances, so
            // entries added to one never appear in the other.
            get
            {
                return m_strs;
            }
        }

        /// <summary>
        /// IWDocument interface
        /// </summary>
        public IWDocument DocProfile
        {
            get
            {
                return m_docprofile;
            }
        }

        /// <summary>
        /// Email filing request type
        /// </summary>
        public WEMFilingRequestType RequestType
        {
            get
            {
                return m_requestType;
            }
            set
            {
                m_requestType = value;
            }
        }

        /// <summary>
        /// creates multiple objects
        /// </summary>
        /// <param name="EMObjectIDs">Object ids</param>
        /// <returns></returns>
        public IWObject CreateMultiple(IWStrings EMObjectIDs)
        {
            return null;
        }

        /// <summary>
        /// Email filing profile
        /// </summary>
        public IWEmailFilingProfile EmailFilingProfile
        {
            get
            {
                return m_emailprofile;
            }
        }

        /// <summary>
        /// Returns WEM File Request object type id.
        /// </summary>
        public WSTypes ObjectType
        {
            get 
            {
                return WSTypes.WS_EMAIL;
            }
        }
        public WSAccessRights EffectiveRights { get; set; }
        public IWWeldaVoServer Server
        {
            // The server comes only from the document profile, and the request has no setter for
            // it.
            get
            {
                var doc = this.DocProfile;
                return doc?.Server;
            }
        }

        public string Database
        {
            get
            {
                var doc = this.DocProfile;
                return doc?.Database;
            }
            // Writes go straight to the document profile, so setting Database here also changes
            // DocProfile.Database.
            set
            {
                var doc = this.DocProfile;
                if (doc != null)
                    doc.Database = value;
            }
        }

        public string ServerName
        {
            get
            {
                var doc = this.DocProfile;
                return doc?.ServerName;
            }
            set
            {
                var doc = this.DocProfile;
                if (doc != null)
                    doc.ServerName = value;
            }
        }

        public string ExtensionID { get; set; }
    }
}
