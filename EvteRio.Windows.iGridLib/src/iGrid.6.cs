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
		/// Inserts A_1 copies of the row A_2 at index A_0 and returns the index actually used, or
		/// -1 when A_1 is 0. A_0 may equal rowCount to append. The index differs from A_0 only when
		/// A_3 is set and the grid is in isReadOnlyCell mode.
		/// </summary>
		internal int InsertRows(int A_0, int A_1, RowInfo A_2, bool A_3)
		{
            EndEditing();
            ResetMouseState();
            // Rows cannot exist until there is at least one entry in VisibleRowCount, since every
            // row gets one cell per entry.
            if(VisibleRowCount==0)
            {
                throw new Exception("Cannot add rows to grid without columns");
            }
			if(A_0<0 || A_0>rowCount || A_1<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(A_1==0)
			{
				return -1;
			}
            ValidateRowHeightAndLevel(A_2.Height, A_2.Level);
            // Keys are checked only while pageLayout is active. A keyed insert must then be a
            // single row whose key is not already present.
            if(A_2.Key!=null && pageLayout.IsActive())
            {
                if(A_1>1 || pageLayout.IndexOf(A_2.Key, rowCount)>=0)
                {
                    throw new ArgumentException("Key already exists");
                }
            }
            // With A_3 the tree state is computed here from the neighbouring rows, after any
            // sorted repositioning, so it matches the final index.
            if(A_3)
            {
                if(isReadOnlyCell)
                {
                    A_0 = GetSortedInsertIndex(A_2.Type, A_2.Style, A_0);
                }
                A_2.TreeVisible=IsTreeBranchVisible(A_0, A_2.Level);
                A_2.TreeStateSet=true;
            }
            // Both group row types count together in groupRowCount. They are rejected in
            // isReadOnlyCell mode and when the tree column is not first.
            if(A_2.Type==iGRowType.AutoGroupRow || A_2.Type==iGRowType.ManualGroupRow)
            {
                if(isReadOnlyCell)
                {
                    throw new ArgumentException("Cannot create group rows in stay sorted mode");
                }
                if(IsTreeColNotFirst())
                {
                    throw new InvalidOperationException("Cannot create group rows when the tree column is different from the first");
                }
                groupRowCount+=A_1;
            }
			PrepareRowsInsert(A_0, A_1);
			if(!A_2.Locked)
				visibleRowCount+=A_1;
			
            // The scroll bar need is captured before the change. Columns are auto-fitted after the
            // insert only if that need flips.
            int vI3=0;
            int vI13=0;
            bool vZ0=false;
            if(autoFitColumns)
            {
                vI3=GetBorderWidth();
                vI13=GetRowsAreaHeight();
                vZ0 = IsScrollBarNeeded(vI13, vI3);
            }
            
            ResetPageRange(A_0, A_1);

            // Opens a gap of A_1 slots at A_0. Each slot maps a row index to a block and an offset
            // inside that block.
            patternSlots = (RowSlot[])(object)ArrayResizer.InsertRange(patternSlots, typeof(RowSlot), A_0, A_1, rowCount, false);
            int vI0 = A_1;
            RowSlot vD0;
            int vI1 = A_0;
            // Slots freed by RemoveRows are reused first. Their block rows are still allocated, so
            // only their cells and row data are reset.
            while(pendingRows.Count>0 && vI0>0)
            {
                vD0=(RowSlot)pendingRows.Pop();
                patternSlots[vI1] = vD0;
                GridRow vD1 = patternTables[vD0.Block];
                vD1.ResetCells(vD0.Offset, defaultCells);
                vD1.SetRow(vD0.Offset, A_2);
                vI1++;
                vI0--;
            }

            // Number of new blocks needed: the rows still left, minus the free room in the last
            // block, rounded up to whole blocks. With blockSize 100, 70 rows in the last block and
            // 50 left, 50-30=20 gives 1 block. With 25 left, 25-30<0 gives 0 blocks.
            int vI2 = vI0;
			if(blockCount>0)
				vI2-=blockSize-patternTables[blockCount-1].Count;
			if(vI2<0)
				vI2=0;
			else
				vI2=(vI2-1)/blockSize+1;

            // The block table at least doubles, and grows further if one doubling is not enough.
            if(vI2+blockCount>patternTables.Length)
            {
                int vI5=2 * patternTables.Length;
                if(vI5<vI2+blockCount)
                    vI5=vI2+blockCount;
                GridRow[] vD2 = new GridRow[vI5];
                if(blockCount>0)
                    Array.Copy(patternTables, 0, vD2, 0, blockCount);
                patternTables=vD2;
            }
                        
            // New blocks are created from the top down. This leaves vI4 at the old last block,
            // whose spare room is filled first.
            int vI4=blockCount+vI2-1;
            while(vI4>=blockCount)
			{
				patternTables[vI4] = new GridRow(blockSize, VisibleRowCount);
                vI4--;
			}				
			blockCount+=vI2;
            // No blocks existed before, so filling starts at block 0.
            if(vI4<0)
                vI4=0;

			// Each block takes at most its free room. Full blocks are skipped, and new slots get
			// consecutive offsets within a block.
			while (vI0>0)
			{
				GridRow vD1=patternTables[vI4];
				int vI5=blockSize-vD1.Count;
				if (vI5>vI0)
					vI5=vI0;
                if (vI5> 0)
                {
                    int vI6 = vD1.AddRows(vI5, defaultCells, A_2);
                    int vI7 = 0;
                    while (vI7 < vI5)
                    {
                        patternSlots[vI1] = new RowSlot(vI4, vI6);
                        vI6++;
                        vI1++;
                        vI7++;
                    }
                    vI0 -= vI5;
                }
                vI4++;
			}

			// rowCount must already include the new rows before pageLayout.AddKey runs, since that
			// call is given the new total.
			rowCount+=A_1;
									
			if(!string.IsNullOrEmpty(A_2.Key))
			{
				string vS0 = A_2.Key;
				vI4=A_0 + A_1 - 1;				
				while(vI4>=A_0)
				{
					pageLayout.AddKey(vI4, vS0, null, rowCount, cDefaultPageCapacity, false);
					vI4--;
				}
			}

			// Only rows that are both visible and tree-visible count toward totalRowHeight. For
			// example, 3 rows of height 20 add 60.
			bool vZ1 = AndFlags(A_2.Visible, A_2.TreeVisible);
			if(vZ1)
			{
				totalRowHeight+=A_1*A_2.Height;
				visibleRowTotal+=A_1;
			}
			// Inserting after the focused row, or when nothing is focused (-1), moves focus to the
			// last inserted row, but only if it is visible. Inserting at or before the focused row
			// shifts focus down by A_1 so it stays on the same row.
			if(A_0>focusedRow)
			{
				if(vZ1)
					focusedRow=A_0 + A_1 - 1;
			}
			else
				focusedRow+=A_1;

            if(rowMoveListener!=null)
            {
                rowMoveListener.OnRowsInserted(A_0, A_1);
            }
            if(colMoveListener!=null)
            {
                colMoveListener.OnRowsInserted(A_0, A_1);
            }
            // Cleared because row positions have shifted.
            cachedIndex=-1;

            NotifyRowsInserted(A_0, A_1);
            if(autoFitColumns)
            {
                if(vZ0!=IsScrollBarNeeded(vI13, vI3))
                    AutoResizeColumns(0, 0, false, true);
            }
            // The event is raised only after counts, slots and keys are consistent.
            iGRowsAddedEventArgs vE0=new iGRowsAddedEventArgs(A_0, A_1);
            OnRowsAdded(vE0);
            if (isVisualReady)
            {
                // Inserting at or before the pivot row pushes content down. The scroll range grows
                // by the height that entered the scrollable area, so the view stays on the same
                // rows.
                if (pivotRowIndex>=A_0 && HasScrollableRows())
                {
                    int vI8, vI9;
                    // vI9 counts inserted rows landing past the frozen area. vI8 counts formerly
                    // frozen rows pushed out of it. With FrozenRowCount 2 and 3 rows inserted at
                    // 1, vI9=2 and vI8=1, namely the old row 1, now at index 4.
                    if(A_0 < FrozenRowCount)
                    {
                        vI9=A_0 + A_1 - FrozenRowCount;
                        if(vI9<0)
                            vI9=0;
                        vI8=FrozenRowCount - A_0;
                        if(A_1<vI8)
                            vI8=A_1;
                    }
                    else
                    {
                        vI9=A_1;
                        vI8=0;
                    }
                    pivotRowIndex+=A_1;

                    int vI10=0;
                    if(AndFlags(A_2.Visible, A_2.TreeVisible))
                    {
                        parityCount+=A_1;
                        vI10+=vI9*A_2.Height;
                    }
                    if(vI8>0)
                    {
                        int vI11=A_0 + A_1;
                        if(vI11<FrozenRowCount)
                            vI11=FrozenRowCount;
                        for(int vI12=vI11 + vI8 - 1; vI12>=vI11; vI12--)
                        {
                            vD0=patternSlots[vI12];
                            RowInfo vD3 = patternTables[vD0.Block].GetRow(vD0.Offset);
                            if(AndFlags(vD3.Visible, vD3.TreeVisible))
                                vI10+=vD3.Height;
                        }
                    }
                    if(vI10>0)
                        GrowScrollRange(StripeSource.GetScrollPosition()-scrollOffset+vI10);
                }
			    UpdateScrollBars();
                Invalidate();
            }
			return A_0;
		}
        
		/// <summary>
		/// Removes A_1 rows starting at A_0. A zero count returns before any validation, so an
		/// invalid index does not throw in that case.
		/// </summary>
		internal void RemoveRows(int A_0, int A_1)
		{
            if (A_1 == 0)
            {
                return;
            }
            EndEditing();
            ResetMouseState();
            bool vZ2=false;
            int vI1=0;
            int vI5=0;
            // The scroll bar need is captured before removal, for the same comparison as in
            // InsertRows.
            if(autoFitColumns)
            {
                vI1=GetBorderWidth();
                vI5=GetRowsAreaHeight();
                vZ2 = IsScrollBarNeeded(vI5, vI1);
            }

			ValidateRowRange(A_0, A_1);
            PrepareRowsRemoval(A_0, A_1);
			
			ShiftPageLayout(A_0, A_1);
			
			RowSlot vD0;
            RowInfo vD1;
			// vI0 starts at the current scroll position and is reduced by every height leaving the
			// scrollable area above the pivot. It becomes the new scroll range.
			int vI0=StripeSource.GetScrollPosition()-scrollOffset, vI2=0, vI3=0, vI4=0, vI6=0;
			int vI7=A_0 + A_1;
			if(vI7<FrozenRowCount)
				vI7=FrozenRowCount;
			// Walks from last to first, so InsertRows pops the lowest removed index's slot first.
			// The block rows stay allocated for that reuse.
			for(int vI9=A_0 + A_1 - 1; vI9>=A_0; vI9--)
			{
			    vD0=patternSlots[vI9];
			    pendingRows.Push(vD0);
				vD1=patternTables[vD0.Block].GetRow(vD0.Offset);
				if(vD1.Type==iGRowType.AutoGroupRow || vD1.Type==iGRowType.ManualGroupRow)
				{
					groupRowCount--;
				}
				if(!vD1.Locked)
					visibleRowCount--;
			    if(AndFlags(vD1.Visible, vD1.TreeVisible))
				{
					vI2+=vD1.Height;
					vI3++;
					// Rows before the pivot shift it up. Only visible ones change parityCount, and
					// only scrollable ones change the scroll position.
					if(vI9<pivotRowIndex)
					{
						vI4++;
						vI6++;
						if(vI9>=FrozenRowCount)
							vI0-=vD1.Height;
					}
				}
				else if(vI9<=pivotRowIndex)
				{
					vI6++;
				}
				// Each removed frozen row pulls the next row after the removed range into the
				// frozen area, so its height leaves the scrollable part. With FrozenRowCount 2,
				// removing row 0 makes row 2 frozen.
				if(HasScrollableRows() && vI9<FrozenRowCount && vI7<rowCount)
				{
					vD0=patternSlots[vI7++];
					vD1=patternTables[vD0.Block].GetRow(vD0.Offset);
					if(AndFlags(vD1.Visible, vD1.TreeVisible))
					{
						vI0-=vD1.Height;
					}
				}
			}
			totalRowHeight-=vI2;
			visibleRowTotal-=vI3;

			// Closes the gap by moving the slots after the removed range down.
			int vI8 = rowCount - A_1 - A_0;
			if(vI8>0)
				Array.Copy(patternSlots, A_0 + A_1, patternSlots, A_0, vI8);			
		    rowCount-=A_1;
            
			// A focused row inside the removed range moves to the nearest visible row before A_0.
			if(focusedRow>=A_0 && focusedRow<A_0+A_1)
                focusedRow=FindVisibleRowAtOrBefore(A_0 - 1);
			else if(focusedRow>A_0)
				focusedRow-=A_1;

            if(rowMoveListener!=null)
            {
                rowMoveListener.OnRowsRemoved(A_0, A_1);
            }
            if(colMoveListener!=null)
            {
                colMoveListener.OnRowsRemoved(A_0, A_1);
            }
            cachedIndex=-1;

            NotifyRowsRemoved(A_0, A_1);
            if(autoFitColumns)
            {
                if(vZ2!=IsScrollBarNeeded(vI5, vI1))
                    AutoResizeColumns(0, 0, false, true);
            }
            iGRowsRemovedEventArgs vE0=new iGRowsRemovedEventArgs(A_0, A_1);
            OnRowsRemoved(vE0);
            if(isVisualReady)
            {
                if(A_0<=pivotRowIndex && HasScrollableRows())
                {
			        pivotRowIndex-=vI6;
			        parityCount-=vI4;
				
				    // The scroll range is adjusted only while scrollable rows remain. A pivot that
				    // has fallen into the frozen area is reset first.
				    if(rowCount>FrozenRowCount)
				    {
				        if(pivotRowIndex<FrozenRowCount)
						    ResetPivotRow();
					    ShrinkScrollRange(vI0);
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
			bool vZ1=false;
            // This must be read before rowCount is zeroed. With no rows left, widths are
            // recomputed only if a scroll bar was needed before.
            if(autoFitColumns)
            {
                vZ1=IsScrollBarNeeded(GetRowsAreaHeight(), GetBorderWidth());
            }
			rowCount=0;
			int vI1=0;
			for(; vI1<blockCount; vI1++)
				patternTables[vI1]=null;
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
            if (vZ1)
						UpdateColumnAutoWidths(false, true);
            if (isVisualReady)
            {
                UpdateScrollBars();
			    Invalidate();
            }
        }

        internal RowInfo GetRow(int A_0)
        {
            ValidateRowIndex(A_0);
            return GetRowData(A_0);
        }

        /// <summary>
        /// No bounds check. Callers must validate A_0 first, as GetRow does.
        /// </summary>
        internal RowInfo GetRowData(int A_0)
        {
            RowSlot vD0=patternSlots[A_0];
            return patternTables[vD0.Block].GetRow(vD0.Offset);
        }

		/// <summary>
		/// Height 0 is allowed. An unchanged height returns with no notification. A_2 controls
		/// whether the grid is repainted.
		/// </summary>
		internal void SetRowHeight(int A_0, int A_1, bool A_2)
		{
			ValidateRowIndex(A_0);
			ValidateHeight(A_1);
            RowSlot vD0=patternSlots[A_0];
			GridRow vD1=patternTables[vD0.Block];
            RowInfo vD2 = vD1.GetRow(vD0.Offset);
			if(vD2.Height==A_1)
				return;
            
			int vI0=0, vI1=0;
            bool vZ2=false;
            if(autoFitColumns)
            {
                vI0=GetBorderWidth();
                vI1=GetRowsAreaHeight();
                vZ2 = IsScrollBarNeeded(vI1, vI0);
            }
			int vI2=vD2.Height;
			vD2.Height=A_1;
			vD1.SetRow(vD0.Offset, vD2);
			// A hidden row's height is stored but changes no totals or scroll state.
			if(AndFlags(vD2.Visible, vD2.TreeVisible))
			{
				bool vZ1 = AdjustRowHeight(A_1 - vI2, A_0, true);
                if(autoFitColumns)
                {
                    if(vZ2!=IsScrollBarNeeded(vI1, vI0))
                        AutoResizeColumns(0, 0, false, true);
                }
                if(vZ1)
                    UpdateScrollBars();
				if(A_2 && isVisualReady)
					Invalidate();
			}
		}
		
		internal void SetRowType(int A_0, iGRowType A_1)
		{
			ValidateRowIndex(A_0);
            RowSlot vD0=patternSlots[A_0];
			iGRowType vE0=patternTables[vD0.Block].GetRow(vD0.Offset).Type;
			if(vE0==A_1)
				return;
		    
            // Switching between the two group types leaves groupRowCount unchanged. The group
            // restrictions apply only when a non-group row becomes a group row.
            if (vE0!=iGRowType.AutoGroupRow && vE0!=iGRowType.ManualGroupRow)
			{
				if(A_1==iGRowType.AutoGroupRow || A_1==iGRowType.ManualGroupRow)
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
			else if (A_1!=iGRowType.AutoGroupRow && A_1!=iGRowType.ManualGroupRow)
			{
				groupRowCount--;
			}
			patternTables[vD0.Block].SetRowType(vD0.Offset, A_1);
			if(isVisualReady)
				Invalidate();
		}
		
		internal void SetRowData(int A_0, RowInfo A_1)
        {
			ValidateRowIndex(A_0);
            RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetRow(vD0.Offset, A_1);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// A_1 and A_2 are the old and new effective visibility, A_3 and A_4 the old and new
		/// heights. A_5 decides whether totalRowHeight and visibleRowTotal are updated. Returns
		/// true when the scroll bars need updating, which only happens once isVisualReady is set.
		/// </summary>
		internal bool UpdateRowVisibility(int A_0, bool A_1, bool A_2, int A_3, int A_4, bool A_5)
		{
			if(A_2)
			{
				if(A_1)
				{
					int vI0 = A_4 - A_3;
					if(vI0!=0 && AdjustRowHeight(vI0, A_0, A_5))
						return true;
				}
				else
				{
					if(A_5)
					{
						totalRowHeight+=A_4;
						visibleRowTotal++;
					}
					// Showing a row after the focused one, or with nothing focused, moves focus to
					// it.
					if(A_0>focusedRow)
						focusedRow=A_0;
					  
					if(isVisualReady)
					{
						// Only rows above the pivot shift the view. The scroll range changes only
						// for scrollable rows, but parityCount changes for frozen ones as well.
						if(A_0<pivotRowIndex)
						{
							if(A_0>=FrozenRowCount)
								GrowScrollRange(StripeSource.GetScrollPosition() - scrollOffset + A_4);
							if(A_5)
								parityCount++;
						}
						return true;
					}
				}
			}
			else if(A_1)
			{
				if(A_5)
				{
					totalRowHeight-=A_3;
					visibleRowTotal--;
				}
				// Hiding the focused row moves focus to the nearest visible row before it.
				if(A_0==focusedRow)
					focusedRow=FindVisibleRowAtOrBefore(A_0 - 1);

				if(isVisualReady)
				{
					if(A_0<pivotRowIndex)
					{
						if(A_0>=FrozenRowCount)
							ShrinkScrollRange(StripeSource.GetScrollPosition() - scrollOffset - A_3);
						if(A_5)
							parityCount--;
					}
					return true;
				}
			}
			return false;
		}

		internal void ReplaceRow(int A_0, RowInfo A_1, bool A_2)
        {
			ValidateRowIndex(A_0);
			ValidateRowHeightAndLevel(A_1.Height, A_1.Level);

            RowSlot vD0=patternSlots[A_0];
			GridRow vD1=patternTables[vD0.Block];

            RowInfo vD2 = vD1.GetRow(vD0.Offset);

			// A row turns into a group row only where group rows can be made.
			if (vD2.Type != iGRowType.AutoGroupRow && vD2.Type!=iGRowType.ManualGroupRow && (A_1.Type==iGRowType.AutoGroupRow || A_1.Type==iGRowType.ManualGroupRow))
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
			pageLayout.ChangeKey(A_0, A_1.Key, vD2.Key, rowCount, cDefaultPageCapacity, true);
				
			if (vD2.Type != iGRowType.AutoGroupRow && vD2.Type!=iGRowType.ManualGroupRow)
			{
				if(A_1.Type==iGRowType.AutoGroupRow || A_1.Type==iGRowType.ManualGroupRow)
				{
					groupRowCount++;
				}
			}
			else if (A_1.Type!=iGRowType.AutoGroupRow && A_1.Type!=iGRowType.ManualGroupRow)
			{
				groupRowCount--;
			}
			if(vD2.Locked!=A_1.Locked)
			{
				if(A_1.Locked)
					visibleRowCount--;
				else
					visibleRowCount++;
			}
			if(A_2)
			{
				A_1.TreeVisible=vD2.TreeVisible;
				A_1.TreeStateSet=vD2.TreeStateSet;
			}
			// The replacement always keeps the old tree visibility. Only TreeStateSet depends on
			// A_2.
			A_1.TreeVisible=vD2.TreeVisible;
			vD1.SetRow(vD0.Offset, A_1);
            int vI2=0, vI3=0;
            bool vZ2=false;
            if(autoFitColumns)
            {
                vI3=GetBorderWidth();
                vI2=GetRowsAreaHeight();
                vZ2 = IsScrollBarNeeded(vI2, vI3);
            }
			bool vZ1 = UpdateRowVisibility(A_0, AndFlags(vD2.Visible, vD2.TreeVisible), AndFlags(A_1.Visible, A_1.TreeVisible), vD2.Height, A_1.Height, true);
            if(autoFitColumns)
            {
                if(vZ2!=IsScrollBarNeeded(vI2, vI3))
                    AutoResizeColumns(0, 0, false, true);
            }
			if(vZ1)
				UpdateScrollBars();
			if(isVisualReady)
				Invalidate();
		}

		internal void SetRowVisibility(int A_0, bool A_1)
		{
			ValidateRowIndex(A_0);
			ApplyRowVisibility(A_0, A_1);
		}

		private void ApplyRowVisibility(int A_0, bool A_1)
		{
			RowSlot vD0=patternSlots[A_0];
			GridRow vD1=patternTables[vD0.Block];
            RowInfo vD2 = vD1.GetRow(vD0.Offset);
			if(vD2.Visible==A_1)
				return;
			vD2.Visible=A_1;
			vD1.SetRow(vD0.Offset, vD2);
            int vI0=0;
            int vI1=0;
            bool vZ2=false;

            if(autoFitColumns)
            {
                vI0=GetBorderWidth();
                vI1=GetRowsAreaHeight();
                vZ2=IsScrollBarNeeded(vI1, vI0);
            }

            // Old and new heights are the same here, so only the show or hide branch of
            // UpdateRowVisibility can apply.
            bool vZ1=UpdateRowVisibility(A_0, AndFlags(!A_1, vD2.TreeVisible), AndFlags(A_1, vD2.TreeVisible), vD2.Height, vD2.Height, true);
            if(autoFitColumns && vZ2!=IsScrollBarNeeded(vI1, vI0))
                AutoResizeColumns(0, 0, false, true);
			if(isVisualReady)
			{
				if(vZ1)
					UpdateScrollBars();
				Invalidate();
			}			
		}

		internal void ValidateRowIndex(int A_0)
		{
			if(A_0<0 || A_0>=rowCount)
			{
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// A_0 is a height delta for row A_1, and A_2 decides whether it is added to
		/// totalRowHeight. For a scrollable row above the pivot, scrollOffset absorbs the delta so
		/// the rows in view do not jump. Returns isVisualReady.
		/// </summary>
		private bool AdjustRowHeight(int A_0, int A_1, bool A_2)
		{
			if(A_2)
			{
				totalRowHeight+=A_0;
			}
			if(isVisualReady)
			{
				if(A_1<=pivotRowIndex && A_1>=FrozenRowCount)
				{
					if(A_1<pivotRowIndex)
						scrollOffset-=A_0;
					if(A_0>0)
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
		private void ValidateRowRange(int A_0, int A_1)
		{
			if(A_1<0 || A_0<0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if(A_0+A_1>rowCount)
			{
				throw new ArgumentException("Invalid row index or count");
			}
		}
		
        internal static void ValidateHeight(int A_0)
		{
			if(A_0<0)
			{
				throw new ArgumentException("Height cannot be less than zero");
			}
		}

		internal static void ValidateRowHeightAndLevel(int A_0, int A_1)
		{
		    ValidateHeight(A_0);
			ValidateLevel(A_1);
		}

		internal static void ValidateLevel(int A_0)
		{
			if(A_0<0)
			{
				throw new ArgumentOutOfRangeException("Level cannot be less than zero");
			}
		}

		internal void SetRowLevel(int A_0, int A_1)
		{
			ValidateRowIndex(A_0);
			ValidateLevel(A_1);
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetLevel(vD0.Offset, A_1);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Locked rows are left out of visibleRowCount. The early return keeps the counter from
		/// drifting on repeated calls.
		/// </summary>
		internal void SetRowLocked(int A_0, bool A_1)
		{
			ValidateRowIndex(A_0);
			RowSlot vD0=patternSlots[A_0];
			if(patternTables[vD0.Block].GetRow(vD0.Offset).Locked==A_1)
				return;
			if(A_1)
				visibleRowCount--;
			else
				visibleRowCount++;
			patternTables[vD0.Block].SetLocked(vD0.Offset, A_1);
		}

		internal void SetRowMarked(int A_0, bool A_1)
		{
			ValidateRowIndex(A_0);
			RowSlot vD0=patternSlots[A_0];
			if(patternTables[vD0.Block].GetRow(vD0.Offset).Marked==A_1)
				return;
			patternTables[vD0.Block].SetMarked(vD0.Offset, A_1);
		}

		internal void SetRowTreeButton(int A_0, iGTreeButtonState A_1)
		{
			ValidateRowIndex(A_0);
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetTreeButton(vD0.Offset, A_1);
			if(isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// No index validation here or in SetRowExpandedFlag.
		/// </summary>
		internal void SetRowSlotState(int A_0, int A_1, bool A_2)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetSlotState(vD0.Offset, A_1, A_2);
		}

		internal void SetRowExpandedFlag(int A_0, bool A_1)
		{
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetExpandedFlag(vD0.Offset, A_1);
		}

		internal void SetRowStyle(int A_0, iGCellStyle A_1)
		{
            ValidateRowIndex(A_0);
            ApplyRowStyle(A_0, A_1);
		}
		
        internal void ApplyRowStyle(int A_0, iGCellStyle A_1)
		{			
			RowSlot vD0=patternSlots[A_0];
			patternTables[vD0.Block].SetStyle(vD0.Offset, A_1);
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
