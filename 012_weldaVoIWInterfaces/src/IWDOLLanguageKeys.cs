/*
 * COM interface over language keys: GetAllValues returns every type and caption with the default,
 * and the others get the default or last selected key or set the selection.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDOLLanguageKeys
    {
        void GetAllValues(out object idolTypes, out object idolCaptions, out string defaultType);
        string GetDefaultKey();
        string GetLastSelectedKey(out string caption);
        void SetSelectedKey(string langKey);
    }
}
