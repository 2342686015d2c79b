using System;

namespace EvteRio.Windows.iGridLib
{
	internal delegate void CellEventHandler(object sender, HandleDestroyedEventArgs e);
}
