using System;

namespace EvteRio.Windows.iGridLib
{
	internal class PaintAdapter : GridScrollBar
	{
		internal void SetControlPaint(IiGControlPaint value)
		{
			throw new NotImplementedException();
		}
	}
}
