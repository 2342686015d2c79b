using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal static class CheckBoxRenderer
	{
		internal static void FillRectangle(Graphics g, Brush brush, int x, int y, int width, int height)
		{
			throw new NotImplementedException();
		}
		internal static void DrawCheckmark(Graphics g, Color color, int x, int y, int size)
		{
			throw new NotImplementedException();
		}
		internal static void DrawThreeDots(Graphics g, Color color, int x, int y, int width, int height)
		{
			throw new NotImplementedException();
		}
		internal static void DrawArrow(Graphics g, Color color, int x, int y, int size, SortArrow arrow)
		{
			throw new NotImplementedException();
		}
	}
}
