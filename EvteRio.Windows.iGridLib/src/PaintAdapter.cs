using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's scroll bar together with the grid's custom painter (CustomControlPaint), which
	/// the grid hands to both scroll bars. The WinForms scroll bar draws itself, so it has no use
	/// for the painter.
	/// </summary>
	internal class PaintAdapter : GridScrollBar
	{
		internal PaintAdapter(bool vertical) : base(vertical)
		{
		}

		internal void SetControlPaint(IiGControlPaint value)
		{
		}
	}
}
