/*
 * Keeps an option's key/value pairs as an ordered list of context items, reachable by index or by
 * name. Duplicate names are allowed: lookups and RemoveByName act on the first match only. Null
 * items are ignored on Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Name/value pairs of one option; names match without regard to case.
    /// </summary>
    public class WOptionKeys : IWOptionKeys
    {
        private readonly List<IWContextItem> _items = new List<IWContextItem>();

        public WOptionKeys()
        {
        }

        public WOptionKeys(IDictionary<string, string> values)
        {
            if (values != null)
            {
                foreach (var pair in values)
                {
                    // Entries are added in the dictionary's enumeration order; a null dictionary
                    // gives an empty collection.
                    Add(pair.Key, pair.Value);
                }
            }
        }

        public int Count => _items.Count;

        public IWContextItem ItemByIndex(int index)
        {
            if (index < 0 || index >= _items.Count)
            {
                // An out-of-range index throws RangeException, and RemoveByIndex relies on this
                // check too.
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            return _items[index];
        }

        public IWContextItem ItemByName(string name)
        {
            // Only WContextItem instances can match, so other IWContextItem implementations added
            // through Add are never found by name; ValueByName then returns null.
            return _items.FirstOrDefault(i => string.Equals((i as WContextItem)?.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public object ValueByName(string name)
        {
            return (ItemByName(name) as WContextItem)?.Object;
        }

        public void Add(string name, object Value)
        {
            Add(new WContextItem(name, Value));
        }

        public void Add(IWContextItem oWSOptionKey)
        {
            if (oWSOptionKey != null)
            {
                _items.Add(oWSOptionKey);
            }
        }

        public void RemoveByName(string name)
        {
            var item = ItemByName(name);
            if (item != null)
            {
                // Removes only the first match; a later item with the same name stays.
                _items.Remove(item);
            }
        }

        public void RemoveByIndex(int index)
        {
            _items.Remove(ItemByIndex(index));
        }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
