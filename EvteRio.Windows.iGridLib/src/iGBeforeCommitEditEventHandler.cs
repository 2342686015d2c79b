/*
 * Handler signature taking the sender and an iGBeforeCommitEditEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGBeforeCommitEditEventHandler(object sender, iGBeforeCommitEditEventArgs e);
}
