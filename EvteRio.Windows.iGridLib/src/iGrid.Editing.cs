using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal bool defaultReadOnly;
		internal bool defaultSingleClickEdit;
		internal bool silentValidation;
		/// <summary>
		/// A drop-down list hides when it loses activation, unless a caller switches this off (for
		/// example while the list opens a dialog of its own).
		/// </summary>
		internal bool hideDropDownOnDeactivate = true;
		internal bool keepEditFocus;
		internal bool editProceeding;
		internal bool tabMovesFocus;
		internal bool comboButtonPressed;
		internal iGCellNavigator editCell;
		internal Direction editState;
		internal CellEditTextBox editTextBox;
		internal iGTextBox textBox;
		internal DropDownHandler dropDownManager;
		internal IiGAutoCompleteControl autoCompleteControl;
		internal Control autoCompleteDropDown;
		/// <summary>The drop-down list shown for dropDownCell, or null when no list is shown.</summary>
		internal IiGDropDownControl dropDownList;
		internal iGCellNavigator dropDownCell = iGCellNavigator.Empty;
		/// <summary>
		/// Commits an open edit before rows or columns change; an edit that cannot be committed is
		/// cancelled.
		/// </summary>
		internal void EndEditing()
		{
			if (TryCommitEdit(null, false))
				CancelCellEdit();
		}
		/// <summary>
		/// Starts editing a cell as a key or a typed character asks: keyChar is '\0' for F2 and a
		/// double click, '\r' for Return, otherwise the typed character. Returns true when an edit
		/// started.
		/// </summary>
		internal bool StartCellEdit(int rowIndex, int colIndex, char keyChar)
		{
			return StartEdit(rowIndex, colIndex, keyChar, false);
		}
		/// <summary>
		/// Starts editing a clicked cell where a single click edits it: a cell that was current
		/// before the click, any cell where SingleClickEdit (the style's, else the grid's) is set.
		/// </summary>
		internal bool StartCellEditOnClick(int rowIndex, int colIndex, bool wasCurrent)
		{
			if (!wasCurrent)
			{
				Cell cell = GetCell(rowIndex, colIndex);
				if (!PickSingleClickEdit(cell.Style, GetRowData(rowIndex).Style, GetColumnInfo(colIndex).CellStyle))
					return false;
			}
			return StartEdit(rowIndex, colIndex, '\0', true);
		}
		/// <summary>
		/// The text box starts with the cell's text, or with a typed character once TextBoxFilterChar
		/// let it through; RequestEdit may refuse the edit or change that text.
		/// </summary>
		private bool StartEdit(int rowIndex, int colIndex, char keyChar, bool singleClick)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			if (!IsCellEditable(cell.Style, GetRowData(rowIndex).Style, GetColumnInfo(colIndex).CellStyle))
				return false;
			string text;
			switch (keyChar)
			{
				case '\0':
				case '\r':
					text = FormatCellText(rowIndex, colIndex);
					break;
				default:
					if (!ShouldFilterChar(keyChar) || !RaiseTextBoxFilterChar(rowIndex, colIndex, ref keyChar, false))
						return false;
					text = keyChar.ToString();
					break;
			}
			if (!RaiseRequestEdit(rowIndex, colIndex, keyChar, ref text, singleClick))
				return false;
			BeginCellEdit(rowIndex, colIndex, text, keyChar);
			return IsEditing;
		}
		/// <summary>The grid's ReadOnly, or the style's ReadOnly or Enabled, keeps a cell from editing.</summary>
		private bool IsCellEditable(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			return !defaultReadOnly && !PickReadOnly(cellStyle, rowStyle, colStyle) && PickEnabled(cellStyle, rowStyle, colStyle);
		}
		/// <summary>
		/// An editable cell with a combo button and a drop-down control.
		/// </summary>
		internal bool CanShowDropDown(int rowIndex, int colIndex)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			iGCellStyle rowStyle = GetRowData(rowIndex).Style;
			iGCellStyle colStyle = GetColumnInfo(colIndex).CellStyle;
			if (!IsCellEditable(cell.Style, rowStyle, colStyle))
				return false;
			IiGDropDownControl control = ResolveDropDownControl(rowIndex, colIndex, false, cell.Style, rowStyle, colStyle, false);
			return HasComboButton(PickDrawType(cell.Style, rowStyle, colStyle), PickDrawTypeFlags(cell.Style, rowStyle, colStyle), control) && control != null;
		}
		/// <summary>
		/// Opens the drop-down list of the current cell under it (F4 or its combo button); activate:
		/// the list takes the focus. The value the list selects is stored in the cell with its item
		/// (AuxValue) and image.
		/// </summary>
		internal void ShowDropDownForCell(char keyChar, Keys key, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle, bool activate)
		{
			if (currentCell.IsEmpty)
				return;
			int rowIndex = currentCell.rowIndex;
			int colIndex = currentCell.colIndex;
			IiGDropDownControl list = ResolveDropDownControl(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, false);
			if (list == null)
				return;
			bool isAlternate = IsRowAlternateShaded(rowIndex);
			Font cellFont = ResolveCellFont(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, iGControlState.Normal, isAlternate, !isAlternate, false, false);
			Control content = list.GetDropDownControl(this, cellFont, typeof(IiGDropDownControl));
			if (content == null)
				return;
			HideDropDown();
			EnsureCellVisible(rowIndex, colIndex);
			EnsureDropDown();
			dropDownList = list;
			dropDownCell = currentCell;
			list.ValueSelected += new iGAutoCompleteControlValueSelectedEventHandler(HandleDropDownValueSelected);
			dropDownManager.SetStayOpen(!hideDropDownOnDeactivate);
			dropDownManager.Show(this, GetCellDropDownBounds(rowIndex, colIndex), list, content, activate, false);
			PaintCurCellComboButton();
		}
		private void HandleDropDownValueSelected(object sender, iGAutoCompleteControlValueSelectedEventArgs e)
		{
			iGCellNavigator cell = dropDownCell;
			HideDropDown();
			UpdateCellValue(cell.rowIndex, cell.colIndex, e.Value, true, true);
			Focus();
		}
		/// <summary>The drop-down form has hidden: a drop-down list shown for a cell is released.</summary>
		internal void HandleDropDownHidden()
		{
			if (dropDownList == null)
				return;
			dropDownList.ValueSelected -= new iGAutoCompleteControlValueSelectedEventHandler(HandleDropDownValueSelected);
			dropDownList = null;
			dropDownCell = iGCellNavigator.Empty;
			PaintCurCellComboButton();
		}
		/// <summary>Where a drop-down opens: under the part of the cell the text box covers.</summary>
		internal Rectangle GetCellDropDownBounds(int rowIndex, int colIndex)
		{
			return GetEditBounds(rowIndex, colIndex);
		}
		/// <summary>A drop-down list is open for the current cell: its combo button looks pressed.</summary>
		internal bool IsDropDownOpening()
		{
			return dropDownList != null && IsCellCurrent(dropDownCell.rowIndex, dropDownCell.colIndex);
		}
		/// <summary>Printable characters reach TextBoxFilterChar; control characters pass unfiltered.</summary>
		internal bool ShouldFilterChar(char c)
		{
			return !char.IsControl(c);
		}
		/// <summary>A text cell with a drop-down control shows and edits through that control.</summary>
		internal bool UsesDropDownControl(SortMode drawType, IiGDropDownControl control)
		{
			return control != null && drawType == SortMode.Text;
		}
		/// <summary>A cell shows a combo button where it uses a drop-down control.</summary>
		internal bool HasComboButton(SortMode drawType, CellDrawFlags flags, IiGDropDownControl control)
		{
			return UsesDropDownControl(drawType, control);
		}
		/// <summary>
		/// Raises CellDynamicText; the handlers may change the text and the image index.
		/// </summary>
		internal void RaiseCellDynamicText(int rowIndex, int colIndex, ref string text, ref int imageIndex)
		{
			iGCellDynamicTextEventArgs e = new iGCellDynamicTextEventArgs(rowIndex, colIndex - 1, text, imageIndex);
			OnCellDynamicText(e);
			text = e.Text;
			imageIndex = e.ImageIndex;
		}
	}
}
