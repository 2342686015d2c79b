/*
 * Signature of handlers that receive the sender and the edit request arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGRequestEditEventHandler(object sender, iGRequestEditEventArgs e);
}
