using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The row header strip: its width and its cells. A cell is drawn in the header style (the
	/// header painter when the grid draws the system background, else a fill with the back
	/// colour, lighter when hot and darker when pressed or when its row is selected). The glyph
	/// is always iGRowHdrGlyph.None, which draws nothing.
	/// </summary>
	internal class RowHeaderPainter
	{
		private readonly iGrid grid;

		/// <summary>The width of the strip in pixels; 0 hides the row header.</summary>
		internal int Width = 20;

		internal RowHeaderPainter(iGrid grid)
		{
			this.grid = grid;
		}

		internal int GetWidth()
		{
			return Width;
		}

		/// <summary>
		/// Draws one row header cell GetWidth() wide on screen (rowIndex -1 for the blank cells
		/// below the last row). The header grid lines are drawn at its inner edge and bottom
		/// like those of the row header's column header cell; rowSelected marks a selected row.
		/// </summary>
		internal void DrawCell(Graphics g, int x, int y, int height, int rowIndex, iGControlState state, iGRowHdrGlyph glyph, Color backColor, bool rowSelected, bool rightToLeft)
		{
			int width = GetWidth();
			if (width <= 0 || height <= 0)
				return;
			bool drawVertLine, drawHorzLine;
			Pen vertPen, horzPen;
			int vertOffset, vertExtend, horzOffset, horzExtend;
			grid.GetLinePen(grid.verticalLinePen, false, true, out drawVertLine, out vertPen, out vertOffset, out vertExtend);
			grid.GetLinePen(grid.horizontalLinePen, false, true, out drawHorzLine, out horzPen, out horzOffset, out horzExtend);
			int vertLineWidth = drawVertLine ? grid.verticalLinePen.Width : 0;
			int horzLineWidth = drawHorzLine ? grid.horizontalLinePen.Width : 0;
			int contentX = rightToLeft ? x + vertLineWidth : x;
			DrawContent(g, contentX, y, width - vertLineWidth, height - horzLineWidth, state, backColor,
				rowSelected, true, grid.drawingSystemBackground, rightToLeft);
			if (drawVertLine)
			{
				int lineX = rightToLeft ? x + vertLineWidth - vertOffset : x + width - vertOffset;
				g.DrawLine(vertPen, lineX, y, lineX, y + height + vertExtend);
			}
			if (drawHorzLine)
			{
				int lineY = y + height - horzOffset;
				g.DrawLine(horzPen, x, lineY, x + width - horzExtend, lineY);
			}
			if (vertPen != null)
				vertPen.Dispose();
			if (horzPen != null)
				horzPen.Dispose();
		}

		/// <summary>
		/// Draws the background of one row header cell in (x, y, width, height), without
		/// grid lines (DrawRowHdrContents). The back colour is the style's, else the grid's row
		/// header back colour.
		/// </summary>
		internal void DrawCell(Graphics g, int x, int y, int width, int height, int rowIndex, iGControlState state, iGRowHdrGlyph glyph, iGStyleBase style, bool rowSelected, bool drawBackground, bool drawSystemBackground, bool rightToLeft)
		{
			Color backColor;
			if (style != null && !style.BackColor.IsEmpty)
				backColor = style.BackColor;
			else
				backColor = grid.GetRowHeaderBackColor();
			DrawContent(g, x, y, width, height, state, backColor, rowSelected, drawBackground, drawSystemBackground, rightToLeft);
		}

		/// <summary>
		/// The system background is drawn whatever drawBackground says, as DrawHeaderItem does for
		/// the column headers.
		/// </summary>
		private void DrawContent(Graphics g, int x, int y, int width, int height, iGControlState state, Color backColor, bool rowSelected, bool drawBackground, bool drawSystemBackground, bool rightToLeft)
		{
			if (width <= 0 || height <= 0)
				return;
			if (rowSelected && state == iGControlState.Normal)
				state = iGControlState.Pressed;
			else if (rowSelected && state == iGControlState.Hot)
				state = iGControlState.HotPressed;
			if (drawSystemBackground)
			{
				IiGControlPaint painter;
				if (grid.ControlPaint != null && (grid.ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
					painter = grid.ControlPaint;
				else
					painter = grid.paintProvider.GetControlPaint();
				painter.DrawHeader(g, x, y, width, height, iGHeaderPart.Item, state, rightToLeft);
			}
			else if (drawBackground && !backColor.IsEmpty)
			{
				// The same shades as a column header's (iGrid.ResolveCellBackColor).
				if (state == iGControlState.Hot)
					backColor = ColorShades.AdjustColor(backColor, iGrid.cHotShadeAmount);
				else if (state == iGControlState.Pressed || state == iGControlState.HotPressed)
					backColor = ColorShades.GetDarkColor(backColor);
				using (Brush brush = new SolidBrush(backColor))
					g.FillRectangle(brush, x, y, width, height);
			}
		}
	}
}
