using System;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Thrown by the collections when an item can't be added as asked.
    /// </summary>
    public class CollectionException : Exception
    {
        public enum CollectionErrors
        {
            ObjectAlreadyExists
        }

        public CollectionException(CollectionErrors error) : base(error.ToString())
        {
            Error = error;
        }

        public CollectionErrors Error { get; }
    }
}
