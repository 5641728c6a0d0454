using System.Collections.Generic;

namespace common
{
	public static class DictionaryExtension
	{
		/// <summary>The value of the key, or null (the type's default) when the key is missing.</summary>
		public static TValue Get<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
		{
			TValue value;
			dictionary.TryGetValue(key, out value);
			return value;
		}
	}
}
