/*
 * Checks PdfUtil.Combine, which writes the pages of its input PDFs into one new file, and
 * RetryExecutor, which reruns a call that throws. The Combine test works in a GUID-named temp
 * folder that is deleted in finally even when an assertion fails. The RetryExecutor cases pin down
 * how many calls a given retry count makes and that a negative second constructor argument is
 * refused.
 */
using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using ToPDF.Models;
using Xunit;

namespace ToPDF.Tests
{
    public class PdfUtilTests
    {
        [Fact]
        public void CombineJoinsThePagesOfBothFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "topdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Local helper that writes a PDF with the given number of blank pages and returns
                // its path.
                string Make(string name, int pages)
                {
                    var path = Path.Combine(dir, name);
                    using (var doc = new PdfDocument())
                    {
                        for (int i = 0; i < pages; i++) doc.AddPage();
                        doc.Save(path);
                    }
                    return path;
                }

                var combined = Path.Combine(dir, "all.pdf");
                // One page plus two pages must give three pages in the combined file.
                PdfUtil.Combine(combined, Make("one.pdf", 1), Make("two.pdf", 2));

                using (var doc = PdfReader.Open(combined, PdfDocumentOpenMode.Import))
                    Assert.Equal(3, doc.PageCount);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RetryExecutorRetriesThenGivesUp()
        {
            int calls = 0;
            // With two retries, calls 1 and 2 throw and call 3 returns 3, so the result is the
            // third call's value.
            Assert.Equal(3, new RetryExecutor(2, 0).Execute(() => ++calls < 3 ? throw new IOException() : calls));

            calls = 0;
            // When every call throws, two retries mean three calls in all, and the last
            // IOException escapes to the caller.
            Assert.Throws<IOException>(() => new RetryExecutor(2, 0).Execute(() => { calls++; throw new IOException(); }));
            Assert.Equal(3, calls);

            // A count of zero still retries once.
            calls = 0;
            Assert.Throws<IOException>(() => new RetryExecutor(0, 0).Execute(() => { calls++; throw new IOException(); }));
            Assert.Equal(2, calls);

            // A negative second argument is rejected when the executor is constructed.
            Assert.Throws<ArgumentOutOfRangeException>(() => new RetryExecutor(1, -1));
        }
    }
}
