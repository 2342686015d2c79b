/*
 * Signature of handlers that receive the sender and the auto-complete control request.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGRequestAutoCompleteControlEventHandler(object sender, iGRequestAutoCompleteControlEventArgs e);
}
