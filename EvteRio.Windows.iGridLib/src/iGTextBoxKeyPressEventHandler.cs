/*
 * Signature of handlers that receive the sender and the text box key-press arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGTextBoxKeyPressEventHandler(object sender, iGTextBoxKeyPressEventArgs e);
}
