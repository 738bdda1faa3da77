using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Builds an iwl: link ("iwl:dms=server&amp;verb&amp;param...") and starts it through the iwl handler
    /// program (iwlnrl.exe) beside this assembly.
    /// </summary>
    public class IWLink
    {
        private readonly List<string> _parts = new List<string>();

        /// <summary>
        /// A link that names no server, for commands to the local client programs.
        /// </summary>
        public static IWLink Dummy => new IWLink("dummy");

        /// <summary>
        /// Starts the handler; replaceable so a host can start it its own way.
        /// </summary>
        public static Func<ProcessStartInfo, Process> Launcher { get; set; } = Process.Start;

        public IWLink(string serverName)
        {
            _parts.Add("dms=" + serverName);
        }

        public IWLink AppendVerb(string verb)
        {
            _parts.Add(verb);
            return this;
        }

        public IWLink AppendParam(string param)
        {
            _parts.Add(param);
            return this;
        }

        public string Link => "iwl:" + string.Join("&", _parts);

        public ProcessStartInfo StartInfo => new ProcessStartInfo(
            System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(IWLink).Assembly.Location) ?? string.Empty, "iwlnrl.exe"),
            "\"" + Link + "\"")
        {
            UseShellExecute = false
        };

        public Process Start()
        {
            return Launcher(StartInfo);
        }
    }
}
