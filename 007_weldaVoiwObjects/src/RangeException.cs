using System;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Thrown by the collections when an index lies outside the items they hold.
    /// </summary>
    public class RangeException : Exception
    {
        public enum RangeErrors
        {
            IndexOutOfRange
        }

        public RangeException(RangeErrors error) : base(error.ToString())
        {
            Error = error;
        }

        public RangeErrors Error { get; }
    }
}
