/*
 * Handler signature taking the sender and an iGColOrderChangedEventArgs.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public delegate void iGColOrderChangedEventHandler(object sender, iGColOrderChangedEventArgs e);
}
