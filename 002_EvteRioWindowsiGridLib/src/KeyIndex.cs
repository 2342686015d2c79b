using System;

namespace EvteRio.Windows.iGridLib
{
	internal class KeyIndex
	{
		internal bool IsActive()
		{
			throw new NotImplementedException();
		}
		internal void Clear()
		{
			throw new NotImplementedException();
		}
		internal int IndexOf(string key, int count)
		{
			throw new NotImplementedException();
		}
		internal void AddKey(int index, string key, object tag, int count, int capacity, bool checkUnique)
		{
			throw new NotImplementedException();
		}
		internal string ChangeKey(int index, string newKey, string oldKey, int count, int capacity, bool checkUnique)
		{
			throw new NotImplementedException();
		}
		internal void Complete(int count)
		{
			throw new NotImplementedException();
		}
		internal void Shift(int start, int count, int total)
		{
			throw new NotImplementedException();
		}
		internal void ResetRange(int start, int count, int total)
		{
			throw new NotImplementedException();
		}
		internal void MoveRange(int total, int start, int count, int target)
		{
			throw new NotImplementedException();
		}
	}
}
