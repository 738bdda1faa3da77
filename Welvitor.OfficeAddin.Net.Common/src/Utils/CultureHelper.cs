/*
 * Sets the calling thread's UI culture to the current UI culture. A neutral or invariant culture
 * is replaced with en-US.
 */
using System.Globalization;
using System.Threading;

namespace Welvitor.OfficeAddin.Net.Common.Utils
{
    /// <summary>
    /// Sets the add-in's UI culture from the culture the host runs in.
    /// </summary>
    public static class CultureHelper
    {
        public static string CurrentCultureLangName
        {
            // Gives the two-letter language code, for example "de" for de-AT.
            get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        public static void InitializeCulture()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            // A neutral culture such as "de", which has no region, falls back to en-US, as does
            // the invariant culture. "de-AT" is kept as it is.
            if (culture.IsNeutralCulture || culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = CultureInfo.GetCultureInfo("en-US");
            }
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
