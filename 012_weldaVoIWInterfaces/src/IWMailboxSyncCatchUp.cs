using System;
using System.Linq;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Maintains IM email id and Server.
    /// </summary>
    public interface IWMailboxSyncCatchUp
    {
        /// <summary>
        /// Returns total number of records in catchup queue
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Adds SID of IM server and email id 
        /// </summary>
        /// <param name="server">IM Server Name</param>
        /// <param name="database">IM Database Name</param>
        /// <param name="createDateFrom">Start of date range for querying DMS email.</param>
        /// <param name="createDateTo">End of date range for querying DMS email.</param>
        bool Add(string server, string database, DateTime createDateFrom, DateTime createDateTo);

        /// <summary>
        /// Provides SID of server and email id
        /// </summary>
        /// <param name="server">IM Server Name</param>
        /// <param name="database">IM Database Name</param>
        /// <returns>Tupple of SID, FromDate and ToDate.</returns>
        Tuple<int, DateTime, DateTime> Select(string server, string database);

        /// <summary>
        /// Remove a row from IM Catchup queue
        /// </summary>
        /// <param name="sid">Row id</param>
        void Remove(int sid);

        /// <summary>
        /// Update IM catch up queue with from and to date.
        /// </summary>
        bool Update(int sid, DateTime from, DateTime to);
    }
}
