/*
 * Tests embedded-font delivery and image-field extraction. A form carrying a small TrueType
 * program lists the font by id and base name, and fetching that id returns a WOFF; an unknown id
 * returns an error payload. The static-file manager is tested on disk without the server. The
 * image tests open a form whose image field holds a 2 x 2 JPEG and extract it as JPEG, PNG or
 * TIFF, or after it is replaced by an uploaded PNG.
 */
using CaldaTra.Native;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class FontTests(ServerFixture server)
{
    /// <summary>
    /// A TrueType program with one 8-byte table.
    /// </summary>
    private static readonly byte[] TrueType =
    [
        0, 1, 0, 0, 0, 1, 0, 16, 0, 0, 0, 0,
        (byte)'h', (byte)'e', (byte)'a', (byte)'d', 0, 0, 0, 42, 0, 0, 0, 28, 0, 0, 0, 8,
        1, 2, 3, 4, 5, 6, 7, 8,
    ];

    [Fact]
    public async Task EmbeddedFontIsListedAndSentAsWoff()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveEmbeddedFontIds", "ReceiveEmbeddedFont");
        await client.OpenAsync(TestPdf.FormWithEmbeddedFont(TrueType));
        var font = (await client.NextAsync("ReceiveEmbeddedFontIds"))["fonts"].Single();
        Assert.Equal("ABCDEF+TestSans", (string)font["baseName"]);

        await client.Connection.InvokeAsync("SendGetEmbeddedFont", new { fontId = (string)font["id"] });
        var woff = Convert.FromBase64String((string)(await client.NextAsync("ReceiveEmbeddedFont"))["base64Woff"]);
        // The reply must start with the WOFF signature. Its last eight bytes must equal the font's
        // table data unchanged.
        Assert.Equal("wOFF"u8.ToArray(), woff[..4]);
        Assert.Equal(TrueType[^8..], woff[^8..]);
    }

    [Fact]
    public async Task UnknownEmbeddedFontIsReportedAsNotFound()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveEmbeddedFont");
        await client.OpenAsync(TestPdf.Form("Fonts", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendGetEmbeddedFont", new { fontId = "no-such-font" });
        var font = await client.NextAsync("ReceiveEmbeddedFont");
        // The error payload echoes the requested id, so a client can match it to its request.
        Assert.Equal("no-such-font", (string)font["fontId"]);
        Assert.Equal("not_found_or_unsupported", (string)font["error"]);
    }

    [Fact]
    public void StaticDeliveryWritesADocumentFolderThatTheSweepRemovesOnceOrphaned()
    {
        var root = Directory.CreateTempSubdirectory("caldatra-static").FullName;
        // The manager is used directly on a temporary root folder, with no server.
        var fonts = new EmbeddedFontStaticFileManager(root);
        var woff = new byte[] { 0x77, 0x4F, 0x46, 0x46 };
        // Write takes a connection id, the font list, and a function that gives the WOFF bytes for
        // each font id.
        fonts.Write("conn-1", [new EmbeddedFontInfo { Id = "f1", BaseName = "Arial" }], id => woff);

        // The folder name is the connection id with a doc- prefix.
        var folder = Path.Combine(root, "doc-conn-1");
        Assert.Equal(woff, File.ReadAllBytes(Path.Combine(folder, "f1.woff")));
        // fonts.css points to the WOFF file by a relative URL.
        Assert.Contains("url(\"f1.woff\")", File.ReadAllText(Path.Combine(folder, "fonts.css")));

        // SweepOrphans is given the set of live connection ids. A folder whose id is in the set
        // stays; with an empty set, the folder is deleted.
        fonts.SweepOrphans(new HashSet<string> { "conn-1" });
        Assert.True(Directory.Exists(folder));
        fonts.SweepOrphans(new HashSet<string>());
        Assert.False(Directory.Exists(folder));
    }

    /// <summary>
    /// A 2 x 2 JPEG.
    /// </summary>
    private static readonly byte[] Jpeg = Convert.FromBase64String("/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAMCAgICAgMCAgIDAwMDBAYEBAQEBAgGBgUGCQgKCgkICQkKDA8MCgsOCwkJDRENDg8QEBEQCgwSExIQEw8QEBD/2wBDAQMDAwQDBAgEBAgQCwkLEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBD/wAARCAACAAIDAREAAhEBAxEB/8QAFAABAAAAAAAAAAAAAAAAAAAACP/EABQQAQAAAAAAAAAAAAAAAAAAAAD/xAAVAQEBAAAAAAAAAAAAAAAAAAAHCf/EABQRAQAAAAAAAAAAAAAAAAAAAAD/2gAMAwEAAhEDEQA/ADoDFU3/2Q==");

    /// <summary>The launch file the server sends for the form's image field extracted in the format.</summary>
    private async Task<JToken> ExtractPhotoAsync(string format)
    {
        // Shared by the three format tests, each of which passes its own format name.
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveLaunchFile");
        await client.OpenAsync(TestPdf.FormWithImage("form1.Photo[0]", Jpeg));
        await client.Connection.InvokeAsync("ExtractImage", new { name = "form1.Photo[0]", format, serialize = true });
        return await client.NextAsync("ReceiveLaunchFile");
    }

    [Fact]
    public async Task ImageFieldIsExtractedAsLaunchFile()
    {
        var launched = await ExtractPhotoAsync("Jpeg");
        Assert.Equal("Photo.jpg", (string)launched["filename"]);
        // EndsWith is used because base64Data is a data URL with a prefix. The original JPEG bytes
        // must come back unchanged.
        Assert.EndsWith(Convert.ToBase64String(Jpeg), (string)launched["base64Data"]);
    }

    [Fact]
    public async Task ImageFieldIsExtractedAsPng()
    {
        var launched = await ExtractPhotoAsync("Png");
        Assert.Equal("Photo.png", (string)launched["filename"]);
        // Splitting at the comma drops the data URL header and keeps the base64 payload.
        var png = Convert.FromBase64String(((string)launched["base64Data"]).Split(',')[1]);
        Assert.Equal("\x89PNG", System.Text.Encoding.Latin1.GetString(png, 0, 4));
        // In a PNG, offset 16 holds the big-endian IHDR width, so 2 matches the 2 x 2 source
        // image.
        Assert.Equal(2, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
    }

    [Fact]
    public async Task UploadedImageIsWhatTheFieldExtracts()
    {
        const string png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveLaunchFile");
        await client.OpenAsync(TestPdf.FormWithImage("form1.Photo[0]", Jpeg));
        // The upload replaces the field's image. A later Png extraction must return exactly the
        // uploaded bytes, not a re-encoded copy.
        await client.Connection.InvokeAsync("SendUpdate", new { name = "form1.Photo[0]", value = "data:image/png;base64," + png, EventType = "update" });
        await client.Connection.InvokeAsync("ExtractImage", new { name = "form1.Photo[0]", format = "Png", serialize = true });
        Assert.EndsWith(png, (string)(await client.NextAsync("ReceiveLaunchFile"))["base64Data"]);
    }

    [Fact]
    public async Task ImageFieldIsExtractedAsTiff()
    {
        var launched = await ExtractPhotoAsync("Tiff");
        Assert.Equal("Photo.tiff", (string)launched["filename"]);
        var tiff = Convert.FromBase64String(((string)launched["base64Data"]).Split(',')[1]);
        // The first four bytes must be a little-endian TIFF header.
        Assert.Equal("II*\0", System.Text.Encoding.Latin1.GetString(tiff, 0, 4));
    }
}
