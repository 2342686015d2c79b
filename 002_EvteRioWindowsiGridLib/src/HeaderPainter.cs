using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's built-in IiGControlPaint: draws check boxes, buttons, tree buttons and headers.
	/// </summary>
	internal class HeaderPainter : IiGControlPaint
	{
		public iGControlPaintFunctions SupportedFunctions { get { throw new NotImplementedException(); } }
		public Color ControlsForeColor { get { throw new NotImplementedException(); } }
		public Color ControlsDisabledForeColor { get { throw new NotImplementedException(); } }
		public bool OffsetScrollBarCustomButtonImageWhenPressed { get { throw new NotImplementedException(); } }

		internal Alignment2 GetAlignment()
		{
			throw new NotImplementedException();
		}
		public iGIndent GetHeaderIndent(bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		public Size GetTreeButtonSize()
		{
			throw new NotImplementedException();
		}
		public Size GetCheckBoxSize()
		{
			throw new NotImplementedException();
		}
		public Size GetHeaderSortIconSize()
		{
			throw new NotImplementedException();
		}
		public void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState value, iGControlState state)
		{
			throw new NotImplementedException();
		}
		public void DrawEllipsisButton(Graphics g, int x, int y, int width, int height, iGControlState state)
		{
			throw new NotImplementedException();
		}
		public void DrawComboButton(Graphics g, int x, int y, int width, int height, iGControlState state)
		{
			throw new NotImplementedException();
		}
		public void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded)
		{
			throw new NotImplementedException();
		}
		public void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		public void DrawGroupBoxBackground(Graphics g, int x, int y, int width, int height, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
	}
}
