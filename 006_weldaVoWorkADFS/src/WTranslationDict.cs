/*
 * Holds per-language lists of English-to-translated string pairs for a form, loads and saves them
 * as XML through XmlSerializer, and looks strings up by language and key. Lookups fall back to
 * returning the key unchanged, so a missing language or entry yields the original text. The file
 * path is kept on the object but left out of the XML, and the path-based Parse fills it in after
 * loading.
 */
namespace weldaVo.Work.ADFS
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [Serializable]
    public class WTranslationDict
    {
        public String LanguageID { get; set; }
        public List<WTranslationEntry> TranslationTable { get; set; }

        /// <summary>
        /// Appends without checking for duplicates, so Translate returns only the first value
        /// stored for a key.
        /// </summary>
        public void Add(String sEnglish, String sTranslated)
        {
            if (TranslationTable == null)
                TranslationTable = new List<WTranslationEntry>();

            TranslationTable.Add(new WTranslationEntry() { Key = sEnglish, Value = sTranslated });
        }


        /// <summary>
        /// A linear scan that compares keys ignoring case. The first match wins, and an unknown key
        /// comes back unchanged.
        /// </summary>
        public String Translate(String key)
        {
            if (TranslationTable == null)
                return key;

            foreach (WTranslationEntry entry in TranslationTable)
                if (String.Compare(entry.Key, key, true) == 0)
                    return entry.Value;

            return key;
        }
    };

    [Serializable]
    public class WFormTranslation
    {
        /// <summary>
        /// Left out of the XML so the path is not written into the file.
        /// </summary>
        [XmlIgnore]
        public String TranslationFile { get; set; }

        public List<WTranslationDict> Dictionaries { get; set; }

        public static WFormTranslation Parse(String translationFile)
        {
            // Returns null for a missing file, for XML that CanDeserialize rejects, and for any
            // read error, which is only logged.
            if (!File.Exists(translationFile))
                return null;

            WFormTranslation result = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(WFormTranslation));

                using (XmlReader reader = XmlReader.Create(translationFile))
                {
                    if (serializer.CanDeserialize(reader))
                    {
                        result = serializer.Deserialize(reader) as WFormTranslation;

                        if (result != null)
                            result.TranslationFile = translationFile;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Works like the path overload but leaves TranslationFile unset, so Save throws until a
        /// path is assigned.
        /// </summary>
        public static WFormTranslation Parse(TextReader r)
        {
            WFormTranslation result = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(WFormTranslation));

                using (XmlReader reader = XmlReader.Create(r))
                {
                    if (serializer.CanDeserialize(reader))
                        result = serializer.Deserialize(reader) as WFormTranslation;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message);
            }

            return result;
        }


        public void AddTranslationDict(WTranslationDict dict)
        {
            if (Dictionaries == null)
                Dictionaries = new List<WTranslationDict>();

            Dictionaries.Add(dict);
        }

        /// <summary>
        /// Throws when no path is set. Any other failure, such as access denied, is logged and
        /// passed on to the caller; the old file may already be deleted by then.
        /// </summary>
        public void Save()
        {
            if (String.IsNullOrEmpty(TranslationFile))
                throw new NullReferenceException("TranslationFile");

            try
            {
                // For a missing file, its folder is created first. An existing file is deleted and
                // then written again.
                if (!File.Exists(TranslationFile))
                {
                    string dir = Path.GetDirectoryName(TranslationFile);

                    if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                }
                else
                    File.Delete(TranslationFile);

                XmlSerializer serializer = new XmlSerializer(this.GetType());

                using (TextWriter writer = new StreamWriter(TranslationFile))
                    serializer.Serialize(writer, this);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Only the first dictionary whose LanguageID matches, ignoring case, is searched. If that
        /// dictionary lacks the key, the key is returned without trying later dictionaries.
        /// </summary>
        public String Translate(String langID, String key)
        {
            if (Dictionaries != null)
                foreach (WTranslationDict dict in Dictionaries)
                    if (String.Compare(dict.LanguageID, langID, true) == 0)
                        return dict.Translate(key);

            return key;

        }
    }
}
