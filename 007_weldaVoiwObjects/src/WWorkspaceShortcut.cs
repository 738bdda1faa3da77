/*
 * Represents a workspace shortcut that reuses the workspace loader for its own profile and also
 * records the workspace it points to. The JSON constructor lets the base loader fill the shared
 * fields, then reads the nested "target" object for the target's database, ID, subtype and type.
 * Resolve turns those target fields into a minimal WWorkspace on first use and caches it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json.Linq;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ComVisible(true), Guid("8A2A56DE-FCFA-4DCF-8BB6-DCB4C527025C"), ClassInterface(ClassInterfaceType.None)]
    [ExcludeFromCodeCoverage]
    public class WWorkspaceShortcut : WWorkspace, IWWorkspaceShortcut
    {
        /// <summary>
        /// Workspace built by Resolve; it stays null until Resolve runs with a non-empty TargetID.
        /// </summary>
        WWorkspace _targetWS = null;

        #region Constructor
        public WWorkspaceShortcut()
        {
            // The base constructor runs first and sets WSType to Workspace, so this line must come
            // after it to mark the object as a shortcut.
            this.WSType = WSTypes.WorkspaceShortcut;
        }

        public WWorkspaceShortcut(string json, string url = null)
        {
            // Returns null only for empty or unparsable input. A profile whose wstype is not
            // accepted still returns a token, so the target fields below are read even though the
            // base fields stay unset.
            JToken obj = CreateWorkspaceObjectFromJToken(json, url);
            if (obj == null)
            {
                return;
            }

            var target = obj.SelectToken("target");
            if (target != null)
            {
                TargetDatabase = target.SelectToken("database")?.ToString();
                TargetID = target.SelectToken("id")?.ToString();
                TargetSubType = target.SelectToken("subtype")?.ToString();
                // The comparison is exact and case-sensitive, so only "workspace" sets the target
                // type; any other value leaves TargetWStype at its default.
                if (target.SelectToken("wstype") != null && 
                    target.SelectToken("wstype").ToString() == TYPE_WORKSPACE)
                {
                    TargetWStype = WSTypes.Workspace;
                }
            }
        }
        #endregion

        #region public string TargetDatabase
        public string TargetDatabase { get; set; }
        #endregion

        #region public string TargetID
        public string TargetID { get; set; }
        #endregion

        #region public string TargetSubType
        public string TargetSubType { get; set; }
        #endregion

        #region public WSTypes TargetWStype
        public WSTypes TargetWStype { get; set; }
        #endregion

        #region public IWWorkspace Resolve()
        /// <summary>
        /// Returns the cached target when there is one. Otherwise it builds a WWorkspace from the
        /// Target fields, provided TargetID is non-empty. Once cached, later changes to the Target
        /// properties no longer affect the result.
        /// </summary>
        public IWWorkspace Resolve()
        {
            if (_targetWS != null)
            {
                return _targetWS;
            }
            else if (!String.IsNullOrEmpty(TargetID))
            {
                // The object initializer runs after the default constructor, so these values
                // replace the defaults from InitializeMembers. Database and SubType are stored as
                // attributes through their setters.
                _targetWS = new WWorkspace
                {
                    ID = TargetID,
                    Database = TargetDatabase,
                    WSType = TargetWStype,
                    SubType = TargetSubType
                };
                return _targetWS;
            }

            // Nothing is cached on this path, so a later call picks up a TargetID assigned in the
            // meantime.
            return null;
        }
        #endregion
    }
}
