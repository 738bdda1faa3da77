/*
 * Holds a folder profile's name, owner, default security, description and edit date as plain get
 * and set properties with no validation.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
	public class WFolderProfile : IWFolderProfile
	{
		private String m_strName;
		private String m_strOwner;
		private String m_strDefaultSecurity;
		private String m_strDescription;
		/// <summary>
		/// With no access modifier this field is private, like the named fields above it, and is
		/// exposed only through EditDate.
		/// </summary>
		DateTime m_editdate;

		public String Owner { get { return m_strOwner; } set { m_strOwner = value; } }
		public String DefaultSecurity { get { return m_strDefaultSecurity; } set { m_strDefaultSecurity = value; } }
		public String Name { get { return m_strName; } set { m_strName = value; } }
		public String Description { get { return m_strDescription; } set { m_strDescription = value; } }
		public System.DateTime EditDate { get { return m_editdate; } set { m_editdate = value; } }
	}
}
