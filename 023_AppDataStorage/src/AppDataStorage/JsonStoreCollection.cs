/*
 * Saves and restores one value of type T as a JSON file. The path is fixed at construction: either
 * the given full path, or the file name placed in fixed subfolders under the user's
 * ApplicationData folder. Load and store swallow their errors and report failure as default(T) or
 * false.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace AppDataStorage
{
    public class JsonStoreCollection<T>
    {
        string filename;

        public JsonStoreCollection(string filename, string fullFileName = null)
        {
            if (fullFileName == null)
            {
                this.filename = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                                       "Welvitor\\Pro\\"),
                                                          "13"),
                                             filename);
            }
            else
            {
                // When a full path is given, the filename argument is not used.
                this.filename = fullFileName;
            }
        }

        public T LoadCollection()
        {
            try
            {
                var serializer = new JsonSerializer();
                using (StreamReader sr = new StreamReader(filename))
                using (JsonReader reader = new JsonTextReader(sr))
                {
                    return serializer.Deserialize<T>(reader);
                }
            }
            catch
            {
            }

            // Any failure, such as a missing file or bad JSON, reaches this line, so a caller
            // can't tell it apart from a stored null.
            return default(T);
        }

        public bool StoreCollection(T collection)
        {
            bool success = true;
            try
            {
                var serializer = new JsonSerializer();
                // StreamWriter replaces an existing file, and if the folder doesn't exist, opening
                // throws and the method returns false.
                using (StreamWriter sw = new StreamWriter(filename))
                using (JsonWriter writer = new JsonTextWriter(sw))
                {
                    serializer.Serialize(writer, collection);
                }
            }
            catch
            {
                success = false;
            }

            return success;
        }
    }
}
