/*
 * Sends usage analytics through the Segment .NET client, held in a lazily created singleton per
 * class. Identify and Track start the client on demand. Start builds the Client with the write key
 * from SegmentKey, points it at API_HOST and hooks the success and failure logging handlers. Stop
 * unhooks those handlers and disposes the client. The Running flag and every use of
 * AnalyticsClient go through _lock. WProdSegmentAnalytics changes only the write key and keeps its
 * own singleton.
 */
using System;
using System.Collections.Generic;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Segment;
using Segment.Model;

namespace weldaVo.iwObjects
{
    public class WSegmentAnalytics : IWSegmentAnalytics
    {
        private const string DEV_SEGMENT_KEY = "YOUR_DEV_SEGMENT_WRITE_KEY";
        private const string API_HOST = "https://services.example";
        /// <summary>
        /// Backing field for Instance; it is created on first access and cleared by
        /// DisposeInstance, so the next access builds a fresh instance.
        /// </summary>
        private static WSegmentAnalytics _instance;
        /// <summary>
        /// Guards both _running and AnalyticsClient; Identify, Track, Start and Stop take it around
        /// every use of the client.
        /// </summary>
        private readonly object _lock = new object();
        private bool _running = false;
            
        public static IWSegmentAnalytics Instance => _instance ??= new WSegmentAnalytics();

        /// <summary>
        /// Disposing stops the client, and nulling the field makes the next Instance call start
        /// from a new, undisposed object.
        /// </summary>
        public static void DisposeInstance()
        {
            _instance?.Dispose();
            _instance = null;
        }

        #region IDisposable Dispose

        protected bool disposedValue;

        private Client AnalyticsClient { get; set; }

        private bool Running
        {
            get
            {
                bool v;
                lock (_lock)
                {
                    v = _running;
                }

                return v;
            }
            set
            {
                lock (_lock)
                {
                    _running = value;
                }
            }
        }

        /// <summary>
        /// Identify a user with a user Id for usage tracking
        /// </summary>
        /// <param name="anonymousUserId">A uniq id for the user</param>
        /// <returns>True if the event is queued</returns>
        public bool Identify(string anonymousUserId)
        {
            // Starts the client lazily on first use. If Start fails it only logs and leaves
            // Running false, so the second check skips the call and false is returned.
            bool rv = false;
            if (!Running)
            {
                Start();
            }

            if (Running)
            {
                try
                {
                    lock (_lock)
                    {
                        IDictionary<string, object> properties = new Dictionary<string, object>();
                        // Every identify call marks the user with the wdwUser trait set to true.
                        properties.Add("wdwUser", true);

                        // True means the client accepted the call, not that it was delivered; the
                        // outcome arrives later through the Succeeded or Failed handlers.
                        AnalyticsClient.Identify(anonymousUserId, properties);
                        Log.Debug("Segment analytics - Identify: " + anonymousUserId);
                        rv = true;
                    }
                }
                catch (Exception e)
                {
                    // Client errors are logged and swallowed, so callers only ever see false.
                    Log.PublishException(ExceptionType.System, e);
                }
            }

            return rv;
        }

        /// <summary>
        /// Track the usage event
        /// </summary>
        /// <param name="anonymousUserId">An uniq id for the user</param>
        /// <param name="eventId">An Id for the event being tracked</param>
        /// <param name="properties">Additional information required for reporting for the event</param>
        /// <returns>True if the event is queued</returns>
        public bool Track(string anonymousUserId, string eventId, IDictionary<string, object> properties)
        {
            bool rv = false;
            if (!Running)
            {
                Start();
            }

            if (Running)
            {
                try
                {
                    lock (_lock)
                    {
                        AnalyticsClient.Track(anonymousUserId, eventId, properties);
                        Log.Debug("Segment analytics - Track: " + anonymousUserId + ", " + eventId);
                        rv = true;
                    }
                }
                catch (Exception e)
                {
                    Log.PublishException(ExceptionType.System, e);
                }
            }
            return rv;
        }

        protected void Start()
        {
            try
            {
                // Rechecked here so a call made while already running does not replace the
                // existing client and its handlers.
                if (Running == false)
                {
                    lock (_lock)
                    {
                        // SegmentKey is virtual, so the write key used here depends on the
                        // concrete class.
                        AnalyticsClient = new Client(SegmentKey);
                        AnalyticsClient.Config.SetHost(API_HOST);
                        AnalyticsClient.Succeeded += AnalyticsClient_Succeeded;
                        AnalyticsClient.Failed += AnalyticsClient_Failed;
                    }
                    // Set only after the client is built and wired. If construction throws,
                    // Running stays false and the catch below logs the error.
                    Running = true;
                    Log.Debug("Started Segment analytics service");
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.System, e);
            }
        }

        private void AnalyticsClient_Failed(BaseAction action, Exception e)
        {
            Log.Debug("Type: " + action?.Type + ", MessageId: " + action?.MessageId + ", Timestamp: " + action?.Timestamp + ", UserId: " + action?.UserId + ", exception: " + e?.Message);
        }

        private void AnalyticsClient_Succeeded(BaseAction action)
        {
            Log.Debug("Type: " + action?.Type + ", MessageId: " + action?.MessageId + ", Timestamp: " + action?.Timestamp + ", UserId: " + action?.UserId);
        }

        /// <summary>
        /// Overridden by WProdSegmentAnalytics to supply its production key.
        /// </summary>
        protected virtual string SegmentKey => DEV_SEGMENT_KEY;

        protected void Stop()
        {
            try
            {
                if (Running == true)
                {
                    // Cleared before disposal, so a later Identify or Track call sees the service
                    // as stopped and goes through Start instead of using the closing client.
                    Running = false;
                    lock (_lock)
                    {
                        try
                        {
                            if (AnalyticsClient != null)
                            {
                                AnalyticsClient.Succeeded -= AnalyticsClient_Succeeded;
                                AnalyticsClient.Failed -= AnalyticsClient_Failed;
                                AnalyticsClient.Dispose();
                            }
                        }
                        catch
                        {
                            //ignore
                        }
                        finally
                        {
                            // Cleared even if unhooking or disposal throws, so a later Start
                            // always builds a new client.
                            AnalyticsClient = null;
                        }
                    }
                    Log.Debug("Stopped Segment analytics service");
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.System, e);
            }
        }

        /// <summary>
        /// disposedValue makes Stop run at most once; the false path does nothing because only
        /// managed state is held.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Stop();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }

    public class WProdSegmentAnalytics : WSegmentAnalytics
    {
        private const string PROD_SEGMENT_KEY = "YOUR_PROD_SEGMENT_WRITE_KEY";
        /// <summary>
        /// A separate singleton from the base class field, so the production and development
        /// instances each keep and dispose their own client.
        /// </summary>
        private static WSegmentAnalytics _instance;

        protected override string SegmentKey => PROD_SEGMENT_KEY;

        /// <summary>
        /// The new modifier hides the base Instance, so the key used depends on which type is named
        /// at the call site: WSegmentAnalytics.Instance or WProdSegmentAnalytics.Instance.
        /// </summary>
        public new static IWSegmentAnalytics Instance => _instance ??= new WProdSegmentAnalytics();

        public new static void DisposeInstance()
        {
            _instance?.Dispose();
            _instance = null;
        }
    }
}
