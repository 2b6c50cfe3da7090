/*
 * A concurrent dictionary with a soft size bound. Once the count exceeds the limit, AddItem evicts
 * about half the entries in enumeration order, not by age or use. Any evicted or cleared value
 * that implements IDisposable is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanraVia
{

    public class ObjectCache<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {
        string _name;
        int _maxItems;

        public ObjectCache() : this(int.MaxValue, "new cache")
        {
        }

        public ObjectCache(int maxitems, string name)
        {
            _name = name;
            _maxItems = maxitems;
        }

        public void Dispose()
        {
            foreach (var value in this.Values)
            {
                var disposable = value as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            this.Clear();
        }

        /// <summary>
        /// Removes entries until maxItems/2 have been visited, so with limit 10 an add at count 11
        /// removes 5. A limit of 1 gives 0, which the counter never equals, so every entry is
        /// removed.
        /// </summary>
        private void MakeSpace()
        {
            int cnt = 0;
            foreach (KeyValuePair<TKey, TValue> kvp in this)
            {
                TValue dummy;
                if (this.TryRemove(kvp.Key, out dummy))
                {
                    var disposable = dummy as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                cnt++;
                if (cnt == _maxItems / 2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Null values and existing keys are rejected with false, and the stored value stays
        /// unchanged.
        /// </summary>
        public bool AddItem(TKey key, TValue value)
        {
            if (this.Count > _maxItems) MakeSpace();
            if (value == null) return false;
            return TryAdd(key, value);
        }

        public bool RemoveItem(TKey key)
        {
            TValue del;
            return TryRemove(key, out del);
        }

        public TValue GetItem(TKey key)
        {
            TValue result;
            if (TryGetValue(key, out result))
            {
                return result;
            }
            return default(TValue);
        }
    }
}
