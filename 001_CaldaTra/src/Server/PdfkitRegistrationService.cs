/*
 * Hosted service that calls PdfKitLicense.EnsureRegistered once at host startup and does nothing
 * on stop.
 */
using CaldaTra.Engine;
namespace CaldaTra.Server { 
    public class PdfkitRegistrationService : Microsoft.Extensions.Hosting.IHostedService
    {
        public System.Threading.Tasks.Task StartAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Called synchronously, so registration has finished before StartAsync returns its
            // completed task.
            PdfKitLicense.EnsureRegistered();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task StopAsync(System.Threading.CancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

}
