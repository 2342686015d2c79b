/*
 * Signature of handlers that receive the sender and the background custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawBackgroundEventHandler(object sender, iGCustomDrawBackgroundEventArgs e);
}
