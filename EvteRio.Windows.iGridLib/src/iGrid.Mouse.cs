using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal MouseState mouseData;
		/// <summary>
		/// The cursor over a column divider that can be dragged. A divider drag lasts while the
		/// cursor is this one (IsDividerDragActive).
		/// </summary>
		internal Cursor hotTrackCursor = Cursors.VSplit;
		internal bool hotTrackEnabled;
		internal bool hotTrackSuppressed;
		internal iGHdrHotTrackFlags hotTrackFlags;
		internal iGHdrHotTrackFlags systemHotTrackFlags;
		internal bool isTrackingMouse;
		internal bool isCaptured;
		internal bool isColumnResizing;
		internal bool mouseDownLocked;
		internal iGCellNavigator currentCell;
		internal int focusedRow;
		/// <summary>The client x of the resize line shown, or -1.</summary>
		private int resizeLineX = -1;
		/// <summary>The cell a Shift click or a Shift key extends the selection from.</summary>
		private iGCellNavigator selectionAnchor = iGCellNavigator.Empty;
		/// <summary>The cell pressed last was the current cell before the press.</summary>
		private bool pressedCellWasCurrent;
		/// <summary>The press is the second one of a double click, so its release is no click.</summary>
		private bool suppressClick;

		/// <summary>
		/// Forgets the mouse operation or hover. A resize line still shown is erased and the
		/// images of a column drag are released; the grid repaints.
		/// </summary>
		internal void ResetMouseState()
		{
			if (mouseData.IsEmpty)
				return;
			if (resizeLineX >= 0)
				setResizeLine(resizeLineX);
			if (mouseData.operationState is RenderInfo)
			{
				RenderInfo dragData = (RenderInfo)mouseData.operationState;
				dragData.DragImage.Dispose();
				dragData.HeaderImage.Dispose();
			}
			mouseData.Clear();
			if (isVisualReady)
				Invalidate();
		}
		internal void ResetCurrentCell()
		{
			currentCell = iGCellNavigator.Empty;
			selectionAnchor = iGCellNavigator.Empty;
		}
		/// <summary>The grid shows no tool tips, so there is no tool tip timer to restart.</summary>
		internal void resetTooltipTimer()
		{
		}
		/// <summary>A column resize has ended: its state goes and the header shows its new look.</summary>
		internal void resetColResize()
		{
			mouseData.operationState = null;
			if (isVisualReady)
				Invalidate();
		}
		/// <summary>
		/// Shows the resize line at client x, from the top of the column header to the bottom of
		/// the rows, or erases it when it is shown there already; two calls with the same x leave
		/// the grid as it was.
		/// </summary>
		internal void setResizeLine(int x)
		{
			int top = GetBorderWidth();
			int bottom = GetRowsRect(RightToLeft == RightToLeft.Yes).Bottom;
			if (resizeLineX == x)
			{
				resizeLineX = -1;
				Invalidate(new Rectangle(x, top, 1, bottom - top));
				Update();
				return;
			}
			if (resizeLineX >= 0)
				setResizeLine(resizeLineX);
			resizeLineX = x;
			using (Graphics g = CreateGraphics())
			using (Pen pen = new Pen(ForeColor))
				g.DrawLine(pen, x, top, x, bottom - 1);
		}
		/// <summary>A drag selection is under way: the mouse payload is its anchor (LayoutInfo).</summary>
		internal bool IsMouseSelecting()
		{
			return mouseData.operationState is LayoutInfo;
		}
		/// <summary>
		/// The internal column index of the header cell at a level and display order: the column
		/// at that order. A header cell over several columns is named by its first one, which
		/// the hit test keeps in mouseData.colOrder.
		/// </summary>
		internal int getColIndex(int rowIndex, int order)
		{
			return ColIndexesByOrder[order];
		}
		/// <summary>The row header's own header cell belongs to column 0, the row text column.</summary>
		internal int getColIndex(bool isHeaderExtraCell, bool isRowHdrHdr, int rowIndex, int order)
		{
			if (isRowHdrHdr)
				return 0;
			return getColIndex(rowIndex, order);
		}
		/// <summary>The header has no extra rows, so no header cell lies on one: always -1.</summary>
		internal int getHeaderExtraRow(bool isHeaderExtraCell, bool isRowHdrHdr, int order)
		{
			return -1;
		}
		internal HeaderItem getHeaderItem(int rowIndex, int colIndex)
		{
			return colHdrInfos[cellIndexes[rowIndex * ColCount + colIndex]];
		}
		/// <summary>
		/// Whether the count columns from order on can be dragged as one, and where to: the
		/// targets start to end (display orders once the span is taken out). A header cell over
		/// the span on a higher level keeps the span inside it; without one every order from
		/// firstScrollableOrder on is a target. flags marks the levels whose cells lie inside the span,
		/// which a drop must not split. False when the span cuts a header cell in two or holds
		/// the row text column.
		/// </summary>
		internal bool GetColumnMoveRange(int order, int count, out int start, out int spanCount, out bool[] flags)
		{
			flags = new bool[groupCount];
			start = firstScrollableOrder;
			spanCount = ColCount - count;
			int last = order + count - 1;
			if (order < firstScrollableOrder || last >= ColCount)
				return false;
			for (int level = 0; level < groupCount; level++)
			{
				int first, end, otherFirst, otherEnd;
				GetHeaderSpan(level, order, out first, out end);
				GetHeaderSpan(level, last, out otherFirst, out otherEnd);
				if (first >= order && otherEnd <= last)
				{
					flags[level] = true;
					continue;
				}
				if (first != otherFirst)
					return false;
				start = Math.Max(first, firstScrollableOrder);
				spanCount = end - count + 1;
				break;
			}
			return true;
		}
		/// <summary>A header cell is dragged by itself: no span around it is dragged in its place.</summary>
		internal void getParentSpan(int order, out int start, out int count)
		{
			start = order;
			count = 1;
		}
		/// <summary>1 when a column of the span shows as a column header, 0 when none does.</summary>
		internal int getSpanKind(int start, int count)
		{
			for (int order = start; order < start + count; order++)
			{
				if (IsOrderShown(order))
					return 1;
			}
			return 0;
		}
		/// <summary>
		/// The two columns share a header cell on one of the flagged levels, so a drop between
		/// them would split it.
		/// </summary>
		internal bool isInSameBand(int colIndex1, int colIndex2, bool[] flags)
		{
			for (int level = 0; level < flags.Length; level++)
			{
				if (flags[level] && cellIndexes[level * ColCount + colIndex1] == cellIndexes[level * ColCount + colIndex2])
					return true;
			}
			return false;
		}
		/// <summary>
		/// The count columns at from can go to the display order to (counted once they are taken
		/// out): the columns they land between share no header cell on a flagged level.
		/// </summary>
		internal bool CanMoveColumns(int from, int to, int count, bool[] flags)
		{
			if (to < 0 || to > ColCount - count)
				return false;
			int before = to - 1 < from ? to - 1 : to - 1 + count;
			int after = to < from ? to : to + count;
			if (before < 0 || after >= ColCount)
				return true;
			return !isInSameBand(ColIndexesByOrder[before], ColIndexesByOrder[after], flags);
		}
		/// <summary>
		/// No column of the span can go into the group box: none is displayed and ungrouped, and
		/// none is grouped already (a band dragged inside the box moves there).
		/// </summary>
		internal bool isColSpanLocked(int order, int count)
		{
			for (int o = order; o < order + count; o++)
			{
				int colIndex = ColIndexesByOrder[o];
				if (IsColumnShown(colIndex) || sortObject != null && sortObject.IsGroupKey(colIndex))
					return false;
			}
			return true;
		}
		internal bool staySorted;
		internal bool IsCellCurrent(int rowIndex, int colIndex)
		{
			return currentCell.rowIndex == rowIndex && currentCell.colIndex == colIndex;
		}
		internal bool IsRowSelected(int rowIndex)
		{
			return selectedRows.FindRow(rowIndex) >= 0;
		}
		/// <summary>Selects or deselects a row: the selected rows are kept in selectedRows.</summary>
		internal void SelectRow(int rowIndex, bool selected)
		{
			if (selected)
				selectedRows.Add(rowIndex);
			else
				selectedRows.Remove(rowIndex);
			if (isVisualReady)
				Invalidate();
		}
		/// <summary>
		/// Moves the current cell for a navigation key and returns false when it does not move:
		/// the arrows by a visible row or a displayed column (Left and Right swap in right-to-left
		/// layout), PageUp and PageDown by a view of rows, Home and End to the first or last
		/// column (with Control also to the first or last row), Tab (backwards with Shift) to the
		/// next column and on to the next row. Shift with the other keys extends the selection
		/// from the anchor; otherwise the new current cell is the selection. The cell is scrolled
		/// into view.
		/// </summary>
		internal bool MoveCurCellByKey(Keys key, bool shift, bool control, bool alt)
		{
			if (alt)
				return false;
			if (RightToLeft == RightToLeft.Yes && (key == Keys.Left || key == Keys.Right))
				key = key == Keys.Left ? Keys.Right : Keys.Left;
			int row = currentCell.rowIndex;
			int order = currentCell.IsEmpty ? -1 : GetColumnOrder(currentCell.colIndex);
			switch (key)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.Tab:
					break;
				default:
					return false;
			}
			if (currentCell.IsEmpty)
			{
				// Without a current cell every navigation key goes to the first cell.
				row = NextVisibleRow(-1, 1);
				order = NextShownOrder(-1, 1);
			}
			else
			{
				switch (key)
				{
					case Keys.Up:
						row = NextVisibleRow(row, -1);
						break;
					case Keys.Down:
						row = NextVisibleRow(row, 1);
						break;
					case Keys.PageUp:
						row = GetPageRow(row, -1);
						break;
					case Keys.PageDown:
						row = GetPageRow(row, 1);
						break;
					case Keys.Left:
						order = NextShownOrder(order, -1);
						break;
					case Keys.Right:
						order = NextShownOrder(order, 1);
						break;
					case Keys.Home:
						if (control)
							row = NextVisibleRow(-1, 1);
						order = NextShownOrder(-1, 1);
						break;
					case Keys.End:
						if (control)
							row = NextVisibleRow(rowCount, -1);
						order = NextShownOrder(ColCount, -1);
						break;
					case Keys.Tab:
						int step = shift ? -1 : 1;
						order = IsGroupRow(row) ? -1 : NextShownOrder(order, step);
						if (order < 0)
						{
							row = NextVisibleRow(row, step);
							order = NextShownOrder(step > 0 ? -1 : ColCount, step);
						}
						break;
				}
			}
			if (row < 0 || order < 0)
				return false;
			int col = GetColumnForRow(row, ColIndexesByOrder[order]);
			if (IsCellCurrent(row, col))
				return false;
			MoveCurrentCellAndSelect(row, col, shift && key != Keys.Tab, false, false);
			EnsureCellVisible(row, col);
			return true;
		}
		/// <summary>
		/// The tree button of a row is hit: it shows in the tree column of a normal row and in
		/// the cell of a group row, where TreeButtonRectangle places it in the cell as painted
		/// (x, y, width, height: the row's level indent is taken off already).
		/// </summary>
		internal bool IsTreeButtonHit(int x, int y, int rowIndex, int order, iGRowType rowType, int treeIndent, int cellX, int cellY, int width, int height)
		{
			if (rowType == iGRowType.Normal && !IsTreeColumnAt(order))
				return false;
			return TreeButtonRectangle(cellX, cellY, width, height, RightToLeft == RightToLeft.Yes).Contains(x, y);
		}

		#region Hit testing

		/// <summary>
		/// What lies at a client point: a group box band, the row header's header cell or a
		/// column header cell (ColHdr), a row header (RowHdr) or a cell (Cell) with the button or
		/// check box under the point; null for anything else. onDivider tells that the point is
		/// on the divider at the far edge of the header cell found.
		/// </summary>
		private MouseState HitTestPoint(int x, int y, out bool onDivider)
		{
			onDivider = false;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle inner = GetInnerRect(rightToLeft);
			if (!inner.Contains(x, y))
				return null;
			MouseState hit = new MouseState();
			int headerHeight = colHdrVisible ? GetColHdrHeight() : 0;
			if (y < inner.Y + headerHeight)
			{
				hit.areaType = ElementState.ColHdr;
				hit.rowOrLevel = 0;
				hit.colSpan = 1;
				if (y < inner.Y + GetGroupBoxHeight())
				{
					Rectangle[] bands;
					using (Graphics g = CreateGraphics())
						bands = GetGroupBandBounds(g, rightToLeft);
					ColumnSpanInfo[] keys = iGSortObject.GetSortKeys(sortObject);
					for (int i = 0; i < bands.Length; i++)
					{
						if (bands[i].Contains(x, y))
						{
							hit.colOrder = GetColumnOrder(keys[i].ColIndex);
							hit.clientBounds = bands[i];
							hit.isOnGroupBox = true;
							return hit;
						}
					}
					return null;
				}
				Rectangle header = FixedCellRect(rightToLeft);
				if (rightToLeft ? x >= header.Right : x < header.X)
				{
					hit.IsRowHdrHdr = true;
					hit.colOrder = 0;
					hit.clientBounds = new Rectangle(rightToLeft ? header.Right : inner.X, header.Y, rowHeader.GetWidth(), header.Height);
					return hit;
				}
				return HitTestHeaderCell(x, y, hit, out onDivider) ? hit : null;
			}
			int row = GetRowAt(y);
			if (row < 0)
				return null;
			Rectangle rows = GetRowsRect(rightToLeft);
			int rowHeaderWidth = rowHeader.GetWidth();
			hit.rowOrLevel = row;
			if (rightToLeft ? x >= rows.Right - rowHeaderWidth : x < rows.X + rowHeaderWidth)
			{
				hit.areaType = ElementState.RowHdr;
				hit.clientBounds = GetRowBoundsHdr(row);
				return hit;
			}
			RowInfo info = GetRowData(row);
			int order;
			Rectangle content;
			if (IsGroupRow(row))
			{
				// A group row is one cell over all the columns, after its level indent.
				order = GetRowHeaderColumn();
				Rectangle cells = GetCellsArea();
				int indent = info.Level * levelIndentWidth;
				int width = cells.Width - indent;
				content = new Rectangle(rightToLeft ? cells.Right - indent - width : cells.X + indent, GetRowTop(row), width, info.Height - horzGridLinePen.Width);
			}
			else
			{
				order = GetColumnOrderAt(x);
				if (order < 0)
					return null;
				Rectangle cell = GetCellBounds(row, order, true);
				content = new Rectangle(rightToLeft ? cell.X + vertGridLinePen.Width : cell.X, cell.Y, cell.Width - vertGridLinePen.Width, cell.Height - horzGridLinePen.Width);
			}
			hit.areaType = ElementState.Cell;
			hit.colOrder = order;
			hit.colSpan = 1;
			hit.clientBounds = content;
			hit.ControlUnderMouse = HitTestCell(row, ColIndexesByOrder[order], x, y, content.X, content.Y, content.Width, content.Height, rightToLeft, false);
			return hit;
		}

		/// <summary>
		/// Fills hit with the column header cell at a point on the header cells, or with the cell
		/// whose divider the point is on (a few pixels either side of its far edge).
		/// </summary>
		private bool HitTestHeaderCell(int x, int y, MouseState hit, out bool onDivider)
		{
			onDivider = false;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int level = GetHeaderLevelAt(y);
			if (level < 0)
				return false;
			int order, left, width;
			bool isLeft;
			// The divider reaches 3 pixels into the next cell; 4 pixels back is the cell before.
			int probe = rightToLeft ? x + 4 : x - 4;
			if (getColHdrAt(x, y, false, out order, out left, out width, 0, rightToLeft, out isLeft))
			{
				SetHeaderCell(hit, level, order);
				Rectangle bounds = hit.clientBounds;
				if (rightToLeft ? x < bounds.Left + 4 : x >= bounds.Right - 4)
					onDivider = true;
				else if ((rightToLeft ? x >= bounds.Right - 3 : x < bounds.Left + 3) &&
					getColHdrAt(probe, y, false, out order, out left, out width, 0, rightToLeft, out isLeft))
				{
					int first, last;
					GetHeaderSpan(level, order, out first, out last);
					if (first != hit.colOrder)
					{
						SetHeaderCell(hit, level, order);
						onDivider = true;
					}
				}
				return true;
			}
			if (!getColHdrAt(probe, y, false, out order, out left, out width, 0, rightToLeft, out isLeft))
				return false;
			SetHeaderCell(hit, level, order);
			onDivider = true;
			return true;
		}

		/// <summary>
		/// Names the header cell at a level and display order in hit: its lowest level, its first
		/// display order, the orders it spans and its bounds.
		/// </summary>
		private void SetHeaderCell(MouseState hit, int level, int order)
		{
			int id = cellIndexes[level * ColCount + ColIndexesByOrder[order]];
			while (level > 0 && cellIndexes[(level - 1) * ColCount + ColIndexesByOrder[order]] == id)
				level--;
			int first, last;
			GetHeaderSpan(level, order, out first, out last);
			hit.rowOrLevel = level;
			hit.colOrder = first;
			hit.colSpan = last - first + 1;
			hit.clientBounds = getColHdrBounds(level, first);
		}

		/// <summary>The first and last display order of the header cell at a level and display order.</summary>
		private void GetHeaderSpan(int level, int order, out int first, out int last)
		{
			int offset = level * ColCount;
			int id = cellIndexes[offset + ColIndexesByOrder[order]];
			first = order;
			while (first > 0 && cellIndexes[offset + ColIndexesByOrder[first - 1]] == id)
				first--;
			last = order;
			while (last < ColCount - 1 && cellIndexes[offset + ColIndexesByOrder[last + 1]] == id)
				last++;
		}

		/// <summary>The visible header level at client y (level 0 is the bottom one), or -1.</summary>
		private int GetHeaderLevelAt(int y)
		{
			int bottom = GetInnerRect(RightToLeft == RightToLeft.Yes).Y + GetColHdrHeight();
			for (int level = 0; level < groupCount; level++)
			{
				if (!columnHeaderRows[level].Visible)
					continue;
				int top = bottom - columnHeaderRows[level].Height;
				if (y >= top && y < bottom)
					return level;
				bottom = top;
			}
			return -1;
		}

		/// <summary>The display order of the displayed column at client x, or -1.</summary>
		private int GetColumnOrderAt(int x)
		{
			int order, left, width;
			bool isLeft;
			getColHdrAt(x, 0, true, out order, out left, out width, 0, RightToLeft == RightToLeft.Yes, out isLeft);
			return order;
		}

		/// <summary>The visible row at client y, or -1: the frozen rows, then the scrolled ones below them.</summary>
		private int GetRowAt(int y)
		{
			Rectangle rows = GetRowsRect(RightToLeft == RightToLeft.Yes);
			if (y < rows.Y || y >= rows.Bottom)
				return -1;
			int frozenBottom = rows.Y + GetFrozenRowsHeight();
			int top, row, end;
			if (y < frozenBottom)
			{
				top = rows.Y;
				row = 0;
				end = Math.Min(FrozenRowCount, rowCount);
			}
			else
			{
				top = frozenBottom - scrollOffset;
				row = pivotRowIndex;
				end = rowCount;
			}
			for (; row < end; row++)
			{
				if (!IsRowShown(row))
					continue;
				int height = GetRowData(row).Height;
				if (y < top + height)
					return y >= top ? row : -1;
				top += height;
			}
			return -1;
		}

		/// <summary>
		/// The client bounds of the group box bands in band order, as DrawColHdrLevels draws them:
		/// a staircase from 6 pixels in, each band 4 pixels after the one before and 10 lower,
		/// mirrored in right-to-left layout.
		/// </summary>
		private Rectangle[] GetGroupBandBounds(Graphics g, bool rightToLeft)
		{
			Rectangle[] bounds = new Rectangle[GetSortCount()];
			if (bounds.Length == 0)
				return bounds;
			MeasureGroupBands(g);
			Rectangle box = getGroupBoxBounds(rightToLeft);
			int height = GetHeaderTextHeight();
			int bandX = box.X + 6;
			for (int i = 0; i < bounds.Length; i++)
			{
				int width = columnWidths[i];
				int x = rightToLeft ? 2 * box.X + box.Width - width - bandX : bandX;
				bounds[i] = new Rectangle(x, getGroupBoxItemTop(i, box.Y), width, height);
				bandX += width + 4;
			}
			return bounds;
		}

		/// <summary>The two hits name the same element (area, cell or header cell).</summary>
		private static bool IsSameElement(MouseState a, MouseState b)
		{
			return !a.IsEmpty && !b.IsEmpty && a.areaType == b.areaType && a.rowOrLevel == b.rowOrLevel &&
				a.colOrder == b.colOrder && a.colSpan == b.colSpan && a.IsRowHdrHdr == b.IsRowHdrHdr &&
				a.isOnGroupBox == b.isOnGroupBox;
		}

		#endregion Hit testing

		#region Current cell and selection

		private bool IsGroupRow(int rowIndex)
		{
			return GetRowData(rowIndex).Type != iGRowType.Normal;
		}

		internal bool IsOrderShown(int order)
		{
			return IsColumnShown(ColIndexesByOrder[order]);
		}

		/// <summary>The next visible row after (step 1) or before (step -1) a row, or -1.</summary>
		private int NextVisibleRow(int rowIndex, int step)
		{
			for (int row = rowIndex + step; row >= 0 && row < rowCount; row += step)
			{
				if (IsRowShown(row))
					return row;
			}
			return -1;
		}

		/// <summary>The next displayed column's display order after (step 1) or before (step -1) an order, or -1.</summary>
		private int NextShownOrder(int order, int step)
		{
			for (int o = order + step; o >= 0 && o < ColCount; o += step)
			{
				if (IsOrderShown(o))
					return o;
			}
			return -1;
		}

		/// <summary>
		/// The row PageDown (step 1) or PageUp (step -1) goes to: the farthest visible row whose
		/// rows from the current one fit in the view of scrolled rows, at least the next one; -1
		/// when there is none.
		/// </summary>
		private int GetPageRow(int rowIndex, int step)
		{
			int view = GetRowsAreaHeight() - 2 * GetBorderWidth() - GetFrozenRowsHeight();
			int target = -1;
			int height = 0;
			for (int row = NextVisibleRow(rowIndex, step); row >= 0; row = NextVisibleRow(row, step))
			{
				height += GetRowData(row).Height;
				if (height > view && target >= 0)
					break;
				target = row;
			}
			return target;
		}

		/// <summary>
		/// The column the current cell takes in a row: the group cell's column in a group row,
		/// else the given column when it is displayed, or the first displayed one.
		/// </summary>
		private int GetColumnForRow(int rowIndex, int colIndex)
		{
			if (IsGroupRow(rowIndex))
				return ColIndexesByOrder[GetRowHeaderColumn()];
			if (IsOrderShown(GetColumnOrder(colIndex)))
				return colIndex;
			int order = NextShownOrder(-1, 1);
			return order < 0 ? colIndex : ColIndexesByOrder[order];
		}

		/// <summary>A cell takes part in the selection as the painter shows it: its style and its column allow it.</summary>
		private bool IsCellSelectable(int rowIndex, int colIndex)
		{
			ColumnInfo col = columns[colIndex];
			return PickSelectable(GetCell(rowIndex, colIndex).Style, GetRowData(rowIndex).Style, col.CellStyle) && col.AllowSelection;
		}

		private bool IsCellSelected(int rowIndex, int colIndex)
		{
			return selectedCells.IndexOf(new iGCellNavigator(rowIndex, colIndex)) >= 0;
		}

		private void SelectCell(int rowIndex, int colIndex, bool selected)
		{
			iGCellNavigator cell = new iGCellNavigator(rowIndex, colIndex);
			if (!selected)
				selectedCells.Remove(cell);
			else if (IsCellSelectable(rowIndex, colIndex))
				selectedCells.Add(cell);
		}

		private void ClearSelection()
		{
			selectedCells.OnRowsCleared();
			selectedRows.ClearAllRows();
		}

		/// <summary>
		/// Selects the cells between two cells: in the visible rows between them, those of the
		/// displayed columns between them in display order (a group row has one cell); with rows,
		/// the rows themselves.
		/// </summary>
		private void SelectRange(iGCellNavigator from, int rowIndex, int colIndex, bool rows)
		{
			int firstRow = Math.Min(from.rowIndex, rowIndex);
			int lastRow = Math.Max(from.rowIndex, rowIndex);
			int fromOrder = GetColumnOrder(from.colIndex);
			int toOrder = GetColumnOrder(colIndex);
			int firstOrder = Math.Min(fromOrder, toOrder);
			int lastOrder = Math.Max(fromOrder, toOrder);
			for (int row = firstRow; row <= lastRow; row++)
			{
				if (!IsRowShown(row))
					continue;
				if (rows)
					SelectRow(row, true);
				else if (IsGroupRow(row))
					SelectCell(row, ColIndexesByOrder[GetRowHeaderColumn()], true);
				else
				{
					for (int order = firstOrder; order <= lastOrder; order++)
					{
						if (IsOrderShown(order))
							SelectCell(row, ColIndexesByOrder[order], true);
					}
				}
			}
		}

		/// <summary>
		/// Makes a cell current as a click or a key does and selects with it: by default only the
		/// new current cell (its row in row mode or with rows) is selected; extend adds the range
		/// from the anchor; toggle keeps the selection and flips the cell (or the range with
		/// extend is added to it).
		/// </summary>
		private void MoveCurrentCellAndSelect(int rowIndex, int colIndex, bool extend, bool toggle, bool rows)
		{
			rows |= RowMode;
			if (selectionAnchor.IsEmpty || selectionAnchor.rowIndex >= rowCount || selectionAnchor.colIndex >= ColCount)
				selectionAnchor = currentCell.IsEmpty ? new iGCellNavigator(rowIndex, colIndex) : currentCell;
			bool wasSelected = rows ? IsRowSelected(rowIndex) : IsCellSelected(rowIndex, colIndex);
			if (!toggle)
				ClearSelection();
			if (extend)
				SelectRange(selectionAnchor, rowIndex, colIndex, rows);
			else if (rows)
				SelectRow(rowIndex, !toggle || !wasSelected);
			else
				SelectCell(rowIndex, colIndex, !toggle || !wasSelected);
			if (!extend)
				selectionAnchor = new iGCellNavigator(rowIndex, colIndex);
			currentCell = new iGCellNavigator(rowIndex, colIndex);
			if (isVisualReady)
				Invalidate();
		}

		#endregion Current cell and selection

		#region Cell controls

		/// <summary>A click on a row's tree button expands or collapses it.</summary>
		private void ToggleRowExpanded(int rowIndex)
		{
			RowInfo info = GetRowData(rowIndex);
			InsertOrRemove(rowIndex, info, !info.Expanded);
		}

		/// <summary>
		/// A click on a check box: unchecked becomes checked, checked becomes indeterminate where
		/// the cell allows three states and unchecked otherwise, indeterminate becomes unchecked.
		/// The value keeps its type: a CheckState, a number (0, 1, 2) or a bool (two states
		/// only); an empty cell gets a CheckState with three states, else a bool. Read-only and
		/// disabled cells keep their value.
		/// </summary>
		private void ToggleCheckBox(int rowIndex, int colIndex)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			iGCellStyle rowStyle = GetRowData(rowIndex).Style;
			iGCellStyle colStyle = columns[colIndex].CellStyle;
			if (PickReadOnly(cell.Style, rowStyle, colStyle) || !PickEnabled(cell.Style, rowStyle, colStyle))
				return;
			CellDrawFlags flags = PickDrawTypeFlags(cell.Style, rowStyle, colStyle);
			object value = cell.Value;
			bool threeStates = (flags & CellDrawFlags.AllowThreeStates) != 0 && !(value is bool);
			CheckState state = ToCheckState(value, flags);
			CheckState next;
			if (state == CheckState.Unchecked)
				next = CheckState.Checked;
			else if (state == CheckState.Checked && threeStates)
				next = CheckState.Indeterminate;
			else
				next = CheckState.Unchecked;
			object newValue;
			if (value is CheckState || value == null && threeStates)
				newValue = next;
			else if (value != null && IsNumericType(value.GetType()))
				newValue = Convert.ChangeType((int)next, value.GetType());
			else
				newValue = next == CheckState.Checked;
			UpdateCellValue(rowIndex, colIndex, newValue, true, false);
		}

		/// <summary>
		/// Fits a column to its contents, the default of a divider double click: the widest of
		/// its header cells over it alone (with the sort info and the header edge) and of its
		/// cells in the visible rows (with the level indent and tree button in the tree column),
		/// with the grid line.
		/// </summary>
		private void AutoFitColumnToContents(int colIndex)
		{
			ColumnInfo col = columns[colIndex];
			int order = GetColumnOrder(colIndex);
			bool treeColumn = IsTreeColumnAt(order);
			IiGControlPaint painter = paintProvider.GetControlPaint();
			int width = 0;
			using (Graphics g = CreateGraphics())
			{
				for (int level = 0; level < groupCount; level++)
				{
					int first, last;
					GetHeaderSpan(level, order, out first, out last);
					if (!columnHeaderRows[level].Visible || first != last)
						continue;
					HeaderItem item = getHeaderItem(level, colIndex);
					Font font = ResolveCellFont(level, colIndex, true, item.Style, null, col.HeaderStyle, iGControlState.Normal, false, false, false, false);
					int height = columnHeaderRows[level].Height - GetHeaderRowOffset(level);
					int itemWidth = GetContentWidth(g, font, height, int.MaxValue, item.Value, null, item.ImageIndex, level, colIndex, true, item.Style, null, col.HeaderStyle);
					iGSortOrder sortOrder;
					int sortLevel;
					DetectColHeaderSortInfo(level, colIndex, false, out sortOrder, out sortLevel);
					itemWidth += MeasureSortInfo(g, level, colIndex, sortLevel, painter, item.Style, col.HeaderStyle, false, false);
					if (drawingSystemBackground)
					{
						iGIndent edge = painter.GetHeaderIndent(false);
						itemWidth += edge.Left + edge.Right;
					}
					width = Math.Max(width, itemWidth + verticalLinePen.Width);
				}
				for (int row = 0; row < rowCount; row++)
				{
					if (!IsRowShown(row) || IsGroupRow(row))
						continue;
					Cell cell = GetCell(row, colIndex);
					RowInfo info = GetRowData(row);
					bool alternate = IsRowAlternateShaded(row);
					Font font = ResolveCellFont(row, colIndex, false, cell.Style, info.Style, col.CellStyle, iGControlState.Normal, alternate, !alternate, false, false);
					int cellWidth = GetContentWidth(g, font, info.Height - horzGridLinePen.Width, int.MaxValue, cell.Value, cell.AuxValue, cell.ImageIndex, row, colIndex, false, cell.Style, info.Style, col.CellStyle);
					cellWidth += GetTreeIndent(row, order);
					if (treeColumn && info.TreeButton != iGTreeButtonState.Absent)
						cellWidth += GetTreeButtonWidth();
					width = Math.Max(width, cellWidth + vertGridLinePen.Width);
				}
			}
			ResizeColumn(colIndex, width);
		}

		#endregion Cell controls
	}
}
