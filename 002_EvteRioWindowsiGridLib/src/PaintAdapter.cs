using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's scroll bar together with the grid's custom painter (CustomControlPaint), which
	/// the grid hands to both scroll bars. The WinForms scroll bar draws itself, so the painter is
	/// only kept.
	/// </summary>
	internal class PaintAdapter : GridScrollBar
	{
		private IiGControlPaint controlPaint;

		internal PaintAdapter(bool vertical) : base(vertical)
		{
		}

		internal void SetControlPaint(IiGControlPaint value)
		{
			controlPaint = value;
		}

		internal IiGControlPaint GetControlPaint()
		{
			return controlPaint;
		}
	}
}
