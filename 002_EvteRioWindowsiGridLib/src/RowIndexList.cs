using System;

namespace EvteRio.Windows.iGridLib
{
	internal class RowIndexList
	{
		internal int Count()
		{
			throw new NotImplementedException();
		}
		internal int FindRow(int row)
		{
			throw new NotImplementedException();
		}
		internal int FindRow(int row, int start)
		{
			throw new NotImplementedException();
		}
		internal void ShiftRows(int start, int target, int count)
		{
			throw new NotImplementedException();
		}
		internal void RemoveRowRange(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void SetRowRange(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void ClearAllRows()
		{
			throw new NotImplementedException();
		}
	}
}
