/*
 * Holds one access-control entry (rights, level, identity and flags) as a COM-visible object, and
 * copies it either into an existing instance or into a new one.
 */
using System;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  [Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("2121D8AA-0488-4815-8CF4-20F9AAE9AF30")]
  [ComVisible(true)]
  [ProgId("weldaVo.iwObjects.WACL")]
  public class WACL : IWACL
  {
    public WACL()
    {
      access = WSAccessRights.WSACC_NONE;
    }

    public WSAccessRights access { get; set; }

    public String access_level { get; set; }

    public String id { get; set; }

    public String name { get; set; }

    public String sid { get; set; }

    public String type { get; set; }

    public bool is_external { get; set; }

    public bool allow_logon { get; set; }

    public bool is_group_enabled { get; set; }

    public void Clone(IWACL acl)
    {
      // A null source is ignored and leaves every current value in place.
      if (acl == null)
        return;

      access = acl.access;
      access_level = acl.access_level;
      id = acl.id;
      name = acl.name;
      sid = acl.sid;
      type = acl.type;
      is_external = acl.is_external;
      allow_logon = acl.allow_logon;
    }

    public IWACL Clone()
    {
      // Builds a separate WACL with the same values, so WACLs.Clone gives each entry its own
      // object.
      WACL acl = new WACL()
      {
        access = this.access,
        access_level = this.access_level,
        id = this.id,
        name = this.name,
        sid = this.sid,
        type = this.type,
        is_external = this.is_external,
        allow_logon = this.allow_logon
      };
      return acl;
    }
  }
}
