/*
 * Checks a three-level exception chain. GetOriginalException must return the innermost exception
 * itself, and GetMessages must list every message from outermost to innermost.
 */
using System;
using LibMessage.Extentions;
using Xunit;

namespace ToPDF.Tests
{
    public class ExceptionExtentionsTests
    {
        [Fact]
        public void GivesTheOriginalExceptionAndAllMessages()
        {
            var inner = new InvalidOperationException("disk full");
            var ex = new ApplicationException("export failed", new System.IO.IOException("write failed", inner));

            Assert.Same(inner, ex.GetOriginalException());
            Assert.Equal(new[] { "export failed", "write failed", "disk full" }, ex.GetMessages());
        }
    }
}
