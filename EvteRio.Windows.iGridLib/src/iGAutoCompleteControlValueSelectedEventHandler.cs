/*
 * Handler signature taking the sender and an iGAutoCompleteControlValueSelectedEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGAutoCompleteControlValueSelectedEventHandler(object sender, iGAutoCompleteControlValueSelectedEventArgs e);
}
