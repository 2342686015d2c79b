/*
 * Contract for a painter of check boxes, combo and ellipsis buttons, tree buttons, headers and
 * group box backgrounds. SupportedFunctions flags which draw methods apply: RowHeaderPainter uses
 * the grid's ControlPaint for headers only when the Header flag is set, else its own provider's
 * painter. Size getters report element sizes; draw methods fill pixel rectangles in a given state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public interface IiGControlPaint
	{
		iGControlPaintFunctions SupportedFunctions { get; }
		Color ControlsForeColor { get; }
		Color ControlsDisabledForeColor { get; }
		bool OffsetScrollBarCustomButtonImageWhenPressed { get; }
		Size GetTreeButtonSize();
		Size GetCheckBoxSize();
		Size GetHeaderSortIconSize();
		iGIndent GetHeaderIndent(bool rightToLeft);
		void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState value, iGControlState state);
		void DrawEllipsisButton(Graphics g, int x, int y, int width, int height, iGControlState state);
		void DrawComboButton(Graphics g, int x, int y, int width, int height, iGControlState state);
		void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded);
		void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, bool rightToLeft);
		void DrawGroupBoxBackground(Graphics g, int x, int y, int width, int height, bool rightToLeft);
	}
}
