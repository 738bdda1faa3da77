/*
 * Works out which UI culture the application should use. An optional locale read from an XML
 * options file takes priority over the culture the operating system reports. Both cultures are
 * computed once, when the class is first used, and every accessor then shares them. The override
 * file is searched in the local application data folder first and then in the roaming one. If
 * neither gives a valid culture name, the override stays null and the OS culture is used. Errors
 * are swallowed so startup falls back instead of failing; only OS lookup errors are logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace weldaVo.Utilities
{
    public static class Locale
    {
        public static string GetUserDefaultUILanguageName()
        {
            return (CustomUICulture != null) ? CustomUICulture.Name : _cachedCurrentUICulture.Name;
        }

        public static string GetUserDefaultUITwoLetterISOLanguageName()
        {
            return (CustomUICulture != null) ? CustomUICulture.TwoLetterISOLanguageName : _cachedCurrentUICulture.TwoLetterISOLanguageName;
        }

        public static CultureInfo EffectiveLocale
        {
            get { return CustomUICulture ?? _cachedCurrentUICulture; }
        }

        private static CultureInfo GetUserDefaultUICultureFromOS()
        {
            // CurrentUICulture is kept whenever the native lookup throws, for example when
            // GetCultureInfo rejects an LCID it does not know.
            var culture = CultureInfo.CurrentUICulture;

            try
            {
                ushort langID = NativeMethods.GetUserDefaultUILanguage();
                CultureInfo tempCulture = CultureInfo.GetCultureInfo(langID); // Win XP and higher
                if (tempCulture != null)
                    culture = tempCulture;

                Log.Debug("GetUserDefaultUILanguage returns " + langID.ToString(), 0);
                Log.Debug("Associated CultureInfoName =" + ((tempCulture != null) ? tempCulture.Name : null), 0);
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e);
            }
            return culture;
        }

        /// <summary>
        /// Static initializers run in declaration order, so OS detection runs before the custom
        /// culture is read; each runs once, at type initialization.
        /// </summary>
        private static readonly CultureInfo _cachedCurrentUICulture = GetUserDefaultUICultureFromOS();
        public static CultureInfo CustomUICulture { get; private set; } = GetCustomUICulture();

        private static CultureInfo GetCustomUICulture()
        {
            string sCommonImWorkOptionsFilepath = Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                               "weldaVo\\", "Work\\",
                                                               "Configs\\", "imWorkOptions.xml");

            var sImWorkOptionsFilepath = Path.Combine(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                      "weldaVo\\", "Work\\",
                                                      "Configs\\", "imWorkOptions.xml");

            // Local settings win. The roaming file is read only when the local one is missing or
            // unreadable, or its iwLocale is empty.
            string sLocale = GetSettingFromFile(sImWorkOptionsFilepath);

            if (string.IsNullOrEmpty(sLocale))
                sLocale = GetSettingFromFile(sCommonImWorkOptionsFilepath);

            if (string.IsNullOrEmpty(sLocale))
                return null;

            CultureInfo culture = null;

            try
            {
                // A name such as "de-DE" parses; an unknown name throws, leaving culture null and
                // the OS culture in effect.
                culture = new CultureInfo(sLocale);
            }
            catch 
            {}

            return culture;
        }

        private static string GetSettingFromFile(string sFile)
        {
            if (!File.Exists(sFile))
                return string.Empty;

            string sReturn = string.Empty;

            try
            {
                using (var fs = FileOpenRead(sFile))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTDs prohibited and the resolver cleared, the reader cannot pull in
                    // external definitions or entities while parsing the file.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    using (var reader = XmlReader.Create(fs, settings))
                    {
                        var docNav = new XPathDocument(reader).CreateNavigator();
                        var nodeIterator = docNav?.Select(@"//ws_option[@name='common']/key[@name='iwLocale']");

                        if (nodeIterator != null && nodeIterator.Count > 0)
                        {
                            nodeIterator.MoveNext();
                            // Only the first matching key counts. A missing value attribute
                            // returns an empty string, which the caller treats as unset.
                            sReturn = nodeIterator.Current.GetAttribute("value", "");
                        }
                    }
                }

            }
            catch 
            { }

            return sReturn;
        }

        private static Stream FileOpenRead(string sFile)
        {
            return File.OpenRead(sFile);
        }
    }
}
