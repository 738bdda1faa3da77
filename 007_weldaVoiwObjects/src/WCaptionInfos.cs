/*
 * Keeps field captions in insertion order and finds them by a linear, case-insensitive scan on id
 * that returns the first match. The enum and profile-attribute overloads turn their argument into
 * a field-name string and defer to the string look-up. Label look-ups fall back to the caller's
 * default when no item matches or the label is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Field captions by field id (e.g. "custom1", "author"), matched without regard to case.
    /// </summary>
    public class WCaptionInfos : IWCaptionInfos
    {
        private readonly List<IWCaptionInfo> _items = new List<IWCaptionInfo>();

        public WCaptionInfos(IEnumerable<WCaptionInfo> items)
        {
            if (items != null)
            {
                // Null entries are dropped here and in AddItem, so look-ups never meet a null
                // item.
                _items.AddRange(items.Where(i => i != null));
            }
        }

        public int Count => _items.Count;

        public IWCaptionInfo ItemByID(string id)
        {
            return _items.FirstOrDefault(i => string.Equals(i.id, id, StringComparison.OrdinalIgnoreCase));
        }

        public IWCaptionInfo ItemByID(IWEnumCaptionID id)
        {
            // Uses the enum member's name as the id text.
            return ItemByID(id.ToString());
        }

        public IWCaptionInfo Item(int index)
        {
            if (index < 0 || index >= _items.Count)
            {
                // Raises the collection's own RangeException rather than letting List throw
                // ArgumentOutOfRangeException.
                throw new RangeException(RangeException.RangeErrors.IndexOutOfRange);
            }

            return _items[index];
        }

        public void AddItem(IWCaptionInfo capInfo)
        {
            if (capInfo != null)
            {
                // There is no duplicate check: a second item with the same id is kept, but
                // ItemByID only ever returns the earlier one.
                _items.Add(capInfo);
            }
        }

        public string GetLabelByID(string id, string defaultCaption = null)
        {
            var label = ItemByID(id)?.label;
            return string.IsNullOrEmpty(label) ? defaultCaption : label;
        }

        public string GetLabelByID(IWEnumCaptionID id, string defaultCaption = null)
        {
            return GetLabelByID(id.ToString(), defaultCaption);
        }

        /// <summary>
        /// The attribute's field name comes from MasterProfileMapping (first name listed for it).
        /// </summary>
        public string GetLabelByID(WSProfileAttributeID id, string defaultCaption = null)
        {
            var fieldName = MasterProfileMapping.SAllProfileMapping.FirstOrDefault(p => p.Value == id).Key;
            return fieldName == null ? defaultCaption : GetLabelByID(fieldName, defaultCaption);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
