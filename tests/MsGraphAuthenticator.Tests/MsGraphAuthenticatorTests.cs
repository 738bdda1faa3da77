/*
 * Runs the authenticator's Program.Main in-process with its HTTP client factory and browser opener
 * replaced by members of this class. The test class is itself the HttpMessageHandler. Every
 * request is logged with its body, and only calls to a path ending in /token get an answer: a
 * bearer token response carrying an unsigned ID token. RedirectWithCode acts as the browser by
 * posting an authorization code to the redirect URI, and Run captures the exit code, standard
 * output and error text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Identity.Client;
using MsGraphAuthenticator;
using Xunit;

// Plays the sign-in service through MSAL's seams: the browser goes straight back to MSAL's loopback
// listener with a code, and the token endpoint answers from this handler; nothing leaves the machine.
public class MsGraphAuthenticatorTests : HttpMessageHandler, IMsalHttpClientFactory
{
    readonly List<string> requests = new List<string>();

    /// <summary>
    /// Each call wraps this same handler in a new HttpClient, so all traffic from the sign-in
    /// library ends up in SendAsync.
    /// </summary>
    public HttpClient GetHttpClient() => new HttpClient(this);

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var body = request.Content == null ? "" : await request.Content.ReadAsStringAsync();
        // Requests are logged before the path check, so assertions can see every request, not only
        // token calls. The lock guards the list against concurrent sends.
        lock (requests) requests.Add(request.RequestUri + " " + body);
        if (!request.RequestUri.AbsolutePath.EndsWith("/token"))
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        // This gives base64url without padding, the encoding used by JWT segments: '+' becomes
        // '-', '/' becomes '_' and trailing '=' is cut.
        string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        // The header names algorithm none, and the token ends with an empty signature segment
        // after the last dot. The aud and tid claims match the client id and tenant that the test
        // passes.
        var idToken = B64("{\"alg\":\"none\"}") + "." + B64("{\"aud\":\"app-1\",\"iss\":\"https://login.microsoftonline.com/t1/v2.0\",\"tid\":\"t1\",\"oid\":\"u1\",\"preferred_username\":\"ann@contoso.test\",\"exp\":4102444800}") + ".";
        // client_info carries a uid and utid equal to the ID token's oid and tid.
        var json = "{\"token_type\":\"Bearer\",\"scope\":\"Sites.Read.All\",\"expires_in\":3600,\"access_token\":\"at-42\",\"id_token\":\"" + idToken + "\",\"client_info\":\"" + B64("{\"uid\":\"u1\",\"utid\":\"t1\"}") + "\"}";
        return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
    }

    // MSAL listens for the form post on its redirect URI only once the browser is open, so it follows later.
    static Task RedirectWithCode(Uri authorize)
    {
        var query = HttpUtility.ParseQueryString(authorize.Query);
        // The state from the authorize URL is sent back unchanged, so the response matches the
        // request it answers.
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["code"] = "code-1", ["state"] = query["state"] });
        Task.Run(async () =>
        {
            // Up to 50 tries 100 ms apart give the listener about five seconds to come up. A
            // refused connection is retried, and the loop ends after the first post that goes
            // through.
            for (int i = 0; i < 50; i++)
            {
                try { using (var client = new HttpClient()) { await client.PostAsync(query["redirect_uri"], form); return; } }
                catch (HttpRequestException) { await Task.Delay(100); }
            }
        });
        // The returned task completes before any post is made, so the caller can go on to start
        // listening.
        return Task.CompletedTask;
    }

    // Parser.Default keeps the error writer it first saw, so one writer serves every run.
    static readonly StringWriter Errors = new StringWriter();

    static (int, string, string) Run(params string[] args)
    {
        var output = new StringWriter();
        // Clearing the shared writer's buffer drops text from earlier runs, so each result holds
        // only this run's errors.
        Errors.GetStringBuilder().Clear();
        Console.SetOut(output);
        Console.SetError(Errors);
        try { return (Program.Main(args), output.ToString(), Errors.ToString()); }
        finally { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
    }

    [Fact]
    public void VerbWithScopesReachesTheTokenRequestAndPrintsTheSignedInUser()
    {
        Program.HttpClientFactory = this;
        Program.OpenBrowser = RedirectWithCode;
        var (code, output, error) = Run("sharepoint365_auth", "--client-id", "app-1", "--tenant", "t1", "--scope", "Sites.Read.All", "User.Read");
        // The captured error text is the failure message, so a non-zero exit shows what went
        // wrong.
        Assert.True(code == 0, error);
        Assert.Contains(requests, r => r.Contains("/t1/oauth2/v2.0/token") && r.Contains("code=code-1") && r.Contains("Sites.Read.All"));
        Assert.Equal("{\"Token\":\"at-42\",\"Username\":\"ann@contoso.test\"}", output.Trim());
    }

    [Fact]
    public void MissingScopePrintsTheParsersErrorAndHelp()
    {
        var (code, _, error) = Run("sharepoint365_auth", "--client-id", "app-1");
        Assert.Equal(1, code);
        Assert.Contains("scope", error);
        // The --help run's text is read from the third item, the error writer.
        Assert.Contains("Request token for SharePoint365.", Run("--help").Item3);
    }
}
