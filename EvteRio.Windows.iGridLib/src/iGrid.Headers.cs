using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, System.ComponentModel.ISupportInitialize
	{
		#region Drawing methods

		/// <summary>
		/// Draws the "Group Box" part of the expanded grouping bands to a specified
		/// Graphics object.
		/// </summary>
		/// <param name="g">The System.Drawing.Graphics object that represents the
		/// drawing surface used for drawing</param>
		/// <param name="x">The x-coordinate of the upper-left corner of the region to draw</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the region to draw</param>
		/// <param name="width">The width of the region to draw</param>
		/// <param name="height">The height of the region to draw</param>
		/// <param name="lineColor">Preferred "Group Box" border color. If
		/// System.Drawing.Color.Empty the default color is used.</param>
		/// <param name="drawBackground">A value indicating whether the "Group Box" background
		/// should be drawn also</param>
		/// <param name="drawColHdrBackground">A value indicating whether the "Group Box" column
		/// header backgrounds should be drawn also.</param>
		/// <param name="drawSystemBackground">A value indicating whether the control's background
		/// should be drawn with the current visual style. Set it to <b>false</b> if the background
		/// will be drawn outside.</param>
		/// <param name="plainSortInfo">A value indicating whether drawing the column header
		/// sort info uses "Plain" sort arrows.</param>
		/// <param name="adjustForPrinter">A value indicating whether the control's painter
		/// should be adjusted to values more suitable for paper printing.
		/// </param>
		/// <remarks>
		/// Normally DrawGroupBox is used if PrintGroupBoxTemplate is not suitable.
		/// </remarks>
		public void DrawGroupBox(System.Drawing.Graphics g, int x, int y, int width, int height,
			Color lineColor, bool drawBackground, bool drawColHdrBackground, bool drawSystemBackground,
			bool plainSortInfo, bool adjustForPrinter)
		{
			if (g == null)
				throw new System.ArgumentNullException("g");
			// A zero width or height is accepted.
			if (width < 0 || height < 0)
				throw new System.ArgumentOutOfRangeException("The width and height cannot be less than zero.");
			// The drawing is limited to the given rectangle within the existing clip. The old clip
			// is restored in finally.
			Region savedClip = null, combinedClip = null;
			savedClip = g.Clip;
			combinedClip = savedClip.Clone();
			combinedClip.Intersect(new Rectangle(x, y, width, height));
			g.Clip = combinedClip;
			bool savedDrawSystemBackground = this.drawingSystemBackground;
			this.drawingSystemBackground = drawSystemBackground;
			this.Printing = adjustForPrinter;
			// dpiY always comes from the control's own surface, not from g, even when printing.
			using (Graphics controlGraphics = CreateGraphics())
				this.dpiY = controlGraphics.DpiY;
			try
			{
				DrawColHdrLevels(g, x, y, width, height, lineColor, drawBackground, drawColHdrBackground, plainSortInfo, RightToLeft == RightToLeft.Yes);
			}
			finally
			{
				// Printing is reset to false, not to its earlier value.
				this.drawingSystemBackground = savedDrawSystemBackground;
				this.Printing = false;
				if (savedClip != null)
				{
					g.Clip = savedClip;
					combinedClip.Dispose();
					savedClip.Dispose();
				}
			}
		}

		private void DrawColHdrLevels(Graphics g, int x, int y, int width, int height,
			Color lineColor, bool drawBackground, bool drawColHdrBackground,
			bool plainSortInfo, bool rightToLeftLayout)
		{
			// Without a tree layout nothing is drawn, not even the background.
			if (!hasTreeLayout)
				return;

			int headerRowHeight;
			ColumnSpanInfo[] bands;
			IiGControlPaint controlPaint;
			iGIndent padding;
			bool applyPadding;
			GetHeaderLayout(rightToLeftLayout, out headerRowHeight, out bands,
				out controlPaint, out padding, out applyPadding);

			if (drawBackground)
			{
				// The painter draws the group box background only without padding and when it
				// supports that function. Otherwise the area is filled with the row header back
				// color.
				if (!applyPadding && (controlPaint.SupportedFunctions &
					iGControlPaintFunctions.GroupBoxBackground) ==
					iGControlPaintFunctions.GroupBoxBackground)
				{
					controlPaint.DrawGroupBoxBackground(g, x, y, width, height, rightToLeftLayout);
				}
				else
				{
					using (Brush brush = new SolidBrush(GetRowHeaderBackColor()))
						g.FillRectangle(brush, x, y, width, height);
				}
			}
			int bandsCount;
			bandsCount = GetSortCount();
			if (bandsCount > 0)
			{
				MeasureGroupBands(g);
				// Bands form a staircase starting 6 pixels in. Each next band moves right by the
				// previous width plus 4 and down by 10. Example: widths 80 and 60 place the bands
				// at (6,6) and (90,16).
				int bandX = x + 6;
				int bandY = y + 6;
				int actualHeight;
				// With padding, the band height excludes the top and bottom padding.
				if (applyPadding)
					actualHeight = headerRowHeight -
						(padding.Top + padding.Bottom);
				else
					actualHeight = headerRowHeight;
				int hotColIndex;
				// A band is hot only while the mouse is over the group box on row 0.
				if (mouseData.IsEmpty || mouseData.areaType != ElementState.ColHdr ||
					mouseData.rowOrLevel != 0 || mouseData.IsHeaderExtraCell ||
					mouseData.IsRowHdrHdr || !mouseData.isOnGroupBox)
				{
					hotColIndex = -1;
				}
				else
					hotColIndex = ColIndexesByOrder[mouseData.colOrder];
				Color borderColor = lineColor;
				if (borderColor.IsEmpty)
					borderColor = GetCellSelectionColor();
				using (Brush borderBrush = new SolidBrush(borderColor))
				{
					for (int i = 0; i < bandsCount; i++)
					{
						int colIndex = bands[i].ColIndex;
						// columnWidths is indexed by band position, not by column index.
						int headerTotalWidth = columnWidths[i];
						int actualBandX;
						// Mirrors the band across the region. Example: with x=0, width=300, a band
						// width of 80 and bandX=6, the band lands at 214 and ends 6 pixels from
						// the right edge.
						if (rightToLeftLayout)
							actualBandX = 2 * x + width - headerTotalWidth - bandX;
						else
							actualBandX = bandX;
						if (applyPadding)
							drawingSystemBackground = false;
						if (!drawingSystemBackground)
						{
							// The border is one pixel larger than the band on every side. It is
							// drawn only when the system background is off.
							CheckBoxRenderer.FillRectangle(g, borderBrush, actualBandX - 1, bandY - 1, headerTotalWidth + 2, actualHeight + 2);
						}
						iGControlState groupLabelState;
						if (hotColIndex == colIndex)
						{
							groupLabelState = GetMouseControlState();
							if ((!hotTrackSuppressed || IsDropDownShown()) &&
								groupLabelState == iGControlState.Hot)
							{
								groupLabelState = iGControlState.Normal;
							}
						}
						else
							groupLabelState = iGControlState.Normal;
						DrawColHdrCell(g, controlPaint, groupLabelState, cellIndexes[colIndex], 0,
							colIndex, actualBandX, bandY, headerTotalWidth, actualHeight,
							actualBandX, headerTotalWidth, bands[i].SortOrder, 0,
							rightToLeftLayout, true, true, plainSortInfo, drawColHdrBackground);
						if (applyPadding)
							drawingSystemBackground = true;
						bandX += headerTotalWidth + 4;
						bandY += 10;
						// Draw the delimiter between the bands
						if (i != bandsCount - 1)
						{
							// An L-shaped connector from the previous band to the next. A 4-pixel
							// tick drops from the previous band's bottom edge, 6 pixels in from
							// its right side. A 10-pixel line then runs right to the next band's
							// left edge. bandY has already moved to the next band, so -10 is the
							// previous band's bottom.
							int lineX = bandX - 10;
							int lineWidth = 10;
							int tickX = bandX - 10;
							// Both pieces are mirrored. The horizontal piece uses its 10-pixel
							// width and the tick uses its 1-pixel width.
							if (rightToLeftLayout)
							{
								lineX = 2 * x + width - lineX - lineWidth;
								tickX = 2 * x + width - tickX - 1;
							}
							g.FillRectangle(borderBrush, lineX, bandY + actualHeight - 6 - 1, lineWidth, 1);
							g.FillRectangle(borderBrush, tickX, bandY + actualHeight - 6 - 4, 1, 4);
						}
					}
				}
			}
			else
				DrawCaptionText(g, x, y, width, height, rightToLeftLayout);
		}

		/// <summary>
		/// Shown when there are no sort bands. The message box is capped at the height of the first
		/// header row and centered vertically in it, below the 6-pixel margin.
		/// </summary>
		private void DrawCaptionText(Graphics g, int x, int y, int width, int height,
			bool rightToLeftLayout)
		{
			Font groupFont = GetGroupBoxFont();
			SizeF size = g.MeasureString(strings.NoGroupsText, groupFont);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			int messageX, messageY;
			int messageWidth = (int)Math.Ceiling(size.Width) + iGStyleBase.DefaultPadding.Left + iGStyleBase.DefaultPadding.Right;
			int messageHeight = (int)Math.Ceiling(size.Height) + iGStyleBase.DefaultPadding.Top + iGStyleBase.DefaultPadding.Bottom;
			if (messageHeight > columnHeaderRows[0].Height)
				messageHeight = columnHeaderRows[0].Height;
			messageX = x + 6;
			messageY = y + 6 + (columnHeaderRows[0].Height - messageHeight) / 2;
			if (rightToLeftLayout)
			{
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				messageX = 2 * x + width - messageX - messageWidth;
			}
			using (Brush brush = new SolidBrush(GetHeaderBackColor()))
				g.FillRectangle(brush, messageX, messageY, messageWidth, messageHeight);
			using (Brush brush = new SolidBrush(GetHeaderTextColor()))
				g.DrawString(strings.NoGroupsText, groupFont, brush,
					new Rectangle(messageX, messageY, messageWidth, messageHeight),
					format);
			format.Dispose();
		}

		/// <summary>
		/// Color.Empty means unset. Each color then falls back to a darker shade of the next color
		/// in the chain.
		/// </summary>
		internal Color GetCellSelectionColor()
		{
			if (cellSelectionColor == Color.Empty)
				return ColorShades.GetDarkColor(GetRowHeaderBackColor());
			return cellSelectionColor;
		}

		internal Color GetRowHeaderBackColor()
		{
			if (rowHeaderBackColor == Color.Empty)
				return ColorShades.GetDarkColor(GetPaintBackColor());
			return rowHeaderBackColor;
		}

		internal Color GetHeaderTextColor()
		{
			if (headerTextColor == Color.Empty)
				return ForeColorDisabled;
			return headerTextColor;
		}

		internal Color GetHeaderBackColor()
		{
			if (headerBackColor == Color.Empty)
				return GetPaintBackColor();
			return headerBackColor;
		}

		internal Color GetPaintBackColor()
		{
			return paintProvider.GetBackColor();
		}

		/// <summary>
		/// Disabled overrides everything else. Pressed is shown only while the left button is
		/// captured and tracked and the cursor is not the hot-track cursor. Otherwise it is shown
		/// as Hot. Hot falls back to Normal when hot tracking is off.
		/// </summary>
		private iGControlState GetMouseControlState()
		{
			if (!Enabled)
				return iGControlState.Disabled;
			iGControlState state;
			if (mouseData.controlState == iGControlState.Pressed)
			{
				if (Cursor == hotTrackCursor)
					state = iGControlState.Hot;
				else if (isTrackingMouse && isCaptured && mouseData.buttons == MouseButtons.Left)
					state = iGControlState.Pressed;
				else
					state = iGControlState.Hot;
			}
			else
				state = mouseData.controlState;
			if (state == iGControlState.Hot && !hotTrackEnabled)
				state = iGControlState.Normal;
			return state;
		}

		private void DrawHeaderRegion(Graphics g, int x, int y, int width, int height,
			Rectangle clipRect, bool rightToLeftLayout)
		{
			if (!colHdrVisible)
				return;
			int groupBoxHeight = GetGroupBoxHeight();
			if (clipRect.IntersectsWith(new Rectangle(x, y, width, groupBoxHeight)))
				DrawColHdrLevels(g, x, y, width, groupBoxHeight, Color.Empty, true, true, false, rightToLeftLayout);
			int rowHeaderWidth = rowHeader.GetWidth();
			y += groupBoxHeight;
			int headerHeight = GetColHdrHeight() - groupBoxHeight;
			int headerBottom = y + headerHeight;
			if (!clipRect.IntersectsWith(new Rectangle(x, y, width, headerHeight)))
				return;

			int hotCellIndex;
			if (!mouseData.IsEmpty && mouseData.areaType == ElementState.ColHdr &&
				!mouseData.IsHeaderExtraCell && !mouseData.IsRowHdrHdr && !mouseData.isOnGroupBox)
			{
				// cellIndexes is level-major: the entry for level L and column index c is at L *
				// ColCount + c.
				hotCellIndex = cellIndexes[mouseData.rowOrLevel * ColCount + ColIndexesByOrder[mouseData.colOrder]];
			}
			else
				hotCellIndex = -1;

			IiGControlPaint controlPaint;
			if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
				controlPaint = ControlPaint;
			else
				controlPaint = paintProvider.GetControlPaint();

			bool drawVertLines;
			Pen vertPen;
			int vertOffset, vertExtend;
			GetLinePen(verticalLinePen, false, true, out drawVertLines, out vertPen, out vertOffset, out vertExtend);
			bool drawHorzLines;
			Pen horzPen;
			int horzOffset, horzExtend;
			GetLinePen(horizontalLinePen, false, true, out drawHorzLines, out horzPen, out horzOffset, out horzExtend);
			bool drawLastLine;
			Pen lastPen;
			int lastOffset, lastExtend;
			GetLinePen(lastHeaderPen, false, true, out drawLastLine, out lastPen, out lastOffset, out lastExtend);
			Pen frozenPen;
			bool drawFrozenLine;
			int frozenOffset, frozenExtend;
			GetLinePen(firstColumnPen, true, false, out drawFrozenLine, out frozenPen, out frozenOffset, out frozenExtend);
			bool frozenLineDrawn = false;

			// Save the current clipping
			IntPtr savedRegion = NativeGdi.CreateRectRgn(0, 0, 0, 0);
			IntPtr hdc = g.GetHdc();
			bool hadClipRegion = NativeGdi.GetClipRgn(hdc, savedRegion) == 1;
			g.ReleaseHdc(hdc);
			Region savedClip = g.Clip;

			int colX;
			// Columns start next to the row header. In right-to-left layout colX is a cell's right
			// edge, so cellX = colX - cellWidth.
			if (rightToLeftLayout)
				colX = AddIfRightToLeft(rightToLeftLayout, x, width - rowHeaderWidth);
			else
				colX = AddIfRightToLeft(rightToLeftLayout, x + rowHeaderWidth, width - rowHeaderWidth);

			int sortKeyCount = GetSortKeyCount();
			// For each header level, the first column order not yet covered by a cell already
			// drawn at that level. A cell spanning several columns stores its end order here, so
			// the columns inside the span skip that level and only subtract its height.
			int[] nextColOrders = new int[groupCount];
			bool isFirstColumn = true;
			int lastFrozenCol = FindLastVisibleFrozenColumn();
			int cellWidth;
			for (int colOrder = 0; colOrder < ColCount; colOrder++)
			{
				// At the first scrollable column, the clip is set with the unscrolled colX and
				// only then is the scroll offset applied. Frozen columns drawn before this point
				// are neither clipped nor scrolled.
				if (colOrder == frozenColumnCount)
				{
					SetClipRect(g, colX, x, y, width, headerHeight, rightToLeftLayout);
					colX = ApplyScrollOffset(colX, rightToLeftLayout);
				}
				int cellBottom = headerBottom;
				int colIndex = ColIndexesByOrder[colOrder];
				ColumnInfo column = columns[colIndex];
				if (!IsColumnShown(column.Visible, column.IgnoreGrouping, colIndex))
					continue;

				int level = 0;
				// Level 0 is the bottom header row. cellBottom starts at headerBottom and moves up
				// one drawn or skipped row at a time.
				while (level < groupCount)
				{
					HeaderRowInfo headerRow = columnHeaderRows[level];
					if (!headerRow.Visible)
					{
						level++;
					}
					else if (nextColOrders[level] > colOrder)
					{
						level++;
						cellBottom -= headerRow.Height;
					}
					else
					{
						int levelOffset = level * ColCount;
						int cellPos = levelOffset + colIndex;
						int cellIndex = cellIndexes[cellPos];
						int cellColIndex = cellIndex % ColCount;
						cellWidth = 0;
						iGSortOrder sortOrder;
						int sortLevel;
						GetColumnSortInfo(colIndex, false, sortKeyCount, out sortOrder, out sortLevel);

						// Sum the widths of the columns the cell spans
						int endOrder = colOrder;
						// Walks right while the same cell index occupies this level. Hidden or
						// grouped columns inside the span add no width but do not end it. If any
						// spanned column has a different sort order, the sort info is dropped, so
						// a cell over an ascending and a descending column shows no arrow.
						while (cellIndexes[cellPos] == cellIndex)
						{
							int spanColIndex = ColIndexesByOrder[endOrder];
							ColumnInfo spanColumn = columns[spanColIndex];
							if (IsColumnShown(spanColumn.Visible, spanColumn.IgnoreGrouping, spanColIndex))
							{
								// The first drawn column is widened by GetSortIndentWidth(). colX
								// advances by the same amount below, and the two must stay in
								// step.
								if (isFirstColumn && endOrder == colOrder)
									cellWidth += GetSortIndentWidth();
								cellWidth += spanColumn.Width;
								if (sortLevel >= 0 && GetColumnSortOrder(spanColIndex) != sortOrder)
								{
									sortLevel = -1;
									sortOrder = iGSortOrder.None;
								}
							}
							if (++endOrder == ColCount)
								break;
							cellPos = levelOffset + ColIndexesByOrder[endOrder];
						}
						int cellX;
						if (rightToLeftLayout)
							cellX = colX - cellWidth;
						else
							cellX = colX;
						// A cell spanning more than one column keeps its arrow but not its level
						// number. Level 0 means arrow only and -1 means no sort info.
						if (sortLevel > 0 && endOrder > colOrder + 1)
							sortLevel = 0;

						// Find the levels the cell spans
						cellPos = levelOffset + colIndex;
						int cellTop = cellBottom;
						int firstLevel = level;
						// Walks upward through the levels (cellPos steps by ColCount) while
						// the same cell continues. Every spanned level is marked up to endOrder.
						// Only visible rows add height, so cellTop can stay at cellBottom for a
						// cell on hidden rows only.
						while (cellIndexes[cellPos] == cellIndex)
						{
							cellPos += ColCount;
							headerRow = columnHeaderRows[level];
							nextColOrders[level] = endOrder;
							if (headerRow.Visible)
								cellTop -= headerRow.Height;
							if (++level == groupCount)
								break;
						}

						if (clipRect.IntersectsWith(new Rectangle(cellX, cellTop, cellWidth, cellBottom - cellTop)))
						{
							iGControlState cellState;
							if (hotCellIndex == cellIndex)
							{
								cellState = GetMouseControlState();
								if ((!hotTrackSuppressed || IsDropDownShown()) && cellState == iGControlState.Hot)
									cellState = iGControlState.Normal;
							}
							else
								cellState = iGControlState.Normal;

							int lineX, vertLineWidth;
							// Only the cell whose span ends at the last frozen column gets the
							// frozen line, and it is drawn once. Other levels ending there still
							// reserve its width.
							if (drawFrozenLine && endOrder == lastFrozenCol + 1)
							{
								vertLineWidth = firstColumnPen.Width;
								if (!frozenLineDrawn)
								{
									lineX = cellX - frozenOffset;
									if (rightToLeftLayout)
										lineX += vertLineWidth;
									else
										lineX += cellWidth;
									g.DrawLine(frozenPen, lineX, y, lineX, headerBottom + frozenExtend);
									frozenLineDrawn = true;
								}
							}
							else if (drawVertLines)
							{
								vertLineWidth = verticalLinePen.Width;
								lineX = cellX - vertOffset;
								if (rightToLeftLayout)
									lineX += vertLineWidth;
								else
									lineX += cellWidth;
								g.DrawLine(vertPen, lineX, cellTop, lineX, cellBottom + vertExtend);
							}
							else
								vertLineWidth = 0;

							int horzLineWidth;
							// The bottom level only reserves the last-header pen's width here.
							// That line is drawn once across the whole width after the clip is
							// restored.
							if (drawLastLine && firstLevel == 0)
								horzLineWidth = lastHeaderPen.Width;
							else if (drawHorzLines)
							{
								horzLineWidth = horizontalLinePen.Width;
								int lineY = cellBottom - horzOffset;
								g.DrawLine(horzPen, cellX, lineY, cellX + cellWidth + horzExtend, lineY);
							}
							else
								horzLineWidth = 0;

							// In right-to-left layout the vertical line sits on the cell's left
							// edge, so the content starts after it.
							int contentX = cellX;
							if (rightToLeftLayout)
								contentX += vertLineWidth;
							DrawColHdrCell(g, controlPaint, cellState, cellIndex, firstLevel, cellColIndex,
								contentX, cellTop, cellWidth - vertLineWidth, cellBottom - cellTop - horzLineWidth,
								cellX, cellWidth, sortOrder, sortLevel, rightToLeftLayout, false, false, false, true);
						}
						cellBottom = cellTop;
					}
				}

				// Columns skipped by the continue above do not move colX and do not clear
				// isFirstColumn. The loop stops once colX passes the far edge of the region.
				if (rightToLeftLayout)
				{
					colX -= column.Width;
					if (isFirstColumn)
						colX -= GetSortIndentWidth();
					if (colX <= x)
						break;
				}
				else
				{
					colX += column.Width;
					if (isFirstColumn)
						colX += GetSortIndentWidth();
					if (colX >= x + width)
						break;
				}
				isFirstColumn = false;
			}

			// Fill the area to the right of the last column
			if (colX < x + width && !rightToLeftLayout || colX > x && rightToLeftLayout)
			{
				if (rightToLeftLayout)
				{
					cellWidth = colX - x;
					colX = x;
				}
				else
					cellWidth = x + width - colX;
				int fillHeight = headerHeight;
				if (drawLastLine)
					fillHeight -= lastHeaderPen.Width;
				else if (drawHorzLines)
					fillHeight -= horizontalLinePen.Width;
				if (drawingSystemBackground)
				{
					controlPaint.DrawHeader(g, colX, y, cellWidth, fillHeight, iGHeaderPart.ItemRight, iGControlState.Normal, rightToLeftLayout);
				}
				else
				{
					using (Brush brush = new SolidBrush(GetPaintBackColor()))
						g.FillRectangle(brush, colX, y, cellWidth, fillHeight);
				}
				if (drawHorzLines && !drawLastLine)
				{
					int lineY = headerBottom - horzOffset - lastHeaderPen.Width;
					g.DrawLine(horzPen, colX, lineY, colX + cellWidth - horzExtend, lineY);
				}
			}

			// Restore the clipping
			hdc = g.GetHdc();
			if (hadClipRegion)
				NativeGdi.SelectClipRgn(hdc, savedRegion);
			else
				NativeGdi.SelectClipRgn(hdc, IntPtr.Zero);
			g.ReleaseHdc(hdc);
			NativeGdi.DeleteObject(savedRegion);
			g.Clip = savedClip;

			// Draw the row header's column header
			int rowHdrX;
			// The row header corner is drawn after the clip is restored, so it is not limited to
			// the scrollable area.
			if (rightToLeftLayout)
				rowHdrX = x + width - rowHeaderWidth;
			else
				rowHdrX = x;
			int rowHdrHorzLineWidth;
			if (drawLastLine)
				rowHdrHorzLineWidth = lastHeaderPen.Width;
			else if (drawHorzLines)
				rowHdrHorzLineWidth = horizontalLinePen.Width;
			else
				rowHdrHorzLineWidth = 0;
			int rowHdrVertLineWidth;
			if (drawVertLines)
			{
				rowHdrVertLineWidth = verticalLinePen.Width;
				int lineX;
				if (rightToLeftLayout)
					lineX = rowHdrX + verticalLinePen.Width - vertOffset;
				else
					lineX = rowHdrX + rowHeaderWidth - vertOffset;
				g.DrawLine(vertPen, lineX, y, lineX, y + headerHeight + vertExtend);
			}
			else
				rowHdrVertLineWidth = 0;
			int rowHdrContentX = rowHdrX;
			if (rightToLeftLayout)
				rowHdrContentX += rowHdrVertLineWidth;
			iGControlState rowHdrState;
			if (!mouseData.IsEmpty && mouseData.areaType == ElementState.ColHdr && mouseData.IsRowHdrHdr)
				rowHdrState = mouseData.controlState;
			else
				rowHdrState = iGControlState.Normal;
			DrawHeaderItem(g, rowHdrContentX, y, rowHeaderWidth - rowHdrVertLineWidth, headerHeight - rowHdrHorzLineWidth,
				rowHdrX, rowHeaderWidth, rowHdrState, true, rightToLeftLayout);
			if (drawHorzLines && !drawLastLine)
			{
				int lineY = headerBottom - horzOffset;
				g.DrawLine(horzPen, rowHdrX, lineY, rowHdrX + rowHeaderWidth - horzExtend, lineY);
			}
			// The last-header line is drawn last, across the full width including the row header.
			if (drawLastLine)
			{
				int lineY = headerBottom - lastOffset;
				g.DrawLine(lastPen, x, lineY, x + width - lastExtend, lineY);
			}
			if (lastPen != null)
				lastPen.Dispose();
			if (vertPen != null)
				vertPen.Dispose();
			if (horzPen != null)
				horzPen.Dispose();
			if (frozenPen != null)
				frozenPen.Dispose();
		}

		/// <summary>
		/// On the system background path, drawBackground and the content bounds are ignored. Only
		/// the system background bounds are painted.
		/// </summary>
		private void DrawHeaderItem(Graphics g, int x, int y, int width, int height,
			int systemBackgroundX, int systemBackgroundWidth, iGControlState state,
			bool drawBackground, bool rightToLeftLayout)
		{
			if (g == null)
				throw new System.ArgumentNullException("g");
			if (drawingSystemBackground)
			{
				if (systemBackgroundWidth <= 0 || height <= 0)
					return;
				IiGControlPaint controlPaint;
				if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
					controlPaint = ControlPaint;
				else
					controlPaint = paintProvider.GetControlPaint();
				controlPaint.DrawHeader(g, systemBackgroundX, y, systemBackgroundWidth, height, iGHeaderPart.Item, state, rightToLeftLayout);
				return;
			}
			if (!drawBackground || width <= 0 || height <= 0)
				return;
			using (SolidBrush backBrush = new SolidBrush(paintProvider.GetBackColor()))
				g.FillRectangle(backBrush, x, y, width, height);
		}

		/// <summary>
		/// The system hot-track flags apply only while the system background is drawn with an
		/// active theme.
		/// </summary>
		private iGHdrHotTrackFlags GetHotTrackFlags()
		{
			if (drawingSystemBackground && paintProvider.IsThemeActive())
				return systemHotTrackFlags;
			return hotTrackFlags;
		}

		private int MeasureSortInfo(Graphics g, int rowIndex, int colIndex, int sortLevel,
			IiGControlPaint controlPaint, iGColHdrStyle cellStyle, iGColHdrStyle colStyle,
			bool forceSortInfo, bool plainSortInfo)
		{
			Font cellFont = ResolveCellFont(rowIndex, colIndex, true, cellStyle, null, colStyle,
				iGControlState.Normal, false, false, false, false);
			return MeasureSortInfoWithFont(g, rowIndex, colIndex, sortLevel, controlPaint, cellFont,
				cellStyle, colStyle, forceSortInfo, plainSortInfo);
		}

		private int MeasureSortInfoWithFont(Graphics g, int rowIndex, int colIndex, int sortLevel,
			IiGControlPaint controlPaint, Font cellFont, iGColHdrStyle cellStyle, iGColHdrStyle colStyle,
			bool forceSortInfo, bool plainSortInfo)
		{
			if (sortLevel >= 0)
			{
				int iconWidth, iconHeight;
				Size levelSize;
				string levelText;
				return MeasureSortIndicator(g, rowIndex, colIndex, sortLevel, controlPaint, cellFont,
					cellStyle, colStyle, forceSortInfo, plainSortInfo,
					out iconWidth, out iconHeight, out levelSize, out levelText);
			}
			return 0;
		}

		/// <summary>
		/// The sort info width is 6, plus the level text width when the level is above 0, plus the
		/// icon width. Plain arrows are 9x5. Example: level text 7 wide gives 6 + 7 + 9 = 22. All
		/// out values are set on every path.
		/// </summary>
		private int MeasureSortIndicator(Graphics g, int rowIndex, int colIndex, int sortLevel,
			IiGControlPaint controlPaint, Font cellFont, iGColHdrStyle cellStyle, iGColHdrStyle colStyle,
			bool forceSortInfo, bool plainSortInfo,
			out int iconWidth, out int iconHeight, out Size levelSize, out string levelText)
		{
			int totalWidth = 0;
			if (sortLevel >= 0 && (forceSortInfo || HasSortInfoVisible(cellStyle, colStyle)))
			{
				totalWidth = 6;
				if (sortLevel > 0)
				{
					levelText = sortLevel.ToString();
					levelSize = g.MeasureString(levelText, cellFont).ToSize();
					totalWidth += levelSize.Width;
				}
				else
				{
					levelText = null;
					levelSize = Size.Empty;
				}
				if (plainSortInfo || !drawingSystemBackground)
				{
					iconWidth = 9;
					iconHeight = 5;
				}
				else
				{
					Size iconSize = controlPaint.GetHeaderSortIconSize();
					iconWidth = iconSize.Width;
					iconHeight = iconSize.Height;
				}
				totalWidth += iconWidth;
			}
			else
			{
				iconWidth = 0;
				iconHeight = 0;
				levelText = null;
				levelSize = Size.Empty;
			}
			return totalWidth;
		}
		#endregion Drawing methods

		#region DrawGroupBox, DrawRowHeaderColHdrContents and DrawColHdrContents

		/// <summary>
		/// Draws the row header column header part of the grid
		/// to a specified Graphics object.
		/// </summary>
		/// <param name="g">The System.Drawing.Graphics object that represents the
		/// drawing surface used for drawing</param>
		/// <param name="x">The x-coordinate of the upper-left corner of the region
		/// to draw</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the region
		/// to draw</param>
		/// <param name="width">The width of the region to draw</param>
		/// <param name="height">The height of the region to draw</param>
		/// <param name="drawBackground">A value indicating whether the background should be drawn also</param>
		/// <param name="drawSystemBackground">A value indicating whether the control's background
		/// should be drawn with the current visual style. Set it to <b>false</b> if the background
		/// will be drawn outside.
		/// </param>
		/// <param name="systemBackgroundX">The x-coordinate of the upper-left corner of the system background
		/// </param>
		/// <param name="systemBackgroundWidth">The width of the system background
		/// </param>
		/// <param name="adjustForPrinter">A value indicating whether the control's painter
		/// should be adjusted to values more suitable for paper printing.
		/// </param>
		/// <remarks>
		/// Normally DrawRowHeaderColHdrContents is used along with the DrawColHdrContents
		/// (at least) if the corresponding parts of PrintGroupBoxTamplete are not suitable. 
		/// </remarks>
		public void DrawRowHeaderColHdrContents(Graphics g, int x, int y, int width, int height,
			bool drawBackground, bool drawSystemBackground, int systemBackgroundX, int systemBackgroundWidth, bool adjustForPrinter)
		{
			// Save printer settings
			bool systemStyles = paintProvider.GetSystemStyles();
			// Printing turns system styles off for this call only. The earlier setting is restored
			// in finally.
			if (adjustForPrinter)
				paintProvider.SetSystemStyles(false);

			bool savedDrawSystemBackground = this.drawingSystemBackground;
			this.drawingSystemBackground = drawSystemBackground;
			this.Printing = adjustForPrinter;
			using (Graphics controlGraphics = CreateGraphics())
				this.dpiY = controlGraphics.DpiY;
			try
			{
				DrawHeaderItem(g, x, y, width, height, systemBackgroundX,
					systemBackgroundWidth, iGControlState.Normal, drawBackground,
					RightToLeft == RightToLeft.Yes);
			}
			finally
			{
				this.drawingSystemBackground = savedDrawSystemBackground;
				this.Printing = false;
				if (adjustForPrinter)
					paintProvider.SetSystemStyles(systemStyles);
			}
		}

		/// <summary>
		/// Draws a cell of the grid's Column Header to a specified Graphics object.
		/// </summary>
		/// <param name="g">The System.Drawing.Graphics object that represents the
		/// drawing surface used for drawing</param>
		/// <param name="rowIndex">The index of the column header row to draw</param>
		/// <param name="colIndex">The index of the grid column to draw the header of</param>
		/// <param name="x">The x-coordinate of the upper-left corner of the region to draw</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the region to draw</param>
		/// <param name="width">The width of the region to draw</param>
		/// <param name="height">The height of the region to draw</param>
		/// <param name="drawBackground">A value indicating whether the column header background
		/// should be drawn also</param>
		/// <param name="drawSystemBackground">A value indicating whether the control's background
		/// should be drawn with the current visual style. Set it to <b>false</b> if the background
		/// will be drawn outside.
		/// </param>
		/// <param name="systemBackgroundX">The x-coordinate of the upper-left corner of the system background
		/// </param>
		/// <param name="systemBackgroundWidth">The width of the system background
		/// </param>
		/// <param name="plainSortInfo">A value indicating whether drawing the column header
		/// sort info uses "Plain" sort arrows.</param>
		/// <param name="adjustForPrinter">A value indicating whether the control's painter
		/// should be adjusted to values more suitable for paper printing.
		/// </param>
		/// <remarks>
		/// Normally DrawColHdrContents is used along with the DrawRowHeaderColHdrContents
		/// if the corresponding parts of PrintGroupBoxTamplete are not suitable. 
		/// </remarks>
		public void DrawColHdrContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height,
			bool drawBackground, bool drawSystemBackground, int systemBackgroundX, int systemBackgroundWidth,
			bool plainSortInfo, bool adjustForPrinter)
		{
			// The public column index is one lower than the internal index, so it is shifted here
			// before validation, sort lookup and the cellIndexes lookup all use it.
			++colIndex;
			if (g == null)
				throw new System.ArgumentNullException("g");
			CheckColIndex(rowIndex, colIndex);
			if (width < 0 || height < 0)
				throw new System.ArgumentOutOfRangeException("The width and height cannot be less than zero.");
			if (systemBackgroundWidth < 0)
				throw new System.ArgumentOutOfRangeException("The background width cannot be less than zero.");
			iGSortOrder sortOrder;
			int sortLevel;
			DetectColHeaderSortInfo(rowIndex, colIndex, false, out sortOrder, out sortLevel);
			bool systemStyles = paintProvider.GetSystemStyles();
			if (adjustForPrinter)
				paintProvider.SetSystemStyles(false);
			bool savedDrawSystemBackground = this.drawingSystemBackground;
			this.drawingSystemBackground = drawSystemBackground;
			this.Printing = adjustForPrinter;
			using (Graphics controlGraphics = CreateGraphics())
				this.dpiY = controlGraphics.DpiY;
			try
			{
				DrawColHdrCell(g, paintProvider.GetControlPaint(), iGControlState.Normal, cellIndexes[rowIndex * ColCount + colIndex],
					rowIndex, colIndex, x, y, width, height, systemBackgroundX, systemBackgroundWidth, sortOrder,
					sortLevel, RightToLeft == RightToLeft.Yes, false, false,
					plainSortInfo, drawBackground);
			}
			finally
			{
				this.drawingSystemBackground = savedDrawSystemBackground;
				this.Printing = false;
				if (adjustForPrinter)
					paintProvider.SetSystemStyles(systemStyles);
			}
		}

		private void DrawColHdrCell(Graphics g, IiGControlPaint controlPaint,
			iGControlState state, int colHdrIndex,
			int rowIndex, int colIndex, int x, int y, int width, int height,
			int systemBackgroundX, int systemBackgroundWidth, iGSortOrder sortOrder,
			int sortLevel, bool rightToLeftLayout, bool inGroupBox, bool forceSortInfo,
			bool plainSortInfo, bool drawBackground)
		{
			HeaderItem headerItem = colHdrInfos[colHdrIndex];
			iGColHdrStyle colStyle = columns[colIndex].HeaderStyle;
			// Draw the header background
			if (drawingSystemBackground)
			{
				iGControlState headerState = state;
				if (headerState == iGControlState.Hot && (GetHotTrackFlags() & iGHdrHotTrackFlags.Background) == 0)
					headerState = iGControlState.Normal;
				controlPaint.DrawHeader(g, systemBackgroundX, y, systemBackgroundWidth,
					height, iGHeaderPart.Item, headerState, rightToLeftLayout);
				// Apply the header indent
				iGIndent headerIndent = controlPaint.GetHeaderIndent(rightToLeftLayout);
				x += headerIndent.Left;
				width -= headerIndent.Right + headerIndent.Left;
				y += headerIndent.Top;
				height -= headerIndent.Top + headerIndent.Bottom;
			}
			// Determine the header style
			Color backColor, foreColor;
			Font cellFont;
			ResolveCellStyle(rowIndex, colIndex, true,
				headerItem.Style, null, colStyle, state, false, false, false, false,
				out backColor, out foreColor, out cellFont);
			// Measure the sort info
			Size levelSize = Size.Empty;
			string levelText;
			int iconWidth, iconHeight;
			int sortInfoWidth = MeasureSortIndicator(g, rowIndex, colIndex, sortLevel,
				controlPaint, cellFont, headerItem.Style, colStyle,
				forceSortInfo, plainSortInfo, out iconWidth, out iconHeight,
				out levelSize, out levelText);
			int arrowX, arrowY, levelX, levelY;
			// int.MinValue marks "not placed". The drawing steps below use a value of at least x
			// to mean placed.
			arrowX = arrowY = levelX = levelY = int.MinValue;
			int actualX = x;
			if (sortInfoWidth > 0)
			{
				ContentAlignment imageAlign = PickImageAlign(headerItem.Style, null, colStyle);
				StringAlignment textAlign = PickAlignment(headerItem.Style, null, colStyle);
				StringFormat columnHeaderStringFormat = CreateStringFormat(rowIndex, colIndex, true, headerItem.Style, null, colStyle);
				int contentWidth;
				// The real content width is measured only for near-aligned, left-to-right cells
				// outside the group box. All other cells count as full width and push the sort
				// info to the right edge.
				if (
					((imageAlign == ContentAlignment.TopLeft) || (imageAlign == ContentAlignment.MiddleLeft) || (imageAlign == ContentAlignment.BottomLeft)) &&
					(textAlign == StringAlignment.Near) && !inGroupBox &&
					((columnHeaderStringFormat.FormatFlags & StringFormatFlags.DirectionRightToLeft) != StringFormatFlags.DirectionRightToLeft))
				{
					contentWidth = GetContentWidth(g, cellFont, height, width - sortInfoWidth, headerItem.Value, null,
						headerItem.ImageIndex, rowIndex, colIndex, true, headerItem.Style, null, colStyle);
				}
				else
					contentWidth = width;
				// The arrow goes 3 pixels after the content when it fits. Otherwise it goes 3
				// pixels from the right edge, before the level text. Example: width 100, sort info
				// 15 and content 40 give free space 45, so arrowX = x + 43. When contentWidth
				// equals width, free space is negative, so the arrow is always placed at the
				// right.
				int freeSpace = width - sortInfoWidth - contentWidth;
				if (freeSpace <= 0)
					arrowX = x + width - 3 - levelSize.Width - iconWidth;
				else
					arrowX = x + contentWidth + 3;
				levelX = arrowX + iconWidth;
				arrowY = y + (height - iconHeight) / 2;
				levelY = y + (height - levelSize.Height) / 2;
				// Mirrors the positions inside the cell. The content then starts after the sort
				// info, which now sits on the left.
				if (rightToLeftLayout)
				{
					if (levelX >= x)
						levelX = x + x + width - levelX - levelSize.Width;
					if (arrowX >= x)
						arrowX = x + x + width - arrowX - iconWidth;
					actualX += sortInfoWidth;
				}
			}
			DrawCellContent(g, rowIndex, colIndex, true, controlPaint, actualX, y, width - sortInfoWidth, height,
				int.MinValue, width, height, rightToLeftLayout, drawBackground,
				headerItem.Value, null, headerItem.ImageIndex, headerItem.Style, null, colStyle,
				false, false, false, false, state, true, false,
				Focused || IsEditTextBoxVisible() || drawAsFocused || IsDropDownShown(),
				iGRowType.Normal, iGTreeButtonState.Absent, false, Size.Empty, 0, iGTreeBranchState.None,
				true, true, false, backColor, foreColor, cellFont);
			// Shift the sort info when the header is pressed
			if (state == iGControlState.Pressed)
			{
				if (levelX >= x)
				{
					levelX++;
					levelY++;
				}
				if (arrowX >= x)
				{
					arrowX++;
					arrowY++;
				}
			}
			// Draw the sort level
			if (levelX >= x && cellFont != null)
			{
				using (Brush brush = new SolidBrush(foreColor))
					g.DrawString(levelText, cellFont, brush, levelX, levelY);
			}
			// Draw the sort icon
			if (arrowX >= x)
			{
				// Plain arrows are drawn at size 5 and end the method. Themed arrows use the
				// painter's sort arrow parts.
				if (plainSortInfo || !drawingSystemBackground)
				{
					SortArrow arrow;
					if (sortOrder == iGSortOrder.Ascending)
						arrow = SortArrow.Up;
					else
						arrow = SortArrow.Down;
					CheckBoxRenderer.DrawArrow(g, controlPaint.ControlsForeColor, arrowX, arrowY, 5, arrow);
					return;
				}
				iGHeaderPart part;
				if (sortOrder == iGSortOrder.Ascending)
					part = iGHeaderPart.SortArrowUp;
				else
					part = iGHeaderPart.SortArrowDown;
				controlPaint.DrawHeader(g, arrowX, arrowY, iconWidth, iconHeight, part,
					iGControlState.Normal, rightToLeftLayout);
			}
		}
		#endregion DrawGroupBox, DrawRowHeaderColHdrContents and DrawColHdrContents

		#region Misc
		/// <summary>
		/// Raises the CustomDrawColHdrForeground event.
		/// </summary>
		protected virtual void OnCustomDrawColHdrForeground(iGCustomDrawColHdrEventArgs e)
		{
			if (customDrawColHdrForegroundHandler != null)
				customDrawColHdrForegroundHandler(this, e);
		}

		/// <summary>
		/// Raises the CustomDrawColHdrBackground event.
		/// </summary>
		protected virtual void OnCustomDrawColHdrBackground(iGCustomDrawColHdrEventArgs e)
		{
			if (customDrawColHdrBackgroundHandler != null)
				customDrawColHdrBackgroundHandler(this, e);
		}

		/// <summary>
		/// A cell-level style setting overrides the column header style. When neither is set, the
		/// sort info is visible. colStyle must be non-null whenever cellStyle leaves the
		/// setting unset.
		/// </summary>
		private bool HasSortInfoVisible(iGColHdrStyle cellStyle, iGColHdrStyle colStyle)
		{
			if (cellStyle == null || cellStyle.SortInfoVisible == iGBool.NotSet)
			{
				if (colStyle.SortInfoVisible == iGBool.NotSet)
					return true;
				return colStyle.SortInfoVisible == iGBool.True;
			}
			return cellStyle.SortInfoVisible == iGBool.True;
		}
		#endregion Misc
		
		#region Drawing
		/// <summary>
		/// A 1-pixel flat border shrinks width and height by one because DrawRectangle covers width
		/// + 1 pixels. Border styles not listed draw nothing.
		/// </summary>
		private void DrawBorder(System.Drawing.Graphics g, int x, int y, int width, int height)
		{
			switch(borderStyle)
			{
				case(iGBorderStyle.Flat):
					if(borderWidth == 1)
					{
						width--;
						height--;
					}
					using (System.Drawing.Pen pen = new System.Drawing.Pen(baseColor, borderWidth))
					{
						pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
						g.DrawRectangle(pen, x, y, width, height);
					}
					break;
				case(iGBorderStyle.Standard):
					DrawBorder3D(g, x, y, width, height);
					break;
				case(iGBorderStyle.System):
					System.Windows.Forms.ControlPaint.DrawBorder3D(g, x, y, width, height, Border3DStyle.Sunken);
					break;
			}
		}
		#endregion Drawing
	}
}
