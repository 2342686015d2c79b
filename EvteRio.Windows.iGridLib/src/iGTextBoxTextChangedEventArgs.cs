/*
 * Carries only the cell's row and column indexes; handlers get no text through these arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBoxTextChangedEventArgs : EventArgs
	{
		public iGTextBoxTextChangedEventArgs(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}
}
