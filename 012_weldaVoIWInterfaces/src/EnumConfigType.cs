/*
 * Identifies kinds of configuration, numbered 0 to 4; the last three members are aliases and add
 * no new values.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum EnumConfigType
    {
        EnumCaption,
        EnumSysConfig,
        EnumTypeMapping,
        EnumbOfficeIntegration,
        EnumEmailTemplate,
        /// <summary>
        /// SystemConfigType equals EnumSysConfig (1), CaptionConfigType equals EnumCaption (0) and
        /// AppTypeMapping equals EnumTypeMapping (2), so ToString on such a value may return either
        /// name.
        /// </summary>
        SystemConfigType = EnumSysConfig,
        CaptionConfigType = EnumCaption,
        AppTypeMapping = EnumTypeMapping
    }
}
