/*
 * Reports a click on a column header cell with its row, column, extra row, bounds and the modifier
 * keys held; every property is fixed except DoDefault.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGColHdrClickEventArgs : EventArgs
	{
		public iGColHdrClickEventArgs(int rowIndex, int colIndex, int extraRow, Rectangle bounds, Keys modifierKeys)
		{
			// DoDefault starts true and stays so unless a handler clears it.
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			ExtraRow = extraRow;
			Bounds = bounds;
			ModifierKeys = modifierKeys;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int ExtraRow { get; private set; }
		public Rectangle Bounds { get; private set; }
		public Keys ModifierKeys { get; private set; }
		public bool DoDefault { get; set; }
	}
}
