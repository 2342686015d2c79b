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
		internal bool hideDropDownOnDeactivate;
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
		/// <summary>
		/// Commits an open edit before rows or columns change; an edit that cannot be committed is
		/// cancelled.
		/// </summary>
		internal void EndEditing()
		{
			if (TryCommitEdit(null, false))
				CancelCellEdit();
		}
		internal bool CanShowDropDown(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal void ShowDropDownForCell(char keyChar, Keys key, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle, bool flag)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellDropDownBounds(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool IsDropDownOpening()
		{
			throw new NotImplementedException();
		}
		internal bool ShouldFilterChar(char c)
		{
			throw new NotImplementedException();
		}
		/// <summary>A text cell with a drop-down control shows and edits through that control.</summary>
		internal bool UsesDropDownControl(SortMode drawType, IiGDropDownControl control)
		{
			return control != null && drawType == SortMode.Descending;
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
