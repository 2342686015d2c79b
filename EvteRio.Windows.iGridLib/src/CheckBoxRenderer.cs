using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Plain glyphs drawn pixel by pixel with FillRectangle, so they look the same under every
	/// GDI+ implementation: a one-pixel frame, the check mark, the three dots of the ellipsis
	/// button and the sort arrow.
	/// </summary>
	internal static class CheckBoxRenderer
	{
		/// <summary>
		/// Draws a one-pixel frame along the inside edge of (x, y, width, height) with the brush;
		/// the inside is not filled. The plain check box, the group box band border and the
		/// hatched focus frame rely on that.
		/// </summary>
		internal static void FillRectangle(Graphics g, Brush brush, int x, int y, int width, int height)
		{
			if (width <= 0 || height <= 0)
				return;
			g.FillRectangle(brush, x, y, width, 1);
			g.FillRectangle(brush, x, y + height - 1, width, 1);
			if (height > 2)
			{
				g.FillRectangle(brush, x, y + 1, 1, height - 2);
				g.FillRectangle(brush, x + width - 1, y + 1, 1, height - 2);
			}
		}

		/// <summary>
		/// Draws a check mark size pixels square, 3 pixels in from (x, y), the box corner. It is
		/// the classic mark: one column per pixel, each 3/7 of size tall, falling to the lowest
		/// point at a third of the width and rising to the top right corner.
		/// </summary>
		internal static void DrawCheckmark(Graphics g, Color color, int x, int y, int size)
		{
			int thickness = Math.Max(1, size * 3 / 7);
			int lowest = (size - 1) / 3;
			x += 3;
			y += 3;
			using (Brush brush = new SolidBrush(color))
			{
				for (int i = 0; i < size; i++)
				{
					int top = size - thickness - Math.Abs(lowest - i);
					g.FillRectangle(brush, x + i, y + top, 1, thickness);
				}
			}
		}

		/// <summary>
		/// Draws "..." as three 2x2 dots 2 pixels apart, centred in (x, y, width, height).
		/// </summary>
		internal static void DrawThreeDots(Graphics g, Color color, int x, int y, int width, int height)
		{
			int dotsX = x + (width - 10) / 2;
			int dotsY = y + (height - 2) / 2;
			using (Brush brush = new SolidBrush(color))
			{
				for (int i = 0; i < 3; i++)
					g.FillRectangle(brush, dotsX + i * 4, dotsY, 2, 2);
			}
		}

		/// <summary>
		/// Draws a solid triangle 2 * size - 1 wide and size tall with its top left corner at
		/// (x, y). Up has the point at the top, Down at the bottom.
		/// </summary>
		internal static void DrawArrow(Graphics g, Color color, int x, int y, int size, SortArrow arrow)
		{
			using (Brush brush = new SolidBrush(color))
			{
				for (int row = 0; row < size; row++)
				{
					// Row 0 is the point (1 pixel) for Up and the base for Down.
					int half = arrow == SortArrow.Up ? row : size - 1 - row;
					g.FillRectangle(brush, x + size - 1 - half, y + row, 2 * half + 1, 1);
				}
			}
		}
	}
}
