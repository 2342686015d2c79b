/*
 * Handler signature taking the sender and an iGCellDynamicFormattingEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCellDynamicFormattingEventHandler(object sender, iGCellDynamicFormattingEventArgs e);
}
