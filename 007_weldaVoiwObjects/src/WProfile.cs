using System.Collections;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A set of profile attribute values by attribute id.
    /// </summary>
    [System.Serializable]
    public class WProfile : IWProfile
    {
        private readonly Hashtable _fields = new Hashtable();

        /// <summary>
        /// A profile holding a copy of the given values (keys WSProfileAttributeID).
        /// </summary>
        public static IWProfile Create(Hashtable values)
        {
            var profile = new WProfile();
            if (values != null)
            {
                foreach (DictionaryEntry entry in values)
                {
                    if (entry.Key is WSProfileAttributeID id)
                    {
                        profile.SetAttributeByID(id, entry.Value);
                    }
                }
            }

            return profile;
        }

        public void SetAttributeByID(WSProfileAttributeID attributeID, object value)
        {
            _fields[attributeID] = value;
        }

        public object GetAttributeValueByID(WSProfileAttributeID attributeID)
        {
            return _fields[attributeID];
        }
    }
}
