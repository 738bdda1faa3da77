using Microsoft.Extensions.Hosting;
using Serilog;

namespace CaldaTra.Server;

/// <summary>
/// Background service that periodically cleans up orphaned embedded font directories
/// that were left behind when browsers or servers disconnected without proper cleanup.
/// </summary>
public sealed class EmbeddedFontSweeper : BackgroundService
{
    /// <summary>
    /// Comes from the constructor and is used only for sweeping.
    /// </summary>
    private readonly EmbeddedFontStaticFileManager _mgr;
    private readonly IDocumentService _documentService;

    /// <summary>
    /// Initializes a new instance of the <see cref="EmbeddedFontSweeper"/> class.
    /// </summary>
    /// <param name="mgr">The embedded font static file manager.</param>
    /// <param name="documentService">The document service to check for live connections.</param>
    public EmbeddedFontSweeper(EmbeddedFontStaticFileManager mgr, IDocumentService documentService)
    {
        _mgr = mgr;
        _documentService = documentService;
    }

    /// <summary>
    /// Executes the background service, periodically sweeping for orphaned font directories.
    /// </summary>
    /// <param name="stoppingToken">Token that signals when the service should stop.</param>
    /// <returns>A task that represents the background operation.</returns>
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        Log.Information("EmbeddedFontSweeper background service started");

        // The delay comes first in each pass, so no sweep runs until five minutes after startup,
        // and a stop request during the wait ends the loop through the cancellation catch.
        while (!stoppingToken.IsCancellationRequested)
        {
            try
            {
                // Wait 5 minutes between sweeps
                await Task.Delay(TimeSpan.FromMinutes(5), stoppingToken);

                // Get live connection IDs and sweep orphaned directories
                var liveIds = _documentService.LiveConnectionIds;
                // Any font directory whose connection ID is absent from this snapshot is treated
                // as orphaned, so a connection opened after the snapshot is only safe if its
                // directory does not exist yet.
                _mgr.SweepOrphans(liveIds);

                Log.Debug("EmbeddedFontSweeper cleaned up orphaned font directories");
            }
            catch (OperationCanceledException)
            {
                // Expected when shutting down
                break;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and the loop goes on, so one failed sweep never
                // stops later sweeps.
                Log.Warning(ex, "EmbeddedFontSweeper encountered an error during sweep");
                // Continue running despite the error
            }
        }

        Log.Information("EmbeddedFontSweeper background service stopped");
    }
}
