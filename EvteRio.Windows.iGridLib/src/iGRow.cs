using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// A handle to one row of a grid. It stores only the grid and an index. Every property reads or
    /// writes the grid's row data at RowIndex at the time of the call, so the handle refers to
    /// whatever row sits at that position then.
    /// </summary>
    [Localizable(true)]
    public sealed class iGRow
    {
        internal iGrid OwnerGrid;        
        /// <summary>
        /// The position of the row in the grid. The BackColor, ForeColor and Font setters pass it
        /// by ref to ReplaceCell, so it can change during those calls.
        /// </summary>
        internal int RowIndex;
        /// <summary>
        /// Created on the first access to Cells and then reused for the life of this handle. Each
        /// iGRow instance has its own collection.
        /// </summary>
        private iGRowCellCollection cells;
        
        internal iGRow(iGrid grid, int rowIndex)
        {
            // The grid checks the index before either field is assigned.
            grid.ValidateRowIndex(rowIndex);
            OwnerGrid = grid;
            RowIndex = rowIndex;
        }
        /// <summary>Automatically adjusts the height of the row in pixels depending on its contents.</summary>
        public void AutoHeight()
        {
            OwnerGrid.SetRowHeightAuto(RowIndex);
        }

        /// <summary>Ensures that the row is visible by scrolling the grid vertically.</summary>
        public void EnsureVisible()
        {
            OwnerGrid.ScrollIntoViewVertically(RowIndex);
        }
        public override string ToString()
        {
            return string.Format("iGRow(RowIndex = {0})", RowIndex);
        }

        /// <summary>
        /// Moves this single row so that it ends up in front of the row that is at index rowBefore
        /// before the move. The Index setter relies on this: setting Index to 5 on row 2 calls
        /// Move(6), because rows 3 to 5 shift up by one once row 2 is taken out, which leaves the
        /// row at index 5. Setting Index to a smaller value, for example 1 on row 4, is passed
        /// through unchanged.
        /// </summary>
        public void Move(int rowBefore)
        {
            Move(rowBefore, 1);
        }
        /// <summary>
        /// Moves count consecutive rows, starting at this row, as one block. MoveRows takes its
        /// arguments in a different order: the start, then the count, then the target.
        /// </summary>
        public void Move(int rowBefore, int count)
        {
            OwnerGrid.MoveRows(RowIndex, count, rowBefore);
        }
        /// <summary>
        /// The grid to which the row belongs.
        /// </summary>
        [Browsable(false)]
        public iGrid Grid { get { return OwnerGrid; } }

        /// <summary>
        /// The collection of cells belonging to the row excluding the row text cell (<see cref="iGCell"/>).
        /// </summary>
        [Browsable(false)]
        public iGRowCellCollection Cells { get { if (cells == null) { cells = new iGRowCellCollection(this); } return cells; } }

        /// <summary>
        /// The row text cell of the row.
        /// </summary>
        [Browsable(false)]
        public iGCell RowTextCell { get { return new iGCell(OwnerGrid, RowIndex, OwnerGrid.GetFirstFrozenColumn()); } }

        /// <summary>
        /// The row pattern to assign to the row.
        /// </summary>
        [Browsable(false)]
        public iGRowPattern Pattern
        {
            // A new pattern is built from the row data on every read, so two reads return two
            // separate pattern objects.
            get { return new iGRowPattern(OwnerGrid.GetRow(RowIndex)); }
            set
            {
                // Null is rejected before the grid is touched, so a failed assignment leaves the
                // row unchanged.
                if (value == null) throw new ArgumentNullException();
                OwnerGrid.ReplaceRow(RowIndex, value.Row, true);
            }
        }
        /// <summary>
        /// The height in pixels of the row excluding the height of the row boder.
        /// </summary>
        [DefaultValue(17)]
        [Category("Layout"), Description("The height of the row."), Localizable(true)]
        public int Height { get { return OwnerGrid.GetRow(RowIndex).Height; } set { OwnerGrid.SetRowHeight(RowIndex, value, true); } }
        /// <summary>
        /// Determines whether the row is visible.
        /// </summary>                
        [DefaultValue(true)]
        [Category("Behavior"), Description("Determines whether the row is visible.")]
        public bool Visible { get { return OwnerGrid.GetRow(RowIndex).Visible; } set { OwnerGrid.SetRowVisibility(RowIndex, value); } }
        
        /// <summary>
        /// The height in pixles of the cells above the row text cell.
        /// </summary>
        [Category("Layout"), Description("The height of the cells above the row text cell."), Localizable(true)]
        [DefaultValue(17)]
        public int NormalCellHeight { get { return OwnerGrid.GetRow(RowIndex).CellsHeight; } set { var info = OwnerGrid.GetRow(RowIndex); info.CellsHeight = value; OwnerGrid.SetRowData(RowIndex, info); } }

        /// <summary>
        /// The type of the row.
        /// </summary>
        /// <remarks>This property is read-only if the row belongs to the grid. To change the property value, the row should first be removed from the grid and should be added back some some time later.</remarks>
        [DefaultValue(iGRowType.Normal)]
        [Category("Behavior"), Description("The type of the row.")]
        public iGRowType Type { get { return OwnerGrid.GetRow(RowIndex).Type; } set { OwnerGrid.SetRowType(RowIndex, value); } }

        /// <summary>
        /// The user-defined data connected to the row.
        /// </summary>
        [Browsable(false)]
        public object Tag { get { return OwnerGrid.GetRow(RowIndex).Tag; } set { RowInfo info = OwnerGrid.GetRow(RowIndex); info.Tag = value; OwnerGrid.SetRowData(RowIndex, info); } }
        /// <summary>
        /// The index of the row in the grid's collection of rows.
        /// </summary>
        [Browsable(false)]
        public int Index { get { return RowIndex; } set { if (value > RowIndex) value++; Move(value); } }

        /// <summary>
        /// The Y coordinate of the row in the grid.
        /// </summary>
        [Browsable(false)]
        public int Y
        {
            // Computed by the grid on every read. Nothing is cached in the handle, so the value
            // follows scrolling and height changes.
            get { return OwnerGrid.GetRowTop(RowIndex); }
        }
        /// <summary>
        /// The string key of the row.
        /// </summary>
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGStringConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [Description("The string key of the row.")]
        [Category("Behavior")]
        [DefaultValue( null)]
        public string Key { get { return OwnerGrid.GetRow(RowIndex).Key; } set { OwnerGrid.SetRowKey(RowIndex, value, true); } }

        /// <summary>
        /// Determines whether the row is expanded or collapsed.
        /// </summary>
        [Description("Determines whether the row is expanded or collapsed.")]
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool Expanded { get { return OwnerGrid.GetRow(RowIndex).Expanded; } set { RowInfo info = OwnerGrid.GetRow(RowIndex); if ((value == info.Expanded)) return; OwnerGrid.InsertOrRemove(RowIndex, info, value); } }

        /// <summary>
        /// The horizontal indent of the first cell in the row. Helps to create a treelike grid.
        /// </summary>
        [Description("The horizontal indent of the first cell in the row. Helps to create a treelike grid.")]
        [Category("Behavior")]
        [DefaultValue(0)]
        public int Level { get { return OwnerGrid.GetRow(RowIndex).Level; } set { OwnerGrid.SetRowLevel(RowIndex, value); } }

        /// <summary>
        /// Determines whether the row is visible in case of grouping.
        /// </summary>                        
        [Browsable(false)]
        [Category("Behavior")]
        public bool VisibleUnderGrouping { get { return OwnerGrid.GetRow(RowIndex).Visible; } set { OwnerGrid.SetRowVisibleUnderGrouping(RowIndex, value); } }

        /// <summary>
        /// Determines whether the row can change its position while sorting.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior"), Description("Determines whether the row can change its position while sorting.")]
        public bool Sortable { get { return OwnerGrid.GetRow(RowIndex).Sortable; } set { OwnerGrid.SetRowSortable(RowIndex, value); } }
        
        /// <summary>
        /// The state of the row's tree button.
        /// </summary>
        [DefaultValue(iGTreeButtonState.Absent)]
        [Description("The state of the row's tree button.")]
        [Category("Behavior")]
        public iGTreeButtonState TreeButton { get { return OwnerGrid.GetRow( RowIndex).TreeButton; } set { OwnerGrid.SetRowTreeButton(RowIndex, value); } }
        /// <summary>
        /// The glyph displayed in row header.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public iGRowHdrGlyph HdrGlyph { get { return OwnerGrid.GetRowHdrGlyph(RowIndex); } }

        /// <summary>
        /// Indicates whether the specified row can be selected.
        /// </summary>
        [Category("Behavior"), Description("Indicates whether the specified row can be selected.")]
        [DefaultValue(true)]
        public bool Selectable { get { return OwnerGrid.GetRow(RowIndex).Selectable; } set { OwnerGrid.SetRowSelectable(RowIndex, value); } }
        /// <summary>
        /// Indicates whether the specified row is selected.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Selected { get { return OwnerGrid.IsRowSelected(RowIndex); } set { OwnerGrid.SelectRow(RowIndex, value); } }
        

        /// <summary>
        /// The boundaries of the row header.
        /// </summary>
        [Browsable(false)]
        public Rectangle HdrBounds
        {
            // Computed by the grid on every read, like Y.
            get { return OwnerGrid.GetRowBoundsHdr(RowIndex); }
        }
        /// <summary>
        /// A style object determining the appearance and behavior of the row's cells.
        /// </summary>
        /// <remarks>
        /// To apply the default row cell style you should first create it: 
        /// <code>iGCellStyle cellStyle = new iGCellStyle();</code>
        /// Then you should set the desired properties of the cell style. For example:
        /// <code>cellStyle.BackColor = ColorTranslator.FromHtml("#69A4CE");</code>
        /// <code>cellStyle.Font = myFont;</code>
        /// Finally, you should assign the defined row cell style to the row:
        /// <code>iGrid1.Rows[0].CellStyle = cellStyle;</code>
        /// </remarks>
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGCellStyleConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [Category("Appearance and Behavior"), Description("A style object determining the appearance and behavior of the row's cells."), Localizable(true), RefreshProperties(RefreshProperties.Repaint)]
        public iGCellStyle CellStyle { get { return OwnerGrid.GetRow( RowIndex).Style; } set { OwnerGrid.SetRowStyle(RowIndex, value); } }


        /// <summary>
        /// Returns the row's cell style, creating one if the row has none yet. The style setters
        /// below write their property on the returned object after this call. An assignment
        /// therefore always leaves the row with a style object, even when the assigned value is
        /// NotSet or null.
        /// </summary>
        iGCellStyle DefaultCellStyle()
        {
            iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
            // No style yet: a new, empty style is attached with ApplyRowStyle. The caller then
            // sets its one property on that same object.
            if (style == null)
            {
                style = new iGCellStyle();
                OwnerGrid.ApplyRowStyle(RowIndex, style);
            }
            else if (OwnerGrid.isVisualReady) OwnerGrid.Invalidate();
            return style;
        }

        /// <summary>
        /// A row without a style reads Color.Empty here, so it counts as differing unless
        /// ConstDefaultBackColor is itself Color.Empty.
        /// </summary>
        bool BackColorShouldBeSerialized()
        {
            return BackColor != iGStyleBase.ConstDefaultBackColor;
        }

        /// <summary>
        /// Same rule as BackColorShouldBeSerialized, compared against ConstDefaultForeColor.
        /// </summary>
        bool ForeColorShouldBeSerialized()
        {
            return ForeColor != iGStyleBase.ConstDefaultForeColor;
        }


        /// <summary>
        /// Determines the background color of the row.
        /// </summary>
        /// <remarks>
        /// This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.
        /// </remarks>
        [Description("Determines the background color of the row."), Category("Appearance"), TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [RefreshProperties(RefreshProperties.All)]
        public Color BackColor
        {
            get
            {

                // NotSet is read as Color.Empty when the row has no style. Other style properties
                // use NotSet or null for the same purpose.
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return Color.Empty;
                return style.BackColor;
            }
            set
            {

                // The index is checked again because this setter can run long after the handle was
                // created.
                OwnerGrid.ValidateRowIndex(RowIndex);
                // Two paths. When IsSortedBy returns true, the row gets a replacement
                // style object through ReplaceCell. Otherwise the existing style is changed in
                // place through DefaultCellStyle.
                if (OwnerGrid.IsSortedBy(RowIndex, -1, iGSortType.RowStyle))
                {
                    // The old style is read with GetRowData here, while the getter uses GetRow.
                    iGCellStyle oldStyle = OwnerGrid.GetRowData(RowIndex).Style;
                    // With no old style, a fresh style is created. Otherwise a copy is taken, so
                    // the object handed to ReplaceCell is not the old one.
                    iGCellStyle newStyle = oldStyle != null ? oldStyle.Clone() : new iGCellStyle();
                    newStyle.BackColor = value;
                    // Column -1 addresses the row as a whole. RowIndex is passed by ref, so this
                    // call can change which row this handle points to. Every later step uses the
                    // value as it stands after the call.
                    OwnerGrid.ReplaceCell(ref RowIndex, -1, default(Cell), newStyle);
                    // With no old style there is nothing else to update: the new object is also
                    // attached with ApplyRowStyle, and the method ends.
                    if (oldStyle == null)
                    {
                        OwnerGrid.ApplyRowStyle(RowIndex, newStyle);
                        return;
                    }
                    else
                    {
                        // The old object gets the same color as the copy. Code still holding
                        // either object then sees the new value.
                        oldStyle.BackColor = value;
                        // Repaint only when isVisualReady is set. Otherwise the change is only
                        // stored.
                        if (OwnerGrid.isVisualReady)
                        {
                            OwnerGrid.Invalidate();
                            return;
                        }
                    }
                }
                else
                {
                    // The in-place path. DefaultCellStyle creates a style if needed and handles
                    // the repaint before the color is set.
                    this.DefaultCellStyle().BackColor = value;

                }
            }
        }

        /// <summary>
        /// Determines the color of the text displayed in the cells in the row.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [Description("Determines the color of the text displayed in the cells in the row."), Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [RefreshProperties(RefreshProperties.All)]
        public Color ForeColor
        {
            get
            {

                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return Color.Empty;
                return style.ForeColor;
            }
            set
            {
                OwnerGrid.ValidateRowIndex(RowIndex);
                // The same sequence as the BackColor setter, applied to ForeColor.
                if (OwnerGrid.IsSortedBy(RowIndex, -1, iGSortType.RowStyle))
                {
                    iGCellStyle oldStyle = OwnerGrid.GetRowData(RowIndex).Style;
                    iGCellStyle newStyle = oldStyle != null ? oldStyle.Clone() : new iGCellStyle();
                    newStyle.ForeColor = value;
                    OwnerGrid.ReplaceCell(ref RowIndex, -1, default(Cell), newStyle);
                    if (oldStyle == null)
                    {
                        OwnerGrid.ApplyRowStyle(RowIndex, newStyle);
                        return;
                    }
                    else
                    {
                        oldStyle.ForeColor = value;
                        if (OwnerGrid.isVisualReady)
                        {
                            OwnerGrid.Invalidate();
                            return;
                        }
                    }
                }
                else
                {
                    // The in-place path, as in BackColor.
                    this.DefaultCellStyle().ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Determines the font used to display the text in the cells in the row.
        /// </summary>                
        [Description("Determines the font used to display the text in the cells in the row."), TypeConverter("EvteRio.Windows.iGridLib.Design.iGFontNoneAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0"), DefaultValue(null)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public Font Font
        {
            get
            {

                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.Font;
            }
            set
            {
                OwnerGrid.ValidateRowIndex(RowIndex);
                // The same sequence as the BackColor setter, applied to Font. The old and the
                // copied style end up referring to the same Font object.
                if (OwnerGrid.IsSortedBy(RowIndex, -1, iGSortType.RowStyle))
                {
                    iGCellStyle oldStyle = OwnerGrid.GetRowData(RowIndex).Style;
                    iGCellStyle newStyle = oldStyle != null ? oldStyle.Clone() : new iGCellStyle();
                    newStyle.Font = value;
                    OwnerGrid.ReplaceCell(ref RowIndex, -1, default(Cell), newStyle);
                    if (oldStyle == null)
                    {
                        OwnerGrid.ApplyRowStyle(RowIndex, newStyle);
                        return;
                    }
                    else
                    {
                        oldStyle.Font = value;
                        if (OwnerGrid.isVisualReady)
                        {
                            OwnerGrid.Invalidate();
                            return;
                        }
                    }
                }
                else
                {
                    // The in-place path, as in BackColor.
                    this.DefaultCellStyle().Font = value;
                }
            }
        }

        /// <summary>
        /// Determines the horizontal and vertical alignment of the images displayed in the cells in the row.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [DefaultValue(iGContentAlignment.NotSet), Description("Determines the horizontal and vertical alignment of the images displayed in the cells in the row."), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public iGContentAlignment ImageAlign
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                // NotSet means the row has no style.
                if (style == null) return iGContentAlignment.NotSet;
                return style.ImageAlign;
            }
            set
            {
                // From here on, setters write straight into DefaultCellStyle. Assigning any value,
                // NotSet included, attaches a style to a row that had none.
                this.DefaultCellStyle().ImageAlign = value;
            }
        }

        /// <summary>
        /// Determines the indents of the contents in the cells in the row.
        /// </summary>
        [RefreshProperties(RefreshProperties.All), Description("Determines the indents of the contents in the cells in the row."), Category("Appearance")]
        public iGIndent ContentIndent
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                // NotSet means the row has no style.
                if (style == null) return iGIndent.NotSet;
                return style.ContentIndent;
            }
            set
            {
                this.DefaultCellStyle().ContentIndent = value;
            }
        }

        bool ContentIndentShouldBeSerialized()
        {
            // The result of CompareIndents against ConstDefaultIndent is returned as is.
            return iGStyleBase.CompareIndents(ContentIndent, iGStyleBase.ConstDefaultIndent);
        }

        /// <summary>
        /// Determines the relative position of the images and text displayed in the cells in the row.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [Category("Appearance"), Description("Determines the relative position of the images and text displayed in the cells in the row."), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(iGTextPosToImage.NotSet)]
        public iGTextPosToImage TextPosToImage
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGTextPosToImage.NotSet;
                return style.TextPosToImage;
            }
            set
            {
                this.DefaultCellStyle().TextPosToImage = value;
            }
        }
        
        /// <summary>
        /// Determines the type of the cell (a text box cell, combo box cell, or a check box cell).
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [DefaultValue(iGCellType.NotSet), RefreshProperties(RefreshProperties.All), Category("Behavior"), Description("Determines the type of the cell (a text box cell, combo box cell, or a check box cell).")]
        public iGCellType CellType
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGCellType.NotSet;
                // The row's CellType maps to the style member named Type.
                return style.Type;
            }
            set
            {
                this.DefaultCellStyle().Type = value;
            }
        }

        /// <summary>
        /// Determines the horizontal and vertical alignment of the text displayed in the cells in the row.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [DefaultValue(iGContentAlignment.NotSet), Description("Determines the horizontal and vertical alignment of the text displayed in the cells in the row."), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public iGContentAlignment TextAlign
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGContentAlignment.NotSet;
                return style.TextAlign;
            }
            set
            {
                this.DefaultCellStyle().TextAlign = value;
            }
        }

        /// <summary>
        /// Determines the text format flags of the cells in the row (similar to the FormatFlags property of the StringFormat class).
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [DefaultValue(iGStringFormatFlags.NotSet), Description("Determines the text format flags of the cells in the row (similar to the FormatFlags property of the StringFormat class)."), Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        public iGStringFormatFlags TextFormatFlags
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGStringFormatFlags.NotSet;
                return style.TextFormatFlags;
            }
            set
            {
                this.DefaultCellStyle().TextFormatFlags = value;
            }
        }

        /// <summary>
        /// Determines the trimming options of the text dispalyed in the cells in the row (similar to the Trimming property of the StringFormat class).
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [RefreshProperties(RefreshProperties.All), DefaultValue(iGStringTrimming.NotSet), Category("Appearance")]
        [Description("Determines the trimming options of the text dispalyed in the cells in the row (similar to the Trimming property of the StringFormat class).")]
        public iGStringTrimming TextTrimming
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGStringTrimming.NotSet;
                return style.TextTrimming;
            }
            set
            {
                this.DefaultCellStyle().TextTrimming = value;
            }
        }

        /// <summary>
        /// Determines whether the cells in the row are enabled. The disabled cells cannot be edited and the ForeColorDisabled color is used to draw their text.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [RefreshProperties(RefreshProperties.All), Category("Behavior"), DefaultValue(iGBool.NotSet), Description("Determines whether the cells in the row are enabled. The disabled cells cannot be edited and the ForeColorDisabled color is used to draw their text.")]
        public iGBool Enabled
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGBool.NotSet;
                return style.Enabled;
            }
            set
            {
                this.DefaultCellStyle().Enabled = value;
            }
        }

        /// <summary>
        /// Determines whether the cells in the row can be edited.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [RefreshProperties(RefreshProperties.All), DefaultValue(iGBool.NotSet), Description("Determines whether the cells in the row can be edited."), Category("Behavior")]
        public iGBool ReadOnly
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGBool.NotSet;
                return style.ReadOnly;
            }
            set
            {
                this.DefaultCellStyle().ReadOnly = value;
            }
        }

        /// <summary>
        /// Determines the format string applied to the cell values in the row before they are displayed (similar to the formatString parameter in the Format method of the String class).
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [Description("Determines the format string applied to the cell values in the row before they are displayed (similar to the formatString parameter in the Format method of the String class)."), Category("Appearance")]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGStringNoneAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        [DefaultValue(null)]
        [RefreshProperties(RefreshProperties.All)]
        public string FormatString
        {
            get
            {

                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.FormatString;
            }
            set
            {
                this.DefaultCellStyle().FormatString = value;
            }
        }

        /// <summary>
        /// Determines the format provider applied to the cell values in the row before they are displayed (similar to the formatProvider parameter in the Format method of the String class).
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [Browsable(false)]
        public IFormatProvider FormatProvider
        {
            get
            {

                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.FormatProvider;
            }
            set
            {
                this.DefaultCellStyle().FormatProvider = value;
            }
        }
        /// <summary>
        /// Determines which of the parts of the cells are custom drawn in the row.
        /// </summary>        
        [RefreshProperties(RefreshProperties.All), Category("Appearance"), Description("Determines which of the parts of the cells are custom drawn in the row."), DefaultValue(iGCustomDrawFlags.NotSet)]
        public iGCustomDrawFlags CustomDrawFlags
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGCustomDrawFlags.NotSet;
                return style.CustomDrawFlags;
            }
            set
            {
                this.DefaultCellStyle().CustomDrawFlags = value;
            }
        }

        /// <summary>
        /// Determines the additional flags used to modify some aspects of the cell types in the row.
        /// </summary>
        [Category("Behavior"), Description("Determines the additional flags used to modify some aspects of the cell types in the row."), DefaultValue(iGCellTypeFlags.NotSet), RefreshProperties(RefreshProperties.All)]
        public iGCellTypeFlags CellTypeFlags
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGCellTypeFlags.NotSet;
                // The row's CellTypeFlags maps to the style member named TypeFlags.
                return style.TypeFlags;
            }
            set
            {
                this.DefaultCellStyle().TypeFlags = value;
            }
        }
        /// <summary>
        /// Flags that determine appearance and behavior of the cells in the row.
        /// </summary>
        [DefaultValue(iGCellFlags.NotSet), Description("Flags that determine appearance and behavior of the cells in the row."), Category("Appearance"), RefreshProperties(RefreshProperties.All)]
        public iGCellFlags Flags
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGCellFlags.NotSet;
                return style.Flags;
            }
            set
            {
                this.DefaultCellStyle().Flags = value;
            }
        }
        /// <summary>
        /// Determines whether the single mouse click starts editing a cell in the row if it is not current.
        /// </summary>
        [Description("Determines whether the single mouse click starts editing a cell in the row if it is not current."), Category("Behavior"), DefaultValue(iGBool.NotSet), RefreshProperties(RefreshProperties.All)]
        public iGBool SingleClickEdit
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGBool.NotSet;
                return style.SingleClickEdit;
            }
            set
            {
                this.DefaultCellStyle().SingleClickEdit = value;
            }
        }
        /// <summary>
        /// Determines the type to convert an entered while editing text to in the cells in the row.
        /// </summary>        
        [RefreshProperties(RefreshProperties.All), Description("Determines the type to convert an entered while editing text to in the cells in the row."), TypeConverter("EvteRio.Windows.iGridLib.Design.iGValueTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0"), Category("Behavior"), DefaultValue(null)]
        public Type ValueType 
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.ValueType;
            }
            set
            {
                this.DefaultCellStyle().ValueType = value;
            }
        }
        /// <summary>
        /// Determines the control to show in the drop-down form when editing the cells in the row.
        /// </summary>
        [DefaultValue(null), Category("Behavior"), Description("Determines the control to show in the drop-down form when editing the cells in the row."), TypeConverter("EvteRio.Windows.iGridLib.Design.iGReferenceNullAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0"), RefreshProperties(RefreshProperties.All)]
        public IiGDropDownControl DropDownControl
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.DropDownControl;
            }
            set
            {
                this.DefaultCellStyle().DropDownControl = value;
            }
        }
        /// <summary>
        /// Determines the image list used to display the images in the cells in the row.
        /// </summary>
        /// <remarks>This property is an equivalent to the property of the same name in the <see cref="iGCellStyle"/> class.</remarks>
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGReferenceNullAsNotSetConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0"), RefreshProperties(RefreshProperties.All), DefaultValue(null), Category("Appearance"), Description("Determines the image list used to display the images in the cells in the row.")]
        public ImageList ImageList
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return null;
                return style.ImageList;
            }
            set
            {
                this.DefaultCellStyle().ImageList = value;
            }
        }

        /// <summary>
        /// Determines how to interpret an empty string entered in the text box while editing the cells in the row.
        /// </summary>
        [RefreshProperties(RefreshProperties.All), Category("Behavior"), Description("Determines how to interpret an empty string entered in the text box while editing the cells in the row."), DefaultValue(iGEmptyStringAs.NotSet)]
        public iGEmptyStringAs EmptyStringAs
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGEmptyStringAs.NotSet;
                return style.EmptyStringAs;
            }
            set
            {
                this.DefaultCellStyle().EmptyStringAs = value;
            }
        }

        /// <summary>
        /// Determines whether the cells in the row can be selected with the mouse and/or keyboard.
        /// </summary>        
        [RefreshProperties(RefreshProperties.All), Category("Behavior"), Description("Determines whether the cells in the row can be selected with the mouse and/or keyboard."), DefaultValue(iGBool.NotSet)]
        public iGBool CellSelectable
        {
            get
            {
                iGCellStyle style = OwnerGrid.GetRow(RowIndex).Style;
                if (style == null) return iGBool.NotSet;
                // This is the cell-level Selectable of the row style. It is separate from the
                // row's own Selectable property, which is stored through SetRowSelectable.
                return style.Selectable;
            }
            set
            {
                this.DefaultCellStyle().Selectable = value;
            }
        }
    }
}
