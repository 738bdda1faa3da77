// Stand-in for the document-management server that the weldaVo REST client (010), the object model (007)
// and the login broker (006) talk to. It keeps its state in memory and serves the routes those parts call.
// Start: dotnet WeldaVoServer.dll --port 5080 [--seed seed.json] [--https [--cert-out server.cer]]; it listens on
// 127.0.0.1 only. With --https it serves TLS with a self-signed certificate made at start (written DER-encoded to
// --cert-out, thumbprint on the "listening" line) so that a client can trust exactly that certificate.
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using WeldaVoServer;

int port = 5080;
string seedFile = null, certOut = null;
bool https = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
    else if (args[i] == "--seed" && i + 1 < args.Length) seedFile = args[++i];
    else if (args[i] == "--cert-out" && i + 1 < args.Length) certOut = args[++i];
    else if (args[i] == "--https") https = true;
    else if (int.TryParse(args[i], out int p)) port = p;
}

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
X509Certificate2 cert = null;
if (https)
{
    using var rsa = RSA.Create(2048);
    var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var san = new SubjectAlternativeNameBuilder();
    san.AddIpAddress(IPAddress.Loopback);
    san.AddDnsName("localhost");
    request.CertificateExtensions.Add(san.Build());
    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
    using var created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
    cert = X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null);
    if (certOut != null) File.WriteAllBytes(certOut, cert.Export(X509ContentType.Cert));
    builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
}
else
{
    builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
}
var app = builder.Build();

string baseUrl = $"{(https ? "https" : "http")}://127.0.0.1:{port}";
var state = ServerState.Load(seedFile, baseUrl);
var customer = app.MapGroup(ServerState.CustomerPath).AddEndpointFilter(state.RequireToken);

// Every static method marked [RouteSet] in this assembly adds its routes; a new file adds more.
foreach (var m in typeof(ServerState).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
             .Where(m => m.GetCustomAttribute<RouteSetAttribute>() != null))
{
    m.Invoke(null, new object[] { app, customer, state });
}

app.Lifetime.ApplicationStarted.Register(() =>
    Console.WriteLine($"WeldaVoServer listening on {baseUrl}" + (cert != null ? $" certificate {cert.Thumbprint}" : "")));
app.Run();
