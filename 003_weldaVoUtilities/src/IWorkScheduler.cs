using System;

namespace weldaVo.Utilities
{
    /// <summary>
    /// To abstruct timer object 
    /// </summary>
    public interface IWorkScheduler : IDisposable
    {
        /// <summary>
        /// Starts to call Tick event
        /// </summary>
        void Start();

        /// <summary>
        /// Stops to call Tick event
        /// </summary>
        void Stop();

        /// <summary>
        /// Time interval in milliseconds
        /// </summary>
        int Interval
        {
            // Interval in milliseconds, used between Tick events.
            get;
            set;
        }

        /// <summary>
        /// Occurred when timer interval elapsed
        /// </summary>
        event EventHandler Tick;
    }
}
