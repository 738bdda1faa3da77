/*
 * Orders documents and folders newest first: folders by type, then activity or edit date, then
 * name; documents by checkout date when both are checked out, otherwise by edit date. Objects that
 * are not documents sort before documents.
 */
using System;
using System.Collections;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  public class WTypenDatetimeComparer : IComparer
  {
    public int Compare(object x, object y)
    {
      IWDocument docX = x as IWDocument;
      IWDocument docY = y as IWDocument;

      if (docX == null && docY == null)
      {
        IWFolder folderX = x as IWFolder;
        IWFolder folderY = y as IWFolder;

        if (folderX != null && folderY != null)
        {
          // folder type: put personal workspace on top
          int iCompTemp = string.Compare(folderY.Folder_Type, folderX.Folder_Type, true);
          if (iCompTemp != 0)
            return iCompTemp;

          // put more-recently-active workspaces on top, if activity date time
          // is available.
          IWWorkspace wsX = folderX as IWWorkspace;
          IWWorkspace wsY = folderY as IWWorkspace;
          if (wsX != null && wsY != null
            && wsX.ActivityDate != DateTime.MinValue && wsY.ActivityDate != DateTime.MinValue)
          {
            // Passing y before x gives descending order, so the later UTC date comes first;
            // DateTime.MinValue marks a missing date and skips this step.
            return _comparer.Compare(wsY.ActivityDate.ToUniversalTime(), wsX.ActivityDate.ToUniversalTime());
          }

          // put more-recently-modified workspace on top, if there is no
	        // ActivityDate available
          if (folderX.EditDate!= DateTime.MinValue && folderY.EditDate != DateTime.MinValue)
          {
            return _comparer.Compare(folderY.EditDate.ToUniversalTime(), folderX.EditDate.ToUniversalTime());
          }
          else
          {
            // Without both edit dates, names decide in ascending, case-insensitive order.
            return string.Compare(folderX.Name, folderY.Name, true);
          }
        }

        // Two non-document objects that are not both folders count as equal.
        return 0;
      }

      if (docX == null)
        return -1;

      if (docY == null)
        return 1;

      // sort by checkout date if both checked out
      if (docX.IsCheckedOut && docY.IsCheckedOut && docX.checkout_date != DateTime.MinValue && docY.checkout_date != DateTime.MinValue)
      {
        return _comparer.Compare(docY.checkout_date.ToUniversalTime(), docX.checkout_date.ToUniversalTime());
      }

      // Both documents are non-null here, so the ?. operators never short-circuit; edit dates
      // compare newest first.
      return _comparer.Compare(docY?.EditDate.ToUniversalTime(), docX?.EditDate.ToUniversalTime());
    }

    private readonly Comparer _comparer = new Comparer(System.Globalization.CultureInfo.CurrentCulture);
  }
}
