/*
 * Lets a handler supply a drop-down control for a cell; Control starts as the passed value and
 * alone can be replaced.
 */
using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGRequestDropDownControlEventArgs : EventArgs
	{
		public iGRequestDropDownControlEventArgs(int rowIndex, int colIndex, IiGDropDownControl control)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Control = control;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public IiGDropDownControl Control { get; set; }
	}
}
