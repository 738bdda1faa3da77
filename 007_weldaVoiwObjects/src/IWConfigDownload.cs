/*
 * Contract for an asynchronous configuration download, run for a client process with an
 * administrative download cookie.
 */
using System.Threading.Tasks;

namespace weldaVo.iwObjects
{
    public interface IWConfigDownload
    {
        bool IgnoreTimeThreshold { get; set; }

        Task DownloadAsync(int clientProcId, WAdministrativeDownloadCookie cookie);
    }
}
