using System;

namespace EvteRio.Windows.iGridLib
{
	internal class GridRow
	{
		internal GridRow(int blockSize, int columnCount)
		{
			throw new NotImplementedException();
		}
		internal int Count { get; }
		internal RowInfo GetRow(int offset)
		{
			throw new NotImplementedException();
		}
		internal RowInfo GetRowInfo(int offset)
		{
			throw new NotImplementedException();
		}
		internal RowInfo GetInfo(int offset)
		{
			throw new NotImplementedException();
		}
		internal RowInfo c(int offset)
		{
			throw new NotImplementedException();
		}
		internal Cell GetCell(int offset, int col)
		{
			throw new NotImplementedException();
		}
		internal Cell d(int offset, int col)
		{
			throw new NotImplementedException();
		}
		internal void SetRow(int offset, RowInfo row)
		{
			throw new NotImplementedException();
		}
		internal int AddRows(int count, Cell[] defaultCells, RowInfo row)
		{
			throw new NotImplementedException();
		}
		internal void ResetCells(int offset, Cell[] defaultCells)
		{
			throw new NotImplementedException();
		}
		internal void SetCells(int offset, Cell[] cells)
		{
			throw new NotImplementedException();
		}
		internal void SetCell(int offset, int col, Cell cell)
		{
			throw new NotImplementedException();
		}
		internal void SetCellValue(int offset, int col, object value)
		{
			throw new NotImplementedException();
		}
		internal void SetCellAuxValue(int offset, int col, object value)
		{
			throw new NotImplementedException();
		}
		internal void SetCellImageIndex(int offset, int col, int imageIndex)
		{
			throw new NotImplementedException();
		}
		internal void SetCellStyle(int offset, int col, iGCellStyle style)
		{
			throw new NotImplementedException();
		}
		internal void SetVisible(int offset, bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetKey(int offset, string key)
		{
			throw new NotImplementedException();
		}
		internal void SetRowType(int offset, iGRowType type)
		{
			throw new NotImplementedException();
		}
		internal void SetLevel(int offset, int level)
		{
			throw new NotImplementedException();
		}
		internal void SetLocked(int offset, bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetMarked(int offset, bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetTreeButton(int offset, iGTreeButtonState state)
		{
			throw new NotImplementedException();
		}
		internal void SetSlotState(int offset, int state, bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetExpandedFlag(int offset, bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetStyle(int offset, iGCellStyle style)
		{
			throw new NotImplementedException();
		}
	}
}
