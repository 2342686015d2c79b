using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal class ControlPaintProvider
	{
		internal HeaderPainter GetControlPaint()
		{
			throw new NotImplementedException();
		}
		internal Color GetBackColor()
		{
			throw new NotImplementedException();
		}
		internal bool IsThemeActive()
		{
			throw new NotImplementedException();
		}
		internal bool GetSystemStyles()
		{
			throw new NotImplementedException();
		}
		internal void SetSystemStyles(bool value)
		{
			throw new NotImplementedException();
		}
	}
}
