using CaldaTra.Native;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class FontTests(ServerFixture server)
{
    [Fact]
    public async Task UnknownEmbeddedFontIsReportedAsNotFound()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveEmbeddedFont");
        await client.OpenAsync(TestPdf.Form("Fonts", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendGetEmbeddedFont", new { fontId = "no-such-font" });
        var font = await client.NextAsync("ReceiveEmbeddedFont");
        Assert.Equal("no-such-font", (string)font["fontId"]);
        Assert.Equal("not_found_or_unsupported", (string)font["error"]);
    }

    [Fact]
    public void StaticDeliveryWritesADocumentFolderThatTheSweepRemovesOnceOrphaned()
    {
        var root = Directory.CreateTempSubdirectory("caldatra-static").FullName;
        var fonts = new EmbeddedFontStaticFileManager(root);
        var woff = new byte[] { 0x77, 0x4F, 0x46, 0x46 };
        fonts.Write("conn-1", [new EmbeddedFontInfo { Id = "f1", BaseName = "Arial" }], id => woff);

        var folder = Path.Combine(root, "doc-conn-1");
        Assert.Equal(woff, File.ReadAllBytes(Path.Combine(folder, "f1.woff")));
        Assert.Contains("url(\"f1.woff\")", File.ReadAllText(Path.Combine(folder, "fonts.css")));

        fonts.SweepOrphans(new HashSet<string> { "conn-1" });
        Assert.True(Directory.Exists(folder));
        fonts.SweepOrphans(new HashSet<string>());
        Assert.False(Directory.Exists(folder));
    }
}
