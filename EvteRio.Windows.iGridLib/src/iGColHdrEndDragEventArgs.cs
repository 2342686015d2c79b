/*
 * Reports where a column header drag ended: the target index and whether it landed on the group
 * box.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColHdrEndDragEventArgs : EventArgs
	{
		public iGColHdrEndDragEventArgs(int rowIndex, int colIndex, int toIndex, bool toGroupBox)
		{
			// DoDefault starts true and is the only property a handler can change.
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			ToIndex = toIndex;
			ToGroupBox = toGroupBox;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int ToIndex { get; private set; }
		public bool ToGroupBox { get; private set; }
		public bool DoDefault { get; set; }
	}
}
