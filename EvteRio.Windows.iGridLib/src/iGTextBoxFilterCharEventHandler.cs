/*
 * Signature of handlers that receive the sender and the character filter arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGTextBoxFilterCharEventHandler(object sender, iGTextBoxFilterCharEventArgs e);
}
