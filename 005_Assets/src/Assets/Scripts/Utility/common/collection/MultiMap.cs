using System.Collections.Generic;

namespace common.collection
{
	/// <summary>
	/// Several values per key, in the order added; a key never added gives no values.
	/// (common.util.MultiSortedDictionary sorts its keys, which Type keys can't be, and gives null for unknown keys.)
	/// </summary>
	public class MultiMap<TKey, TValue>
	{
		private readonly Dictionary<TKey, List<TValue>> map = new Dictionary<TKey, List<TValue>>();

		public void Add(TKey key, TValue value)
		{
			List<TValue> values;
			if (!map.TryGetValue(key, out values))
			{
				values = new List<TValue>();
				map.Add(key, values);
			}
			values.Add(value);
		}

		public IEnumerable<TValue> this[TKey key]
		{
			get
			{
				List<TValue> values;
				return map.TryGetValue(key, out values) ? values : new List<TValue>();
			}
		}
	}
}
