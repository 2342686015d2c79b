using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The text and image a cell is about to show. A handler may change both; whether the cell
	/// shows text and an image at all is decided before and stays.
	/// </summary>
	public class iGCellDynamicTextEventArgs : EventArgs
	{
		public iGCellDynamicTextEventArgs(int rowIndex, int colIndex, string text, int imageIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Text = text;
			ImageIndex = imageIndex;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public string Text { get; set; }
		public int ImageIndex { get; set; }
	}
}
