using weldaVo.IWInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Simple collection class for Query
    /// </summary>
    public class WHttpRequestQuery
    {
        #region Properties
        SortedDictionary<string, string> Queries { get; set; }
        #endregion

        #region Overrides
        public override string ToString()
        {
            if (Queries == null || !Queries.Any())
                return string.Empty;

            //else
            StringBuilder retVal = new StringBuilder();
            bool first = true;

            foreach (var q in Queries)
            {
                if (first)
                {
                    retVal.Append("?");
                    first = false;
                }
                else retVal.Append("&");

                retVal.AppendFormat("{0}={1}", q.Key, q.Value);
            }

            return retVal.ToString();
        }
        #endregion

        #region Public Methods    
        /// <summary>
        /// Adds a query.
        /// If the query already exists, it's replaced.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        /// <returns>Return self for chaining.</returns>
        public WHttpRequestQuery Add(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            name = WebUtility.UrlEncode(name);
            value = WebUtility.UrlEncode(value);

            if (this.Queries == null) Queries = new SortedDictionary<string, string>();
            if (Queries.ContainsKey(name))
                Queries[name] = value;
            else
                Queries.Add(name, value);

            return this;
        }

        /// <summary>
        /// Adds a bool query.
        /// If the query already exists, it's replaced.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>Return self for chaining.</returns>
        public WHttpRequestQuery Add(string name, bool value)
        {
            return Add(name, value ? "true" : "false");
        }

        /// <summary>
        /// Adds an int query.
        /// If the query already exists, it's replaced.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <returns>Return self for chaining.</returns>
        public WHttpRequestQuery Add(string name, int value)
        {
            return Add(name, value.ToString());
        }

        /// <summary>
        /// Add queries using the specified collection.
        /// If the query already exists, it's replaced.
        /// </summary>
        /// <param name="wQuery">Queries to be added.</param>
        /// <returns></returns>
        public WHttpRequestQuery Add(IWRestQuery wQuery)
        {
            if (wQuery != null && wQuery.Any())
            {
                foreach (var q in wQuery)
                    Add(q.Key, q.Value);
            }

            return this;
        }

        /// <summary>
        /// Clears the queries.
        /// </summary>
        public void Clear()
        {
            Queries?.Clear();
        }

        /// <summary>
        /// Replaces the queries with the specified collection.
        /// </summary>
        /// <param name="other">Query collection to replace with.</param>
        /// <returns>Return self for chaining.</returns>
        public WHttpRequestQuery Replace(WHttpRequestQuery other)
        {
            Queries = other.Queries;
            return this;
        }

        /// <summary>
        /// Removes a query with the specified key.
        /// </summary>
        /// <param name="key">The key of the query to remove.</param>
        /// <returns></returns>
        public WHttpRequestQuery Remove(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");

            key = WebUtility.UrlEncode(key);

            if (this.Queries == null) Queries = new SortedDictionary<string, string>();
            if (Queries.ContainsKey(key))
            {
                Queries.Remove(key);
            }

            return this;
        }

        /// <summary>
        /// Adds queries using the specified collection.
        /// </summary>
        /// <param name="filters">Queries collection in dictionary format.</param>
        /// <returns>Return self for chaining.</returns>
        public WHttpRequestQuery AddRange(Dictionary<string, string[]> filters)
        {
            if (filters == null)
                return this;

            // Add filters to query
            foreach (var filter in filters)
            {
                if (filter.Key == "type" && string.IsNullOrEmpty(filter.Value[0]))
                {
                    continue;
                }
                else if (filter.Value.Length > 1)
                {
                    Add(filter.Key, string.Join(",", filter.Value));
                }
                else if (filter.Value.Length == 1)
                {
                    Add(filter.Key, filter.Value[0]);
                }
            }

            return this;
        }
        #endregion

    }
}
