using weldaVo.Utilities;
using System.Runtime.InteropServices;
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Provides WeldaVo Work DOL Language DOL Keys name and supported functions.
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("674DA474-A682-4478-88E7-57A4BBE6F02B"), ClassInterface(ClassInterfaceType.None)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WDOLLanguageKeys : IWDOLLanguageKeys
    {

        #region IWDOLLanguageKeys Members

        /// <summary>
        /// Gets all Key value with caption.
        /// </summary>
        /// <param name="idolTypes">Safearray of DOL Language Keys names.</param>
        /// <param name="idolCaptions">Safearray of DOL Language friendly name.</param>
        public void GetAllValues(out object idolTypes, out object idolCaptions, out string defaultType)
        {
            // Both arrays stay null, so COM callers receive null out values and a null default
            // type; no keys are ever returned.
            string[] arrIdolTypes = null;
            string[] arrIdolCaptions = null;
            defaultType = null;

            idolTypes = arrIdolTypes;
            idolCaptions = arrIdolCaptions;

        }

        /// <summary>
        /// Gets DOL Default Key Name
        /// </summary>
        /// <returns>DOL Default Key Name</returns>
        public string GetDefaultKey()
        {
            // Always an empty string, so callers must treat an empty key as no default.
            return "";
        }

        /// <summary>
        /// Gets Last selected DOL key Name and its friendly name
        /// </summary>
        /// <param name="caption">DOL Keys friendly name.</param>
        /// <returns>DOL Keys Name.</returns>
        public string GetLastSelectedKey(out string caption)
        {
            // The caption and key are both always empty, and SetSelectedKey stores nothing, so a
            // later read never reflects a set.
            caption = "";
            return "";
        }

        /// <summary>
        /// Sets DOL last selected KeyName.
        /// </summary>
        /// <param name="langKey">DOL Key Name.</param>
        public void SetSelectedKey(string langKey)
        {
        }

        #endregion
    }
}
