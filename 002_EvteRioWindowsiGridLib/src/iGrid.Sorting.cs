using System;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal iGSortObject sortObject;
		internal void startSorting()
		{
			throw new NotImplementedException();
		}
		internal void finishSorting(bool flag)
		{
			throw new NotImplementedException();
		}
		internal bool IsGrouped()
		{
			throw new NotImplementedException();
		}
		internal bool IsColumnGrouped(int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool IsSortedBy(int rowIndex, int colIndex, iGSortType part)
		{
			throw new NotImplementedException();
		}
		internal bool IsDropDownTextSorted(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal int GetSortedInsertIndex(iGRowType type, iGCellStyle style, int index)
		{
			throw new NotImplementedException();
		}
		internal int FindSortedRowPosition(iGRowType type, iGCellStyle style, Cell[] cells, int rowIndex, int frozenRowCount, bool flag)
		{
			throw new NotImplementedException();
		}
		internal int GetSortKeyCount()
		{
			throw new NotImplementedException();
		}
		internal void GetColumnSortInfo(int colIndex, bool flag, int keyCount, out iGSortOrder order, out int level)
		{
			throw new NotImplementedException();
		}
		internal iGSortOrder GetColumnSortOrder(int colIndex)
		{
			throw new NotImplementedException();
		}
		internal void DetectColHeaderSortInfo(int rowIndex, int colIndex, bool flag, out iGSortOrder order, out int level)
		{
			throw new NotImplementedException();
		}
		internal CellNavigatorList rowMoveListener;
		internal RowIndexList colMoveListener;
	}
}
