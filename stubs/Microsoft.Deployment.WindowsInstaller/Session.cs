// Stand-in for the Windows Installer session (msi.dll): the properties live in memory, the log and
// the messages go to lists that the host reads, and the host plays the user interface.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class Session
    {
        private readonly Dictionary<string, string> m_properties;

        public Session(IDictionary<string, string> properties)
        {
            m_properties = new Dictionary<string, string>(properties);
        }

        /// <summary>
        /// The properties as they stand now.
        /// </summary>
        public IDictionary<string, string> Properties => m_properties;

        public List<string> LogLines { get; } = new List<string>();

        /// <summary>
        /// Answers the messages as the installer's user interface would; none is an installation without UI.
        /// </summary>
        public Func<InstallMessage, Record, MessageResult> UserInterface { get; set; } = (type, record) => MessageResult.None;

        /// <summary>
        /// An unset property reads as an empty string, as in the installer.
        /// </summary>
        public string this[string property]
        {
            get { return m_properties.TryGetValue(property, out string value) ? value : ""; }
            set { m_properties[property] = value; }
        }

        /// <summary>
        /// The "CustomActionData" property of a deferred action, as key=value pairs split at ';'.
        /// </summary>
        public CustomActionData CustomActionData => new CustomActionData(this["CustomActionData"]);

        public void Log(string msg)
        {
            LogLines.Add(msg);
        }

        public MessageResult Message(InstallMessage messageType, Record record)
        {
            MessageResult result = UserInterface(messageType, record);
            LogLines.Add("Message " + messageType + ": " + record + " -> " + result);
            return result;
        }
    }
}
