using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A block of rows (an element of iGrid.rowBlocks): room for a fixed number of rows, each
	/// with its RowInfo and one Cell per column. Rows are only added at the end; freed rows are
	/// reused through iGrid.pendingRows.
	/// </summary>
	internal class GridRow
	{
		private RowInfo[] rows;
		private Cell[][] cells;
		private int count;

		internal GridRow(int blockSize, int columnCount)
		{
			rows = new RowInfo[blockSize];
			cells = new Cell[blockSize][];
		}

		/// <summary>The number of rows in use.</summary>
		internal int Count
		{
			get { return count; }
		}

		internal RowInfo GetRow(int offset)
		{
			return rows[offset];
		}

		internal Cell GetCell(int offset, int col)
		{
			return cells[offset][col];
		}

		internal void SetRow(int offset, RowInfo row)
		{
			rows[offset] = row;
		}

		/// <summary>
		/// Adds count rows with a copy of defaultCells each and returns the offset of the first.
		/// </summary>
		internal int AddRows(int count, Cell[] defaultCells, RowInfo row)
		{
			int first = this.count;
			for (int i = 0; i < count; i++)
			{
				rows[this.count] = row;
				cells[this.count] = (Cell[])defaultCells.Clone();
				this.count++;
			}
			return first;
		}

		internal void ResetCells(int offset, Cell[] defaultCells)
		{
			cells[offset] = (Cell[])defaultCells.Clone();
		}

		/// <summary>
		/// Copies the row's cells into the given array.
		/// </summary>
		internal void SetCells(int offset, Cell[] cells)
		{
			Array.Copy(this.cells[offset], cells, cells.Length);
		}

		internal void SetCell(int offset, int col, Cell cell)
		{
			cells[offset][col] = cell;
		}

		internal void SetCellValue(int offset, int col, object value)
		{
			cells[offset][col].Value = value;
		}

		internal void SetCellAuxValue(int offset, int col, object value)
		{
			cells[offset][col].AuxValue = value;
		}

		internal void SetCellImageIndex(int offset, int col, int imageIndex)
		{
			cells[offset][col].ImageIndex = imageIndex;
		}

		internal void SetCellStyle(int offset, int col, iGCellStyle style)
		{
			cells[offset][col].Style = style;
		}

		internal void SetVisible(int offset, bool value)
		{
			rows[offset].Visible = value;
		}

		internal void SetKey(int offset, string key)
		{
			rows[offset].Key = key;
		}

		internal void SetRowType(int offset, iGRowType type)
		{
			rows[offset].Type = type;
		}

		internal void SetLevel(int offset, int level)
		{
			rows[offset].Level = level;
		}

		internal void SetSortable(int offset, bool value)
		{
			rows[offset].Sortable = value;
		}

		internal void SetSelectable(int offset, bool value)
		{
			rows[offset].Selectable = value;
		}

		internal void SetTreeButton(int offset, iGTreeButtonState state)
		{
			rows[offset].TreeButton = state;
		}

		/// <summary>Nothing reads a row's slot state bits, so none are kept.</summary>
		internal void SetSlotState(int offset, int state, bool value)
		{
		}

		internal void SetExpandedFlag(int offset, bool value)
		{
			rows[offset].Expanded = value;
		}

		internal void SetStyle(int offset, iGCellStyle style)
		{
			rows[offset].Style = style;
		}

		/// <summary>
		/// Widens every row in use by count cells at index, each a copy of cell.
		/// </summary>
		internal void InsertColumns(int index, int count, Cell cell)
		{
			for (int row = 0; row < this.count; row++)
			{
				Cell[] old = cells[row];
				Cell[] wider = new Cell[old.Length + count];
				Array.Copy(old, 0, wider, 0, index);
				for (int i = 0; i < count; i++)
					wider[index + i] = cell;
				Array.Copy(old, index, wider, index + count, old.Length - index);
				cells[row] = wider;
			}
		}
	}
}
