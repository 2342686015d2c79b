/*
 * Handler signature taking the sender and an iGCellDynamicStringFormatEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCellDynamicStringFormatEventHandler(object sender, iGCellDynamicStringFormatEventArgs e);
}
