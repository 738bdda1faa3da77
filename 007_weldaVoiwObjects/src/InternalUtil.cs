using System;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Helpers for building object ids.
    /// </summary>
    public class InternalUtil
    {
        /// <summary>
        /// "host:id", the form WObjectBase.InternalID splits back into server name and id.
        /// </summary>
        public string GetInternalID(string url, string id)
        {
            if (string.IsNullOrEmpty(url))
            {
                return id;
            }

            string host = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.Host : url;
            return host + ":" + id;
        }

        /// <summary>
        /// Database, number and version read from an id like "db!123.1"; null when the id names no
        /// database and number.
        /// </summary>
        public WObject GetPartialObjectInfoFromID(string id)
        {
            var doc = new WPartialDocument(id);
            return !string.IsNullOrEmpty(doc.Database) && doc.BaseNumber > 0 ? doc : null;
        }
    }
}
