/*
 * Lists trustees from the login user's preferred database over REST. Conversions that return null
 * are dropped, and the result is always an array, empty when nothing is found. Instances come from
 * the CreateInstance factory.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace weldaVo.iwObjects
{
    public class WRestTrusteeAgent : WRestOnlineAgentBase, IWRestTrusteeAgent
    {

        public static Func<IWRestConnector, IWRestTrusteeAgent> CreateInstance { get; set; } = (c) =>
        {
            return new WRestTrusteeAgent(c);
        };

        private WRestTrusteeAgent(IWRestConnector c) : base(c)
        {
        }

        // To detect redundant calls
        private bool _disposedValue;

        #region IWRestTrusteeAgent
        public IWTrustee[] GetTrustees(IWRestQuery query)
        {
            Log.TraceEnter();
            List<IWTrustee> wTrustees = new List<IWTrustee>();

            // RestConnector.LoginUser must be set, because its preferred database is the one
            // queried.
            var restTrustees = new WRestTrustees(RestConnector.LoginUser.preferred_database)
            {
                Connector = RestConnector
            };

            if (query != null) restTrustees.Query.Add(query);
            var data = restTrustees.Get();
            PostRequest(restTrustees);
            // A null response, a null trustee list or an empty list all yield an empty array
            // rather than null.
            if (data?.Trustees != null && data.Trustees.Any())
            {
                wTrustees.AddRange(data.Trustees.Select(WRestConvert.ToWTrustee).Where(wTrustee => wTrustee != null));
            }

            Log.TraceExit($"{wTrustees.Count}");
            return wTrustees.ToArray();
        }
        #endregion

        #region IDisposable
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
