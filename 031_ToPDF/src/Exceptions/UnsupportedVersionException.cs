/*
 * Exception whose message is a resource format string with the given name inserted.
 */
using System;
using ToPDF.Properties;

namespace ToPDF.Exceptions
{
    class UnsupportedVersionException : Exception
    {
        public UnsupportedVersionException(string name) : base(string.Format(Resources.NotSupportVersionException, name))
        {
        }
    }
}
