using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal static class CellLayout
	{
		private const ContentAlignment AnyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
		private const ContentAlignment AnyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
		private const ContentAlignment AnyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
		private const ContentAlignment AnyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;

		/// <summary>
		/// Moves (x, y) from the corner of the box (x, y, width, height) to the corner of content
		/// contentWidth x contentHeight placed by align inside the box less indent. In
		/// right-to-left layout the indent and the alignment are mirrored: Left becomes Right.
		/// Content larger than the room sticks out on the side away from the alignment (on both sides
		/// when centred).
		/// Example: box (10, 0, 100, 20), content 16 x 16, MiddleRight, indent 2 on every side
		/// gives (92, 2).
		/// </summary>
		internal static void CalcContentBounds(ref int x, ref int y, int width, int height, int contentWidth, int contentHeight, ContentAlignment align, iGIndent indent, bool rightToLeft)
		{
			bool right = (align & AnyRight) != 0;
			bool left = (align & (AnyCenter | AnyRight)) == 0;
			if (rightToLeft)
			{
				indent = MirrorIndent(indent);
				bool wasRight = right;
				right = left;
				left = wasRight;
			}
			int roomWidth = width - indent.Left - indent.Right;
			int roomHeight = height - indent.Top - indent.Bottom;
			x += indent.Left;
			y += indent.Top;
			if (right)
				x += roomWidth - contentWidth;
			else if (!left)
				x += (roomWidth - contentWidth) / 2;
			if ((align & AnyBottom) != 0)
				y += roomHeight - contentHeight;
			else if ((align & AnyMiddle) != 0)
				y += (roomHeight - contentHeight) / 2;
		}

		/// <summary>
		/// Swaps the Left and Right sides, for right-to-left layout.
		/// </summary>
		internal static iGIndent MirrorIndent(iGIndent indent)
		{
			return new iGIndent(indent.Right, indent.Top, indent.Left, indent.Bottom);
		}
	}
}
