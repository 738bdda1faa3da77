/*
 * Drives the shared server process through its SignalR hub. Each test connects its own TestClient,
 * invokes Send hub methods and awaits the matching Receive messages. Together they cover
 * single-instance start, opening good and bad input, page data, edit history, saving, closing and
 * warning logs. All tests in the collection share one ServerFixture, so each keeps its state to
 * its own connection. A message box must be answered by the client before that client's open goes
 * on, and edits are read back from the pages[0] difference.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class ServerTests(ServerFixture server)
{
    [Fact]
    public void SecondStartLeavesAtOnce()
    {
        // Starts on a port other than the fixture's, so a port clash is not what ends it; the
        // second process must exit within 20 seconds with code 0 and print the notice on its
        // standard output.
        using var second = server.Start(server.Port + 1);
        Assert.True(second.WaitForExit(20000));
        Assert.Equal(0, second.ExitCode);
        Assert.Contains("Another instance is already running", second.StandardOutput.ReadToEnd());
    }

    [Fact]
    public async Task OpenReportsTitlePagesAndFields()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo");
        var info = await client.OpenAsync(TestPdf.Form("Order form", ("name", "Ann"), ("city", "Oslo")));
        // The reported title is empty even though TestPdf sets the document Info title; the field
        // count is the two given, on the form's one page.
        Assert.Equal("", (string)info["title"]);
        Assert.Equal(1, (int)info["totalPages"]);
        Assert.Equal(2, (int)info["totalFields"]);
        Assert.NotNull(info["stateId"]);
    }

    [Fact]
    public async Task OpenOfNonPdfShowsMessageThenFails()
    {
        // Both the box and the failure are subscribed, since the failure only arrives after the
        // box has been answered.
        await using var client = await TestClient.ConnectAsync(server, "ReceiveMessageBoxShow", "ReceiveFailedToOpen");
        // Raw base64 of text that is not a PDF, with no data URL prefix.
        await client.Connection.InvokeAsync("SendOpen", new { data = Convert.ToBase64String("not a pdf"u8.ToArray()) });
        var box = await client.NextAsync("ReceiveMessageBoxShow");
        Assert.Equal("The file cannot be opened.", (string)box["description"]);
        // Answering the box lets the open go on to report its failure.
        await client.Connection.InvokeAsync("SendMessageBoxResult", new { result = "Ok" });
        await client.NextAsync("ReceiveFailedToOpen");
        // A data URL whose payload is not base64 ends in ReceiveFailedToOpen without any box being
        // awaited or answered here.
        await client.Connection.InvokeAsync("SendOpen", new { data = "data:application/pdf;base64,not base64" });
        await client.NextAsync("ReceiveFailedToOpen");
    }

    [Fact]
    public async Task OneClientsMessageBoxLeavesAnotherClientsOpenFree()
    {
        await using var first = await TestClient.ConnectAsync(server, "ReceiveMessageBoxShow", "ReceiveFailedToOpen");
        await first.Connection.InvokeAsync("SendOpen", new { data = Convert.ToBase64String("not a pdf"u8.ToArray()) });
        // The first client is left with an unanswered message box for the whole try block.
        await first.NextAsync("ReceiveMessageBoxShow");
        await using var second = await TestClient.ConnectAsync(server, "ReceiveInfo");
        try
        {
            await second.Connection.InvokeAsync("SendOpen", new { data = TestPdf.DataUrl(TestPdf.Form("Second", ("name", "Ann"))) });
            // The second client's open must finish within 5 seconds while the first box is still
            // pending, so a box holds up only its own connection.
            await second.NextAsync("ReceiveInfo", seconds: 5);
        }
        finally
        {
            // Answered in finally so the first connection's open is released even when the second
            // client's wait fails.
            await first.Connection.InvokeAsync("SendMessageBoxResult", new { result = "Ok" });
        }
        await first.NextAsync("ReceiveFailedToOpen");
    }

    [Fact]
    public async Task GetPagesSendsPageSizeAndWidgets()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested");
        await client.OpenAsync(TestPdf.Form("Pages", ("name", "Ann")));
        // Asks for one page, starting at index 0.
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        var page = (await client.NextAsync("ReceivePagesRequested"))["pages"][0];
        // 612 by 792 is the page size TestPdf sets; on a first fetch the field comes under
        // widgets.added with its opened value.
        Assert.Equal(612, (int)page["width"]);
        Assert.Equal(792, (int)page["height"]);
        var widget = page["widgets"]["added"].Single();
        Assert.Equal("name", (string)widget["name"]);
        Assert.Equal("Ann", (string)widget["value"]);
    }

    [Fact]
    public async Task UpdateUndoRedoAndResetMoveTheValue()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", "ActionCompleted");
        await client.OpenAsync(TestPdf.Form("Fill", ("name", "Ann")));
        // The page is fetched before editing; each later difference is read at
        // pages[0].widgets.updated.
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");

        // Trace: opened as Ann, update to Bob, undo back to Ann, redo to Bob, then reset returns
        // the opened value Ann.
        await client.Connection.InvokeAsync("SendUpdate", new { name = "name", value = "Bob", EventType = "update" });
        Assert.Equal("Bob", UpdatedValue(await client.NextAsync("ReceiveUpdated")));

        await client.Connection.InvokeAsync("SendUndo");
        Assert.Equal("Ann", UpdatedValue(await client.NextAsync("ReceiveUpdated")));
        await client.Connection.InvokeAsync("SendRedo");
        Assert.Equal("Bob", UpdatedValue(await client.NextAsync("ReceiveUpdated")));
        await client.Connection.InvokeAsync("SendReset");
        Assert.Equal("Ann", UpdatedValue(await client.NextAsync("ReceiveUpdated")));
    }

    [Fact]
    public async Task SaveAndSaveAsFetchThePdfWithTheFilledValue()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", "ReceiveFetched");
        await client.OpenAsync(TestPdf.Form("Save", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");
        await client.Connection.InvokeAsync("SendUpdate", new { name = "name", value = "Bob", EventType = "update" });
        await client.NextAsync("ReceiveUpdated");

        // Both saves return the document as a data URL in ReceiveFetched, told apart by the event
        // name, and each must carry the edited value Bob.
        await client.Connection.InvokeAsync("SendSave");
        var saved = await client.NextAsync("ReceiveFetched");
        Assert.Equal("save", (string)saved["event"]);
        Assert.Equal("Bob", TestPdf.FieldValue(Pdf(saved), "name"));

        // With flatten off the field stays in the AcroForm, where TestPdf.FieldValue looks for it.
        await client.Connection.InvokeAsync("SendSaveAs", new { flatten = false, forPrint = false });
        var savedAs = await client.NextAsync("ReceiveFetched");
        Assert.Equal("saveas", (string)savedAs["event"]);
        Assert.Equal("Bob", TestPdf.FieldValue(Pdf(savedAs), "name"));
    }

    [Fact]
    public async Task CloseSendsClosed()
    {
        // ReceiveClosed carries no payload; TestClient queues a null for it.
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveClosed");
        await client.OpenAsync(TestPdf.Form("Close", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendClose");
        await client.NextAsync("ReceiveClosed");
    }

    [Fact]
    public async Task WarningsReachTheCallerAsLog()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveLog");
        await client.OpenAsync(TestPdf.Form("Log", ("name", "Ann")));
        await Task.Delay(200);
        // No field has this name, and the server is expected to log a warning that mentions it.
        await client.Connection.InvokeAsync("SendUpdate", new { name = "nosuch", value = "x", EventType = "update" });
        JToken log;
        // Other log messages can arrive first, so they are skipped until one mentions the name;
        // each read gives up after 20 seconds.
        do
            log = await client.NextAsync("ReceiveLog");
        while (!((string)log["message"]).Contains("nosuch"));
        Assert.Equal("Warning", (string)log["level"]);
    }

    /// <summary>
    /// Expects exactly one updated widget on the first page; Single throws when there are none or
    /// several.
    /// </summary>
    private static string UpdatedValue(JToken difference)
        => (string)difference["pages"][0]["widgets"]["updated"].Single()["value"];

    /// <summary>
    /// Strips the data URL prefix before decoding the base64 PDF.
    /// </summary>
    private static byte[] Pdf(JToken fetched)
        => Convert.FromBase64String(((string)fetched["data"]).Replace("data:application/pdf;base64,", ""));
}
