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
        #region Methods(protected)

		/// <summary>
		/// Inserts count copies of row at rowIndex and returns the index actually used, or -1 when
		/// count is 0. rowIndex may equal rowCount to append. The index used differs from rowIndex
		/// only when autoPlace is set and the grid is in isReadOnlyCell mode.
		/// </summary>
		internal int InsertRows(int rowIndex, int count, RowInfo row, bool autoPlace)
		{
            EndEditing();
            ResetMouseState();
            // Rows cannot exist until there is at least one entry in VisibleRowCount, since every
            // row gets one cell per entry.
            if(VisibleRowCount==0)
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
            // Keys are checked only while pageLayout is active. A keyed insert must then be a
            // single row whose key is not already present.
            if(row.Key!=null && pageLayout.IsActive())
            {
                if(count>1 || pageLayout.IndexOf(row.Key, rowCount)>=0)
                {
                    throw new ArgumentException("Key already exists");
                }
            }
            // With autoPlace the tree state is computed here from the neighbouring rows, after any
            // sorted repositioning, so it matches the final index.
            if(autoPlace)
            {
                if(isReadOnlyCell)
                {
                    rowIndex = GetSortedInsertIndex(row.Type, row.Style, rowIndex);
                }
                row.TreeVisible=IsTreeBranchVisible(rowIndex, row.Level);
                row.TreeStateSet=true;
            }
            // Both group row types count together in groupRowCount. They are rejected in
            // isReadOnlyCell mode and when the tree column is not first.
            if(row.Type==iGRowType.AutoGroupRow || row.Type==iGRowType.ManualGroupRow)
            {
                if(isReadOnlyCell)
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
			if(!row.Locked)
				visibleRowCount+=count;
			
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
            
            ResetPageRange(rowIndex, count);

            // Opens a gap of count slots at rowIndex. Each slot maps a row index to a block and an
            // offset inside that block.
            patternSlots = (RowSlot[])ArrayResizer.InsertRange(patternSlots, typeof(RowSlot), rowIndex, count, rowCount, false);
            int remaining = count;
            RowSlot slot;
            int slotIndex = rowIndex;
            // Slots freed by RemoveRows are reused first. Their block rows are still allocated, so
            // only their cells and row data are reset.
            while(pendingRows.Count>0 && remaining>0)
            {
                slot=(RowSlot)pendingRows.Pop();
                patternSlots[slotIndex] = slot;
                GridRow block = patternTables[slot.Block];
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
				newBlocks-=blockSize-patternTables[blockCount-1].Count;
			if(newBlocks<0)
				newBlocks=0;
			else
				newBlocks=(newBlocks-1)/blockSize+1;

            // The block table at least doubles, and grows further if one doubling is not enough.
            if(newBlocks+blockCount>patternTables.Length)
            {
                int newLength=2 * patternTables.Length;
                if(newLength<newBlocks+blockCount)
                    newLength=newBlocks+blockCount;
                GridRow[] newTables = new GridRow[newLength];
                if(blockCount>0)
                    Array.Copy(patternTables, 0, newTables, 0, blockCount);
                patternTables=newTables;
            }
                        
            // New blocks are created from the top down. This leaves blockIndex at the old last
            // block, whose spare room is filled first.
            int blockIndex=blockCount+newBlocks-1;
            while(blockIndex>=blockCount)
			{
				patternTables[blockIndex] = new GridRow(blockSize, VisibleRowCount);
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
				GridRow block=patternTables[blockIndex];
				int room=blockSize-block.Count;
				if (room>remaining)
					room=remaining;
                if (room> 0)
                {
                    int offset = block.AddRows(room, defaultCells, row);
                    int i = 0;
                    while (i < room)
                    {
                        patternSlots[slotIndex] = new RowSlot(blockIndex, offset);
                        offset++;
                        slotIndex++;
                        i++;
                    }
                    remaining -= room;
                }
                blockIndex++;
			}

			// rowCount must already include the new rows before pageLayout.AddKey runs, since that
			// call is given the new total.
			rowCount+=count;
									
			if(!string.IsNullOrEmpty(row.Key))
			{
				string key = row.Key;
				// blockIndex is reused here to walk the inserted rows from last to first.
				blockIndex=rowIndex + count - 1;				
				while(blockIndex>=rowIndex)
				{
					pageLayout.AddKey(blockIndex, key, null, rowCount, cDefaultPageCapacity, false);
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

            if(rowMoveListener!=null)
            {
                rowMoveListener.OnRowsInserted(rowIndex, count);
            }
            if(colMoveListener!=null)
            {
                colMoveListener.OnRowsInserted(rowIndex, count);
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
                            slot=patternSlots[i];
                            RowInfo info = patternTables[slot.Block].GetRow(slot.Offset);
                            if(AndFlags(info.Visible, info.TreeVisible))
                                addedHeight+=info.Height;
                        }
                    }
                    if(addedHeight>0)
                        GrowScrollRange(StripeSource.GetScrollPosition()-scrollOffset+addedHeight);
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
			
			ShiftPageLayout(rowIndex, count);
			
			RowSlot slot;
            RowInfo info;
			// scrollRange starts at the current scroll position and is reduced by every height
			// leaving the scrollable area above the pivot. It becomes the new scroll range.
			int scrollRange=StripeSource.GetScrollPosition()-scrollOffset, removedHeight=0, removedShown=0, parityShift=0, pivotShift=0;
			int nextRow=rowIndex + count;
			if(nextRow<FrozenRowCount)
				nextRow=FrozenRowCount;
			// Walks from last to first, so InsertRows pops the lowest removed index's slot first.
			// The block rows stay allocated for that reuse.
			for(int i=rowIndex + count - 1; i>=rowIndex; i--)
			{
			    slot=patternSlots[i];
			    pendingRows.Push(slot);
				info=patternTables[slot.Block].GetRow(slot.Offset);
				if(info.Type==iGRowType.AutoGroupRow || info.Type==iGRowType.ManualGroupRow)
				{
					groupRowCount--;
				}
				if(!info.Locked)
					visibleRowCount--;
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
					slot=patternSlots[nextRow++];
					info=patternTables[slot.Block].GetRow(slot.Offset);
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
				Array.Copy(patternSlots, rowIndex + count, patternSlots, rowIndex, tailCount);			
		    rowCount-=count;
            
			// A focused row inside the removed range moves to the nearest visible row before
			// rowIndex.
			if(focusedRow>=rowIndex && focusedRow<rowIndex+count)
                focusedRow=FindVisibleRowAtOrBefore(rowIndex - 1);
			else if(focusedRow>rowIndex)
				focusedRow-=count;

            if(rowMoveListener!=null)
            {
                rowMoveListener.OnRowsRemoved(rowIndex, count);
            }
            if(colMoveListener!=null)
            {
                colMoveListener.OnRowsRemoved(rowIndex, count);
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
        /// Drops every row but keeps patternTables at its current length. pendingRows is cleared
        /// too, since its slots refer to the dropped blocks.
        /// </summary>
        internal void ClearRows()
        {
            EndEditing();
            
            ResetCurrentCell();
            ResetMouseState();
            groupRowCount=0;
			visibleRowCount=0;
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
				patternTables[i]=null;
			blockCount=0;
			pendingRows.Clear();
			totalRowHeight=0;
			visibleRowTotal=0;
			focusedRow=-1;

            if(rowMoveListener!=null)
            {
                rowMoveListener.OnRowsCleared();
            }
            if(colMoveListener!=null)
            {
                colMoveListener.ClearAllRows();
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
            RowSlot slot=patternSlots[rowIndex];
            return patternTables[slot.Block].GetRow(slot.Offset);
        }

		/// <summary>
		/// Height 0 is allowed. An unchanged height returns with no notification. redraw controls
		/// whether the grid is repainted.
		/// </summary>
		internal void SetRowHeight(int rowIndex, int height, bool redraw)
		{
			ValidateRowIndex(rowIndex);
			ValidateHeight(height);
            RowSlot slot=patternSlots[rowIndex];
			GridRow block=patternTables[slot.Block];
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
            RowSlot slot=patternSlots[rowIndex];
			iGRowType oldType=patternTables[slot.Block].GetRow(slot.Offset).Type;
			if(oldType==type)
				return;
		    
            // Switching between the two group types leaves groupRowCount unchanged. The group
            // restrictions apply only when a non-group row becomes a group row.
            if (oldType!=iGRowType.AutoGroupRow && oldType!=iGRowType.ManualGroupRow)
			{
				if(type==iGRowType.AutoGroupRow || type==iGRowType.ManualGroupRow)
				{
					if(isReadOnlyCell)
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
			patternTables[slot.Block].SetRowType(slot.Offset, type);
			if(isVisualReady)
				Invalidate();
		}
		
		internal void SetRowData(int rowIndex, RowInfo info)
        {
			ValidateRowIndex(rowIndex);
            RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetRow(slot.Offset, info);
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
								GrowScrollRange(StripeSource.GetScrollPosition() - scrollOffset + newHeight);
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
							ShrinkScrollRange(StripeSource.GetScrollPosition() - scrollOffset - oldHeight);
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

            RowSlot slot=patternSlots[rowIndex];
			GridRow block=patternTables[slot.Block];

            RowInfo oldInfo = block.GetRow(slot.Offset);

			// A row turns into a group row only where group rows can be made.
			if (oldInfo.Type != iGRowType.AutoGroupRow && oldInfo.Type!=iGRowType.ManualGroupRow && (info.Type==iGRowType.AutoGroupRow || info.Type==iGRowType.ManualGroupRow))
			{
				if(isReadOnlyCell)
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
			pageLayout.ChangeKey(rowIndex, info.Key, oldInfo.Key, rowCount, cDefaultPageCapacity, true);
				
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
			if(oldInfo.Locked!=info.Locked)
			{
				if(info.Locked)
					visibleRowCount--;
				else
					visibleRowCount++;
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
			RowSlot slot=patternSlots[rowIndex];
			GridRow block=patternTables[slot.Block];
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
						GrowScrollRange(StripeSource.GetScrollPosition() - scrollOffset);
					else
						ShrinkScrollRange(StripeSource.GetScrollPosition() - scrollOffset);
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
			RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetLevel(slot.Offset, level);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Locked rows are left out of visibleRowCount. The early return keeps the counter from
		/// drifting on repeated calls.
		/// </summary>
		internal void SetRowLocked(int rowIndex, bool locked)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=patternSlots[rowIndex];
			if(patternTables[slot.Block].GetRow(slot.Offset).Locked==locked)
				return;
			if(locked)
				visibleRowCount--;
			else
				visibleRowCount++;
			patternTables[slot.Block].SetLocked(slot.Offset, locked);
		}

		internal void SetRowMarked(int rowIndex, bool marked)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=patternSlots[rowIndex];
			if(patternTables[slot.Block].GetRow(slot.Offset).Marked==marked)
				return;
			patternTables[slot.Block].SetMarked(slot.Offset, marked);
		}

		internal void SetRowTreeButton(int rowIndex, iGTreeButtonState state)
		{
			ValidateRowIndex(rowIndex);
			RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetTreeButton(slot.Offset, state);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// No index validation here or in SetRowExpandedFlag.
		/// </summary>
		internal void SetRowSlotState(int rowIndex, int state, bool value)
		{
			RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetSlotState(slot.Offset, state, value);
		}

		internal void SetRowExpandedFlag(int rowIndex, bool expanded)
		{
			RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetExpandedFlag(slot.Offset, expanded);
		}

		internal void SetRowStyle(int rowIndex, iGCellStyle style)
		{
            ValidateRowIndex(rowIndex);
            ApplyRowStyle(rowIndex, style);
		}
		
        internal void ApplyRowStyle(int rowIndex, iGCellStyle style)
		{			
			RowSlot slot=patternSlots[rowIndex];
			patternTables[slot.Block].SetStyle(slot.Offset, style);
			if(isVisualReady)
				Invalidate();
		}
        
        /// <summary>
        /// No validation. EnsureCell is the checked variant. SetCell, SetCellValue, SetCellIndex
        /// and SetCellStyle likewise do not validate.
        /// </summary>
        internal Cell GetCell(int A_0, int A_1)
		{
			RowSlot vD0=patternSlots[A_0];
			return patternTables[vD0.Block].GetCell(vD0.Offset, A_1);
		}

		internal Cell EnsureCell(int A_0, int A_1)
		{
			ValidateCell(A_0, A_1);
			return GetCell(A_0, A_1);
		}

		internal void SetCell(int A_0, int A_1, Cell A_2)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetCell(vD0.Offset, A_1, A_2);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Builds the row's cells with cell A_1 replaced (no replacement when A_1 &lt; 0), finds
		/// where that row now sorts, moves it there, and returns the new index through A_0.
		/// </summary>
		internal void ReplaceCell(ref int A_0, int A_1, Cell A_2, iGCellStyle A_3)
		{
			Cell[] vD0 = new Cell[VisibleRowCount];
			SetCellPatterns(A_0, vD0);
			if(A_1>=0)
				vD0[A_1]=A_2;
            int vI0 = GetMoveTargetIndex(A_0, 1, FindSortedRowPosition(GetRowData(A_0).Type, A_3, vD0, A_0, FrozenRowCount, autoFitCells));
			ShiftRows(A_0, 1, vI0, true);
			A_0 = vI0;
		}

		internal void SetCellValue(int A_0, int A_1, object A_2)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetCellValue(vD0.Offset, A_1, A_2);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellValueChecked(int A_0, int A_1, object A_2)
		{
			ValidateCell(A_0, A_1);
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetCellAuxValue(vD0.Offset, A_1, A_2);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellIndex(int A_0, int A_1, int A_2)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetCellImageIndex(vD0.Offset, A_1, A_2);
			if(isVisualReady)
				Invalidate();
		}

		internal void SetCellStyle(int A_0, int A_1, iGCellStyle A_2)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetCellStyle(vD0.Offset, A_1, A_2);
			if(isVisualReady)
				Invalidate();
		}

		internal void ValidateCell(int A_0, int A_1)
		{
			ValidateRowIndex(A_0);
			ValidateColIndex(A_1);
		}

		private void UpdateAutoHeightOnChange(bool A_0, bool A_1)
		{
			if(autoFitColumns && A_0!=A_1)
				ResetAutoFitCache();
		}

		/// <summary>
		/// If the row is sorted on this value, it is repositioned before the value is stored.
		/// Callers must use the returned index, not A_0.
		/// </summary>
		internal int SetCellData(int A_0, int A_1, object A_2, bool A_3)
		{
			bool vZ0 = IsSortedBy(A_0, A_1, iGSortType.Progress);
			if(!vZ0)
			{
				if(IsSortedBy(A_0, A_1, iGSortType.DataBoundDropDown) && IsDropDownTextSorted(A_0, A_1))
					vZ0=true;
			}
			if(vZ0)
			{
				Cell vD0 = GetCell(A_0, A_1);
				vD0.AuxValue=A_2;
                iGCellStyle vE0 = GetRowData(A_0).Style;
				ReplaceCell(ref A_0, A_1, vD0, vE0);
			}
			SetCellValueChecked(A_0, A_1, A_2);
			if(A_3)
				RefreshRow(A_0);
			return A_0;
		}
        
		/// <summary>
		/// Returns the row's index after the change, as SetCellData and SetCellNumber do.
		/// </summary>
		internal int SetCellDropDownValue(int A_0, int A_1, object A_2, bool A_3)
		{
            iGCellStyle vE0 = GetCell(A_0, A_1).Style;
            iGCellStyle vE1 = GetRow(A_0).Style;
            iGCellStyle vE2 = GetColumn(A_1).CellStyle;

            IiGDropDownControl vG0 = ResolveDropDownControl(A_0, A_1, false, vE0, vE1, vE2, false);
            // Acts only when a drop-down list applies. The image index is set only when an item
            // was found, while a null item is still stored as the value.
            if(UsesDropDownControl(PickDrawType(vE0, vE1, vE2), vG0))
            {
                object vO0 = vG0.GetItemByValue(A_2, false);
                A_0 = SetCellData(A_0, A_1, vO0, A_3);
                if(vO0!=null)
                {
                    A_0 = SetCellNumber(A_0, A_1, vG0.GetItemImageIndex(vO0), A_3);
                }
            }
            return A_0;
		}
        
		internal int SetCellItem(int A_0, int A_1, object A_2, bool A_3, bool A_4)
		{
			ValidateCell(A_0, A_1);
			if(IsSortedBy(A_0, A_1, iGSortType.MinMax))
			{
				Cell vD0 = GetCell(A_0, A_1);
				vD0.Value=A_2;
                iGCellStyle vE0 = GetRowData(A_0).Style;
				ReplaceCell(ref A_0, A_1, vD0, vE0);
			}
			SetCellValue(A_0, A_1, A_2);
			if(A_4)
				A_0 = SetCellDropDownValue(A_0, A_1, A_2, A_3);
			if(A_3)
				RefreshRow(A_0);
			return A_0;
		}

		internal int SetCellNumber(int A_0, int A_1, int A_2, bool A_3)
		{
			ValidateCell(A_0, A_1);
			if(IsSortedBy(A_0, A_1, iGSortType.Image))
			{
				Cell vD0 = GetCell(A_0, A_1);
				vD0.ImageIndex=A_2;
                iGCellStyle vE0 = GetRowData(A_0).Style;
				ReplaceCell(ref A_0, A_1, vD0, vE0);
			}
			SetCellIndex(A_0, A_1, A_2);
			if(A_3)
				RefreshRow(A_0);
			return A_0;
		}

		internal int SetCellStyleChecked(int A_0, int A_1, iGCellStyle A_2, bool A_3)
		{
			ValidateCell(A_0, A_1);
			if(IsSortedBy(A_0, A_1, iGSortType.Custom))
			{
				Cell vD0 = GetCell(A_0, A_1);
				vD0.Style=A_2;
                iGCellStyle vE0 = GetRowData(A_0).Style;
				ReplaceCell(ref A_0, A_1, vD0, vE0);
			}
			SetCellStyle(A_0, A_1, A_2);
			if(A_3)
				RefreshRow(A_0);
			return A_0;
		}

		internal int SetCellObject(int A_0, int A_1, Cell A_2, bool A_3)
		{
			ValidateCell(A_0, A_1);
			if(IsSortedBy(A_0, A_1, iGSortType.Unlimited))
			{
				Cell vD0 = A_2;
                iGCellStyle vE0 = GetRowData(A_0).Style;
				ReplaceCell(ref A_0, A_1, vD0, vE0);
			}
			SetCell(A_0, A_1, A_2);
			if(A_3)
				RefreshRow(A_0);
			return A_0;
		}

		private void ValidateColumn(int A_0, ColumnInfo A_1)
		{
			ValidateColumnWidth(A_1.Width, A_1.MinWidth, A_1.MaxWidth);
			if(A_1.CellStyle==null || A_1.HeaderStyle==null)
			{
				throw new ArgumentException("Style cannot be null");
			}
		}

		/// <summary>
		/// Moves A_2 order entries from A_0 to A_1. For [a,b,c,d,e], moving 1 entry from 3 to 1
		/// gives [a,d,b,c,e], and from 1 to 3 gives [a,c,d,b,e].
		/// </summary>
		private void MoveColumns(int A_0, int A_1, int A_2)
		{
			EndEditing();
			int[] vI0 = new int[A_2];
			Array.Copy(RowIndexes, A_0, vI0, 0, A_2);
			if(A_0>A_1)
				Array.Copy(RowIndexes, A_1, RowIndexes, A_1 + A_2, A_0 - A_1);
			else
				Array.Copy(RowIndexes, A_0 + A_2, RowIndexes, A_0, A_1 - A_0);
			Array.Copy(vI0, 0, RowIndexes, A_1, A_2);
			ResetAutoFitCache();
			maxHeaderRow=GetLastVisibleRow();
			if(isVisualReady)
			{
				UpdateScrollBars();
			    Invalidate();
			}
			RaiseColOrderChanged(A_0, A_1, A_2);
		}
        
		/// <summary>
		/// A_2 allows a zero count. Otherwise the count must be positive, and the range must end
		/// within VisibleRowCount.
		/// </summary>
		private void ValidateColRange(int A_0, int A_1, bool A_2)
		{
			if(A_2)
			{
				if(A_0<0 || A_0>=VisibleRowCount || A_1<0)
				{
					throw new ArgumentOutOfRangeException();
				}
			}
			else if(A_0<0 || A_0>=VisibleRowCount || A_1<=0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(A_0+A_1>VisibleRowCount)
			{
				throw new ArgumentException("Invalid col index or count");
			}
		}

		internal void MoveColumn(int A_0, int A_1, int A_2)
		{
			ValidateColRange(A_0, A_2, false);
			ValidateColRange(A_1, A_2, false);
			if(A_2 <=0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(A_0==A_1)
				return;
            int vI0, vI1;
            bool[] vG0;
            if(!GetColumnMoveRange(A_0, A_2, out vI0, out vI1, out vG0))
            {
                throw new ArgumentException("Invalid source or destination order");
            }
            // When a move range is reported, the destination must lie within vI0..vI1.
            if(vI0!=-1)
            {
                if(vI0>A_1 || vI1<A_1)
                {
                    throw new ArgumentException("Invalid source or destination order");
                }
            }
            if(!CanMoveColumns(A_0, A_1, A_2, vG0))
            {
                throw new ArgumentException("Invalid source or destination order");
            }
			MoveColumns(A_0, A_1, A_2);
		}

		internal void ValidateColIndex(int A_0)
		{
			if(A_0<0 || A_0>=VisibleRowCount)
			{
				throw new ArgumentOutOfRangeException();
			}
		}

		private void RaiseColOrderChanged(int A_0, int A_1, int A_2)
		{
			iGColOrderChangedEventArgs vE0 = new iGColOrderChangedEventArgs(A_0 - 1, A_1 - 1, A_2);
			OnColOrderChanged(vE0);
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
		private int GetPreviousColumn(int A_0)
		{
			if(A_0<0)
				return A_0;
			else if(A_0==GetFirstColumn())
				return VisibleRowCount - 1;
			else
				return A_0 - 1;
		}
		
        ///<exclude/>
        internal int GetNextColumn(int A_0)
		{
			if(A_0<0)
				return A_0;
			else if(A_0==VisibleRowCount - 1)
				return GetFirstColumn();
			else
				return A_0 + 1;
		}

		/// <summary>
		/// Raises A_0 to at least 1, then reports whether it is still below A_1.
		/// </summary>
		private bool ClampColumnSpan(ref int A_0, ref int A_1)
		{
			if(A_0<1)
				A_0=1;
			return A_0<A_1;
		}

		private bool IsFirstLevelIndex(int A_0, int A_1)
		{
			if(A_0<1)
				return true;
			else
				return false;
		}

		private bool IsBelowFirstLevel(int A_0)
		{
			return A_0<1;
		}

		/// <summary>
		/// Indexes below 1 are Hidden when the tree column is active, and Disabled otherwise.
		/// Indexes from dragStartIndex through the last scrollable column are Active. Everything
		/// else is Frozen.
		/// </summary>
		private CellKind GetHitArea(int A_0, bool A_1)
		{
			if(A_0<1)
			{
				if(A_1)
					return CellKind.Hidden;
				else
					return CellKind.Disabled;
			}
			else if(A_1 && A_0>=dragStartIndex && A_0<=GetLastScrollableColumn())
			{
				return CellKind.Active;
			}
			else
				return CellKind.Frozen;
		}

		private CellKind GetRowHitArea(int A_0)
		{
			return GetHitArea(A_0, HasTreeColumnActive());
		}

        ///<exclude/>
        internal bool HasTreeColumnActive()
		{
			return HatchAllRows && isTreeEnabled && VisibleRowCount>dragStartIndex;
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
        /// With VisibleRowCount 10 and trailingColumns 2 this is 7.
        /// </summary>
        private int GetLastScrollableColumn()
		{
			return VisibleRowCount - trailingColumns - 1;
		}

        private int GetMaxHeaderRow()
		{
			if(maxHeaderRow<=0)
				return 0;
			int vI0=GetLastScrollableColumn();
			int vI1=GetColumnOrder(maxHeaderRow);
			if(vI0>vI1)
				return vI1;
			else
				return vI0;
		}

		/// <summary>
		/// Returns int.MinValue when no column in the scrollable range qualifies.
		/// </summary>
		private int FindFirstAutoHeightRow()
		{
		    int vI1=GetLastScrollableColumn();
			int vI0;
			
			for(vI0=dragStartIndex; vI0<=vI1; vI0++)
			{
				int vI2 = RowIndexes[vI0];
				if(UpdateColumnAutoHeight(vI2))
					return vI0;
			}
			return int.MinValue;
		}

		internal bool UpdateColumnAutoHeight(int A_0)
		{
			return IsColumnAutoHeightActive(columns[A_0].Visible, columns[A_0].IgnoreGrouping, A_0, true);
		}

		internal bool ShouldUpdateColumn(bool A_0, bool A_1, int A_2)
		{
			return IsColumnAutoHeightActive(A_0, A_1, A_2, true);
		}
        
		/// <summary>
		/// Requires a visible column at index 1 or above. Grouping excludes it only when A_3 is set
		/// and A_1 does not ignore grouping.
		/// </summary>
		internal bool IsColumnAutoHeightActive(bool A_0, bool A_1, int A_2, bool A_3)
		{
			if(A_0)
			{
				if(A_1 || !A_3 || !IsColumnGrouped(A_2))
				{
					return !IsBelowFirstLevel(A_2);
				}
			}
			return false;
		}
        
		internal void SetColumnHeaderText(int A_0, string A_1, bool A_2)
		{
			ValidateColIndex(A_0);
			// The value returned by Replace is what gets stored as the key.
			A_1 = columnTextWrap.ChangeKey(A_0, A_1, columns[A_0].Key, VisibleRowCount, 5, A_2);
			columns[A_0].Key = A_1;
		}

		internal void ResizeColumn(int A_0, int A_1)
		{
			ValidateColIndex(A_0);
			// Nothing is refreshed unless TrySetColumnWidth returns true.
			if(TrySetColumnWidth(A_0, A_1, false))
			{
				if(autoFitColumns)
				{
					ResetAutoFitCache();
					AutoResizeColumns(0, GetColumnOrder(A_0), false, false);
				}
				UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnResizeCol, false);
				if(isVisualReady)
				{
					UpdateScrollBars();
				    Invalidate();
				}
			}
		}
        
		internal void SetColumnAutoHeight(int A_0, bool A_1)
		{
			ValidateColIndex(A_0);
			bool vZ0 = columns[A_0].AutoHeight;
			columns[A_0].AutoHeight = A_1;
			// The auto-fit cache is reset only when the flag actually flips.
			UpdateAutoHeightOnChange(A_1, vZ0);
		}

		/// <summary>
		/// Only the column contents are validated here, not the index.
		/// </summary>
		internal void SetColumn(int A_0, ColumnInfo A_1)
		{
			ValidateColumn(A_0, A_1);
			columns[A_0] = A_1;
			if(isVisualReady)
				Invalidate();
		}

		internal void SetColumnStyle(int A_0, iGCellStyle A_1)
		{
			ValidateColIndex(A_0);
			if(A_1==null)
			{
				throw new ArgumentNullException();
			}
			// Invalidate only queues a repaint, so calling it before the assignment still paints
			// the new style.
			if(isVisualReady)
				Invalidate();
			columns[A_0].CellStyle = A_1;
		}
        
        internal void SetColumnHeaderStyle(int A_0, iGColHdrStyle A_1)
		{
            ValidateColIndex(A_0);
            if(A_1==null)
            {
                throw new ArgumentNullException();
            }
            columns[A_0].HeaderStyle = A_1;
            if(isVisualReady)
                Invalidate();
            UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnContentsChange, true);
		}

		internal void ReplaceColumn(int A_0, ColumnInfo A_1)
		{
			ValidateColIndex(A_0);
			ValidateColumn(A_0, A_1);
			ColumnInfo vD0 = columns[A_0];
			columns[A_0]=A_1;
			columnTextWrap.ChangeKey(A_0, A_1.Key, vD0.Key, VisibleRowCount, 5, true);
			UpdateAutoHeightOnChange(A_1.AutoHeight, vD0.AutoHeight);
			bool vZ1 = false, vZ2 = false;
			// A column counts toward columnWidthSum and treeLevel only while ShouldUpdateColumn
			// holds. Staying counted applies the width difference, and entering or leaving adds or
			// removes the full width and one level.
			if(ShouldUpdateColumn(vD0.Visible, vD0.IgnoreGrouping, A_0))
			{
				if(ShouldUpdateColumn(A_1.Visible, A_1.IgnoreGrouping, A_0))
				{
					int vI0 = A_1.Width - vD0.Width;
					if(vI0!=0)
					{
						columnWidthSum+=vI0;
						vZ2 = true;
					}
				}
				else
				{
					// If the column leaving was maxHeaderRow, the last visible one is found again.
					if(A_0==maxHeaderRow)
						maxHeaderRow=GetLastVisibleRow();
					columnWidthSum-=vD0.Width;
					treeLevel--;
					vZ1 = true;
				}
			}
			else
			{
				if(ShouldUpdateColumn(A_1.Visible, A_1.IgnoreGrouping, A_0))
				{
					// A column entering becomes maxHeaderRow when none is set or it lies later in
					// display order.
					if(maxHeaderRow<0 || GetColumnOrder(A_0)>GetColumnOrder(maxHeaderRow))
						maxHeaderRow=A_0;
					columnWidthSum+=A_1.Width;
					treeLevel++;
					vZ1 = true;
				}
			}
            // Scroll bars need updating when the column entered or left the count, or its counted
            // width changed.
            bool vZ3 = vZ1 ? true : vZ2;
			
			iGHdrAutoHeightFlags vH0 = iGHdrAutoHeightFlags.None;
			if(vZ1)
			{
				if(A_1.Visible)
					vH0|=iGHdrAutoHeightFlags.OnShowCol;
				else
					vH0|=iGHdrAutoHeightFlags.OnHideCol;
			}
			if(vZ2)
				vH0|=iGHdrAutoHeightFlags.OnResizeCol;
            if(autoFitColumns)
            {
                if(vZ1 || vZ2)
                {
                    ResetAutoFitCache();
                    AutoResizeColumns(GetColumnOrder(A_0), 1, !vZ3, !IsHeaderAutoHeightOn(vH0));
                }
            }
            UpdateHeaderAutoHeight(vH0, !vZ3);
			if(isVisualReady)
			{
				if(vZ3)
				{
					UpdateScrollBars();
				}
				Invalidate();
			}
		}

		internal ColumnInfo GetColumn(int A_0)
		{
			ValidateColIndex(A_0);
			return GetColumnInfo(A_0);
		}

        #endregion
	}
}


#pragma warning restore 773,618,649,169
