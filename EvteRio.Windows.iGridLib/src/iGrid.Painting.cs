using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal bool Printing { get; set; }
		/// <summary>
		/// The Enabled that DrawCellContents draws with while the print manager prints, or null
		/// for Enabled.
		/// </summary>
		internal bool? PrintEnabled { get; set; }
		internal IiGControlPaint ControlPaint { get; set; }
		internal ControlPaintProvider paintProvider;
		/// <summary>Cells other than fixed cells take their painter through this property.</summary>
		internal ControlPaintProvider PaintProvider { get { return paintProvider; } }
		internal bool drawingSystemBackground;
		internal bool drawAsFocused;
		internal bool drawCustomBackgroundEnabled;
		internal bool colorizeRowLevelIndentEnabled;
		internal bool treeLinesVisible;
		internal bool treeLinesShowRoot;
		internal iGTreeLines treeLinesState;
		internal Pen treeLinePen;
		internal bool RowMode { get; set; }
		internal bool ShowHatchedBackground { get; set; }
		internal bool useAltStripe;
		internal bool showFocusInRowMode;
		internal bool selectionHighlightEnabled;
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
		internal ImageAttributes hotImageAttributes;
		internal int hotImageBrightness;
		internal Image scrollBarCustomButtonImage;
		internal ImageList altImageList;
		internal ImageList defaultImageList;
		internal Icon arrowUpIcon;
		internal Icon arrowsIcon;
		internal GridStrings strings;
		internal const int cHotShadeAmount = 0;
		/// <summary>
		/// Turns a line descriptor into a pen for one paint (the caller disposes it). A line is
		/// drawn offset pixels left of (or above) the far edge of its cell, so it covers the cell's
		/// last Width pixels; extra shortens a 1-pixel line by its end point, which DrawLine
		/// includes. vertical and header tell what kind of line is asked for; every kind is made
		/// the same way.
		/// </summary>
		internal void GetLinePen(GridLinePenInfo penInfo, bool vertical, bool header, out bool visible, out Pen pen, out int offset, out int extra)
		{
			visible = penInfo.Width > 0;
			pen = visible ? new Pen(penInfo.Color, penInfo.Width) : null;
			offset = (penInfo.Width + 1) / 2;
			extra = penInfo.Width == 1 ? -1 : 0;
		}
		/// <summary>
		/// The width of the line PaintRows draws at the bottom of a row's cells, in its order of
		/// priority: the focused-row line, the frozen-row line, the group-row line, the grid line.
		/// Active cells over a Hidden part end at the line drawn between the two, which needs both
		/// line kinds. The line lies inside the cell: the fill stops above it.
		/// </summary>
		internal int GetHorzLineWidth(int rowIndex, int lastFrozenRow, bool isGroup, bool frozenRowLine, bool horzLines, bool focusLine, bool vertLines, bool active, out bool inside)
		{
			inside = true;
			if (active)
			{
				RowInfo info = GetRowData(rowIndex);
				if (info.CellsHeight < info.Height)
					return vertLines && horzLines ? horzGridLinePen.Width : 0;
			}
			if (rowIndex == focusedRow)
				return focusLine ? focusedRowLinePen.Width : 0;
			if (rowIndex == lastFrozenRow && frozenRowLine)
				return frozenRowLinePen.Width;
			if (isGroup)
				return TreeBranchPen.Width;
			return horzLines ? horzGridLinePen.Width : 0;
		}

		/// <summary>
		/// The width of the line PaintRows draws at the far side of a cell: the separator line
		/// after the last column (and after a group row's cell), the first-column line after the
		/// last frozen column, else the vertical grid line. The line lies inside the cell.
		/// </summary>
		internal int GetVertLineWidth(int order, int lastFrozenCol, bool firstColLine, bool vertLines, bool sepLine, bool horzLines, CellKind kind, bool isGroup, int maxHeaderCol, out bool inside)
		{
			inside = true;
			if (ColIndexesByOrder[order] == lastShownColIndex || isGroup || kind == CellKind.Hidden && ColIndexesByOrder[maxHeaderCol] == lastShownColIndex)
				return sepLine ? separatorLinePen.Width : 0;
			if (order == lastFrozenCol && firstColLine)
				return firstColumnPen.Width;
			return vertLines ? vertGridLinePen.Width : 0;
		}
		private Font printingFontSource;
		private Font printingFont;

		/// <summary>
		/// The font in points, so that it has the same size on a printer as on the screen. A font
		/// measured in pixels is converted with the screen's dpiY. The last conversion is kept.
		/// </summary>
		internal Font GetPrintingFont(Font font)
		{
			if (font == null || font.Unit == GraphicsUnit.Point)
				return font;
			if (font != printingFontSource)
			{
				float size = font.Unit == GraphicsUnit.Pixel ? font.Size * 72f / dpiY : font.SizeInPoints;
				printingFont = new Font(font.FontFamily, size, font.Style, GraphicsUnit.Point);
				printingFontSource = font;
			}
			return printingFont;
		}
		internal Font GetHeaderFont()
		{
			return Font;
		}
		/// <summary>Header text takes the colour of the header painter's controls.</summary>
		internal Color GetHeaderForeColor()
		{
			return paintProvider.GetControlPaint().ControlsForeColor;
		}
		internal Font GetGroupBoxFont()
		{
			return Font;
		}
		/// <summary>
		/// Rows have no row header style of their own, so a row header takes the grid's row header
		/// back colour.
		/// </summary>
		internal iGStyleBase GetHdrCellStyle(int rowIndex)
		{
			return null;
		}
		/// <summary>iGRowHdrGlyph has no glyph but None, so no row header shows one.</summary>
		internal iGRowHdrGlyph GetRowHdrGlyph(int rowIndex)
		{
			return iGRowHdrGlyph.None;
		}
		internal Color GetRowHdrBackColor(int rowIndex)
		{
			return GetRowHeaderBackColor();
		}
		/// <summary>Draws an image with its alpha multiplied by alpha (0 to 1).</summary>
		internal ImageAttributes createAlphaAttributes(float alpha)
		{
			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix33 = alpha;
			ImageAttributes attributes = new ImageAttributes();
			attributes.SetColorMatrix(matrix);
			return attributes;
		}
		/// <summary>The last phase of a paint: the control border over everything else.</summary>
		internal void drawAtTheEndAllPhases(Graphics g)
		{
			DrawBorder(g, 0, 0, Width, Height);
		}
		/// <summary>Repaints the current cell at once, so its combo button shows pressed.</summary>
		internal void PaintCurCellComboButton()
		{
			if (!isVisualReady || currentCell.IsEmpty)
				return;
			InvalidateCell(currentCell.rowIndex, currentCell.colIndex);
			Update();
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
