using System;
using System.Collections.Generic;
using System.Diagnostics;
using weldaVo.IWInterfaces;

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

        private IWLink(IEnumerable<string> parts)
        {
            _parts.AddRange(parts);
        }

        /// <summary>
        /// The link in the text ("iwl:..." or "!iwl:..."); null when the text holds none.
        /// </summary>
        public static IWLink FromIWL(string iwl)
        {
            int start = iwl?.IndexOf("iwl:", StringComparison.OrdinalIgnoreCase) ?? -1;
            if (start < 0 || iwl.Length == start + 4)
            {
                return null;
            }

            return new IWLink(iwl.Substring(start + 4).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// The link to a document version: dms=server&amp;lib=database&amp;num=number&amp;ver=version.
        /// </summary>
        public static IWLink FromDocument(IWDocument doc)
        {
            if (doc == null || string.IsNullOrEmpty(doc.Database) || doc.DocNum <= 0)
            {
                return null;
            }

            var link = new IWLink(doc.Server?.Display_name ?? doc.ServerName);
            link._parts.Add("lib=" + doc.Database);
            link._parts.Add("num=" + doc.DocNum);
            link._parts.Add("ver=" + doc.VersionNumber);
            return link;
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
