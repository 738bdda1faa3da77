using System.Linq;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Queue of emails whose sync to the server failed, kept for retry.
    /// </summary>
    public interface IWMailboxSyncBacklog
    {
        /// <summary>
        /// Number of rows in the backlog.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Add new emails to backlog unsync queue having status "Not Synced"
        /// </summary>
        /// <param name="server">Server Name</param>
        /// <param name="candidates">Emails which needs to be updated.</param>
        bool Add(string server, IWEmailProfile[] candidates);

        /// <summary>
        /// Update Sync status to "Success" for given emails
        /// </summary>
        /// <param name="server">Server Name</param>
        /// <param name="candidates">Emails which needs to be updated.</param>
        bool Remove(string server, IWEmailProfile[] candidates);

        /// <summary>
        /// Delete all Successfully Sync emails(rows) from DB.
        /// </summary>
        /// <param name="retryCount"></param>
        void Remove(int retryCount);

        /// <summary>
        /// Pull out emails for sync from Backlog queue DB
        /// </summary>
        /// <param name="server">Server Name</param>
        /// <param name="database">Database Name</param>
        /// <param name="count">The 'count' requested emails for sync.</param>
        /// <returns></returns>
        IWEmailProfile[] Select(string server, string database, int count);

        /// <summary>
        /// Raises the retry count of these emails after another failed sync; Remove(int) then
        /// clears rows by that count.
        /// </summary>
        bool UpdateRetryCount(string server, IWEmailProfile[] candidates);
        /// <summary>
        /// Check email exist or not
        /// </summary>
        /// <param name="server"></param>
        /// <param name="database"></param>
        /// <param name="documentId"></param>
        /// <returns></returns>
        bool Exists(string server, string database, string documentId);
    }
}
