using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal bool isVisualReady;
		internal int levelIndentWidth;
		internal int buttonPadding;
		internal int pivotRowIndex;
		internal int parityCount;
		internal int scrollOffset;
		internal int suspendCount;
		internal int firstScrollableOrder;
		internal int groupCount;
		internal int borderWidth;
		internal float dpiY;
		internal bool autoFitColumns;
		internal bool autoFitCells;
		internal bool isScrolling;
		internal bool stretchComboButton;
		internal bool horzScrollFrozen;
		internal bool hasTreeLayout;
		internal bool colHdrVisible;
		internal HeaderRowInfo[] columnHeaderRows;
		internal int[] cellIndexes;
		internal HeaderItem[] colHdrInfos;
		internal RowHeaderPainter rowHeader;
		internal GridScrollBar HorizontalScrollBar { get; set; }
		internal GridScrollBar VerticalScrollBar { get; set; }
		/// <summary>
		/// Whether UpdateScrollBars shows the scroll bars. Kept apart from ScrollBar.Visible, which
		/// stays false while the grid itself is not shown.
		/// </summary>
		internal bool hScrollBarShown;
		internal bool vScrollBarShown;

		/// <summary>
		/// Lays the grid out again after a change of sizes: the width of the frozen columns
		/// (suspendCount), the width of all columns with the group levels (columnWidthSum), then
		/// the scroll bars and the scroll state.
		/// </summary>
		internal void RecalculateLayout()
		{
			int frozenWidth = 0;
			int widthSum = 0;
			bool first = true;
			for (int order = 0; order < ColCount; order++)
			{
				int width = GetColumnWidthAt(order, ref first);
				widthSum += width;
				if (order < frozenColumnCount)
					frozenWidth += width;
			}
			suspendCount = frozenWidth;
			columnWidthSum = widthSum;
			UpdateScrollBars();
		}

		/// <summary>
		/// The width a column takes on screen: 0 when it is not displayed; the first displayed
		/// column also holds the group levels (GetSortIndentWidth), as DrawHeaderRegion draws it.
		/// </summary>
		private int GetColumnWidthAt(int order, ref bool first)
		{
			int colIndex = ColIndexesByOrder[order];
			ColumnInfo col = columns[colIndex];
			if (!IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
				return 0;
			int width = col.Width;
			if (first)
				width += GetSortIndentWidth();
			first = false;
			return width;
		}

		/// <summary>
		/// Shows the scroll bars the rows and columns need, places them inside the border (the
		/// vertical one on the left in right-to-left layout) and brings both scroll positions back
		/// into their ranges.
		/// </summary>
		internal void UpdateScrollBars()
		{
			int border = GetBorderWidth();
			int vBarWidth = SystemInformation.VerticalScrollBarWidth;
			int hBarHeight = SystemInformation.HorizontalScrollBarHeight;
			int cellsWidth = Width - 2 * border - rowHeader.GetWidth();
			int rowsHeight = Height - 2 * border - (colHdrVisible ? GetColHdrHeight() : 0);
			bool needV = totalRowHeight > rowsHeight;
			bool needH = columnWidthSum > cellsWidth - (needV ? vBarWidth : 0);
			if (needH && !needV)
				needV = totalRowHeight > rowsHeight - hBarHeight;
			vScrollBarShown = needV;
			hScrollBarShown = needH;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int barsHeight = Math.Max(Height - 2 * border - (needH ? hBarHeight : 0), 0);
			VerticalScrollBar.Bounds = new Rectangle(rightToLeft ? border : Width - border - vBarWidth, border, vBarWidth, barsHeight);
			VerticalScrollBar.Visible = needV;
			Rectangle inner = GetInnerRect(rightToLeft);
			HorizontalScrollBar.Bounds = new Rectangle(inner.X, Height - border - hBarHeight, Math.Max(inner.Width, 0), hBarHeight);
			HorizontalScrollBar.Visible = needH;
			SetVerticalPosition(VerticalScrollBar.GetScrollPosition());
			SetHorizontalPosition(HorizontalScrollBar.GetScrollPosition());
		}

		/// <summary>
		/// Scrolls so that the top of the pivot row is value pixels into the scrollable rows (the
		/// scroll position is value + scrollOffset). The rows or heights above the pivot have
		/// changed by then, so the same rows stay in view. A pivot past the last row kept no row
		/// in view (there were no scrollable rows), so the view then starts at the top.
		/// </summary>
		internal void GrowScrollRange(int value)
		{
			if (pivotRowIndex >= rowCount)
				SetVerticalPosition(0);
			else
				SetVerticalPosition(value + scrollOffset);
		}

		/// <summary>The same as GrowScrollRange, after rows or heights above the pivot shrank.</summary>
		internal void ShrinkScrollRange(int value)
		{
			GrowScrollRange(value);
		}

		internal bool HasScrollableRows()
		{
			return rowCount > FrozenRowCount;
		}

		/// <summary>Scrolls back to the first scrollable row.</summary>
		internal void ResetPivotRow()
		{
			SetVerticalPosition(0);
		}

		/// <summary>
		/// Sets the vertical scroll position in pixels, kept within the scrollable rows, and finds
		/// the rows the view starts with: the pivot row (the first scrollable row painted),
		/// scrollOffset (its pixels above the view) and parityCount (the visible rows before it,
		/// for the alternate row colours).
		/// </summary>
		internal void SetVerticalPosition(int position)
		{
			int frozenHeight = GetFrozenRowsHeight();
			int scrollHeight = totalRowHeight - frozenHeight;
			int viewHeight = Math.Max(GetRowsAreaHeight() - 2 * GetBorderWidth() - frozenHeight, 1);
			if (position > scrollHeight - viewHeight)
				position = scrollHeight - viewHeight;
			if (position < 0)
				position = 0;
			VerticalScrollBar.Minimum = 0;
			VerticalScrollBar.Maximum = Math.Max(scrollHeight - 1, 0);
			VerticalScrollBar.LargeChange = viewHeight;
			VerticalScrollBar.SmallChange = Math.Max(rowPattern.Height, 1);
			VerticalScrollBar.Value = position;

			int visibleRows = 0;
			for (int row = 0; row < FrozenRowCount && row < rowCount; row++)
			{
				if (IsRowShown(row))
					visibleRows++;
			}
			pivotRowIndex = FrozenRowCount;
			scrollOffset = 0;
			parityCount = visibleRows;
			int top = 0;
			for (int row = FrozenRowCount; row < rowCount; row++)
			{
				RowInfo info = GetRowData(row);
				if (!AndFlags(info.Visible, info.TreeVisible))
					continue;
				if (top + info.Height > position)
				{
					pivotRowIndex = row;
					scrollOffset = position - top;
					parityCount = visibleRows;
					break;
				}
				top += info.Height;
				visibleRows++;
			}
		}

		/// <summary>
		/// Sets the horizontal scroll position in pixels, kept within the scrollable columns (those
		/// after the frozen ones).
		/// </summary>
		internal void SetHorizontalPosition(int position)
		{
			int scrollWidth = columnWidthSum - suspendCount;
			int viewWidth = Math.Max(GetCellsArea().Width - suspendCount, 1);
			if (position > scrollWidth - viewWidth)
				position = scrollWidth - viewWidth;
			if (position < 0)
				position = 0;
			HorizontalScrollBar.Minimum = 0;
			HorizontalScrollBar.Maximum = Math.Max(scrollWidth - 1, 0);
			HorizontalScrollBar.LargeChange = viewWidth;
			HorizontalScrollBar.SmallChange = Math.Max(rowPattern.Height, 1);
			HorizontalScrollBar.Value = position;
		}

		/// <summary>The height of the visible frozen rows.</summary>
		private int GetFrozenRowsHeight()
		{
			int height = 0;
			for (int row = 0; row < FrozenRowCount && row < rowCount; row++)
			{
				RowInfo info = GetRowData(row);
				if (AndFlags(info.Visible, info.TreeVisible))
					height += info.Height;
			}
			return height;
		}

		/// <summary>
		/// The height below the column header, less the horizontal scroll bar; the border is still
		/// in it (IsScrollBarNeeded takes it off).
		/// </summary>
		internal int GetRowsAreaHeight()
		{
			int height = Height - (colHdrVisible ? GetColHdrHeight() : 0);
			if (hScrollBarShown)
				height -= SystemInformation.HorizontalScrollBarHeight;
			return height;
		}

		internal bool IsScrollBarNeeded(int rowsAreaHeight, int borderWidth)
		{
			return totalRowHeight > rowsAreaHeight - 2 * borderWidth;
		}

		/// <summary>
		/// Fits the displayed resizable columns to the width of the cells area, each in
		/// proportion to its width and within its limits. start and count name the columns that
		/// changed; they share the width with all the others, so every column is fitted again.
		/// The scroll bars follow unless noLayout is set, the paint unless noRedraw is.
		/// </summary>
		internal void AutoResizeColumns(int start, int count, bool noLayout, bool noRedraw)
		{
			int available = Width - 2 * GetBorderWidth() - rowHeader.GetWidth() - getVScrollBarWidth() - GetSortIndentWidth();
			int fixedWidth = 0;
			int resizableWidth = 0;
			for (int order = 0; order < ColCount; order++)
			{
				int colIndex = ColIndexesByOrder[order];
				ColumnInfo col = columns[colIndex];
				if (!IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
					continue;
				if (col.Resizable)
					resizableWidth += col.Width;
				else
					fixedWidth += col.Width;
			}
			int room = available - fixedWidth;
			if (resizableWidth <= 0 || room <= 0)
				return;
			for (int order = 0; order < ColCount; order++)
			{
				int colIndex = ColIndexesByOrder[order];
				ColumnInfo col = columns[colIndex];
				if (!IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex) || !col.Resizable)
					continue;
				TrySetColumnWidth(colIndex, (int)((long)col.Width * room / resizableWidth), false);
			}
			if (isVisualReady)
			{
				if (!noLayout)
					RecalculateLayout();
				if (!noRedraw)
					Invalidate();
			}
		}

		internal void UpdateColumnAutoWidths(bool noLayout, bool noRedraw)
		{
			AutoResizeColumns(0, ColCount, noLayout, noRedraw);
		}

		/// <summary>
		/// After the user resized columns: the auto-fit columns share the width again, then the
		/// layout follows the new widths.
		/// </summary>
		internal void MakeColumnsAutoWidth()
		{
			if (autoFitColumns)
				AutoResizeColumns(0, ColCount, true, true);
			RecalculateLayout();
		}

		/// <summary>
		/// AutoResizeColumns measures the widths each time and keeps nothing, so there is nothing
		/// to reset.
		/// </summary>
		internal void ResetAutoFitCache()
		{
		}

		/// <summary>The changes after which the column header heights fit their contents.</summary>
		internal iGHdrAutoHeightFlags colHdrAutoHeightFlags = iGHdrAutoHeightFlags.None;
		internal void UpdateHeaderAutoHeight(iGHdrAutoHeightFlags flags, bool noRedraw)
		{
			if (IsHeaderAutoHeightOn(flags))
				updateColHdrHeights(0, ColCount - 1, true, noRedraw);
		}
		internal bool IsHeaderAutoHeightOn(iGHdrAutoHeightFlags flags)
		{
			return (colHdrAutoHeightFlags & flags) != 0;
		}

		/// <summary>
		/// Fits each header level to the height its cells in the display orders start to end
		/// need. With fitAll the level takes that height; otherwise it only grows to it (the
		/// other columns may need more).
		/// </summary>
		internal void updateColHdrHeights(int start, int end, bool fitAll, bool noRedraw)
		{
			bool changed = false;
			using (Graphics g = CreateGraphics())
			{
				for (int level = 0; level < groupCount; level++)
				{
					int needed = 0;
					for (int order = Math.Max(start, 0); order <= end && order < ColCount; order++)
					{
						int colIndex = ColIndexesByOrder[order];
						ColumnInfo col = columns[colIndex];
						if (!IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
							continue;
						HeaderItem item = getHeaderItem(level, colIndex);
						Font font = ResolveCellFont(level, colIndex, true, item.Style, null, col.HeaderStyle, iGControlState.Normal, false, false, false, false);
						int height = GetContentHeight(g, font, col.Width, item.Value, null, item.ImageIndex, level, colIndex, true, item.Style, null, col.HeaderStyle) + GetHeaderRowOffset(level);
						if (drawingSystemBackground)
						{
							iGIndent indent = paintProvider.GetControlPaint().GetHeaderIndent(false);
							height += indent.Top + indent.Bottom;
						}
						needed = Math.Max(needed, height);
					}
					if (!fitAll && needed < columnHeaderRows[level].Height)
						continue;
					if (needed != columnHeaderRows[level].Height)
					{
						columnHeaderRows[level].Height = needed;
						changed = true;
					}
				}
			}
			if (changed && isVisualReady)
			{
				RecalculateLayout();
				if (!noRedraw)
					Invalidate();
			}
		}

		/// <summary>Horizontal scrolling is in effect: the columns are wider than the view.</summary>
		internal bool IsHorizontalLayout()
		{
			return hScrollBarShown;
		}

		/// <summary>
		/// The room at the far edge of the cells area that group row content keeps free. The
		/// scroll bars lie outside the cells area, so there is none.
		/// </summary>
		internal int GetHorzScrollInset()
		{
			return 0;
		}

		internal int getVScrollBarWidth()
		{
			return vScrollBarShown ? SystemInformation.VerticalScrollBarWidth : 0;
		}

		/// <summary>Scrolls vertically as little as needed to show the row (frozen rows always show).</summary>
		internal void ScrollIntoViewVertically(int rowIndex)
		{
			if (rowIndex < FrozenRowCount)
				return;
			int top = 0;
			for (int row = FrozenRowCount; row < rowIndex; row++)
			{
				RowInfo info = GetRowData(row);
				if (AndFlags(info.Visible, info.TreeVisible))
					top += info.Height;
			}
			int viewHeight = GetRowsAreaHeight() - 2 * GetBorderWidth() - GetFrozenRowsHeight();
			int position = VerticalScrollBar.GetScrollPosition();
			if (!ScrollToShow(top, GetRowData(rowIndex).Height, viewHeight, ref position))
				return;
			SetVerticalPosition(position);
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>Scrolls the cell into view, vertically and then horizontally.</summary>
		internal void EnsureCellVisible(int rowIndex, int colIndex)
		{
			ScrollIntoViewVertically(rowIndex);
			int order = GetColumnOrder(colIndex);
			if (order < frozenColumnCount)
				return;
			int left = 0;
			bool first = true;
			int width = 0;
			for (int o = 0; o <= order; o++)
			{
				width = GetColumnWidthAt(o, ref first);
				if (o < order && o >= frozenColumnCount)
					left += width;
			}
			int viewWidth = GetCellsArea().Width - suspendCount;
			int position = HorizontalScrollBar.GetScrollPosition();
			if (!ScrollToShow(left, width, viewWidth, ref position))
				return;
			SetHorizontalPosition(position);
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// The scroll position that shows start..start + length in a view as long as view with
		/// the least scrolling (the start when it does not fit); false when it shows already.
		/// </summary>
		private static bool ScrollToShow(int start, int length, int view, ref int position)
		{
			if (start < position || length > view)
				position = start;
			else if (start + length > position + view)
				position = start + length - view;
			else
				return false;
			return true;
		}

		/// <summary>
		/// The client Y of the row's top: frozen rows follow the header, scrollable rows the
		/// frozen ones, moved by the scroll position. A hidden row gets the top of the next row.
		/// </summary>
		internal int GetRowTop(int rowIndex)
		{
			int top = GetRowsRect(RightToLeft == RightToLeft.Yes).Y;
			int start = 0;
			if (rowIndex >= FrozenRowCount)
			{
				top += GetFrozenRowsHeight() - scrollOffset;
				start = pivotRowIndex;
				for (int row = rowIndex; row < pivotRowIndex; row++)
				{
					if (IsRowShown(row))
						top -= GetRowData(row).Height;
				}
			}
			for (int row = start; row < rowIndex; row++)
			{
				if (IsRowShown(row))
					top += GetRowData(row).Height;
			}
			return top;
		}

		internal Rectangle GetRowBoundsHdr(int rowIndex)
		{
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle rows = GetRowsRect(rightToLeft);
			int width = rowHeader.GetWidth();
			int x = rightToLeft ? rows.Right - width : rows.X;
			return new Rectangle(x, GetRowTop(rowIndex), width, GetRowData(rowIndex).Height);
		}

		/// <summary>The client bounds of a cell by its internal column index, as painted.</summary>
		internal Rectangle GetCellBounds(int rowIndex, int colIndex)
		{
			return GetCellBounds(rowIndex, GetColumnOrder(colIndex), true);
		}

		/// <summary>
		/// The client bounds of a cell by the display order of its column. The column's whole
		/// width, or with asPainted the cell as PaintRows draws it: in the tree column a
		/// scrollable row's cell starts after its level indent.
		/// </summary>
		internal Rectangle GetCellBounds(int rowIndex, int order, bool asPainted)
		{
			int width;
			int x = GetColumnLeft(order, false, out width);
			if (asPainted)
			{
				int indent = GetTreeIndent(rowIndex, order);
				if (RightToLeft != RightToLeft.Yes)
					x += indent;
				width -= indent;
			}
			return new Rectangle(x, GetRowTop(rowIndex), width, GetRowData(rowIndex).Height);
		}

		/// <summary>
		/// The level indent PaintRows puts before a cell: a scrollable row's level times
		/// LevelIndent in the tree column, else none.
		/// </summary>
		internal int GetTreeIndent(int rowIndex, int order)
		{
			RowInfo info = GetRowData(rowIndex);
			return rowIndex >= FrozenRowCount && info.Level > 0 && IsTreeColumnAt(order) ? info.Level * levelIndentWidth : 0;
		}

		/// <summary>
		/// The tree column PaintRows uses: the set one in tree mode, else the first displayed
		/// column.
		/// </summary>
		private bool IsTreeColumnAt(int order)
		{
			return GetActualUseShowCols() ? IsKeyCol(ColIndexesByOrder[order]) : IsScrollableCol(order);
		}

		/// <summary>
		/// The client left edge and the width of the column at a display order; columns after the
		/// frozen ones move with the horizontal scroll position unless unscrolled is set.
		/// </summary>
		private int GetColumnLeft(int order, bool unscrolled, out int width)
		{
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle cells = GetCellsArea();
			int offset = 0;
			bool first = true;
			for (int o = 0; o < order; o++)
				offset += GetColumnWidthAt(o, ref first);
			width = GetColumnWidthAt(order, ref first);
			if (order >= frozenColumnCount && !unscrolled)
				offset -= HorizontalScrollBar.GetScrollPosition();
			return rightToLeft ? cells.Right - offset - width : cells.X + offset;
		}

		/// <summary>The cells part of the rows area: no row headers.</summary>
		internal Rectangle GetCellsArea()
		{
			return GridRect(RightToLeft == RightToLeft.Yes);
		}

		internal Rectangle GetCellRect(int rowIndex, int colIndex)
		{
			return GetCellBounds(rowIndex, colIndex);
		}

		/// <summary>
		/// Where a cell's image may go: the cell as painted less its grid lines, its tree button
		/// and its content indent; withButton also takes off the ellipsis button.
		/// </summary>
		internal Rectangle GetCellImageRect(int rowIndex, int colIndex, bool withButton)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			RowInfo info = GetRowData(rowIndex);
			iGCellStyle colStyle = columns[colIndex].CellStyle;
			Rectangle bounds = GetCellBounds(rowIndex, colIndex);
			bounds.Width -= vertGridLinePen.Width;
			bounds.Height -= horzGridLinePen.Width;
			if (info.TreeButton != iGTreeButtonState.Absent && IsTreeColumnAt(GetColumnOrder(colIndex)))
				bounds = CutFromStart(bounds, GetTreeButtonWidth());
			return GetContentRect(bounds, cell.Style, info.Style, colStyle, withButton);
		}

		/// <summary>Where a cell's text may go: the image room less the image and its gap.</summary>
		internal Rectangle GetCellTextRect(int rowIndex, int colIndex)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			RowInfo info = GetRowData(rowIndex);
			Rectangle image = GetCellImageRect(rowIndex, colIndex, false);
			return GetTextRect(image, rowIndex, colIndex, false, cell.ImageIndex, cell.Style, info.Style, columns[colIndex].CellStyle);
		}

		/// <summary>
		/// Where a header cell's image may go: the header cell less its lines, the header edge
		/// the painter draws and the content indent.
		/// </summary>
		internal Rectangle GetHeaderImageRect(int rowIndex, int colIndex, bool withButton)
		{
			HeaderItem item = getHeaderItem(rowIndex, colIndex);
			Rectangle bounds = getColHdrBounds(rowIndex, GetColumnOrder(colIndex));
			bounds.Width -= verticalLinePen.Width;
			bounds.Height -= GetHeaderRowOffset(rowIndex);
			if (drawingSystemBackground)
			{
				iGIndent edge = paintProvider.GetControlPaint().GetHeaderIndent(RightToLeft == RightToLeft.Yes);
				bounds = new Rectangle(bounds.X + edge.Left, bounds.Y + edge.Top, bounds.Width - edge.Left - edge.Right, bounds.Height - edge.Top - edge.Bottom);
			}
			return GetContentRect(bounds, item.Style, null, columns[colIndex].HeaderStyle, withButton);
		}

		internal Rectangle GetHeaderTextRect(int rowIndex, int colIndex)
		{
			HeaderItem item = getHeaderItem(rowIndex, colIndex);
			Rectangle image = GetHeaderImageRect(rowIndex, colIndex, false);
			return GetTextRect(image, rowIndex, colIndex, true, item.ImageIndex, item.Style, null, columns[colIndex].HeaderStyle);
		}

		/// <summary>Takes width pixels off the side the content starts at.</summary>
		private Rectangle CutFromStart(Rectangle bounds, int width)
		{
			if (RightToLeft != RightToLeft.Yes)
				bounds.X += width;
			bounds.Width -= width;
			return bounds;
		}

		private Rectangle GetContentRect(Rectangle bounds, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool withButton)
		{
			if (withButton && (PickDrawTypeFlags(cellStyle, rowStyle, colStyle) & CellDrawFlags.HasEllipsisButton) != 0)
			{
				int buttonWidth = GetButtonSize(bounds.Width, bounds.Height).Width + buttonPadding;
				bounds.Width -= buttonWidth;
				if (RightToLeft == RightToLeft.Yes)
					bounds.X += buttonWidth;
			}
			iGIndent indent = PickContentIndent(cellStyle, rowStyle, colStyle);
			if (RightToLeft == RightToLeft.Yes)
				indent = CellLayout.MirrorIndent(indent);
			return new Rectangle(bounds.X + indent.Left, bounds.Y + indent.Top, bounds.Width - indent.Left - indent.Right, bounds.Height - indent.Top - indent.Bottom);
		}

		private Rectangle GetTextRect(Rectangle image, int rowIndex, int colIndex, bool isHeader, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			ImageList list = PickImageList(cellStyle, rowStyle, colStyle, isHeader);
			if (list == null || imageIndex < 0 || imageIndex >= list.Images.Count || (PickDrawFlags(cellStyle, rowStyle, colStyle) & CellStyleResult.ShowImage) == 0)
				return image;
			iGIndent none = new iGIndent(0, 0, 0, 0);
			iGIndent room = ApplyImageIndent(cellStyle, rowStyle, colStyle, list.ImageSize, none, PickImageAlign(cellStyle, rowStyle, colStyle));
			if (RightToLeft == RightToLeft.Yes)
				room = CellLayout.MirrorIndent(room);
			return new Rectangle(image.X + room.Left, image.Y + room.Top, image.Width - room.Left - room.Right, image.Height - room.Top - room.Bottom);
		}

		/// <summary>
		/// The header cells: the column header levels below the group box, less the row header
		/// corner.
		/// </summary>
		internal Rectangle FixedCellRect(bool rightToLeft)
		{
			Rectangle inner = GetInnerRect(rightToLeft);
			int groupBoxHeight = GetGroupBoxHeight();
			int width = inner.Width - rowHeader.GetWidth();
			int x = rightToLeft ? inner.X : inner.X + rowHeader.GetWidth();
			return new Rectangle(x, inner.Y + groupBoxHeight, width, (colHdrVisible ? GetColHdrHeight() : 0) - groupBoxHeight);
		}

		/// <summary>The cells: the rows area less the row headers.</summary>
		internal Rectangle GridRect(bool rightToLeft)
		{
			Rectangle rows = GetRowsRect(rightToLeft);
			int width = rows.Width - rowHeader.GetWidth();
			int x = rightToLeft ? rows.X : rows.X + rowHeader.GetWidth();
			return new Rectangle(x, rows.Y, width, rows.Height);
		}

		/// <summary>The cells that scroll both ways: right of the frozen columns, below the frozen rows.</summary>
		internal Rectangle GetScrollableRect(bool rightToLeft)
		{
			Rectangle cells = GridRect(rightToLeft);
			int frozenHeight = GetFrozenRowsHeight();
			int x = rightToLeft ? cells.X : cells.X + suspendCount;
			return new Rectangle(x, cells.Y + frozenHeight, cells.Width - suspendCount, cells.Height - frozenHeight);
		}

		/// <summary>The inside of the border less the scroll bars shown.</summary>
		private Rectangle GetInnerRect(bool rightToLeft)
		{
			int border = GetBorderWidth();
			int vBarWidth = getVScrollBarWidth();
			int hBarHeight = hScrollBarShown ? SystemInformation.HorizontalScrollBarHeight : 0;
			return new Rectangle(rightToLeft ? border + vBarWidth : border, border, Width - 2 * border - vBarWidth, Height - 2 * border - hBarHeight);
		}

		/// <summary>The rows below the column header, row headers included.</summary>
		internal Rectangle GetRowsRect(bool rightToLeft)
		{
			Rectangle inner = GetInnerRect(rightToLeft);
			int header = colHdrVisible ? GetColHdrHeight() : 0;
			return new Rectangle(inner.X, inner.Y + header, inner.Width, inner.Height - header);
		}

		/// <summary>
		/// The tree button sits GetTreeButtonIndent pixels in from the side the content starts
		/// at, centred vertically.
		/// </summary>
		internal Rectangle TreeButtonRectangle(int x, int y, int width, int height, bool rightToLeft)
		{
			Size size = GetTreeButtonFullSize();
			int buttonX = rightToLeft ? x + width - GetTreeButtonIndent() - size.Width : x + GetTreeButtonIndent();
			return new Rectangle(buttonX, y + (height - size.Height) / 2, size.Width, size.Height);
		}

		/// <summary>The group box and the visible column header levels.</summary>
		internal int GetColHdrHeight()
		{
			int height = GetGroupBoxHeight();
			for (int level = 0; level < groupCount; level++)
			{
				if (columnHeaderRows[level].Visible)
					height += columnHeaderRows[level].Height;
			}
			return height;
		}

		/// <summary>
		/// The pixels at the bottom of a header level that its line takes: the last-header line
		/// under level 0, the horizontal header line elsewhere.
		/// </summary>
		internal int GetHeaderRowOffset(int level)
		{
			if (level == 0 && lastHeaderPen.Width > 0)
				return lastHeaderPen.Width;
			return horizontalLinePen.Width;
		}

		/// <summary>
		/// The staircase of group bands (DrawColHdrLevels): 6 pixels of margin around bands as
		/// tall as header level 0, each 10 pixels below the previous one. Without bands the
		/// caption takes one band.
		/// </summary>
		internal int GetGroupBoxHeight()
		{
			if (!hasTreeLayout)
				return 0;
			return 12 + columnHeaderRows[0].Height + 10 * Math.Max(GetSortCount() - 1, 0);
		}

		internal Rectangle getGroupBoxBounds(bool rightToLeft)
		{
			Rectangle inner = GetInnerRect(rightToLeft);
			return new Rectangle(inner.X, inner.Y, inner.Width, GetGroupBoxHeight());
		}

		/// <summary>
		/// The client Y of the group box band at a position: the bands start 6 pixels below the
		/// group box top (the border) and each lies 10 pixels below the one before.
		/// </summary>
		internal int getGroupBoxItemTop(int position, int border)
		{
			return border + 6 + 10 * position;
		}

		/// <summary>
		/// The band position a column dropped at client x goes to in the group box: the number
		/// of bands whose middle comes before x in reading order. markX is where the drop marker
		/// goes: the near edge of the band at that position, or the far edge of the last band.
		/// </summary>
		internal int getGroupBoxInsertPos(Graphics g, int x, bool rightToLeft, out int markX)
		{
			Rectangle[] bands = GetGroupBandBounds(g, rightToLeft);
			int position = 0;
			while (position < bands.Length && (rightToLeft ? x < bands[position].X + bands[position].Width / 2 : x >= bands[position].X + bands[position].Width / 2))
				position++;
			if (bands.Length == 0)
			{
				Rectangle box = getGroupBoxBounds(rightToLeft);
				markX = rightToLeft ? box.Right - 6 : box.X + 6;
			}
			else if (position < bands.Length)
				markX = rightToLeft ? bands[position].Right : bands[position].X;
			else
				markX = rightToLeft ? bands[position - 1].X : bands[position - 1].Right;
			return position;
		}

		/// <summary>
		/// Fills columnWidths with the width of each group band: its header content with the sort
		/// arrow, and the header edge when the painter draws it.
		/// </summary>
		internal void MeasureGroupBands(Graphics g)
		{
			ColumnSpanInfo[] bands = iGSortObject.GetSortKeys(sortObject);
			IiGControlPaint painter = paintProvider.GetControlPaint();
			int height = columnHeaderRows[0].Height - GetHeaderRowOffset(0);
			columnWidths = new int[bands.Length];
			for (int i = 0; i < bands.Length; i++)
			{
				int colIndex = bands[i].ColIndex;
				HeaderItem item = getHeaderItem(0, colIndex);
				iGColHdrStyle colStyle = columns[colIndex].HeaderStyle;
				Font font = ResolveCellFont(0, colIndex, true, item.Style, null, colStyle, iGControlState.Normal, false, false, false, false);
				int width = GetContentWidth(g, font, height, int.MaxValue, item.Value, null, item.ImageIndex, 0, colIndex, true, item.Style, null, colStyle);
				width += MeasureSortInfo(g, 0, colIndex, 0, painter, item.Style, colStyle, true, false);
				if (drawingSystemBackground)
				{
					iGIndent edge = painter.GetHeaderIndent(false);
					width += edge.Left + edge.Right;
				}
				columnWidths[i] = width;
			}
		}

		/// <summary>
		/// The client bounds of the header cell at a level and display order, with the columns
		/// and levels it spans.
		/// </summary>
		internal Rectangle getColHdrBounds(int rowIndex, int order)
		{
			int id = cellIndexes[rowIndex * ColCount + ColIndexesByOrder[order]];
			int first, last;
			GetHeaderSpan(rowIndex, order, out first, out last);
			int width;
			int left = GetColumnLeft(first, false, out width);
			int right = left + width;
			for (int o = first + 1; o <= last; o++)
			{
				int x = GetColumnLeft(o, false, out width);
				left = Math.Min(left, x);
				right = Math.Max(right, x + width);
			}
			Rectangle inner = GetInnerRect(RightToLeft == RightToLeft.Yes);
			int bottom = inner.Y + GetColHdrHeight();
			for (int level = 0; level < rowIndex; level++)
			{
				if (columnHeaderRows[level].Visible)
					bottom -= columnHeaderRows[level].Height;
			}
			int top = bottom;
			for (int level = rowIndex; level < groupCount && cellIndexes[level * ColCount + ColIndexesByOrder[order]] == id; level++)
			{
				if (columnHeaderRows[level].Visible)
					top -= columnHeaderRows[level].Height;
			}
			return new Rectangle(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// The client left edge of the column at a display order; unscrolled leaves out the
		/// horizontal scroll. isFrozen tells whether the column stays put when the grid scrolls.
		/// </summary>
		internal int getColLeft(int order, bool unscrolled, out bool isFrozen)
		{
			int width;
			isFrozen = order < frozenColumnCount;
			return GetColumnLeft(order, unscrolled, out width);
		}
		/// <summary>
		/// The displayed column at client x: its display order, its left edge and width, and
		/// whether x lies in its left half. A scrollable column counts only where it is not
		/// under the frozen ones. Outside the columns the nearest column is found when it is at
		/// most limit pixels away. With anyY, y is not looked at; otherwise it must lie on the
		/// column header cells.
		/// </summary>
		internal bool getColHdrAt(int x, int y, bool anyY, out int order, out int left, out int width, int limit, bool rightToLeft, out bool isLeft)
		{
			order = -1;
			left = 0;
			width = 0;
			isLeft = false;
			if (!anyY)
			{
				Rectangle header = FixedCellRect(rightToLeft);
				if (y < header.Top || y >= header.Bottom)
					return false;
			}
			Rectangle cells = GetCellsArea();
			Rectangle scrollable = GetScrollableRect(rightToLeft);
			int nearest = int.MaxValue;
			for (int o = 0; o < ColCount; o++)
			{
				int w;
				int l = GetColumnLeft(o, false, out w);
				if (w <= 0)
					continue;
				Rectangle area = o < frozenColumnCount ? cells : scrollable;
				int shownLeft = Math.Max(l, area.X);
				int shownRight = Math.Min(l + w, area.Right);
				if (shownLeft >= shownRight)
					continue;
				int distance = x < shownLeft ? shownLeft - x : (x >= shownRight ? x - shownRight + 1 : 0);
				if (distance < nearest)
				{
					nearest = distance;
					order = o;
					left = l;
					width = w;
				}
			}
			if (order < 0 || nearest > limit)
			{
				order = -1;
				left = 0;
				width = 0;
				return false;
			}
			isLeft = x < left + width / 2;
			return true;
		}

		/// <summary>The height at the bottom of a header cell that its line takes, not its content.</summary>
		internal int getHeaderExtraHeight(int rowIndex)
		{
			return GetHeaderRowOffset(rowIndex);
		}

		/// <summary>
		/// The width the group levels add to the column at a display order: the first displayed
		/// column holds them.
		/// </summary>
		internal int getIndentWidth(int order)
		{
			return order == NextShownOrder(-1, 1) ? GetSortIndentWidth() : 0;
		}

		internal bool hasTreeIndent(int order)
		{
			return getIndentWidth(order) > 0;
		}

		/// <summary>
		/// The left edge and width of the tree button in a level band levelWidth wide at x, as
		/// TreeButtonRectangle places it in a cell starting there.
		/// </summary>
		internal void GetTreeStateX(int buttonWidth, int x, int levelWidth, bool rightToLeft, out int ax, out int axx)
		{
			if (rightToLeft)
				ax = x + levelWidth - GetTreeButtonIndent() - buttonWidth;
			else
				ax = x + GetTreeButtonIndent();
			axx = buttonWidth;
		}

		internal bool IsOrderBefore(int order, int other)
		{
			return order < other;
		}

		/// <summary>
		/// The width the content of a cell or header cell needs (image, text and indents), at
		/// most maxWidth; the text is measured wrapped to height where it may wrap.
		/// </summary>
		internal int GetContentWidth(Graphics g, Font font, int height, int maxWidth, object value, object auxValue, int imageIndex, int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			bool showText, showImage;
			string text;
			int resultImageIndex;
			ImageList imageList;
			ResolveCellState(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, out showText, out text, out showImage, out resultImageIndex, out imageList);
			iGIndent indent = PickContentIndent(cellStyle, rowStyle, colStyle);
			Size imageSize = Size.Empty;
			if (showImage && imageList != null && resultImageIndex >= 0 && resultImageIndex < imageList.Images.Count)
				imageSize = imageList.ImageSize;
			int width;
			if (PickDrawType(cellStyle, rowStyle, colStyle) == SortMode.CheckBox)
			{
				width = indent.Left + indent.Right + GetCheckBoxSizeFor(paintProvider.GetControlPaint(), int.MaxValue, int.MaxValue, new iGIndent(0, 0, 0, 0));
			}
			else
			{
				iGIndent textIndent = ApplyImageIndent(cellStyle, rowStyle, colStyle, imageSize, indent, PickImageAlign(cellStyle, rowStyle, colStyle));
				width = textIndent.Left + textIndent.Right;
				if (showText && text.Length > 0)
				{
					using (StringFormat format = CreateStringFormat(rowIndex, colIndex, isHeader, cellStyle, rowStyle, colStyle))
						width += MeasureTextWidth(text, g, font, format, height - textIndent.Top - textIndent.Bottom);
				}
				else if (!imageSize.IsEmpty)
				{
					width = Math.Max(width, indent.Left + indent.Right + imageSize.Width);
				}
			}
			return Math.Min(width, maxWidth);
		}

		/// <summary>
		/// The height the content of a cell or header cell width pixels wide needs (image, text
		/// wrapped to the width, or the check box, with the indents).
		/// </summary>
		internal int GetContentHeight(Graphics g, Font font, int width, object value, object auxValue, int imageIndex, int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			bool showText, showImage;
			string text;
			int resultImageIndex;
			ImageList imageList;
			ResolveCellState(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, out showText, out text, out showImage, out resultImageIndex, out imageList);
			iGIndent indent = PickContentIndent(cellStyle, rowStyle, colStyle);
			if (PickDrawType(cellStyle, rowStyle, colStyle) == SortMode.CheckBox)
				return indent.Top + indent.Bottom + GetCheckBoxSizeFor(paintProvider.GetControlPaint(), int.MaxValue, int.MaxValue, new iGIndent(0, 0, 0, 0));
			Size imageSize = Size.Empty;
			if (showImage && imageList != null && resultImageIndex >= 0 && resultImageIndex < imageList.Images.Count)
				imageSize = imageList.ImageSize;
			iGIndent textIndent = ApplyImageIndent(cellStyle, rowStyle, colStyle, imageSize, indent, PickImageAlign(cellStyle, rowStyle, colStyle));
			int height = indent.Top + indent.Bottom + imageSize.Height;
			if (showText && text.Length > 0)
			{
				using (StringFormat format = CreateStringFormat(rowIndex, colIndex, isHeader, cellStyle, rowStyle, colStyle))
					height = Math.Max(height, textIndent.Top + textIndent.Bottom + MeasureTextHeight(text, g, font, format, width - textIndent.Left - textIndent.Right));
			}
			return height;
		}
	}
}
