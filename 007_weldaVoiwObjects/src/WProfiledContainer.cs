/*
 * Keeps a container's profile attribute values in one Hashtable keyed by attribute id, with Owner
 * and Owner_Description as typed views over two of those keys. GetProfile hands out a copy of the
 * table as a WProfile, and ApplyProfile writes values from another profile back, but only for ids
 * the table already holds.
 */
using System;
using System.Collections;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Base of the containers (folders, workspaces): profile attribute values by attribute id.
    /// </summary>
    [Serializable]
    public abstract class WProfiledContainer : WObjectBase
    {
        protected Hashtable m_Fields = new Hashtable();

        public virtual string Owner
        {
            // A missing id, or a value that is not a string, reads as an empty string and never as
            // null.
            get => GetAttributeValueByID(WSProfileAttributeID.WSP_DOC_OWNER) as string ?? string.Empty;
            set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_OWNER, value);
        }

        public virtual string Owner_Description
        {
            get => GetAttributeValueByID(WSProfileAttributeID.WSP_DOC_OWNER_NAME) as string ?? string.Empty;
            set => SetAttributeByID(WSProfileAttributeID.WSP_DOC_OWNER_NAME, value);
        }

        public virtual void SetAttributeByID(WSProfileAttributeID Attribute, object pVal)
        {
            m_Fields[Attribute] = pVal;
        }

        public virtual object GetAttributeValueByID(WSProfileAttributeID Attribute)
        {
            return m_Fields[Attribute];
        }

        public IWProfile GetProfile()
        {
            return WProfile.Create(m_Fields);
        }

        /// <summary>
        /// Takes over the values the profile holds for the attributes this container knows.
        /// </summary>
        public void ApplyProfile(IWProfile profile)
        {
            if (profile == null)
            {
                return;
            }

            // The keys are copied first because SetAttributeByID writes into m_Fields inside the
            // loop, and changing a Hashtable while its own keys are being enumerated makes the
            // enumerator throw.
            foreach (WSProfileAttributeID id in new ArrayList(m_Fields.Keys))
            {
                var value = profile.GetAttributeValueByID(id);
                // A null from the profile leaves the current value in place, so a profile can't
                // clear an attribute this way.
                if (value != null)
                {
                    SetAttributeByID(id, value);
                }
            }
        }
    }
}
