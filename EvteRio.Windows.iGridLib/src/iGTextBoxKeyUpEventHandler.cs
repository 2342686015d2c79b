/*
 * Signature of handlers that receive the sender and the text box key-up arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGTextBoxKeyUpEventHandler(object sender, iGTextBoxKeyUpEventArgs e);
}
