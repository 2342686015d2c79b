using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		/// <summary>
		/// Starts a press. On a column header cell ColHdrMouseDown is raised first, and unless a
		/// handler sets DoDefault to false a left press on a divider starts a resize (a drag of
		/// the header starts in OnMouseMove). On a cell the left button makes it current and
		/// selects (Shift extends, Control toggles), a tree button expands or collapses the row
		/// and the combo button of the current cell opens its drop-down; a plain press starts a
		/// drag selection. A left press on a row header selects the row. Nothing happens while
		/// MouseDownLocked is set or an edit that could not be committed keeps the focus.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (mouseDownLocked || IsEditing)
				return;
			if (!mouseData.IsEmpty && mouseData.controlState == iGControlState.Pressed)
				return;
			bool onDivider;
			MouseState hit = HitTestPoint(e.X, e.Y, out onDivider);
			UpdateDividerCursor(hit, onDivider);
			ResetMouseState();
			if (hit == null)
				return;
			// Every press starts from a new state: lastDragColHdr is -1 again, so a header dragged
			// in an earlier press can be dragged again.
			hit.controlState = iGControlState.Pressed;
			hit.buttons = e.Button;
			hit.pressLocation = e.Location;
			hit.MouseInside = true;
			mouseData = hit;
			isCaptured = true;
			isTrackingMouse = true;
			suppressClick = false;
			bool left = e.Button == MouseButtons.Left;
			Keys modifiers = ModifierKeys;
			bool shift = (modifiers & Keys.Shift) == Keys.Shift;
			bool control = (modifiers & Keys.Control) == Keys.Control;
			if (hit.areaType == ElementState.ColHdr)
			{
				if (!RaiseColumnHeaderMouseDown(e.Button))
				{
					// The press is not handled: no resize, drag or click follows.
					if (!mouseData.IsEmpty)
					{
						mouseData.controlState = iGControlState.Hot;
						mouseData.buttons = MouseButtons.None;
					}
				}
				else if (!mouseData.IsEmpty && left && Cursor == hotTrackCursor)
					BeginColumnResizeState();
			}
			else if (hit.areaType == ElementState.Cell && left)
			{
				int row = hit.rowOrLevel;
				int col = ColIndexesByOrder[hit.colOrder];
				bool wasCurrent = IsCellCurrent(row, col);
				// The ellipsis and combo buttons show only in the current cell.
				if (!wasCurrent && !forceTreeButtons && (hit.ControlUnderMouse == iGControl.ComboButton || hit.ControlUnderMouse == iGControl.EllipsisButton))
					hit.ControlUnderMouse = iGControl.None;
				if (hit.ControlUnderMouse == iGControl.TreeButton)
					ToggleRowExpanded(row);
				else
				{
					pressedCellWasCurrent = wasCurrent;
					MoveCurrentCellAndSelect(row, col, shift, control, false);
					if (hit.ControlUnderMouse == iGControl.ComboButton)
						ShowCurrentCellDropDown(Keys.None);
					else if (hit.ControlUnderMouse == iGControl.None && !shift && !control)
						hit.operationState = new LayoutInfo { RowIndex = row, ColIndex = hit.colOrder };
				}
			}
			else if (hit.areaType == ElementState.RowHdr && left)
			{
				int row = hit.rowOrLevel;
				int col = currentCell.IsEmpty ? 0 : currentCell.colIndex;
				MoveCurrentCellAndSelect(row, GetColumnForRow(row, col), shift, control, true);
			}
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// While a press lasts: a divider drag resizes, a left drag of a header cell moves its
		/// column (after 5 pixels), a drag selection follows the pointer, and a pressed button
		/// or check box shows whether the pointer is still on it. Otherwise the element under the
		/// pointer becomes hot, the cursor turns into the resize cursor over a divider that can
		/// be dragged, and ColHdrMouseEnter and ColHdrMouseMove are raised over header cells.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!mouseData.IsEmpty && mouseData.controlState == iGControlState.Pressed)
			{
				if (IsDividerDragActive())
				{
					if (mouseData.operationState is ViewportState)
						ResizeColumnByDrag(e.X, ((ViewportState)mouseData.operationState).LastMouseX);
				}
				else if (mouseData.areaType == ElementState.ColHdr)
				{
					if (mouseData.buttons == MouseButtons.Left && !mouseData.IsRowHdrHdr)
						PaintDragIndicator(e.X, e.Y);
				}
				else if (mouseData.areaType == ElementState.Cell)
					TrackCellPress(e.X, e.Y);
				return;
			}
			UpdateHover(e.X, e.Y, true, e.Button);
		}

		/// <summary>
		/// Ends a press. On a header cell it ends a resize or a drag, or else a left release on
		/// the pressed cell is a click: ColHdrClick is raised and, unless a handler sets DoDefault
		/// to false, the grid sorts by the column; then ColHdrMouseUp is raised. On a cell a drag
		/// selection selects its range, a check box still under the pointer toggles, and a plain
		/// click on the cell may start an edit (StartCellEditOnClick).
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bool wasDoubleClick = suppressClick;
			suppressClick = false;
			isCaptured = false;
			isTrackingMouse = false;
			if (mouseData.IsEmpty || mouseData.controlState != iGControlState.Pressed)
			{
				UpdateHover(e.X, e.Y, false, MouseButtons.None);
				return;
			}
			Keys modifiers = ModifierKeys;
			if (mouseData.areaType == ElementState.ColHdr)
			{
				bool click = false;
				if (IsDividerDragActive())
					FinishColumnResize(true);
				else if (IsColumnDragActive())
				{
					CompleteColumnDrop(true);
					if (!mouseData.IsEmpty)
						mouseData.operationState = null;
				}
				else
					click = mouseData.buttons == MouseButtons.Left && !wasDoubleClick && mouseData.clientBounds.Contains(e.Location);
				if (mouseData.IsEmpty)
				{
					UpdateHover(e.X, e.Y, false, MouseButtons.None);
					return;
				}
				mouseData.controlState = iGControlState.Hot;
				mouseData.buttons = MouseButtons.None;
				int sortColumn = -1;
				if (click && RaiseColumnHeaderClick(modifiers) && !mouseData.IsEmpty && !mouseData.IsRowHdrHdr)
					sortColumn = getColIndex(mouseData.rowOrLevel, mouseData.colOrder);
				if (!mouseData.IsEmpty)
					RaiseColumnHeaderMouseUp(modifiers, e.Button);
				if (sortColumn >= 0)
					SortByHeaderClick(sortColumn, modifiers);
			}
			else if (mouseData.areaType == ElementState.Cell)
			{
				bool clickOnCell = mouseData.buttons == MouseButtons.Left && mouseData.ControlUnderMouse == iGControl.None && !wasDoubleClick &&
					(modifiers & (Keys.Shift | Keys.Control)) == Keys.None;
				int row = mouseData.rowOrLevel;
				int order = mouseData.colOrder;
				if (IsMouseSelecting())
				{
					LayoutInfo anchor = (LayoutInfo)mouseData.operationState;
					mouseData.operationState = null;
					if (anchor.RowIndex != row || anchor.ColIndex != order)
					{
						SelectRange(new iGCellNavigator(anchor.RowIndex, ColIndexesByOrder[anchor.ColIndex]), row, ColIndexesByOrder[order], RowMode);
						clickOnCell = false;
					}
				}
				else if (mouseData.buttons == MouseButtons.Left && mouseData.ControlUnderMouse == iGControl.CheckBox && mouseData.MouseInside)
					ToggleCheckBox(row, ColIndexesByOrder[order]);
				mouseData.controlState = iGControlState.Hot;
				mouseData.buttons = MouseButtons.None;
				if (clickOnCell)
					StartCellEditOnClick(row, ColIndexesByOrder[order], pressedCellWasCurrent);
			}
			else
			{
				mouseData.controlState = iGControlState.Hot;
				mouseData.buttons = MouseButtons.None;
			}
			if (isVisualReady)
				Invalidate();
			UpdateHover(e.X, e.Y, false, MouseButtons.None);
		}

		/// <summary>
		/// A double click on a divider raises ColDividerDoubleClick and, unless a handler sets
		/// DoDefault to false, fits the column to its contents; on a header cell it raises
		/// ColHdrDoubleClick; on a cell it starts an edit. The release that follows is no click.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button != MouseButtons.Left || mouseData.IsEmpty)
				return;
			suppressClick = true;
			if (mouseData.areaType == ElementState.ColHdr)
			{
				if (Cursor == hotTrackCursor && !mouseData.IsRowHdrHdr && !mouseData.isOnGroupBox)
				{
					// The second press started a resize; it is dropped so its release keeps the new width.
					if (IsDividerDragActive())
						FinishColumnResize(false);
					if (mouseData.IsEmpty)
						return;
					int order = mouseData.colOrder + mouseData.colSpan - 1;
					while (order > mouseData.colOrder && !IsOrderShown(order))
						order--;
					if (RaiseColumnDividerDoubleClick(mouseData.rowOrLevel, order))
						AutoFitColumnToContents(ColIndexesByOrder[order]);
				}
				else
					RaiseColumnHeaderDoubleClick();
			}
			else if (mouseData.areaType == ElementState.Cell && mouseData.ControlUnderMouse == iGControl.None)
				StartCellEdit(mouseData.rowOrLevel, ColIndexesByOrder[mouseData.colOrder], '\0');
		}

		/// <summary>The pointer left the grid: the hover ends (a press goes on).</summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!mouseData.IsEmpty && mouseData.controlState == iGControlState.Pressed)
				return;
			if (Cursor == hotTrackCursor)
				ResetCursor();
			ResetMouseState();
		}

		/// <summary>The grid lost the mouse capture during a press: a resize or a drag is cancelled and the press ends.</summary>
		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			base.OnMouseCaptureChanged(e);
			if (mouseData.IsEmpty || mouseData.controlState != iGControlState.Pressed)
				return;
			CancelMouseOperation();
		}

		/// <summary>
		/// Escape cancels a resize or a column drag; F2 and Return start editing the current cell
		/// ('\0' and '\r'); F4 opens the drop-down of the current cell; the navigation keys move
		/// the current cell (MoveCurCellByKey).
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			bool plain = e.Modifiers == Keys.None;
			switch (e.KeyCode)
			{
				case Keys.Escape:
					if (!mouseData.IsEmpty && mouseData.controlState == iGControlState.Pressed && (IsDividerDragActive() || IsColumnDragActive()))
					{
						CancelMouseOperation();
						e.Handled = true;
					}
					break;
				case Keys.F2:
					if (plain && !currentCell.IsEmpty)
						e.Handled = StartCellEdit(currentCell.rowIndex, currentCell.colIndex, '\0');
					break;
				case Keys.Return:
					if (plain && !currentCell.IsEmpty)
						e.Handled = StartCellEdit(currentCell.rowIndex, currentCell.colIndex, '\r');
					break;
				case Keys.F4:
					if (plain && !currentCell.IsEmpty && !IsEditing)
						e.Handled = ShowCurrentCellDropDown(Keys.F4);
					break;
				default:
					e.Handled = MoveCurCellByKey(e.KeyCode, e.Shift, e.Control, e.Alt);
					break;
			}
		}

		/// <summary>A typed character starts editing the current cell with it.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || currentCell.IsEmpty || char.IsControl(e.KeyChar))
				return;
			e.Handled = StartCellEdit(currentCell.rowIndex, currentCell.colIndex, e.KeyChar);
		}

		/// <summary>The arrows, PageUp, PageDown, Home and End move the current cell, so the grid takes them.</summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if ((keyData & Keys.Alt) == Keys.None)
			{
				switch (keyData & Keys.KeyCode)
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.Home:
					case Keys.End:
						return true;
				}
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Tab and Shift+Tab move the current cell where Tab moves the focused cell
		/// (tabMovesFocus), as they do from the edit box; at the last cell, or otherwise, the
		/// focus leaves the grid.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (tabMovesFocus && (keyData & Keys.KeyCode) == Keys.Tab && (keyData & (Keys.Control | Keys.Alt)) == Keys.None &&
				MoveCurCellByKey(Keys.Tab, (keyData & Keys.Shift) == Keys.Shift, false, false))
				return true;
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (isVisualReady)
				Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// The element under the pointer becomes the hot one; the cursor shows whether a divider
		/// can be dragged there; over a header cell ColHdrMouseEnter is raised when it is another
		/// cell, and ColHdrMouseMove when the pointer moved.
		/// </summary>
		private void UpdateHover(int x, int y, bool moved, MouseButtons button)
		{
			bool onDivider;
			MouseState hit = HitTestPoint(x, y, out onDivider);
			UpdateDividerCursor(hit, onDivider);
			if (hit == null)
			{
				ResetMouseState();
				return;
			}
			hit.controlState = iGControlState.Hot;
			hit.pressLocation = new System.Drawing.Point(x, y);
			bool entered = !IsSameElement(hit, mouseData);
			if ((entered || hit.ControlUnderMouse != mouseData.ControlUnderMouse) && isVisualReady)
				Invalidate();
			mouseData = hit;
			if (hit.areaType != ElementState.ColHdr)
				return;
			if (entered)
			{
				RaiseColumnHeaderMouseEnter();
				if (mouseData.IsEmpty)
					return;
			}
			if (moved)
				RaiseColumnHeaderMouseMove(button);
		}

		/// <summary>Over a divider whose columns can be resized the cursor is the resize cursor.</summary>
		private void UpdateDividerCursor(MouseState hit, bool onDivider)
		{
			if (hit != null && onDivider && IsColumnSpanResizable(true, hit.colOrder, hit.colSpan))
				Cursor = hotTrackCursor;
			else if (Cursor == hotTrackCursor)
				ResetCursor();
		}

		/// <summary>
		/// A press on a cell follows the pointer: a drag selection moves its far end to the cell
		/// under it, a pressed button or check box shows whether the pointer is still on it.
		/// </summary>
		private void TrackCellPress(int x, int y)
		{
			if (IsMouseSelecting())
			{
				int row = GetRowAt(y);
				int order = GetColumnOrderAt(x);
				if (row < 0 || order < 0 || IsGroupRow(row) || row == mouseData.rowOrLevel && order == mouseData.colOrder)
					return;
				mouseData.rowOrLevel = row;
				mouseData.colOrder = order;
				if (isVisualReady)
					Invalidate();
				return;
			}
			if (mouseData.ControlUnderMouse == iGControl.None)
				return;
			bool onDivider;
			MouseState hit = HitTestPoint(x, y, out onDivider);
			bool inside = hit != null && IsSameElement(hit, mouseData) && hit.ControlUnderMouse == mouseData.ControlUnderMouse;
			if (inside == mouseData.MouseInside)
				return;
			mouseData.MouseInside = inside;
			if (isVisualReady)
				Invalidate();
		}

		/// <summary>
		/// Opens the drop-down of the current cell where it has one (its combo button, F4);
		/// false when it has none.
		/// </summary>
		private bool ShowCurrentCellDropDown(Keys key)
		{
			int row = currentCell.rowIndex;
			int col = currentCell.colIndex;
			if (!CanShowDropDown(row, col))
				return false;
			ShowDropDownForCell('\0', key, GetCell(row, col).Style, GetRowData(row).Style, columns[col].CellStyle, true);
			return true;
		}

		/// <summary>Cancels a resize or a column drag under way and ends the press.</summary>
		private void CancelMouseOperation()
		{
			if (IsDividerDragActive())
				FinishColumnResize(false);
			else if (IsColumnDragActive())
				CompleteColumnDrop(false);
			if (!mouseData.IsEmpty && mouseData.operationState is RenderInfo)
				mouseData.operationState = null;
			isCaptured = false;
			isTrackingMouse = false;
			ResetMouseState();
		}
	}
}
