/*
 * Groups the agents of one connector. Each agent is built on first access through that agent
 * type's CreateInstance and then reused, so all agents of one agency send their requests through
 * the same connector. A static factory turns a client into an agency over a V2 connector. Dispose
 * releases only the agents that were actually built.
 */
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The agents of one server connection, each made on first use from its CreateInstance over the
    /// same connector.
    /// </summary>
    public class WRestAgency : IWRestAgency
    {
        /// <summary>
        /// Each of these stays null until its property is first read.
        /// </summary>
        private IWRestDocumentAgent _documentAgent;
        private IWRestFolderAgent _folderAgent;
        private IWRestWorkspaceAgent _workspaceAgent;
        private IWRestUserAgent _userAgent;
        private IWRestSettingAgent _settingAgent;
        private IWRestEmailAgent _emailAgent;
        private IWRestFileAgent _fileAgent;
        private IWRestAnalyticsAgent _analyticsAgent;
        private IWRestFormAgent _formAgent;
        private IWRestSearchAgent _searchAgent;
        private IWRestMiscAgent _miscAgent;
        private IWRestGroupAgent _groupAgent;
        private IWRestTrusteeAgent _trusteeAgent;
        private IWRestSecurityPolicyAgent _securityPolicyAgent;

        /// <summary>
        /// Every later call builds its agency through whatever function is assigned here; the
        /// default wraps the client in a connector from WRestV2ClientConnector.CreateInstance.
        /// </summary>
        public static Func<IiClientV2, IWRestAgency> CreateInstance { get; set; } =
            client => new WRestAgency(WRestV2ClientConnector.CreateInstance(client));

        /// <summary>
        /// The agent of the local weldaVo Drive program, handed in by the host that has one.
        /// </summary>
        public static IWRestDriveAgent DriveAgent { get; set; }

        /// <summary>
        /// A null connector throws ArgumentNullException at once, since every agent getter passes
        /// Connector on.
        /// </summary>
        public WRestAgency(IWRestConnector connector)
        {
            Connector = connector ?? throw new ArgumentNullException(nameof(connector));
        }

        public IWRestConnector Connector { get; }

        public bool AutoRetry { get; set; }

        /// <summary>
        /// ??= creates the agent on the first read and returns the stored one on every later read;
        /// the same pattern repeats for each agent below.
        /// </summary>
        public IWRestDocumentAgent DocumentAgent => _documentAgent ??= WRestDocumentAgent.CreateInstance(Connector);

        public IWRestFolderAgent FolderAgent => _folderAgent ??= WRestFolderAgent.CreateInstance(Connector);

        public IWRestWorkspaceAgent WorkspaceAgent => _workspaceAgent ??= WRestWorkspaceAgent.CreateInstance(Connector);

        public IWRestUserAgent UserAgent => _userAgent ??= WRestUserAgent.CreateInstance(Connector);

        public IWRestSettingAgent SettingAgent => _settingAgent ??= WRestSettingAgent.CreateInstance(Connector);

        public IWRestEmailAgent EmailAgent => _emailAgent ??= WRestEmailAgent.CreateInstance(Connector);

        public IWRestFileAgent FileAgent => _fileAgent ??= WRestFileAgent.CreateInstance(Connector);

        public IWRestAnalyticsAgent AnalyticsAgent => _analyticsAgent ??= WRestAnalyticsAgent.CreateInstance(Connector);

        public IWRestFormAgent FormAgent => _formAgent ??= WRestFormAgent.CreateInstance(Connector);

        public IWRestSearchAgent SearchAgent => _searchAgent ??= WRestSearchAgent.CreateInstance(Connector);

        public IWRestMiscAgent MiscAgent => _miscAgent ??= WRestMiscAgent.CreateInstance(Connector);

        public IWRestGroupAgent GroupAgent => _groupAgent ??= WRestGroupAgent.CreateInstance(Connector);

        public IWRestTrusteeAgent TrusteeAgent => _trusteeAgent ??= WRestTrusteeAgent.CreateInstance(Connector);

        public IWRestSecurityPolicyAgent SecurityPolicyAgent => _securityPolicyAgent ??= WRestSecurityPolicyAgent.CreateInstance(Connector);

        public void Dispose()
        {
            // Agents that were never read are still null in this array, and the null-conditional
            // call skips them; the static DriveAgent is not part of this list.
            foreach (var agent in new IDisposable[] { _documentAgent, _folderAgent, _workspaceAgent, _userAgent, _settingAgent, _emailAgent, _fileAgent,
                _analyticsAgent, _formAgent as IDisposable, _searchAgent, _miscAgent, _groupAgent, _trusteeAgent, _securityPolicyAgent })
            {
                agent?.Dispose();
            }
        }
    }
}
