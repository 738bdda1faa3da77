/*
 * Keeps an ordered, COM-visible list of IWACL entries in an ArrayList, with lookup and removal by
 * id (case-insensitive, first match) or by index, and copying through each entry's Clone. Add
 * drops null entries and entries with an empty id, while AddRange and Clone(IWACLs) append
 * whatever the source enumerates without that check.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  [Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("FB23AF50-3989-4E41-8288-5DFE4A7F20AE")]
  [ComVisible(true)]
  [ProgId("weldaVo.iwObjects.WACLs")]
  [DefaultMemberAttribute( "Name" )]
  public class WACLs : IWACLs, IEnumerable
  {
    ArrayList _acls;

    public WACLs()
    {
      _acls = new ArrayList();
    }

    public int Count
    {
      get { return _acls.Count; }
    }

    public void Add(IWACL acl)
    {
      if (acl != null && !string.IsNullOrEmpty(acl.id))
      {
        _acls.Add(acl);
      }
    }

    public void AddRange(IWACLs acls)
    {
      if (acls != null)
      {
        foreach (IWACL acl in acls)
          _acls.Add(acl);
      }
    }

    public void Clear()
    {
      _acls.Clear();
    }

    public IEnumerator GetEnumerator()
    {
      return _acls.GetEnumerator();
    }

    public virtual IWACL ItemById(string id)
    {
      if (string.IsNullOrEmpty(id))
      {
        return null;
      }

      IWACL acl;
      IWACL tmp = null;
      for (int i = 0; i < _acls.Count; i++)
      {
        acl = _acls[i] as IWACL;
        // Passing true makes the compare ignore case, so an id of "ABC" matches a stored "abc";
        // the loop stops at the first hit and returns null when none matches.
        if (acl != null && string.Compare( acl.id, id, true ) == 0)
        {
          tmp = acl;
          break;
        }
      }

      return tmp;
    }

    public virtual IWACL ItemByIndex(int index)
    {
      // An out-of-range index throws RangeException, unlike ItemById, which returns null on no
      // match.
      if (index < 0 || index >= _acls.Count)
      {
        throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
      }

      return _acls[index] as IWACL;
    }

    public void RemoveById(string id)
    {
      if (string.IsNullOrEmpty(id))
      {
        return;
      }
      for (int i = 0; i < _acls.Count; i++)
      {
        // Only the first entry with a matching id is removed; later duplicates stay.
        IWACL acl = (IWACL)_acls[i];
        if (acl != null && string.Compare( acl.id, id, true ) == 0)
        {
          _acls.RemoveAt(i);
          return;
        }
      }
    }

    public void RemoveByIndex(int index)
    {
      if (index < 0 || index >= _acls.Count)
      {
        throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
      }

      _acls.RemoveAt(index);
    }

    public void Clone(IWACLs acls)
    {
      if (acls == null)
        return;
      foreach (IWACL acl in acls)
        _acls.Add(acl.Clone());
    }

    public IWACLs Clone()
    {
      WACLs acls = new WACLs();
      foreach (IWACL acl in _acls)
      {
        // Going through Add means a clone with an empty id is not kept in the copy.
        acls.Add(acl.Clone());
      }

      return acls;
    }
  }
}
