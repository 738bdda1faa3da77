using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// form return results in dms form
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("CB7A3201-C291-4C14-88D4-0D1C5DAA8F45")]
    public interface IWFormReturnResults
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SavedFileName
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int SelectedActionID
        {
            // Read-only id of the action the user picked on the form.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int SelectedFilterIndex
        {
            // Index of the file type filter chosen on the form.
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObjects SelectedWObjects
        {
            // Selected items as objects; SelectedObjectsAsJson gives the same selection as JSON.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SelectedObjectsAsJson
        {
            get;
        }        

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string OutputParamsAsJson
        {
            // Extra form outputs as JSON, read by callers that do not use the typed properties.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObject ParentObject
        {
            // Container the selection was made in.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SelectedFileParentID
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string SelectedServerName
        {
            // Server the selection was made on, so callers reach the right server.
            get;
        }
    }
}
