using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal bool Printing { get; set; }
		internal IiGControlPaint ControlPaint { get; set; }
		internal ControlPaintProvider paintProvider;
		/// <summary>Cells other than fixed cells take their painter through this property.</summary>
		internal ControlPaintProvider PaintProvider { get { return paintProvider; } }
		internal bool drawingSystemBackground;
		internal bool drawAsFocused;
		internal bool drawCustomBackgroundEnabled;
		internal bool colorizeRowLevelIndentEnabled;
		internal bool hasPendingRedraw;
		internal bool treeLinesShowRoot;
		internal iGTreeLines treeLinesState;
		internal Pen treeLinePen;
		internal bool HatchAllRows { get; set; }
		internal bool ShowHatchedBackground { get; set; }
		internal bool useAltStripe;
		internal bool showFocusInRowMode;
		internal bool moveHighlightEnabled;
		internal bool forceTreeButtons;
		internal bool isTreeEnabled;
		internal bool hasGroupRows;
		internal EmptyAreaLineFlags emptyAreaLines;
		internal iGBorderStyle borderStyle;
		internal iGHighlightSelCellItems SelectedCellHighlight { get; set; }
		internal GridLinePenInfo vertGridLinePen;
		internal GridLinePenInfo horzGridLinePen;
		internal GridLinePenInfo separatorLinePen;
		internal GridLinePenInfo focusedRowLinePen;
		internal GridLinePenInfo firstColumnPen;
		internal GridLinePenInfo frozenRowLinePen;
		internal GridLinePenInfo bottomLinePen;
		internal GridLinePenInfo emptyAreaLinePen;
		internal GridLinePenInfo verticalLinePen;
		internal GridLinePenInfo horizontalLinePen;
		internal GridLinePenInfo lastHeaderPen;
		internal GridLinePenInfo TreeBranchPen { get; set; }
		internal Color baseColor;
		internal Color rowHeaderBackColor;
		internal Color headerTextColor;
		internal Color headerBackColor;
		internal Color hatchForeColor;
		internal Color hatchBackColor;
		internal Color cellSelectionColor;
		internal Color activeBackColor;
		internal Color inactiveBackColor;
		internal Color focusBackColor;
		internal Color selectedBackColor;
		internal Color deselectedBackColor;
		internal Color hotBackColor;
		internal Color hotSelectedBackColor;
		internal Color hotTextColor;
		internal Color disabledColor;
		internal Color SelectedBackColor { get; set; }
		internal Color SelectedBackColorOverride { get; set; }
		internal Color BackColor2 { get; set; }
		internal Color BackColorOverride { get; set; }
		internal Color SelCellsBackColor { get; set; }
		internal Color ShadowColor { get; set; }
		internal Color ForeColorDisabled { get; set; }
		internal ImageAttributes disabledImageAttributes;
		internal int disabledImageOpacity;
		internal Image scrollBarCustomButtonImage;
		internal ImageList altImageList;
		internal ImageList defaultImageList;
		internal Icon arrowUpIcon;
		internal Icon arrowsIcon;
		internal GridStrings strings;
		internal const int cDefaultHScrollSmallChange = 0;
		internal void GetLinePen(GridLinePenInfo penInfo, bool vertical, bool header, out bool visible, out Pen pen, out int offset, out int extra)
		{
			throw new NotImplementedException();
		}
		internal int GetHorzLineWidth(int rowIndex, int lastFrozenRow, bool isGroup, bool frozenRowLine, bool horzLines, bool focusLine, bool vertLines, bool active, out bool inside)
		{
			throw new NotImplementedException();
		}
		internal int GetVertLineWidth(int order, int lastFrozenCol, bool firstColLine, bool vertLines, bool sepLine, bool horzLines, CellKind kind, bool isGroup, int maxHeaderCol, out bool inside)
		{
			throw new NotImplementedException();
		}
		internal Font GetPrintingFont(Font font)
		{
			throw new NotImplementedException();
		}
		internal Font GetHeaderFont()
		{
			throw new NotImplementedException();
		}
		internal Color GetHeaderForeColor()
		{
			throw new NotImplementedException();
		}
		internal Font GetGroupBoxFont()
		{
			throw new NotImplementedException();
		}
		internal iGStyleBase GetHdrCellStyle(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal iGRowHdrGlyph GetRowHdrGlyph(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal Color GetRowHdrBackColor(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal ImageAttributes createAlphaAttributes(float alpha)
		{
			throw new NotImplementedException();
		}
		internal void drawAtTheEndAllPhases(Graphics g)
		{
			throw new NotImplementedException();
		}
		internal void PaintCurCellComboButton()
		{
			throw new NotImplementedException();
		}
		/// <summary>The internal index of the tree column, or -1 when the first displayed column is.</summary>
		internal int treeColumn = -1;
		internal bool IsTreeMode()
		{
			return treeColumn >= 0;
		}
		internal bool IsTreeColumn(int colIndex)
		{
			return colIndex == treeColumn;
		}
	}
}
