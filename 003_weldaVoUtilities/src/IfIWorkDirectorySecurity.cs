/*
 * Holds a DirectorySecurity that can be read or replaced, and lists its access rules: explicit,
 * inherited or both.
 */
using System.Security.AccessControl;

namespace weldaVo.Utilities
{
    public interface IfIWorkDirectorySecurity
    {
        DirectorySecurity DirSecurity
        {
            get;
            set;
        }

        AuthorizationRuleCollection GetAccessRules(bool includeExplicit, bool includeInherited);
    }
}
