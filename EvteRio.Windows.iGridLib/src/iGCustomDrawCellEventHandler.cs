/*
 * Signature of handlers that receive the sender and the cell custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawCellEventHandler(object sender, iGCustomDrawCellEventArgs e);
}
