/*
 * Runs the form-script host callbacks without the network. An XfaDocumentService sends its
 * messages to a recording sink, and the tests call the factory's host, app, doc and soap objects
 * by reflection, as the script runtime would. Callbacks that wait for a client answer are started
 * with Task.Run. The test reads the outgoing event from the sink and then feeds the answer back
 * through the service under the same session id. xUnit creates a new instance for each test, so
 * each test gets a fresh service and document, and Dispose disconnects the session.
 */
using System.Collections.Concurrent;
using System.Reflection;
using CaldaTra.Engine;
using Newtonsoft.Json.Linq;
using TallComponents.PDF.JavaScript.Scripting;
using Xunit;

namespace CaldaTra.Server.Tests;

/// <summary>
/// The form-JavaScript host objects, called as the PDF kit's script runtime calls them, on a
/// document of an in-process document service; the client side is the sink's messages.
/// </summary>
public class ScriptCallbackTests : IDisposable
{
    private const string Session = "script";
    /// <summary>
    /// Events in the order they were sent, as (event name, payload); Next consumes them.
    /// </summary>
    private readonly BlockingCollection<(string Event, JToken Payload)> _sent = new();
    private readonly XfaDocumentService _service;
    private readonly XfaDocument _document = new();
    private readonly WelvitorJSFactory _factory;

    private sealed class RecordingSink(BlockingCollection<(string, JToken)> sent) : IEngineClientSink
    {
        /// <summary>
        /// Payloads are serialized with the engine's own serializer, so the tests see the JSON a
        /// client would see; a null payload becomes a JSON null.
        /// </summary>
        public void Send(string sessionId, string eventName, object payload)
            => sent.Add((eventName, payload == null ? JValue.CreateNull() : JToken.FromObject(payload, EngineJson.Serializer)));
    }

    public ScriptCallbackTests()
    {
        _service = new XfaDocumentService(new RecordingSink(_sent), new EmbeddedFontStaticFileManager(Directory.CreateTempSubdirectory("caldatra-fonts").FullName));
        _service.NewDocument(Session, _document);
        // Opened with hostReportsSubmissionResults, so the submission test can answer through
        // SubmissionResult.
        _service.OpenDocumentFromBytes(Session, TestPdf.Form("Script", ("name", "Ann")), hostReportsSubmissionResults: true);
        // Consumes the ReceiveInfo from opening, so the first Next in a test does not have to skip
        // past it.
        Next("ReceiveInfo");
        _factory = new WelvitorJSFactory(_document);
    }

    private JToken Next(string eventName)
    {
        // Discards events that do not match but records them, so a timeout names everything that
        // was sent. Each wait for the next event lasts up to 20 seconds.
        var seen = new List<string>();
        while (_sent.TryTake(out var sent, TimeSpan.FromSeconds(20)))
        {
            if (sent.Event == eventName)
                return sent.Payload;
            seen.Add(sent.Event + " " + sent.Payload.ToString(Newtonsoft.Json.Formatting.None));
        }
        throw new TimeoutException(eventName + " was not sent; sent were: " + string.Join("; ", seen));
    }

    /// <summary>
    /// Reflection reaches non-public members as well. If no method has the name, the null-forgiving
    /// Invoke throws NullReferenceException.
    /// </summary>
    private static object Call(object target, string method, params object[] args)
        => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(target, args);

