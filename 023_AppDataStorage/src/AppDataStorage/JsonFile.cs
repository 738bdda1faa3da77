/*
 * Reads a JSON file once and answers typed lookups against it by path. The constructor parses the
 * whole file into one object, and each getter queries that object with Newtonsoft path syntax, so
 * a key such as "a.b.c" reaches nested values. The number and boolean getters return null when the
 * path is absent, which lets callers keep their own defaults.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AppDataStorage
{
    public class JsonFile
    {
        JObject jsonObject;

        public JsonFile(string filename)
        {
            try
            {
                using (StreamReader fileStream = File.OpenText(filename))
                using (JsonReader reader = new JsonTextReader(fileStream))
                {
                    // The cast requires the root to be a JSON object, so an array root throws here
                    // and is reported like any other load failure.
                    jsonObject = (JObject)JToken.ReadFrom(reader);
                }
            }
            catch 
            {
                // A missing file, malformed JSON and a wrong root type all end here with the same
                // message, and the original exception is not attached.
                throw new JsonFileException("Cannot load configuration file.");
            }
        }

        public string GetStringValue(string featureName)
        {
            return (string)jsonObject.SelectToken(featureName);
        }

        public int? GetIntegerValue(string featureName)
        {
            JToken token = jsonObject.SelectToken(featureName);
            int? value = null;
            if (token != null)
            {
                // A token that exists but can't convert to int, such as text, throws instead of
                // giving null.
                value = (int)token;
            }
            return value;
        }

        public float? GetFloatValue(string featureName)
        {
            JToken token = jsonObject.SelectToken(featureName);
            float? value = null;
            if (token != null)
            {
                value = (float)token;
            }
            return value;
        }

        public bool? GetBooleanValue(string featureName)
        {
            JToken token = jsonObject.SelectToken(featureName);
            bool? value = null;
            if (token != null)
            {
                value = (bool)token;
            }
            return value;
        }
    }

    public class JsonFileException : Exception
    {
        public JsonFileException()
        {
        }

        public JsonFileException(string message) : base(message)
        {
        }

        public JsonFileException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
