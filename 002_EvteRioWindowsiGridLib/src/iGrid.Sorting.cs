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
		/// <summary>Rows are grouped while the group box is shown and holds a column.</summary>
		internal bool IsGrouped()
		{
			return hasTreeLayout && sortObject != null && sortObject.Count > 0;
		}
		internal bool IsColumnGrouped(int colIndex)
		{
			return IsGrouped() && sortObject.entries[colIndex].SortOrder != iGSortOrder.None;
		}
		/// <summary>
		/// True when the row must move to keep its sorted place after this part of the cell (or
		/// of the row, when colIndex is -1) changes; only in stay-sorted mode.
		/// </summary>
		internal bool IsSortedBy(int rowIndex, int colIndex, iGSortType part)
		{
			if (!isReadOnlyCell)
				return false;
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
