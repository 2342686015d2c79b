using System;
using System.Collections;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal GridRow[] rowBlocks;
		internal RowSlot[] rowSlots;
		internal Stack pendingRows;
		internal Cell[] defaultCells;
		internal int blockCount;
		internal int blockSize;
		internal int rowCount;
		internal int unsortableRowCount;
		internal int visibleRowTotal;
		internal int totalRowHeight;
		internal int groupRowCount;
		internal int cachedIndex;
		internal int FrozenRowCount { get; set; }
		internal ColumnInfo[] columns;
		internal int[] ColIndexesByOrder;
		internal int ColCount { get; set; }
		internal int frozenColumnCount;
		internal int trailingColumns;
		internal int lastShownColIndex;
		internal int columnWidthSum;
		internal int[] columnWidths;
		internal int shownColCount;
		internal KeyIndex rowKeyIndex;
		internal KeyIndex colKeyIndex;
		internal iGRowPattern rowPattern;
		internal iGColPattern colPattern;
		internal iGCol defaultCol;
		internal iGColCollection colCollection;
		internal iGRowCollection rowCollection;
		internal iGCellCollection cellCollection;
		internal iGCellStyle[] groupRowStyles;
		internal const int cDefaultPageCapacity = 0;
		/// <summary>Rows per block of rowBlocks.</summary>
		internal const int cDefaultBlockSize = 256;
		internal const int cDefaultColWidth = 75;
		internal const int cDefaultRowHeight = 17;

		internal void CreateRowBlocks()
		{
			blockSize = cDefaultBlockSize;
			rowBlocks = new GridRow[4];
			blockCount = 0;
			rowSlots = new RowSlot[0];
			pendingRows = new Stack();
			defaultCells = new Cell[0];
			columns = new ColumnInfo[0];
			ColIndexesByOrder = new int[0];
			ColCount = 0;
			rowKeyIndex = new KeyIndex();
			colKeyIndex = new KeyIndex();
			cellIndexes = new int[0];
			colHdrInfos = new HeaderItem[0];
		}

		/// <summary>
		/// Adds count default columns at internal index index; they show just before the column
		/// that held index, or last. With updateLayout the layout follows.
		/// </summary>
		internal void InsertColumns(int index, object pattern, int count, bool updateLayout)
		{
			if (index < 0 || index > ColCount || count < 0)
				throw new ArgumentOutOfRangeException();
			if (count == 0)
				return;
			EndEditing();
			ResetMouseState();
			int oldCount = ColCount;
			ColumnInfo[] newColumns = new ColumnInfo[oldCount + count];
			Array.Copy(columns, 0, newColumns, 0, index);
			Array.Copy(columns, index, newColumns, index + count, oldCount - index);
			for (int i = 0; i < count; i++)
				newColumns[index + i] = CreateDefaultColumnInfo();
			columns = newColumns;
			InsertSortColumns(index, count);

			int at = index < oldCount ? GetColumnOrder(index) : oldCount;
			int[] newOrder = new int[oldCount + count];
			for (int order = 0; order < oldCount; order++)
				newOrder[order < at ? order : order + count] = ColIndexesByOrder[order] >= index ? ColIndexesByOrder[order] + count : ColIndexesByOrder[order];
			for (int i = 0; i < count; i++)
				newOrder[at + i] = index + i;
			ColIndexesByOrder = newOrder;

			Cell cell = new Cell();
			cell.ImageIndex = HeaderItem.cDefaultImageIndex;
			defaultCells = (Cell[])ArrayResizer.InsertRange(defaultCells, typeof(Cell), index, count, oldCount, true);
			for (int i = 0; i < count; i++)
				defaultCells[index + i] = cell;
			for (int block = 0; block < blockCount; block++)
				rowBlocks[block].InsertColumns(index, count, cell);
			colKeyIndex.ResetRange(index, count, oldCount);

			int levels = Math.Max(groupCount, 1);
			int[] newCellIndexes = new int[levels * (oldCount + count)];
			List<HeaderItem> items = new List<HeaderItem>(colHdrInfos);
			for (int level = 0; level < levels; level++)
			{
				for (int col = 0; col < oldCount + count; col++)
				{
					int pos = level * (oldCount + count) + col;
					if (col >= index && col < index + count)
					{
						newCellIndexes[pos] = items.Count;
						items.Add(new HeaderItem(null));
					}
					else
					{
						newCellIndexes[pos] = cellIndexes[level * oldCount + (col < index ? col : col - count)];
					}
				}
			}
			cellIndexes = newCellIndexes;
			colHdrInfos = items.ToArray();
			ColCount = oldCount + count;

			if (lastShownColIndex >= index)
				lastShownColIndex += count;
			for (int i = 0; i < count; i++)
			{
				ColumnInfo col = columns[index + i];
				if (IsColumnShown(col.Visible, col.IgnoreGrouping, index + i))
				{
					columnWidthSum += col.Width;
					shownColCount++;
					if (lastShownColIndex < 0 || GetColumnOrder(index + i) > GetColumnOrder(lastShownColIndex))
						lastShownColIndex = index + i;
				}
			}
			if (updateLayout)
			{
				if (autoFitColumns)
				{
					ResetAutoFitCache();
					AutoResizeColumns(oldCount, count, false, false);
				}
				UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnShowCol, false);
				if (isVisualReady)
				{
					UpdateScrollBars();
					Invalidate();
				}
			}
		}

		internal static ColumnInfo CreateDefaultColumnInfo()
		{
			ColumnInfo col = new ColumnInfo();
			col.Width = cDefaultColWidth;
			col.MinWidth = 0;
			col.MaxWidth = -1;
			col.Resizable = true;
			col.Visible = true;
			col.AllowSelection = true;
			col.CellStyle = new iGCellStyle();
			col.HeaderStyle = new iGColHdrStyle();
			return col;
		}

		/// <summary>
		/// Row data stays in its block when rows move; only rowSlots, which ShiftRows has
		/// already moved, maps row indexes to it. The current cell moves with its row, and the
		/// moved rows take the tree visibility of their new place.
		/// </summary>
		internal void MoveRowData(int start, int count, int target)
		{
			if (!currentCell.IsEmpty)
				currentCell.rowIndex = RowIndexList.MovedIndex(currentCell.rowIndex, start, target, count);
			for (int row = target; row < target + count; row++)
				UpdateTreeVisibility(row);
		}

		/// <summary>The current cell moves down with the rows at and after start.</summary>
		internal void PrepareRowsInsert(int start, int count)
		{
			if (!currentCell.IsEmpty && currentCell.rowIndex >= start)
				currentCell.rowIndex += count;
		}

		/// <summary>A current cell in the removed rows is dropped; one after them moves up.</summary>
		internal void PrepareRowsRemoval(int start, int count)
		{
			if (currentCell.IsEmpty || currentCell.rowIndex < start)
				return;
			if (currentCell.rowIndex < start + count)
				currentCell = iGCellNavigator.Empty;
			else
				currentCell.rowIndex -= count;
		}

		internal void NotifyRowsInserted(int start, int count)
		{
			if (autoFitCells)
				ResetAutoFitCache();
		}

		internal void NotifyRowsRemoved(int start, int count)
		{
			if (autoFitCells)
				ResetAutoFitCache();
		}

		/// <summary>The row keys and the scroll state go with the rows.</summary>
		internal void NotifyRowsCleared()
		{
			rowKeyIndex.Clear();
			cachedIndex = -1;
			pivotRowIndex = FrozenRowCount;
			parityCount = 0;
			scrollOffset = 0;
			if (autoFitCells)
				ResetAutoFitCache();
		}

		internal void RefreshRow(int rowIndex)
		{
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Fits the row's height to the tallest content of its displayed cells, each measured at
		/// its column's width, with the row's bottom grid line.
		/// </summary>
		internal void SetRowHeightAuto(int rowIndex)
		{
			RowInfo info = GetRowData(rowIndex);
			bool alternate = IsRowAlternateShaded(rowIndex);
			int height = 0;
			using (System.Drawing.Graphics g = CreateGraphics())
			{
				for (int order = 0; order < ColCount; order++)
				{
					int colIndex = ColIndexesByOrder[order];
					ColumnInfo col = columns[colIndex];
					if (!IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
						continue;
					Cell cell = GetCell(rowIndex, colIndex);
					System.Drawing.Font font = ResolveCellFont(rowIndex, colIndex, false, cell.Style, info.Style, col.CellStyle, iGControlState.Normal, alternate, !alternate, false, false);
					int cellHeight = GetContentHeight(g, font, col.Width - vertGridLinePen.Width, cell.Value, cell.AuxValue, cell.ImageIndex, rowIndex, colIndex, false, cell.Style, info.Style, col.CellStyle);
					height = Math.Max(height, cellHeight);
				}
			}
			SetRowHeight(rowIndex, height + horzGridLinePen.Width, true);
		}

		/// <summary>
		/// Expands or collapses the row: the rows below it with a higher level show or hide.
		/// </summary>
		internal void InsertOrRemove(int rowIndex, RowInfo row, bool expand)
		{
			SetRowExpandedFlag(rowIndex, expand);
			bool layoutChanged = false;
			for (int i = rowIndex + 1; i < rowCount && GetRowData(i).Level > row.Level; i++)
				layoutChanged |= UpdateTreeVisibility(i);
			if (layoutChanged)
				UpdateScrollBars();
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Sets the row's TreeVisible from its ancestors and keeps the visible row counters in
		/// step. Returns true when the scroll bars need updating.
		/// </summary>
		private bool UpdateTreeVisibility(int rowIndex)
		{
			return SetTreeVisible(rowIndex, IsTreeBranchVisible(rowIndex, GetRowData(rowIndex).Level));
		}

		/// <summary>
		/// Sets the row's TreeVisible and keeps the visible row counters in step. Returns true
		/// when the scroll bars need updating.
		/// </summary>
		private bool SetTreeVisible(int rowIndex, bool treeVisible)
		{
			RowInfo info = GetRowData(rowIndex);
			if (treeVisible == info.TreeVisible)
				return false;
			bool oldVisible = AndFlags(info.Visible, info.TreeVisible);
			info.TreeVisible = treeVisible;
			RowSlot slot = rowSlots[rowIndex];
			rowBlocks[slot.Block].SetRow(slot.Offset, info);
			return UpdateRowVisibility(rowIndex, oldVisible, AndFlags(info.Visible, treeVisible), info.Height, info.Height, true);
		}

		/// <summary>
		/// A row of level at rowIndex shows in the tree when its nearest ancestor (the closest row
		/// above with a lower level) is expanded and shows itself.
		/// </summary>
		internal bool IsTreeBranchVisible(int rowIndex, int level)
		{
			for (int i = rowIndex - 1; i >= 0; i--)
			{
				RowInfo info = GetRowData(i);
				if (info.Level < level)
					return info.Expanded && info.TreeVisible;
			}
			return true;
		}

		/// <summary>The tree column is not the first column in display order.</summary>
		internal bool IsTreeColNotFirst()
		{
			return IsTreeMode() && ColCount > 1 && !IsTreeColumn(ColIndexesByOrder[GetNextColumn(GetFirstColumn())]);
		}

		internal ColumnInfo GetColumnInfo(int colIndex)
		{
			return columns[colIndex];
		}

		/// <summary>The display order of a column.</summary>
		internal int GetColumnOrder(int colIndex)
		{
			return Array.IndexOf(ColIndexesByOrder, colIndex, 0, ColCount);
		}

		internal void ValidateColumnWidth(int width, int minWidth, int maxWidth)
		{
			if (width < 0 || minWidth < 0 || (maxWidth >= 0 && (maxWidth < minWidth || width > maxWidth)) || width < minWidth)
				throw new ArgumentOutOfRangeException("Width");
		}

		/// <summary>
		/// Sets the width of a column, kept within its limits, and returns true when it changed.
		/// </summary>
		internal bool TrySetColumnWidth(int colIndex, int width, bool keepCount)
		{
			ColumnInfo col = columns[colIndex];
			if (width < col.MinWidth)
				width = col.MinWidth;
			if (col.MaxWidth >= 0 && width > col.MaxWidth)
				width = col.MaxWidth;
			if (width == col.Width)
				return false;
			if (!keepCount && IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
				columnWidthSum += width - col.Width;
			columns[colIndex].Width = width;
			return true;
		}

		/// <summary>A column header cell: a header row (level) and an internal column index.</summary>
		internal void CheckColIndex(int rowIndex, int colIndex)
		{
			if (rowIndex < 0 || rowIndex >= groupCount)
				throw new ArgumentOutOfRangeException("rowIndex");
			ValidateColIndex(colIndex);
		}

		internal bool IsKeyCol(int colIndex)
		{
			return IsTreeColumn(colIndex);
		}

		/// <summary>
		/// True for the first displayed column after the row text column: it carries the tree
		/// buttons when no tree column is set.
		/// </summary>
		internal bool IsScrollableCol(int order)
		{
			return order >= 0 && order == NextShownOrder(-1, 1);
		}

		internal bool GetActualUseShowCols()
		{
			return IsTreeMode();
		}
	}
}
