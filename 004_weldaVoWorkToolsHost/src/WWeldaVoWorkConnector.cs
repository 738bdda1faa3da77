using System;
using System.Text.RegularExpressions;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Utilities;
using Com.weldaVo.iwCommandUtilities;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// Provide access to the weldaVo Work desktop
    /// </summary>
    public class WWeldaVoWorkConnector : IWWeldaVoWorkConnector
    {
        protected IWHostSession2 Session { get; set; }

        public WWeldaVoWorkConnector(IWHostSession2 session)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            Session = session;
        }

        /// <summary>
        /// Open a document in weldaVo Work Desktop application using an IWL to the document
        /// </summary>
        /// <param name="link">weldaVo Link file</param>
        public void OpenDocumentFromLink(string link)
        {
            // A null link throws a NullReferenceException from Trim before the argument check
            // below is reached.
            LaunchWorkCommand(link.Trim(), "WShellFileOpenCmd");
        }

        /// <summary>
        /// Open a document in protected mode in weldaVo Work Desktop application using an IWL to the document
        /// </summary>
        /// <param name="link">weldaVo Link file</param>
        public void OpenDocumentProtectedFromLink(string link)
        {
            LaunchWorkCommand(link.Trim(), "WProtectedFileOpenCmd");
        }

        /// <summary>
        /// Open a document in readonly mode in weldaVo Work Desktop application using an IWL to the document
        /// </summary>
        /// <param name="link">weldaVo Link file</param>
        public void OpenDocumentReadonlyFromLink(string link)
        {
            LaunchWorkCommand(link.Trim(), "WFileOpenReadonlyCmd");
        }

        /// <summary>
        /// Save and sync document in weldaVo Work Desktop application using the portal location of the document
        /// </summary>
        /// <param name="fileName"></param>
        public void SavenSyncFromFile(string fileName)
        {
            LaunchWorkCommandFromFile(fileName.Trim(), "WFileSavenSyncCmd");
        }

        private static bool IsIWLHandlerInstalled()
        {
            // The default value of the iwl protocol handler key is read; a missing key means the
            // handler is not installed.
            var regKey = @"iwl\shell\open\command";
            string iwlHandler = string.Empty;
            using (var key = IWorkRegistry.ClassesRoot().OpenSubKey(regKey, false))
            {
                if (key != null)
                    iwlHandler = key.GetValue("", "") as string;
            }

            if (string.IsNullOrWhiteSpace(iwlHandler))
                return false;

            // <Path>\iwl.exe "%IWL_COMMAND%" "%1"
            Match m = Regex.Match(iwlHandler, "\"(.+?)\" ", RegexOptions.None, TimeSpan.FromSeconds(2));
            if (!m.Success)
                return false;

            string iwl = m.Groups[1].ToString();
            if (!IWorkFile.Exists(iwl))
                return false;

            // Both the handler executable and iwcommands.dll in its folder must exist for the
            // desktop commands to run.
            string wcmd = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(iwl), "iwcommands.dll");
            if (!IWorkFile.Exists(wcmd ))
                return false;

            return true;
        }

        private void LaunchWorkCommand(string link, string cmd)
        {
            if (String.IsNullOrEmpty(link))
                throw new ArgumentNullException("link");

            IWLink l = IWLink.FromIWL(link);
            // If the link cannot be parsed, nothing is launched and no error is raised.
            l?.AppendVerb(cmd)?.Start();
        }


        private void LaunchWorkCommandFromFile(string fileName, string cmd)
        {
            if (String.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            // Get the IWL if it exists
            IWDocument wDoc = WDocProfileManager.GetWDocumentFromPath(fileName);
            if (wDoc == null)
                throw new ArgumentNullException(nameof(wDoc));

            // A stored IWL is preferred; the link is built from the document profile only when
            // there is none.
            if (!String.IsNullOrEmpty(wDoc.IWL))
            {
                LaunchWorkCommand(wDoc.IWL, cmd);
                return;
            }

            // No IWL, use doc profile
            IWLink l = IWLink.FromDocument(wDoc);
            l?.AppendVerb(cmd)?.Start();
        }

        /// <summary>
        /// A delegate to create an weldaVo Work Desktop interface
        /// </summary>
        public static Func<IWHostSession2, IWWeldaVoWorkConnector> CreateInstance = (session) =>
        {
            // Returns null instead of a connector when the desktop handler is missing, so callers
            // must check the result.
            if (!IsIWLHandlerInstalled())
                return null;

            return new WWeldaVoWorkConnector(session);
        };

    }
}
