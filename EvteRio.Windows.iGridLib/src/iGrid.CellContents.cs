/*
 * Paints grid cells, row headers and tree level bands, and supplies the layout and search helpers
 * those routines use. DrawCellContents and DrawRowHdrContents check their arguments, set Printing
 * and dpiY, and reset Printing in a finally block. DrawCellContents also resolves styles and
 * colors and passes them to DrawCellContent, which narrows the cell's content span for the tree
 * button, the ellipsis and the combo button, then draws highlights, buttons, image and text or
 * raises custom-draw events. DrawTreeColumnBands paints per-level indent bands from a brush array
 * that UpdateBrushCache and UpdateGroupIndent keep filled. The search and offset helpers work in
 * display order and adjust x for horizontal scrolling and right-to-left flipping.
 */
namespace EvteRio.Windows.iGridLib {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Collections.Generic;
    public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize {
        /// <summary>
        /// Finds the first and last display positions that can hold a selection. Hidden and
        /// disabled columns are skipped. A column counts if its AllowSelection is set or its kind
        /// is Active. Both outputs stay -1 when no position qualifies, and positions between first
        /// and last are not checked for being selectable.
        /// </summary>
        private void GetSelectableOrderRange(out int firstDisplayIndex, out int lastDisplayIndex) {
            firstDisplayIndex = -1;
            lastDisplayIndex = -1;
            bool treeActive = HasTreeColumnActive();
            // i is a display position, so the column is looked up through ColIndexesByOrder before
            // AllowSelection is read.
            for (int i = 0; i < ColCount; i++) {
                CellKind kind = GetColumnKind(i, treeActive);
                if (kind == CellKind.Hidden || kind == CellKind.Disabled) {
                    continue;
                }
                if (columns[ColIndexesByOrder[i]].AllowSelection || kind == CellKind.Active) {
                    if (firstDisplayIndex < 0) {
                        firstDisplayIndex = i;
                    }
                    lastDisplayIndex = i;
                }
            }
        }
        /// <summary>
        /// Puts the smaller value in lower and the larger in upper, so (7, 3) gives lower 3 and
        /// upper 7. Equal inputs give the same value in both outputs.
        /// </summary>
        private void OrderBounds(int value1, int value2, out int lower, out int upper) {
            if (value1 > value2) {
                upper = value1;
                lower = value2;
            } else {
                upper = value2;
                lower = value1;
            }
        }
        /// <summary>
        /// Layout work needs no pending suspend (suspendCount zero) and a horizontal layout.
        /// </summary>
        private bool CanLayout() {
            return suspendCount == 0 && IsHorizontalLayout();
        }
        /// <summary>
        /// A redraw is pending only while scrolling or while tree lines are shown, and only when
        /// layout is allowed at that moment.
        /// </summary>
        private bool HasPendingRedraw() {
            return (isScrolling || treeLinesVisible) && CanLayout();
        }
        /// <summary>
        /// Paints one band per level, each levelIndentWidth wide, from x rightward or from the right
        /// edge when flipped. The graphics clip is restored before returning.
        /// </summary>
        private void DrawTreeColumnBands(System.Drawing.Graphics graphics, int rowIndex, int levelCount, int firstBottomLevel, bool isGroup, bool skipBackColor, bool skipSelectionColor, bool clipToVisible, bool startsFrozen, int x, int width, int y, int height, int visibleHeight, iGCellStyle style, bool fillSelection, bool focused, System.Drawing.SolidBrush[] levelBrushes, int lastFrozenRow, bool hasFrozenRowLine, bool hasHorzLines, bool hasFocusLine, bool hasVertLines, bool pendingRedraw, bool drawLines, System.Drawing.Pen linePen, int lineOffset, int lineExtension, bool isFlipped, System.Collections.Generic.List<iGTreeBranchState> branchStates, bool backColorFlag1, bool backColorFlag2) {
            System.Drawing.Region savedClip = null;
            System.Drawing.Region bandClip = null;
            // The graphics are clipped only when the levels do not fit: with levelIndentWidth 16
            // and 3 levels the bands need 48 pixels, so a width of 40 clips to x..x+40 over the
            // control's full height.
            if (width < levelCount * levelIndentWidth) {
                // A zero or negative width returns here, before the clip is touched, so nothing
                // needs restoring.
                if (width <= 0) {
                    return;
                }
                // The current clip is kept so it can be put back after all levels are painted. The
                // clone is intersected so that the kept region is not changed.
                savedClip = graphics.Clip;
                bandClip = savedClip.Clone();
                bandClip.Intersect(new System.Drawing.Rectangle(x, 0, width, Height));
                graphics.Clip = bandClip;
            }
            int lineSpace;
            // The branch pen width is kept free inside each band for the separator line. The fill
            // is levelIndentWidth - lineSpace wide and shifted by lineSpace when flipped.
            if (drawLines) {
                lineSpace = TreeBranchPen.Width;
            } else {
                lineSpace = 0;
            }
            bool horzLineInside;
            // Clipping to the visible height is disabled when isGroup or startsFrozen is set.
            // horzLineWidth is subtracted from band height only for levels at or past
            // firstBottomLevel, and only when horzLineInside is set.
            int horzLineWidth = GetHorzLineWidth(rowIndex, lastFrozenRow, isGroup, hasFrozenRowLine, hasHorzLines, hasFocusLine, hasVertLines, isGroup || startsFrozen ? false : clipToVisible, out horzLineInside);
            // The tree button size is read once and used for every level's branch line position.
            System.Drawing.Size treeButtonSize = GetTreeButtonFullSize();
            int levelOffset = 0;
            // The selection color is resolved once per call and honours the override colors
            // through GetSelectionBackColor.
            System.Drawing.Color selectionColor = GetSelectionBackColor(focused);
            // Levels are painted in order from 0 up, and levelOffset grows by levelIndentWidth
            // after each one.
            for (int i = 0; i < levelCount; i++) {
                int bandX;
                if (isFlipped) {
                    // levelOffset is the horizontal offset of the level: with levelIndentWidth 16,
                    // level 2 starts at x + 32, or flipped at x + width - 48.
                    bandX = x + width - levelOffset - levelIndentWidth;
                } else {
                    bandX = x + levelOffset;
                }
                // The fill starts at the band's left edge, or lineSpace pixels further right when
                // flipped, so the kept strip sits on the side where the separator is drawn.
                int fillX = bandX;
                if (isFlipped) {
                    fillX = fillX + lineSpace;
                }
                int fillWidth = levelIndentWidth - lineSpace;
                bool drawSeparator;
                int bandHeight;
                // bandHeight is limited to the visible height only for plain, unfrozen rows with
                // clipToVisible set. Group rows and rows that start frozen use the full height.
                if (!isGroup && !startsFrozen && clipToVisible != false) {
                    bandHeight = System.Math.Min(visibleHeight, height);
                } else {
                    bandHeight = height;
                }
                if (firstBottomLevel <= i) {
                    if (horzLineInside) {
                        bandHeight = bandHeight - horzLineWidth;
                    }
                }
                System.Drawing.SolidBrush backBrush;
                System.Drawing.Brush selectionBrush;
                // DrawLevelIndentPart decides whether this level gets painted here at all. When it
                // returns false, neither a fill nor a separator is drawn for the level.
                if (DrawLevelIndentPart(rowIndex, i, graphics, new System.Drawing.Rectangle(bandX, y, levelIndentWidth, bandHeight))) {
                    // A cached brush for this level takes precedence over the row's own back and
                    // selection colors. It is indexed by level, so a shorter array falls through
                    // to the else branch.
                    if (i < levelBrushes.Length && levelBrushes[i] != null) {
                        // A cached brush with an empty color paints nothing, but the level still
                        // gets its separator line.
                        if (!levelBrushes[i].Color.IsEmpty) {
                            graphics.FillRectangle(levelBrushes[i], fillX, y, fillWidth, bandHeight);
                        }
                        drawSeparator = true;
                    } else {
                        // Without a cached brush, the row's normal back color is painted across
                        // the full band width, not the narrowed fill. This happens only when level
                        // indents are colorized or the back color is not skipped.
                        if (colorizeRowLevelIndentEnabled || !skipBackColor) {
                            System.Drawing.Color backColor = ResolveCellBackColor(rowIndex, false, null, style, null, iGControlState.Normal, backColorFlag1, backColorFlag2);
                            if (!backColor.IsEmpty) {
                                backBrush = new System.Drawing.SolidBrush(backColor);
                                try {
                                    graphics.FillRectangle(backBrush, bandX, y, levelIndentWidth, bandHeight);
                                } finally {
                                    if (backBrush != null) {
                                        backBrush.Dispose();
                                    }
                                }
                            }
                        }
                        // The selection fill goes over the back color, so with both applied the
                        // selection color shows on top.
                        if (colorizeRowLevelIndentEnabled || !skipSelectionColor) {
                            if (fillSelection) {
                                selectionBrush = new System.Drawing.SolidBrush(selectionColor);
                                try {
                                    graphics.FillRectangle(selectionBrush, bandX, y, levelIndentWidth, bandHeight);
                                } finally {
                                    if (selectionBrush != null) {
                                        selectionBrush.Dispose();
                                    }
                                }
                            }
                        }
                        drawSeparator = false;
                    }
                } else {
                    drawSeparator = false;
                }
                // Only levels painted from a cached brush draw separators. The line runs from y to
                // y + height + lineExtension, so it uses the full row height and not bandHeight.
                if (drawLines) {
                    if (drawSeparator) {
                        if (isFlipped) {
                            // When flipped the line is at fillX - lineOffset. fillX already
                            // includes lineSpace, so the line falls in the strip kept free on the
                            // band's left.
                            graphics.DrawLine(linePen, fillX - lineOffset, y, fillX - lineOffset, y + height + lineExtension);
                        } else {
                            // Not flipped, fillX equals bandX, so the line falls at the band's
                            // right edge minus lineOffset.
                            graphics.DrawLine(linePen, fillX + levelIndentWidth - lineOffset, y, fillX + levelIndentWidth - lineOffset, y + height + lineExtension);
                        }
                    }
                }
                int buttonX, buttonWidth, lineX;
                // A Full branch state at this level draws a vertical tree line through the band,
                // centred on where the tree button would sit. Other states draw nothing here.
                if (branchStates != null && branchStates[i] == iGTreeBranchState.Full) {
                    GetTreeStateX(treeButtonSize.Width, bandX, levelIndentWidth, isFlipped, out buttonX, out buttonWidth);
                    lineX = buttonX + buttonWidth / 2;
                    int lineBottom;
                    // The line bottom follows the same rule as bandHeight, but horzLineWidth is
                    // never subtracted.
                    if (!isGroup && !startsFrozen && clipToVisible != false) {
                        lineBottom = y + System.Math.Min(visibleHeight, height);
                    } else {
                        lineBottom = y + height;
                    }
                    DrawTreeLine(graphics, lineX, y, lineX, lineBottom);
                }
                levelOffset += levelIndentWidth;
            }
            // savedClip is non-null only when the band clip was installed. Restoring it and
            // disposing both regions keeps the caller's clip unchanged.
            if (savedClip != null) {
                graphics.Clip = savedClip;
                bandClip.Dispose();
                savedClip.Dispose();
            }
        }
        /// <summary>
        /// Stores a brush in slot level with the normal, unselected back color of the given cell.
        /// The array is passed by ref because it may be replaced by a larger one.
        /// </summary>
        private void UpdateBrushCache(int rowIndex, int colIndex, int level, ref System.Drawing.SolidBrush[] brushes) {
            System.Drawing.Color backColor = GetCellBackColor(rowIndex, colIndex, false, GetCell(rowIndex, colIndex).Style, GetRowData(rowIndex).Style, GetColumnInfo(colIndex).CellStyle, iGControlState.Normal, false, false, false, false);
            if (brushes.Length < level + 1) {
                // A short array is replaced by the result of ArrayResizer.InsertRange, which is
                // asked to add level - brushes.Length + 1 slots at the end. For example, length 2
                // and level 4 asks for 3 more, giving 5 slots.
                brushes = (System.Drawing.SolidBrush[])ArrayResizer.InsertRange(brushes, typeof(System.Drawing.SolidBrush), brushes.Length, level - brushes.Length + 1, brushes.Length, true);
            }
            // The array owns its brushes: any brush already in the slot is disposed before the new
            // one replaces it.
            if (brushes[level] != null) {
                brushes[level].Dispose();
            }
            brushes[level] = new System.Drawing.SolidBrush(backColor);
        }
        /// <summary>
        /// Walks upward from the row above rowIndex while the level keeps falling. Each auto group
        /// row with a lower level refreshes the brush for that level, and the walk stops at level
        /// 0. Level 0 does nothing.
        /// </summary>
        private void UpdateGroupIndent(int rowIndex, bool isAutoGroup, int level, ref System.Drawing.SolidBrush[] brushes, ref int lastBrushLevel) {
            if (level == 0) return;
            // The colors are taken from the cell in the column returned by GetLastFrozenColumn for
            // each group row that is found.
            int colIndex = GetLastFrozenColumn();
            bool firstSortRow = false;
            // Example: start at level 3. Going up, a level-3 data row changes nothing. A level-2
            // group row refreshes brush 2 and sets lastBrushLevel to 2. A level-1 data row lowers
            // the level without a brush. A level-0 group row refreshes brush 0 and returns.
            for (int i = rowIndex - 1; i >= 0; i--) {
                RowInfo rowInfo = GetRowData(i);
                if (rowInfo.Type == iGRowType.AutoGroupRow) {
                    if (rowInfo.Level < level) {
                        if (!firstSortRow) {
                            // Only the nearest qualifying group row sets lastBrushLevel, and
                            // only when the row at rowIndex is not itself an auto group row.
                            if (!isAutoGroup) lastBrushLevel = rowInfo.Level;
                            firstSortRow = true;
                        }
                        level = rowInfo.Level;
                        UpdateBrushCache(i, colIndex, level, ref brushes);
                        if (level == 0) return;
                    }
                } else {
                    if (rowInfo.Level < level) {
                        level = rowInfo.Level;
                        if (level == 0) return;
                    }
                }
            }
        }
        /// <summary>
        /// Both branches give baseX minus the horizontal scroll position, because ApplyScrollOffset
        /// adds it when flipped and subtracts it otherwise. With baseX 100 and position 30 the
        /// result is 70. Without a horizontal layout the result is baseX.
        /// </summary>
        private int ComputeOffsetPosition(int x, int baseX, bool isFlipped) {
            if (isFlipped) return baseX - (ApplyScrollOffset(x, isFlipped) - x);
            return baseX - (x - ApplyScrollOffset(x, isFlipped));
        }
        /// <summary>
        /// Converts the display position found by FindLastShownColOrder into a column index, and
        /// passes -1 through unchanged.
        /// </summary>
        private int GetLastShownColIndex() {
            int displayIndex = FindLastShownColOrder();
            if (displayIndex >= 0) return ColIndexesByOrder[displayIndex];
            else return -1;
        }
        /// <summary>
        /// Returns the visible index, not the ColIndexesByOrder entry. -1 means none.
        /// </summary>
        private int FindLastShownColOrder() {
            // Each display position, taken from last to first, goes through GetNextColumn before
            // the shown test. The result of GetNextColumn is what gets returned.
            for (int i = ColCount - 1; i >= 0; i--) {
                int colOrder = GetNextColumn(i);
                if (IsColumnShown(ColIndexesByOrder[colOrder])) return colOrder;
            }
            return -1;
        }
        /// <summary>
        /// Searches from startIndex down to row 0, inclusive.
        /// </summary>
        private int FindVisibleRowAtOrBefore(int startIndex) {
            return FindVisibleRowInRange(startIndex, 0);
        }
        private int FindVisibleRowInRange(int startIndex, int endIndex) {
            // A startIndex of -1 starts the search from the last row.
            if (startIndex == -1) startIndex = rowCount - 1;
            // Rows are scanned downward and both bounds are inclusive. A startIndex below endIndex
            // returns -1 without checking any row.
            for (int i = startIndex; i >= endIndex; i--) {
                RowInfo rowInfo = GetRowData(i);
                // A row counts only when its Visible and TreeVisible flags, combined by AndFlags,
                // are both set.
                if (AndFlags(rowInfo.Visible, rowInfo.TreeVisible)) return i;
            }
            return -1;
        }
        /// <summary>
        /// Moves x past the level bands: levelIndentWidth 16, 3 levels, 1 frozen gives x + 48 for a
        /// frozen row and x + 32 otherwise.
        /// </summary>
        private int OffsetForBranch(bool fallback, int colIndex, int x, int rowIndex, int frozenLevels, int levelCount) {
            bool isTreeCol;
            // With GetActualUseShowCols set, IsKeyCol decides whether colIndex is the tree column.
            // Otherwise the caller's fallback decides.
            if (GetActualUseShowCols()) {
                isTreeCol = IsKeyCol(colIndex);
            } else {
                isTreeCol = fallback;
            }
            if (isTreeCol) {
                // Frozen rows skip all levelCount bands. Other rows skip only the levels beyond
                // frozenLevels.
                if (rowIndex < FrozenRowCount) {
                    return x + (levelCount * levelIndentWidth);
                }
                return x + ((levelCount - frozenLevels) * levelIndentWidth);
            }
            return x;
        }
        public System.Drawing.Size GetTreeButtonFullSize() {
            // A custom ControlPaint is used only when it declares the TreeButton function.
            // Otherwise the size comes from PaintProvider's default painter. DrawCellContents and
            // DrawCellContent make the same choice.
            if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) == iGControlPaintFunctions.TreeButton) {
                return ControlPaint.GetTreeButtonSize();
            }
            return PaintProvider.GetControlPaint().GetTreeButtonSize();
        }
        public static int GetTreeButtonIndent() {
            return 3;
        }
        private int GetTreeButtonWidth() {
            return GetTreeButtonSpace(GetTreeButtonFullSize());
        }
        /// <summary>
        /// The space reserved for a tree button is its width plus 6, so a 9-pixel button takes 15.
        /// </summary>
        private int GetTreeButtonSpace(System.Drawing.Size size) {
            return size.Width + 6;
        }
        private int FindLastVisibleFrozenColumn() {
            // Only visible indexes below both frozenColumnCount and ColCount are checked.
            for (int order = System.Math.Min(frozenColumnCount, ColCount) - 1; order >= 0; order--) {
                int colIndex = ColIndexesByOrder[order];
                // The return value is a display position, not a column index.
                if (IsColumnShown(colIndex)) return order;
            }
            return -1;
        }
        private int FindLastVisibleFrozenRow() {
            // Rows are row indexes, not display positions, and only the first min(FrozenRowCount,
            // rowCount) rows are checked, from the last of them back to 0.
            for (int rowIndex = System.Math.Min(FrozenRowCount, rowCount) - 1; rowIndex >= 0; rowIndex--) {
                RowInfo rowInfo = GetRowData(rowIndex);
                if (AndFlags(rowInfo.Visible, rowInfo.TreeVisible)) { return rowIndex; }
            }
            return -1;
        }
        /// <summary>
        /// Returns the x where the scrollable area meets the row header. Unflipped it is border
        /// plus header width. Flipped it is measured from the right: Width 500, border 1 and header
        /// 40 give 459 flipped and 41 otherwise.
        /// </summary>
        private int GetScrollbarEdge(bool isFlipped) {
            if (isFlipped) return Width - GetBorderWidth() - rowHeader.GetWidth();
            return GetBorderWidth() + rowHeader.GetWidth();
        }
        /// <summary>
        /// Flipped layouts use the rectangle's right edge as the reference point, and unflipped
        /// layouts use the left edge.
        /// </summary>
        private int AddIfRightToLeft(bool isFlipped, int x, int width) {
            if (isFlipped) return x + width;
            return x;
        }
        /// <summary>
        /// Narrows the clip so it starts or ends at limit. Unflipped, x 10, width 100 and limit 30
        /// clip to 30..110. Flipped, x 10 and limit 70 clip to 10..70. Without a horizontal layout
        /// nothing changes.
        /// </summary>
        private void SetClipRect(System.Drawing.Graphics graphics, int limit, int x, int y, int width, int height, bool isFlipped) {
            if (!IsHorizontalLayout()) return;
            if (isFlipped) {
                width = limit - x;
            } else {
                width -= limit - x;
                x = limit;
            }
            // The rectangle is intersected into both the GDI+ clip and the native device context,
            // so later native drawing through the HDC is clipped too. Neither clip is restored
            // here.
            graphics.SetClip(new System.Drawing.Rectangle(x, y, width, height), System.Drawing.Drawing2D.CombineMode.Intersect);
            System.IntPtr hdc = graphics.GetHdc();
            NativeGdi.IntersectClipRect(hdc, x, y, x + width, y + height);
            graphics.ReleaseHdc(hdc);
        }
        private int ApplyScrollOffset(int x, bool isFlipped) {
            if (!IsHorizontalLayout()) return x;
            // Flipped layouts move content right as the scroll position grows, and unflipped
            // layouts move it left.
            if (isFlipped) return x + HorizontalScrollBar.GetScrollPosition();
            return x - HorizontalScrollBar.GetScrollPosition();
        }
        private void FillRectIfVisible(System.Drawing.Graphics graphics, int x, int y, int width, int height, System.Drawing.Color color) {
            // Zero or negative sizes and empty colors draw nothing. The brush is disposed after
            // the single fill.
            if (width <= 0 || height <= 0) return;
            if (!color.IsEmpty) {
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color)) {
                    graphics.FillRectangle(brush, x, y, width, height);
                }
            }
        }
        /// <summary>
        /// Paints the content and the background of the specified header row of the grid to the specified graphics object.
        /// </summary>
        public void DrawRowHdrContents(System.Drawing.Graphics g, int rowIndex, int x, int y, int width, int height, bool drawBackground, bool drawSystemBackground, bool adjustForPrinter) {
            if (g == null) {
                throw new System.ArgumentNullException("g");
            }
            ValidateRowIndex(rowIndex);
            // Negative sizes are rejected, but zero is accepted.
            if (width < 0 || height < 0) throw new System.ArgumentOutOfRangeException("The width and height cannot be less than zero.");
            // Printing stays set only while the header cell is drawn, and the finally block clears
            // it even when drawing throws.
            Printing = adjustForPrinter;
            // dpiY comes from a Graphics made on the control itself, not from g, so it reflects
            // the screen even when g is a printer.
            using (System.Drawing.Graphics controlGraphics = this.CreateGraphics())
                dpiY = controlGraphics.DpiY;
            try {
                // The header is always drawn in the Normal state with no glyph, and right-to-left
                // comes from the control's RightToLeft property.
                rowHeader.DrawCell(g, x, y, width, height, rowIndex, iGControlState.Normal, iGRowHdrGlyph.None, GetHdrCellStyle(rowIndex), false, drawBackground, drawSystemBackground, RightToLeft == System.Windows.Forms.RightToLeft.Yes);
            } finally {
                Printing = false;
            }
        }
        /// <summary>
        /// Paints the content and the background of the specified cell of the grid to the specified graphics object.
        /// </summary>
        public void DrawCellContents(System.Drawing.Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height, bool drawBackground, int backgroundX, int backgroundWidth, int backgroundHeight, bool isEven, bool isOdd, bool drawComboButton, bool drawEllipsisButton, bool drawTreeButton, iGTreeBranchState treeBranchState, bool forceTreeButtonExpanded, bool plainCheckBox, bool adjustForPrinter) {
            // Callers pass a column index one lower than the internal one. It is shifted before
            // validation, and the custom-draw event args convert it back with colIndex - 1.
            colIndex += 1;
            if (g == null) {
                throw new System.ArgumentNullException("g");
            }
            ValidateCell(rowIndex, colIndex);
            if (width < 0 || height < 0) throw new System.ArgumentOutOfRangeException("The width and height cannot be less than zero.");
            // The background sizes are checked only when a background is requested.
            if (drawBackground) {
                if (backgroundWidth < 0) throw new System.ArgumentOutOfRangeException("The background width cannot be less than zero.");
                if (backgroundHeight < 0) throw new System.ArgumentOutOfRangeException("The background height cannot be less than zero.");
            }
            Cell cell = GetCell(rowIndex, colIndex);
            iGCellStyle colStyle = GetColumn(colIndex).CellStyle;
            RowInfo rowInfo = GetRowData(rowIndex);
            // System styles are turned off for printer output, and the finally block restores the
            // saved setting.
            bool savedSystemStyles = PaintProvider.GetSystemStyles();
            if (adjustForPrinter) PaintProvider.SetSystemStyles(false);
            IiGControlPaint defaultPaint = PaintProvider.GetControlPaint();
            System.Drawing.Size treeButtonSize;
            if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) == iGControlPaintFunctions.TreeButton) {
                treeButtonSize = ControlPaint.GetTreeButtonSize();
            } else {
                treeButtonSize = defaultPaint.GetTreeButtonSize();
            }
            // With a 9-pixel tree button this reserves 15 pixels at the content's leading edge.
            int treeButtonWidth = GetTreeButtonSpace(treeButtonSize);
            iGTreeButtonState treeButtonState;
            // Without GetActualUseShowCols, the tree column test falls back to whether the
            // column's display position is scrollable.
            bool isTreeCol = GetActualUseShowCols() ? IsKeyCol(colIndex) : IsScrollableCol(GetColumnOrder(colIndex));
            // Tree buttons appear on group rows, or, for column 1 and above, where isTreeCol is
            // true.
            if (drawTreeButton && (rowInfo.Type == iGRowType.AutoGroupRow || rowInfo.Type == iGRowType.ManualGroupRow || (colIndex >= 1 && isTreeCol != false))) {
                treeButtonState = rowInfo.TreeButton;
            } else {
                treeButtonState = iGTreeButtonState.Absent;
            }
            Printing = adjustForPrinter;
            using (System.Drawing.Graphics controlGraphics = this.CreateGraphics())
                dpiY = controlGraphics.DpiY;
            // A non-null PrintEnabled replaces the control's Enabled value. Either way, the cell,
            // row and column styles must also allow it, and a disabled result draws the cell in
            // the Disabled state.
            bool enabled = (PrintEnabled ?? Enabled) && PickEnabled(cell.Style, rowInfo.Style, colStyle);
            iGControlState state = enabled ? iGControlState.Normal : iGControlState.Disabled;
            System.Drawing.Color backColor, foreColor;
            System.Drawing.Font font;
            // The back color, fore color and font are resolved once here with the isEven and isOdd
            // flags, and are passed down so that DrawCellContent does not resolve them again.
            ResolveCellStyle(rowIndex, colIndex, false, cell.Style, rowInfo.Style, colStyle, state, isEven, isOdd, false, false, out backColor, out foreColor, out font);
            try {
                // rowInfo.Expanded forces the expanded glyph regardless of forceTreeButtonExpanded.
                DrawCellContent(g, rowIndex, colIndex, false, defaultPaint, x, y, width, height, backgroundX, backgroundWidth, backgroundHeight, RightToLeft == System.Windows.Forms.RightToLeft.Yes, drawBackground, cell.Value, cell.AuxValue, cell.ImageIndex, cell.Style, rowInfo.Style, colStyle, false, false, false, false, state, PickReadOnly(cell.Style, rowInfo.Style, colStyle), PickSingleClickEdit(cell.Style, rowInfo.Style, colStyle), true, rowInfo.Type, treeButtonState, rowInfo.Expanded ? true : forceTreeButtonExpanded, treeButtonSize, treeButtonWidth, treeBranchState, drawComboButton, drawEllipsisButton, plainCheckBox, backColor, foreColor, font);
            } finally {
                Printing = false;
                if (adjustForPrinter) PaintProvider.SetSystemStyles(savedSystemStyles);
            }
        }
        private void DrawCellContent(System.Drawing.Graphics g, int rowIndex, int colIndex, bool isColHdr, IiGControlPaint controlPaint, int x, int y, int width, int height, int bgX, int bgWidth, int bgHeight, bool isFlipped, bool drawBackground, object cellValue, object cellAuxValue, int cellFlags, iGStyleBase cellQuery, iGStyleBase rowQuery, iGStyleBase colQuery, bool isCurrent, bool isShadowed, bool isSelected, bool isRowSelected, iGControlState state, bool readOnly, bool singleClickEdit, bool hasFocus, iGRowType rowType, iGTreeButtonState treeButtonState, bool forceTreeButtonExpanded, System.Drawing.Size treeSignSize, int treeButtonWidth, iGTreeBranchState treeBranchState, bool drawComboButton, bool drawEllipsisButton, bool plainCheckBox, System.Drawing.Color backColor, System.Drawing.Color foreColor, System.Drawing.Font font) {
            // An empty background returns before anything is drawn, including the content, even
            // when width and height are positive.
            if (bgWidth <= 0 || bgHeight <= 0) return;
            int bgLeft;
            // int.MinValue means that no background x was given. The background then lines up with
            // the cell's leading edge: flipped, x 100, width 80 and bgWidth 100 give bgLeft 80.
            if (bgX == int.MinValue) {
                if (isFlipped) {
                    bgLeft = x + (width - bgWidth);
                } else {
                    bgLeft = x;
                }
            } else {
                bgLeft = bgX;
            }
            // The cell selection color uses SelectedBackColor or BackColor2 directly. The row
            // selection color below goes through GetSelectionBackColor, which lets the override
            // colors win.
            System.Drawing.Color selColor;
            if (hasFocus) {
                selColor = SelectedBackColor;
            } else {
                selColor = BackColor2;
            }
            System.Drawing.Color rowSelColor = GetSelectionBackColor(hasFocus);
            // The draw type, its flags, the style result and the custom-draw flags are each
            // resolved from the cell, row and column styles.
            SortMode drawType = PickDrawType(cellQuery, rowQuery, colQuery);
            CellDrawFlags drawFlags = PickDrawTypeFlags(cellQuery, rowQuery, colQuery);
            CellStyleResult styleResult = PickDrawFlags(cellQuery, rowQuery, colQuery);
            iGCustomDrawFlags customDrawFlags = PickCustomDrawFlags(cellQuery, rowQuery, colQuery);
            if (drawBackground) {
                // With the Background custom-draw flag set, the event replaces the fill entirely.
                // The event receives the column index minus one and the background rectangle.
                if ((customDrawFlags & iGCustomDrawFlags.Background) != 0) {
                    if (isColHdr) {
                        iGCustomDrawColHdrEventArgs e = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, new System.Drawing.Rectangle(bgLeft, y, bgWidth, bgHeight), state);
                        OnCustomDrawColHdrBackground(e);
                    } else {
                        iGCustomDrawCellEventArgs e = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, new System.Drawing.Rectangle(bgLeft, y, bgWidth, bgHeight), state, isSelected, isRowSelected);
                        OnCustomDrawCellBackground(e);
                    }
                } else {
                    FillRectIfVisible(g, bgLeft, y, bgWidth, bgHeight, backColor);
                }
            }
            // Everything in this block works on a content span of limitFirst and limitLength. The
            // span starts as the whole cell and is narrowed by the tree button, the ellipsis and
            // the combo button, in that order.
            if (width > 0 && height > 0) {
                iGIndent indent;
                indent = new iGIndent();
                System.Drawing.ContentAlignment align = System.Drawing.ContentAlignment.TopLeft;
                int limitFirst = x;
                int limitLength = width;
                bool showButtons = isCurrent || forceTreeButtons;
                IiGDropDownControl dropDownControl = ResolveDropDownControl(rowIndex, colIndex, isColHdr, cellQuery, rowQuery, colQuery, false);
                System.Drawing.Rectangle treeButtonRect = System.Drawing.Rectangle.Empty;
                // Visible and Hidden tree buttons both reserve space. With x 0, width 100 and
                // treeButtonWidth 15, the span becomes 15..100. When flipped only the length
                // shrinks, because the button sits at the right.
                if (treeButtonState == iGTreeButtonState.Visible || treeButtonState == iGTreeButtonState.Hidden) {
                    treeButtonRect = TreeButtonRectangle(x, y, width, height, isFlipped);
                    if (isFlipped) {
                        // When the cell is narrower than the button space, the span collapses to
                        // zero length 3 pixels beyond the button rectangle.
                        if (treeButtonWidth > limitLength) {
                            limitFirst = treeButtonRect.X + 3;
                            limitLength = 0;
                        } else {
                            limitLength -= treeButtonWidth;
                        }
                    } else {
                        if (treeButtonWidth > limitLength) {
                            limitFirst = treeButtonRect.Right + 3;
                            limitLength = 0;
                        } else {
                            limitFirst += treeButtonWidth;
                            limitLength -= treeButtonWidth;
                        }
                    }
                }
                System.Drawing.Rectangle ellipsis;
                // The ellipsis is shown only when the HasEllipsisButton flag is set and buttons are shown,
                // that is, for the current cell or with forceTreeButtons.
                bool showEllipsis = (drawFlags & CellDrawFlags.HasEllipsisButton) == 0 || !showButtons ? false : drawEllipsisButton;
                // Unflipped, the span is cut to end where the ellipsis begins: limitFirst 15 with
                // end 100 and ellipsis.X 84 leaves length 69. Flipped, the span starts at the
                // ellipsis's right edge instead.
                if (showEllipsis) {
                    ellipsis = GetPaddedButtonRect(limitFirst, y, limitLength, height, isFlipped);
                    if (isFlipped) {
                        limitLength -= ellipsis.X - limitFirst + ellipsis.Width;
                        limitFirst = ellipsis.X + ellipsis.Width;
                    } else {
                        limitLength -= limitFirst + limitLength - ellipsis.X;
                    }
                } else {
                    ellipsis = System.Drawing.Rectangle.Empty;
                }
                System.Drawing.Rectangle combo;
                // The combo needs visible buttons, the caller's drawComboButton, and
                // HasComboButton agreeing for this draw type, flags and drop-down control. It is
                // placed within the span left after the ellipsis, using the same arithmetic.
                bool showCombo = showButtons && drawComboButton != false && HasComboButton(drawType, drawFlags, dropDownControl);
                if (showCombo) {
                    combo = GetAlignedButtonRect(limitFirst, y, limitLength, height, isFlipped);
                    if (isFlipped) {
                        limitLength -= combo.X - limitFirst + combo.Width;
                        limitFirst = combo.X + combo.Width;
                    } else {
                        limitLength -= limitFirst + limitLength - combo.X;
                    }
                } else {
                    combo = System.Drawing.Rectangle.Empty;
                }
                System.Drawing.Rectangle bounds;
                // A CheckBox draw type gives the whole remaining span to the check box. The
                // content span is then emptied, so highlight passes treat the entire background as
                // the control part.
                bool onlyCheck = drawType == SortMode.CheckBox;
                if (onlyCheck) {
                    bounds = new System.Drawing.Rectangle(limitFirst, y, limitLength, height);
                    limitFirst = x;
                    limitLength = 0;
                } else {
                    bounds = System.Drawing.Rectangle.Empty;
                }
                // First highlight pass, under the content. The parts outside the span (control
                // part) and inside it (image part) are painted now when the color is opaque, or
                // when SelectedCellHighlight does not ask for that part to be highlighted later.
                if (drawBackground) {
                    if (isRowSelected) {
                        // Row selection, cell selection and shadow are painted in that order, so
                        // each later one lands on top of the earlier ones.
                        FillHighlightRect(g, rowSelColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, (rowSelColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Controls) == iGHighlightSelCellItems.Controls)), (rowSelColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Images) == iGHighlightSelCellItems.Images)), false);
                    }
                    if (isSelected) {
                        FillHighlightRect(g, selColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, (selColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Controls) == iGHighlightSelCellItems.Controls)), (selColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Images) == iGHighlightSelCellItems.Images)), false);
                    }
                    if (isShadowed) {
                        FillHighlightRect(g, ShadowColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, (ShadowColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Controls) == iGHighlightSelCellItems.Controls)), (ShadowColor.A == 255 || !((SelectedCellHighlight & iGHighlightSelCellItems.Images) == iGHighlightSelCellItems.Images)), false);
                    }
                }
                int lineX, stubEnd;
                bool centerInside;
                // Branch lines need a reserved tree button and a branch state other than Absent or
                // NotSpecified.
                if (treeButtonState == iGTreeButtonState.Visible || treeButtonState == iGTreeButtonState.Hidden) {
                    if (treeBranchState != iGTreeBranchState.Absent && treeBranchState != iGTreeBranchState.NotSpecified) {
                        if (isFlipped) {
                            // Flipped: the vertical line sits half a sign width in from the
                            // button's right edge. The stub runs left to 3 pixels past the button
                            // and is clamped to the cell's left edge.
                            lineX = treeButtonRect.X + treeButtonRect.Width - treeSignSize.Width / 2 - 1;
                            stubEnd = treeButtonRect.X - 3;
                            if (stubEnd < x) stubEnd = x;
                            centerInside = lineX >= x;
                        } else {
                            // Not flipped, treeButtonRect.X 40 and a 9-pixel sign give a vertical
                            // line at 44 and a horizontal stub ending at 52, clamped to the cell's
                            // last pixel.
                            lineX = treeButtonRect.X + treeSignSize.Width / 2;
                            stubEnd = treeButtonRect.X + treeSignSize.Width + 3;
                            if (stubEnd >= x + width) stubEnd = x + width - 1;
                            centerInside = lineX < (x + width);
                        }
                        // A line x outside the cell draws nothing. Otherwise Up draws from the top
                        // to the button's middle, Down draws from the middle to the bottom, Full
                        // draws both, and the horizontal stub is always drawn.
                        if (centerInside) {
                            if (treeBranchState == iGTreeBranchState.Up || treeBranchState == iGTreeBranchState.Full) {
                                DrawTreeLine(g, lineX, y, lineX, treeButtonRect.Y + treeButtonRect.Height / 2);
                            }
                            if (treeBranchState == iGTreeBranchState.Down || treeBranchState == iGTreeBranchState.Full) {
                                DrawTreeLine(g, lineX, treeButtonRect.Y + treeButtonRect.Height / 2, lineX, y + height);
                            }
                            DrawTreeLine(g, lineX, treeButtonRect.Y + treeButtonRect.Height / 2, stubEnd, treeButtonRect.Y + treeButtonRect.Height / 2);
                        }
                    }
                }
                // Only Visible draws the glyph. Hidden keeps the reserved space and the branch
                // lines but draws no button.
                if (treeButtonState == iGTreeButtonState.Visible) {
                    if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) == iGControlPaintFunctions.TreeButton) {
                        ControlPaint.DrawTreeButton(g, treeButtonRect.X, treeButtonRect.Y, treeButtonRect.Width, treeButtonRect.Height, forceTreeButtonExpanded);
                    } else {
                        controlPaint.DrawTreeButton(g, treeButtonRect.X, treeButtonRect.Y, treeButtonRect.Width, treeButtonRect.Height, forceTreeButtonExpanded);
                    }
                }
                if (showEllipsis) {
                    DrawEllipsisButton(g, controlPaint, rowIndex, colIndex, state, readOnly, singleClickEdit, ellipsis, isFlipped);
                }
                if (showCombo) {
                    // Besides the combo rectangle, DrawComboButton receives whether the
                    // ComboButtonAlwaysActive flag is clear.
                    DrawComboButton(g, controlPaint, rowIndex, colIndex, isCurrent, !((drawFlags & CellDrawFlags.ComboButtonAlwaysActive) == CellDrawFlags.ComboButtonAlwaysActive), singleClickEdit, state, readOnly, combo);
                }
                // With the Foreground custom-draw flag set, the built-in check box, image and text
                // drawing, and the second highlight pass, are skipped, and the event gets the
                // remaining span instead.
                bool customForeground = (customDrawFlags & iGCustomDrawFlags.Foreground) == iGCustomDrawFlags.Foreground;
                if (!customForeground) {
                    align = PickImageAlign(cellQuery, rowQuery, colQuery);
                    indent = PickContentIndent(cellQuery, rowQuery, colQuery);
                    System.Drawing.Size imgSize = System.Drawing.Size.Empty;
                    bool textVisible, imageVisible;
                    string text;
                    int imageIndex;
                    System.Windows.Forms.ImageList imageList;
                    // Text, image, image list and their visibility come from the cell value, the
                    // styles and the drop-down control together.
                    ResolveCellDetails(rowIndex, colIndex, isColHdr, cellValue, cellAuxValue, cellFlags, cellQuery, rowQuery, colQuery, drawType, drawFlags, styleResult, dropDownControl, out textVisible, out text, out imageVisible, out imageIndex, out imageList);
                    if (onlyCheck) {
                        // The check box uses the bounds captured before the span was emptied, so
                        // it fills the space left after the buttons.
                        DrawCheckBoxCell(g, controlPaint, cellValue, PickDrawTypeFlags(cellQuery, rowQuery, colQuery), state, readOnly, singleClickEdit, isCurrent, bounds.X, bounds.Y, bounds.Width, bounds.Height, align, indent, plainCheckBox, isFlipped);
                    } else {
                        // A pressed column header shifts the content by one pixel right and down.
                        // The shifted y also carries into the second highlight pass and the text.
                        if (isColHdr && state == iGControlState.Pressed) {
                            limitFirst++;
                            y++;
                        }
                        // The image is drawn only when the image list exists and the index is
                        // within its images.
                        if (imageVisible && imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count) {
                            imgSize = imageList.ImageSize;
                            DrawCellImage(g, imageList, imageIndex, limitFirst, y, limitLength, height, align, indent, isFlipped, isColHdr && (state == iGControlState.Hot || state == iGControlState.Pressed));
                        }
                    }
                    // Second highlight pass, over the content. It paints just the parts flagged in
                    // SelectedCellHighlight, and FillHighlightRect makes opaque colors translucent
                    // so the content still shows through.
                    if (drawBackground && SelectedCellHighlight != 0) {
                        bool controlsPart = (SelectedCellHighlight & iGHighlightSelCellItems.Controls) == iGHighlightSelCellItems.Controls;
                        bool imagesPart = (SelectedCellHighlight & iGHighlightSelCellItems.Images) == iGHighlightSelCellItems.Images;
                        if (isRowSelected) {
                            FillHighlightRect(g, rowSelColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, controlsPart, imagesPart, true);
                        }
                        if (isSelected) {
                            FillHighlightRect(g, selColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, controlsPart, imagesPart, true);
                        }
                        if (isShadowed) {
                            FillHighlightRect(g, ShadowColor, bgLeft, y, bgWidth, bgHeight, limitFirst, limitLength, controlsPart, imagesPart, true);
                        }
                    }
                    if (drawType != SortMode.CheckBox) {
                        if (textVisible && text != null && text.Length > 0) {
                            // The text indent is widened for the image size, so text does not
                            // overlap an image drawn with the same alignment. The string format
                            // and brush are disposed after drawing.
                            iGIndent textIndent = ApplyImageIndent(cellQuery, rowQuery, colQuery, imgSize, indent, align);
                            using (System.Drawing.StringFormat sf = CreateStringFormat(rowIndex, colIndex, isColHdr, cellQuery, rowQuery, colQuery))
                            using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(foreColor)) {
                                DrawRotatableText(g, text, font, textBrush, sf, limitFirst, y, limitLength, height, textIndent, isFlipped);
                            }
                        }
                    }
                }
                if (customForeground) {
                    System.Drawing.Rectangle foreBounds = new System.Drawing.Rectangle(limitFirst, y, limitLength, height);
                    if (isColHdr) {
                        iGCustomDrawColHdrEventArgs e = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, foreBounds, state);
                        OnCustomDrawColHdrForeground(e);
                    } else {
                        iGCustomDrawCellEventArgs e = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, foreBounds, state, isSelected, isRowSelected);
                        OnCustomDrawCellForeground(e);
                    }
                }
            }
            // The hatch is drawn last, over the background and the content, and only for the
            // current cell while it has focus.
            if (isCurrent) {
                if (hasFocus && ShowHatchedBackground) {
                    // With RowMode set, only group rows are hatched here.
                    if (!RowMode || rowType == iGRowType.AutoGroupRow || rowType == iGRowType.ManualGroupRow) {
                        DrawHatchedRow(g, bgLeft, y, bgWidth, bgHeight);
                    }
                }
            }
        }
        /// <summary>
        /// A non-empty override color wins over the base color for both the focused and the
        /// unfocused cases.
        /// </summary>
        private System.Drawing.Color GetSelectionBackColor(bool hasFocus) {
            if (hasFocus) {
                if (SelectedBackColorOverride.IsEmpty) return SelectedBackColor;
                return SelectedBackColorOverride;
            } else {
                if (BackColorOverride.IsEmpty) return BackColor2;
                return BackColorOverride;
            }
        }
        /// <summary>
        /// The control part is the background outside the span x..x+width, and the image part is
        /// the span itself. With bgX 0, bgWidth 100, x 15 and width 69, the control part is 0..15
        /// and 84..100.
        /// </summary>
        private void FillHighlightRect(System.Drawing.Graphics graphics, System.Drawing.Color color, int bgX, int y, int bgWidth, int bgHeight, int x, int width, bool paintControlPart, bool paintImagePart, bool fast) {
            // In fast mode an opaque color gets alpha 90, so content already drawn stays visible
            // under the fill. Translucent colors are used as they are.
            if (fast && color.A == 255) color = System.Drawing.Color.FromArgb(90, color);
            using (System.Drawing.Brush hlCellBrush = new System.Drawing.SolidBrush(color)) {
                if (paintControlPart) {
                    if (bgX < x)
                        graphics.FillRectangle(hlCellBrush, bgX, y, x - bgX, bgHeight);
                    if (bgX + bgWidth > x + width)
                        graphics.FillRectangle(hlCellBrush, x + width, y, bgX + bgWidth - (x + width), bgHeight);
                }
                // A zero-width span, as left by check box cells, skips the image part fill.
                if (paintImagePart == true && width > 0)
                    graphics.FillRectangle(hlCellBrush, x, y, width, bgHeight);
            }
        }
        private void DrawHatchedRow(System.Drawing.Graphics graphics, int x, int y, int width, int height) {
            System.Drawing.Drawing2D.HatchBrush brush;
            int parity;
            // The parity comes from the vertical scroll position when useAltStripe is set, and
            // from the horizontal one otherwise. Odd positions swap the hatch's fore and back
            // colors.
            if (useAltStripe) parity = VerticalScrollBar.GetScrollPosition() % 2;
            else parity = HorizontalScrollBar.GetScrollPosition() % 2;
            if (parity == 0) {
                brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, hatchForeColor, hatchBackColor);
            } else {
                brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, hatchBackColor, hatchForeColor);
            }
            // The fill goes through CheckBoxRenderer.FillRectangle, and the brush is disposed
            // right after.
            CheckBoxRenderer.FillRectangle(graphics, brush, x, y, width, height);
            brush.Dispose();
        }
        private void DrawCellImage(System.Drawing.Graphics graphics, System.Windows.Forms.ImageList imgList, int imageIndex, int limitFirst, int limitTop, int limitLength, int limitHeight, System.Drawing.ContentAlignment align, iGIndent indent, bool mirrorImage, bool ignoreTransparentColor) {
            if (imgList == null) return;
            if (imageIndex >= imgList.Images.Count) return;
            // The allowed image area starts inside the left and top indents. CalcContentBounds
            // then moves limitFirst and limitTop to the image's aligned position.
            int imagesLimitFirst = limitFirst + indent.Left;
            int imagesLimitTop = limitTop + indent.Top;
            System.Drawing.Size imgSize = imgList.ImageSize;
            CellLayout.CalcContentBounds(ref limitFirst, ref limitTop, limitLength, limitHeight, imgSize.Width, imgSize.Height, align, indent, mirrorImage);
            // indent.Left and indent.Right narrow the width, and indent.Top and indent.Bottom narrow the height.
            limitLength -= indent.Left + indent.Right;
            limitHeight -= indent.Top + indent.Bottom;
            // A clip is set only when the image would spill outside the indented area. For
            // example, with limitFirst 10, left and right indents 2 and length 20, the area is
            // 12..28, so a 20-pixel image gets clipped.
            if (limitFirst < imagesLimitFirst || limitTop < imagesLimitTop || limitFirst + imgSize.Width > imagesLimitFirst + limitLength || limitTop + imgSize.Height > imagesLimitTop + limitHeight) {
                System.IntPtr clipping = NativeGdi.CreateRectRgn(0, 0, 0, 0);
                System.IntPtr hdc = graphics.GetHdc();
                // GetClipRgn returning 1 means a clip region existed, and it is copied into the
                // clipping region so it can be put back after drawing.
                bool hasClipping = NativeGdi.GetClipRgn(hdc, clipping) == 1;
                NativeGdi.IntersectClipRect(hdc, imagesLimitFirst, imagesLimitTop, imagesLimitFirst + limitLength, imagesLimitTop + limitHeight);
                // The HDC is released before DrawListImage because the Graphics cannot draw while
                // its HDC is held. It is taken again afterwards to restore the clip.
                graphics.ReleaseHdc(hdc);
                DrawListImage(graphics, limitFirst, limitTop, imgList, imageIndex, ignoreTransparentColor);
                hdc = graphics.GetHdc();
                // The saved region is reselected, or the clip is removed when none existed before.
                // The temporary region handle is then deleted.
                if (hasClipping) {
                    NativeGdi.SelectClipRgn(hdc, clipping);
                } else {
                    NativeGdi.SelectClipRgn(hdc, System.IntPtr.Zero);
                }
                graphics.ReleaseHdc(hdc);
                NativeGdi.DeleteObject(clipping);
            } else {
                DrawListImage(graphics, limitFirst, limitTop, imgList, imageIndex, ignoreTransparentColor);
            }
        }
    }
}
