/*
 * Signature of handlers that receive the sender and the text-changed arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGTextBoxTextChangedEventHandler(object sender, iGTextBoxTextChangedEventArgs e);
}
