using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

#pragma warning disable 773,618,649,169

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : System.Windows.Forms.Control, ISupportInitialize
    {
        #region Rows, cells and columns

		/// <summary>
		/// Inserts count copies of row at rowIndex and returns the index actually used, or -1 when
		/// count is 0. rowIndex may equal rowCount to append. The index used differs from rowIndex
		/// only when autoPlace is set and the grid is in stay-sorted mode.
		/// </summary>
		internal int InsertRows(int rowIndex, int count, RowInfo row, bool autoPlace)
		{
            EndEditing();
            ResetMouseState();
            // Rows cannot exist until there is at least one column, since every row gets one
            // cell per column.
            if(ColCount==0)
            {
                throw new Exception("Cannot add rows to grid without columns");
            }
			if(rowIndex<0 || rowIndex>rowCount || count<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(count==0)
			{
				return -1;
			}
            ValidateRowHeightAndLevel(row.Height, row.Level);
            // Keys are checked only while rowKeyIndex is active. A keyed insert must then be a
            // single row whose key is not already present.
            if(row.Key!=null && rowKeyIndex.IsActive())
            {
                if(count>1 || rowKeyIndex.IndexOf(row.Key, rowCount)>=0)
                {
                    throw new ArgumentException("Key already exists");
                }
            }
            // With autoPlace the tree state is computed here from the neighbouring rows, after any
            // sorted repositioning, so it matches the final index.
            if(autoPlace)
            {
                if(staySorted)
                {
                    rowIndex = GetSortedInsertIndex(row.Type, row.Style, rowIndex);
                }
                row.TreeVisible=IsTreeBranchVisible(rowIndex, row.Level);
                row.TreeStateSet=true;
            }
            // Both group row types count together in groupRowCount. They are rejected in
            // stay-sorted mode and when the tree column is not first.
            if(row.Type==iGRowType.AutoGroupRow || row.Type==iGRowType.ManualGroupRow)
            {
                if(staySorted)
                {
                    throw new ArgumentException("Cannot create group rows in stay sorted mode");
                }
                if(IsTreeColNotFirst())
                {
                    throw new InvalidOperationException("Cannot create group rows when the tree column is different from the first");
                }
                groupRowCount+=count;
            }
			PrepareRowsInsert(rowIndex, count);
			if(!row.Sortable)
				unsortableRowCount+=count;
			
            // The scroll bar need is captured before the change. Columns are auto-fitted after the
            // insert only if that need flips.
            int border=0;
            int rowsAreaHeight=0;
            bool scrollBarNeeded=false;
            if(autoFitColumns)
            {
                border=GetBorderWidth();
                rowsAreaHeight=GetRowsAreaHeight();
                scrollBarNeeded = IsScrollBarNeeded(rowsAreaHeight, border);
            }
            
            ResetKeyRange(rowIndex, count);

            // Opens a gap of count slots at rowIndex. Each slot maps a row index to a block and an
            // offset inside that block.
            rowSlots = (RowSlot[])ArrayResizer.InsertRange(rowSlots, typeof(RowSlot), rowIndex, count, rowCount, false);
            int remaining = count;
            RowSlot slot;
            int slotIndex = rowIndex;
            // Slots freed by RemoveRows are reused first. Their block rows are still allocated, so
            // only their cells and row data are reset.
            while(pendingRows.Count>0 && remaining>0)
            {
                slot=(RowSlot)pendingRows.Pop();
                rowSlots[slotIndex] = slot;
                GridRow block = rowBlocks[slot.Block];
                block.ResetCells(slot.Offset, defaultCells);
                block.SetRow(slot.Offset, row);
                slotIndex++;
                remaining--;
            }

            // Number of new blocks needed: the rows still left, minus the free room in the last
            // block, rounded up to whole blocks. With blockSize 100, 70 rows in the last block and
            // 50 left, 50-30=20 gives 1 block. With 25 left, 25-30<0 gives 0 blocks.
            int newBlocks = remaining;
			if(blockCount>0)
				newBlocks-=blockSize-rowBlocks[blockCount-1].Count;
			if(newBlocks<0)
				newBlocks=0;
			else
				newBlocks=(newBlocks-1)/blockSize+1;

            // The block table at least doubles, and grows further if one doubling is not enough.
            if(newBlocks+blockCount>rowBlocks.Length)
            {
                int newLength=2 * rowBlocks.Length;
                if(newLength<newBlocks+blockCount)
                    newLength=newBlocks+blockCount;
                GridRow[] newTables = new GridRow[newLength];
                if(blockCount>0)
                    Array.Copy(rowBlocks, 0, newTables, 0, blockCount);
                rowBlocks=newTables;
            }
                        
            // New blocks are created from the top down. This leaves blockIndex at the old last
            // block, whose spare room is filled first.
            int blockIndex=blockCount+newBlocks-1;
            while(blockIndex>=blockCount)
			{
				rowBlocks[blockIndex] = new GridRow(blockSize, ColCount);
                blockIndex--;
			}				
			blockCount+=newBlocks;
            // No blocks existed before, so filling starts at block 0.
            if(blockIndex<0)
                blockIndex=0;

			// Each block takes at most its free room. Full blocks are skipped, and new slots get
			// consecutive offsets within a block.
			while (remaining>0)
			{
				GridRow block=rowBlocks[blockIndex];
				int room=blockSize-block.Count;
				if (room>remaining)
					room=remaining;
                if (room> 0)
                {
                    int offset = block.AddRows(room, defaultCells, row);
                    int i = 0;
                    while (i < room)
                    {
                        rowSlots[slotIndex] = new RowSlot(blockIndex, offset);
                        offset++;
                        slotIndex++;
                        i++;
                    }
                    remaining -= room;
                }
                blockIndex++;
			}

			// rowCount must already include the new rows before rowKeyIndex.AddKey runs, since that
			// call is given the new total.
			rowCount+=count;
									
			if(!string.IsNullOrEmpty(row.Key))
			{
				string key = row.Key;
				// blockIndex is reused here to walk the inserted rows from last to first.
				blockIndex=rowIndex + count - 1;				
				while(blockIndex>=rowIndex)
				{
					rowKeyIndex.AddKey(blockIndex, key, null, rowCount, cDefaultPageCapacity, false);
					blockIndex--;
				}
			}

			// Only rows that are both visible and tree-visible count toward totalRowHeight. For
			// example, 3 rows of height 20 add 60.
			bool shown = AndFlags(row.Visible, row.TreeVisible);
			if(shown)
			{
				totalRowHeight+=count*row.Height;
				visibleRowTotal+=count;
			}
			// Inserting after the focused row, or when nothing is focused (-1), moves focus to the
			// last inserted row, but only if it is visible. Inserting at or before the focused row
			// shifts focus down by count so it stays on the same row.
			if(rowIndex>focusedRow)
			{
				if(shown)
					focusedRow=rowIndex + count - 1;
			}
			else
				focusedRow+=count;

            if(selectedCells!=null)
            {
                selectedCells.OnRowsInserted(rowIndex, count);
            }
            if(selectedRows!=null)
            {
                selectedRows.OnRowsInserted(rowIndex, count);
            }
            // Cleared because row positions have shifted.
            cachedIndex=-1;

            NotifyRowsInserted(rowIndex, count);
            if(autoFitColumns)
            {
                if(scrollBarNeeded!=IsScrollBarNeeded(rowsAreaHeight, border))
                    AutoResizeColumns(0, 0, false, true);
            }
            // The event is raised only after counts, slots and keys are consistent.
            OnRowsAdded(new iGRowsAddedEventArgs(rowIndex, count));
            if (isVisualReady)
            {
                // Inserting at or before the pivot row pushes content down. The scroll range grows
                // by the height that entered the scrollable area, so the view stays on the same
                // rows.
                if (pivotRowIndex>=rowIndex && HasScrollableRows())
                {
                    int pushedOut, scrollableAdded;
                    // scrollableAdded counts inserted rows landing past the frozen area. pushedOut
                    // counts formerly frozen rows pushed out of it. With FrozenRowCount 2 and 3 rows
                    // inserted at 1, scrollableAdded=2 and pushedOut=1, namely the old row 1, now at
                    // index 4.
                    if(rowIndex < FrozenRowCount)
                    {
                        scrollableAdded=rowIndex + count - FrozenRowCount;
                        if(scrollableAdded<0)
                            scrollableAdded=0;
                        pushedOut=FrozenRowCount - rowIndex;
                        if(count<pushedOut)
                            pushedOut=count;
                    }
                    else
                    {
                        scrollableAdded=count;
                        pushedOut=0;
                    }
                    pivotRowIndex+=count;

                    int addedHeight=0;
                    if(AndFlags(row.Visible, row.TreeVisible))
                    {
                        parityCount+=count;
                        addedHeight+=scrollableAdded*row.Height;
                    }
                    if(pushedOut>0)
                    {
                        int firstPushed=rowIndex + count;
                        if(firstPushed<FrozenRowCount)
                            firstPushed=FrozenRowCount;
                        for(int i=firstPushed + pushedOut - 1; i>=firstPushed; i--)
                        {
                            slot=rowSlots[i];
                            RowInfo info = rowBlocks[slot.Block].GetRow(slot.Offset);
                            if(AndFlags(info.Visible, info.TreeVisible))
                                addedHeight+=info.Height;
                        }
                    }
                    if(addedHeight>0)
                        GrowScrollRange(VerticalScrollBar.GetScrollPosition()-scrollOffset+addedHeight);
                }
			    UpdateScrollBars();
                Invalidate();
            }
			return rowIndex;
		}
        
		/// <summary>
		/// Removes count rows starting at rowIndex. A zero count returns before any validation, so
		/// an invalid index does not throw in that case.
		/// </summary>
		internal void RemoveRows(int rowIndex, int count)
		{
            if (count == 0)
            {
                return;
            }
            EndEditing();
            ResetMouseState();
            bool scrollBarNeeded=false;
            int border=0;
            int rowsAreaHeight=0;
            // The scroll bar need is captured before removal, for the same comparison as in
            // InsertRows.
            if(autoFitColumns)
            {
                border=GetBorderWidth();
                rowsAreaHeight=GetRowsAreaHeight();
                scrollBarNeeded = IsScrollBarNeeded(rowsAreaHeight, border);
            }

			ValidateRowRange(rowIndex, count);
            PrepareRowsRemoval(rowIndex, count);
			
			ShiftKeys(rowIndex, count);
			
			RowSlot slot;
            RowInfo info;
			// scrollRange starts at the current scroll position and is reduced by every height
			// leaving the scrollable area above the pivot. It becomes the new scroll range.
			int scrollRange=VerticalScrollBar.GetScrollPosition()-scrollOffset, removedHeight=0, removedShown=0, parityShift=0, pivotShift=0;
			int nextRow=rowIndex + count;
			if(nextRow<FrozenRowCount)
				nextRow=FrozenRowCount;
			// Walks from last to first, so InsertRows pops the lowest removed index's slot first.
			// The block rows stay allocated for that reuse.
			for(int i=rowIndex + count - 1; i>=rowIndex; i--)
			{
			    slot=rowSlots[i];
			    pendingRows.Push(slot);
				info=rowBlocks[slot.Block].GetRow(slot.Offset);
				if(info.Type==iGRowType.AutoGroupRow || info.Type==iGRowType.ManualGroupRow)
				{
					groupRowCount--;
				}
				if(!info.Sortable)
					unsortableRowCount--;
			    if(AndFlags(info.Visible, info.TreeVisible))
				{
					removedHeight+=info.Height;
					removedShown++;
					// Rows before the pivot shift it up. Only visible ones change parityCount, and
					// only scrollable ones change the scroll position.
					if(i<pivotRowIndex)
					{
						parityShift++;
						pivotShift++;
						if(i>=FrozenRowCount)
							scrollRange-=info.Height;
					}
				}
				else if(i<=pivotRowIndex)
				{
					pivotShift++;
				}
				// Each removed frozen row pulls the next row after the removed range into the
				// frozen area, so its height leaves the scrollable part. With FrozenRowCount 2,
				// removing row 0 makes row 2 frozen.
				if(HasScrollableRows() && i<FrozenRowCount && nextRow<rowCount)
				{
					slot=rowSlots[nextRow++];
					info=rowBlocks[slot.Block].GetRow(slot.Offset);
					if(AndFlags(info.Visible, info.TreeVisible))
					{
						scrollRange-=info.Height;
					}
				}
			}
			totalRowHeight-=removedHeight;
			visibleRowTotal-=removedShown;

			// Closes the gap by moving the slots after the removed range down.
			int tailCount = rowCount - count - rowIndex;
			if(tailCount>0)
				Array.Copy(rowSlots, rowIndex + count, rowSlots, rowIndex, tailCount);			
		    rowCount-=count;
            
			// A focused row inside the removed range moves to the nearest visible row before
			// rowIndex.
			if(focusedRow>=rowIndex && focusedRow<rowIndex+count)
                focusedRow=FindVisibleRowAtOrBefore(rowIndex - 1);
			else if(focusedRow>rowIndex)
				focusedRow-=count;

            if(selectedCells!=null)
            {
                selectedCells.OnRowsRemoved(rowIndex, count);
            }
            if(selectedRows!=null)
            {
                selectedRows.OnRowsRemoved(rowIndex, count);
            }
            cachedIndex=-1;

            NotifyRowsRemoved(rowIndex, count);
            if(autoFitColumns)
            {
                if(scrollBarNeeded!=IsScrollBarNeeded(rowsAreaHeight, border))
                    AutoResizeColumns(0, 0, false, true);
            }
            OnRowsRemoved(new iGRowsRemovedEventArgs(rowIndex, count));
            if(isVisualReady)
            {
                if(rowIndex<=pivotRowIndex && HasScrollableRows())
                {
			        pivotRowIndex-=pivotShift;
			        parityCount-=parityShift;
				
				    // The scroll range is adjusted only while scrollable rows remain. A pivot that
				    // has fallen into the frozen area is reset first.
				    if(rowCount>FrozenRowCount)
				    {
				        if(pivotRowIndex<FrozenRowCount)
						    ResetPivotRow();
					    ShrinkScrollRange(scrollRange);
    				}
                }
                UpdateScrollBars();
                Invalidate();
            }
		}
        
        /// <summary>
        /// Drops every row but keeps rowBlocks at its current length. pendingRows is cleared
        /// too, since its slots refer to the dropped blocks.
        /// </summary>
        internal void ClearRows()
        {
            EndEditing();
            
            ResetCurrentCell();
            ResetMouseState();
            groupRowCount=0;
			unsortableRowCount=0;
			bool scrollBarNeeded=false;
            // This must be read before rowCount is zeroed. With no rows left, widths are
            // recomputed only if a scroll bar was needed before.
            if(autoFitColumns)
            {
                scrollBarNeeded=IsScrollBarNeeded(GetRowsAreaHeight(), GetBorderWidth());
            }
			rowCount=0;
			int i=0;
			for(; i<blockCount; i++)
				rowBlocks[i]=null;
			blockCount=0;
			pendingRows.Clear();
			totalRowHeight=0;
			visibleRowTotal=0;
			focusedRow=-1;

            if(selectedCells!=null)
            {
                selectedCells.OnRowsCleared();
            }
            if(selectedRows!=null)
            {
                selectedRows.ClearAllRows();
            }
            NotifyRowsCleared();
            if (scrollBarNeeded)
						UpdateColumnAutoWidths(false, true);
            if (isVisualReady)
            {
                UpdateScrollBars();
			    Invalidate();
            }
        }

        internal RowInfo GetRow(int rowIndex)
        {
            ValidateRowIndex(rowIndex);
            return GetRowData(rowIndex);
        }

        /// <summary>
        /// No bounds check. Callers must validate rowIndex first, as GetRow does.
        /// </summary>
        internal RowInfo GetRowData(int rowIndex)
        {
            RowSlot slot=rowSlots[rowIndex];
            return rowBlocks[slot.Block].GetRow(slot.Offset);
        }

		/// <summary>
		/// Height 0 is allowed. An unchanged height returns with no notification. redraw controls
		/// whether the grid is repainted.
		/// </summary>
		internal void SetRowHeight(int rowIndex, int height, bool redraw)
		{
			ValidateRowIndex(rowIndex);
			ValidateHeight(height);
            RowSlot slot=rowSlots[rowIndex];
			GridRow block=rowBlocks[slot.Block];
            RowInfo info = block.GetRow(slot.Offset);
			if(info.Height==height)
				return;
            
			int border=0, rowsAreaHeight=0;
            bool scrollBarNeeded=false;
            if(autoFitColumns)
            {
                border=GetBorderWidth();
                rowsAreaHeight=GetRowsAreaHeight();
                scrollBarNeeded = IsScrollBarNeeded(rowsAreaHeight, border);
            }
			int oldHeight=info.Height;
			info.Height=height;
			block.SetRow(slot.Offset, info);
			// A hidden row's height is stored but changes no totals or scroll state.
			if(AndFlags(info.Visible, info.TreeVisible))
			{
				bool scrollChanged = AdjustRowHeight(height - oldHeight, rowIndex, true);
                if(autoFitColumns)
                {
                    if(scrollBarNeeded!=IsScrollBarNeeded(rowsAreaHeight, border))
                        AutoResizeColumns(0, 0, false, true);
                }
                if(scrollChanged)
                    UpdateScrollBars();
				if(redraw && isVisualReady)
					Invalidate();
			}
		}
		
		internal void SetRowType(int rowIndex, iGRowType type)
		{
			ValidateRowIndex(rowIndex);
            RowSlot slot=rowSlots[rowIndex];
			iGRowType oldType=rowBlocks[slot.Block].GetRow(slot.Offset).Type;
			if(oldType==type)
				return;
		    
            // Switching between the two group types leaves groupRowCount unchanged. The group
            // restrictions apply only when a non-group row becomes a group row.
            if (oldType!=iGRowType.AutoGroupRow && oldType!=iGRowType.ManualGroupRow)
			{
				if(type==iGRowType.AutoGroupRow || type==iGRowType.ManualGroupRow)
				{
					if(staySorted)
					{
						throw new ArgumentException("Cannot create group rows in stay sorted mode");
					}
					if(IsTreeColNotFirst())
					{
                        throw new InvalidOperationException("Cannot create group rows when the tree column is different from the first");
					}
					groupRowCount++;
				}
			}
			else if (type!=iGRowType.AutoGroupRow && type!=iGRowType.ManualGroupRow)
			{
				groupRowCount--;
			}
			rowBlocks[slot.Block].SetRowType(slot.Offset, type);
			if(isVisualReady)
				Invalidate();
		}
		
		internal void SetRowData(int rowIndex, RowInfo info)
        {
			ValidateRowIndex(rowIndex);
            RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetRow(slot.Offset, info);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// wasShown and isShown are the old and new effective visibility, oldHeight and newHeight
		/// the old and new heights. updateTotals decides whether totalRowHeight and visibleRowTotal
		/// are updated. Returns true when the scroll bars need updating, which only happens once
		/// isVisualReady is set.
		/// </summary>
		internal bool UpdateRowVisibility(int rowIndex, bool wasShown, bool isShown, int oldHeight, int newHeight, bool updateTotals)
		{
			if(isShown)
			{
				if(wasShown)
				{
					int delta = newHeight - oldHeight;
					if(delta!=0 && AdjustRowHeight(delta, rowIndex, updateTotals))
						return true;
				}
				else
				{
					if(updateTotals)
					{
						totalRowHeight+=newHeight;
						visibleRowTotal++;
					}
					// Showing a row after the focused one, or with nothing focused, moves focus to
					// it.
					if(rowIndex>focusedRow)
						focusedRow=rowIndex;
					  
					if(isVisualReady)
					{
						// Only rows above the pivot shift the view. The scroll range changes only
						// for scrollable rows, but parityCount changes for frozen ones as well.
						if(rowIndex<pivotRowIndex)
						{
							if(rowIndex>=FrozenRowCount)
								GrowScrollRange(VerticalScrollBar.GetScrollPosition() - scrollOffset + newHeight);
							if(updateTotals)
								parityCount++;
						}
						return true;
					}
				}
			}
			else if(wasShown)
			{
				if(updateTotals)
				{
					totalRowHeight-=oldHeight;
					visibleRowTotal--;
				}
				// Hiding the focused row moves focus to the nearest visible row before it.
				if(rowIndex==focusedRow)
					focusedRow=FindVisibleRowAtOrBefore(rowIndex - 1);

				if(isVisualReady)
				{
					if(rowIndex<pivotRowIndex)
					{
						if(rowIndex>=FrozenRowCount)
							ShrinkScrollRange(VerticalScrollBar.GetScrollPosition() - scrollOffset - oldHeight);
						if(updateTotals)
							parityCount--;
					}
					return true;
				}
			}
			return false;
		}

		internal void ReplaceRow(int rowIndex, RowInfo info, bool keepTreeState)
        {
			ValidateRowIndex(rowIndex);
			ValidateRowHeightAndLevel(info.Height, info.Level);

            RowSlot slot=rowSlots[rowIndex];
			GridRow block=rowBlocks[slot.Block];

            RowInfo oldInfo = block.GetRow(slot.Offset);

			// A row turns into a group row only where group rows can be made.
			if (oldInfo.Type != iGRowType.AutoGroupRow && oldInfo.Type!=iGRowType.ManualGroupRow && (info.Type==iGRowType.AutoGroupRow || info.Type==iGRowType.ManualGroupRow))
			{
				if(staySorted)
				{
					throw new ArgumentException("Cannot create group rows in stay sorted mode");
				}
				if(IsTreeColNotFirst())
				{
					throw new InvalidOperationException("Cannot create group rows when the tree column is different from the first");
				}
			}
			// The key index is updated after the group-row checks and before the counts change, so
			// a refused row or a key that another row has leaves the grid as it was.
			rowKeyIndex.ChangeKey(rowIndex, info.Key, oldInfo.Key, rowCount, cDefaultPageCapacity, true);
				
			if (oldInfo.Type != iGRowType.AutoGroupRow && oldInfo.Type!=iGRowType.ManualGroupRow)
			{
				if(info.Type==iGRowType.AutoGroupRow || info.Type==iGRowType.ManualGroupRow)
				{
					groupRowCount++;
				}
			}
			else if (info.Type!=iGRowType.AutoGroupRow && info.Type!=iGRowType.ManualGroupRow)
			{
				groupRowCount--;
			}
			if(oldInfo.Sortable!=info.Sortable)
			{
				if(info.Sortable)
					unsortableRowCount--;
				else
					unsortableRowCount++;
			}
			if(keepTreeState)
			{
				info.TreeVisible=oldInfo.TreeVisible;
				info.TreeStateSet=oldInfo.TreeStateSet;
			}
			// The replacement always keeps the old tree visibility. Only TreeStateSet depends on
			// keepTreeState.
			info.TreeVisible=oldInfo.TreeVisible;
			block.SetRow(slot.Offset, info);
            int rowsAreaHeight=0, border=0;
            bool scrollBarNeeded=false;
            if(autoFitColumns)
            {
                border=GetBorderWidth();
                rowsAreaHeight=GetRowsAreaHeight();
                scrollBarNeeded = IsScrollBarNeeded(rowsAreaHeight, border);
            }
			bool scrollChanged = UpdateRowVisibility(rowIndex, AndFlags(oldInfo.Visible, oldInfo.TreeVisible), AndFlags(info.Visible, info.TreeVisible), oldInfo.Height, info.Height, true);
            if(autoFitColumns)
            {
                if(scrollBarNeeded!=IsScrollBarNeeded(rowsAreaHeight, border))
                    AutoResizeColumns(0, 0, false, true);
            }
			if(scrollChanged)
				UpdateScrollBars();
			if(isVisualReady)
				Invalidate();
		}

		internal void SetRowVisibility(int rowIndex, bool visible)
		{
			ValidateRowIndex(rowIndex);
			ApplyRowVisibility(rowIndex, visible);
		}

		private void ApplyRowVisibility(int rowIndex, bool visible)
		{
			RowSlot slot=rowSlots[rowIndex];
			GridRow block=rowBlocks[slot.Block];
            RowInfo info = block.GetRow(slot.Offset);
			if(info.Visible==visible)
				return;
			info.Visible=visible;
			block.SetRow(slot.Offset, info);
            int border=0;
            int rowsAreaHeight=0;
            bool scrollBarNeeded=false;

            if(autoFitColumns)
            {
                border=GetBorderWidth();
                rowsAreaHeight=GetRowsAreaHeight();
                scrollBarNeeded=IsScrollBarNeeded(rowsAreaHeight, border);
            }

            // Old and new heights are the same here, so only the show or hide branch of
            // UpdateRowVisibility can apply.
            bool scrollChanged=UpdateRowVisibility(rowIndex, AndFlags(!visible, info.TreeVisible), AndFlags(visible, info.TreeVisible), info.Height, info.Height, true);
            if(autoFitColumns && scrollBarNeeded!=IsScrollBarNeeded(rowsAreaHeight, border))
                AutoResizeColumns(0, 0, false, true);
			if(isVisualReady)
			{
				if(scrollChanged)
					UpdateScrollBars();
				Invalidate();
			}			
		}

		internal void ValidateRowIndex(int rowIndex)
		{
			if(rowIndex<0 || rowIndex>=rowCount)
			{
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// delta is the height change of the row at rowIndex, and updateTotal decides whether it is
		/// added to totalRowHeight. For a scrollable row above the pivot, scrollOffset absorbs the
		/// delta so the rows in view do not jump. Returns isVisualReady.
		/// </summary>
		private bool AdjustRowHeight(int delta, int rowIndex, bool updateTotal)
		{
			if(updateTotal)
			{
				totalRowHeight+=delta;
			}
			if(isVisualReady)
			{
				if(rowIndex<=pivotRowIndex && rowIndex>=FrozenRowCount)
				{
					if(rowIndex<pivotRowIndex)
						scrollOffset-=delta;
					if(delta>0)
						GrowScrollRange(VerticalScrollBar.GetScrollPosition() - scrollOffset);
					else
						ShrinkScrollRange(VerticalScrollBar.GetScrollPosition() - scrollOffset);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Negative values throw ArgumentOutOfRangeException, and a range past the end throws
		/// ArgumentException. With rowCount 10, (8, 2) passes and (8, 3) fails.
		/// </summary>
		private void ValidateRowRange(int rowIndex, int count)
		{
			if(count<0 || rowIndex<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(rowIndex+count>rowCount)
			{
				throw new ArgumentException("Invalid row index or count");
			}
		}
		
        internal static void ValidateHeight(int height)
		{
			if(height<0)
			{
				throw new ArgumentException("Height cannot be less than zero");
			}
		}

		internal static void ValidateRowHeightAndLevel(int height, int level)
		{
		    ValidateHeight(height);
			ValidateLevel(level);
		}

		internal static void ValidateLevel(int level)
		{
			if(level<0)
			{
				throw new ArgumentOutOfRangeException("Level cannot be less than zero");
			}
		}

		internal void SetRowLevel(int rowIndex, int level)
		{
			ValidateRowIndex(rowIndex);
			ValidateLevel(level);
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetLevel(slot.Offset, level);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Sortable rows are left out of unsortableRowCount. The early return keeps the counter from
		/// drifting on repeated calls.
		/// </summary>
		internal void SetRowSortable(int rowIndex, bool sortable)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=rowSlots[rowIndex];
			if(rowBlocks[slot.Block].GetRow(slot.Offset).Sortable==sortable)
				return;
			if(sortable)
				unsortableRowCount--;
			else
				unsortableRowCount++;
			rowBlocks[slot.Block].SetSortable(slot.Offset, sortable);
		}

		internal void SetRowSelectable(int rowIndex, bool selectable)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=rowSlots[rowIndex];
			if(rowBlocks[slot.Block].GetRow(slot.Offset).Selectable==selectable)
				return;
			rowBlocks[slot.Block].SetSelectable(slot.Offset, selectable);
		}

		internal void SetRowTreeButton(int rowIndex, iGTreeButtonState state)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetTreeButton(slot.Offset, state);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// No index validation here or in SetRowExpandedFlag.
		/// </summary>
		internal void SetRowSlotState(int rowIndex, int state, bool value)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetSlotState(slot.Offset, state, value);
		}

		internal void SetRowExpandedFlag(int rowIndex, bool expanded)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetExpandedFlag(slot.Offset, expanded);
		}

		internal void SetRowStyle(int rowIndex, iGCellStyle style)
		{
            ValidateRowIndex(rowIndex);
            ApplyRowStyle(rowIndex, style);
		}
		
        internal void ApplyRowStyle(int rowIndex, iGCellStyle style)
		{			
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetStyle(slot.Offset, style);
			if(isVisualReady)
				Invalidate();
		}
        
        /// <summary>
        /// No validation. EnsureCell is the checked variant. SetCell, SetCellValue, SetCellImageIndex
        /// and SetCellStyle likewise do not validate.
        /// </summary>
        internal Cell GetCell(int rowIndex, int colIndex)
		{
			RowSlot slot=rowSlots[rowIndex];
			return rowBlocks[slot.Block].GetCell(slot.Offset, colIndex);
		}

		internal Cell EnsureCell(int rowIndex, int colIndex)
		{
			ValidateCell(rowIndex, colIndex);
			return GetCell(rowIndex, colIndex);
		}

		internal void SetCell(int rowIndex, int colIndex, Cell cell)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCell(slot.Offset, colIndex, cell);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Builds the row's cells with the one at colIndex replaced by cell (no replacement when
		/// colIndex &lt; 0), finds where that row now sorts, moves it there, and returns the new
		/// index through rowIndex.
		/// </summary>
		internal void ReplaceCell(ref int rowIndex, int colIndex, Cell cell, iGCellStyle rowStyle)
		{
			Cell[] cells = new Cell[ColCount];
			SetCellPatterns(rowIndex, cells);
			if(colIndex>=0)
				cells[colIndex]=cell;
            int targetIndex = GetMoveTargetIndex(rowIndex, 1, FindSortedRowPosition(GetRowData(rowIndex).Type, rowStyle, cells, rowIndex, FrozenRowCount, autoFitCells));
			ShiftRows(rowIndex, 1, targetIndex, true);
			rowIndex = targetIndex;
		}

		internal void SetCellValue(int rowIndex, int colIndex, object value)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCellValue(slot.Offset, colIndex, value);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellAuxValue(int rowIndex, int colIndex, object auxValue)
		{
			ValidateCell(rowIndex, colIndex);
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCellAuxValue(slot.Offset, colIndex, auxValue);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellImageIndex(int rowIndex, int colIndex, int imageIndex)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCellImageIndex(slot.Offset, colIndex, imageIndex);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellStyle(int rowIndex, int colIndex, iGCellStyle style)
		{
			RowSlot slot=rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCellStyle(slot.Offset, colIndex, style);
			if(isVisualReady)
				Invalidate();
		}

		internal void ValidateCell(int rowIndex, int colIndex)
		{
			ValidateRowIndex(rowIndex);
			ValidateColIndex(colIndex);
		}

		private void UpdateAutoHeightOnChange(bool newAutoHeight, bool oldAutoHeight)
		{
			if(autoFitColumns && newAutoHeight!=oldAutoHeight)
				ResetAutoFitCache();
		}

		/// <summary>
		/// If the row is sorted on this value, it is repositioned before the value is stored.
		/// Callers must use the returned index, not the rowIndex they passed.
		/// </summary>
		internal int UpdateCellAuxValue(int rowIndex, int colIndex, object auxValue, bool refresh)
		{
			bool resort = IsSortedBy(rowIndex, colIndex, iGSortType.AuxValue);
			if(!resort)
			{
				if(IsSortedBy(rowIndex, colIndex, iGSortType.DropDownText) && IsDropDownTextSorted(rowIndex, colIndex))
					resort=true;
			}
			if(resort)
			{
				Cell cell = GetCell(rowIndex, colIndex);
				cell.AuxValue=auxValue;
                iGCellStyle rowStyle = GetRowData(rowIndex).Style;
				ReplaceCell(ref rowIndex, colIndex, cell, rowStyle);
			}
			SetCellAuxValue(rowIndex, colIndex, auxValue);
			if(refresh)
				RefreshRow(rowIndex);
			return rowIndex;
		}
        
		/// <summary>
		/// Returns the row's index after the change, as UpdateCellAuxValue and UpdateCellImageIndex do.
		/// </summary>
		internal int SetCellDropDownValue(int rowIndex, int colIndex, object value, bool refresh)
		{
            iGCellStyle cellStyle = GetCell(rowIndex, colIndex).Style;
            iGCellStyle rowStyle = GetRow(rowIndex).Style;
            iGCellStyle colStyle = GetColumn(colIndex).CellStyle;

            IiGDropDownControl dropDownControl = ResolveDropDownControl(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, false);
            // Acts only when a drop-down list applies. The image index is set only when an item
            // was found, while a null item is still stored as the value.
            if(UsesDropDownControl(PickDrawType(cellStyle, rowStyle, colStyle), dropDownControl))
            {
                object item = dropDownControl.GetItemByValue(value, false);
                rowIndex = UpdateCellAuxValue(rowIndex, colIndex, item, refresh);
                if(item!=null)
                {
                    rowIndex = UpdateCellImageIndex(rowIndex, colIndex, dropDownControl.GetItemImageIndex(item), refresh);
                }
            }
            return rowIndex;
		}
        
		internal int UpdateCellValue(int rowIndex, int colIndex, object value, bool refresh, bool updateDropDown)
		{
			ValidateCell(rowIndex, colIndex);
			if(IsSortedBy(rowIndex, colIndex, iGSortType.Value))
			{
				Cell cell = GetCell(rowIndex, colIndex);
				cell.Value=value;
                iGCellStyle rowStyle = GetRowData(rowIndex).Style;
				ReplaceCell(ref rowIndex, colIndex, cell, rowStyle);
			}
			SetCellValue(rowIndex, colIndex, value);
			if(updateDropDown)
				rowIndex = SetCellDropDownValue(rowIndex, colIndex, value, refresh);
			if(refresh)
				RefreshRow(rowIndex);
			return rowIndex;
		}

		internal int UpdateCellImageIndex(int rowIndex, int colIndex, int imageIndex, bool refresh)
		{
			ValidateCell(rowIndex, colIndex);
			if(IsSortedBy(rowIndex, colIndex, iGSortType.ImageIndex))
			{
				Cell cell = GetCell(rowIndex, colIndex);
				cell.ImageIndex=imageIndex;
                iGCellStyle rowStyle = GetRowData(rowIndex).Style;
				ReplaceCell(ref rowIndex, colIndex, cell, rowStyle);
			}
			SetCellImageIndex(rowIndex, colIndex, imageIndex);
			if(refresh)
				RefreshRow(rowIndex);
			return rowIndex;
		}

		internal int UpdateCellStyle(int rowIndex, int colIndex, iGCellStyle style, bool refresh)
		{
			ValidateCell(rowIndex, colIndex);
			if(IsSortedBy(rowIndex, colIndex, iGSortType.Style))
			{
				Cell cell = GetCell(rowIndex, colIndex);
				cell.Style=style;
                iGCellStyle rowStyle = GetRowData(rowIndex).Style;
				ReplaceCell(ref rowIndex, colIndex, cell, rowStyle);
			}
			SetCellStyle(rowIndex, colIndex, style);
			if(refresh)
				RefreshRow(rowIndex);
			return rowIndex;
		}

		internal int UpdateCell(int rowIndex, int colIndex, Cell cell, bool refresh)
		{
			ValidateCell(rowIndex, colIndex);
			if(IsSortedBy(rowIndex, colIndex, iGSortType.Cell))
			{
                iGCellStyle rowStyle = GetRowData(rowIndex).Style;
				ReplaceCell(ref rowIndex, colIndex, cell, rowStyle);
			}
			SetCell(rowIndex, colIndex, cell);
			if(refresh)
				RefreshRow(rowIndex);
			return rowIndex;
		}

		private void ValidateColumn(int colIndex, ColumnInfo col)
		{
			ValidateColumnWidth(col.Width, col.MinWidth, col.MaxWidth);
			if(col.CellStyle==null || col.HeaderStyle==null)
			{
				throw new ArgumentException("Style cannot be null");
			}
		}

		/// <summary>
		/// Moves count order entries from fromOrder to toOrder. For [a,b,c,d,e], moving 1 entry
		/// from 3 to 1 gives [a,d,b,c,e], and from 1 to 3 gives [a,c,d,b,e].
		/// </summary>
		private void MoveColumns(int fromOrder, int toOrder, int count)
		{
			EndEditing();
			int[] moved = new int[count];
			Array.Copy(ColIndexesByOrder, fromOrder, moved, 0, count);
			if(fromOrder>toOrder)
				Array.Copy(ColIndexesByOrder, toOrder, ColIndexesByOrder, toOrder + count, fromOrder - toOrder);
			else
				Array.Copy(ColIndexesByOrder, fromOrder + count, ColIndexesByOrder, fromOrder, toOrder - fromOrder);
			Array.Copy(moved, 0, ColIndexesByOrder, toOrder, count);
			ResetAutoFitCache();
			lastShownColIndex=GetLastShownColIndex();
			if(isVisualReady)
			{
				UpdateScrollBars();
			    Invalidate();
			}
			RaiseColOrderChanged(fromOrder, toOrder, count);
		}
        
		/// <summary>
		/// With allowZero a zero count is accepted. Otherwise the count must be positive. The range
		/// must end within ColCount.
		/// </summary>
		private void ValidateColRange(int start, int count, bool allowZero)
		{
			if(allowZero)
			{
				if(start<0 || start>=ColCount || count<0)
				{
					throw new ArgumentOutOfRangeException();
				}
			}
			else if(start<0 || start>=ColCount || count<=0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(start+count>ColCount)
			{
				throw new ArgumentException("Invalid col index or count");
			}
		}

		internal void MoveColumn(int fromOrder, int toOrder, int count)
		{
			ValidateColRange(fromOrder, count, false);
			ValidateColRange(toOrder, count, false);
			if(count <=0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(fromOrder==toOrder)
				return;
            int firstTarget, lastTarget;
            bool[] flags;
            if(!GetColumnMoveRange(fromOrder, count, out firstTarget, out lastTarget, out flags))
            {
                throw new ArgumentException("Invalid source or destination order");
            }
            // When a move range is reported, the destination must lie within
            // firstTarget..lastTarget.
            if(firstTarget!=-1)
            {
                if(firstTarget>toOrder || lastTarget<toOrder)
                {
                    throw new ArgumentException("Invalid source or destination order");
                }
            }
            if(!CanMoveColumns(fromOrder, toOrder, count, flags))
            {
                throw new ArgumentException("Invalid source or destination order");
            }
			MoveColumns(fromOrder, toOrder, count);
		}

		internal void ValidateColIndex(int colIndex)
		{
			if(colIndex<0 || colIndex>=ColCount)
			{
				throw new ArgumentOutOfRangeException();
			}
		}

		private void RaiseColOrderChanged(int fromOrder, int toOrder, int count)
		{
			OnColOrderChanged(new iGColOrderChangedEventArgs(fromOrder - 1, toOrder - 1, count));
		}
        
		// Occurs when user changes order of the column
        ///<exclude/>
		protected virtual void OnColOrderChanged(iGColOrderChangedEventArgs e)
		{
			if(colOrderChangedHandler!=null)
				colOrderChangedHandler(this, e);
		}
        
		/// <summary>
		/// Wraps to the last column from the first. GetNextColumn wraps the other way. Negative
		/// indexes pass through unchanged.
		/// </summary>
		private int GetPreviousColumn(int order)
		{
			if(order<0)
				return order;
			else if(order==GetFirstColumn())
				return ColCount - 1;
			else
				return order - 1;
		}
		
        ///<exclude/>
        internal int GetNextColumn(int order)
		{
			if(order<0)
				return order;
			else if(order==ColCount - 1)
				return GetFirstColumn();
			else
				return order + 1;
		}

		/// <summary>
		/// Raises order to at least 1, then reports whether it is still below end.
		/// </summary>
		private bool ClampColumnSpan(ref int order, ref int end)
		{
			if(order<1)
				order=1;
			return order<end;
		}

		private bool IsRowHeaderOrder(int order, int ignored)
		{
			if(order<1)
				return true;
			else
				return false;
		}

		private bool IsRowHeaderColumn(int index)
		{
			return index<1;
		}

		/// <summary>
		/// Indexes below 1 are Hidden when the tree column is active, and Disabled otherwise.
		/// Indexes from firstScrollableOrder through the last scrollable column are Active. Everything
		/// else is Frozen.
		/// </summary>
		private CellKind GetColumnKind(int order, bool treeActive)
		{
			if(order<1)
			{
				if(treeActive)
					return CellKind.Hidden;
				else
					return CellKind.Disabled;
			}
			else if(treeActive && order>=firstScrollableOrder && order<=GetLastScrollableColumn())
			{
				return CellKind.Active;
			}
			else
				return CellKind.Frozen;
		}

		private CellKind GetColumnKind(int order)
		{
			return GetColumnKind(order, HasTreeColumnActive());
		}

        ///<exclude/>
        internal bool HasTreeColumnActive()
		{
			return RowMode && isTreeEnabled && ColCount>firstScrollableOrder;
		}

        ///<exclude/>
        internal int GetFirstColumn()
		{
			return 0;
		}

		internal int GetFirstFrozenColumn()
		{
			return 0;
		}

        internal int GetLastFrozenColumn()
		{
			return 0;
		}
        
		internal int GetRowHeaderColumn()
		{
			return 0;
		}

        /// <summary>
        /// With ColCount 10 and trailingColumns 2 this is 7.
        /// </summary>
        private int GetLastScrollableColumn()
		{
			return ColCount - trailingColumns - 1;
		}

        private int GetLastShownScrollableOrder()
		{
			if(lastShownColIndex<=0)
				return 0;
			int lastScrollable=GetLastScrollableColumn();
			int headerOrder=GetColumnOrder(lastShownColIndex);
			if(lastScrollable>headerOrder)
				return headerOrder;
			else
				return lastScrollable;
		}

		/// <summary>
		/// Returns int.MinValue when no column in the scrollable range qualifies.
		/// </summary>
		private int FindFirstShownScrollableOrder()
		{
		    int lastScrollable=GetLastScrollableColumn();
			int order;
			
			for(order=firstScrollableOrder; order<=lastScrollable; order++)
			{
				if(IsColumnShown(ColIndexesByOrder[order]))
					return order;
			}
			return int.MinValue;
		}

		internal bool IsColumnShown(int colIndex)
		{
			return IsColumnShown(columns[colIndex].Visible, columns[colIndex].IgnoreGrouping, colIndex, true);
		}

		internal bool IsColumnShown(bool visible, bool ignoreGrouping, int colIndex)
		{
			return IsColumnShown(visible, ignoreGrouping, colIndex, true);
		}
        
		/// <summary>
		/// Requires a visible column at index 1 or above. Grouping excludes it only when
		/// checkGrouping is set and ignoreGrouping is false.
		/// </summary>
		internal bool IsColumnShown(bool visible, bool ignoreGrouping, int colIndex, bool checkGrouping)
		{
			if(visible)
			{
				if(ignoreGrouping || !checkGrouping || !IsColumnGrouped(colIndex))
				{
					return !IsRowHeaderColumn(colIndex);
				}
			}
			return false;
		}
        
		internal void SetColumnKey(int colIndex, string key, bool checkUnique)
		{
			ValidateColIndex(colIndex);
			// The value returned by ChangeKey is what gets stored as the key.
			key = colKeyIndex.ChangeKey(colIndex, key, columns[colIndex].Key, ColCount, 5, checkUnique);
			columns[colIndex].Key = key;
		}

		internal void ResizeColumn(int colIndex, int width)
		{
			ValidateColIndex(colIndex);
			// Nothing is refreshed unless TrySetColumnWidth returns true.
			if(TrySetColumnWidth(colIndex, width, false))
			{
				if(autoFitColumns)
				{
					ResetAutoFitCache();
					AutoResizeColumns(0, GetColumnOrder(colIndex), false, false);
				}
				UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnResizeCol, false);
				if(isVisualReady)
				{
					UpdateScrollBars();
				    Invalidate();
				}
			}
		}
        
		internal void SetColumnAutoHeight(int colIndex, bool autoHeight)
		{
			ValidateColIndex(colIndex);
			bool oldAutoHeight = columns[colIndex].AutoHeight;
			columns[colIndex].AutoHeight = autoHeight;
			// The auto-fit cache is reset only when the flag actually flips.
			UpdateAutoHeightOnChange(autoHeight, oldAutoHeight);
		}

		/// <summary>
		/// Only the column contents are validated here, not the index.
		/// </summary>
		internal void SetColumn(int colIndex, ColumnInfo col)
		{
			ValidateColumn(colIndex, col);
			columns[colIndex] = col;
			if(isVisualReady)
				Invalidate();
		}

		internal void SetColumnStyle(int colIndex, iGCellStyle style)
		{
			ValidateColIndex(colIndex);
			if(style==null)
			{
				throw new ArgumentNullException();
			}
			// Invalidate only queues a repaint, so calling it before the assignment still paints
			// the new style.
			if(isVisualReady)
				Invalidate();
			columns[colIndex].CellStyle = style;
		}
        
        internal void SetColumnHeaderStyle(int colIndex, iGColHdrStyle style)
		{
            ValidateColIndex(colIndex);
            if(style==null)
            {
                throw new ArgumentNullException();
            }
            columns[colIndex].HeaderStyle = style;
            if(isVisualReady)
                Invalidate();
            UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnContentsChange, true);
		}

		internal void ReplaceColumn(int colIndex, ColumnInfo col)
		{
			ValidateColIndex(colIndex);
			ValidateColumn(colIndex, col);
			ColumnInfo oldCol = columns[colIndex];
			columns[colIndex]=col;
			colKeyIndex.ChangeKey(colIndex, col.Key, oldCol.Key, ColCount, 5, true);
			UpdateAutoHeightOnChange(col.AutoHeight, oldCol.AutoHeight);
			bool countChanged = false, widthChanged = false;
			// A column counts toward columnWidthSum and shownColCount only while IsColumnShown
			// holds. Staying counted applies the width difference, and entering or leaving adds or
			// removes the full width and one level.
			if(IsColumnShown(oldCol.Visible, oldCol.IgnoreGrouping, colIndex))
			{
				if(IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
				{
					int widthDelta = col.Width - oldCol.Width;
					if(widthDelta!=0)
					{
						columnWidthSum+=widthDelta;
						widthChanged = true;
					}
				}
				else
				{
					// If the column leaving was lastShownColIndex, the last visible one is found again.
					if(colIndex==lastShownColIndex)
						lastShownColIndex=GetLastShownColIndex();
					columnWidthSum-=oldCol.Width;
					shownColCount--;
					countChanged = true;
				}
			}
			else
			{
				if(IsColumnShown(col.Visible, col.IgnoreGrouping, colIndex))
				{
					// A column entering becomes lastShownColIndex when none is set or it lies later in
					// display order.
					if(lastShownColIndex<0 || GetColumnOrder(colIndex)>GetColumnOrder(lastShownColIndex))
						lastShownColIndex=colIndex;
					columnWidthSum+=col.Width;
					shownColCount++;
					countChanged = true;
				}
			}
            // Scroll bars need updating when the column entered or left the count, or its counted
            // width changed.
            bool layoutChanged = countChanged ? true : widthChanged;
			
			iGHdrAutoHeightFlags flags = iGHdrAutoHeightFlags.None;
			if(countChanged)
			{
				if(col.Visible)
					flags|=iGHdrAutoHeightFlags.OnShowCol;
				else
					flags|=iGHdrAutoHeightFlags.OnHideCol;
			}
			if(widthChanged)
				flags|=iGHdrAutoHeightFlags.OnResizeCol;
            if(autoFitColumns)
            {
                if(countChanged || widthChanged)
                {
                    ResetAutoFitCache();
                    AutoResizeColumns(GetColumnOrder(colIndex), 1, !layoutChanged, !IsHeaderAutoHeightOn(flags));
                }
            }
            UpdateHeaderAutoHeight(flags, !layoutChanged);
			if(isVisualReady)
			{
				if(layoutChanged)
				{
					UpdateScrollBars();
				}
				Invalidate();
			}
		}

		internal ColumnInfo GetColumn(int colIndex)
		{
			ValidateColIndex(colIndex);
			return GetColumnInfo(colIndex);
		}

        #endregion
	}
}


#pragma warning restore 773,618,649,169
