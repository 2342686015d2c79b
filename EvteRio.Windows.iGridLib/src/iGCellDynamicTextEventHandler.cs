/*
 * Handler signature taking the sender and an iGCellDynamicTextEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCellDynamicTextEventHandler(object sender, iGCellDynamicTextEventArgs e);
}
