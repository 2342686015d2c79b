using System;

namespace EvteRio.Windows.iGridLib
{
	internal class GridScrollBar
	{
		internal int GetScrollPosition()
		{
			throw new NotImplementedException();
		}
		internal void SetLocked(bool value)
		{
			throw new NotImplementedException();
		}
	}
}
