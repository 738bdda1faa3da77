/*
 * Covers document-level jobs on the shared server: attachments, text search, fetches tagged with
 * an event name, and printing. Each test opens a generated form, invokes hub methods, and asserts
 * on the next payload of the matching Receive event.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class DocumentJobTests(ServerFixture server)
{
    [Fact]
    public async Task AttachmentsAreAddedListedOpenedAndDeleted()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveAttachments", "ReceiveAttachmentError", "ReceiveLaunchFile");
        await client.OpenAsync(TestPdf.Form("Attachments", ("name", "Ann")));
        // Attachment contents are sent as a base64 data URL.
        var data = "data:text/plain;base64," + Convert.ToBase64String("hello"u8.ToArray());

        // Adding replies with the whole attachment list. A later GetAttachments must return the
        // same list.
        await client.Connection.InvokeAsync("AddAttachment", new { fileName = "note.txt", fileData = data, replace = false });
        var listed = await client.NextAsync("ReceiveAttachments");
        Assert.Equal("note.txt", (string)listed["attachments"].Single()["fileName"]);
        await client.Connection.InvokeAsync("GetAttachments");
        Assert.Equal("note.txt", (string)(await client.NextAsync("ReceiveAttachments"))["attachments"].Single()["fileName"]);

        // Opening and deleting use the server's name field from the listing, not the fileName that
        // was uploaded.
        await client.Connection.InvokeAsync("OpenAttachment", new { name = (string)listed["attachments"][0]["name"], launchType = "Open", serialize = true });
        var launched = await client.NextAsync("ReceiveLaunchFile");
        Assert.Equal("note.txt", (string)launched["filename"]);

        // An unknown name produces ReceiveAttachmentError with a reason instead of a new list.
        await client.Connection.InvokeAsync("DeleteAttachment", new { name = "missing.txt" });
        Assert.Equal("attachmentNotFound", (string)(await client.NextAsync("ReceiveAttachmentError"))["reason"]);

        await client.Connection.InvokeAsync("DeleteAttachment", new { name = (string)listed["attachments"][0]["name"] });
        Assert.Empty((await client.NextAsync("ReceiveAttachments"))["attachments"]);
    }

    [Fact]
    public async Task SearchReportsHitsPerPage()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveSearchStatus");
        await client.OpenAsync(TestPdf.Form("Search", "The quick brown fox", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendSearch", new { query = "brown", wholeWords = true, caseSensitive = false });
        // Status can arrive several times. The loop reads again only while the status is
        // InProgress and has no hits. For example, InProgress with no hits reads once more;
        // InProgress with one hit, or any other status, stops the loop.
        JToken status;
        do
            status = await client.NextAsync("ReceiveSearchStatus");
        while ((string)status["status"] == "InProgress" && !status["hits"].Any());
        // Exactly one whole-word hit is expected, on page index 0, with the matched text as the
        // preview.
        var hit = status["hits"].Single();
        Assert.Equal(0, (int)hit["pageIndex"]);
        Assert.Equal("brown", (string)hit["previewMatch"]);
    }

    /// <summary>
    /// Each of these hub methods must answer with ReceiveFetched, tagged with its own event name
    /// and carrying the PDF as a data URL.
    /// </summary>
    [Theory]
    [InlineData("SendEmail", "email")]
    [InlineData("SendSaveOnExit", "saveonexit")]
    [InlineData("SendFetchForVerification", "verifysignatures")]
    public async Task FetchesCarryTheirEventName(string method, string eventName)
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveFetched");
        await client.OpenAsync(TestPdf.Form("Fetch", ("name", "Ann")));
        await client.Connection.InvokeAsync(method);
        var fetched = await client.NextAsync("ReceiveFetched");
        Assert.Equal(eventName, (string)fetched["event"]);
        Assert.StartsWith("data:application/pdf;base64,", (string)fetched["data"]);
    }

    [Fact]
    public async Task PrintSendsAPrintableCopy()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePrint");
        await client.OpenAsync(TestPdf.Form("Print", "Printed page", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendPrint");
        var print = await client.NextAsync("ReceivePrint");
        // The single page of this document is reported as endPage 0, and the text of the returned
        // copy is checked as well.
        Assert.Equal(0, (int)print["endPage"]);
        var pdf = Convert.FromBase64String(((string)print["data"]).Replace("data:application/pdf;base64,", ""));
        using var document = UglyToad.PdfPig.PdfDocument.Open(pdf);
        Assert.Contains("Printed page", document.GetPage(1).Text);
    }
}
