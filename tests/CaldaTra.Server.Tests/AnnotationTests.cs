/*
 * Drives the server's annotation messages from a SignalR test client against the shared server.
 * Markup is added to page 0 and then updated, deleted, undone and redone, flattened, saved, or
 * used as a file attachment; one test renders a markup appearance from a separate PDF. Each test
 * subscribes to the Receive events it will wait for, opens a generated form, and requests page 0
 * before it sends markup. Results are read from the added, updated or removed lists of the first
 * page in ReceiveUpdated. Saved output is decoded from its base64 data URL and parsed with PdfPig
 * to check what the PDF really holds.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class AnnotationTests(ServerFixture server)
{
    /// <summary>
    /// The uid defaults to null. The tests never invent one and read the uid from the server's
    /// reply instead.
    /// </summary>
    private static object Square(string uid = null) => new
    {
        annotationType = "SquareAnnotation",
        uid,
        position = new { x = 100, y = 100 },
        dimensions = new { width = 50, height = 30 },
        borderColor = "#FF0000",
        borderWidth = 1,
        interiorColor = "#FFFFFF",
        contents = "Look here",
        author = "Ann",
        opacity = 1,
        print = true,
    };

    /// <summary>
    /// Shared setup that returns the client and the one added annotation. The names in more are
    /// appended to the three events every caller needs, so a test can also wait on something like
    /// ReceiveFetched.
    /// </summary>
    private static async Task<(TestClient Client, JToken Added)> OpenWithSquareAsync(ServerFixture server, params string[] more)
    {
        var client = await TestClient.ConnectAsync(server, ["ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", .. more]);
        await client.OpenAsync(TestPdf.Form("Annotations", ("name", "Ann")));
        // Waits for the page reply before sending markup, so the markup is added only after page 0
        // has been delivered.
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");
        await client.Connection.InvokeAsync("AddMarkup", new { pageIndex = 0, markup = Square() });
        // Single fails the test unless exactly one annotation was reported as added.
        var added = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["added"].Single();
        return (client, added);
    }

    [Fact]
    public async Task MarkupIsAddedUpdatedAndDeleted()
    {
        var (client, added) = await OpenWithSquareAsync(server);
        await using var _ = client;
        Assert.Equal("SquareAnnotation", (string)added["annotationType"]);
        Assert.Equal("Look here", (string)added["contents"]);

        // The clone keeps the uid the server returned along with every other field, so the update
        // targets the same annotation and changes only its contents.
        var changed = (JObject)added.DeepClone();
        changed["contents"] = "Changed";
        await client.Connection.InvokeAsync("UpdateAnnotation", new { pageIndex = 0, annotation = changed });
        var updated = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["updated"].Single();
        Assert.Equal("Changed", (string)updated["contents"]);

        // Deleting by uid must report a removal that carries the same uid back.
        await client.Connection.InvokeAsync("DeleteAnnotation", new { pageIndex = 0, uid = (string)added["uid"] });
        var removed = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["removed"].Single();
        Assert.Equal((string)added["uid"], (string)removed["uid"]);
    }

    [Fact]
    public async Task AddedMarkupIsSavedAndComesBackOnRedo()
    {
        var (client, added) = await OpenWithSquareAsync(server, "ReceiveFetched");
        await using var _ = client;
        // Undoing the add must report exactly one removed annotation. The redo after it must bring
        // back the same contents.
        await client.Connection.InvokeAsync("SendUndo");
        Assert.Single((await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["removed"]);
        await client.Connection.InvokeAsync("SendRedo");
        var back = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["added"].Single();
        Assert.Equal("Look here", (string)back["contents"]);

        await client.Connection.InvokeAsync("SendSave");
        // The data field is a data URL; removing its prefix leaves the PDF bytes in base64. PdfPig
        // numbers pages from 1, so GetPage(1) is page index 0.
        var pdf = Convert.FromBase64String(((string)(await client.NextAsync("ReceiveFetched"))["data"]).Replace("data:application/pdf;base64,", ""));
        using var document = UglyToad.PdfPig.PdfDocument.Open(pdf);
        var square = document.GetPage(1).ExperimentalAccess.GetAnnotations().Single(a => a.Type == UglyToad.PdfPig.Annotations.AnnotationType.Square);
        Assert.Equal("Look here", square.Content);
    }

    [Fact]
    public async Task FlattenTakesTheAnnotationOffThePage()
    {
        var (client, added) = await OpenWithSquareAsync(server);
        await using var _ = client;
        // With flattenAll false, only the annotation with this uid is flattened. It then leaves
        // the page's annotation list and is reported as removed.
        await client.Connection.InvokeAsync("FlattenAnnotation", new { flattenAll = false, pageIndex = 0, uid = (string)added["uid"] });
        var removed = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["removed"].Single();
        Assert.Equal((string)added["uid"], (string)removed["uid"]);
    }

    [Fact]
    public async Task FlattenedNoteAndFormAreDrawnIntoTheSavedPage()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", "ReceiveFetched");
        await client.OpenAsync(TestPdf.Form("Flatten", ("name", "Ann Visitor")));
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");
        var note = new { annotationType = "FreeTextAnnotation", position = new { x = 100, y = 300 }, dimensions = new { width = 200, height = 30 }, contents = "Checked by Bo", fontSize = 12, opacity = 1, print = true };
        await client.Connection.InvokeAsync("AddMarkup", new { pageIndex = 0, markup = note });
        await client.NextAsync("ReceiveUpdated");
        // With flattenAll true and no page or uid, everything is flattened, including the
        // free-text note added above.
        await client.Connection.InvokeAsync("FlattenAnnotation", new { flattenAll = true });
        await client.NextAsync("ReceiveUpdated");

        await client.Connection.InvokeAsync("SendSave");
        // After flattening and a normal save, the note's text is part of the page text.
        using (var saved = UglyToad.PdfPig.PdfDocument.Open(Pdf(await client.NextAsync("ReceiveFetched"))))
            Assert.Contains("Checked by Bo", saved.GetPage(1).Text);
        // SaveAs with flatten draws the form field's value into the page. No annotations may
        // remain afterwards.
        await client.Connection.InvokeAsync("SendSaveAs", new { flatten = true, forPrint = false });
        using var flattened = UglyToad.PdfPig.PdfDocument.Open(Pdf(await client.NextAsync("ReceiveFetched")));
        Assert.Contains("Ann Visitor", flattened.GetPage(1).Text);
        Assert.Empty(flattened.GetPage(1).ExperimentalAccess.GetAnnotations());
    }

    /// <summary>
    /// Decodes the PDF from a ReceiveFetched payload by removing the data URL prefix.
    /// </summary>
    private static byte[] Pdf(JToken fetched)
        => Convert.FromBase64String(((string)fetched["data"]).Replace("data:application/pdf;base64,", ""));

    [Fact]
    public async Task FileAttachmentAnnotationOpensAsLaunchFile()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", "ReceiveLaunchFile");
        await client.OpenAsync(TestPdf.Form("Attached", ("name", "Ann")));
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");
        var markup = new
        {
            annotationType = "FileAttachmentAnnotation",
            position = new { x = 20, y = 20 },
            dimensions = new { width = 16, height = 16 },
            fileName = "data.txt",
            fileData = "data:text/plain;base64," + Convert.ToBase64String("payload"u8.ToArray()),
            icon = "PushPin",
            opacity = 1,
        };
        await client.Connection.InvokeAsync("AddMarkup", new { pageIndex = 0, markup });
        var added = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["annotations"]["added"].Single();

        // The reply must name the attached file and return the same data URL that was uploaded as
        // fileData.
        await client.Connection.InvokeAsync("OpenFileAttachmentAnnotation", new { pageIndex = 0, uid = (string)added["uid"], launchType = "Open", serialize = true });
        var launched = await client.NextAsync("ReceiveLaunchFile");
        Assert.Equal("data.txt", (string)launched["filename"]);
        Assert.Equal("data:text/plain;base64," + Convert.ToBase64String("payload"u8.ToArray()), (string)launched["base64Data"]);
    }

    [Fact]
    public async Task MarkupAppearanceIsRenderedFromTheSourcePdf()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveRenderedMarkupAppearance");
        // The appearance source is its own PDF, given as a data URL with isBinary set; this client
        // opens no document.
        var source = new { isBinary = true, data = TestPdf.DataUrl(TestPdf.Form("Stamp", ("stamp", "Approved"))), pageIndex = 0, id = "stamp-1" };
        await client.Connection.InvokeAsync("RenderMarkupAppearance", new { appearanceSource = source });
        var page = (await client.NextAsync("ReceiveRenderedMarkupAppearance"))["pages"].Single();
        Assert.Equal(612, (int)page["width"]);
        // The source form's stamp value comes back as the only added widget on the rendered page.
        Assert.Equal("Approved", (string)page["widgets"]["added"].Single()["value"]);
    }
}
