/*
 * Caches values by key together with the time they were added. An entry is removed only when Get
 * finds it expired, when its key is added again, or on Clear. One lock guards every read and
 * write, and key equality runs through virtual methods that a subclass may override.
 */
using System;
using System.Collections.Generic;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Values kept for a while after they were added: an entry older than the expiry (seconds) is
    /// dropped when it is asked for. Keys compare through KeyEquals/GetKeyHashCode.
    /// </summary>
    public abstract class WRestAgentCache<TKey, T> where T : class
    {
        private readonly Dictionary<TKey, Tuple<DateTime, T>> _entries;
        private readonly TimeSpan _expiry;
        private readonly object _lock = new object();

        protected WRestAgentCache(long expireInSeconds)
        {
            _expiry = TimeSpan.FromSeconds(expireInSeconds);
            // The comparer calls back into this instance, so subclass overrides of KeyEquals and
            // GetKeyHashCode decide which keys match.
            _entries = new Dictionary<TKey, Tuple<DateTime, T>>(new KeyComparer(this));
        }

        protected virtual bool KeyEquals(TKey x, TKey y)
        {
            return EqualityComparer<TKey>.Default.Equals(x, y);
        }

        protected virtual int GetKeyHashCode(TKey obj)
        {
            return EqualityComparer<TKey>.Default.GetHashCode(obj);
        }

        public T Get(TKey key)
        {
            lock (_lock)
            {
                if (!_entries.TryGetValue(key, out var entry))
                {
                    return null;
                }

                // The test is strictly greater: with a 60-second expiry, an entry added at
                // 10:00:00 is still returned at 10:01:00 and removed at 10:01:01. Times are UTC,
                // so changes to the local time zone don't shift expiry.
                if (DateTime.UtcNow - entry.Item1 > _expiry)
                {
                    _entries.Remove(key);
                    return null;
                }

                return entry.Item2;
            }
        }

        public void Add(TKey key, T value)
        {
            lock (_lock)
            {
                // Adding an existing key replaces its value and restarts its expiry.
                _entries[key] = Tuple.Create(DateTime.UtcNow, value);
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _entries.Clear();
            }
        }

        private sealed class KeyComparer : IEqualityComparer<TKey>
        {
            private readonly WRestAgentCache<TKey, T> _owner;

            public KeyComparer(WRestAgentCache<TKey, T> owner)
            {
                _owner = owner;
            }

            public bool Equals(TKey x, TKey y) => _owner.KeyEquals(x, y);

            public int GetHashCode(TKey obj) => _owner.GetKeyHashCode(obj);
        }
    }
}
