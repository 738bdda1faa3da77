using System;
using System.Collections;
using System.Collections.Generic;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// This class holds the query string as a dictionary.
    /// </summary>
    public class WRestQuery : IWRestQuery
    {
        /// <summary>
        /// Gets or sets the query builder.
        /// </summary>
        /// <value>
        /// The query builder.
        /// </value>
        private Dictionary<string, string> QueryBuilder { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Adds a query string parameter.
        /// </summary>
        /// <param name="name">The query name.</param>
        /// <param name="value">The query value.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">
        /// name
        /// or
        /// value
        /// </exception>
        public IWRestQuery Add(string name, string value)
        {
            // Empty names and values are both rejected with ArgumentNullException, so a parameter
            // can never hold an empty value.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Adding an existing name replaces its value, so each name appears once and the last
            // value wins.
            if (QueryBuilder.ContainsKey(name))
            {
                QueryBuilder[name] = value;
            }
            else
            {
                QueryBuilder.Add(name, value);
            }

            return this;
        }

        /// <summary>
        /// Adds a boolean query string parameter.
        /// </summary>
        /// <param name="name">The query name.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">name</exception>
        public IWRestQuery Add(string name, bool value)
        {
            // Booleans are sent as lower-case "true" or "false", not the "True" or "False" that
            // bool.ToString gives.
            return Add(name, value ? "true" : "false");
        }

        /// <summary>
        /// Adds a query string parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="System.ArgumentNullException">value</exception>
        public void Add(string name, object value)
        {
            // Only string, int and bool are handled; values of other types, including null, are
            // ignored without error.
            if (value is string)
            {
                this.Add(name, (string)value);
                return;
            }
            if (value is int)
            {
                int intVal = (int)value;
                // Calls the int overload, which turns the number into a string with the current
                // culture; for example 42 becomes "42".
                this.Add(name, intVal);
                return;
            }
            if (value is bool)
            {
                bool boolVal = (bool)value;
                this.Add(name, boolVal);
                return;
            }
        }

        /// <summary>
        /// Adds a integer query string parameter.
        /// </summary>
        /// <param name="name">The query name.</param>
        /// <param name="value">The query value.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">name</exception>
        public IWRestQuery Add(string name, int value)
        {
            // Uses the current culture, which for whole numbers only affects the minus sign.
            return Add(name, value.ToString());
        }

        /// <summary>
        /// Determines whether the collection contains the specified key.
        /// </summary>
        /// <param name="key">The query key.</param>
        /// <returns>true if the collection contains the key, otherwise false.</returns>
        public bool ContainsKey(string key)
        {
            return QueryBuilder.ContainsKey(key);
        }

        /// <summary>
        /// Gets the number of query string parameters.
        /// </summary>
        /// <returns>Returns the number of query string parameters.</returns>
        public int Count()
        {
            return QueryBuilder.Count;
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Follows the dictionary's own order, which is not promised to be the order the
            // parameters were added.
            return QueryBuilder.GetEnumerator();
        }

        /// <summary>
        /// Gets the value of the specified query string parameter.
        /// Use this method to retrieve specific query string parameter 
        /// from the collection.
        /// </summary>
        /// <param name="key">The query key.</param>
        /// <returns>The value of the corresponding key.</returns>
        public object GetValue(string key)
        {
            // Throws KeyNotFoundException for a missing key; check ContainsKey first.
            return QueryBuilder[key];
        }

        /// <summary>
        /// Gets an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return QueryBuilder.GetEnumerator();
        }

        /// <summary>
        /// Removes the specified query string parameter from the collection.
        /// </summary>
        /// <param name="libraries">The name.</param>
        public void Remove(string libraries)
        {
            // Removing a name that is not there does nothing.
            if (QueryBuilder.ContainsKey(libraries))
            {
                QueryBuilder.Remove(libraries);
            }
        }
    }
}
