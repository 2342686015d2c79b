/*
 * Builds event arguments from the shared mouseData state and raises the column header, divider and
 * width events, runs column resizing by mouse, and runs header drag-and-drop between the column
 * headers and the group box. For a resize, BeginColumnResizeState stores a ViewportState in
 * mouseData.operationState, ResizeColumnByDrag updates it on each mouse move, and
 * FinishColumnResize applies or drops the result and raises the end event. For a drag,
 * TryBeginColumnDrag stores a RenderInfo built by CreateDragImageState, PaintDragIndicator redraws
 * the indicator and records the target on each move, and CompleteColumnDrop acts on that target
 * and disposes the images. After most raised events the code checks mouseData.IsEmpty and stops if
 * a handler ended the mouse operation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize
	{
		#region Private Methods - Events helpers

		/// <summary>
		/// Raises ColHdrMouseEnter for the header under the mouse and then resets the tooltip
		/// timer. Like every helper here, it passes the value from getColIndex or ColIndexesByOrder
		/// less one as the column index. The extra-row value comes from getHeaderExtraRow, using
		/// the same header-extra and row-header-header flags.
		/// </summary>
		private void RaiseColumnHeaderMouseEnter()
		{
			OnColHdrMouseEnter(new iGColHdrMouseEnterLeaveEventArgs(
				mouseData.rowOrLevel,
				getColIndex(
					mouseData.IsHeaderExtraCell, mouseData.IsRowHdrHdr,
					mouseData.rowOrLevel, mouseData.colOrder) - 1,
				getHeaderExtraRow(
					mouseData.IsHeaderExtraCell, mouseData.IsRowHdrHdr,
					mouseData.colOrder),
				mouseData.clientBounds));
			// The timer is reset only after the handler returns, so the handler runs first.
			resetTooltipTimer();
		}

		/// <summary>
		/// Reports the button and the original pressLocation, not the current mouse position. The
		/// handler's result is not read back.
		/// </summary>
		private void RaiseColumnHeaderMouseMove(MouseButtons button)
		{
			iGColHdrMouseMoveEventArgs e = new iGColHdrMouseMoveEventArgs(
				mouseData.rowOrLevel,
				getColIndex(
					mouseData.IsHeaderExtraCell, mouseData.IsRowHdrHdr,
					mouseData.rowOrLevel, mouseData.colOrder) - 1,
				getHeaderExtraRow(
					mouseData.IsHeaderExtraCell, mouseData.IsRowHdrHdr,
					mouseData.colOrder),
				button, mouseData.clientBounds,
				mouseData.pressLocation);
			OnColHdrMouseMove(e);
		}

		/// <summary>
		/// The three width helpers differ only in the event they raise. They use the two-argument
		/// getColIndex overload and pass no extra-row value. The width is passed through unchanged.
		/// </summary>
		private void RaiseColumnWidthStartChange(int width)
		{	
			iGColWidthEventArgs ea = new iGColWidthEventArgs(
				mouseData.rowOrLevel,
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1, 
				width);
			OnColWidthStartChange(ea);
		}
		
		private void RaiseColumnWidthEndChange(int width)
		{
			iGColWidthEventArgs ea = new iGColWidthEventArgs(
				mouseData.rowOrLevel,
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1, 
				width);
			OnColWidthEndChange(ea);
		}

		private void RaiseColumnWidthChanging(int width)
		{
			iGColWidthEventArgs ea = new iGColWidthEventArgs(
				mouseData.rowOrLevel,
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1, 
				width);
			OnColWidthChanging(ea);
		}

		/// <summary>
		/// ModifierKeys is read when the event is raised. The caller uses the returned DoDefault to
		/// decide whether default header handling goes ahead.
		/// </summary>
		private bool RaiseColumnHeaderMouseDown(MouseButtons button)
		{
			iGColHdrMouseDownEventArgs e = new iGColHdrMouseDownEventArgs(
					mouseData.rowOrLevel,
					getColIndex(
						mouseData.IsHeaderExtraCell, 
						mouseData.IsRowHdrHdr,
						mouseData.rowOrLevel,
						mouseData.colOrder) - 1,
					getHeaderExtraRow(
						mouseData.IsHeaderExtraCell,
						mouseData.IsRowHdrHdr,
						mouseData.colOrder),
					button, mouseData.clientBounds, 
					mouseData.pressLocation, ModifierKeys);
			OnColHdrMouseDown(e);
			return e.DoDefault;
		}
		
		/// <summary>
		/// Unlike RaiseColumnHeaderMouseDown, the modifier keys come from the caller and are not
		/// read at raise time.
		/// </summary>
		private void RaiseColumnHeaderMouseUp(Keys modifierKeys, MouseButtons button)
		{
			iGColHdrMouseUpEventArgs e = new iGColHdrMouseUpEventArgs(
				mouseData.rowOrLevel, 
				getColIndex(
					mouseData.IsHeaderExtraCell, 
					mouseData.IsRowHdrHdr,
					mouseData.rowOrLevel,
					mouseData.colOrder) - 1, 
				getHeaderExtraRow(
					mouseData.IsHeaderExtraCell,
					mouseData.IsRowHdrHdr,
					mouseData.colOrder),
				button, mouseData.clientBounds, 
				mouseData.pressLocation, modifierKeys);
			OnColHdrMouseUp(e);
		}

		/// <summary>
		/// For a header target (isLeft false) the event receives toDisplayIndex less one, the same
		/// offset used for column indexes, so header target 4 is reported as 3. Group-box positions
		/// (isLeft true) pass through unchanged. PaintDragIndicator treats a false DoDefault as a
		/// refused target.
		/// </summary>
		private bool RaiseColumnHeaderDragging(int toDisplayIndex, bool isLeft)
		{
			iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(
				mouseData.rowOrLevel, 
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1, 
				isLeft ? toDisplayIndex : toDisplayIndex - 1, isLeft);
			OnColHdrDragging(e);
			return e.DoDefault;
		}
		
		/// <summary>
		/// A false DoDefault makes TryBeginColumnDrag refuse to start the drag.
		/// </summary>
		private bool RaiseColumnHeaderStartDrag()
		{
			iGColHdrStartDragEventArgs e = new iGColHdrStartDragEventArgs(
				mouseData.rowOrLevel, 
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1);
			OnColHdrStartDrag(e);
			return e.DoDefault;
		}

		/// <summary>
		/// Builds the same argument type and applies the same target offset as
		/// RaiseColumnHeaderDragging. CompleteColumnDrop performs the move only when DoDefault
		/// stays true.
		/// </summary>
		private bool RaiseColumnHeaderEndDrag(int toDisplayIndex, bool isLeft)
		{
			iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(
				mouseData.rowOrLevel, 
				getColIndex(mouseData.rowOrLevel, mouseData.colOrder) - 1, 
				isLeft ? toDisplayIndex : toDisplayIndex - 1, isLeft);
			OnColHdrEndDrag(e);
			return e.DoDefault;
		}

		/// <summary>
		/// Takes the row and display index from its parameters, not from mouseData, so it can be
		/// raised without a pressed header.
		/// </summary>
		private bool RaiseColumnDividerDoubleClick(int rowIndex, int displayIndex)
		{
			iGColDividerDoubleClickEventArgs e = new iGColDividerDoubleClickEventArgs(
				rowIndex, ColIndexesByOrder[displayIndex] - 1);
			OnColDividerDoubleClick(e);
			return e.DoDefault;
		}

		private void RaiseColumnHeaderDoubleClick()
		{
			iGColHdrDoubleClickEventArgs e = new iGColHdrDoubleClickEventArgs(
				mouseData.rowOrLevel, 
				getColIndex(
					mouseData.IsHeaderExtraCell, 
					mouseData.IsRowHdrHdr,
					mouseData.rowOrLevel,
					mouseData.colOrder) - 1,
				getHeaderExtraRow(
					mouseData.IsHeaderExtraCell,
					mouseData.IsRowHdrHdr,
					mouseData.colOrder),
				mouseData.clientBounds);
			OnColHdrDoubleClick(e);
		}

		/// <summary>
		/// The returned DoDefault lets a handler cancel the default click handling.
		/// </summary>
		private bool RaiseColumnHeaderClick(Keys modifierKeys)
		{
			iGColHdrClickEventArgs e = new iGColHdrClickEventArgs(
				mouseData.rowOrLevel,
				getColIndex(
					mouseData.IsHeaderExtraCell,
					mouseData.IsRowHdrHdr,
					mouseData.rowOrLevel,
					mouseData.colOrder) - 1, 
				getHeaderExtraRow(
					mouseData.IsHeaderExtraCell,
					mouseData.IsRowHdrHdr,
					mouseData.colOrder),
				mouseData.clientBounds, modifierKeys);
			OnColHdrClick(e);
			return e.DoDefault;
		}
		
		#endregion Private Methods - Events helpers
		
		#region Private Methods - Column Width Resizing by Mouse

		/// <summary>
		/// Called for each mouse move during a divider drag. deltaX is measured from pressLocation,
		/// not from the previous move, and live resizing redistributes from StartWidths each time,
		/// so moves do not add up. In line mode only the resize line moves, and widths stay
		/// untouched until FinishColumnResize. For a press at 200 and a move to 230, deltaX is 30,
		/// or -30 under right-to-left, where moving left widens.
		/// </summary>
		private void ResizeColumnByDrag(int newMousePos, int oldMousePos)
		{
			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			
			ViewportState resizeData = (ViewportState)mouseData.operationState;
			int deltaX = newMousePos - mouseData.pressLocation.X;
			int widthDelta = 0;

			// After a live resize scrolled the view, ScrolledPixels holds them. Mouse
			// travel in the widening direction, past the last handled position, first uses up that
			// amount and moves the drag anchor instead of widening the column.
			if (resizeData.ScrolledPixels > 0 &&
				(newMousePos - resizeData.LastMouseX > 0 && !isRightToLeft ||
				newMousePos - resizeData.LastMouseX < 0 && isRightToLeft)) {
				// Example: ScrolledPixels 20, LastMouseX 300, newMousePos 310 in left-to-right.
				// deltaX is 10, the anchor moves 10 to the right, ScrolledPixels drops to 10, and
				// the width stays the same.
				deltaX = newMousePos - resizeData.LastMouseX;
				mouseData.pressLocation.X += deltaX;
				deltaX = Math.Abs(deltaX);
				resizeData.ScrolledPixels = resizeData.ScrolledPixels - deltaX;
			} else {
				if (isRightToLeft) {
					deltaX = -deltaX;
				}
				// The clamp uses the span-wide limits stored at drag start. Per-column limits are
				// applied later by DistributeColumnWidth.
				widthDelta = ClampResizeDelta(deltaX, resizeData);

				int newWidth;
				if (isColumnResizing) {
					// The offset is read before widths change, so the difference afterwards shows
					// how far the resize scrolled the view.
					int oldOffset = HorizontalScrollBar.GetScrollPosition();
					// The return value is the net change against the widths before this move, not
					// against StartWidths. A move that clamps to the same widths as the previous
					// move therefore returns 0, and no redraw or Changing event follows.
					widthDelta = DistributeColumnWidth(mouseData.colOrder,
						resizeData.StartWidths, resizeData.ResizableCount, widthDelta);
					
					if (autoFitColumns) {
						// With autoFitColumns on, header heights are recomputed from the first
						// column through the end of the span.
						updateColHdrHeights(0, mouseData.colOrder +
							mouseData.colSpan, false, false);
					}
					UpdateHeaderAutoHeight(
						iGHdrAutoHeightFlags.OnResizeCol, false);
					if (isVisualReady && widthDelta != 0) {
						MakeColumnsAutoWidth();
						Invalidate();
					}
					
					// Reported width is re-summed from the actual column widths, because
					// per-column limits can make it differ from StartWidth plus the clamped delta.
					newWidth = SumVisibleWidth(mouseData.colOrder,
						mouseData.colSpan);

					// Live resizing can scroll the view. Only columns at or past frozenColumnCount
					// scroll, so only then is the shift recorded in ScrolledPixels.
					int scrolled = oldOffset - HorizontalScrollBar.GetScrollPosition();
					if (scrolled > 0 && mouseData.colOrder >= frozenColumnCount) {
						resizeData.ScrolledPixels = resizeData.ScrolledPixels + scrolled;
					}
				} else {
					// setResizeLine receives the previous LineX before LineX moves, and then the
					// new value.
					setResizeLine(resizeData.LineX);
					if (isRightToLeft) {
						// The line sits on the divider edge of the original header bounds. With
						// Right 150 and widthDelta 20 in left-to-right, LineX is 169. With Left 80
						// and the same delta in right-to-left, LineX is 60.
						resizeData.LineX = mouseData.clientBounds.Left -
							widthDelta;
					} else {
						resizeData.LineX = mouseData.clientBounds.Right +
							widthDelta - 1;
					}
					setResizeLine(resizeData.LineX);
					
					// In line mode the width shown to handlers is only the computed target. No
					// column has changed yet.
					newWidth = resizeData.StartWidth + widthDelta;
				}

				// ColWidthChanging is raised only when the width actually changed. If the handler
				// ends the operation, the method returns before LastMouseX is stored. The
				// ScrolledPixels branch never raises it.
				if (widthDelta != 0) {
					RaiseColumnWidthChanging(newWidth);
					if (mouseData.IsEmpty) {
						return;
					}
				}
			}
			
			// Stored back so the next move compares against this position and sees the updated
			// ScrolledPixels.
			resizeData.LastMouseX = newMousePos;
			mouseData.operationState = resizeData;
		}

		/// <summary>
		/// A divider drag is in progress only while the left button stays pressed over a ColHdr
		/// area and the cursor is still hotTrackCursor.
		/// </summary>
		private bool IsDividerDragActive()
		{
			return !mouseData.IsEmpty &&
				mouseData.areaType == ElementState.ColHdr &&
				mouseData.controlState == iGControlState.Pressed &&
				mouseData.buttons == MouseButtons.Left &&
				Cursor == hotTrackCursor;
		}

		/// <summary>
		/// ColWidthStartChange is raised before any state is built. If a handler ends the mouse
		/// operation, the resize never starts and operationState is not set.
		/// </summary>
		private void BeginColumnResizeState()
		{
			int[] widths;
			int resizableCount;
			// The start widths and resizable count are captured before the event is raised.
			// ResizeColumnByDrag and FinishColumnResize distribute from these widths, not from the
			// current ones.
			GetColumnSpanWidth(mouseData.colOrder, mouseData.colSpan,
				out resizableCount, out widths);
			
			RaiseColumnWidthStartChange(SumVisibleWidth(mouseData.colOrder,
				mouseData.colSpan));
			if (mouseData.IsEmpty) {
				return;
			}
			
			// is the left or is the right of the column
			int colLeft;
			// colLeft is the x of the dragged divider. It is the left edge under right-to-left and
			// the last pixel of the right edge otherwise, and it seeds the resize line.
			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			if (isRightToLeft) {
				colLeft = mouseData.clientBounds.Left;
			} else {
				colLeft = mouseData.clientBounds.Right - 1;
			}
			
			int minWidth, maxWidth, left, width;
			// With a tree indent in the column, GetSortIndentWidth is taken off the width. In
			// left-to-right the left edge also moves past it. Example: X 100, Width 120, indent 16
			// gives left 116 and width 104 in left-to-right, and left 100 and width 104 in
			// right-to-left.
			if (hasTreeIndent(mouseData.colOrder)) {
				int indent = GetSortIndentWidth();
				left = mouseData.clientBounds.X;
				width = mouseData.clientBounds.Width - indent;
				if (!isRightToLeft) {
					left += indent;
				}
			} else {
				left = mouseData.clientBounds.X;
				width = mouseData.clientBounds.Width;
			}
			// The limits cover only the shown columns of the span and, with autoFitColumns, also
			// the room left for the columns after it.
			GetColumnRangeLimits(mouseData.colOrder, mouseData.colSpan,
				left, left + width, true, out maxWidth, out minWidth);
			// ResizeColumnByDrag and FinishColumnResize read this back by casting operationState
			// to ViewportState. IsColumnDragActive tells it apart from a drag's RenderInfo by
			// type.
			mouseData.operationState = new ViewportState(widths, 0,
				mouseData.pressLocation.X, colLeft, resizableCount, minWidth, maxWidth,
				left, width);

			// In live mode no line is drawn, because the columns themselves change width.
			if (!isColumnResizing) {
				setResizeLine(colLeft);
			}
		}

		/// <summary>
		/// Wraps SumVisibleColumnWidths with an empty exclusion range. The count of resizable
		/// columns outside the exclusion is dropped.
		/// </summary>
		private int GetColumnSpanWidth(int displayIndex, int count,
			out int resizableCount, out int[] widths)
		{
			int resizableOutside;
			return SumVisibleColumnWidths(displayIndex, count, 0, 0,
				out resizableCount, out resizableOutside, out widths);
		}

		/// <summary>
		/// Returns the total width of the shown columns in the span. widths has one slot per
		/// display position, and hidden columns keep 0 because the new array starts zero-filled.
		/// For widths 50 shown, 30 hidden and 70 shown, widths is {50, 0, 70} and the result is
		/// 120. resizableOutside counts shown resizable columns outside the excluded range, so with
		/// excludedCount 0 it equals resizableCount.
		/// </summary>
		private int SumVisibleColumnWidths(int displayIndex, int count,
			int excludedStart, int excludedCount, out int resizableCount,
			out int resizableOutside, out int[] widths)
		{
			widths = new int[count];
			resizableCount = 0;
			resizableOutside = 0;
			int totalWidth = 0;
			for (int i = 0; i < count; i++, displayIndex++) {
				int colIndex = ColIndexesByOrder[displayIndex];
				ColumnInfo col = columns[colIndex];
				if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
					widths[i] = col.Width;
					totalWidth += col.Width;
					if (col.Resizable) {
						resizableCount++;
						if (displayIndex < excludedStart ||
							displayIndex >= excludedStart + excludedCount) {
							resizableOutside++;
						}
					}
				}
			}
			return totalWidth;
		}

		/// <summary>
		/// Adds the limits of every shown column from firstScrollableOrder through
		/// GetLastScrollableColumn, inclusive, to the values passed in.
		/// </summary>
		private void GetScrollableRangeBounds(ref int maxWidth, ref int minWidth)
		{
			int lastCol = GetLastScrollableColumn();
			AccumulateColumnRange(firstScrollableOrder, lastCol - firstScrollableOrder + 1, true,
				ref maxWidth, ref minWidth);
		}

		/// <summary>
		/// Adds one column's limits to the running totals. A fixed column adds its own width to
		/// both totals, and a negative MinWidth counts as 0. A negative MaxWidth adds int.MaxValue
		/// - maxWidth, which sets the total to exactly int.MaxValue. After that, maxWidth is no
		/// longer raised. Example: a resizable column with MinWidth -1 and MaxWidth 200 and a fixed
		/// column of width 60 give min 60 and max 260.
		/// </summary>
		private void AccumulateColumnExtent(int displayIndex, bool visibleOnly,
			ref int maxWidth, ref int minWidth)
		{
			int minExtent, maxExtent;
			int colIndex = ColIndexesByOrder[displayIndex];
			ColumnInfo col = columns[colIndex];
			if (!visibleOnly || IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
				if (!col.Resizable) {
					minExtent = col.Width;
				} else if (col.MinWidth < 0) {
					minExtent = 0;
				} else {
					minExtent = col.MinWidth;
				}
				minWidth = minWidth + minExtent;
				
				if (maxWidth < int.MaxValue) {
					if (!col.Resizable) {
						maxExtent = col.Width;
					} else if (col.MaxWidth < 0) {
						maxExtent = int.MaxValue - maxWidth;
					} else {
						maxExtent = col.MaxWidth;
					}
					maxWidth = maxWidth + maxExtent;
				}
			}
		}

		/// <summary>
		/// Walks display positions displayIndex through displayIndex + count - 1. A count of 0 or
		/// less adds nothing.
		/// </summary>
		private void AccumulateColumnRange(int displayIndex, int count, bool visibleOnly,
			ref int maxWidth, ref int minWidth)
		{
			for (int last = displayIndex + count - 1; displayIndex <= last; displayIndex++) {
				AccumulateColumnExtent(displayIndex, visibleOnly, ref maxWidth, ref minWidth);
			}
		}

		/// <summary>
		/// Works out how narrow and how wide a span may become. The result ranges from 0 to
		/// maxWidth, and maxWidth is never below minWidth on return. The left and right edges
		/// matter only when autoFitColumns is on.
		/// </summary>
		private void GetColumnRangeLimits(int displayIndex, int count, int left, int right,
			bool visibleOnly, out int maxWidth, out int minWidth)
		{
			maxWidth = 0;
			minWidth = 0;
			CellKind kind = GetColumnKind(displayIndex, HasTreeColumnActive());
			// A Disabled area allows no range, and both limits stay 0. For a Hidden area the
			// limits cover the scrollable columns from firstScrollableOrder to the last scrollable one,
			// not the given span.
			if (kind == CellKind.Disabled) {
				return;
			}
			if (kind == CellKind.Hidden) {
				GetScrollableRangeBounds(ref maxWidth, ref minWidth);
				// displayIndex and count are moved to the scrollable range so that the
				// following-column loop below starts after the last scrollable column.
				displayIndex = firstScrollableOrder;
				count = GetLastScrollableColumn() - firstScrollableOrder + 1;
			} else {
				AccumulateColumnRange(displayIndex, count, visibleOnly,
					ref maxWidth, ref minWidth);
			}
			
			if (autoFitColumns) {
				// widths taken by the following columns
				int followingMin = 0;
				int followingMax = 0;
				// Only shown columns after the span count. A resizable column with no positive
				// MaxWidth makes followingMax int.MaxValue, after which minLimit comes out
				// negative and is raised to 0.
				for (int i = displayIndex + count; i < ColCount; i++) {
					int colIndex = ColIndexesByOrder[i];
					ColumnInfo col = columns[colIndex];
					if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
						if (col.Resizable) {
							if (col.MinWidth > 0) {
								followingMin += col.MinWidth;
							}
							if (col.MaxWidth > 0 && followingMax < int.MaxValue) {
								followingMax += col.MaxWidth;
							} else {
								followingMax = int.MaxValue;
							}
						} else {
							followingMin += col.Width;
							if (followingMax < int.MaxValue) {
								followingMax += col.Width;
							}
						}
					}
				}
				
				int available;
				if (RightToLeft == RightToLeft.Yes) {
					available = right - GetBorderWidth() - getVScrollBarWidth();
				} else {
					available = Width - GetBorderWidth() - getVScrollBarWidth() - left;
				}
				// With autoFitColumns on, the span must leave room for the following columns
				// inside the available width. Example: available 500, following min 100 and max
				// 300 give minLimit 200 and maxLimit 400, which can raise minWidth and lower
				// maxWidth.
				int minLimit = available - followingMax;
				int maxLimit = available - followingMin;
				if (maxLimit < 0) {
					maxLimit = 0;
				}
				if (minLimit < 0) {
					minLimit = 0;
				}
				if (minLimit > minWidth) {
					minWidth = minLimit;
				}
				if (maxLimit < maxWidth) {
					maxWidth = maxLimit;
				}
			}
			
			// When the limits cross, maxWidth is raised to minWidth, so the range collapses to one
			// value. IsColumnSpanResizable then reports false.
			if (minWidth > maxWidth) {
				maxWidth = minWidth;
			}
		}

		/// <summary>
		/// Grows or shrinks every resizable shown column of the span, with no exclusion range, and
		/// returns the net change applied.
		/// </summary>
		private int DistributeColumnWidth(int displayIndex, int[] widths,
			int resizableCount, int delta)
		{
			return ApplyColumnWidthDistribution(displayIndex, widths, 0, 0,
				resizableCount, resizableCount, delta);
		}

		/// <summary>
		/// Sets column widths so the span changes by delta, spread evenly, while keeping each
		/// column within its MinWidth and MaxWidth. growCount or shrinkCount, chosen by the sign of
		/// delta, gives how many adjustable shown columns from displayIndex take part. Only when
		/// shrinking are columns inside the excluded range skipped. The return value and the change
		/// to columnWidthSum are measured against each column's width before the call.
		/// </summary>
		private int ApplyColumnWidthDistribution(int displayIndex, int[] widths,
			int excludedStart, int excludedCount, int growCount, int shrinkCount,
			int delta)
		{
			int adjustCount;
			if (delta < 0) {
				adjustCount = shrinkCount;
			} else {
				adjustCount = growCount;
			}

			if (adjustCount == 0) {
				return 0;
			}

			// Splits delta evenly over the adjustCount adjustable columns, and the remainder goes to
			// the first one. For delta 7 over 3 columns, share is 2 and errorDelta is 1, giving +3,
			// +2, +2. The C# remainder keeps the sign of delta, so -7 gives share -2 and
			// errorDelta -1.
			int share = delta / adjustCount;
			int errorDelta = delta % adjustCount;
			int changedWidth = 0;
			bool firstPass = true;
			// When a column hits a limit, its overflow carries into errorDelta for the next
			// column. Example: start widths 100 and 100, delta 30, first column MaxWidth 110. The
			// first column becomes 110 and carries 5, so the second becomes 120. Later passes add
			// any leftover errorDelta to the current widths. The loop stops when nothing is left
			// over or when a pass leaves unclamped equal to adjustCount, meaning no column ended
			// that pass inside its limits.
			while (errorDelta != 0 || firstPass) {
				int unclamped = adjustCount;
				for (int order = displayIndex, j = 0; j < adjustCount && order < ColCount; order++) {
					int colIndex = ColIndexesByOrder[order];
					ColumnInfo col = columns[colIndex];
					bool adjustable = col.Resizable;
					if (delta < 0) {
						adjustable &= order < excludedStart || !(order < excludedStart + excludedCount);
					}
					if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
						if (adjustable) {
							int colWidth = col.Width;
							int width;
							if (firstPass) {
								// Only the first pass starts from the given start widths. Later
								// passes build on the widths already written.
								width = widths[order - displayIndex] + share + errorDelta;
							} else {
								width = colWidth + errorDelta;
							}
							
							int minWidth = col.MinWidth;
							int maxWidth = col.MaxWidth;
							if (minWidth < 0) {
								minWidth = 0;
							}
							if (width <= minWidth) {
								// A width equal to the minimum counts as clamped, though its carry
								// is 0.
								errorDelta = width - minWidth;
								width = minWidth;
							} else if (maxWidth > 0 && width >= maxWidth) {
								errorDelta = width - maxWidth;
								width = maxWidth;
							} else {
								errorDelta = 0;
								unclamped--;
							}
							
							changedWidth += width - colWidth;
							// The width is written at once. Later columns and passes read the new
							// value through col.Width.
							columns[colIndex].Width = width;
							j++;
						}
					}
				}
				firstPass = false;
				if (unclamped == adjustCount) {
					break;
				}
			}
			if (changedWidth != 0) {
				columnWidthSum += changedWidth;
			}
			return changedWidth;
		}
		
		/// <summary>
		/// Sums the widths of the shown columns in the span. The loop runs backwards, which does
		/// not change the sum.
		/// </summary>
		private int SumVisibleWidth(int displayIndex, int count)
		{
			int width = 0;
			for (int i = displayIndex + count - 1; i >= displayIndex; i--) {
				int colIndex = ColIndexesByOrder[i];
				ColumnInfo col = columns[colIndex];
				if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
					width += col.Width;
				}
			}
			return width;
		}

		/// <summary>
		/// Ends a divider drag. The mouse state is cleared first, so IsDividerDragActive is false
		/// from here on. In line mode the resize line is removed, and only a commit applies the
		/// width, using the delta to the last handled move (LastMouseX), not the release point. In
		/// live mode the widths were already applied during the drag, and commit is not read.
		/// </summary>
		private void FinishColumnResize(bool commit)
		{
			mouseData.controlState = iGControlState.Normal;
			mouseData.buttons = MouseButtons.None;
			ViewportState resizeData;
			int deltaX;
			
			if (!isColumnResizing) {
				resizeData = (ViewportState)mouseData.operationState;
				setResizeLine(resizeData.LineX);
				if (commit) {
					deltaX = resizeData.LastMouseX - mouseData.pressLocation.X;
					if (RightToLeft == RightToLeft.Yes) {
						deltaX = -deltaX;
					}
					deltaX = ClampResizeDelta(deltaX, resizeData);
					
					if (DistributeColumnWidth(mouseData.colOrder, resizeData.StartWidths,
						resizeData.ResizableCount, deltaX) != 0) {
						if (autoFitColumns) {
							updateColHdrHeights(0, mouseData.colOrder +
								mouseData.colSpan, false, false);
						}
						UpdateHeaderAutoHeight(
							iGHdrAutoHeightFlags.OnResizeCol, false);
						if (isVisualReady) {
							MakeColumnsAutoWidth();
							Invalidate();
						}
					}
				}
			}
			
			// clientBounds is refreshed to the header's new bounds before the end event is raised.
			mouseData.clientBounds = getColHdrBounds(mouseData.rowOrLevel,
				mouseData.colOrder);
			
			ViewportState finalData = (ViewportState)mouseData.operationState;
			int newWidth = SumVisibleWidth(mouseData.colOrder, mouseData.colSpan);
			// ColWidthEndChange is raised only when the final shown width differs from StartWidth.
			// resetColResize runs in either case.
			if (newWidth != finalData.StartWidth) {
				RaiseColumnWidthEndChange(newWidth);
			}
			resetColResize();
		}
		
		/// <summary>
		/// Keeps the span between the limits stored at drag start. StartWidth is the base width the
		/// delta applies to, MinWidth is the minimum and MaxWidth the maximum, and a negative
		/// MaxWidth means no upper limit. For StartWidth 100, MinWidth 40 and deltaX -80, the result is -60.
		/// </summary>
		private int ClampResizeDelta(int deltaX, ViewportState resizeData)
		{
			if (resizeData.StartWidth + deltaX < resizeData.MinWidth) {
				return resizeData.MinWidth - resizeData.StartWidth;
			}
			if (resizeData.MaxWidth >= 0 && resizeData.StartWidth + deltaX > resizeData.MaxWidth) {
				return resizeData.MaxWidth - resizeData.StartWidth;
			}
			return deltaX;
		}

		/// <summary>
		/// Returns true when check is set and at least one shown column in the span is resizable.
		/// With autoFitColumns on, the span's limits must also leave a real range (minWidth &lt;
		/// maxWidth). Under right-to-left, the left edge is taken from the last column of the span.
		/// </summary>
		private bool IsColumnSpanResizable(bool check, int displayIndex, int count)
		{
			bool result = false;
			if (check) {
				int width = 0;
				for (int i = displayIndex + count - 1; i >= displayIndex; i--) {
					int colIndex = ColIndexesByOrder[i];
					ColumnInfo col = columns[colIndex];
					if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
						if (col.Resizable) {
							result = true;
						}
						width += col.Width;
					}
				}
				
				if (autoFitColumns) {
					if (result) {
						result = false;
						int maxWidth, minWidth;
						bool unused;
						int edgeIndex = displayIndex;
						if (RightToLeft == RightToLeft.Yes) {
							edgeIndex += count - 1;
						}
						int left = getColLeft(edgeIndex, false, out unused);
						GetColumnRangeLimits(displayIndex, count, left, left + width, true,
							out maxWidth, out minWidth);
						if (minWidth < maxWidth) {
							result = true;
						}
					}
				}
			}
			return result;
		}
		
		#endregion Private Methods - Column Width Resizing by Mouse

		#region Private Methods - dragging, grouping, reordering

		/// <summary>
		/// Called on each mouse move during a header drag. It draws the saved header-area image,
		/// the translucent dragged header (alpha 0.6) and an insertion marker into an off-screen
		/// buffer, then copies the buffer to the control, clipped inside the border. It also
		/// records the current target, InGroupBox and Accepted in the RenderInfo, which
		/// CompleteColumnDrop later reads.
		/// </summary>
		private void PaintDragIndicator(int x, int y)
		{
			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			if (!TryBeginColumnDrag(x, y)) {
				return;
			}
			
			int colIndex;
			ColumnInfo col;
			RenderInfo dragData = (RenderInfo)mouseData.operationState;
			using (Graphics g = CreateGraphics())
			using (Bitmap buffer = new Bitmap(dragData.HeaderImage.Width,
				dragData.HeaderImage.Height, g))
			using (Graphics bufferGraphics = Graphics.FromImage(buffer)) {
				int border = GetBorderWidth();
				g.SetClip(new Rectangle(border, border, Width - 2 * border,
					Height - 2 * border));
				bufferGraphics.DrawImageUnscaled(dragData.HeaderImage, 0, 0);
				
				// the dragged header image follows the mouse
				int markX = mouseData.clientBounds.X + x - mouseData.pressLocation.X +
					dragData.HeaderIndent.Left;
				int markY;
				// In tree layout with a movable span the image also follows the mouse vertically,
				// kept between the border and the bottom of the header area. Example: header
				// height 60, border 1, image height 24 and markY 50 give an overflow of 13, so
				// markY becomes 37.
				if (hasTreeLayout && dragData.Movable) {
					markY = mouseData.clientBounds.Y + y - mouseData.pressLocation.Y +
						dragData.HeaderIndent.Top;
					int headerHeight = GetColHdrHeight();
					int overflow = markY + dragData.DragImage.Height - headerHeight - border;
					if (overflow > 0) {
						markY -= overflow;
					}
					if (markY < border) {
						markY = border;
					}
				} else {
					markY = mouseData.clientBounds.Y + dragData.HeaderIndent.Top;
				}
				bufferGraphics.DrawImage(dragData.DragImage,
					new Rectangle(markX, markY, dragData.DragImage.Width, dragData.DragImage.Height),
					0, 0, dragData.DragImage.Width, dragData.DragImage.Height,
					GraphicsUnit.Pixel, createAlphaAttributes(0.6f));
				
				bool accepted = false;
				// In tree layout, a pointer above the bottom of the group box targets a group
				// position instead of a header.
				if (hasTreeLayout && y < getGroupBoxBounds(isRightToLeft).Bottom) {
					// dragging over the group box
					int groupPos = getGroupBoxInsertPos(g, x, isRightToLeft, out markX);
					colIndex = ColIndexesByOrder[mouseData.colOrder];
					bool showMark;
					// A single sorted column shows no mark at the slots just before and after its
					// own position, where a drop would not change the order. A span of more than
					// one column always shows a mark, and a span that is not movable never does.
					if (!dragData.Movable) {
						showMark = false;
					} else if (mouseData.colSpan > 1) {
						showMark = true;
					} else if (sortObject != null &&
						sortObject.entries[colIndex].SortOrder != iGSortOrder.None) {
						showMark = !(sortObject.entries[colIndex].Position == groupPos - 1 ||
							sortObject.entries[colIndex].Position == groupPos);
					} else {
						showMark = true;
					}
					
					if (showMark) {
						// Dropping at the end of the group list places the marker under the last
						// item, not under an item that does not exist.
						if (sortObject != null && sortObject.Count != 0 &&
							groupPos == sortObject.Count) {
							markY = getGroupBoxItemTop(groupPos - 1, border) +
								GetHeaderTextHeight();
						} else {
							markY = getGroupBoxItemTop(groupPos, border) +
								GetHeaderTextHeight();
						}
						if (sortObject != null &&
							sortObject.entries[colIndex].SortOrder != iGSortOrder.None &&
							groupPos > sortObject.entries[colIndex].Position) {
							// Positions past the column's own entry move back by one to allow for
							// its removal. A column at Position 1 dropped at groupPos 3 is stored
							// with target 2.
							groupPos--;
						}
						
						// ColHdrDragging is raised only when the target changes. For the same
						// group-box target, the previous answer kept in Accepted is reused.
						if (dragData.InGroupBox && dragData.Target == groupPos) {
							accepted = dragData.Accepted;
						} else {
							accepted = RaiseColumnHeaderDragging(groupPos, true);
							if (mouseData.IsEmpty) {
								return;
							}
						}
						if (accepted) {
							// The arrow icons come from embedded resources, load on first use and
							// stay cached in fields.
							if (arrowUpIcon == null) {
								arrowUpIcon = new Icon(typeof(iGrid), "Resources.ArrowUp.ico");
							}
							bufferGraphics.DrawIconUnstretched(arrowUpIcon,
								new Rectangle(markX - arrowUpIcon.Width / 2, markY, 0, 0));
						}
						// InGroupBox marks a group-box target and Target the target position.
						// Accepted tells CompleteColumnDrop whether a drop here is accepted.
						dragData.Target = groupPos;
						dragData.InGroupBox = true;
						dragData.Accepted = accepted;
						mouseData.operationState = dragData;
					} else {
						dragData.Accepted = false;
						dragData.Target = -1;
						mouseData.operationState = dragData;
					}
				} else {
					// dragging over the column headers
					int toColHdr = 0;
					int colWidth = 0;
					bool isLeft;
					bool found;
					int shift = 0;
					// With no columns shown, the only target is the span's own start, and the
					// marker sits at the edge of the row header.
					if (shownColCount == 0) {
						found = true;
						toColHdr = dragData.SpanStart;
						if (isRightToLeft) {
							markX = Width - border - rowHeader.GetWidth();
						} else {
							markX = border + rowHeader.GetWidth();
						}
						colWidth = 0;
					} else if (getColHdrAt(x, 0, true, out toColHdr, out markX, out colWidth,
						1073741823, isRightToLeft, out isLeft)) {
						found = true;
						if (isRightToLeft) {
							if (x >= markX + colWidth / 2) {
								while (toColHdr > dragData.SpanStart + dragData.SpanCount) {
									colIndex = ColIndexesByOrder[toColHdr - 1];
									col = columns[colIndex];
									if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
										break;
									}
									toColHdr--;
									markX += colWidth;
									colWidth = 0;
								}
							} else if (toColHdr == ColCount - 1) {
								shift = 1;
							} else {
								do {
									toColHdr++;
									colIndex = ColIndexesByOrder[toColHdr];
									col = columns[colIndex];
									if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
										colWidth = col.Width;
										markX -= colWidth;
										break;
									}
									colWidth = 0;
								} while (toColHdr < dragData.SpanStart);
							}
						} else {
							if (x <= markX + colWidth / 2) {
								while (toColHdr > dragData.SpanStart + dragData.SpanCount) {
									colIndex = ColIndexesByOrder[toColHdr - 1];
									col = columns[colIndex];
									if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
										break;
									}
									toColHdr--;
									colWidth = 0;
								}
							} else if (toColHdr == ColCount - 1) {
								shift = 1;
							} else {
								do {
									toColHdr++;
									markX += colWidth;
									colIndex = ColIndexesByOrder[toColHdr];
									col = columns[colIndex];
									if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex)) {
										colWidth = col.Width;
										break;
									}
									colWidth = 0;
								} while (toColHdr < dragData.SpanStart);
							}
						}
						
						// Past the span, the target moves forward over columns that are hidden and
						// not in the same band as the column before them. Reaching the last column
						// sets shift 1.
						if (toColHdr > dragData.SpanStart + dragData.SpanCount && shift == 0) {
							while (true) {
								colIndex = ColIndexesByOrder[toColHdr];
								col = columns[colIndex];
								if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex) ||
									isInSameBand(ColIndexesByOrder[toColHdr - 1], colIndex,
									dragData.Flags)) {
									break;
								}
								if (toColHdr == ColCount - 1) {
									shift = 1;
									break;
								}
								toColHdr++;
							}
						} else if (toColHdr < dragData.SpanStart) {
							// Before the span, the target moves back over hidden columns that are
							// not in the same band as the next one, stopping at position 1.
							for (; toColHdr > 1; toColHdr--) {
								colIndex = ColIndexesByOrder[toColHdr - 1];
								col = columns[colIndex];
								if (IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex) ||
									isInSameBand(colIndex, ColIndexesByOrder[toColHdr],
									dragData.Flags)) {
									break;
								}
							}
						}
					} else {
						found = false;
					}
					
					if (found) {
						bool canDrop;
						// A drop from the group header back onto the headers is always allowed.
						// Otherwise a drop onto the span itself is never offered, and a move needs
						// at least one column between span and target for which
						// IsColumnShown is true.
						if (mouseData.isOnGroupBox) {
							canDrop = true;
						} else if (toColHdr < dragData.SpanStart ||
							toColHdr + shift > dragData.SpanStart + dragData.SpanCount) {
							canDrop = IsAnyVisibleColumnInRange(dragData.SpanStart,
								dragData.SpanCount, toColHdr + shift);
						} else {
							canDrop = false;
						}
						// Targets past the dragged span are reduced by its size, which gives the
						// index once the span is removed. With SpanStart 2, SpanCount 3 and target 7,
						// the index becomes 4.
						if (toColHdr >= dragData.SpanStart + dragData.SpanCount) {
							toColHdr += shift - dragData.SpanCount;
						}
						
						// The target must also lie between dragData.FirstTarget and dragData.LastTarget.
						if (canDrop && dragData.FirstTarget <= toColHdr &&
							dragData.LastTarget >= toColHdr) {
							// Returning to the same header target reuses the previous answer, so
							// CanMoveColumns and ColHdrDragging run only when the target changes.
							// The event is raised only after CanMoveColumns allows the move.
							if (!dragData.InGroupBox && dragData.Target == toColHdr) {
								accepted = dragData.Accepted;
							} else {
								accepted = CanMoveColumns(dragData.SpanStart, toColHdr,
									dragData.SpanCount, dragData.Flags);
								if (accepted) {
									accepted = RaiseColumnHeaderDragging(toColHdr, false);
									if (mouseData.IsEmpty) {
										return;
									}
								}
							}
							if (accepted) {
								if (arrowsIcon == null) {
									arrowsIcon = new Icon(typeof(iGrid), "Resources.Arrows.ico");
								}
								// The marker goes on the boundary chosen for the target, shifted
								// by one column width when shift is 1, and then moved 8 pixels
								// left. A drag that started in the group box places it within the
								// header image, using the first header row's height.
								if (isRightToLeft) {
									markX += (1 - shift) * colWidth + 1;
								} else {
									markX += shift * colWidth;
								}
								markX -= 8;
								if (mouseData.isOnGroupBox) {
									markY = dragData.HeaderImage.Height -
										columnHeaderRows[0].Height / 2 - 4;
								} else {
									markY = mouseData.clientBounds.Y +
										mouseData.clientBounds.Height / 2 - 4;
								}
								bufferGraphics.DrawIconUnstretched(arrowsIcon,
									new Rectangle(markX, markY, 0, 0));
							}
						}
						dragData.Accepted = accepted;
						dragData.Target = toColHdr;
						dragData.InGroupBox = false;
						mouseData.operationState = dragData;
					} else {
						dragData.Accepted = false;
						dragData.Target = -1;
						mouseData.operationState = dragData;
					}
				}
				
				g.DrawImageUnscaled(buffer, 0, 0);
			}
		}

		/// <summary>
		/// Returns true if any column strictly between the span and the target is shown. Example:
		/// span start 2 with count 2 and target 6 checks positions 4 and 5. Span start 3 with
		/// target 0 checks positions 0 through 2. Here target still includes shift and has not been
		/// reduced by the span size.
		/// </summary>
		private bool IsAnyVisibleColumnInRange(int displayIndex, int count, int target)
		{
			int from, to;
			if (target > displayIndex) {
				from = displayIndex + count;
				to = target - 1;
			} else {
				from = target;
				to = displayIndex - 1;
			}
			for (; from <= to; from++) {
				int colIndex = ColIndexesByOrder[from];
				if (IsColumnShown(colIndex)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true when a drag is under way or has just started. Once operationState is set,
		/// every later call returns true at once.
		/// </summary>
		private bool TryBeginColumnDrag(int x, int y)
		{
			// A drag starts only after the mouse moves 5 pixels horizontally, or also vertically
			// in tree layout. Smaller moves keep operationState null, and nothing is drawn.
			if (mouseData.operationState == null) {
				// Example: a move of dx 3 and dy 6 starts a drag only in tree layout. A move of dx
				// 5 starts one in any layout.
				if (Math.Abs(x - mouseData.pressLocation.X) < 5) {
					if (!hasTreeLayout || Math.Abs(y - mouseData.pressLocation.Y) < 5) {
						return false;
					}
				}
				
				// A header equal to lastDragColHdr cannot start a new drag. The value is stored
				// before the checks below, so a refused start still counts.
				if (mouseData.lastDragColHdr == mouseData.colOrder) {
					return false;
				}
				mouseData.lastDragColHdr = mouseData.colOrder;
				
				int targetStart, targetEnd;
				bool[] flags;
				// The drag needs a move range from GetColumnMoveRange, a true DoDefault from
				// ColHdrStartDrag, and a mouse operation still active after the handler.
				if (!GetColumnMoveRange(mouseData.colOrder, mouseData.colSpan,
					out targetStart, out targetEnd, out flags)) {
					return false;
				}
				if (!RaiseColumnHeaderStartDrag()) {
					return false;
				}
				if (mouseData.IsEmpty) {
					return false;
				}
				
				int parentStart, parentCount;
				// When the header belongs to a parent span of more than one column, and
				// getSpanKind returns 0 for a drag from the group box or 1 for a drag from the
				// headers, the whole parent span is dragged, provided it has a move range.
				// Otherwise only the pressed span is dragged.
				getParentSpan(mouseData.colOrder, out parentStart, out parentCount);
				if (parentCount > 1) {
					bool[] parentFlags;
					int parentTargetStart, parentTargetEnd;
					int spanKind = getSpanKind(parentStart, parentCount);
					if (mouseData.isOnGroupBox && spanKind == 0 ||
						!mouseData.isOnGroupBox && spanKind == 1) {
						if (GetColumnMoveRange(parentStart, parentCount, out parentTargetStart,
							out parentTargetEnd, out parentFlags)) {
							mouseData.operationState = CreateDragImageState(parentTargetStart, parentTargetEnd,
								parentFlags, parentStart, parentCount);
							return true;
						}
					}
				}
				mouseData.operationState = CreateDragImageState(targetStart, targetEnd, flags,
					mouseData.colOrder, mouseData.colSpan);
			}
			return true;
		}

		/// <summary>
		/// Uses the same tests as IsDividerDragActive except the cursor check, and also requires a
		/// RenderInfo in operationState.
		/// </summary>
		private bool IsColumnDragActive()
		{
			// operationState must hold a RenderInfo; a column resize keeps a ViewportState there.
			return !mouseData.IsEmpty &&
				mouseData.controlState == iGControlState.Pressed &&
				mouseData.buttons == MouseButtons.Left &&
				mouseData.areaType == ElementState.ColHdr &&
				mouseData.operationState != null &&
				mouseData.operationState is RenderInfo;
		}

		/// <summary>
		/// Ends a header drag. The mouse state is cleared first. A drop is acted on only when
		/// commit is set, the last target was accepted, and ColHdrEndDrag keeps DoDefault true.
		/// Sorting changes are wrapped in startSorting and finishSorting(true), while a plain
		/// header-to-header move calls only MoveColumns.
		/// </summary>
		private void CompleteColumnDrop(bool commit)
		{
			mouseData.controlState = iGControlState.Normal;
			mouseData.buttons = MouseButtons.None;

			RenderInfo dragData = (RenderInfo)mouseData.operationState;
			if (commit && dragData.Accepted) {
				if (RaiseColumnHeaderEndDrag(dragData.Target, dragData.InGroupBox)) {
					if (mouseData.IsEmpty) {
						return;
					}
					
					if (dragData.InGroupBox) {
						// dropped into the group box
						if (mouseData.isOnGroupBox) {
							startSorting();
							sortObject.MoveGroupColumn(ColIndexesByOrder[mouseData.colOrder],
								dragData.Target);
						} else {
							// Dragging from the headers into the group box counts the shown
							// columns of the span. A single column that is already sorted is moved
							// to the new group position, and in every other case the span is
							// inserted as group columns.
							int groupableCount = 0;
							int firstCol = 0;
							for (int i = mouseData.colOrder;
								i < mouseData.colOrder + mouseData.colSpan; i++) {
								int colIndex = ColIndexesByOrder[i];
								if (IsColumnShown(colIndex)) {
									if (groupableCount == 0) {
										firstCol = colIndex;
									}
									groupableCount++;
								}
							}
							startSorting();
							if (groupableCount == 1 && sortObject != null &&
								sortObject.entries[firstCol].SortOrder != iGSortOrder.None) {
								sortObject.MoveGroupColumn(firstCol, dragData.Target);
							} else {
								sortObject.InsertGroupColumns(dragData.Target,
									mouseData.colOrder, mouseData.colSpan);
							}
						}
						finishSorting(true);
					} else if (mouseData.isOnGroupBox) {
						startSorting();
						// Dragging a group column back onto the headers first sets its sort order
						// to None and then moves the columns.
						sortObject.SetSortOrderAt(
							sortObject.entries[ColIndexesByOrder[mouseData.colOrder]].Position,
							iGSortOrder.None);
						// The pressed header follows its column, so ColHdrMouseUp names the dragged one.
						mouseData.colOrder += dragData.Target - dragData.SpanStart;
						MoveColumns(dragData.SpanStart, dragData.Target, dragData.SpanCount);
						finishSorting(true);
					} else {
						mouseData.colOrder += dragData.Target - dragData.SpanStart;
						MoveColumns(dragData.SpanStart, dragData.Target, dragData.SpanCount);
					}
				} else if (mouseData.IsEmpty) {
					return;
				}
			}
			
			// The two bitmaps made in CreateDragImageState are disposed here, whether the drop was
			// applied or refused.
			dragData.DragImage.Dispose();
			dragData.HeaderImage.Dispose();
			Invalidate();
		}

		/// <summary>
		/// Builds the drag state with two bitmaps that the returned RenderInfo owns and
		/// CompleteColumnDrop disposes. The first is a snapshot of the header area, the full
		/// control width by the header height plus the border. The second is the dragged header
		/// cell, painted with a one-pixel frame in the darkest shade of the back color.
		/// </summary>
		private RenderInfo CreateDragImageState(int targetStart, int targetEnd, bool[] flags,
			int spanStart, int spanCount)
		{
			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			RenderInfo result;
			int border = GetBorderWidth();
			
			using (Graphics g = CreateGraphics()) {
				int colHdrHeight = GetColHdrHeight();
				// the header area shown behind the dragged header
				Bitmap headerAreaBmp = new Bitmap(Width, colHdrHeight + border, g);
				using (Graphics gg = Graphics.FromImage(headerAreaBmp)) {
					gg.Clear(BackColor);
					Rectangle rectHeader = new Rectangle(0, 0, headerAreaBmp.Width,
						headerAreaBmp.Height);
					OnPaintBackground(new PaintEventArgs(gg, rectHeader));
					DrawHeaderRegion(gg, border, border, headerAreaBmp.Width - 2 * border,
						headerAreaBmp.Height, new Rectangle(0, 0,
						headerAreaBmp.Width, headerAreaBmp.Height), isRightToLeft);
					drawAtTheEndAllPhases(gg);
				}

				int colIndex = ColIndexesByOrder[mouseData.colOrder];
				HeaderItem item = getHeaderItem(mouseData.rowOrLevel, colIndex);
				// The text indent starts at -1 on every side, grows on the right by the tree
				// indent of the span's last column, is mirrored under right-to-left, and then
				// takes the paint provider's header indent. The cell size loses the same amounts.
				iGIndent headerTextIndent = new iGIndent(-1, -1, -1, -1);
				
				int indent = getIndentWidth(mouseData.colOrder + mouseData.colSpan - 1);
				headerTextIndent.Right = headerTextIndent.Right + indent;
				int width = mouseData.clientBounds.Width - indent;
				int height = mouseData.clientBounds.Height -
					getHeaderExtraHeight(mouseData.rowOrLevel);
				if (isRightToLeft) {
					headerTextIndent = CellLayout.MirrorIndent(headerTextIndent);
				}
				
				if (drawingSystemBackground) {
					if (!mouseData.isOnGroupBox ||
						!IsCustomHeaderPaint(paintProvider.GetControlPaint())) {
						iGIndent headerIndent = paintProvider.GetControlPaint().GetHeaderIndent(isRightToLeft);
						width -= headerIndent.Right + headerIndent.Left;
						height -= headerIndent.Top + headerIndent.Bottom;
						
						headerTextIndent.Left = headerTextIndent.Left + headerIndent.Left;
						headerTextIndent.Right = headerTextIndent.Right + headerIndent.Right;
						headerTextIndent.Top = headerTextIndent.Top + headerIndent.Top;
						headerTextIndent.Bottom = headerTextIndent.Bottom + headerIndent.Bottom;
					}
				}
				
				// the image we are going to drag
				Bitmap cellHdrBmp = new Bitmap(width + 2, height + 2, g);
				using (Graphics gg = Graphics.FromImage(cellHdrBmp)) {
					gg.Clear(Color.Transparent);
					
					Color backColor = GetPaintBackColor();
					using (Brush backBrush = new SolidBrush(backColor)) {
						gg.FillRectangle(backBrush, 0, 0, width + 2, height + 2);
					}
					using (Pen borderPen = new Pen(ColorShades.GetDarkestColor(backColor))) {
						gg.DrawRectangle(borderPen, 0, 0, width + 1, height + 1);
					}

					PickDrawType(item.Style, null, columns[colIndex].HeaderStyle);
					
					iGControlState controlState;
					// The header is drawn in the Hot state when hot tracking is on, and in Normal
					// otherwise.
					if (hotTrackEnabled) {
						controlState = iGControlState.Hot;
					} else {
						controlState = iGControlState.Normal;
					}
					Color styleBackColor;
					Color styleForeColor;
					Font font;
					ResolveCellStyle(mouseData.rowOrLevel, colIndex, true, item.Style,
						null, columns[colIndex].HeaderStyle, controlState, false, false, false,
						false, out styleBackColor, out styleForeColor, out font);
					
					DrawCellContent(gg, mouseData.rowOrLevel, colIndex, true,
						paintProvider.GetControlPaint(), 1, 1, width, height, int.MinValue,
						width, height, isRightToLeft, true, item.Value, null, item.ImageIndex,
						item.Style, null, columns[colIndex].HeaderStyle,
						false, false, false, false, controlState, true, false,
						Focused || IsEditTextBoxVisible() || drawAsFocused ||
						IsDropDownShown(), iGRowType.Normal,
						iGTreeButtonState.Absent, false, Size.Empty, 0,
						iGTreeBranchState.None, true, true, false,
						styleBackColor, styleForeColor, font);
				}
				
				// A drop is allowed only when the span is not locked and staySorted is false.
				result = new RenderInfo(cellHdrBmp, headerAreaBmp, targetStart, targetEnd, flags,
					!isColSpanLocked(mouseData.colOrder, mouseData.colSpan) &&
					!staySorted, spanStart, spanCount, headerTextIndent);
			}
			return result;
		}
		
		#endregion Private Methods - dragging, grouping, reordering
	}
}
