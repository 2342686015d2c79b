using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Holds the grid's built-in painter and the system-styles flag (whether the system look may
	/// be used; the Draw* methods turn it off while drawing for a printer and restore it).
	/// </summary>
	internal class ControlPaintProvider
	{
		private readonly HeaderPainter painter = new HeaderPainter();
		private bool systemStyles = true;

		internal HeaderPainter GetControlPaint()
		{
			return painter;
		}

		/// <summary>The painter's header back colour.</summary>
		internal Color GetBackColor()
		{
			return painter.BackColor;
		}

		/// <summary>
		/// Always false: HeaderPainter draws classic shapes and never a visual-styles theme (which
		/// Mono does not have either).
		/// </summary>
		internal bool IsThemeActive()
		{
			return false;
		}

		internal bool GetSystemStyles()
		{
			return systemStyles;
		}

		internal void SetSystemStyles(bool value)
		{
			systemStyles = value;
		}
	}
}
