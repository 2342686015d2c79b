/*
 * Passes one cell's selection and focus state and its colors and font to a handler.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCellDynamicFormattingEventArgs : EventArgs
	{
		public iGCellDynamicFormattingEventArgs(int rowIndex, int colIndex, bool selected, bool focused, Color backColor, Color foreColor, Font font)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Selected = selected;
			Focused = focused;
			BackColor = backColor;
			ForeColor = foreColor;
			Font = font;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public bool Selected { get; private set; }
		public bool Focused { get; private set; }
		/// <summary>
		/// Selected and Focused stay read-only, while a handler may replace BackColor, ForeColor
		/// and Font.
		/// </summary>
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
	}
}
