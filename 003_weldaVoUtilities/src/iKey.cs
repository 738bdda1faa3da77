/*
 * Builds Windows registry paths and configuration names from string pieces. Each registry segment
 * ends in a backslash, so pieces join by plain concatenation into a path that ends with a
 * separator. PKEY_ pieces are relative parts without the Software\ root, and the KEY_ paths are
 * composed from them. Every value is a constant, folded at compile time and copied into the
 * assemblies that use it.
 */
namespace weldaVo.Utilities
{
  public static class iKey
  {
    /// <summary>
    /// Public pieces; the Software\, Common\ and other segments below are private, so code outside
    /// this class reaches them only through the composed KEY_ paths.
    /// </summary>
    public const string PKEY_COMPANY = @"weldaVo\";
    public const string PKEY_PRODUCT_NAME = @"Work\";
    private const string PKEY_SOFTWARE = @"Software\";
    private const string PKEY_COMMON = @"Common\";
    private const string PKEY_OPTIONS = @"Options\";
    private const string PKEY_INTEGRATION = @"integration\";
    private const string PKEY_GENERAL = @"General\";
    private const string PKEY_INSTALLROOT = @"InstallRoot\";
    private const string PKEY_Connect = @"Connect\";
    private const string PKEY_CLIENT = @"Client\";
    /// <summary>
    /// Holds two levels at once, Logger and AnonymousIDs, each followed by a backslash.
    /// </summary>
    private const string PKEY_SEGMENT = @"Logger\AnonymousIDs\";
    /// <summary>
    /// Evaluates to weldaVo\Work\.
    /// </summary>
    public const string PKEY_WORK_ROOT = PKEY_COMPANY + PKEY_PRODUCT_NAME;
    /// <summary>
    /// Gives the version folder 10.0\, which every KEY_ path except KEY_WORKSITE and
    /// KEY_COMPATIBILITY_PACK passes through.
    /// </summary>
    public const string PKEY_PRODUCT_SUITE_VERSION = "10.0" + @"\";
    public const string PKEY_CONFIG = "Configs" + @"\";
    public const string PKEY_USER_CONFIG = "Configs" + @"\user" + @"\";
    /// <summary>
    /// A name without a separator; CONFIG_ROOT_START adds a forward slash rather than a backslash,
    /// unlike the registry segments.
    /// </summary>
    public const string CONFIG_ROOT = "configuration";
    public const string CONFIG_ROOT_START = "configuration/";
    /// <summary>
    /// From here to SERVER_USER_FullName the values carry no separators and serve as plain names,
    /// not path segments.
    /// </summary>
    public const string OLD_RECENT_SERVER = "weldaVoCredential";
    public const string RECENT_SERVER = "recent";
    public const string UNUSED_SERVERS = "unused";
    public const string SERVER_NAME = "server";
    public const string SERVER_AUTHENTICATION = "authentication";
    public const string SERVER_DATABASES = "databases";
    public const string SERVER_FAR_DATABASES = "far_databases";
    public const string SERVER_REST_URL = "restUrl";
    public const string SERVER_PING_URL = "pingUrl";
    public const string SERVER_URL = "url";
    public const string SERVER_USER_ID = "user_id";
    public const string SERVER_USER_EMAIL = "user_email";
    public const string SERVER_USER_FullName = "user_fullname";
    /// <summary>
    /// Ends in a backslash like the PKEY_ segments, so it can be appended to a path as one more
    /// level.
    /// </summary>
    public const string PKEY_DEFAULTEMAILPROFILE = "DefaultEmailProfile" + @"\";
    /// <summary>
    /// Evaluates to weldaVo\Work\10.0\, with no leading Software\, unlike the KEY_ constants.
    /// </summary>
    public const string PKEY_PRODUCT_ROOT = PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION;

    /// <summary>
    /// KEY_ constants are relative to a hive root and start with Software\; this one gives
    /// Software\weldaVo\Work\.
    /// </summary>
    public const string KEY_WORKSITE = PKEY_SOFTWARE + PKEY_WORK_ROOT;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\, which every longer path below except
    /// KEY_COMPATIBILITY_PACK starts with.
    /// </summary>
    public const string KEY_WELDAVO_VERSION = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION;
    public const string KEY_COMMON_PATH = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\Common\Connect\.
    /// </summary>
    public const string KEY_COMMON_CONNECT = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON + PKEY_Connect;
    public const string KEY_COMMON_GENERAL = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON + PKEY_GENERAL;
    public const string KEY_COMMON_OPTION = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON + PKEY_OPTIONS;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\Common\InstallRoot\; all the Common paths start with
    /// KEY_COMMON_PATH.
    /// </summary>
    public const string KEY_COMMON_INSTALLROOT = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON + PKEY_INSTALLROOT;
    /// <summary>
    /// Reuses the literal Work under Common, giving Software\weldaVo\Work\10.0\Common\Work\.
    /// </summary>
    public const string KEY_GODRIVE = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_COMMON + "Work" + @"\";
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\Client\, which KEY_SEGMENT extends.
    /// </summary>
    public const string KEY_CLIENT = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_CLIENT;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\Client\Logger\AnonymousIDs\, two segments added at
    /// once.
    /// </summary>
    public const string KEY_SEGMENT = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_CLIENT + PKEY_SEGMENT;
    public const string KEY_WELDAVO_ING = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_INTEGRATION;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\integration\Options\; Options also appears under
    /// Common, so this and KEY_COMMON_OPTION are different keys.
    /// </summary>
    public const string KEY_WELDAVO_ING_OPTIONS = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_INTEGRATION + PKEY_OPTIONS;
    /// <summary>
    /// Evaluates to Software\weldaVo\Work\10.0\integration\General\; the integration segment is
    /// lower case, unlike the other segments.
    /// </summary>
    public const string KEY_ING_GENERAL = PKEY_SOFTWARE + PKEY_WORK_ROOT + PKEY_PRODUCT_SUITE_VERSION + PKEY_INTEGRATION + PKEY_GENERAL;
    /// <summary>
    /// Built from a literal rather than the pieces above; its upper-case SOFTWARE reaches the same
    /// key as Software because Windows registry key names are case-insensitive.
    /// </summary>
    public const string KEY_COMPATIBILITY_PACK = @"SOFTWARE\Classes\Installer\Products\00002109020090400000000000F01FEC\";
  }
}
