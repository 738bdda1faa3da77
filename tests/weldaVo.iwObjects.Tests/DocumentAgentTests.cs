/*
 * Runs one document through its life on the server: upload as version 1, a profile read, a second
 * version, and checkout with download to a local path. It ends with locking as seen by a second
 * user. Both users sign in on the same ServerFixture, so the checkout held by JSMITH is what
 * AJONES meets.
 */
using System;
using System.IO;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class DocumentAgentTests
    {
        private readonly ServerFixture _server;

        public DocumentAgentTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void UploadReadVersionsLockCheckOutAndDownload()
        {
            var agent = _server.SignIn("JSMITH", "secret").DocumentAgent;
            var folder = WObject.FromID("ACTIVE!502");
            // One temp file is the source for both versions and is rewritten between the uploads.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "first draft");

            var profile = new WDocument { Class = "DOC", Type = "WORD", Description = "Settlement", DocExtension = "docx" };
            var doc = agent.CreateNewDocument(folder, profile, file, "new", false);
            Assert.Equal(1, doc.VersionNumber);

            Assert.Equal("Settlement", agent.GetDocumentProfile(doc).Name);

            File.WriteAllText(file, "second draft");
            var second = agent.CreateNewVersion(doc, file, "v2", false);
            Assert.Equal(2, second.VersionNumber);
            Assert.Equal(new long[] { 1, 2 }, agent.GetDocumentVersions(doc).Select(v => v.VersionNumber));

            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settlement.docx");
            // Passed by ref, so the agent may hand back an updated checkout record.
            IWCheckoutInfo checkout = new WCheckoutInfo { checkout_path = target, checkout_comment = "editing" };
            Assert.True(agent.CheckoutAndDownloadDocument(second, ref checkout));
            Assert.Equal("second draft", File.ReadAllText(target));
            Assert.Equal("editing", agent.GetDocumentCheckoutInfo(second).checkout_comment);

            var other = _server.SignIn("AJONES", "pw2").DocumentAgent;
            // Fails while JSMITH still holds the checkout; after UnlockDocument the same call
            // succeeds.
            Assert.False(other.CheckoutDocument(second, new WCheckoutInfo { checkout_path = "x" }));
            Assert.True(agent.UnlockDocument(second));
            Assert.True(other.CheckoutDocument(second, new WCheckoutInfo { checkout_path = "x" }));
            Assert.True(other.UnlockDocument(second));

            // Removes the source file and the GUID folder holding the download.
            File.Delete(file);
            Directory.Delete(Path.GetDirectoryName(target), true);
        }
    }
}
