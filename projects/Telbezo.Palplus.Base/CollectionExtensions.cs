using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
    public static class CollectionExtensions
    {
        /// <summary>Gets the value associated with the specified key.</summary>
        /// <remarks>If the dictionary contains no value for the specified key, the
        /// value type's default value will be returned.</remarks>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="dictionary">Dictionary to search.</param>
        /// <param name="key">The key whose associated value it to be returned.</param>
        /// <returns>The value in the dictionary associated with the specified key, or the
        /// default value if the dictionary contains no value for the specified key.</returns>
        public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            // A missing key and a key stored with the default value both return default(TValue).
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }

        /// <summary>Sets a key/value pair in the specified dictionary.</summary>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="dictionary">Dictionary being operated on.</param>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to set.</param>
        public static void Put<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            // Add and the indexer are chosen explicitly so the call also works with dictionaries
            // whose indexer setter rejects new keys.
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
            else
            {
                dictionary[key] = value;
            }
        }

        /// <summary>Sets a key/value pair in the specified dictionary, returning any previous
        /// value.</summary>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="dictionary">Dictionary being operated on.</param>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>Returns the previous value in the dictionary, or the value type's default
        /// value (null or 0 for example) if the key was not in the dictionary.</returns>
        public static TValue Swap<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            // previousValue is default(TValue) when the key was absent, so a null or zero return
            // does not prove the key was new.
            if (!dictionary.TryGetValue(key, out var previousValue))
            {
                dictionary.Add(key, value);
            }
            else
            {
                dictionary[key] = value;
            }
            return previousValue;
        }
    }
}