    /// <summary>
    /// Each access calls the factory again and gets a new object.
    /// </summary>
    private object Host => Call(_factory, "CreateXFAHost");
    private object App => Call(_factory, "CreateApp");
    /// <summary>
    /// Reads the document's private docProxy field to pass the kit's underlying document to
    /// CreateDoc.
    /// </summary>
    private object Doc => Call(_factory, "CreateDoc", ((PdfKitDocProxy)typeof(XfaDocument).GetField("docProxy", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(_document)!).UnderlyingDocument);

    [Fact]
    public async Task MessageBoxWaitsForTheClientsAnswer()
    {
        // MessageBox blocks until it is answered, so it runs on another thread; otherwise Next and
        // MessageBoxResult could never run.
        var answer = Task.Run(() => (AlertResult)Call(Host, "MessageBox", "Proceed?", "Question", AlertIcon.Question, AlertButtons.YesNo));
        var box = Next("ReceiveMessageBoxShow");
        Assert.Equal(new[] { "Yes", "No" }, box["buttons"].Select(b => (string)b));
        _service.MessageBoxResult(Session, "No");
        Assert.Equal(AlertResult.No, await answer);
    }

    [Fact]
    public async Task FilePickerReturnsThePickedPath()
    {
        var picked = Task.Run(() => (string)Call(Host, "SelectFileName", "PDF (*.pdf)|*.pdf", FileDialogIntent.Open));
        Assert.Equal("PDF (*.pdf)|*.pdf", (string)Next("ReceiveOpenFilePicker")["filter"]);
        // The first list holds the picked paths; the second, empty list holds the picked files.
        _service.FilePickerResult(Session, new List<string> { "/tmp/chosen.pdf" }, new List<PickedFile>());
        Assert.Equal("/tmp/chosen.pdf", await picked);
    }

    [Fact]
    public async Task SubmissionWaitsForTheHostsResult()
    {
        var submitted = Task.Run(() => Call(Doc, "SubmitForm", new SubmitFormOptions { URL = "https://example.invalid/submit", SubmitAs = SubmitFormat.XML }));
        var submission = Next("ReceiveSubmission");
        Assert.Equal("https://example.invalid/submit", (string)submission["target"]);
        _service.SubmissionResult(Session, true);
        await submitted;
    }

    [Fact]
    public void NavigationMenuDialogHighlightAndPanelReachTheClient()
    {
        // Each of these calls returns at once and sends exactly one event, which is read right
        // after it.
        Call(App, "LaunchURL", "https://example.invalid/help", false);
        Assert.Equal("https://example.invalid/help", (string)Next("ReceiveNavigation")["navigationParameters"]["destination"]);

        Call(App, "ExecuteMenuItem", "About");
        Assert.Equal("About", (string)Next("ReceiveExecuteMenuItem")["menuItem"]);

        Call(App, "ExecuteMenuItem", "AddFileAttachment");
        Assert.True((bool)Next("ReceiveShowAttachments")["openAddDialog"]);

        var dialog = new TallComponents.PDF.JavaScript.Scripting.Dialog.DialogDescription { Name = "Confirm", Width = 200 };
        Call(App, "ExecDialog", dialog);
        Assert.Equal("Confirm", (string)Next("ReceiveExecDialog")["description"]["name"]);

        // A setting of 255, 0, 16 becomes ff, 00 and 10, so the client gets #ff0010.
        App.GetType().GetProperty("RuntimeHighlightColor", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(App, "255, 0, 16");
        Assert.Equal("#ff0010", (string)Next("ReceiveRuntimeHighlight")["color"]);
    }

    [Fact]
    public void SoapCallsGoThroughTheGateway()
    {
        var gateway = new FakeGateway();
        // The override lasts until the returned object is disposed; soap objects created inside
        // the block use the fake gateway.
        using (WelvitorSoap.OverrideGateway(_ => gateway))
        {
            var soap = Call(_factory, "CreateSoap");
            var service = Call(soap, "Connect", WelvitorSoap.SupportedEndpoint);
            Assert.Equal("<countries/>", Call(service, "Invoke", "getCountries", new object[0]));
        }
        // Checked after the override has ended, using the method name the fake recorded.
        Assert.Equal("getCountries", gateway.Called);
    }

    private sealed class FakeGateway : IEutctSoapGateway
    {
        /// <summary>
        /// The name of the last method invoked through the fake.
        /// </summary>
        public string Called;
        public Task<object> InvokeAsync(string methodName, IDictionary<string, object> args = null, CancellationToken cancellationToken = default)
        {
            Called = methodName;
            return Task.FromResult<object>("<countries/>");
        }
    }

    public void Dispose() => _service.Disconnect(Session);
}
