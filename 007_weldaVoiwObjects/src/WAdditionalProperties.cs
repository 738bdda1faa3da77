/*
 * Keeps a collection of named string properties that can be looked up by name and enumerated.
 * Names are matched without regard to case or surrounding spaces, so " Color " and "color" refer
 * to the same entry. A hashtable gives lookup by name and a list keeps insertion order for Count
 * and enumeration. AddItem, RemoveByName and Clear update both stores together so they hold the
 * same entries.
 */
using System;
using weldaVo.IWInterfaces;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;

namespace weldaVo.iwObjects
{
	/// <summary>
	/// Summary description for WAdditionalProperties.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.None), 
	Guid("39DBA9DF-4DE2-4CA3-BA5C-1106BE0698C9"), 
	DefaultMember("Name"),
	ComVisible(true)]
	public class WAdditionalProperties : IWAdditionalProperties, IEnumerable
	{
		/// <summary>
		/// Keyed by the trimmed, lower-cased name and pointing at the same objects as m_arr.
		/// </summary>
		private Hashtable m_arrHash;
		/// <summary>
		/// Holds the entries in the order they were added, and is what Count and GetEnumerator
		/// read.
		/// </summary>
		private List<IWAdditionalProperty> m_arr;

		public WAdditionalProperties()
		{
			m_arrHash = new Hashtable();
			m_arr = new List<IWAdditionalProperty>();
		}

		public Int32 Count
		{
			get
			{
				return m_arr.Count;
			}
		}

		public IWAdditionalProperty ItemByName(String name)
		{
			if (String.IsNullOrEmpty(name))
				return null;

			// Normalising here means ItemByName("  COLOR ") finds an entry added as "Color".
			string lowername = name.Trim().ToLowerInvariant();
			if (m_arrHash.ContainsKey(lowername))
			{
				return m_arrHash[lowername] as IWAdditionalProperty;
			}

			return null;
		}

		public IWAdditionalProperty AddItem(String name, String value)
		{
			if(String.IsNullOrEmpty(name))
				return null;

			string lowername = name.Trim().ToLowerInvariant();

			// Removing an existing entry first keeps the hashtable Add from throwing on a
			// duplicate key, and moves the re-added name to the end of the enumeration order.
			RemoveByName(lowername);
			WAdditionalProperty rv = new WAdditionalProperty();
			// The caller's original spelling, untrimmed, is stored as Name, while only the key is
			// normalised.
			rv.Name = name;
			rv.Value = value;
			m_arrHash.Add(lowername, rv);
			m_arr.Add(rv);
			return rv;
		}

		public void RemoveByName(String name)
		{
			if (String.IsNullOrEmpty(name))
				return;

			string lowername = name.Trim().ToLowerInvariant();
			
			if (m_arrHash.ContainsKey(lowername))
			{
				// The object is read before the key is removed so that the same instance can then
				// be taken out of the ordered list.
				IWAdditionalProperty rv = ItemByName(lowername);
				m_arrHash.Remove(lowername);
				if (m_arr.Contains(rv))
				{
					m_arr.Remove(rv);
				}
			}
		}

		public void Clear()
		{
			m_arrHash.Clear();
			m_arr.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return (IEnumerator)m_arr.GetEnumerator();
		}

		public IWAdditionalProperty ItemByAttributeID(WSProfileAttributeID attrID)
		{
			// For example, an attribute ID whose integer value is 5 becomes the key "iman___5",
			// which is then looked up like any other name.
			string name = string.Format("{0}{1}", "iMan___", (int)attrID).ToLowerInvariant();
			return ItemByName(name);
		}
	}
}
