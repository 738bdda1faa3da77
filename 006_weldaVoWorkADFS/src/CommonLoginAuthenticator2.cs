/*
 * Exposes a COM-visible authenticator that host applications call to get an access token, log an
 * application out, or run a silent login. Each public entry point rejects the call if the instance
 * is busy or if AppCookie does not match the restored string. It then clears the result
 * properties, stores the registered client and extension IDs, and resolves the caller's process
 * name from ClientProcId before handing work to a login agent. The token path gets a refresh
 * token, reuses a cached access token or requests a new one, fills the user and REST properties
 * through GetRestApiInfo, and optionally encrypts the token. Static fields shared by every
 * instance in the process remember the last caller, so that calls repeated within one second can
 * be detected.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Win32;

using weldaVo.iwObjects;
using weldaVo.Utilities;

using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

using System;
using System.Reflection.Emit;
using System.Xml.Schema;

namespace weldaVo.Work.ADFS
{
	[ComVisible(true)]
	[Guid("60D7703B-F996-4C75-81BD-6FC8AFF60026")]
	[ProgId("welriLor.CommonLoginAuthenticator2")]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class CommonLoginAuthenticator2 : CommonLoginAuthBase, ICommonLoginAuthenticator2
    {
		// unique IDs issued to the integrations for each supported host process
		private static Dictionary<string, (string, bool)> _processMap = new Dictionary<string, (string, bool)>
		{
			// Keys are lowercase process names, matched after ToLower in IsPrimaryApplication.
			// Item1 is the ID issued for that host and Item2 marks the primary application;
			// several names share one ID, and only one name per ID is marked primary.
			["outlook"] = ("b14537c6-faa4-4709-bf8d-adab8048bd7d", true),
			["iwwcs"] = ("b14537c6-faa4-4709-bf8d-adab8048bd7d", false),
            ["imanpreviewhandler"] = ("b14537c6-faa4-4709-bf8d-adab8048bd7d", false),

			["winword"] = ("3321396a-2066-4742-b9b1-3f1d4513cf8b", true),
			["excel"] = ("0a8c86bc-5c96-40d7-9165-b2ed544db339", true),
			["powerpnt"] = ("9f43a546-f435-446e-9f0d-c0c6df945952", true),
			["visio"] = ("e90e56bc-7ef9-4604-b02e-8c0c26fc90fe", true),

			["iwlnrl"] = ("59f77622-cd00-4cac-ae09-e8b83d94de89", true),
            ["iwagentbackground"] = ("59f77622-cd00-4cac-ae09-e8b83d94de89", false),
            ["iwlbackground"] = ("59f77622-cd00-4cac-ae09-e8b83d94de89", false),

            ["acrord32"] = ("0cd8fe2d-ebcf-4a17-9b4d-2e096faa7493", true),
            ["acrobat"] = ("4c849377-7c4b-4495-a69a-85ed392d31e2", true),

            ["winproj"] = ("08c02db8-18b9-4569-8aab-d915afd3d8cb", true),

            ["go_drive"] = ("fa7c6309-1130-4155-b833-1065e178fd28", true),
            ["python"] = ("fa7c6309-1130-4155-b833-1065e178fd28", false),
            ["weldavo_drive"] = ("fa7c6309-1130-4155-b833-1065e178fd28", false),
        };

		// used to detect repeated auth calls by the same process
		private static int _recentProcessId = -1;
		private static string _recentHostUri = string.Empty;
		/// <summary>
		/// Starting at MinValue makes the first call's time difference huge, so it can never count
		/// as a repeat.
		/// </summary>
		private static DateTime _recentTimestamp = DateTime.MinValue;

		/// <summary>
		/// Both IDs are overwritten by each entry point before an agent is used, and
		/// GetAutoLoginAgent pushes them into the agent on every call.
		/// </summary>
		private string RegisteredClientID { get; set; }
		private string RegisteredExtensionID { get; set; }

		// set by the caller to indicate a trusted process
		public string AppCookie { private get; set; }
		// caller's process ID, used to identify application name
		public long ClientProcId { private get; set; }

		public string HostUri
        {
            get { return _hostUri; }
            set
            {
                // Values that are not well-formed absolute URIs are ignored, leaving the previous
                // value. Accepted values lose trailing slashes and are lowercased, so spellings
                // that differ only in case or a final slash compare equal in IsRepeatingCall.
                if (Uri.IsWellFormedUriString(value, UriKind.Absolute))
                    _hostUri = value.TrimEnd('/').ToLowerInvariant();
            }
        }

        public bool IsBusy
        {
            get; private set;
        }

        public string LastError
        {
            get; private set;
        }

        public long LastErrorCode
        {
            get; private set;
        }

        public CommonLoginTypes LoginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }

        public string Reserved
        {
            set { _reserved = value; }
        }

        public string CustomerRestEndPoint
        {
            get; private set;
        }

        public string RestApiBaseUri
        {
            get; private set;
        }

        // derived from RestApiBaseUri
        public string RestHostUrl
        {
            // Computed on each read, so it is empty-derived after ResetReturnValues until
            // GetRestApiInfo succeeds.
            get { return UrlUtil.GetHostUrl(RestApiBaseUri); }
        }

        public string UserId
        {
            get; private set;
        }

        public string UserName
        {
            get; private set;
        }

        public string PreferredLibrary
        {
            get; private set;
        }

        public string UserEmail
        {
            get; private set;
        }

        public bool SilentLoginOnly
        {
            // Write-only flag; GetAutoLoginAgent copies it onto the agent on every token request.
            set { _silentLogin = value; }
        }

        // used to encrypt the returned access token
        public string PublicKey { private get; set; }

        public string AppBaseUri
        {
            get; private set;
        }

        public bool LoginCancelled
        {
            get; private set;
        }

        public string RestApiVersion
        {
            get; private set;
        }

        public string RestApiJsonData
        {
            get; private set;
        }

        public string RestUserMeJsonData
        {
            get;
            private set;
        }

        /// <summary>
        /// The flag gates analytics tracking in RequestAccessToken and is passed to the REST info
        /// lookup in GetRestApiInfo.
        /// </summary>
        public void SetEnableAnalytics(bool value)
        {
            _enableAnalytics = value;
        }

        #region Local functions

        /// <summary>
        /// Lookup is case-insensitive through ToLower, and names absent from the map return false.
        /// A null name throws before the lookup.
        /// </summary>
        public static bool IsPrimaryApplication(string processName)
		{
			string proc = processName.ToLower();
			if (!_processMap.TryGetValue(proc, out var itemVal))
				return false;
			return itemVal.Item2;
		}
		/// <summary>
		/// Only the "iwlnrl" process, compared case-insensitively, may be served a cached access
		/// token by SelectAccessToken.
		/// </summary>
		public static bool IsAccessTokenCachingAllowed(string processName)
		{
			return processName.ToLower() == "iwlnrl";
		}

		/// <summary>
		/// Returns true only when the process ID and host match the previous call and less than one
		/// second has passed. The recorded values are replaced on every call, so a chain of calls
		/// each under a second apart keeps returning true.
		/// </summary>
		private static bool IsRepeatingCall(int processId, string hostUri)
		{
			bool result = false;
			DateTime timestamp = IWorkDateTime.Now();
			if (Equals(_recentProcessId, processId) &&
				string.Equals(_recentHostUri, hostUri) &&
				(timestamp - _recentTimestamp) < TimeSpan.FromSeconds(1))
            {
				result = true;
            }
			_recentProcessId = processId;
			_recentHostUri = hostUri;
			_recentTimestamp = timestamp;
			return result;
		}
		#endregion

		/// <summary>
		/// Shortens IDs for logging: a 36-character GUID becomes its first 8 characters plus
		/// "-...". Null, empty or strings of 8 or fewer characters yield an empty string.
		/// </summary>
		internal static string FormatGuid(string guidString)
        {
			if (!string.IsNullOrEmpty(guidString) && guidString.Length > 8)
				return guidString.Substring(0, 8) + "-...";
			return string.Empty;
		}
		public CommonLoginAuthenticator2()
		{
			HostUri = string.Empty;
			IsBusy = false;
			LoginType = CommonLoginTypes.Undefined;
		}

		/// <summary>
		/// With both IDs null the client-ID check passes, and SelectAccessToken skips the cache
		/// because no extension ID is set.
		/// </summary>
		public string Execute()
		{
			return ExecuteStringString(null, null);
		}

		public string ExecuteString(string registeredClientID)
		{
			return ExecuteStringString(registeredClientID, null);
		}

		/// <summary>
		/// Returns the access token, which is encrypted when PublicKey is set. It returns null on a
		/// rejected call and an empty string when the agent fails; the failure reason is left in
		/// LastErrorCode and LastError.
		/// </summary>
		public string ExecuteStringString(string registeredClientID, string registeredExtensionID)
		{
			string accessToken;
			string accessTokenName = "refresh token";

			// The busy and cookie checks come before ResetReturnValues, so a rejected call leaves
			// the previous call's results readable.
			if (IsBusy)
			{
				LastErrorCode = 1;
				Logger.LogMessage("authenticator is busy");
				return null;
			}

			if (AppCookie != weldaVo.Utilities.MiscUtility.RestoreString("1E796C26DFB913F98604F3937ACFF1BA"))
            {
				LastErrorCode = 1;
				Logger.LogMessage("caller is not supported");
				return null;
			}
			ResetReturnValues();

			// An extension ID needs a client ID, but a client ID alone is accepted.
			if (!string.IsNullOrWhiteSpace(registeredExtensionID) && string.IsNullOrWhiteSpace(registeredClientID))
			{
				LastErrorCode = 1;
				Logger.LogMessage("registerd client ID is required");
				return null;
			}
			RegisteredClientID = registeredClientID;
			RegisteredExtensionID = registeredExtensionID;

			// Starts empty so the length log at the end works when no token is obtained.
			accessToken = "";
			try
			{
				// Setting IsBusy inside the try lets the finally block clear it on every exit
				// path.
				IsBusy = true;
				WAgentStarter.StartIfNotRunning();

				// ClientProcId is narrowed to int for the process lookup; the resulting name
				// decides caching in IsAccessTokenCachingAllowed and is passed to the agent.
				ClientProcName = IWorkProcess.GetProcessById((int)ClientProcId)?.ProcessName;
				if (string.IsNullOrEmpty(ClientProcName))
				{
					LastErrorCode = 1;
					Logger.LogMessage("cannot identify caller process");
					IsBusy = false;
					return null;
				}
				int currentPid = IWorkProcess.GetCurrentProcess().Id;
				string registeredClientIDFmt = FormatGuid(RegisteredClientID);
				string registeredExtensionIDFmt = FormatGuid(RegisteredExtensionID);
				Logger.LogMessage($"[{currentPid}] auth request from proc {ClientProcName} <{ClientProcId}>, login: {LoginType}, client_id: {registeredClientIDFmt}, extension_id: {registeredExtensionIDFmt}, host: {HostUri}");
				// The agent is kept in LoginAgent and reused, so ResetStatus clears its status
				// from the previous call.
				WLoginAgentBase agent = GetAutoLoginAgent();
				agent.ResetStatus();

				// A call repeated within one second, or from a process not allowed to cache,
				// always gets a fresh token. For example, "iwlnrl" with an extension ID first
				// tries the cache; the same process and host again within a second bypass it. An
				// empty cache result falls back to a request.
				if (agent.GetRefreshToken())
				{
					if (IsRepeatingCall((int)ClientProcId, HostUri))
					{
						accessToken = RequestAccessToken(agent);
					}
					else if (!IsAccessTokenCachingAllowed(ClientProcName))
					{
						accessToken = RequestAccessToken(agent);
					}
					else
					{
						accessToken = SelectAccessToken(agent);
						if (string.IsNullOrEmpty(accessToken))
						{
							accessToken = RequestAccessToken(agent);
						}
					}
				}
				else
				{
					LastErrorCode = agent.LastErrorCode;
					LastError = agent.LastError;
					string message = $"Failed to get {accessTokenName}, error code: {LastErrorCode}";
					Logger.LogMessage(message);
					WProdCloudLog.Error(message);
				}

				// Copied whether or not a token was obtained, but skipped when an exception is
				// thrown.
				LoginCancelled = agent.LoginCancelled;
			}
			catch (Exception ex)
			{
				// After an exception the method still returns accessToken, which is normally still
				// empty here.
				LastErrorCode = 1;
				LastError = ex.Message;
				string message = $"Authentication2 has failed: {ex.Message} - {ex.StackTrace}";
				Logger.LogMessage(message);
				WProdCloudLog.Error(message);
			}
			finally
			{
				IsBusy = false;
			}
			// Only the length is logged, keeping the token out of the log.
			Logger.LogMessage($"Returning the access token with length {accessToken.Length}");
			return accessToken;
		}

		/// <summary>
		/// The cache is keyed by the extension ID; without it the method returns null and the
		/// caller requests a token instead. A cached token still passes through GetRestApiInfo,
		/// which empties it on failure and so forces a fresh request.
		/// </summary>
		private string SelectAccessToken(WLoginAgentBase agent)
		{
			if (string.IsNullOrEmpty(RegisteredExtensionID))
			{
				Logger.Debug($"Skipping the access token cache lookup for missing key");
				return null;
			}
			var accessToken = agent.GetExistingAccessToken(RegisteredExtensionID);
			if (!string.IsNullOrEmpty(accessToken))
			{
				GetRestApiInfo(ref accessToken);

				if (!string.IsNullOrEmpty(PublicKey))
				{
					accessToken = EncryptToken(accessToken, PublicKey);
				}
			}
			return accessToken;
		}
		/// <summary>
		/// Asks the agent for an app token for the caller's process. If the refresh token has
		/// expired, it clears the stored refresh token for HostUri, obtains a new one and retries
		/// once. Every outcome then flows through REST info, encryption and analytics.
		/// </summary>
		private string RequestAccessToken(WLoginAgentBase agent)
		{
			Logger.LogMessage($"Requesting the access token using REST");

			// The agent's actual login type replaces the requested one;
			// ShouldCheckServerCompatibility and analytics read it afterwards.
			LoginType = agent.LoginType;
			string accessToken;
			DateTime expireTime;
			bool HasRefreshTokenExpired;
			accessToken = agent.GetAppToken(ClientProcName, out expireTime, out HasRefreshTokenExpired);
			// Recorded even when no token came back.
			TokenExpiry = expireTime;
			if (HasRefreshTokenExpired)
			{
				Logger.LogMessage($"Current refresh token revoked");
				// Blanked first so a failed retry path still returns an empty token.
				accessToken = string.Empty;
				RefreshToken.Reset(HostUri);
				if (agent.GetRefreshToken())
				{
					LoginType = agent.LoginType;
					accessToken = agent.GetAppToken(ClientProcName, out expireTime, out HasRefreshTokenExpired);
					TokenExpiry = expireTime;
					if (string.IsNullOrEmpty(accessToken))
					{
						LastErrorCode = agent.LastErrorCode;
						LastError = agent.LastError;
						string message = $"Failed to get app token, error code: {LastErrorCode}";
						Logger.LogMessage(message);
						WProdCloudLog.Error(message);
					}
				}
				else
				{
					LastErrorCode = agent.LastErrorCode;
					LastError = agent.LastError;
					string accessTokenName = "refresh token";
					string message = $"Failed to get {accessTokenName}, error code: {LastErrorCode}";
					Logger.LogMessage(message);
					WProdCloudLog.Error(message);
				}
			}
			else if (string.IsNullOrEmpty(accessToken))
			{
				LastErrorCode = agent.LastErrorCode;
				LastError = agent.LastError;
				string message = $"Failed to get app token, error code: {LastErrorCode}";
				Logger.LogMessage(message);
				WProdCloudLog.Error(message);
			}

			// No-op for an empty token; on REST failure it empties the token and clears the stored
			// refresh token.
			GetRestApiInfo(ref accessToken);

			// Encryption happens after GetRestApiInfo because that lookup needs the plain token.
			if (!string.IsNullOrEmpty(PublicKey))
			{
				accessToken = EncryptToken(accessToken, PublicKey);
			}

			// Runs only for a non-empty token with analytics enabled; the returned task is not
			// awaited here.
			if (!string.IsNullOrEmpty(accessToken) && _enableAnalytics)
			{
				WLoginSegmentAnalytics.Instance.TrackAppLoginAsync(
					RestHostUrl, ClientProcName, RestUserMeJsonData, RestApiJsonData, LoginType);
			}
			return accessToken;
		}

		/// <summary>
		/// The agent is built once per instance with the current login type, IDs, host and process
		/// name. Later calls reuse it and refresh only the silent flag, timeout and registered IDs.
		/// </summary>
		private WLoginAgentBase GetAutoLoginAgent()
		{
			WLoginAgentBase agent = LoginAgent;
			if (agent == null)
			{
				agent = WLoginAgentFactory.CreateAutoAgentWithIDs(_loginType, RegisteredClientID, RegisteredExtensionID);
				agent.HostUri = _hostUri;
				agent.ClientProcName = ClientProcName;
				LoginAgent = agent;
			}
			agent.SilentLogin = _silentLogin;
			agent.TimeOut = TimeOut;
			(agent as IWRegisteredAgent)?.UpdateRegisteredIDs(RegisteredClientID, RegisteredExtensionID);

			return agent;
		}

		/// <summary>
		/// Clears only the result properties; LoginType and TokenExpiry are left as they were.
		/// </summary>
		private void ResetReturnValues()
		{
			LastErrorCode = 0;
			LastError = string.Empty;
			LoginCancelled = false;

			UserId = string.Empty;
			UserName = string.Empty;
			RestApiBaseUri = string.Empty;
			CustomerRestEndPoint = string.Empty;
			PreferredLibrary = string.Empty;
			RestApiVersion = string.Empty;
			AppBaseUri = string.Empty;

			UserEmail = string.Empty;
			RestApiJsonData = string.Empty;
			RestUserMeJsonData = string.Empty;
		}

		/// <summary>
		/// Takes the token by reference so a failure can blank it for the caller. On success it
		/// copies the user and REST endpoint details from the server response into this object's
		/// properties.
		/// </summary>
		private void GetRestApiInfo(ref string appToken)
		{
			if (string.IsNullOrEmpty(appToken))
				return;

			RefreshToken refreshToken = new RefreshToken(HostUri);
			bool checkCompatibility = ShouldCheckServerCompatibility();
			if (!refreshToken.GetRestApiInfo(appToken, _enableAnalytics, checkCompatibility))
			{
				LastErrorCode = refreshToken.LastReturnCode;
				LastError = refreshToken.LastRequestResponse;
				string message = $"Failed to get REST API info, " +
					$"error code: {LastErrorCode}, description: {LastError}";
				Logger.LogMessage(message);
				WProdCloudLog.Error(message);

				// The stored refresh token for the host is discarded so the next request has to
				// obtain a new one.
				RefreshToken.Reset(HostUri);
				appToken = string.Empty;
				return;
			}

			RestApiBaseUri = refreshToken.RestApiBaseUri;
			CustomerRestEndPoint = refreshToken.CustomerRestEndPoint;
			UserId = refreshToken.UserId;
			PreferredLibrary = refreshToken.PreferredLibrary;
			UserEmail = refreshToken.UserEmail;
			AppBaseUri = refreshToken.AppBaseUri;
			RestApiVersion = refreshToken.RestApiVersion;
			RestApiJsonData = refreshToken.RestApiJsonData;
			RestUserMeJsonData = refreshToken.RestUserMeJsonData;
			UserName = refreshToken.UserName;

			Logger.Debug($"RestApiBaseUri: {RestApiBaseUri}, CustomerRestEndPoint: {CustomerRestEndPoint}, RestApiVersion: {RestApiVersion}");
		}

		/// <summary>
		/// OAuth2 logins never check. Otherwise the per-user registry value decides, and a missing
		/// key or value defaults to 1, which means check; any other stored number disables it.
		/// </summary>
		private bool ShouldCheckServerCompatibility()
		{
			if (LoginType == CommonLoginTypes.OAuth2)
				return false;

			int checkValue = 1;
			using (var key = IWorkRegistry.CurrentUser().OpenSubKey(@"Software\weldaVo\Work\10.0\ADFS\Automation"))
			{
				if (key is not null)
				{
                    checkValue = (int)key.GetValue("CheckServerCompatibility", 1);
                }
			}

			return checkValue == 1;
		}

		#region Sync or async methods

		/// <summary>
		/// Applies the same busy, cookie and ID checks as ExecuteStringString and also requires an
		/// app token. It removes the cached token for the extension ID and then starts the agent's
		/// logout; the method itself returns void.
		/// </summary>
		public void LogoutApplicationAsync(string registeredClientID, string registeredExtensionID, string appToken)
		{
			if (IsBusy)
			{
				LastErrorCode = 1;
				Logger.LogMessage("authenticator is busy");
				return;
			}

			if (AppCookie != weldaVo.Utilities.MiscUtility.RestoreString("1E796C26DFB913F98604F3937ACFF1BA"))
			{
				LastErrorCode = 1;
				Logger.LogMessage("caller is not supported");
				return;
			}
			ResetReturnValues();

			if (!string.IsNullOrWhiteSpace(registeredExtensionID) && string.IsNullOrWhiteSpace(registeredClientID))
			{
				LastErrorCode = 1;
				Logger.LogMessage("registerd client ID is required");
				return;
			}
			RegisteredClientID = registeredClientID;
			RegisteredExtensionID = registeredExtensionID;

			if (string.IsNullOrWhiteSpace(appToken))
			{
				LastErrorCode = 1;
				Logger.LogMessage("app token is required");
				return;
			}

			try
			{
				IsBusy = true;
				ClientProcName = IWorkProcess.GetProcessById((int)ClientProcId)?.ProcessName;
				if (string.IsNullOrEmpty(ClientProcName))
				{
					LastErrorCode = 1;
					Logger.LogMessage("cannot identify caller process");
					IsBusy = false;
					return;
				}
				int currentPid = IWorkProcess.GetCurrentProcess().Id;
				string registeredClientIDFmt = FormatGuid(RegisteredClientID);
				string registeredExtensionIDFmt = FormatGuid(RegisteredExtensionID);
				// Only the first 8 characters of the app token are logged, or none if it is 8
				// characters or shorter.
				Logger.LogMessage($"[{currentPid}] async app logout request from proc {ClientProcName} <{ClientProcId}>, client_id: {registeredClientIDFmt}, extension_id: {registeredExtensionIDFmt}, app_token: {(appToken.Length > 8 ? appToken.Substring(0, 8) + "-..." : "")}");

				// No agent is created here, so a logout on an instance that has never run a token
				// request fails with code 1.
				WLoginAgentBase agent = LoginAgent;
				if (agent is null)
				{
					LastErrorCode = 1;
					Logger.LogMessage("null login agent object, abort");
					IsBusy = false;
					return;
				}
				agent.ResetStatus();
				(agent as IWRegisteredAgent)?.UpdateRegisteredIDs(RegisteredClientID, RegisteredExtensionID);

				agent.RemoveExistingAccessToken(RegisteredExtensionID);
				agent.LogoutAppAsync(ClientProcName, appToken);
			}
			catch (Exception ex)
			{
				LastErrorCode = 1;
				LastError = ex.Message;
				string message = $"Failed to logout from application: {ex.Message} - {ex.StackTrace}";
				Logger.LogMessage(message);
				WProdCloudLog.Error(message);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Unlike the token path, a client ID is always required. A new agent is created for each
		/// call and not stored in LoginAgent, and no token is returned; success leaves
		/// LastErrorCode at 0.
		/// </summary>
		public void SilentAuth(string registeredClientID, string registeredExtensionID)
		{
			if (IsBusy)
			{
				LastErrorCode = 1;
				Logger.LogMessage("authenticator is busy");
				return;
			}

			if (AppCookie != weldaVo.Utilities.MiscUtility.RestoreString("1E796C26DFB913F98604F3937ACFF1BA"))
			{
				LastErrorCode = 1;
				Logger.LogMessage("caller is not supported");
				return;
			}
			ResetReturnValues();

			if (string.IsNullOrWhiteSpace(registeredClientID))
			{
				LastErrorCode = 1;
				Logger.LogMessage("registerd client ID is required");
				return;
			}
			RegisteredClientID = registeredClientID;
			RegisteredExtensionID = registeredExtensionID;

			try
			{
				IsBusy = true;
				ClientProcName = IWorkProcess.GetProcessById((int)ClientProcId)?.ProcessName;
				if (string.IsNullOrEmpty(ClientProcName))
				{
					LastErrorCode = 1;
					Logger.LogMessage("cannot identify caller process");
					IsBusy = false;
					return;
				}
				int currentPid = IWorkProcess.GetCurrentProcess().Id;
				string registeredClientIDFmt = FormatGuid(RegisteredClientID);
				string registeredExtensionIDFmt = FormatGuid(RegisteredExtensionID);
				Logger.LogMessage($"[{currentPid}] silent auth request from proc {ClientProcName} <{ClientProcId}>, login: {LoginType}, client_id: {registeredClientIDFmt}, extension_id: {registeredExtensionIDFmt}");
				// Uses CreateAgentWithIDs rather than the auto-agent factory used by
				// GetAutoLoginAgent, and the agent's silent flag and timeout are not set here.
				WLoginAgentBase agent = WLoginAgentFactory.CreateAgentWithIDs(_loginType, RegisteredClientID, RegisteredExtensionID);
				agent.HostUri = _hostUri;
				agent.ClientProcName = ClientProcName;
				if (!agent.SilentAuth())
				{
					LastErrorCode = agent.LastErrorCode;
					LastError = agent.LastError;
					string accessTokenName = "refresh token";
					string message = $"Failed to get {accessTokenName}, error code: {LastErrorCode}";
					Logger.LogMessage(message);
					WProdCloudLog.Error(message);
				}
			}
			catch (Exception ex)
			{
				LastErrorCode = 1;
				LastError = ex.Message;
				string message = $"Silent authentication has failed: {ex.Message} - {ex.StackTrace}";
				Logger.LogMessage(message);
				WProdCloudLog.Error(message);
			}
			finally
			{
				IsBusy = false;
			}
		}
		#endregion
	}
}
