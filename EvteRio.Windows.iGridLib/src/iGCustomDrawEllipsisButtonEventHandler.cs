/*
 * Signature of handlers that receive the sender and the ellipsis button custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawEllipsisButtonEventHandler(object sender, iGCustomDrawEllipsisButtonEventArgs e);
}
