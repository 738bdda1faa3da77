/*
 * Configures logging, reads configuration and the port, prepares the font folder with substitution
 * mappings and fonts.css, then builds the web host and runs it. The document service runs one
 * worker per session and reaches clients through the SignalR sink; Run blocks until the host
 * stops.
 */
using CaldaTra.Engine;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.FileProviders;

namespace CaldaTra.Server;

/// <summary>
/// Starts the form server: the SignalR hub at /xfaHub on the port from --port (default 5000), on
/// this machine only.
/// </summary>
public static class Program
{
    public const string HubPath = "/xfaHub";

    public static void Main(string[] args)
    {
        LoggingService.ConfigureLogging();
        var configuration = ConfigurationService.GetConfiguration();
        var port = ServerPortResolver.Resolve(args);

        // The engine's start-up setup: substitution fonts and the fonts.css served beside them.
        var fontsOutputDirectory = Path.Combine(AppContext.BaseDirectory, "wwwroot", "fonts");
        // The folder must exist before fonts.css is written into it and before the static file
        // provider serves from it.
        Directory.CreateDirectory(fontsOutputDirectory);
        FontSubstitutionConfiguration.InitializeDefaultMappings(configuration.FontsDirectory);
        FontsCssGenerator.GenerateFontsCssIfNeeded(configuration.FontsDirectory, "/fonts", fontsOutputDirectory);

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://localhost:{port}");

        builder.Services.AddHostedService<SingleInstanceService>();
        builder.Services.AddHostedService<PdfkitRegistrationService>();
        builder.Services.AddSingleton(new EmbeddedFontStaticFileManager(fontsOutputDirectory));
        builder.Services.AddSingleton<IEngineClientSink, SignalRClientSink>();
        // Built by a factory so the container's sink and font manager are passed in together with
        // one worker per session.
        builder.Services.AddSingleton<IDocumentService>(services => new XfaDocumentService(
            services.GetRequiredService<IEngineClientSink>(),
            services.GetRequiredService<EmbeddedFontStaticFileManager>(),
            workerPerSession: true));
        builder.Services.AddHostedService<EmbeddedFontSweeper>();
        // Hub messages up to 512 MiB (512 × 1024 × 1024 bytes) are accepted, and payloads use the
        // engine's Newtonsoft settings.
        builder.Services
            .AddSignalR(options => options.MaximumReceiveMessageSize = 512L * 1024 * 1024)
            .AddNewtonsoftJsonProtocol(options => options.PayloadSerializerSettings = EngineJson.CreateSettings());

        var app = builder.Build();
        // Needs the built app's hub context, so it runs after Build.
        LoggingService.AddSignalRLogSink(app.Services.GetRequiredService<IHubContext<XfaHub>>());
        app.UseStaticFiles(new StaticFileOptions
        {
            FileProvider = new PhysicalFileProvider(fontsOutputDirectory),
            RequestPath = "/fonts",
        });
        app.MapHub<XfaHub>(HubPath);
        app.Run();
    }
}
