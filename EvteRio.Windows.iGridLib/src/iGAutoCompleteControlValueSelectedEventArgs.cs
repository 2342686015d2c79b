/*
 * Holds the selected value in one settable property, which starts null.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGAutoCompleteControlValueSelectedEventArgs : EventArgs
	{
		public object Value { get; set; }
	}
}
