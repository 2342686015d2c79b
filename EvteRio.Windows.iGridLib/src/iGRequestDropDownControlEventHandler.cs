/*
 * Signature of handlers that receive the sender and the drop-down control request.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGRequestDropDownControlEventHandler(object sender, iGRequestDropDownControlEventArgs e);
}
