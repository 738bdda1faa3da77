using System;
using System.IO;
using weldaVo.Utilities;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Starts the background agent (iwAgentBackground.exe beside this assembly) when it is not
    /// running yet, so sign-ins of any host keep its token cache warm.
    /// </summary>
    internal static class WAgentStarter
    {
        internal const string AGENT_PROCESS = "iwAgentBackground";

        internal static void StartIfNotRunning()
        {
            try
            {
                var running = IWorkProcess.GetProcessByName(AGENT_PROCESS);
                if (running != null && running.Length > 0)
                    return;

                string folder = Path.GetDirectoryName(typeof(WAgentStarter).Assembly.Location);
                string exe = Path.Combine(folder, AGENT_PROCESS + ".exe");
                if (!File.Exists(exe))
                {
                    Logger.Debug("background agent not installed: " + exe, nameof(StartIfNotRunning));
                    return;
                }

                Logger.LogMessage("starting background agent " + exe, nameof(StartIfNotRunning));
                IWorkProcess.Start(exe);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("failed to start background agent: " + ex.Message, nameof(StartIfNotRunning));
            }
        }
    }
}
