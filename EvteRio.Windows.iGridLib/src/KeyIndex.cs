using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The keys of rows (iGrid.rowKeyIndex) or columns (iGrid.colKeyIndex) by index, with a
	/// lookup from key to index. The count arguments are the number of rows or columns the caller
	/// has at the time of the call.
	/// </summary>
	internal class KeyIndex
	{
		private string[] keys = new string[0];
		private int keyCount;
		private Dictionary<string, int> lookup;

		/// <summary>True while some index has a key; only then can a key be duplicated.</summary>
		internal bool IsActive()
		{
			return keyCount > 0;
		}

		internal void Clear()
		{
			keys = new string[0];
			keyCount = 0;
			lookup = null;
		}

		/// <summary>Returns the index that has key, or -1.</summary>
		internal int IndexOf(string key, int count)
		{
			if (string.IsNullOrEmpty(key) || keyCount == 0)
				return -1;
			if (lookup == null)
			{
				lookup = new Dictionary<string, int>();
				for (int i = 0; i < count && i < keys.Length; i++)
				{
					if (keys[i] != null && !lookup.ContainsKey(keys[i]))
						lookup.Add(keys[i], i);
				}
			}
			int index;
			return lookup.TryGetValue(key, out index) ? index : -1;
		}

		internal void AddKey(int index, string key, object tag, int count, int capacity, bool checkUnique)
		{
			ChangeKey(index, key, null, count, capacity, checkUnique);
		}

		/// <summary>
		/// Gives index the key newKey (an empty key is stored as null) and returns what is stored.
		/// With checkUnique a key that another index has throws.
		/// </summary>
		internal string ChangeKey(int index, string newKey, string oldKey, int count, int capacity, bool checkUnique)
		{
			if (newKey != null && newKey.Length == 0)
				newKey = null;
			if (newKey != null && checkUnique)
			{
				int other = IndexOf(newKey, count);
				if (other >= 0 && other != index)
					throw new ArgumentException("Key already exists");
			}
			EnsureLength(Math.Max(count, index + 1));
			if (keys[index] != null)
				keyCount--;
			keys[index] = newKey;
			if (newKey != null)
				keyCount++;
			lookup = null;
			return newKey;
		}

		internal void Complete(int count)
		{
			lookup = null;
		}

		/// <summary>Removes the keys of count indexes at start; total is the count before.</summary>
		internal void Shift(int start, int count, int total)
		{
			if (start >= keys.Length)
				return;
			int end = Math.Min(start + count, keys.Length);
			for (int i = start; i < end; i++)
			{
				if (keys[i] != null)
					keyCount--;
			}
			Array.Copy(keys, end, keys, start, keys.Length - end);
			Array.Clear(keys, keys.Length - (end - start), end - start);
			lookup = null;
		}

		/// <summary>Opens a gap of count indexes without keys at start; total is the count before.</summary>
		internal void ResetRange(int start, int count, int total)
		{
			EnsureLength(total + count);
			keys = (string[])ArrayResizer.InsertRange(keys, typeof(string), start, count, total, false);
			lookup = null;
		}

		/// <summary>Moves the keys of count indexes from start so that they begin at target.</summary>
		internal void MoveRange(int total, int start, int count, int target)
		{
			EnsureLength(total);
			ArrayResizer.Move(keys, start, target, count);
			lookup = null;
		}

		private void EnsureLength(int length)
		{
			if (keys.Length < length)
				Array.Resize(ref keys, Math.Max(length, 2 * keys.Length));
		}
	}
}
