using System;

namespace EvteRio.Windows.iGridLib
{
	internal class iGSortObject
	{
		internal int Count { get; }
		internal SortEntry[] entries;
		internal static ColumnSpanInfo[] GetSortKeys(iGSortObject sortObject)
		{
			throw new NotImplementedException();
		}
		internal void MoveGroupColumn(int colIndex, int position)
		{
			throw new NotImplementedException();
		}
		internal void InsertGroupColumns(int position, int displayStart, int count)
		{
			throw new NotImplementedException();
		}
		internal void SetSortOrderAt(int position, iGSortOrder order)
		{
			throw new NotImplementedException();
		}
	}
}
