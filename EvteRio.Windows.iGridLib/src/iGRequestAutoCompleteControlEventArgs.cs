/*
 * Lets a handler supply an auto-complete control for a cell; Control starts as the passed value
 * and, unlike the indexes, can be replaced.
 */
using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGRequestAutoCompleteControlEventArgs : EventArgs
	{
		public iGRequestAutoCompleteControlEventArgs(int rowIndex, int colIndex, IiGAutoCompleteControl control)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Control = control;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public IiGAutoCompleteControl Control { get; set; }
	}
}
