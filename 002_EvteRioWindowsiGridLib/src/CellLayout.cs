using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal static class CellLayout
	{
		internal static void CalcContentBounds(ref int x, ref int y, int width, int height, int contentWidth, int contentHeight, ContentAlignment align, iGIndent indent, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal static iGIndent MirrorIndent(iGIndent indent)
		{
			throw new NotImplementedException();
		}
	}
}
