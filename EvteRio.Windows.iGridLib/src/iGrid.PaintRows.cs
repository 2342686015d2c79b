/*
 * Paints the body of the grid: the visible frozen rows, then the scrolled rows from pivotRowIndex
 * on, then the empty space below the last row. Rows are walked with a one-row look-ahead that
 * yields each row's tree level. Within each row, columns are walked in display order to lay out
 * indents and tree bands, resolve style and state, and draw each cell through DrawCellContent.
 * After the cells come the grid lines, the row-mode hatch and the row header. Clipping is kept in
 * step in GDI+ (graphics.Clip) and in the native device context: it is narrowed to the scrolled
 * columns and to below the frozen rows, and restored at fixed points. Pens, per-level group
 * brushes and native regions are created up front and released at the end.
 */
namespace EvteRio.Windows.iGridLib {

    public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize {

        /// <summary>
        /// Draws the rows area inside x, y, width, height, which holds the row header strip and the
        /// cell area beside it. clipRect only limits what is painted; layout still runs through
        /// skipped rows and cells so running positions stay correct. rightToLeft puts the header at
        /// the right edge and makes cell positions run leftward.
        /// </summary>
        private void PaintRows(System.Drawing.Graphics graphics, int x, int y, int width, int height, System.Drawing.Rectangle clipRect, bool rightToLeft) {
            // Nothing to paint when the area is empty or misses the invalid rectangle.
            if (width <= 0 || height <= 0 || !clipRect.IntersectsWith(new System.Drawing.Rectangle(x, y, width, height)))
                return;
            // With no rows, only empty-area lines could be drawn; if none are enabled there is no
            // work.
            if (rowCount == 0 && emptyAreaLines == 0)
                return;
            // Fallback painter for tree buttons when ControlPaint is null or lacks TreeButton
            // support.
            IiGControlPaint defaultPaint = PaintProvider.GetControlPaint();
            // int.MaxValue means no search has run yet. Afterwards a negative value holds the
            // bitwise complement of an insertion point and a non-negative one is a hit. The
            // position is kept between rows and passed back to the lookups as their starting
            // point.
            int selectedCellPos = int.MaxValue;
            int selectedRowPos = int.MaxValue;
            // Per-row selection flags: rowSelected is refreshed for each painted row, cellSelected
            // for each cell.
            bool cellSelected = false;
            bool rowSelected = false;
            // Display-order range of columns that take selection highlighting and the row-mode
            // hatch, filled by GetSelectableOrderRange.
            int rangeStart = int.MinValue;
            int rangeEnd = int.MinValue;
            this.GetSelectableOrderRange(out rangeStart, out rangeEnd);
            bool mouseSelecting = IsMouseSelecting();
            // Inclusive row and column-order bounds of the rectangle dragged with the mouse; only
            // set while mouseSelecting.
            int selRowStart = 0;
            int selRowEnd = 0;
            int selColStart = 0;
            int selColEnd = 0;
            System.Drawing.Brush selectionBrush = null;
            // During a mouse drag, the anchor from mouseData.operationState and the current mouse
            // row and column order give the dragged rectangle through OrderBounds. A brush of the
            // selection color is made to wash over that rectangle after cell content is painted.
            // In row mode a non-empty SelectedBackColorOverride replaces SelCellsBackColor.
            if (mouseSelecting) {
                var anchor = (LayoutInfo) mouseData.operationState;
                this.OrderBounds(anchor.RowIndex, mouseData.rowOrLevel, out selRowStart, out selRowEnd);
                this.OrderBounds(anchor.ColIndex, mouseData.colOrder, out selColStart, out selColEnd);
                System.Drawing.Color selColor;
                if (RowMode) {
                    if (SelectedBackColorOverride.IsEmpty)
                        selColor = SelCellsBackColor;
                    else
                        selColor = SelectedBackColorOverride;
                } else
                    selColor = SelCellsBackColor;
                // Only RGB is kept from the chosen color; alpha 50 of 255 makes the overlay
                // translucent, so content painted first stays visible beneath it.
                selColor = System.Drawing.Color.FromArgb(50, selColor.R, selColor.G, selColor.B);
                selectionBrush = new System.Drawing.SolidBrush(selColor);
            }
            // Whether the current cell lies in the mouse-drag rectangle; recomputed per row in row
            // mode and per cell otherwise.
            bool inSelection = false;
            System.Drawing.Pen vertPen;
            bool hasVertLines;
            int vertOffset;
            int vertExtra;
            // Each GetLinePen call reports whether a line kind is drawn, its pen, an offset
            // subtracted from the line's x or y, and an extra length added to the line's end. The
            // boolean argument is true for the vertical kinds (grid, separator, first column,
            // empty area) and false for the horizontal ones.
            this.GetLinePen(vertGridLinePen, true, false, out hasVertLines, out vertPen, out vertOffset, out vertExtra);
            System.Drawing.Pen sepPen;
            bool hasSepLine;
            int sepOffset;
            int sepExtra;
            this.GetLinePen(separatorLinePen, true, false, out hasSepLine, out sepPen, out sepOffset, out sepExtra);
            System.Drawing.Pen horzPen;
            bool hasHorzLines;
            int horzOffset;
            int horzExtra;
            this.GetLinePen(horzGridLinePen, false, false, out hasHorzLines, out horzPen, out horzOffset, out horzExtra);
            System.Drawing.Pen focusPen;
            bool hasFocusLine;
            int focusOffset;
            int focusExtra;
            this.GetLinePen(focusedRowLinePen, false, false, out hasFocusLine, out focusPen, out focusOffset, out focusExtra);
            System.Drawing.Pen groupPen;
            bool hasGroupLine;
            int groupOffset;
            int groupExtra;
            this.GetLinePen(TreeBranchPen, false, false, out hasGroupLine, out groupPen, out groupOffset, out groupExtra);
            System.Drawing.Pen firstColPen;
            bool hasFirstColLine;
            int firstColOffset;
            int firstColExtra;
            this.GetLinePen(firstColumnPen, true, false, out hasFirstColLine, out firstColPen, out firstColOffset, out firstColExtra);
            System.Drawing.Pen frozenRowPen;
            bool hasFrozenRowLine;
            int frozenRowOffset;
            int frozenRowExtra;
            this.GetLinePen(frozenRowLinePen, false, false, out hasFrozenRowLine, out frozenRowPen, out frozenRowOffset, out frozenRowExtra);
            System.Drawing.Pen bottomPen;
            bool hasBottomLine;
            int bottomOffset;
            int bottomExtra;
            this.GetLinePen(bottomLinePen, false, false, out hasBottomLine, out bottomPen, out bottomOffset, out bottomExtra);
            System.Drawing.Pen emptyVertPen;
            bool hasEmptyVertLines;
            int emptyVertOffset;
            int emptyVertExtra;
            this.GetLinePen(emptyAreaLinePen, true, false, out hasEmptyVertLines, out emptyVertPen, out emptyVertOffset, out emptyVertExtra);
            // The row header sits at the left, or at the right in right-to-left mode, and the cell
            // area takes the remaining width. cellsRight and cellsBottom are inclusive edges,
            // hence the -1.
            int rowHeaderWidth = rowHeader.GetWidth();
            int rowHeaderX = rightToLeft ? x + width - rowHeaderWidth : x;
            int cellsLeft;
            if (rightToLeft)
                cellsLeft = x;
            else
                cellsLeft = x + rowHeaderWidth;
            int cellsTop = y;
            int cellsWidth = width - rowHeaderWidth;
            int cellsHeight = height;
            int cellsBottom = cellsTop + cellsHeight - 1;
            int cellsRight = cellsLeft + cellsWidth - 1;
            // Clipping is narrowed to the rows rectangle in both GDI+ and the native device
            // context. oldClip and savedRgn keep the caller's clip for the end. rowsClip and
            // rowsRgn are the rows-level clip; each row restores it after its column code narrows
            // the clip to the scrolled columns.
            var oldClip = graphics.Clip;
            graphics.SetClip(new System.Drawing.Rectangle(x, y, width, height), System.Drawing.Drawing2D.CombineMode.Intersect);
            var rowsClip = graphics.Clip;
            // Empty regions that GetClipRgn fills in. GetClipRgn returns 1 only when the device
            // context has a clip region, so hadSavedRgn and hasRowsRgn decide between reselecting
            // a region and clearing the clip with IntPtr.Zero.
            System.IntPtr savedRgn = EvteRio.Windows.iGridLib.NativeGdi.CreateRectRgn(0, 0, 0, 0);
            System.IntPtr rowsRgn = EvteRio.Windows.iGridLib.NativeGdi.CreateRectRgn(0, 0, 0, 0);
            // GDI+ calls on graphics are not allowed between GetHdc and ReleaseHdc, so every
            // native clip change in this method is bracketed by that pair.
            System.IntPtr hdc = graphics.GetHdc();
            bool hadSavedRgn = EvteRio.Windows.iGridLib.NativeGdi.GetClipRgn(hdc, savedRgn) == 1;
            EvteRio.Windows.iGridLib.NativeGdi.IntersectClipRect(hdc, x, y, x + width, y + height);
            bool hasRowsRgn = EvteRio.Windows.iGridLib.NativeGdi.GetClipRgn(hdc, rowsRgn) == 1;
            graphics.ReleaseHdc(hdc);
            // Hatch rectangle for the current row in row mode, built up across the selectable
            // columns. hatchX stays int.MinValue until the first such cell. hatchInScrollArea
            // records whether that cell lies past the frozen columns, which decides under which
            // clip the hatch is drawn.
            int hatchX = int.MinValue;
            int hatchWidth = 0;
            bool hatchInScrollArea = false;
            // Cleared at the first row at or past FrozenRowCount. At that row the clip moves below
            // the frozen rows, and the scroll offset and stripe parity are applied once.
            bool firstScrollableRow = true;
            // Display order of the last visible frozen column and index of the last visible frozen
            // row; they pick the first-column pen and the frozen-row line.
            int lastFrozenCol = this.FindLastVisibleFrozenColumn();
            int lastFrozenRow = this.FindLastVisibleFrozenRow();
            // levelBrushes holds one group-level brush slot per count from GetSortCount. maxLevel
            // equals that count and is the number of indent levels a tree column reserves.
            int levelCount = this.GetSortCount();
            int maxLevel = levelCount;
            int nextLevel = 0;
            var levelBrushes = new System.Drawing.SolidBrush[levelCount];
            int frozenColumn = GetLastFrozenColumn();
            // canLayout decides two things for group rows: whether they take the scroll offset
            // directly or get widths from ComputeOffsetPosition, and under which clip their bottom
            // lines are drawn.
            bool canLayout = CanLayout();
            System.Drawing.Size treeButtonSize;
            // Tree button size comes from the custom ControlPaint only when it declares TreeButton
            // support; otherwise from the default painter.
            if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) == iGControlPaintFunctions.TreeButton)
                treeButtonSize = ControlPaint.GetTreeButtonSize();
            else
                treeButtonSize = defaultPaint.GetTreeButtonSize();
            int treeButtonSpace = this.GetTreeButtonSpace(treeButtonSize);
            // While a redraw is pending, group bands and group content are not trimmed to the
            // inset.
            bool pendingRedraw = this.HasPendingRedraw();
            int lastBrushLevel = -1;
            int level;
            int maxHeaderCol = this.GetLastShownScrollableOrder();
            bool treeActive = HasTreeColumnActive();
            bool enabled = Enabled;
            // Margin kept free at the cell area edges when group bands and group content are
            // trimmed.
            int inset = this.GetHorzScrollInset();
            // The grid paints as focused while it has focus, while an edit text box or drop-down
            // is showing, or when drawAsFocused is set. This drives focus marks, selection colors
            // and the hatch.
            bool focused = Focused || IsEditTextBoxVisible() || drawAsFocused || IsDropDownShown();
            // Per-level tree branch states for the current row. It stays null when tree lines are
            // hidden, and then every cell gets None.
            System.Collections.Generic.List<iGTreeBranchState> branchStates = null;
            int rowTop = cellsTop;
            int cellX;
            int rowBottom;
            int nextRow = 0;
            bool oddRow = false;
            // The loop starts at pseudo row -1, which only runs the look-ahead to find the first
            // shown row and its level. Whenever nextRow reaches FrozenRowCount it jumps to
            // pivotRowIndex, so visited rows are the shown frozen rows followed by shown rows from
            // pivotRowIndex on. For example, with all rows visible, 2 frozen rows and
            // pivotRowIndex 10, the sequence is 0, 1, 10, 11 and so on.
            for (int row = -1; row < rowCount; row = nextRow) {
                // A row's level is the value the previous iteration found while looking ahead to
                // it.
                level = nextLevel;
                bool isAutoGroup;
                bool isGroup;
                iGTreeButtonState treeButton;
                EvteRio.Windows.iGridLib.RowSlot slot;
                EvteRio.Windows.iGridLib.GridRow table;
                EvteRio.Windows.iGridLib.RowInfo rowInfo;
                // Each row is found through rowSlots, whose Block and Offset pick a row block and
                // a position inside it.
                if (row >= 0) {
                    slot = rowSlots[row];
                    table = rowBlocks[slot.Block];
                    rowInfo = table.GetRow(slot.Offset);
                    isAutoGroup = rowInfo.Type == EvteRio.Windows.iGridLib.iGRowType.AutoGroupRow;
                    isGroup = isAutoGroup || rowInfo.Type == EvteRio.Windows.iGridLib.iGRowType.ManualGroupRow;
                } else {
                    // Placeholder values for the pseudo row; the body that would read them needs
                    // row >= 0.
                    slot = new EvteRio.Windows.iGridLib.RowSlot(-1, -1);
                    table = null;
                    rowInfo = default(EvteRio.Windows.iGridLib.RowInfo);
                    isAutoGroup = false;
                    isGroup = false;
                }
                // Look-ahead: rows rejected by AndFlags on Visible and TreeVisible are skipped
                // until a shown row is found. That row's level becomes nextLevel, except that
                // frozen rows count as level 0; past the last row nextLevel is 0. nextLevel feeds
                // band drawing and the bottom-line indent of the current row.
                nextRow = row + 1;
                while (true) {
                    if (nextRow >= rowCount) {
                        nextLevel = 0;
                        break;
                    }
                    if (nextRow == FrozenRowCount)
                        nextRow = pivotRowIndex;
                    EvteRio.Windows.iGridLib.RowSlot nextSlot = rowSlots[nextRow];
                    EvteRio.Windows.iGridLib.RowInfo nextInfo = rowBlocks[nextSlot.Block].GetRow(nextSlot.Offset);
                    if (this.AndFlags(nextInfo.Visible, nextInfo.TreeVisible)) {
                        if (nextRow >= FrozenRowCount)
                            nextLevel = nextInfo.Level;
                        else
                            nextLevel = 0;
                        break;
                    }
                    nextRow += 1;
                }
                if (row >= 0) {
                    // hasGroupRows is set when a group row is visited, whether or not it lies
                    // inside clipRect.
                    if (isGroup == true)
                        hasGroupRows = true;
                    // Brushes at this row's level and deeper are disposed and cleared, since
                    // earlier rows at those levels made them. An auto-group row then fills its
                    // level through UpdateBrushCache. Any other row at or under lastBrushLevel
                    // drops lastBrushLevel to the deepest remaining brush below its level, or -1.
                    // Example: brushes at 0, 1 and 2 with lastBrushLevel 2 and a plain row at
                    // level 1: entries 1 and 2 are cleared and the scan stops at 0.
                    int i = 0;
                    for (i = level; i < levelBrushes.Length; i++) {
                        if (levelBrushes[i] != null)
                            levelBrushes[i].Dispose();
                        levelBrushes[i] = null;
                    }
                    if (isAutoGroup == true) {
                        this.UpdateBrushCache(row, frozenColumn, level, ref levelBrushes);
                        lastBrushLevel = level;
                    } else if (lastBrushLevel >= level) {
                        lastBrushLevel = level - 1;
                        for (; lastBrushLevel >= 0; lastBrushLevel--) {
                            if (levelBrushes[lastBrushLevel] != null)
                                break;
                        }
                    }
                    // First scrolled row. If frozen rows took space above, both clips are cut to
                    // start at rowTop so scrolled rows stay below them. rowsClip and rowsRgn are
                    // replaced, so later restores keep that cut.
                    if (firstScrollableRow == true && row >= FrozenRowCount) {
                        if (rowTop > cellsTop) {
                            graphics.SetClip(new System.Drawing.Rectangle(x, rowTop, width, (y + height) - rowTop), System.Drawing.Drawing2D.CombineMode.Intersect);
                            rowsClip = graphics.Clip;
                            hdc = graphics.GetHdc();
                            EvteRio.Windows.iGridLib.NativeGdi.IntersectClipRect(hdc, x, rowTop, x + width, y + height);
                            hasRowsRgn = EvteRio.Windows.iGridLib.NativeGdi.GetClipRgn(hdc, rowsRgn) == 1;
                            graphics.ReleaseHdc(hdc);
                        }
                        // Before the first scrolled row is painted, UpdateGroupIndent receives the
                        // brush cache and lastBrushLevel by reference, and branch states are
                        // computed afresh. Following rows update branchStates incrementally
                        // through the false argument.
                        this.UpdateGroupIndent(row, isAutoGroup, level, ref levelBrushes, ref lastBrushLevel);
                        if (treeLinesVisible == true) {
                            branchStates = new System.Collections.Generic.List<iGTreeBranchState>();
                            this.ComputeTreeBranchStates(branchStates, row, true, null);
                        }
                        // scrollOffset moves the first scrolled row up, so a partly scrolled-out
                        // row starts above the visible area.
                        rowTop -= scrollOffset;
                        // Stripe parity for scrolled rows starts from parityCount, while frozen
                        // rows start even. oddRow then flips once per visited row.
                        oddRow = parityCount % 2 == 1;
                        firstScrollableRow = false;
                    } else if (branchStates != null)
                        this.ComputeTreeBranchStates(branchStates, row, false, null);
                    // rowStartX is where this row's cells begin and cellX is the running cell
                    // position. In right-to-left mode each cell's width is subtracted from cellX
                    // before the cell is placed, so positions run leftward.
                    int rowStartX = this.AddIfRightToLeft(rightToLeft, cellsLeft, cellsWidth);
                    cellX = rowStartX;
                    rowBottom = rowTop + rowInfo.Height;
                    // Only rows that overlap clipRect vertically are painted; the others still
                    // advance rowTop and parity below.
                    if (clipRect.Bottom >= rowTop && clipRect.Top < rowBottom) {
                        // Selected-row lookup using the encoding described at selectedRowPos. A
                        // complemented miss is turned back into its insertion point before the
                        // next search. Once the position equals Count it is stored complemented
                        // again, so every later row reads as not selected without another search.
                        if (selectedRows != null) {
                            if (selectedRowPos < 0)
                                selectedRowPos = ~selectedRowPos;
                            if (selectedRowPos == int.MaxValue)
                                selectedRowPos = selectedRows.FindRow(row);
                            else if (selectedRowPos == selectedRows.Count())
                                selectedRowPos = ~selectedRowPos;
                            else
                                selectedRowPos = selectedRows.FindRow(row, selectedRowPos);
                            if (selectedRowPos >= 0)
                                rowSelected = true;
                            else
                                rowSelected = false;
                        }
                        // In row mode, cells carry no selection of their own. A row is in the drag
                        // range when its index lies inside the dragged rows and it is not a group
                        // row.
                        if (RowMode) {
                            cellSelected = false;
                            if (mouseSelecting)
                                inSelection = (row >= selRowStart && row <= selRowEnd && isGroup == false);
                            else
                                inSelection = false;
                        } else if (selectedCells != null) {
                            // The selected-cell lookup uses the same complement encoding. On a miss,
                            // the item at the returned insertion point is still accepted when it
                            // belongs to this row, because the probe uses column 0 and the row's
                            // first entry may have a higher column.
                            if (selectedCellPos < 0)
                                selectedCellPos = ~selectedCellPos;
                            if (selectedCellPos == int.MaxValue) {
                                selectedCellPos = selectedCells.IndexOf(new EvteRio.Windows.iGridLib.iGCellNavigator(row, 0));
                                if (selectedCellPos < 0 && ~selectedCellPos < selectedCells.Count() && selectedCells.GetItem(~selectedCellPos).rowIndex == row)
                                    selectedCellPos = ~selectedCellPos;
                            } else if (selectedCellPos != selectedCells.Count())
                                selectedCellPos = selectedCells.FindNextRow(row, selectedCellPos);
                        }
                        // Per-row layout state. frozenX, frozenWidth and frozenBottom place the
                        // Hidden cell; frozenLineX and frozenLineWidth place the split line drawn
                        // under the cells after the column loop. bandsDrawn keeps tree bands to
                        // one call per row, and indentOverflow carries a negative cell width into
                        // the bottom-line indent.
                        int frozenX = int.MinValue;
                        int frozenWidth = 0;
                        int frozenBottom = 0;
                        int frozenLineX = int.MinValue;
                        int frozenLineWidth = 0;
                        bool treeColumnPassed = false;
                        bool bandsDrawn = false;
                        int indentOverflow = 0;
                        bool firstCell = true;
                        bool beforeRange = true;
                        int visIndex = 0;
                        // visIndex walks display positions through GetNextColumn. A group row
                        // instead uses the row header column once and then leaves the loop.
                        for (; visIndex < ColCount; visIndex++) {
                            int colOrder;
                            if (isGroup)
                                colOrder = GetRowHeaderColumn();
                            else
                                colOrder = this.GetNextColumn(visIndex);
                            // ColIndexesByOrder maps a display order to an index into columns.
                            int colIndex = ColIndexesByOrder[colOrder];
                            EvteRio.Windows.iGridLib.ColumnInfo colInfo = columns[colIndex];
                            bool isTreeCol;
                            // Outside tree mode, the first column reached acts as the tree column,
                            // because treeColumnPassed is set once that column has been laid out.
                            if (this.IsTreeMode())
                                isTreeCol = this.IsTreeColumn(colIndex);
                            else
                                isTreeCol = !treeColumnPassed;
                            // Tree buttons appear only in the tree column or on group rows; other
                            // cells get Absent.
                            if (isTreeCol == true || isGroup == true)
                                treeButton = rowInfo.TreeButton;
                            else
                                treeButton = iGTreeButtonState.Absent;
                            // Cell mode: a cell is selected when selectedCells holds (row,
                            // colIndex), searched from the row's position. A cell is in the drag
                            // rectangle when both its row and its column order lie within the
                            // dragged bounds.
                            if (RowMode == false) {
                                if (selectedCells != null) {
                                    if (selectedCellPos >= 0)
                                        cellSelected = (selectedCells.IndexOf(new EvteRio.Windows.iGridLib.iGCellNavigator(row, colIndex), selectedCellPos) >= 0);
                                    else
                                        cellSelected = false;
                                }
                                if (mouseSelecting)
                                    inSelection = (row >= selRowStart && row <= selRowEnd && colOrder >= selColStart && !(colOrder > selColEnd));
                                else
                                    inSelection = false;
                            }
                            // Group rows count as Frozen cells whatever the column. For other rows
                            // GetColumnKind decides, and the kind steers line widths, the Hidden
                            // cell and the split line.
                            EvteRio.Windows.iGridLib.CellKind kind;
                            if (isGroup == true)
                                kind = EvteRio.Windows.iGridLib.CellKind.Frozen;
                            else
                                kind = this.GetColumnKind(colOrder, treeActive);
                            bool horzLineInside;
                            // Widths of the horizontal and vertical lines this cell owns, and
                            // whether each lies inside the cell. A line inside the cell is drawn
                            // here and taken off the inner area.
                            int horzLineWidth = this.GetHorzLineWidth(row, lastFrozenRow, isGroup, hasFrozenRowLine, hasHorzLines, hasFocusLine, hasVertLines, (kind == EvteRio.Windows.iGridLib.CellKind.Active), out horzLineInside);
                            bool vertLineInside;
                            int vertLineWidth = this.GetVertLineWidth(colOrder, lastFrozenCol, hasFirstColLine, hasVertLines, hasSepLine, hasHorzLines, kind, isGroup, maxHeaderCol, out vertLineInside);
                            // Cells that get the separator line: the last shown column, every
                            // group cell, and the Hidden cell when the last header column is the
                            // last shown column.
                            bool isSepCol = (colIndex == lastShownColIndex || isGroup == true || kind == EvteRio.Windows.iGridLib.CellKind.Hidden && ColIndexesByOrder[maxHeaderCol] == lastShownColIndex);
                            int cellLeft;
                            int cellTop;
                            int cellHeight;
                            int cellWidth;
                            // A Hidden cell covers the part of the row below the cell band (Height
                            // minus CellsHeight), under the span collected from Active cells. If
                            // no Active cell anchored frozenX first, it is still int.MinValue and
                            // the horizontal clip test skips the cell.
                            if (kind == EvteRio.Windows.iGridLib.CellKind.Hidden) {
                                cellLeft = frozenX;
                                if (rightToLeft)
                                    cellLeft -= frozenWidth;
                                cellTop = frozenBottom;
                                cellWidth = frozenWidth;
                                cellHeight = rowInfo.Height - rowInfo.CellsHeight;
                            } else {
                                // startsFrozen is true only for the first Active cell at or after
                                // firstScrollableOrder. That cell anchors frozenX and frozenBottom for
                                // the Hidden cell and the split line drawn after the row.
                                bool startsFrozen = kind == EvteRio.Windows.iGridLib.CellKind.Active && colOrder >= firstScrollableOrder && frozenX == int.MinValue;
                                int indentGap = 0;
                                // Whether the tree bands beside this cell show row selection: the
                                // row is selected and selectable, highlighting is on, and the
                                // column lies in the selectable range.
                                bool rowSelectionBands = rowSelected && rowInfo.Selectable && selectionHighlightEnabled && colOrder >= rangeStart && colOrder <= rangeEnd;
                                if (isGroup == false) {
                                    // On reaching the first scrollable column, the clip is
                                    // narrowed to the scrolled columns and cellX is passed through
                                    // ApplyScrollOffset. The rows-level clip is restored after the
                                    // row.
                                    if (colOrder == frozenColumnCount) {
                                        this.SetClipRect(graphics, cellX, cellsLeft, cellsTop, cellsWidth, cellsHeight, rightToLeft);
                                        cellX = this.ApplyScrollOffset(cellX, rightToLeft);
                                    }
                                    // Disabled kinds and columns that IsColumnShown rejects take
                                    // no space, because continue also skips the cellX advance.
                                    if (kind == EvteRio.Windows.iGridLib.CellKind.Disabled || !this.IsColumnShown(colInfo.Visible, colInfo.IgnoreGrouping, colIndex))
                                        continue;
                                    // Tree bands are drawn once, just before the tree column cell,
                                    // and only for scrolled rows above level 0. They span the
                                    // column plus every reserved indent level, starting at the
                                    // cell position, or ending there in right-to-left mode.
                                    if (bandsDrawn == false) {
                                        if (isTreeCol == true) {
                                            if (row >= FrozenRowCount && level > 0) {
                                                int bandsWidth = colInfo.Width + maxLevel * levelIndentWidth;
                                                int bandsX = cellX;
                                                if (rightToLeft)
                                                    bandsX -= bandsWidth;
                                                this.DrawTreeColumnBands(graphics, row, level, nextLevel, isGroup, firstCell, beforeRange && !(colOrder < rangeStart), kind == EvteRio.Windows.iGridLib.CellKind.Active, startsFrozen, bandsX, bandsWidth, rowTop, rowInfo.Height, rowInfo.CellsHeight, rowInfo.Style, rowSelectionBands, focused, levelBrushes, lastFrozenRow, hasFrozenRowLine, hasHorzLines, hasFocusLine, hasVertLines, pendingRedraw, hasGroupLine, groupPen, groupOffset, groupExtra, rightToLeft, branchStates, (oddRow == true && isGroup == false), (oddRow == false && isGroup == false));
                                            }
                                            bandsDrawn = true;
                                        }
                                    }
                                    cellWidth = colInfo.Width;
                                    if (isTreeCol == true) {
                                        if (row >= FrozenRowCount) {
                                            // Tree-column indent. The cell is pushed in by level *
                                            // levelIndentWidth and widened by the unused levels, so
                                            // column plus indent always spans Width + maxLevel *
                                            // levelIndentWidth. For example, with levelIndentWidth 16,
                                            // maxLevel 3 and level 1, the cell moves 16 and grows
                                            // by 32.
                                            if (level > 0) {
                                                if (rightToLeft)
                                                    cellX -= level * levelIndentWidth;
                                                else
                                                    cellX += level * levelIndentWidth;
                                            }
                                            // When level exceeds maxLevel, the cell loses the
                                            // extra levels from its width. indentOverflow keeps
                                            // the width only if it stays negative after the levels
                                            // back to lastBrushLevel are added. indentGap is the
                                            // indent between lastBrushLevel and this level,
                                            // reduced by a negative cell width and never below 0.
                                            // Example: levelIndentWidth 16, maxLevel 1, level 3,
                                            // Width 20, lastBrushLevel 0: cellWidth becomes -12,
                                            // and levelGap 2 gives 20, so there is no overflow.
                                            // indentGap is 32 - 12 = 20.
                                            if (level > maxLevel) {
                                                cellWidth -= ((level - maxLevel) * levelIndentWidth);
                                                int levelGap;
                                                if (level <= lastBrushLevel)
                                                    levelGap = lastBrushLevel - level;
                                                else
                                                    levelGap = level - (lastBrushLevel + 1);
                                                if (cellWidth + levelGap * levelIndentWidth < 0)
                                                    indentOverflow = cellWidth + levelGap * levelIndentWidth;
                                                if (level > lastBrushLevel) {
                                                    indentGap = (level - (lastBrushLevel + 1)) * levelIndentWidth;
                                                    if (cellWidth < 0) {
                                                        indentGap += cellWidth;
                                                        if (indentGap < 0)
                                                            indentGap = 0;
                                                    }
                                                }
                                            } else
                                                cellWidth += ((maxLevel - level) * levelIndentWidth);
                                        } else
                                            cellWidth += maxLevel * levelIndentWidth;
                                        treeColumnPassed = true;
                                    }
                                } else {
                                    // Group bands span all columns (columnWidthSum) from the cell
                                    // position. When CanLayout holds, the position is moved by the
                                    // scroll offset. Otherwise the width comes from
                                    // ComputeOffsetPosition and, unless a redraw is pending, is
                                    // trimmed to stop inset pixels short of the cell area edge.
                                    // Example, left to right: cellsLeft 0, cellsWidth 500, inset
                                    // 2, groupX 100 and groupWidth 450 give an overflow of 52 and
                                    // a width of 398.
                                    if (level > 0) {
                                        int groupX = cellX;
                                        int groupWidth = columnWidthSum;
                                        if (canLayout == true) {
                                            groupX = this.ApplyScrollOffset(groupX, rightToLeft);
                                            if (rightToLeft)
                                                groupX -= groupWidth;
                                        } else {
                                            groupWidth = this.ComputeOffsetPosition(groupX, groupWidth, rightToLeft);
                                            if (rightToLeft)
                                                groupX -= groupWidth;
                                            if (pendingRedraw == false) {
                                                if (rightToLeft) {
                                                    int overflow = cellsLeft + inset - groupX;
                                                    if (overflow > 0) {
                                                        groupX = cellsLeft + inset;
                                                        groupWidth -= overflow;
                                                    }
                                                } else {
                                                    int overflow = groupX + groupWidth - (cellsLeft + cellsWidth - inset);
                                                    if (overflow > 0)
                                                        groupWidth -= overflow;
                                                }
                                            }
                                        }
                                        this.DrawTreeColumnBands(graphics, row, level, nextLevel, isGroup, true, true, false, false, groupX, groupWidth, rowTop, rowInfo.Height, rowInfo.CellsHeight, rowInfo.Style, rowSelectionBands, focused, levelBrushes, lastFrozenRow, hasFrozenRowLine, hasHorzLines, hasFocusLine, hasVertLines, pendingRedraw, hasGroupLine, groupPen, groupOffset, groupExtra, rightToLeft, branchStates, (oddRow == true && isGroup == false), (oddRow == false && isGroup == false));
                                    }
                                    // The group cell is moved in by its level and narrowed by the
                                    // same amount. rowStartX moves too, since group content can be
                                    // measured from it.
                                    cellWidth = columnWidthSum;
                                    if (level > 0) {
                                        if (rightToLeft) {
                                            rowStartX -= level * levelIndentWidth;
                                            cellX -= level * levelIndentWidth;
                                        } else {
                                            rowStartX += level * levelIndentWidth;
                                            cellX += level * levelIndentWidth;
                                        }
                                        cellWidth -= level * levelIndentWidth;
                                    }
                                    // Group cells never pass the frozenColumnCount step, so the
                                    // scroll position is applied here directly. Without CanLayout
                                    // the width is recomputed by ComputeOffsetPosition instead.
                                    if (canLayout == true) {
                                        if (rightToLeft)
                                            cellX += HorizontalScrollBar.GetScrollPosition();
                                        else
                                            cellX -= HorizontalScrollBar.GetScrollPosition();
                                    } else
                                        cellWidth = this.ComputeOffsetPosition(cellX, cellWidth, rightToLeft);
                                }
                                // Row mode, current row: the hatch starts at the first cell in the
                                // selectable range and grows by each such cell's width. In the
                                // tree column it also grows by the indent when
                                // colorizeRowLevelIndentEnabled is on or the range has already
                                // begun. Its start shifts outward by that indent only in the first
                                // case. Auto-group rows and a non-positive indent add nothing.
                                if (RowMode == true && currentCell.rowIndex == row && colOrder >= rangeStart && colOrder <= rangeEnd) {
                                    int indentWidth = (level - lastBrushLevel - 1) * levelIndentWidth;
                                    if (hatchX == int.MinValue) {
                                        hatchX = cellX;
                                        hatchInScrollArea = colOrder >= frozenColumnCount;
                                        if (!isAutoGroup && indentWidth > 0) {
                                            if (isTreeCol && colorizeRowLevelIndentEnabled == true) {
                                                if (rightToLeft)
                                                    hatchX += indentWidth;
                                                else
                                                    hatchX -= indentWidth;
                                            }
                                        }
                                    }
                                    if (isTreeCol && (colorizeRowLevelIndentEnabled || !beforeRange == true))
                                        if (!isAutoGroup && indentWidth > 0)
                                            hatchWidth += indentWidth;
                                    hatchWidth += cellWidth;
                                }
                                // Active cells use at most CellsHeight; the rest of the row
                                // belongs to the Hidden cell. Their widths build frozenWidth,
                                // where the tree column counts without indent except on the
                                // anchoring cell. They also build frozenLineWidth, which adds
                                // indentGap and takes off a separator line.
                                if (kind == EvteRio.Windows.iGridLib.CellKind.Active) {
                                    if (rowInfo.CellsHeight <= rowInfo.Height)
                                        cellHeight = rowInfo.CellsHeight;
                                    else
                                        cellHeight = rowInfo.Height;
                                    if (cellWidth > 0)
                                        frozenLineWidth += cellWidth;
                                    if (isTreeCol == true && startsFrozen == false)
                                        frozenWidth += colInfo.Width;
                                    else if (cellWidth > 0)
                                        frozenWidth += cellWidth;
                                    frozenLineWidth += indentGap;
                                    if (isSepCol == true)
                                        frozenLineWidth -= vertLineWidth;
                                    // The anchoring cell fixes three values: frozenX at its
                                    // position, moved past a negative width; frozenBottom at the
                                    // bottom of the cell band; and frozenLineX, shifted outward by
                                    // indentGap.
                                    if (startsFrozen) {
                                        frozenX = cellX;
                                        if (cellWidth < 0) {
                                            if (rightToLeft)
                                                frozenX -= cellWidth;
                                            else
                                                frozenX += cellWidth;
                                        }
                                        frozenBottom = rowTop + cellHeight;
                                        if (rightToLeft)
                                            frozenLineX = frozenX + indentGap;
                                        else
                                            frozenLineX = frozenX - indentGap;
                                    }
                                } else
                                    cellHeight = rowInfo.Height;
                                // In right-to-left mode the position moves left before the cell is
                                // placed, so cellLeft is the cell's left edge. Left to right, the
                                // position advances after drawing.
                                if (rightToLeft)
                                    cellX -= cellWidth;
                                cellLeft = cellX;
                                cellTop = rowTop;
                                // beforeRange turns false at the first laid-out cell at or past
                                // rangeStart, and firstCell after the first laid-out cell; both
                                // are passed to DrawTreeColumnBands.
                                firstCell = false;
                                if (colOrder >= rangeStart)
                                    beforeRange = false;
                            }
                            // Horizontal clip test. Layout above has already run, so running
                            // positions stay correct for skipped cells.
                            if (clipRect.Right > cellLeft && clipRect.X < cellLeft + cellWidth) {
                                // The inner area excludes this cell's grid lines. In right-to-left
                                // mode the vertical line is on the left, so the inner area starts
                                // after it.
                                int innerHeight = cellHeight - horzLineWidth;
                                int innerWidth = cellWidth - vertLineWidth;
                                int innerLeft = cellLeft;
                                if (rightToLeft)
                                    innerLeft += vertLineWidth;
                                EvteRio.Windows.iGridLib.Cell cell = table.GetCell(slot.Offset, colIndex);
                                // Enabled and read-only come from the cell, row and column style
                                // chain; defaultReadOnly makes every cell read-only.
                                bool cellEnabled = enabled && this.PickEnabled(cell.Style, rowInfo.Style, colInfo.CellStyle);
                                bool readOnly = defaultReadOnly || this.PickReadOnly(cell.Style, rowInfo.Style, colInfo.CellStyle);
                                // Disabled takes precedence. A cell under the mouse takes the
                                // tracked state, except that a press with a button other than the
                                // left shows as Hot. Hot falls back to Normal whenever
                                // hotTrackSuppressed is false or a drop-down is showing.
                                iGControlState state;
                                if (!cellEnabled)
                                    state = iGControlState.Disabled;
                                else if (!mouseData.IsEmpty && mouseData.areaType == EvteRio.Windows.iGridLib.ElementState.Cell && mouseData.rowOrLevel == row && mouseData.colOrder == colOrder) {
                                    state = mouseData.controlState;
                                    if (mouseData.controlState == iGControlState.Pressed && mouseData.buttons != System.Windows.Forms.MouseButtons.Left)
                                        state = iGControlState.Hot;
                                    if ((hotTrackSuppressed == false || IsDropDownShown()) && state == iGControlState.Hot)
                                        state = iGControlState.Normal;
                                } else
                                    state = iGControlState.Normal;
                                bool isCurrent = (row == currentCell.rowIndex && colIndex == currentCell.colIndex);
                                bool isEditing = this.IsCellBeingEdited(row, colIndex);
                                // Focus is drawn on the current cell when the grid is focused and
                                // the cell is not being edited. In row mode this happens only on
                                // group rows or with showFocusInRowMode.
                                bool drawFocus = (isCurrent == true && focused == true && isEditing == false && (RowMode == false || rowInfo.Type == EvteRio.Windows.iGridLib.iGRowType.AutoGroupRow || rowInfo.Type == EvteRio.Windows.iGridLib.iGRowType.ManualGroupRow || showFocusInRowMode == true));
                                bool selectable;
                                // Cells are individually selectable only outside row mode, and
                                // only when both the style chain and the column allow it.
                                if (RowMode)
                                    selectable = false;
                                else
                                    selectable = this.PickSelectable(cell.Style, rowInfo.Style, colInfo.CellStyle) & colInfo.AllowSelection;
                                // inColRange lets row selection color a cell: a selectable row
                                // within the column range, or any Hidden or group cell. Both
                                // selection marks are dropped while the cell is being edited.
                                bool inColRange = (rowInfo.Selectable && colOrder >= rangeStart && colOrder <= rangeEnd) || kind == EvteRio.Windows.iGridLib.CellKind.Hidden || isGroup == true;
                                bool cellSelectedMark = cellSelected && selectable == true && selectionHighlightEnabled == true && isEditing == false;
                                bool rowSelectedMark = rowSelected && inColRange == true && selectionHighlightEnabled == true && isEditing == false;
                                bool fillSelection;
                                if (RowMode)
                                    fillSelection = (inColRange == true && inSelection == true);
                                else
                                    fillSelection = (selectable == true && inSelection == true);
                                int contentWidth;
                                int contentX;
                                // Group content is measured from rowStartX, less the vertical
                                // line, when CanLayout holds, no scroll is in progress and tree
                                // lines are hidden. rowStartX lacks the horizontal scroll that was
                                // subtracted from cellX. Otherwise the inner cell area is used.
                                // Unless a redraw is pending, the content is trimmed to stay inset
                                // pixels inside the cell area.
                                if (isGroup) {
                                    if (rightToLeft) {
                                        if (canLayout == true && isScrolling == false && treeLinesVisible == false) {
                                            contentWidth = this.ComputeOffsetPosition(rowStartX, cellWidth, rightToLeft) - vertLineWidth;
                                            contentX = rowStartX - contentWidth;
                                        } else {
                                            contentX = innerLeft;
                                            contentWidth = innerWidth;
                                        }
                                        if (pendingRedraw == false) {
                                            int excess = cellsLeft + inset - contentX;
                                            if (excess > 0) {
                                                contentX = cellsLeft + inset;
                                                contentWidth -= excess;
                                            }
                                        }
                                    } else {
                                        if (canLayout == true && isScrolling == false && treeLinesVisible == false) {
                                            contentX = rowStartX;
                                            contentWidth = this.ComputeOffsetPosition(rowStartX, cellWidth, rightToLeft) - vertLineWidth;
                                        } else {
                                            contentX = innerLeft;
                                            contentWidth = innerWidth;
                                        }
                                        if (pendingRedraw == false) {
                                            int excess = contentX + contentWidth - (cellsLeft + cellsWidth - inset);
                                            if (excess > 0)
                                                contentWidth -= excess;
                                        }
                                    }
                                } else {
                                    contentX = innerLeft;
                                    contentWidth = innerWidth;
                                }
                                // Along each axis, the background fill covers the whole cell when
                                // that axis's line lies outside the cell, and only the inner part
                                // otherwise.
                                int fillX;
                                int fillWidth;
                                if (vertLineWidth > 0 && vertLineInside == false) {
                                    fillX = cellLeft;
                                    fillWidth = cellWidth;
                                } else {
                                    fillX = innerLeft;
                                    fillWidth = innerWidth;
                                }
                                int fillHeight;
                                if (horzLineWidth > 0 && horzLineInside == false)
                                    fillHeight = cellHeight;
                                else
                                    fillHeight = innerHeight;
                                System.Drawing.Color foreColor;
                                System.Drawing.Color backColor;
                                System.Drawing.Font font;
                                // Colors and font come from the style chain, the stripe parity and
                                // the selection marks; group rows count as neither odd nor even.
                                // ApplyStateBackColor then adjusts the back color for focus,
                                // selection and enabled state.
                                this.ResolveCellStyle(row, colIndex, false, cell.Style, rowInfo.Style, colInfo.CellStyle, state, (oddRow == true && isGroup == false), (oddRow == false && isGroup == false), cellSelectedMark, rowSelectedMark, out backColor, out foreColor, out font);
                                this.ApplyStateBackColor(ref backColor, drawFocus, cellSelectedMark, rowSelectedMark, cellEnabled, focused);
                                iGTreeBranchState branchState;
                                // Branch state is indexed by the row's level. Group rows in tree
                                // mode, and grids without tree lines, get None.
                                if (isGroup == false || this.IsTreeMode() == false)
                                    branchState = branchStates == null ? EvteRio.Windows.iGridLib.iGTreeBranchState.None : branchStates[level];
                                else
                                    branchState = iGTreeBranchState.None;
                                iGCustomDrawFlags drawFlags;
                                // Cell painting goes through DrawCellContent with two rectangles
                                // computed above: content (contentX, contentWidth, innerHeight)
                                // and fill (fillX, fillWidth, fillHeight).
                                this.DrawCellContent(graphics, row, colIndex, false, defaultPaint, contentX, cellTop, contentWidth, innerHeight, fillX, fillWidth, fillHeight, rightToLeft, true, cell.Value, cell.AuxValue, cell.ImageIndex, cell.Style, rowInfo.Style, colInfo.CellStyle, isCurrent, drawFocus, cellSelectedMark, rowSelectedMark, state, readOnly, this.PickSingleClickEdit(cell.Style, rowInfo.Style, colInfo.CellStyle), focused, rowInfo.Type, treeButton, rowInfo.Expanded, treeButtonSize, treeButtonSpace, branchState, true, true, false, backColor, foreColor, font);
                                // An auto-group row followed by deeper rows also paints the strip
                                // under its fill with its level brush, at the leading edge of the
                                // cell. The strip is levelIndentWidth less the horizontal line
                                // wide, but no wider than the inner cell. It is skipped when
                                // custom drawing owns the background.
                                if (isAutoGroup == true && nextLevel > level) {
                                    drawFlags = this.PickCustomDrawFlags(cell.Style, rowInfo.Style, colInfo.CellStyle);
                                    if ((drawFlags & iGCustomDrawFlags.Background) == 0) {
                                        int bandWidth = levelIndentWidth - horzLineWidth;
                                        if (bandWidth > cellWidth - vertLineWidth)
                                            bandWidth = cellWidth - vertLineWidth;
                                        if (bandWidth > 0) {
                                            if (rightToLeft) {
                                                if (levelBrushes.Length > level && levelBrushes[level] != null)
                                                    graphics.FillRectangle(levelBrushes[level], cellLeft + cellWidth - bandWidth, cellTop + fillHeight, bandWidth, cellHeight - fillHeight);
                                            } else if (levelBrushes.Length > level && levelBrushes[level] != null)
                                                graphics.FillRectangle(levelBrushes[level], cellLeft, cellTop + fillHeight, bandWidth, cellHeight - fillHeight);
                                        }
                                    }
                                }
                                // The translucent drag overlay is painted on top of the content.
                                if (innerHeight > 0 && innerWidth > 0) {
                                    if (fillSelection == true)
                                        graphics.FillRectangle(selectionBrush, fillX, cellTop, fillWidth, fillHeight);
                                }
                                // Vertical lines inside the cell are drawn on its trailing side.
                                // Separator cells run the full cell height; other cells stop at
                                // the fill height and use the first-column pen on the last frozen
                                // column. A zero-height span starts one pixel above cellTop.
                                if (vertLineInside == true && innerHeight > 0) {
                                    int lineX;
                                    if (rightToLeft)
                                        lineX = innerLeft;
                                    else
                                        lineX = cellLeft + cellWidth;
                                    int lineBottom;
                                    if (isSepCol == true) {
                                        lineBottom = cellTop + cellHeight;
                                        if (hasSepLine == true) {
                                            lineX -= sepOffset;
                                            if (lineBottom == cellTop)
                                                graphics.DrawLine(sepPen, lineX, cellTop - 1, lineX, lineBottom + sepExtra);
                                            else
                                                graphics.DrawLine(sepPen, lineX, cellTop, lineX, lineBottom + sepExtra);
                                        }
                                    } else {
                                        lineBottom = cellTop + fillHeight;
                                        if (colOrder == lastFrozenCol && hasFirstColLine == true) {
                                            lineX -= firstColOffset;
                                            if (lineBottom == cellTop)
                                                graphics.DrawLine(firstColPen, lineX, cellTop - 1, lineX, lineBottom + firstColExtra);
                                            else
                                                graphics.DrawLine(firstColPen, lineX, cellTop, lineX, lineBottom + firstColExtra);
                                        } else if (hasVertLines == true) {
                                            lineX -= vertOffset;
                                            if (lineBottom == cellTop)
                                                graphics.DrawLine(vertPen, lineX, cellTop - 1, lineX, lineBottom + vertExtra);
                                            else
                                                graphics.DrawLine(vertPen, lineX, cellTop, lineX, lineBottom + vertExtra);
                                        }
                                    }
                                }
                            }
                            // Only laid-out kinds move the position. Without an active tree
                            // column, the loop stops once the position passes the edge of the cell
                            // area.
                            if (kind != EvteRio.Windows.iGridLib.CellKind.Hidden && kind != EvteRio.Windows.iGridLib.CellKind.Disabled) {
                                if (rightToLeft) {
                                    if (cellX <= cellsLeft && treeActive == false)
                                        break;
                                } else {
                                    cellX += cellWidth;
                                    if (cellX > cellsRight && treeActive == false)
                                        break;
                                }
                            }
                            // A group row has a single cell.
                            if (isGroup == true)
                                break;
                        }
                        // With both grid line kinds on, a tree row taller than its cells gets a
                        // horizontal line across the anchored Active cells at the bottom of the
                        // cell band.
                        if (hasVertLines == true) {
                            if (hasHorzLines == true) {
                                if (treeActive == true && frozenLineX > int.MinValue && frozenLineWidth > 0 && rowInfo.CellsHeight < rowInfo.Height) {
                                    if (rightToLeft)
                                        graphics.DrawLine(horzPen, frozenLineX - frozenLineWidth, frozenBottom - horzOffset, frozenLineX + horzExtra, frozenBottom - horzOffset);
                                    else
                                        graphics.DrawLine(horzPen, frozenLineX, frozenBottom - horzOffset, frozenLineX + frozenLineWidth + horzExtra, frozenBottom - horzOffset);
                                }
                            }
                        }
                        // Frozen rows have no indent. For scrolled rows, the horizontal line
                        // starts after the colored indent levels (one more level for an auto-group
                        // row, less the branch pen width) and never past the next row's indent.
                        // For example, levelIndentWidth 16, level 2 auto-group, nextLevel 1 gives
                        // min(48 - pen, 16) = 16.
                        int levels;
                        int levelIndent = 0;
                        if (row >= FrozenRowCount) {
                            if (isAutoGroup)
                                levels = level + 1;
                            else if (level <= lastBrushLevel)
                                levels = level;
                            else
                                levels = lastBrushLevel + 1;
                            levelIndent = levels * levelIndentWidth;
                            if (isAutoGroup)
                                levelIndent -= TreeBranchPen.Width;
                            levelIndent += indentOverflow;
                            if (nextLevel * levelIndentWidth <= levelIndent)
                                levelIndent = nextLevel * levelIndentWidth;
                        }
                        // rowEnd is where the last laid-out cell ended and rowEdge is the far edge
                        // of the cell area, so rowEnd to rowEdge is the empty strip past the last
                        // column.
                        int rowEdge;
                        int rowEnd = cellX;
                        if (rightToLeft)
                            rowEdge = cellsLeft;
                        else
                            rowEdge = cellsRight + 1;
                        // Bottom line of the scrolled part, drawn while the clip is still narrowed
                        // to the scrolled columns. It starts at cellsLeft shifted by suspendCount
                        // and against the scroll position, and is moved by levelIndent only when
                        // suspendCount is 0. It stops before the separator line.
                        if (!isGroup || canLayout == true) {
                            if (hasHorzLines || hasFrozenRowLine || hasFocusLine || hasGroupLine) {
                                int lineStart;
                                int lineEnd;
                                int extraStart;
                                int extraEnd;
                                if (rightToLeft) {
                                    lineEnd = cellsRight + 1 - suspendCount + HorizontalScrollBar.GetScrollPosition();
                                    if (suspendCount == 0)
                                        lineEnd -= levelIndent;
                                    lineStart = rowEnd;
                                    extraStart = rowEdge;
                                    extraEnd = lineStart;
                                    if (hasSepLine)
                                        lineStart += separatorLinePen.Width;
                                } else {
                                    lineStart = cellsLeft + suspendCount - HorizontalScrollBar.GetScrollPosition();
                                    if (suspendCount == 0)
                                        lineStart += levelIndent;
                                    lineEnd = rowEnd;
                                    extraStart = lineEnd;
                                    extraEnd = rowEdge;
                                    if (hasSepLine)
                                        lineEnd -= separatorLinePen.Width;
                                }
                                // Line kind by priority: focused row, last frozen row, group row,
                                // plain grid line. If the chosen kind has no pen, lineDrawn is
                                // false and the empty-area extension is skipped too.
                                bool lineDrawn = true;
                                if (row == focusedRow) {
                                    if (hasFocusLine) {
                                        if (lineStart < lineEnd)
                                            graphics.DrawLine(focusPen, lineStart, rowBottom - focusOffset, lineEnd + focusExtra, rowBottom - focusOffset);
                                    } else
                                        lineDrawn = false;
                                } else if (row == lastFrozenRow && hasFrozenRowLine == true) {
                                    if (lineStart < lineEnd)
                                        graphics.DrawLine(frozenRowPen, lineStart, rowBottom - frozenRowOffset, lineEnd + frozenRowExtra, rowBottom - frozenRowOffset);
                                } else if (isGroup) {
                                    if (hasGroupLine) {
                                        if (lineStart < lineEnd)
                                            graphics.DrawLine(groupPen, lineStart, rowBottom - groupOffset, lineEnd + groupExtra, rowBottom - groupOffset);
                                    } else
                                        lineDrawn = false;
                                } else if (hasHorzLines) {
                                    if (lineStart < lineEnd)
                                        graphics.DrawLine(horzPen, lineStart, rowBottom - horzOffset, lineEnd + horzExtra, rowBottom - horzOffset);
                                } else
                                    lineDrawn = false;
                                // The Horizontal flag of emptyAreaLines carries the row line on
                                // past the last column to the edge of the cell area.
                                if (hasBottomLine == true) {
                                    if (lineDrawn == true && extraStart < extraEnd && (emptyAreaLines & EmptyAreaLineFlags.Horizontal) > 0)
                                        graphics.DrawLine(bottomPen, extraStart, rowBottom - bottomOffset, extraEnd + bottomExtra, rowBottom - bottomOffset);
                                }
                            }
                        }
                        // Hatch for the current row in row mode. Its height loses an inside
                        // horizontal line, and its width loses the vertical line of the last
                        // column in range. The scroll position is also taken off the width when
                        // horzScrollFrozen is set and the hatch started in the frozen columns.
                        // Nothing is drawn if either size ends up non-positive.
                        bool drawHatch = (RowMode && hatchX > int.MinValue && ShowHatchedBackground && currentCell.rowIndex == row && focused);
                        int hatchY = 0;
                        int hatchHeight = 0;
                        if (drawHatch) {
                            hatchY = rowTop;
                            hatchHeight = rowInfo.Height;
                            bool hatchHorzInside;
                            int hatchHorzWidth = this.GetHorzLineWidth(row, lastFrozenRow, isGroup, hasFrozenRowLine, hasHorzLines, hasFocusLine, hasVertLines, false, out hatchHorzInside);
                            if (hatchHorzInside)
                                hatchHeight -= hatchHorzWidth;
                            if (horzScrollFrozen == true && hatchInScrollArea == false)
                                hatchWidth -= HorizontalScrollBar.GetScrollPosition();
                            bool hatchVertInside;
                            int hatchVertWidth = this.GetVertLineWidth(System.Math.Min(rangeEnd, this.FindLastShownColOrder()), lastFrozenCol, hasFirstColLine, hasVertLines, hasSepLine, hasHorzLines, EvteRio.Windows.iGridLib.CellKind.Frozen, isGroup, maxHeaderCol, out hatchVertInside);
                            if (hatchVertInside == true)
                                hatchWidth -= hatchVertWidth;
                            if (rightToLeft)
                                hatchX -= hatchWidth;
                            if (hatchWidth <= 0 || hatchHeight <= 0)
                                drawHatch = false;
                        }
                        // A hatch that starts in the scrolled columns is drawn now, under the
                        // narrowed clip; one that starts in the frozen columns waits until the
                        // clip is restored.
                        if (drawHatch == true) {
                            if (hatchInScrollArea == true)
                                this.DrawHatchedRow(graphics, hatchX, hatchY, hatchWidth, hatchHeight);
                        }
                        // The rows-level clip is restored in both GDI and GDI+, so frozen-part
                        // lines, a frozen-start hatch and the row header are not cut to the
                        // scrolled columns.
                        hdc = graphics.GetHdc();
                        if (hasRowsRgn == true)
                            EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, rowsRgn);
                        else
                            EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, System.IntPtr.Zero);
                        graphics.ReleaseHdc(hdc);
                        graphics.Clip = rowsClip;
                        if (drawHatch == true && hatchInScrollArea == false)
                            this.DrawHatchedRow(graphics, hatchX, hatchY, hatchWidth, hatchHeight);
                        // Bottom line of the frozen part, from the indent to cellsLeft plus
                        // suspendCount, mirrored in right-to-left mode. Group rows reach this only
                        // without CanLayout. They use the span from the indent to rowEnd, and only
                        // they get the empty-area extension here.
                        if (!isGroup || canLayout == false) {
                            if (hasHorzLines || hasFrozenRowLine || hasFocusLine || hasGroupLine) {
                                int frozenLineStart;
                                int frozenLineEnd;
                                int frozenExtraStart;
                                int frozenExtraEnd;
                                int groupLineStart;
                                int groupLineEnd;
                                if (rightToLeft) {
                                    frozenLineEnd = cellsRight + 1;
                                    frozenLineEnd -= levelIndent;
                                    frozenLineStart = cellsRight + 1 - suspendCount;
                                    if (hasSepLine == true && lastFrozenCol >= 0 && ColIndexesByOrder[lastFrozenCol] == lastShownColIndex)
                                        frozenLineStart += separatorLinePen.Width;
                                    groupLineStart = rowEnd;
                                    groupLineEnd = frozenLineEnd;
                                    frozenExtraStart = rowEdge;
                                    frozenExtraEnd = groupLineStart;
                                    if (hasSepLine)
                                        groupLineStart += separatorLinePen.Width;
                                } else {
                                    frozenLineStart = cellsLeft;
                                    frozenLineStart += levelIndent;
                                    frozenLineEnd = cellsLeft + suspendCount;
                                    if (hasSepLine == true && lastFrozenCol >= 0 && ColIndexesByOrder[lastFrozenCol] == lastShownColIndex)
                                        frozenLineEnd -= separatorLinePen.Width;
                                    groupLineEnd = rowEnd;
                                    groupLineStart = frozenLineStart;
                                    frozenExtraStart = groupLineEnd;
                                    frozenExtraEnd = rowEdge;
                                    if (hasSepLine)
                                        groupLineEnd -= separatorLinePen.Width;
                                }
                                bool frozenLineDrawn = true;
                                if (row == focusedRow) {
                                    if (hasFocusLine) {
                                        if (isGroup) {
                                            if (groupLineStart < groupLineEnd)
                                                graphics.DrawLine(focusPen, groupLineStart, rowBottom - focusOffset, groupLineEnd + focusExtra, rowBottom - focusOffset);
                                        } else if (frozenLineStart < frozenLineEnd)
                                            graphics.DrawLine(focusPen, frozenLineStart, rowBottom - focusOffset, frozenLineEnd + focusExtra, rowBottom - focusOffset);
                                    } else
                                        frozenLineDrawn = false;
                                } else if (row == lastFrozenRow && hasFrozenRowLine == true) {
                                    if (isGroup) {
                                        if (groupLineStart < groupLineEnd)
                                            graphics.DrawLine(frozenRowPen, groupLineStart, rowBottom - frozenRowOffset, groupLineEnd + frozenRowExtra, rowBottom - frozenRowOffset);
                                    } else if (frozenLineStart < frozenLineEnd)
                                        graphics.DrawLine(frozenRowPen, frozenLineStart, rowBottom - frozenRowOffset, frozenLineEnd + frozenRowExtra, rowBottom - frozenRowOffset);
                                } else if (isGroup) {
                                    if (hasGroupLine) {
                                        if (groupLineStart < groupLineEnd)
                                            graphics.DrawLine(groupPen, groupLineStart, rowBottom - groupOffset, groupLineEnd + groupExtra, rowBottom - groupOffset);
                                    } else
                                        frozenLineDrawn = false;
                                } else if (hasHorzLines) {
                                    if (frozenLineStart < frozenLineEnd)
                                        graphics.DrawLine(horzPen, frozenLineStart, rowBottom - horzOffset, frozenLineEnd + horzExtra, rowBottom - horzOffset);
                                } else
                                    frozenLineDrawn = false;
                                if (frozenLineDrawn) {
                                    if (isGroup == true) {
                                        if (hasBottomLine == true && frozenExtraEnd > frozenExtraStart && (emptyAreaLines & EmptyAreaLineFlags.Horizontal) > 0)
                                            graphics.DrawLine(bottomPen, frozenExtraStart, rowBottom - bottomOffset, frozenExtraEnd + bottomExtra, rowBottom - bottomOffset);
                                    }
                                }
                            }
                        }
                        // Row header state: over the glyph area it is Hot only when the hit info
                        // reports the pointer on the glyph. Over the header itself a press shows
                        // as Hot. Otherwise it is Normal.
                        iGControlState headerState;
                        if (!mouseData.IsEmpty) {
                            if (mouseData.areaType == EvteRio.Windows.iGridLib.ElementState.RowHdrGlyph && mouseData.rowOrLevel == row) {
                                if (((RowHeaderHitInfo) mouseData.operationState).IsOverGlyph == true)
                                    headerState = iGControlState.Hot;
                                else
                                    headerState = iGControlState.Normal;
                            } else if (mouseData.areaType == EvteRio.Windows.iGridLib.ElementState.RowHdr && mouseData.rowOrLevel == row) {
                                if (mouseData.controlState == iGControlState.Pressed)
                                    headerState = iGControlState.Hot;
                                else
                                    headerState = mouseData.controlState;
                            } else
                                headerState = iGControlState.Normal;
                        } else
                            headerState = iGControlState.Normal;
                        // The header cell is drawn last, under the rows-level clip, at the row's
                        // full height.
                        rowHeader.DrawCell(graphics, rowHeaderX, rowTop, rowInfo.Height, row, headerState, this.GetRowHdrGlyph(row), this.GetRowHdrBackColor(row), rowSelected, rightToLeft);
                    }
                    // Parity flips for every visited row, painted or not, so stripes follow row
                    // positions rather than the invalid area.
                    oddRow = (oddRow == false);
                    rowTop = rowBottom;
                    // Stop once the next row would start below the cell area.
                    if (rowTop > cellsBottom)
                        break;
                }
            }
            // The caller's clip is restored before the empty area, which sets its own clip.
            hdc = graphics.GetHdc();
            if (hadSavedRgn == true)
                EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, savedRgn);
            else
                EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, System.IntPtr.Zero);
            graphics.ReleaseHdc(hdc);
            graphics.Clip = oldClip;
            // The Vertical flag of emptyAreaLines draws vertical column lines below the last row,
            // but only when space remains.
            if (hasEmptyVertLines == true && (emptyAreaLines & EmptyAreaLineFlags.Vertical) > 0 && rowTop < cellsBottom) {
                // Empty-area lines start after the full indent reserved for maxLevel levels.
                // bottomStart marks the start of the frozen span of imaginary row lines.
                int bottomStart;
                if (rightToLeft) {
                    cellX = cellsRight + 1 - maxLevel * levelIndentWidth;
                    bottomStart = cellsRight + 1;
                } else {
                    cellX = cellsLeft + maxLevel * levelIndentWidth;
                    bottomStart = cellsLeft;
                }
                // From here cellsBottom is an exclusive edge, one past the last pixel row.
                cellsBottom++;
                int bottomEnd;
                // Columns are walked in display order. At frozenColumnCount, the imaginary row
                // lines of the frozen span are drawn, then the clip narrows to the scrolled
                // columns and the position goes through ApplyScrollOffset, as in the row loop.
                for (int order = 0; order < ColCount; order += 1) {
                    if (order == frozenColumnCount) {
                        if (rightToLeft) {
                            bottomEnd = bottomStart;
                            bottomStart = cellX;
                        } else
                            bottomEnd = cellX;
                        if (hasBottomLine == true && bottomEnd > bottomStart) {
                            // Imaginary row lines are drawn every rowPattern.Height below the last
                            // row until the pen would pass the bottom. Example: rowTop 100, height
                            // 20, cellsBottom 150 and pen width 1 give lines at 120 and 140; 160
                            // stops the loop.
                            int lineY = rowTop + rowPattern.Height;
                            while (lineY - bottomLinePen.Width <= cellsBottom) {
                                graphics.DrawLine(bottomPen, bottomStart, lineY - bottomOffset, bottomEnd + bottomExtra, lineY - bottomOffset);
                                lineY += rowPattern.Height;
                            }
                        }
                        this.SetClipRect(graphics, cellX, cellsLeft, cellsTop, cellsWidth, cellsHeight, rightToLeft);
                        cellX = this.ApplyScrollOffset(cellX, rightToLeft);
                        bottomStart = cellX;
                    }
                    int colIndex = ColIndexesByOrder[order];
                    EvteRio.Windows.iGridLib.ColumnInfo emptyColInfo = columns[colIndex];

                    if (!this.IsColumnShown(emptyColInfo.Visible, emptyColInfo.IgnoreGrouping, colIndex))
                        continue;
                    if (rightToLeft)
                        cellX -= emptyColInfo.Width;
                    else
                        cellX += emptyColInfo.Width;
                    EvteRio.Windows.iGridLib.CellKind emptyKind = this.GetColumnKind(order, treeActive);
                    // A column line is drawn unless the column is Active and not before
                    // maxHeaderCol, and always with the empty-area pen. The last shown column
                    // needs the separator line. The last frozen column accepts either the
                    // first-column line or vertical grid lines. Any other column needs vertical
                    // grid lines.
                    if (emptyKind != EvteRio.Windows.iGridLib.CellKind.Active || this.IsOrderBefore(order, maxHeaderCol) == true) {
                        if (ColIndexesByOrder[order] == lastShownColIndex) {
                            if (hasSepLine == false)
                                continue;
                        }
                        else if ((order != lastFrozenCol || hasFirstColLine == false) && hasVertLines == false)
                            continue;
                        int emptyLineX = cellX;
                        if (rightToLeft)
                            emptyLineX += emptyAreaLinePen.Width;
                        graphics.DrawLine(emptyVertPen, emptyLineX - emptyVertOffset, rowTop, emptyLineX - emptyVertOffset, cellsBottom);
                    }
                }
                // With the Horizontal flag set, the imaginary row lines in the scrolled part reach
                // the edge of the cell area instead of ending at the last column.
                if (hasBottomLine == true) {
                    if ((emptyAreaLines & EmptyAreaLineFlags.Horizontal) > 0) {
                        if (rightToLeft) {
                            if (cellsLeft < cellX)
                                cellX = cellsLeft;
                        } else
                            cellX = cellsRight + 1;
                    }
                    // The scrolled span of row lines ends at the last column position, or at the
                    // cell area edge when extended above. Spacing and stop rule match the frozen
                    // span.
                    if (rightToLeft) {
                        bottomEnd = bottomStart;
                        bottomStart = cellX;
                    } else
                        bottomEnd = cellX;
                    if (bottomEnd > bottomStart) {
                        int emptyLineY = rowTop + rowPattern.Height;
                        while (emptyLineY - bottomLinePen.Width <= cellsBottom) {
                            graphics.DrawLine(bottomPen, bottomStart, emptyLineY - bottomOffset, bottomEnd + bottomExtra, emptyLineY - bottomOffset);
                            emptyLineY += rowPattern.Height;
                        }
                    }
                }
                // Blank header cells, with row index -1, fill the header strip below the last row.
                int headerY = rowTop;
                while (headerY <= cellsBottom) {
                    rowHeader.DrawCell(graphics, rowHeaderX, headerY, rowPattern.Height, -1, iGControlState.Normal, iGRowHdrGlyph.None, System.Drawing.SystemColors.Control, false, rightToLeft);
                    headerY += rowPattern.Height;
                }
            }
            // Final restore of the caller's clip, after which the native regions are deleted.
            hdc = graphics.GetHdc();
            if (hadSavedRgn == true)
                EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, savedRgn);
            else
                EvteRio.Windows.iGridLib.NativeGdi.SelectClipRgn(hdc, System.IntPtr.Zero);
            graphics.ReleaseHdc(hdc);
            EvteRio.Windows.iGridLib.NativeGdi.DeleteObject(savedRgn);
            EvteRio.Windows.iGridLib.NativeGdi.DeleteObject(rowsRgn);
            graphics.Clip = oldClip;
            // The pens from GetLinePen, the drag brush and any level brushes still held are
            // disposed.
            if (vertPen != null)
                vertPen.Dispose();
            if (horzPen != null)
                horzPen.Dispose();
            if (groupPen != null)
                groupPen.Dispose();
            if (sepPen != null)
                sepPen.Dispose();
            if (focusPen != null)
                focusPen.Dispose();
            if (selectionBrush != null)
                selectionBrush.Dispose();
            if (firstColPen != null)
                firstColPen.Dispose();
            if (frozenRowPen != null)
                frozenRowPen.Dispose();
            if (bottomPen != null)
                bottomPen.Dispose();
            if (emptyVertPen != null)
                emptyVertPen.Dispose();
            for (int k = levelBrushes.Length - 1; k >= 0; k -= 1) {
                if (levelBrushes[k] != null)
                    levelBrushes[k].Dispose();
            }
        }
    }
}
