/*
 * Checks that administrative downloads put server content where the client later reads it. The
 * email template test uploads a local file as a document and stores a user app setting whose JSON
 * lists that document's download URL. It then runs the template download and reads the copy under
 * the work folder's Templates\srv directory. The caption test signs a server object in with
 * credentials taken from environment variables, runs the caption download on it and reads a label
 * back through that same object.
 */
using System;
using System.IO;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    [Collection("process state")]
    public class AdministrativeDownloadTests : RedirectedFolders
    {
        private readonly ServerFixture _server;

        public AdministrativeDownloadTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void EmailTemplates_AreFetchedFromTheFilesTheServerLists()
        {
            var client = _server.Client("JSMITH", "secret");
            var agency = WRestAgency.CreateInstance(client);
            string file = Path.Combine(Folder, "reply.oft");
            Directory.CreateDirectory(Folder);
            File.WriteAllText(file, "template body");
            var doc = agency.DocumentAgent.CreateNewDocument(WObject.FromID("ACTIVE!502"),
                new WDocument { Class = "DOC", Type = "WORD", Description = "Reply template", DocExtension = "oft" }, file, null, false);
            // Points at the document just created, so the template listed in the setting resolves
            // to the "template body" file written above.
            string url = $"{_server.RestEndpoint}/libraries/ACTIVE/documents/{doc.ID}/download";
            agency.SettingAgent.SetUserAppSetting("work", "JSMITH",
                new WAppSetting { ID = "email.template", Type = "json", Value = "[{\"name\":\"reply.oft\",\"url\":\"" + url + "\"}]" });

            var download = (WAdministrativeDownload)WEmailTemplateDownload.GetInstance(client, "srv", true);
            // Wait blocks until the asynchronous download ends, so the file read below sees its
            // result.
            download.DownloadAsync(0, new WAdministrativeDownloadCookie()).Wait();

            Assert.Equal("template body", File.ReadAllText(Path.Combine(SysWorkFolder.Root, "Templates\\srv", "reply.oft")));
        }
    
        [Fact]
        public void Captions_AreKeptWhereTheServerObjectReadsThem()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            Environment.SetEnvironmentVariable("WELDAVO_REST_USER", "JSMITH");
            Environment.SetEnvironmentVariable("WELDAVO_REST_PASSWORD", "secret");
            var server = new WWeldaVoServer("test") { Url = _server.Url };
            // Zero is the success code here; the user and password come from the two variables set
            // above.
            Assert.Equal(0, server.AutoLogin(out _, out _));

            new WCaptionConfig(server.RestService, server.Display_name, "ACTIVE") { IgnoreTimeThreshold = true }
                .ExecuteDownload(0, new WAdministrativeDownloadCookie { Server = server });

            Assert.Equal("Title", server.Captions.GetLabelByID("description"));
        }
    }
}
