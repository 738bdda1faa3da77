// Stand-in for the Segment analytics client (the analytics service is not reachable here).
// It sends nothing over the network: each Identify/Track is recorded in SentActions and reported
// through Succeeded, so callers and tests can see what would have been sent.
using System;
using System.Collections.Generic;
using Segment.Model;

namespace Segment
{
    public delegate void SucceededActionHandler(BaseAction action);

    public delegate void FailedActionHandler(BaseAction action, Exception e);

    public class Client : IDisposable
    {
        private static readonly List<BaseAction> _sent = new List<BaseAction>();

        public Client(string writeKey)
        {
            if (string.IsNullOrEmpty(writeKey))
            {
                throw new ArgumentNullException(nameof(writeKey));
            }

            WriteKey = writeKey;
            Config = new Config();
        }

        public string WriteKey { get; }

        public Config Config { get; }

        public event SucceededActionHandler Succeeded;

        public event FailedActionHandler Failed;

        /// <summary>
        /// Every action recorded by any client of this process, oldest first.
        /// </summary>
        public static IList<BaseAction> SentActions
        {
            get
            {
                lock (_sent)
                {
                    return _sent.ToArray();
                }
            }
        }

        public void Identify(string userId, IDictionary<string, object> traits)
        {
            Enqueue(new BaseAction("identify", userId, null, traits));
        }

        public void Track(string userId, string eventName, IDictionary<string, object> properties)
        {
            Enqueue(new BaseAction("track", userId, eventName, properties));
        }

        private void Enqueue(BaseAction action)
        {
            if (_disposed)
            {
                var e = new ObjectDisposedException(nameof(Client));
                Failed?.Invoke(action, e);
                throw e;
            }

            action.Host = Config.Host;
            lock (_sent)
            {
                _sent.Add(action);
            }

            Succeeded?.Invoke(action);
        }

        private bool _disposed;

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
