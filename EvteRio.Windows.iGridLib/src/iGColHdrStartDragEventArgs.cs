/*
 * Announces the start of a column header drag by row and column; DoDefault starts true and is the
 * only settable property.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColHdrStartDragEventArgs : EventArgs
	{
		public iGColHdrStartDragEventArgs(int rowIndex, int colIndex)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public bool DoDefault { get; set; }
	}
}
