namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The text and selection of the grid's open text box edit (the grid's TextBox property).
	/// Without an open edit the getters return an empty text, 0 and null, and the setters do
	/// nothing.
	/// </summary>
	public class iGTextBox
	{
		private readonly iGrid grid;

		internal iGTextBox(iGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>The text being edited.</summary>
		public string Text { get { return grid.GetEditText(); } set { grid.SetEditText(value); } }

		/// <summary>The start of the selection (the caret when nothing is selected).</summary>
		public int SelectionStart { get { return grid.GetEditSelectionStart(); } set { grid.SetEditSelectionStart(value); } }

		/// <summary>The number of selected characters.</summary>
		public int SelectionLength { get { return grid.GetEditSelectionLength(); } set { grid.SetEditSelectionLength(value); } }

		/// <summary>The selected text; setting it replaces the selection.</summary>
		public string SelectedText { get { return grid.GetEditSelectedText(); } set { grid.SetEditSelectedText(value); } }
	}
}
