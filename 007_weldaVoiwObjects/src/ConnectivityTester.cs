/*
 * Each StartTests call queues one TCP reachability test on a thread-pool thread, using a
 * TcpConnect built from the Url and Port read at call time. When the test ends, the result is
 * recorded under a lock and OnTestCompleted is raised. OnStateChanged is raised as well when the
 * result differs from the previous one. A Stop or Dispose that comes while a test is still running
 * stops both events for that test.
 */
using System;
using System.Threading;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Tests on a background thread whether the server at Url answers (TcpConnect). OnTestCompleted
    /// reports every finished test; OnStateChanged only a test whose result differs from the one
    /// before.
    /// </summary>
    public class ConnectivityTester : IDisposable
    {
        private readonly object _lock = new object();
        /// <summary>
        /// Null until the first test finishes, so the first result never counts as a change.
        /// </summary>
        private bool? _lastState;
        private bool _stopped;

        public string Url { get; set; }

        public int Port { get; set; } = 80;

        public event EventHandler<ConnectivityTestCompletedEventArgs> OnTestCompleted;

        public event EventHandler<ConnectivityTestCompletedEventArgs> OnStateChanged;

        public void StartTests()
        {
            _stopped = false;
            // Url and Port are copied now, so changing them later does not affect a test that is
            // already queued.
            string url = Url;
            int port = Port;
            ThreadPool.QueueUserWorkItem(_ => RunTest(url, port));
        }

        public void Stop()
        {
            _stopped = true;
        }

        private void RunTest(string url, int port)
        {
            bool connected;
            using (var tcp = new TcpConnect { m_url = url, m_port = port })
            {
                tcp.DoConnectionTest();
                connected = tcp.m_connected;
            }

            if (_stopped)
            {
                return;
            }

            bool changed;
            lock (_lock)
            {
                changed = _lastState.HasValue && _lastState.Value != connected;
                _lastState = connected;
            }

            var args = new ConnectivityTestCompletedEventArgs(connected);
            OnTestCompleted?.Invoke(this, args);
            if (changed)
            {
                OnStateChanged?.Invoke(this, args);
            }
        }

        public void Dispose()
        {
            Stop();
            OnTestCompleted = null;
            OnStateChanged = null;
        }
    }
}
