using System.Collections.Generic;

namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
    // Stores InspectorData (data about an Inspector used in the converters), keyed by the mail item it shows.
    // Mail items with the same conversation index share the same data.
    // If the mail item was not found in the dictionary then it will be inserted.

    public static class InspectorDataHolder
    {
        /// <summary>
        /// Returns null when there is no inspector or when it shows something other than a mail
        /// item.
        /// </summary>
        public static InspectorData GetData (NetOffice.OutlookApi._Inspector inspector)
        {
            // Null check
            if (inspector == null || inspector.CurrentItem as NetOffice.OutlookApi.MailItem == null)
                return null;

            // Search the item in the dictionary
            InspectorData result = null;

            NetOffice.OutlookApi.MailItem mItem = inspector.CurrentItem as NetOffice.OutlookApi.MailItem;

            // Matches on ConversationIndex rather than object identity, since separate wrappers
            // for one mail are not equal keys. If several entries match, the last one wins.
            foreach (KeyValuePair<NetOffice.OutlookApi.MailItem, InspectorData> kvp in dict)
            {
                NetOffice.OutlookApi.MailItem itemInDictionary = kvp.Key;
                NetOffice.OutlookApi.MailItem currMItem = mItem;
                if (itemInDictionary != null
                    && itemInDictionary.ConversationIndex.Equals(currMItem.ConversationIndex)
                    )
                {
                    result = kvp.Value; //found in the dictionary
                }
            }

            // If the item was not found in the dictionary then it will be inserted
            if (result == null)
            {
                result = new InspectorData();
                dict.Add(mItem, result);
            }

            return result;
        }

        public static List<InspectorData> GetAllData ()
        {
            List<InspectorData> list = new List<InspectorData>();
            foreach (KeyValuePair<NetOffice.OutlookApi.MailItem, InspectorData> kvp in dict)
                list.Add (kvp.Value);
            return list;
        }

        private static Dictionary<NetOffice.OutlookApi.MailItem, InspectorData> dict = new Dictionary<NetOffice.OutlookApi.MailItem, InspectorData>();
    }
}
