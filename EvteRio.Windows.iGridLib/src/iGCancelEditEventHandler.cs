/*
 * Handler signature taking the sender and an iGCancelEditEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCancelEditEventHandler(object sender, iGCancelEditEventArgs e);
}
