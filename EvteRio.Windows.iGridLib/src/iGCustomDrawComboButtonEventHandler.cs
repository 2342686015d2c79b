/*
 * Signature of handlers that receive the sender and the combo button custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawComboButtonEventHandler(object sender, iGCustomDrawComboButtonEventArgs e);
}
