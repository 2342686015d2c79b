/*
 * Carries key data and cell indexes; unlike the key-down arguments there is no DoDefault, so
 * nothing is writable.
 */
using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBoxKeyUpEventArgs : EventArgs
	{
		public iGTextBoxKeyUpEventArgs(int rowIndex, int colIndex, Keys keyData)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			KeyData = keyData;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public Keys KeyData { get; private set; }
	}
}
