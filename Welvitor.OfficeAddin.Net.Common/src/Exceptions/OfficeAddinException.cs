using System;

namespace Welvitor.OfficeAddin.Net.Common.Exceptions
{
    /// <summary>
    /// Error raised by the add-in's own code.
    /// </summary>
    public class OfficeAddinException : Exception
    {
        public OfficeAddinException(string message) : base(message)
        {
        }
    }
}
