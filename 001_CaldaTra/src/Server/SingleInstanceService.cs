using Microsoft.Extensions.Hosting;
using System.Diagnostics;

namespace CaldaTra.Server;

/// <summary>
/// Hosted service that ends the process when another process with the same name is already running.
/// </summary>
public class SingleInstanceService : IHostedService
{
    public Task StartAsync(CancellationToken cancellationToken)
    {
        CheckAndExitIfAlreadyRunning();
        return Task.CompletedTask;
    }

    private void CheckAndExitIfAlreadyRunning()
    {
        var currentProcess = Process.GetCurrentProcess();
        // The list includes this process itself, so more than one entry means another copy exists;
        // any unrelated process sharing the name also counts.
        var runningProcess = Process.GetProcessesByName(currentProcess.ProcessName);
        
        if (runningProcess.Length > 1)
        {
            Console.WriteLine("Another instance is already running. Exiting...");
            // Exit code 0 is used so that a second launch ends quietly rather than being reported
            // as a failure.
            // Exit on a separate thread so host startup can complete and the shutdown it waits for can finish.
            Task.Run(() => Environment.Exit(0));
        }
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        return Task.CompletedTask;
    }
}
