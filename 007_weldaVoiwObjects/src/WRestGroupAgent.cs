/*
 * Fetches one page of a group's members over REST and turns each returned item into a user. The
 * constructor is private, so instances come from the replaceable CreateInstance factory.
 * GetGroupMembers returns the converted users together with the server's total count. Dispose only
 * sets a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;

namespace weldaVo.iwObjects
{
    public class WRestGroupAgent : WRestOnlineAgentBase, IWRestGroupAgent
    {
        private WRestGroupAgent(IWRestConnector c) : base(c)
        {
        }

        public static Func<IWRestConnector, IWRestGroupAgent> CreateInstance { get; set; } = (c) =>
        {
            return new WRestGroupAgent(c);
        };

        // To detect redundant calls
        private bool _disposedValue;

        #region IWRestGroupAgent
        /// <summary>
        /// Get Group Members
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">weldaVo.IWInterfaces.IWRestQuery</param>
        /// <returns></returns>
        public (List<IWUser>, int) GetGroupMembers(string groupId, IWRestQuery query)
        {
            Log.TraceEnter();
            List<IWUser> wUsers = new List<IWUser>();

            // The request targets the login user's preferred database, so RestConnector.LoginUser
            // must be set before this call.
            var restGroupMembers = new WRestGroupMembers(RestConnector.LoginUser.preferred_database, groupId)
            {
                Connector = RestConnector
            };

            if (query != null) restGroupMembers.Query.Add(query);
            // Asking for the total lets the caller compare the returned page with the full member
            // count when paging.
            restGroupMembers.Query.Add("total", true);
            var data = restGroupMembers.Get();
            PostRequest(restGroupMembers);
            int totalCount = 0;
            if (data?.Items != null && data.Items.Any())
            {
                // Items that convert to null are dropped, so the list can be shorter than the
                // page. With no items the method returns an empty list and a total of 0.
                wUsers.AddRange(data.Items.Select(WRestConvert.ToWUser).Where(wUser => wUser != null));
                totalCount = data.TotalCount;
            }

            Log.TraceExit($"{wUsers.Count}, totalCount: {totalCount}");
            return (wUsers, totalCount);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// No resources are held, so disposing only records that it happened.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposedValue)
            {
                return;
            }

            _disposedValue = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
