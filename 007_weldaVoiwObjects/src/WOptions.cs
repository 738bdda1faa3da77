/*
 * Keeps the options in force in a list with at most one option per name, ignoring case. Adding an
 * option first removes any existing option with that name and then appends the new one at the end.
 * Lookups by name or index and enumeration all read this same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The options in force, by option name (matched without regard to case).
    /// </summary>
    public class WOptions : IWOptions
    {
        private readonly List<IWOption> _options = new List<IWOption>();

        public int Count => _options.Count;

        public IWOption ItemByIndex(int index)
        {
            if (index < 0 || index >= _options.Count)
            {
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            return _options[index];
        }

        public IWOption ItemByName(string name)
        {
            return _options.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void Add(IWOption oWSOption)
        {
            if (oWSOption != null)
            {
                // Replacing an option moves it to the end, so the indexes of later options shift.
                // Example: with A, B, C, adding a new B gives A, C, B.
                RemoveByName(oWSOption.Name);
                _options.Add(oWSOption);
            }
        }

        public void Add(string Name, bool ApplyToAll, IWOptionKeys keys)
        {
            Add(new WOption(Name, ApplyToAll, keys));
        }

        public void RemoveByName(string name)
        {
            // Removes every match; an unknown name does nothing.
            _options.RemoveAll(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveByIndex(int index)
        {
            // An out-of-range index throws RangeException through ItemByIndex before anything is
            // removed.
            _options.Remove(ItemByIndex(index));
        }

        public void Clear()
        {
            _options.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _options.GetEnumerator();
        }
    }
}
