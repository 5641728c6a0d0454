/*
 * Provides two multi-value containers. MultiList keeps a fixed number of value lists addressed by
 * an int slot; its Key type parameter is not used. MultiSortedDictionary keeps a list of values
 * per key in a SortedDictionary and creates a key's list on its first Add.
 */
using System.Collections.Generic;

namespace common.util
{

	public class MultiList<Key, Value>
	{
		List<List<Value>> keyList;
		List<Value> ListData;

		/// <summary>
		/// Size sets the number of slots for good, so every method only accepts keys from 0 to
		/// Size-1 and nothing adds slots later.
		/// </summary>
		public MultiList(int Size)
		{
			keyList = new List<List<Value>>();
			for (int i = 0; i < Size; i++)
			{
				keyList.Add(new List<Value>());
			}
		}

		public void Add(int _key, Value _value)
		{
			keyList[_key].Add(_value);
		}

		public Value Get(int _key, int Index)
		{
			ListData = keyList[_key];
			return ListData[Index];
		}
		/// <summary>
		/// Returns the stored list itself, so changes made through it show up in the MultiList.
		/// </summary>
		public List<Value> Get(int _key)
		{
			return keyList[_key];
		}
		public List<Value> this[int _key] { get { return keyList[_key]; } }


		public void Remove(int _key, Value _value)
		{
			keyList[_key].Remove(_value);
		}

		public void Remove(int _key, int Index)
		{
			keyList[_key].RemoveAt(Index);
		}

		public int Size(int _key)
		{
			return keyList[_key].Count;
		}

		public int Size()
		{
			return keyList.Count;
		}

	}


	public class MultiSortedDictionary<Key, Value>
	{
		private SortedDictionary<Key, List<Value>> dic_;

		public MultiSortedDictionary() {
			dic_ = new SortedDictionary<Key, List<Value>>();
		}

		public MultiSortedDictionary(System.Collections.Generic.IComparer<Key> comparer) {
			dic_ = new SortedDictionary<Key, List<Value>>(comparer);
		}

		/// <summary>
		/// Values for an existing key are appended, so duplicates are kept in insertion order under
		/// that key.
		/// </summary>
		public void Add(Key key, Value value) {
			List<Value> values = null;
			if (dic_.TryGetValue(key, out values)) {
				values.Add(value);
			}
			else {
				values = new List<Value>();
				values.Add(value);
				dic_.Add(key, values);
			}
		}

		public bool ContainsKey(Key key)
		{
			return dic_.ContainsKey(key);
		}

		/// <summary>
		/// Gives null for a missing key instead of throwing; for a present key it returns the
		/// stored list.
		/// </summary>
		public List<Value> this[Key key] {
			get {
				List<Value> values = null;

				if (!dic_.TryGetValue(key, out values)) {
				}

				return values;
			}
		}

		/// <summary>
		/// Keys come out in the order of the comparer passed to the constructor, or the default
		/// order for Key.
		/// </summary>
		public IEnumerable<Key> keys
		{
			get
			{
				return dic_.Keys;
			}
		}

		public int Count() {
			return dic_.Count;
		}

		public void Clear () {
			dic_.Clear();
		}
	}
}
