/*
 * Parses the SharePoint options, signs the user in through the system browser with MSAL, and
 * prints the username and access token as JSON on standard output. The exit code is 0 on success
 * and 1 on an argument error or an MSAL failure, in which case the MSAL message goes to standard
 * error. Two static hooks let a host replace MSAL's HTTP client and the browser launch. They are
 * read during Main, so they must be set before it runs.
 */
namespace MsGraphAuthenticator
{
    using System;
    using System.Threading.Tasks;
    using CommandLine;
    using Microsoft.Identity.Client;
    using Newtonsoft.Json;

    public static class Program
    {
        /// <summary>MSAL's own seams, set only by a caller that answers the sign-in itself.</summary>
        public static IMsalHttpClientFactory HttpClientFactory;
        /// <summary>
        /// Receives the sign-in address in place of the default browser launch.
        /// </summary>
        public static Func<Uri, Task> OpenBrowser;

        [STAThread]
        public static int Main(string[] args)
        {
            return Parser.Default.ParseArguments(args, typeof(SharepointOptions))
                .MapResult((SharepointOptions options) => Authenticate(options), errors => 1);
        }

        private static int Authenticate(SharepointOptions options)
        {
            var builder = PublicClientApplicationBuilder.Create(options.ClientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, options.Tenant)
                .WithRedirectUri("http://localhost");
            if (HttpClientFactory != null)
            {
                builder = builder.WithHttpClientFactory(HttpClientFactory);
            }

            var request = builder.Build().AcquireTokenInteractive(options.Scope)
                .WithUseEmbeddedWebView(false)
                .WithPrompt(options.DontChangeIdentity ? Prompt.NoPrompt : Prompt.SelectAccount);
            if (OpenBrowser != null)
            {
                request = request.WithSystemWebViewOptions(new SystemWebViewOptions { OpenBrowserAsync = OpenBrowser });
            }

            try
            {
                // Blocks until the sign-in completes. Exceptions other than MsalException are not
                // caught here.
                AuthenticationResult result = request.ExecuteAsync().GetAwaiter().GetResult();
                Console.WriteLine(JsonConvert.SerializeObject(new LoggedUser(result.Account.Username, result.AccessToken)));
                return 0;
            }
            catch (MsalException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
