/*
 * Runs subclass downloads from ExecuteDownload on a pool thread via DownloadAsync, with a named
 * semaphore keeping one run at a time across processes sharing MutexName; TimeToDownload lets a
 * subclass skip runs inside its hour threshold.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  public abstract class WAdministrativeDownload
  {
    private readonly int hoursToDownload;

    protected WAdministrativeDownload(int hoursToDownload)
    {
      this.hoursToDownload = hoursToDownload;
      IgnoreTimeThreshold = false;
    }

    protected abstract string MutexName { get; }

    public bool IgnoreTimeThreshold { get; set; }

    public abstract void ExecuteDownload(int clientProcId, WAdministrativeDownloadCookie cookie);

    protected  bool TimeToDownload(DateTime timeLastDownloaded)
    {
      if (IgnoreTimeThreshold)
        return true;
      
      // With hoursToDownload 24, a last download 25 hours ago gives 25 > 24, true; exactly 24
      // hours gives false.
      return ( (DateTime.Now - timeLastDownloaded).TotalHours > hoursToDownload);
    }
    
    public async Task DownloadAsync(int clientProcId, WAdministrativeDownloadCookie cookie)
    {
      await Task.Run(() => BlockedDownload(clientProcId, cookie));
    }

    private void BlockedDownload(int clientProcId, WAdministrativeDownloadCookie cookie)
    {
      using (Semaphore semaphore = new Semaphore(1, 1, MutexName))
	    {
        // Tries without waiting, then waits up to 60 seconds; if both fail the download is skipped
        // silently. Exceptions from ExecuteDownload are logged, so Release still runs.
        if (semaphore.WaitOne(0) || semaphore.WaitOne(60000))
        {
          try
          {
            ExecuteDownload(clientProcId, cookie);
          }
          catch (Exception e)
          {
            Log.PublishException(ExceptionType.Local, e, string.Format("{0}::{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, System.Reflection.MethodBase.GetCurrentMethod().Name));
          }
          semaphore.Release();
        }
	    }
    }
  }
  
  public class WAdministrativeDownloadCookie
  {
    public IWWeldaVoServer Server { get; set; }
    public string DestinationFolder { get; set; }
  }
}
