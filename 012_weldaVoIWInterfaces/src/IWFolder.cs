using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("172AF184-55E1-44B8-8817-C0BF3FDD316D")]
    public interface IWFolder : IWObject
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        DateTime ActivityDate
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DefaultSecurity
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        DateTime EditDate
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Is_External_as_normal
        {
            get;
            set;

        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Folder_Type
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Has_SubFolders
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Has_Documents
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Is_Container_Saved_Search
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Is_Content_Saved_Search
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Is_Hidden
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Owner
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Owner_Description
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Parent_ID
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWFolder Parent
        {
            // Parent_ID is a plain settable string, while Parent is read-only and is derived from
            // it.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SubType { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string View_Type { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WSTypes WSType
        {
            // Workspace type of this container; folders and workspaces share this interface and
            // tell apart by it.
            get;
            set;
        }


        //IM7.1 Interface Changes

        /// <summary>
        /// IM8 Status: AD
        /// folder name
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// folder description
        /// </summary>
        string Description
        {
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// full email. for email server dms
        /// </summary>
        string FullEmail
        {
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWorkspace Workspace
        {
            // Read-only; Workspace_ID and Workspace_Name are settable strings, so the two can
            // drift apart.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Workspace_ID
        {
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Workspace_Name
        {
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObjects SubFolders
        {
            // Subfolders only, whereas Contents holds the items filed in this folder.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObjects Contents
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string HttpLink
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string FullPath
        {
            // FullPath and DisplayPath are separate, so code showing a path to the user should
            // read DisplayPath.
            get;
        } 

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DisplayPath
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWAdditionalProperties AdditionalProperties
        {
            get;
            // Settable as a whole, so a caller can swap in a complete additional property set.
            set;
        }                
        

        //IM8.2 Interface Changes

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void SetAttributeByID(WSProfileAttributeID Attribute, object pVal);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        object GetAttributeValueByID(WSProfileAttributeID Attribute);

        /// <summary>
        /// IM8 Status: AC
        /// </summary>
        IWProfile GetProfile();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="profile"></param>
        void ApplyProfile(IWProfile profile);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWProfile DocumentProfile
        {
            // Profile given to documents filed here; GetProfile returns the folder's own profile.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WSecurityPolicyTypes SecurityPolicyType
        {
            // Read-only; the security policy cannot be changed through this interface.
            get;
        }
    }
}
