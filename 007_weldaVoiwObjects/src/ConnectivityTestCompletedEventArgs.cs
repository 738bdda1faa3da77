/*
 * Carries the result of one connectivity test from ConnectivityTester to the handlers of its
 * OnTestCompleted and OnStateChanged events.
 */
using System;

namespace weldaVo.iwObjects
{
    public class ConnectivityTestCompletedEventArgs : EventArgs
    {
        public ConnectivityTestCompletedEventArgs(bool connectivityState)
        {
            ConnectivityState = connectivityState;
        }

        /// <summary>
        /// True when the server answered.
        /// </summary>
        public bool ConnectivityState { get; }
    }
}
