using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's built-in IiGControlPaint: draws check boxes, buttons, tree buttons and headers.
	/// Everything is drawn in the classic flat/3D Windows style with plain GDI+ fills (no visual
	/// styles), so it looks the same on Windows and under Mono. The shades come from BackColor
	/// through ColorShades.
	/// </summary>
	internal class HeaderPainter : IiGControlPaint
	{
		/// <summary>The face colour of headers and buttons.</summary>
		internal Color BackColor
		{
			get { return SystemColors.Control; }
		}

		public iGControlPaintFunctions SupportedFunctions
		{
			get
			{
				return iGControlPaintFunctions.CheckBox | iGControlPaintFunctions.ComboButton |
					iGControlPaintFunctions.EllipsisButton | iGControlPaintFunctions.TreeButton |
					iGControlPaintFunctions.Header | iGControlPaintFunctions.GroupBoxBackground;
			}
		}
		public Color ControlsForeColor { get { return SystemColors.ControlText; } }
		public Color ControlsDisabledForeColor { get { return SystemColors.GrayText; } }
		/// <summary>A pressed button is drawn sunken, so its content moves one pixel.</summary>
		public bool OffsetScrollBarCustomButtonImageWhenPressed { get { return true; } }

		/// <summary>
		/// Start: the header content is not padded (see iGrid.IsCustomHeaderPaint).
		/// </summary>
		internal Alignment2 GetAlignment()
		{
			return Alignment2.Start;
		}

		/// <summary>
		/// The room the header edge takes: 1 pixel of highlight at the top and left, 2 pixels of
		/// shadow at the bottom and right. The light comes from the top left in both directions, so
		/// rightToLeft changes nothing.
		/// </summary>
		public iGIndent GetHeaderIndent(bool rightToLeft)
		{
			return new iGIndent(1, 1, 2, 2);
		}
		public Size GetTreeButtonSize()
		{
			return new Size(9, 9);
		}
		public Size GetCheckBoxSize()
		{
			return new Size(13, 13);
		}
		/// <summary>The plain sort arrow's size (CheckBoxRenderer.DrawArrow with size 5).</summary>
		public Size GetHeaderSortIconSize()
		{
			return new Size(9, 5);
		}

		/// <summary>
		/// A sunken box: white inside (control colour when pressed or disabled), the classic check
		/// mark for Checked, a grey one for Indeterminate.
		/// </summary>
		public void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState value, iGControlState state)
		{
			Color inside;
			if (state == iGControlState.Pressed || state == iGControlState.HotPressed || state == iGControlState.Disabled)
				inside = BackColor;
			else
				inside = SystemColors.Window;
			FillRect(g, inside, x + 2, y + 2, width - 4, height - 4);
			DrawEdge(g, x, y, width, height, ColorShades.GetDarkColor(BackColor), ColorShades.GetLightestColor(BackColor));
			DrawEdge(g, x + 1, y + 1, width - 2, height - 2, ColorShades.GetDarkestColor(BackColor), BackColor);
			if (value == CheckState.Unchecked)
				return;
			Color markColor;
			if (value == CheckState.Indeterminate || state == iGControlState.Disabled)
				markColor = ControlsDisabledForeColor;
			else
				markColor = ControlsForeColor;
			CheckBoxRenderer.DrawCheckmark(g, markColor, x, y, Math.Min(width, height) - 6);
		}

		/// <summary>
		/// The button only; the grid draws the three dots or the custom image over it.
		/// </summary>
		public void DrawEllipsisButton(Graphics g, int x, int y, int width, int height, iGControlState state)
		{
			DrawButton(g, x, y, width, height, state);
		}

		/// <summary>
		/// The button with a down arrow; the arrow moves one pixel when pressed.
		/// </summary>
		public void DrawComboButton(Graphics g, int x, int y, int width, int height, iGControlState state)
		{
			DrawButton(g, x, y, width, height, state);
			int size = Math.Min(width, height) / 4;
			if (size <= 0)
				return;
			int arrowX = x + (width - (2 * size - 1)) / 2;
			int arrowY = y + (height - size) / 2;
			if (state == iGControlState.Pressed || state == iGControlState.HotPressed)
			{
				arrowX++;
				arrowY++;
			}
			Color arrowColor = state == iGControlState.Disabled ? ControlsDisabledForeColor : ControlsForeColor;
			CheckBoxRenderer.DrawArrow(g, arrowColor, arrowX, arrowY, size, SortArrow.Down);
		}

		/// <summary>
		/// The +/- box: a dark frame, white inside, a minus sign, plus a vertical bar when
		/// collapsed.
		/// </summary>
		public void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded)
		{
			FillRect(g, SystemColors.Window, x + 1, y + 1, width - 2, height - 2);
			using (Brush frame = new SolidBrush(ColorShades.GetDarkColor(BackColor)))
				CheckBoxRenderer.FillRectangle(g, frame, x, y, width, height);
			FillRect(g, SystemColors.WindowText, x + 2, y + height / 2, width - 4, 1);
			if (!expanded)
				FillRect(g, SystemColors.WindowText, x + width / 2, y + 2, 1, height - 4);
		}

		/// <summary>
		/// Item: a raised header cell, lighter when hot, flat with a dark frame when pressed.
		/// ItemRight (the space right of the last column): the face and the bottom edge only.
		/// SortArrowUp/Down: the plain sort arrow centred in the rectangle.
		/// </summary>
		public void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, bool rightToLeft)
		{
			if (part == iGHeaderPart.SortArrowUp || part == iGHeaderPart.SortArrowDown)
			{
				int size = Math.Min((width + 1) / 2, height);
				SortArrow arrow = part == iGHeaderPart.SortArrowUp ? SortArrow.Up : SortArrow.Down;
				CheckBoxRenderer.DrawArrow(g, ControlsForeColor, x + (width - (2 * size - 1)) / 2, y + (height - size) / 2, size, arrow);
				return;
			}
			bool pressed = state == iGControlState.Pressed || state == iGControlState.HotPressed;
			FillRect(g, state == iGControlState.Hot ? ColorShades.GetLightColor(BackColor) : BackColor, x, y, width, height);
			if (part == iGHeaderPart.ItemRight)
			{
				FillRect(g, ColorShades.GetDarkColor(BackColor), x, y + height - 2, width, 1);
				FillRect(g, ColorShades.GetDarkestColor(BackColor), x, y + height - 1, width, 1);
			}
			else if (pressed)
			{
				using (Brush frame = new SolidBrush(ColorShades.GetDarkColor(BackColor)))
					CheckBoxRenderer.FillRectangle(g, frame, x, y, width, height);
			}
			else
			{
				DrawEdge(g, x, y, width, height, ColorShades.GetLightestColor(BackColor), ColorShades.GetDarkestColor(BackColor));
				DrawEdge(g, x + 1, y + 1, width - 2, height - 2, BackColor, ColorShades.GetDarkColor(BackColor));
			}
		}

		/// <summary>
		/// A dark fill, the same shade the grid uses for the row header back colour by default.
		/// </summary>
		public void DrawGroupBoxBackground(Graphics g, int x, int y, int width, int height, bool rightToLeft)
		{
			FillRect(g, ColorShades.GetDarkColor(BackColor), x, y, width, height);
		}

		/// <summary>
		/// A button face with a raised two-pixel edge, lighter when hot; pressed, it is flat with a
		/// dark frame.
		/// </summary>
		private void DrawButton(Graphics g, int x, int y, int width, int height, iGControlState state)
		{
			FillRect(g, state == iGControlState.Hot ? ColorShades.GetLightColor(BackColor) : BackColor, x, y, width, height);
			if (state == iGControlState.Pressed || state == iGControlState.HotPressed)
			{
				using (Brush frame = new SolidBrush(ColorShades.GetDarkColor(BackColor)))
					CheckBoxRenderer.FillRectangle(g, frame, x, y, width, height);
				return;
			}
			DrawEdge(g, x, y, width, height, BackColor, ColorShades.GetDarkestColor(BackColor));
			DrawEdge(g, x + 1, y + 1, width - 2, height - 2, ColorShades.GetLightestColor(BackColor), ColorShades.GetDarkColor(BackColor));
		}

		/// <summary>
		/// A one-pixel edge: topLeft along the top and left side, bottomRight along the bottom and
		/// right side, which owns the corners it shares with the other colour.
		/// </summary>
		private static void DrawEdge(Graphics g, int x, int y, int width, int height, Color topLeft, Color bottomRight)
		{
			if (width <= 0 || height <= 0)
				return;
			FillRect(g, topLeft, x, y, width - 1, 1);
			FillRect(g, topLeft, x, y, 1, height - 1);
			FillRect(g, bottomRight, x, y + height - 1, width, 1);
			FillRect(g, bottomRight, x + width - 1, y, 1, height);
		}

		private static void FillRect(Graphics g, Color color, int x, int y, int width, int height)
		{
			if (width <= 0 || height <= 0)
				return;
			using (Brush brush = new SolidBrush(color))
				g.FillRectangle(brush, x, y, width, height);
		}
	}
}
