using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal class RowHeaderPainter
	{
		internal int GetWidth()
		{
			throw new NotImplementedException();
		}
			internal void DrawCell(Graphics g, int x, int y, int height, int rowIndex, iGControlState state, iGRowHdrGlyph glyph, Color backColor, bool inColMove, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal void DrawCell(Graphics g, int x, int y, int width, int height, int rowIndex, iGControlState state, iGRowHdrGlyph glyph, iGStyleBase style, bool flag, bool drawBackground, bool drawSystemBackground, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
	}
}
