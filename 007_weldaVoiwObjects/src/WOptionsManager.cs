/*
 * Reads typed option values from an options collection. A value is found by looking up an option
 * by name, then a key inside that option's name/value collection. GetOptionValue is the one lookup
 * path: the XML, boolean, int and PreserveOldVersion readers call it with a default passed as text
 * and then convert the string they get back. Each of these readers returns its default instead of
 * throwing when the options object, a name or the key is missing. GetOptionList hands back the raw
 * key collection instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;


namespace weldaVo.iwObjects
{
    [ComVisible(true), Guid("E9A25A61-D86A-4F63-917F-74DA9E32612A")]
    [ClassInterface(ClassInterfaceType.None), ProgId("Com.weldaVo.iwCommandUtilities.WOptionsManager")]
    public static class WOptionsManager
    {
        #region private const string
        /// <summary>
        /// Matching is case-sensitive and exact, so "false", "FALSE" and "False" match but "fAlse",
        /// " 0" or "off" do not. The same holds for trueValues.
        /// </summary>
        private static readonly HashSet<string> falseValues = new HashSet<string> { "FALSE", "F", "False", "false", "No", "f", "no", "NO", "N", "0" };

        private const string TEXT_ALLCAPITALS_FALSE = "FALSE";
        private const string TEXT_CAPITALLETTER_FALSE = "F";
        private const string TEXT_CAPITALIZED_FALSE = "False";
        private const string TEXT_LOWERCASE_FALSE = "false";
        private const string TEXT_LOWERCASELETTER_FALSE = "f";
        private const string TEXT_CAPITALIZED_NO = "No";
        private const string TEXT_LOWERCASE_NO = "no";
        private const string TEXT_ALLCAPITALS_NO = "NO";
        private const string TEXT_CAPITALLETTER_NO = "N";
        private const string TEXT_NUMERICAL_FALSE = "0";

        private static readonly HashSet<string> trueValues = new HashSet<string> { "TRUE", "T", "True", "true", "Yes", "t", "yes", "YES", "Y", "1" };
        private const string TEXT_ALLCAPITALS_TRUE = "TRUE";
        private const string TEXT_CAPITALLETTER_TRUE = "T";
        private const string TEXT_CAPITALIZED_TRUE = "True";
        private const string TEXT_LOWERCASE_TRUE = "true";
        private const string TEXT_LOWERCASELETTER_TRUE = "t";
        private const string TEXT_CAPITALIZED_YES = "Yes";
        private const string TEXT_LOWERCASE_YES = "yes";
        private const string TEXT_ALLCAPITALS_YES = "YES";
        private const string TEXT_CAPITALLETTER_YES = "Y";
        private const string TEXT_NUMERICAL_TRUE = "1";

        private const string TEXT_DEFAULT_TRUE = "true";
        private const string TEXT_DEFAULT_FALSE = "false";
        #endregion // private const string

        /// <summary>
		///  Get a list of Inner XML parsed objects from options.
		/// </summary>
		/// <param name="wOptions"></param>
		/// <param name="optionName"></param>
		/// <param name="optionKey"></param>
        public static List<object> GetOptionInnerXMLObjects(IWOptions wOptions, string optionName, string optionKey)
        {
            // An empty string is passed as the default, so a missing option or key gives the
            // parser empty text rather than null.
            return WOptionInnerXMLParser.Parse(GetOptionValue(
                wOptions, optionName, optionKey, string.Empty));
        }

        /// <summary>
        /// Get Option Values as String
        /// </summary>
        /// <param name="wOptions"></param>
        /// <param name="optionName"></param>
        /// <param name="optionKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetOptionValue(IWOptions wOptions, string optionName, string optionKey, string defaultValue)
        {
            Log.TraceEnter();
            // The result starts as the caller's default, so any guard below that fails leaves it
            // unchanged.
            string value = defaultValue;

            // A null options object or an empty name or key skips the lookup entirely and returns
            // defaultValue.
            if (null != wOptions && !string.IsNullOrEmpty(optionName) && !string.IsNullOrEmpty(optionKey))
            {
                IWOption option = wOptions.ItemByName(optionName);

                if (option != null)
                {
                    IWOptionKeys optionList = option.OptionNameValueCollection;
                    // An option whose key collection is null or has no entries is treated the same
                    // as a missing key.
                    if (optionList != null && optionList.Count > 0)
                    {
                        IWContextItem iwContextItem = null;
                        iwContextItem = optionList.ItemByName(optionKey);

                        if (iwContextItem != null && iwContextItem.Object != null)
                        {
                            // Non-string values are turned into text with ToString. A key whose
                            // Object is null keeps defaultValue.
                            value = (iwContextItem.Object as string) ?? iwContextItem.Object.ToString();
                        }
                    }
                }
            }

            // The trace records the returned text together with both lookup names, so a fallback
            // to the default is visible in the log.
            Log.TraceExit($"return : {value}, source : {nameof(optionName)} : {optionName} and {nameof(optionKey)} : {optionKey}");
            return value;
        }

        /// <summary>
		/// Get boolean option value
		/// </summary>
		/// <param name="wOptions"></param>
		/// <param name="optionName"></param>
		/// <param name="optionKey"></param>
		/// <param name="defaultValue"></param>
		public static bool GetOptionValueAsBoolean(IWOptions wOptions, string optionName, string optionKey, bool defaultValue)
        {
            Log.TraceEnter();
            // The default goes in as "true" or "false" text. A missing key then comes back as that
            // text, and the checks below map it back to defaultValue.
            string defaultString = defaultValue ? TEXT_DEFAULT_TRUE : TEXT_DEFAULT_FALSE;
            string optionValue = GetOptionValue(wOptions, optionName, optionKey, defaultString);

            bool result;
            // The default decides which set is checked. With a true default, only a recognized
            // false word gives false, so "maybe" stays true. With a false default, only a
            // recognized true word gives true. Example: default true with "N" gives false; default
            // false with "N" gives false; default false with "Y" gives true.
            if (defaultValue)
            {
                if (falseValues.Contains(optionValue))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                if (trueValues.Contains(optionValue))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            Log.TraceExit();
            return result;
        }

        /// <summary>
		/// Get int option value
		/// </summary>
		/// <param name="wOptions"></param>
		/// <param name="optionName"></param>
		/// <param name="optionKey"></param>
		/// <param name="nDefaultValue"></param>
        public static int GetOptionValueAsInt(IWOptions wOptions, string optionName, string optionKey, int nDefaultValue)
        {
            // Text that int.TryParse rejects, such as "12.5", "abc" or an out-of-range number,
            // falls back to nDefaultValue. A missing key yields nDefaultValue as text, which
            // parses back to the same number.
            if (!int.TryParse(GetOptionValue(wOptions, optionName, optionKey, nDefaultValue.ToString()), out int int_test))
            {
                return nDefaultValue;
            }
            else
            {
                return int_test;
            }
        }

        /// <summary>
        /// Get Options are LIST property.
        /// </summary>
        /// <param name="wOptions"></param>
        /// <param name="optionName"></param>
        /// <returns></returns>
        public static IWOptionKeys GetOptionList(IWOptions wOptions, string optionName)
        {
            // Unlike GetOptionValue, this does not check the collection's Count, so an empty
            // collection is returned as it is. Null comes back only when the guards fail or the
            // option is not found.
            if (null != wOptions && !string.IsNullOrEmpty(optionName))
            {
                IWOption option = wOptions.ItemByName(optionName);

                if (option != null)
                {
                    return option.OptionNameValueCollection;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads common/PreserveOldVersion as an int, with 0 for a missing key, stored empty text,
        /// or text that Convert.ChangeType cannot turn into an int.
        /// </summary>
        public static int GetPreserveOldVersionInfo(IWOptions wOptions)
        {
            string optionValue = GetOptionValue(wOptions, "common", "PreserveOldVersion", "0");
            try
            {
                if (!string.IsNullOrEmpty(optionValue))
                    return (int)Convert.ChangeType(optionValue, typeof(int));
            }
            catch(Exception ex) 
            {
                // A format or overflow failure is logged as a warning and then falls through to
                // return 0, so callers never see the exception.
                Log.PublishException(ExceptionType.Warning, ex, nameof(WOptionsManager) + "::" + nameof(GetPreserveOldVersionInfo));
            }
            return 0;
        }
    }
}
