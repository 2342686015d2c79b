/*
 * Signature of handlers that receive the sender and the level indent custom-draw arguments.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGCustomDrawLevelIndentPartEventHandler(object sender, iGCustomDrawLevelIndentPartEventArgs e);
}
