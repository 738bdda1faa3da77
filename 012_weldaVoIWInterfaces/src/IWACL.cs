/*
 * Defines COM-visible access-control entries and a collection of them. Each entry holds its
 * rights, access level, identity and flags. The collection is enumerable, supports lookup and
 * removal by index or by id, supports adding one entry or a range, and can copy itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("071EBD75-AC31-4564-A15B-3BFE46133DC6")]
	public interface IWACL
	{
        /// <summary>
        /// Rights are held twice, as the typed access and as the string access_level; nothing in
        /// the interface ties the two together.
        /// </summary>
        WSAccessRights access { get; set; }
        string access_level { get; set; }    
        string id { get; set; }
        string name { get; set; }
        string sid { get; set; }
        string type {get;set;}

        bool is_external { get; set; }

        bool allow_logon { get; set; }

        bool is_group_enabled { get; set; }

        /// <summary>
        /// Clone comes in two forms: one takes another entry and returns nothing, the other returns
        /// an IWACL. The collection mirrors this pair.
        /// </summary>
        void Clone(IWACL acl);
        IWACL Clone();
    }

	[ComVisible(true)]
	[Guid("A0A785A5-2735-4F97-8177-F880ED8DE199")]
	public interface IWACLs : System.Collections.IEnumerable
    {
        void Clear();
        int Count { get; }

        IWACL ItemByIndex(int index);
        IWACL ItemById(string id);

		void Add(IWACL acl);
        void AddRange(IWACLs acls);
        void RemoveById(string id);
		void RemoveByIndex(int index);

        void Clone(IWACLs acls);
        IWACLs Clone();
    }
}
