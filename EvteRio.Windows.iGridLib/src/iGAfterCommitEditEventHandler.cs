/*
 * Handler signature taking the sender and an iGAfterCommitEditEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGAfterCommitEditEventHandler(object sender, iGAfterCommitEditEventArgs e);
}
