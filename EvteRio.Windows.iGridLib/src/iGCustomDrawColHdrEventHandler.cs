/*
 * Signature of handlers that receive the sender and the column header custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawColHdrEventHandler(object sender, iGCustomDrawColHdrEventArgs e);
}
