using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// What the mouse is over or has pressed: the area, the header cell or cell, and the payload of
	/// the current operation (resize or drag state).
	/// </summary>
	internal class MouseState
	{
		/// <summary>Header level for header hits, row index for cells.</summary>
		internal int rowOrLevel;
		/// <summary>Column display order of the header cell or cell.</summary>
		internal int colOrder;
		/// <summary>Number of column orders the header cell spans.</summary>
		internal int colSpan;
		internal int lastDragColHdr;
		internal bool IsHeaderExtraCell;
		internal bool IsRowHdrHdr;
		/// <summary>The press or hover is on a group box band.</summary>
		internal bool isOnGroupBox;
		/// <summary>Client bounds of the header cell.</summary>
		internal Rectangle clientBounds;
		/// <summary>The press point in client coordinates.</summary>
		internal Point pressLocation;
		/// <summary>The payload of the operation: ViewportState, RenderInfo, LayoutInfo or RowHeaderHitInfo.</summary>
		internal object operationState;
		internal ElementState areaType;
		internal iGControlState controlState;
		internal MouseButtons buttons;
		internal iGControl ControlUnderMouse;
		internal bool MouseInside;

		internal MouseState()
		{
			Clear();
		}

		/// <summary>True when no mouse operation or hover is recorded.</summary>
		internal bool IsEmpty
		{
			get { return rowOrLevel < 0 && colOrder < 0; }
		}

		internal void Clear()
		{
			rowOrLevel = -1;
			colOrder = -1;
			colSpan = 0;
			lastDragColHdr = -1;
			IsHeaderExtraCell = false;
			IsRowHdrHdr = false;
			isOnGroupBox = false;
			clientBounds = Rectangle.Empty;
			pressLocation = Point.Empty;
			operationState = null;
			areaType = ElementState.Cell;
			controlState = iGControlState.Normal;
			buttons = MouseButtons.None;
			ControlUnderMouse = iGControl.None;
			MouseInside = false;
		}
	}
}
