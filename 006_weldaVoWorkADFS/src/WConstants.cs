/*
 * Holds string constants shared by the login code, grouped in nested static classes. The groups
 * cover OAuth2 keywords and the code challenge method, local config names, registry keys and value
 * names, REST headers, content types, operation paths and query names, analytics event and
 * property names, and markers for ADFS and SAML responses. Every member is const, so its value is
 * compiled into each place that uses it.
 */
using System;
using System.IO;
using System.Management;
using System.Security;
using System.Web;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace weldaVo.Work.ADFS
{
   static class WConstants
   {
      #region Login access internal constants

      internal static class OAUTH2
      {
         public const string KEYWORD_CODE = "code";
         public const string KEYWORD_STATE = "state";
         /// <summary>
         /// S256 names the PKCE code challenge method based on a SHA-256 hash of the verifier.
         /// </summary>
         public const string CODE_CHALLENGE_METHOD = "S256";
         public const string SCOPE_OPENID = "openid";
         /// <summary>
         /// %20 is an already URL-encoded space, so this is the scope list openid profile in
         /// encoded form. Encoding it again would turn it into openid%2520profile.
         /// </summary>
         public const string SCOPE_OPENID_PROFILE = "openid%20profile";
         public const string SCOPE_USER = "user";
      }

      internal static class Configs
      {
         /// <summary>
         /// In C# source "\\" is a single backslash, so the path is weldaVo\Work\Configs.
         /// </summary>
         public const string LOCALAPP_FOLDER = "weldaVo\\Work\\Configs";
         public const string TRANSLATION_FILENAME = "iwLoginTranslation.xml";
         public const string AUTH_COMPLETE_FILENAME = "authcomplete.html";
      }

      internal static class Registry
      {
         /// <summary>
         /// The paths carry no hive. The three keys below all nest under KEY_ADFS.
         /// </summary>
         public const string KEY_ADFS = "Software\\weldaVo\\Work\\10.0\\ADFS";
         public const string KEY_AUTOMATION = "Software\\weldaVo\\Work\\10.0\\ADFS\\Automation";
         public const string KEY_REGISTERED_SERVERS = "Software\\weldaVo\\Work\\10.0\\ADFS\\RegisteredServers";
         public const string KEY_ALLOWED_AUTHLOCATIONS = "Software\\weldaVo\\Work\\10.0\\ADFS\\AllowedAuthLocations";
         /// <summary>
         /// Matches the last segment of KEY_AUTOMATION.
         /// </summary>
         public const string SUBKEY_AUTOMATION = "Automation";
         public const string VALUE_DEBUGLOG = "DebugLog";
         public const string VALUE_SERVERWHITELIST = "ServerWhiteList";
         public const string VALUE_CHECK_SERVER_COMPATIBILITY = "CheckServerCompatibility";

         public const string VALUE_USEREMAIL = "UserEmail";
         public const string VALUE_PREFERRED_LOGINTYPE = "PreferredLoginType";

         public const string VALUE_ENABLE_AUTOMATION = "EnableAutomation";
         public const string VALUE_LOGIN_PAGE_TITLE = "LoginPageTitle";
         public const string VALUE_LOGIN_PAGE_USER_INPUT = "LoginPageUserInput";
         public const string VALUE_LOGIN_PAGE_PASSWORD_INPUT = "LoginPagePasswordInput";
         public const string VALUE_LOGIN_PAGE_SUBMIT_BUTTON = "LoginPageSubmitButton";
         public const string VALUE_LOGIN_USER_ID = "LoginUserId";
         public const string VALUE_LOGIN_PASSWORD = "LoginPassword";
         public const string VALUE_LOGIN_PAGE_EXPLICIT_REDIRECT = "ExplicitRedirect";
         public const string VALUE_LOGIN_PAGE_AUTOFILL_DELAY_IN_SECONDS = "AutoFillDelayInSeconds";
         public const string VALUE_LOGIN_BROWSER_TIMEOUT = "BrowserTimeout";
         public const string VALUE_LOGIN_SERVER_VERSION = "ServerVersion";
         public const string VALUE_LOGIN_SERVER_ISCLOUDWELDAVO = "IsCloudweldaVo";

         public const string VALUE_REVOKE_TOKEN = "RevokeToken";
         public const string VALUE_TOKEN_CACHING = "TokenCaching";
         /// <summary>
         /// Registry lookups match this exact text, TokenMachinePersisent as spelled, so changing
         /// it would stop finding values already stored under that name.
         /// </summary>
         public const string VALUE_TOKEN_MACHINE_PERSIST = "TokenMachinePersisent";

      }
      #endregion

      #region Internal Constants used in Work API

      internal static class Rest
      {
         public const string X_AUTH_TOKEN = "X-Auth-Token";
         /// <summary>
         /// The same boundary text appears inside CONTENT_TYPE_MULTIPART_FORMDATA, and the two must
         /// stay equal. A multipart body marks each part with a line made of two dashes followed by
         /// this boundary.
         /// </summary>
         public const string BOUNDARY = "----------e782bfb09c444ec0af47af8ceac32fb1";

         public const string HEADER_CONTENT_TYPE = "Content-Type";
         public const string CONTENT_TYPE_APP_JSON = "application/json; charset=utf8";
         public const string CONTENT_TYPE_MULTIPART_FORMDATA = "multipart/form-data; boundary=----------e782bfb09c444ec0af47af8ceac32fb1";
         public const string CONTENT_TYPE_FORMDATA = "application/x-www-form-urlencoded";
         public const string KEY_SET_COOKIE = "Set-Cookie";
         public const string KEY_PATH_EQ = "Path=/";

         public const string METHOD_DELETE = "DELETE";
         public const string METHOD_PATCH = "PATCH";
         public const string METHOD_POST = "POST";

         public const string OP_NETWORK_PAGE = "network.html";
         public const string OP_WELDAVOWORK_PAGE = "weldavowork.html";

         /// <summary>
         /// Operation paths carry no leading or trailing slash, for example session/logout or
         /// auth/oauth2/token.
         /// </summary>
         public const string OP_LOGOUT = "session/logout";

         public const string OP_LOGIN = "session/login";
         public const string OP_NETWORK_LOGIN = "session/network-login";
         public const string OP_KERBEROS_LOGIN = "session/kerberos-login";
         public const string OP_SAML_LOGIN = "session/saml-login";
         public const string OP_APPLICATION_LOGIN = "session/application-login";

         public const string OP_OAUTH2_AUTHORIZE = "auth/oauth2/authorize";
         public const string OP_OAUTH2_TOKEN = "auth/oauth2/token";
         public const string OP_OAUTH2_REVOKE_TOKEN = "auth/oauth2/revoke-token";

         public const string OP_API = "api";
         public const string OP_CUSTOMERS = "customers";
         public const string OP_SYSTEM_CONFIG = "system/config";
         public const string OP_USERS_ME = "users/me";
         public const string OP_USERS = "users";
         public const string OP_WEB_INIT_DATA = "work/web/startup/init-data";

         /// <summary>
         /// VALUE_PERSONA_MASTER and VALUE_PERSONA_USER are named as values for the persona
         /// parameter.
         /// </summary>
         public const string QUERY_PERSONA = "persona";
         public const string QUERY_APPNAME = "application_name";
         public const string QUERY_USER = "user_id";
         public const string QUERY_PASSWORD = "password";
         public const string QUERY_SAML_TOKEN = "saml_token";
         public const string QUERY_KERBEROS_TOKEN = "kerberos_token";
         public const string QUERY_LOGIN_TOKEN = "login_token";
         public const string QUERY_FEATURES = "features";

         public const string VALUE_APP_WEBMOBILE = "Web Mobile";
         /// <summary>
         /// The master persona's value is the text login, not master.
         /// </summary>
         public const string VALUE_PERSONA_MASTER = "login";
         public const string VALUE_PERSONA_USER = "user";

         /// <summary>
         /// Despite its VALUE_ prefix, this holds the text max_age.
         /// </summary>
         public const string VALUE_MAX_AGE = "max_age";
         public const string VALUE_V1 = "v1";
         public const string VALUE_V2 = "v2";

         public const string VALUE_WORKSITE = "worksite";
         public const string VALUE_LINKSITE = "linksite";
         public const string VALUE_NEAR = "near";
      }

      internal static class SegmentAnalytics
      {
         /// <summary>
         /// Event and property names compare as written, including the space in Signed In. The two
         /// login-method values also differ in case: saml versus OAuth2.
         /// </summary>
         public const string EVENT_SIGNED_IN = "Signed In";
         public const string PROPERTY_NAME_CLIENT_NAME = "clientName";
         public const string PROPERTY_NAME_CLIENT_VERSION = "clientVersion";
         public const string PROPERTY_NAME_CLIENT_APP_NAME = "clientAppName";
         public const string PROPERTY_NAME_CLIENT_APP_VERSION = "clientAppVersion";
         public const string PROPERTY_NAME_LOGIN_METHOD = "loginMethod";
         public const string PROPERTY_NAME_CUSTOMER_ID = "customerId";
         public const string PROPERTY_NAME_CUSTOMER_TYPE = "customerType";
         public const string PROPERTY_NAME_DEVICE = "device";
         public const string PROPERTY_NAME_USER_ID = "userId";
         public const string PROPERTY_NAME_PRODUCT_NAME = "productName";
         public const string PROPERTY_NAME_PRODUCT_VERSION = "productVersion";
         public const string PROPERTY_NAME_OS = "os";
         public const string PROPERTY_VALUE_SAML = "saml";
         public const string PROPERTY_VALUE_OAUTH2 = "OAuth2";
         public const string PROPERTY_AUTOUPDATE_ENABLED = "autoUpdateEnabled";
      }

      #endregion

      #region Internal Constants used to call ADFS
      internal static class ADFS
      {
         /// <summary>
         /// The keyword contains a space: refresh token.
         /// </summary>
         public const string KEYWORD_REFRESH_TOKEN = "refresh token";

         /// <summary>
         /// {0} is a composite-format placeholder, so string.Format with host abc gives
         /// IMDMSSVC/abc.
         /// </summary>
         public const string FORMAT_KERBEROS_SERVICE = "IMDMSSVC/{0}";
         /// <summary>
         /// Target prefixes end with a colon, so an appended key stays separated. For example,
         /// TARGET_PREFIX plus abc gives weldaVo_Work:abc.
         /// </summary>
         public const string TARGET_PREFIX = "weldaVo_Work:";

         /// <summary>
         /// TOKEN_SAMLRESPONSE is KEYWORD_SAMLRESPONSE plus the = of a name=value pair. Both are
         /// lowercase, so a case-sensitive match needs lowercased input.
         /// </summary>
         public const string TOKEN_SAMLRESPONSE = "samlresponse=";
         public const string KEYWORD_SAMLRESPONSE = "samlresponse";
         public const string KEYWORD_STRATUSRESPONSE = "stratusresponse";
         public const string KEYWORD_FORM = "form";

         /// <summary>
         /// Unlike the REST operation paths, these URL path fragments start with a slash.
         /// </summary>
         public const string TOKEN_WIALOGIN = "/adfs/ls/wia";
         public const string TOKEN_WIALOGIN1 = "/winauth/ssoprobe";
         /// <summary>
         /// Formats a whole header line, name and value together: token xyz gives X-Kerberos-Token:
         /// xyz.
         /// </summary>
         public const string FORMAT_X_KERBEROS_TOKEN = "X-Kerberos-Token: {0}";

         public const string TARGET_REFRESH_TOKEN = "Access:";

         /// <summary>
         /// HTML element ids for the user and password inputs on a login page.
         /// </summary>
         public const string HTML_ELEMENT_ID_USER = "userId";
         public const string HTML_ELEMENT_ID_PASSWORD = "password";
         public const string TARGET_ACCESS_TOKEN = "access_token:";
      }
      #endregion

   }
}
