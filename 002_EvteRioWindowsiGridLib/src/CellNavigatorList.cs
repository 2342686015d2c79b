using System;

namespace EvteRio.Windows.iGridLib
{
	internal class CellNavigatorList
	{
		internal int Count()
		{
			throw new NotImplementedException();
		}
		internal int IndexOf(iGCellNavigator item)
		{
			throw new NotImplementedException();
		}
		internal int IndexOf(iGCellNavigator item, int start)
		{
			throw new NotImplementedException();
		}
		internal iGCellNavigator GetItem(int index)
		{
			throw new NotImplementedException();
		}
		internal int FindNextRow(int row, int start)
		{
			throw new NotImplementedException();
		}
		internal void MoveRows(int start, int target, int count)
		{
			throw new NotImplementedException();
		}
		internal void OnRowsInserted(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void OnRowsRemoved(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void OnRowsCleared()
		{
			throw new NotImplementedException();
		}
	}
}
