/*
 * Holds the iGrid code for painting the border and tree lines, for working out the branch
 * connector state of each tree level of a row, and for row visibility, alternate shading, moving,
 * keys and cell patterns. Row data is reached through rowSlots, which maps a row index to a block
 * and offset in rowBlocks. Shading parity comes from pivotRowIndex and parityCount, which
 * UpdateSortedBoundary keeps in step when rows move. Setters repaint only once isVisualReady is
 * set. Drawing hooks build an event args object, raise the matching On method, and read the
 * handler's changes back from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace EvteRio.Windows.iGridLib {

    public partial class iGrid : Control, ISupportInitialize {

		/// <summary>
		/// Paints a two-pixel sunken frame from four shades of baseColor: darkest outer and dark
		/// inner lines on the top and left, lightest outer and light inner lines on the bottom and
		/// right. For width 10 the outer top line covers x to x+8, while the outer right line spans
		/// the full height. It is drawn last among the outer lines, so it owns the corner pixels.
		/// </summary>
		private void DrawBorder3D(Graphics g, int x, int y, int width, int height)
		{
			SolidBrush brush;
			using (brush = new SolidBrush(EvteRio.Windows.iGridLib.ColorShades.GetDarkestColor(baseColor)))
			{
				g.FillRectangle(brush, x, y, width - 1, 1);
				g.FillRectangle(brush, x, y, 1, height - 1);
			}
			using (brush = new SolidBrush(EvteRio.Windows.iGridLib.ColorShades.GetDarkColor(baseColor)))
			{
				g.FillRectangle(brush, x + 1, y + 1, width - 3, 1);
				g.FillRectangle(brush, x + 1, y + 1, 1, height - 3);
			}
			using (brush = new SolidBrush(EvteRio.Windows.iGridLib.ColorShades.GetLightestColor(baseColor)))
			{
				g.FillRectangle(brush, x, y + height - 1, width, 1);
				g.FillRectangle(brush, x + width - 1, y, 1, height);
			}
			using (brush = new SolidBrush(EvteRio.Windows.iGridLib.ColorShades.GetLightColor(baseColor)))
			{
				g.FillRectangle(brush, x + 1, y + height - 2, width - 2, 1);
				g.FillRectangle(brush, x + width - 2, y + 1, 1, height - 2);
			}
		}

		/// <summary>
		/// Flat uses the configured borderWidth and None uses 0. Any other style reports 2, the
		/// same as the two one-pixel bands per side that DrawBorder3D paints.
		/// </summary>
		internal int GetBorderWidth()
		{
			if (borderStyle == iGBorderStyle.Flat)
			{
				return borderWidth;
			}
			if (borderStyle == iGBorderStyle.None)
			{
				return 0;
			}
			return 2;
		}

		/// <summary>
		/// Fills data, indexed by tree level, with the connector state for each level column of
		/// rowIndex. It looks forward for the next visible row that is not deeper than the row,
		/// then looks back for a sibling or parent, and repeats for each shallower level when
		/// allLevels is set. For levels [0,1,1,0] and rowIndex 2 the result is data[1]=Up and
		/// data[0]=Full. Only non-frozen rows are accepted.
		/// </summary>
		internal void ComputeTreeBranchStates(System.Collections.Generic.List<iGTreeBranchState> data, int rowIndex, bool allLevels, iGIsRowVisibleDelegate isRowVisible)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException("data");
			}
			if (rowIndex < FrozenRowCount || rowIndex >= rowCount)
			{
				throw new System.ArgumentOutOfRangeException("rowIndex");
			}
			// pendingLevel is one past the deepest level still unresolved. Starting at level+1
			// makes any next row at or above the current level trigger a resolution, while child
			// rows are skipped.
			int level = this.GetRowData(rowIndex).Level;
			int pendingLevel = level + 1;
			int scanRow = rowIndex;
			// The list is grown to at least level+1 entries and never shrunk. Entries from level
			// upward are reset to NotSpecified, so values left by an earlier call are not reused
			// for this row.
			this.EnsureBranchStateCount(data, level);
			for (int i = level; i < data.Count; i++)
			{
				data[i] = iGTreeBranchState.NotSpecified;
			}
			// When root lines are hidden, a root row has no connector at all, and the scan is
			// skipped.
			if (level == 0 && !treeLinesShowRoot)
			{
				data[level] = iGTreeBranchState.None;
				return;
			}
			// A Down at the parent level, left over in data from the parent row, becomes Full for
			// a child, because the parent's line continues past it.
			if (level > 0 && data[level - 1] == iGTreeBranchState.Down)
			{
				data[level - 1] = iGTreeBranchState.Full;
			}
			// The loop runs one step past the last row, so that the end of the grid acts as a row
			// of level -1 and closes every open level.
			for (int nextRow = rowIndex + 1; nextRow <= rowCount; nextRow++)
			{
				int nextLevel;
				if (nextRow == rowCount)
				{
					nextLevel = -1;
				}
				else
				{
					RowInfo nextInfo = this.GetRowData(nextRow);
					// When grouped, a group row ends the tree just like the end of the grid does,
					// so its level is treated as -1.
					if (nextInfo.Type != iGRowType.Normal && this.IsGrouped())
					{
						nextLevel = -1;
					}
					else
					{
						// A caller-supplied predicate overrides the default visibility test, which
						// needs both TreeVisible and Visible. Invisible rows are simply passed
						// over.
						bool nextVisible = isRowVisible != null ? isRowVisible.Invoke(nextRow) : this.AndFlags(nextInfo.TreeVisible, nextInfo.Visible);
						if (!nextVisible)
						{
							continue;
						}
						nextLevel = nextInfo.Level;
					}
				}
				// A row at a shallower or equal level resolves every level from pendingLevel-1
				// down to nextLevel. The backward scan from scanRow decides whether nextLevel has
				// a line above this row.
				if (nextLevel < pendingLevel)
				{
					iGTreeBranchState state = iGTreeBranchState.None;
					while (scanRow >= FrozenRowCount)
					{
						RowInfo prevInfo = this.GetRowData(scanRow);
						int prevLevel;
						if (prevInfo.Type != iGRowType.Normal && this.IsGrouped())
						{
							// int.MinValue makes a group row lower than any level, so the backward
							// scan stops there.
							prevLevel = int.MinValue;
						}
						else
						{
							bool prevVisible = isRowVisible != null ? isRowVisible.Invoke(scanRow) : this.AndFlags(prevInfo.TreeVisible, prevInfo.Visible);
							if (!prevVisible)
							{
								scanRow--;
								continue;
							}
							prevLevel = prevInfo.Level;
						}
						// This applies only on the first resolution, when the next row is
						// shallower than the current row and the scan is above it. A sibling or
						// parent above means the current row's own connector comes from above only
						// (Up). Anything shallower than the parent means no connector (None).
						if (pendingLevel == level + 1 && nextLevel < level && scanRow < rowIndex)
						{
							if (prevLevel == level || prevLevel == level - 1)
							{
								if (data[level] == iGTreeBranchState.NotSpecified)
								{
									data[level] = iGTreeBranchState.Up;
									// At the end of the grid the outer loop cannot continue, so it
									// breaks to let the None fill below finish the remaining
									// levels.
									if (nextRow == rowCount)
									{
										break;
									}
									if (!allLevels)
									{
										return;
									}
								}
							}
							else if (prevLevel < level && data[level] == iGTreeBranchState.NotSpecified)
							{
								data[level] = iGTreeBranchState.None;
								if (nextRow == rowCount)
								{
									break;
								}
								if (!allLevels)
								{
									return;
								}
							}
						}
						// A row at nextLevel or its parent level above means the line at nextLevel
						// reaches this row. If the next row is a sibling, the first match yields
						// Down, and a second match upgrades it to Full. Any other match yields
						// Full at once.
						if (prevLevel == nextLevel || prevLevel == nextLevel - 1)
						{
							if (pendingLevel == level + 1 && nextLevel == level && state != iGTreeBranchState.Down)
							{
								if (state == iGTreeBranchState.None)
								{
									state = iGTreeBranchState.Down;
								}
							}
							else
							{
								state = iGTreeBranchState.Full;
								// scanRow is moved past a same-level row so that the next
								// resolution looks back from above it. A parent row is kept,
								// because it can also match the shallower level.
								if (prevLevel == nextLevel)
								{
									scanRow--;
								}
								break;
							}
						}
						// Hitting a row shallower than nextLevel means there is nothing more above
						// at that level, so state stays as found.
						if (prevLevel < nextLevel)
						{
							break;
						}
						scanRow--;
					}
					// Levels strictly between nextLevel and the old pending level that were not
					// yet decided have no continuing line, so they become None.
					for (int levelIndex = pendingLevel - 1; levelIndex > nextLevel; levelIndex--)
					{
						if (data[levelIndex] == iGTreeBranchState.NotSpecified)
						{
							data[levelIndex] = iGTreeBranchState.None;
						}
					}
					// Level -1 (end of the grid or a group row) has no slot in data, so only the
					// None fill applies.
					if (nextLevel != -1)
					{
						data[nextLevel] = state;
						pendingLevel = nextLevel;
					}
					if (!allLevels)
					{
						return;
					}
				}
				// Once level 0 is resolved no shallower level remains, so the scan stops.
				if (nextLevel == 0)
				{
					return;
				}
			}
		}

		private void EnsureBranchStateCount(System.Collections.Generic.List<iGTreeBranchState> data, int level)
		{
			while (data.Count <= level)
			{
				data.Add(iGTreeBranchState.NotSpecified);
			}
		}

		private void DrawTreeLine(Graphics g,
		int x1, int y1, int x2, int y2)
		{
			if (g == null)
			{
				throw new System.ArgumentNullException("g");
			}
			this.EnsureTreeLinePen();
			g.DrawLine(treeLinePen, x1, y1, x2, y2);
		}

		/// <summary>
		/// The pen is created on first use with the default colour and a dotted style. These are
		/// the same values the TreeLineColor and TreeLineDashStyle getters report while no pen
		/// exists.
		/// </summary>
		private void EnsureTreeLinePen()
		{
			if (treeLinePen == null)
			{
				treeLinePen = new Pen(iGTreeLines.DefaultColor, 1f);
				treeLinePen.DashStyle = DashStyle.Dot;
			}
		}

		/// <summary>
		/// Raises CellDynamicFormatting with the current colours and font, then copies back
		/// whatever the handlers left in the args. The event receives colIndex minus one.
		/// </summary>
		private void FormatCellDynamically(int rowIndex, int colIndex, bool selected, bool focused, ref Color backColor, ref Color foreColor, ref Font font)
		{
			iGCellDynamicFormattingEventArgs args = new iGCellDynamicFormattingEventArgs(rowIndex, colIndex - 1, selected, focused, backColor, foreColor, font);
			OnCellDynamicFormatting(args);
			backColor = args.BackColor;
			foreColor = args.ForeColor;
			font = args.Font;
		}

		/// <summary>
		/// The return value is the handler's DoDefault. It tells the caller whether to still paint
		/// the default level indent part.
		/// </summary>
		private bool DrawLevelIndentPart(int rowIndex, int level,
		Graphics g, Rectangle bounds)
		{
			iGCustomDrawLevelIndentPartEventArgs args = new iGCustomDrawLevelIndentPartEventArgs(rowIndex, level, g, bounds);
			OnCustomDrawLevelIndentPart(args);
			return args.DoDefault;
		}

		private void DrawCustomBackground2(Graphics g, Rectangle clipRectangle)
		{
            // The handler gets the whole client area as the bounds and the clip rectangle to limit
            // its work.
            iGCustomDrawBackgroundEventArgs args = new iGCustomDrawBackgroundEventArgs(g, ClientRectangle, clipRectangle);
			OnCustomDrawBackground(args);
		}

        #region EVENT RAISERS

		/// <summary>
		/// Each raiser below invokes its stored delegate only when one is attached. Derived classes
		/// can override them to intercept drawing.
		/// </summary>
		protected virtual void OnCustomDrawLevelIndentPart(iGCustomDrawLevelIndentPartEventArgs e) {
			if (levelIndentPartHandler != null) {
				levelIndentPartHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawBackground(iGCustomDrawBackgroundEventArgs e) {
			if (customBackgroundHandler != null) {
				customBackgroundHandler(this, e);
			}
		}

		protected virtual void OnCellDynamicFormatting(iGCellDynamicFormattingEventArgs e) {
			if (cellDynamicFormattingHandler != null) {
				cellDynamicFormattingHandler(this, e);
			}
		}

		protected virtual void OnCellDynamicStringFormat(iGCellDynamicStringFormatEventArgs e) {
			if (cellDynamicStringFormatHandler != null) {
				cellDynamicStringFormatHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawCellForeground(iGCustomDrawCellEventArgs e) {
			if (customDrawCellForegroundHandler != null) {
				customDrawCellForegroundHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawCellBackground(iGCustomDrawCellEventArgs e) {
			if (customDrawCellBackgroundHandler != null) {
				customDrawCellBackgroundHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawEllipsisButtonForeground(iGCustomDrawEllipsisButtonEventArgs e) {
			if (ellipsisForegroundHandler != null) {
				ellipsisForegroundHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawEllipsisButtonBackground(iGCustomDrawEllipsisButtonEventArgs e) {
			if (ellipsisBackgroundHandler != null) {
				ellipsisBackgroundHandler(this, e);
			}
		}

		protected virtual void OnCustomDrawComboButton(iGCustomDrawComboButtonEventArgs e) {
			if (comboButtonHandler != null) {
				comboButtonHandler(this, e);
			}
		}

        #endregion EVENT RAISERS

        #region Design serializer related methods

        /// <summary>
        /// WinForms designer serialization finds ShouldSerializeTreeLines and ResetTreeLines by
        /// name for the TreeLines property. Reading TreeLines here creates the settings object if
        /// it is missing.
        /// </summary>
        private bool ShouldSerializeTreeLines() {
            return iGInternalInfrastructure.iGSerializeManager.ShouldSerialize(TreeLines);
        }

        private void ResetTreeLines() {
            iGInternalInfrastructure.iGSerializeManager.Reset(TreeLines);
        }

        #endregion Design serializer related methods

        #region properties

        /// <summary>
		/// Determines whether to fill the level area of a row with the row style’s background color and the selection background color (if it is selected).
		/// </summary>
		[
		DefaultValue(true),
		Category("Appearance"),
		Description("Determines whether to fill the level area of a row with the row style’s background color and the selection background color (if it is selected).")
		]
		public bool ColorizeRowLevelIndent
		{
			get
			{
				return colorizeRowLevelIndentEnabled;
			}
			set
			{
				colorizeRowLevelIndentEnabled = value;
				// The grid repaints even when the value is unchanged. Before the control is
				// visually ready only the field is stored.
				if (isVisualReady)
				{
					Invalidate();
				}
			}
		}

		internal bool TreeLinesVisible
		{
			get
			{
				return treeLinesVisible;
			}
			set
			{
				treeLinesVisible = value;
				if (isVisualReady)
				{
					Invalidate();
				}
			}
		}
		internal bool TreeLinesShowRootLines
		{
			get
			{
				return treeLinesShowRoot;
			}
			set
			{
				treeLinesShowRoot = value;
				if (isVisualReady)
				{
					Invalidate();
				}
			}
		}

		internal Color TreeLineColor
		{
			get
			{
				if (treeLinePen == null)
				{
					return iGTreeLines.DefaultColor;
				}
				return treeLinePen.Color;
			}
			set
			{
				// Comparing against the getter avoids creating the pen when the value equals the
				// default it would be created with.
				if (this.TreeLineColor == value)
				{
					return;
				}
				this.EnsureTreeLinePen();
				treeLinePen.Color = value;
				if (isVisualReady)
				{
					this.Invalidate();
				}
			}
		}
		internal DashStyle TreeLineDashStyle
		{
			get
			{
				if (treeLinePen == null)
				{
					return DashStyle.Dot;
				}
				return treeLinePen.DashStyle;
			}
			set
			{
				if (this.TreeLineDashStyle == value)
				{
					return;
				}
				this.EnsureTreeLinePen();
				treeLinePen.DashStyle = value;
				if (isVisualReady)
				{
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets the settings which determine how the tree nodes and branches are drawn between the columns.
		/// </summary>
		[
		Category("Appearance"),
		TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public iGTreeLines TreeLines
		{
			// The settings object is created on first access and bound to this grid.
			get
			{
				if (treeLinesState == null)
				{
					treeLinesState = new iGTreeLines(this);
				}
				return treeLinesState;
			}
		}
		/// <summary>
		/// Determines whether to stretch the combo button to the cell height.
		/// </summary>
		[
		DefaultValue(false),
		Category("Appearance"),
		Description("Determines whether to stretch the combo button to the cell height.")
		]
		public bool StretchComboButton
		{
			get
			{
				return stretchComboButton;
			}
			set
			{
				stretchComboButton = value;
				if (isVisualReady)
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets an object responsible for custom control graphics painting.
		/// </summary>
		[
		Description("The object which implements custom drawing of grid controls."),
		Category("Appearance"),
		DefaultValue(null)
		]
		public IiGControlPaint CustomControlPaint
		{
			get
			{
				return ControlPaint;
			}
			// The painter is also handed to both scroll bars, so they draw with the same object as
			// the grid.
			set
			{
				ControlPaint = value;
				((PaintAdapter)VerticalScrollBar).SetControlPaint(value);
				((PaintAdapter)HorizontalScrollBar).SetControlPaint(value);
				if (isVisualReady.Equals(true))
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the area which is taken by a level indent.
		/// </summary>
		[
		Description("The width of the area which is taken by a level indent."),
		Category("Appearance"),
		DefaultValue(19)
		]
		public int LevelIndent
		{
			get
			{
				return levelIndentWidth;
			}
			// columnWidthSum changes by the indent delta times GetSortCount(). For example, going
			// from 19 to 25 with a count of 2 adds 12. Layout is recalculated only when the
			// control is ready, and an unchanged value does nothing.
			set
			{
				if (levelIndentWidth == value)
				{
					return;
				}
				int oldIndent = levelIndentWidth;
				levelIndentWidth = value;
				int count = this.GetSortCount();
				columnWidthSum += (levelIndentWidth - oldIndent) * count;
				if (isVisualReady)
				{
					RecalculateLayout();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Determines whether to draw the background by using code.
		/// </summary>
		[
		DefaultValue(false),
		Category("Appearance"),
		Description("The width of the area which is taken by a level indent.")
		]
		public bool DrawCustomBackground
		{
			get
			{
				return drawCustomBackgroundEnabled;
			}
			set
			{
				if (this.DrawCustomBackground == value)
				{
					return;
				}
				drawCustomBackgroundEnabled = value;
				if (isVisualReady)
				{
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Occurs when the foreground of a custom draw cell is redrawn.
		/// </summary>
		[
		Category("Cell Appearance"),
		Description("Occurs when the foreground of a custom draw cell is redrawn.")
		]
		public event iGCustomDrawCellEventHandler CustomDrawCellForeground
		{
			// The Synchronized accessors lock on the grid instance while a handler is added or
			// removed. The same pattern is used for every event below.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				customDrawCellForegroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				customDrawCellForegroundHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the background of a custom draw cell is redrawn.
		/// </summary>
		[
		Category("Cell Appearance"),
		Description("Occurs when the background of a custom draw cell is redrawn.")
		]
		public event iGCustomDrawCellEventHandler CustomDrawCellBackground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				customDrawCellBackgroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				customDrawCellBackgroundHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the grid determines the background and foreground colors and the font of a cell while drawing. Allows you to adjust the colors and font dynamically.
		/// </summary>
		[
		Description("Occurs when the grid determines the background and foreground colors and the font of a cell while drawing. Allows you to adjust the colors and font dynamically."),
		Category("Cell Appearance")
		]
		public event iGCellDynamicFormattingEventHandler CellDynamicFormatting
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cellDynamicFormattingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cellDynamicFormattingHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the grid determines the StringFormat object to draw the text in a cell. Allows you to adjust the string format dynamically.
		/// </summary>
		[
		Description("Occurs when the grid determines the StringFormat object to draw the text in a cell. Allows you to adjust the string format dynamically."),
		Category("Cell Appearance")
		]
		public event iGCellDynamicStringFormatEventHandler CellDynamicStringFormat
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cellDynamicStringFormatHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cellDynamicStringFormatHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the background of a ellipsis button is redrawn.
		/// </summary>
		[
		Category("Cell Appearance"),
		Description("Occurs when the background of a ellipsis button is redrawn.")
		]
		public event iGCustomDrawEllipsisButtonEventHandler CustomDrawEllipsisButtonBackground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ellipsisBackgroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ellipsisBackgroundHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the foreground of a ellipsis button is redrawn.
		/// </summary>
		[
		Category("Cell Appearance"),
		Description("Occurs when the foreground of a ellipsis button is redrawn.")
		]
		public event iGCustomDrawEllipsisButtonEventHandler CustomDrawEllipsisButtonForeground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ellipsisForegroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ellipsisForegroundHandler -= value;
			}
		}


		/// <summary>
		/// Occurs when a combo box button is redrawn.
		/// </summary>
		[
		Category("Cell Appearance"),
		Description("Occurs when a combo box button is redrawn.")
		]
		public event iGCustomDrawComboButtonEventHandler CustomDrawComboButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				comboButtonHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				comboButtonHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the grid is drawing level indents and allows you to customize the level indent parts.
		/// </summary>
		[
		Category("Appearance"),
		Description("Occurs when the grid is drawing level indents and allows you to customize the level indent parts.")
		]
		public event iGCustomDrawLevelIndentPartEventHandler CustomDrawLevelIndentPart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				levelIndentPartHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				levelIndentPartHandler -= value;
			}
		}
		/// <summary>
		/// Occurs when the grid is drawing its background.
		/// </summary>
		[
		Category("Appearance"),
		Description("Occurs when the grid is drawing its background.")
		]
		public event iGCustomDrawBackgroundEventHandler CustomDrawBackground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				customBackgroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				customBackgroundHandler -= value;
			}
		}
		#endregion properties

        /// <summary>
        /// The order matters: the collections and row blocks exist before InsertColumns adds one
        /// column at index 0, and defaultCol is built from the first frozen column only after that
        /// insert.
        /// </summary>
        private void CreateCollections()
        {
            colCollection = new iGColCollection(this);
            rowCollection = new iGRowCollection(this);
            cellCollection = new iGCellCollection(this);
            colPattern = new iGColPattern(this);
            CreateRowBlocks();

            InsertColumns(0, null, 1, false);

            defaultCol = new iGCol(this, GetFirstFrozenColumn());
            groupRowStyles = new iGCellStyle[1];
            // The default group row style is cloned, so that changes made through this grid do not
            // alter the shared default.
            groupRowStyles[0] = iGInternalInfrastructure.GetDefaultGroupRowStyle().Clone();
        }

        private bool HasText(string value)
        {
            // Null and empty strings both count as no text.
            if (value != null && value.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parity is found by counting visible rows between a start point and rowIndex, toggling
        /// once per visible row passed, not counting rowIndex. Frozen rows count from row 0
        /// starting at false. Other rows start at pivotRowIndex, with parity seeded from
        /// parityCount, and walk up or down. For frozen rows 0 to 2 all visible, row 3 gets true.
        /// </summary>
        private bool IsRowAlternateShaded(int rowIndex)
        {
            int step;
            bool alternate;
            int startRow;
            if (rowIndex < FrozenRowCount)
            {
                step = 1;
                alternate = false;
                startRow = 0;
            }
            else
            {
                step = ((rowIndex >= pivotRowIndex)?1:-1);
                alternate = parityCount % 2 == 1;
                startRow = pivotRowIndex;
            }

            // The bounds check stops the walk at the grid edges if rowIndex is never reached.
            for (int row = startRow; row != rowIndex && row >= 0 && row < rowCount; row += step)
            {
                RowInfo info = GetRow(row);
                if (AndFlags(info.TreeVisible, info.Visible))
                {
                    alternate = !alternate;
                }
            }
            return alternate;
        }

        internal void SetRowVisibleUnderGrouping(int rowIndex, bool value)
		{
			// The core call reports whether the layout changed. Layout is recalculated only then,
			// but a repaint happens whenever the control is ready.
			bool layoutChanged = this.SetRowVisibleUnderGroupingCore(rowIndex, value);
			if (isVisualReady)
			{
				if (layoutChanged)
				{
					RecalculateLayout();
				}
				Invalidate();
			}
		}

		private bool SetRowVisibleUnderGroupingCore(int rowIndex, bool value)
		{
			RowSlot slot = rowSlots[rowIndex];
			RowInfo info = rowBlocks[slot.Block].GetRow(slot.Offset);
			// Setting the same Visible value is a no-op and reports no layout change.
			if (info.Visible == value)
			{
				return false;
			}
			rowBlocks[slot.Block].SetVisible(slot.Offset, value);
			// Old and new effective visibility both combine with TreeVisible, so a row hidden by
			// the tree stays hidden. The height is passed unchanged for both.
			return UpdateRowVisibility(rowIndex, AndFlags(info.TreeVisible, info.Visible), AndFlags(info.TreeVisible, value), info.Height, info.Height, true);
		}

		internal bool IsRowShown(int rowIndex)
		{
			RowInfo info = this.GetRowData(rowIndex);
			return this.AndFlags(info.TreeVisible, info.Visible);
		}

        /// <summary>
        /// Same result as first &amp;&amp; second.
        /// </summary>
        internal bool AndFlags(bool first, bool second)
		{
			if (first)
			{
				return second;
			}
			return false;
		}

        #region ROW MOVING

		internal void MoveRows(int startIndex, int count, int targetIndex)
		{
			ValidateRowRange(startIndex, count);
			// targetIndex equal to rowCount is allowed and means moving the rows to the end.
			if (targetIndex != rowCount)
			{
				ValidateRowIndex(targetIndex);
			}
			// A target strictly inside the moved block is rejected. A target of startIndex or
			// startIndex+count is accepted and leaves the order unchanged.
			if (targetIndex > startIndex && targetIndex < startIndex + count)
			{
				throw new System.ArgumentException();
			}
			if (staySorted)
			{
				throw new System.InvalidOperationException("Cannot move rows in stay sorted mode");
			}
			this.ShiftRows(startIndex, count, this.GetMoveTargetIndex(startIndex, count, targetIndex), true);

			if (isVisualReady)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Turns an insertion point, given as an index before the move, into the first index of the
		/// block after the move. For start 2, count 3 and target 8, the result is 5, so rows 2 to 4
		/// end up at 5 to 7, just before the old row 8.
		/// </summary>
		private int GetMoveTargetIndex(int startIndex, int count, int targetIndex)
		{
			if (startIndex < targetIndex)
			{
				return targetIndex - count;
			}
			return targetIndex;
		}

		/// <summary>
		/// Keeps pivotRowIndex and parityCount consistent with a row going from oldIndex to
		/// newIndex. Moving across the pivot shifts the pivot by one. Crossing the frozen boundary
		/// or the pivot reports the change in visibility and height at FrozenRowCount through
		/// UpdateRowVisibility. Each visible row that changes side flips parityCount, which
		/// IsRowAlternateShaded uses as its starting parity.
		/// </summary>
		private void UpdateSortedBoundary(int oldIndex, int newIndex, bool visible, bool updateLayout)
		{
			bool crossesFrozen = (oldIndex >= FrozenRowCount && newIndex < FrozenRowCount) || (oldIndex < FrozenRowCount && !(newIndex < FrozenRowCount));
			if (pivotRowIndex > FrozenRowCount)
			{
				bool crossesPivot = (oldIndex >= pivotRowIndex && newIndex < pivotRowIndex) || (oldIndex < pivotRowIndex && !(newIndex < pivotRowIndex));
				int oldPivot = pivotRowIndex;
				if (crossesPivot)
				{
					if (oldIndex > newIndex)
					{
						pivotRowIndex++;
					}
					else
					{
						pivotRowIndex--;
					}
				}
				if (crossesFrozen)
				{
					if (oldIndex < FrozenRowCount)
					{
						RowInfo firstInfo = GetRowData(FrozenRowCount - 1);
						RowInfo secondInfo = GetRowData(newIndex);
						if (newIndex < oldPivot)
						{
							UpdateRowVisibility(FrozenRowCount, AndFlags(firstInfo.TreeVisible, firstInfo.Visible), AndFlags(secondInfo.TreeVisible, secondInfo.Visible), firstInfo.Height, secondInfo.Height, false);
						}
						else
						{
							UpdateRowVisibility(FrozenRowCount, AndFlags(firstInfo.TreeVisible, firstInfo.Visible), false, firstInfo.Height, 0, false);
							if (AndFlags(secondInfo.TreeVisible, secondInfo.Visible))
							{
								parityCount--;
							}
						}
					}
					else
					{
						RowInfo secondInfo = GetRowData(FrozenRowCount);
						RowInfo firstInfo = GetRowData(newIndex);
						if (oldIndex < oldPivot)
						{
							UpdateRowVisibility(FrozenRowCount, AndFlags(firstInfo.TreeVisible, firstInfo.Visible), AndFlags(secondInfo.TreeVisible, secondInfo.Visible), firstInfo.Height, secondInfo.Height, false);
						}
						else
						{
							UpdateRowVisibility(FrozenRowCount, false, AndFlags(secondInfo.TreeVisible, secondInfo.Visible), 0, secondInfo.Height, false);
							if (AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
							{
								parityCount++;
							}
						}
					}
				}
				else if (crossesPivot)
				{
					if (oldIndex > newIndex)
					{
						RowInfo secondInfo = GetRowData(newIndex);
						UpdateRowVisibility(FrozenRowCount, false, AndFlags(secondInfo.TreeVisible, secondInfo.Visible), 0, secondInfo.Height, false);
						if (AndFlags(secondInfo.TreeVisible, secondInfo.Visible))
						{
							parityCount++;
						}
					}
					else if (oldIndex < newIndex)
					{
						RowInfo firstInfo = GetRowData(newIndex);
						UpdateRowVisibility(FrozenRowCount, AndFlags(firstInfo.TreeVisible, visible), false, firstInfo.Height, 0, false);
						if (AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
						{
							parityCount--;
						}
					}
				}
			}
			else if (crossesFrozen)
			{
				RowInfo secondInfo = GetRowData(newIndex);
				if (newIndex > oldIndex)
				{
					RowInfo firstInfo = GetRowData(FrozenRowCount - 1);
					if (AndFlags(secondInfo.TreeVisible, secondInfo.Visible))
					{
						if (!AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
						{
							parityCount--;
						}
					}
					else if (AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
					{
						parityCount++;
					}
				}
				else
				{
					RowInfo firstInfo = GetRowData(FrozenRowCount);
					if (AndFlags(secondInfo.TreeVisible, secondInfo.Visible))
					{
						if (!AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
						{
							parityCount++;
						}
					}
					else if (AndFlags(firstInfo.TreeVisible, firstInfo.Visible))
					{
						parityCount--;
					}
				}
			}
			// Only a move across the frozen boundary changes the layout, and only when the caller
			// asks for it.
			if (updateLayout)
			{
				if (crossesFrozen)
				{
					RecalculateLayout();
				}
			}
		}

		private void ShiftRows(int startIndex, int count, int targetIndex, bool notify)
		{
			// Editing is ended before anything is moved, even when the move turns out to be a
			// no-op.
			EndEditing();
			if (startIndex == targetIndex)
			{
				return;
			}
            ArrayResizer.Move(rowSlots, startIndex, targetIndex, count);

			if (selectedCells != null)
			{
				selectedCells.MoveRows(startIndex, targetIndex, count);
			}
			if (selectedRows != null)
			{
				selectedRows.ShiftRows(startIndex, targetIndex, count);
			}
			// cachedIndex is cleared because indexes change after the move.
			cachedIndex = -1;

			MoveRowData(startIndex, count, targetIndex);
			rowKeyIndex.MoveRange(rowCount, startIndex, count, targetIndex);

			// A focused row inside the moved block follows it when moving down. For start 2, count
			// 3, target 5, row 3 becomes 6. When moving up, focus goes to the visible row found at
			// or before startIndex+count-1.
			if (focusedRow >= startIndex && focusedRow < startIndex + count)
			{
				if (targetIndex > startIndex)
				{
					focusedRow += targetIndex - startIndex;
					return;
				}
				focusedRow = FindVisibleRowAtOrBefore(startIndex + count - 1);
				return;
			}
			else
			{
				// A focused row beyond startIndex and before targetIndex+count takes a visible row
				// found in the target range, or otherwise shifts back by count.
				if (focusedRow > startIndex && focusedRow < targetIndex + count)
				{
					int visibleRow = FindVisibleRowInRange(targetIndex + count - 1, targetIndex);
					if (visibleRow >= 0)
					{
						focusedRow = visibleRow;
						return;
					}
					focusedRow -= count;
                    return;
				}
			}
			// When the block moves up past the focused row, that row shifts down by count. For
			// start 5, count 2, target 1, row 3 becomes 5.
			if (focusedRow < startIndex && focusedRow >= targetIndex)
			{
				focusedRow += count;
			}
		}

        #endregion ROW MOVING

        #region KEY

		/// <summary>
		/// A missing or empty key, or a key that is not found, throws only when throwIfMissing is
		/// set. Otherwise the method returns -1 for an empty key, or the negative result of the
		/// lookup.
		/// </summary>
		internal int GetRowIndexByKey(string key, bool throwIfMissing)
		{
			if (!HasText(key))
			{
				if (throwIfMissing)
				{
					throw new System.ArgumentNullException();
				}
				return -1;
			}
			int index = FindRowIndex(key);
			if (index < 0)
			{
				if (throwIfMissing)
				{
					throw new System.ArgumentException("Invalid key");
				}
				return index;
			}
			return index;
		}

		private void ResetKeyRange(int startIndex, int count)
		{
			rowKeyIndex.ResetRange(startIndex, count, rowCount);
		}

		private void RebuildKeyIndex()
		{
			// The index is rebuilt from scratch by adding each row's stored key in row order.
			// Complete is called once all rows are added.
			rowKeyIndex.Clear();
			for (int row = 0; row < rowCount; row++)
			{
				string key = this.GetRowData(row).Key;
				rowKeyIndex.AddKey(row, key, null, rowCount, iGrid.cDefaultPageCapacity, false);
			}
			rowKeyIndex.Complete(rowCount);
		}

		private void ShiftKeys(int startIndex, int count)
		{
			rowKeyIndex.Shift(startIndex, count, rowCount);
		}

		internal void SetRowKey(int rowIndex, string key, bool checkUnique)
		{
			ValidateRowIndex(rowIndex);
			// The index is updated first, and the key it returns is what gets stored on the row,
			// so the row and the index hold the same value.
			key = rowKeyIndex.ChangeKey(rowIndex, key, GetRowData(rowIndex).Key, rowCount, iGrid.cDefaultPageCapacity, checkUnique);
			SetStoredRowKey(rowIndex, key);
		}

		private int FindRowIndex(string key)
		{
			return rowKeyIndex.IndexOf(key, rowCount);
		}

		internal bool ContainsRowKey(string key)
		{
			// Unlike the lookup, an empty key throws here instead of returning false.
			if (!HasText(key))
			{
				throw new System.ArgumentNullException();
			}
			return FindRowIndex(key) >= 0;
		}
        #endregion KEY

        #region PATTERN GENERIC METHODS

		private void SetStoredRowKey(int rowIndex, string key)
		{
			// rowSlots maps a row index to its storage block and the offset inside it.
			RowSlot slot = rowSlots[rowIndex];
			rowBlocks[slot.Block].SetKey(slot.Offset, key);
		}

		private void SetCellPatterns(int rowIndex, Cell[] cells)
		{
			RowSlot slot = rowSlots[rowIndex];
			rowBlocks[slot.Block].SetCells(slot.Offset, cells);
		}

		internal iGCellPattern[] GetRowCellPatterns(int rowIndex)
		{
			this.ValidateRowIndex(rowIndex);
			iGCellPattern[] patterns = new iGCellPattern[ColCount];
			RowSlot slot = rowSlots[rowIndex];
			GridRow table = rowBlocks[slot.Block];
			// A new array of ColCount wrappers is filled from the last column to the first, one
			// per stored cell.
			for (int col = patterns.Length - 1; col >= 0; col--)
			{
				patterns[col] = new iGCellPattern(table.GetCell(slot.Offset, col));
			}
			return patterns;
		}

		internal void SetRowCellPatterns(int rowIndex, iGCellPattern[] patterns)
		{
			ValidateRowIndex(rowIndex);
			// The array length must equal ColCount exactly.
			if (patterns == null || patterns.Length != ColCount)
			{
				throw new System.ArgumentException();
			}
			CopyCellPatterns(rowIndex, patterns, 0);
		}

		/// <summary>
		/// patterns must hold at least offset + ColCount entries. offset lets a caller copy
		/// from a larger array.
		/// </summary>
		internal void CopyCellPatterns(int rowIndex, iGCellPattern[] patterns, int offset)
		{
			// Each pattern's Cell is stored by column, starting from offset. The row index is not
			// validated here.
			RowSlot slot = rowSlots[rowIndex];
			GridRow table = rowBlocks[slot.Block];
			for (int col = 0; col < ColCount; col++)
			{
				table.SetCell(slot.Offset, col, patterns[col + offset].Cell);
			}
		}
		#endregion PATTERN GENERIC METHODS

		#region ROW INSERTION

		internal int InsertDefaultRows(int startIndex, int count)
		{
			// New rows take their cells from the grid's default row pattern. Both inserters return
			// the result of InsertRows.
			return this.InsertRows(startIndex, count, this.rowPattern.Row, true);
		}

		internal int InsertRowsByPattern(int startIndex, int count, iGRowPattern pattern)
		{
			if (pattern == null)
			{
				throw new System.ArgumentNullException();
			}
			return this.InsertRows(startIndex, count, pattern.Row, true);
		}

        #endregion ROW INSERTION
    }
}
