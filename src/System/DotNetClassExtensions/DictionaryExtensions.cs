using System.Collections.Generic;

namespace System.DotNetClassExtensions
{
    /// <summary>
    /// Extensions of the .NET collection classes.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>The value under the key, or the given default where the dictionary has none.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
