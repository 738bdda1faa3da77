/*
 * Fetches the security policy of an object's database over REST and converts the response's
 * SecurityPolicy into an IWSecurityPolicy. The constructor is public, and the CreateInstance
 * factory also builds instances.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;

namespace weldaVo.iwObjects
{
    public class WRestSecurityPolicyAgent : WRestOnlineAgentBase, IWRestSecurityPolicyAgent
    {
        public WRestSecurityPolicyAgent(IWRestConnector c) : base(c)
        {
        }

        public static Func<IWRestConnector, IWRestSecurityPolicyAgent> CreateInstance { get; set; } = (c) =>
        {
            return new WRestSecurityPolicyAgent(c);
        };
        // To detect redundant calls
        private bool _disposedValue;

        #region IWRestSecurityPolicyAgent
        public IWSecurityPolicy GetSecurityPolicy(IWObject obj, IWRestQuery query)
        {
            Log.TraceEnter();
            // A null object throws before any request is built.
            if (obj == null) throw new ArgumentNullException(nameof(obj));

            // Only the object's Database is used to address the request.
            var restGetSecurityPolicy = new WRestSecurityPolicy(obj.Database)
            {
                Connector = RestConnector
            };

            // A null query sends the request with no extra parameters.
            if (query != null) restGetSecurityPolicy.Query.Add(query);
            var data = restGetSecurityPolicy.Get();
            PostRequest(restGetSecurityPolicy);
            IWSecurityPolicy policy = null;
            if (data != null)
            {
                // A null response leaves the result null rather than an empty policy.
                policy = WRestConvert.ToWSecurityPolicy(data.SecurityPolicy);
            }
            Log.TraceExit(0);
            return policy;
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
