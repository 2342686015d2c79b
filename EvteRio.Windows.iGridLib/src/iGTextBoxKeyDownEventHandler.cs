/*
 * Signature of handlers that receive the sender and the text box key-down arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGTextBoxKeyDownEventHandler(object sender, iGTextBoxKeyDownEventArgs e);
}
