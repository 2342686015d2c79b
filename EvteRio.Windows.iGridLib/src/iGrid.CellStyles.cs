/*
 * Works out how each grid cell or column header looks and behaves by checking each setting in the
 * cell style first, then the row style, then the column style, and using a grid-wide default when
 * a level is null or marked NotSet. Colours and fonts go through ResolveCellStyle, which applies
 * that order, then lets non-header cells be changed by dynamic formatting, then swaps in a
 * printing font while printing. Text and images go through ResolveCellState and
 * ResolveCellDetails, which format the value or auxiliary value, choose an image list and, for
 * non-header cells, raise the dynamic-text event. Helpers at the end measure the header text area
 * and the indent taken by sort keys.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
    public partial class iGrid
    {
        /// <summary>
        /// Runs the full colour and font resolution and returns only the fore colour. Because it
        /// goes through ResolveCellStyle, dynamic formatting and the printing font swap are applied
        /// here as well, so the result matches what the cell is drawn with.
        /// </summary>
        internal Color ResolveCellForeColor(int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool isActive, bool isInactive, bool isSelected, bool isFocused)
        {
            // The back colour and font are computed but thrown away; they exist only to receive
            // ResolveCellStyle's out parameters.
            Color backColor;
            Color foreColor;
            Font font;

            this.ResolveCellStyle(rowIndex, colIndex, isHeader, cellStyle, rowStyle, colStyle, state, isActive, isInactive, isSelected, isFocused, out backColor, out foreColor, out font);
            return foreColor;
        }

        /// <summary>
        /// Same pipeline as ResolveCellForeColor, but returns the font. While Printing is set, this
        /// is the font GetPrintingFont returns, not the screen font.
        /// </summary>
        internal Font ResolveCellFont(int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool isActive, bool isInactive, bool isSelected, bool isFocused)
        {
            Color backColor;
            Color foreColor;
            Font font;

            this.ResolveCellStyle(rowIndex, colIndex, isHeader, cellStyle, rowStyle, colStyle, state, isActive, isInactive, isSelected, isFocused, out backColor, out foreColor, out font);
            return font;
        }

        /// <summary>
        /// Order matters here. The style order supplies the base values first, dynamic formatting
        /// can then override any of the three, and the printing swap runs last. That way a font
        /// picked by a dynamic-format handler is still converted for printing.
        /// </summary>
        private void ResolveCellStyle(int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool isActive, bool isInactive, bool isSelected, bool isFocused, out Color backColor, out Color foreColor, out Font font)
        {
            backColor = this.ResolveCellBackColor(rowIndex, isHeader, cellStyle, rowStyle, colStyle, state, isActive, isInactive);
            foreColor = this.ResolveForeColor(isHeader, cellStyle, rowStyle, colStyle, state);
            font = this.ResolveFont(isHeader, cellStyle, rowStyle, colStyle);
            // Headers never take part in dynamic formatting, so header colours come only from
            // styles, grid defaults and hot or pressed state.
            if (!isHeader)
            {
                // Row and column indexes plus selection and focus flags are passed so the
                // formatting hook can decide per cell. The colours and font are passed by ref and
                // may come back replaced.
                this.FormatCellDynamically(rowIndex, colIndex, isSelected, isFocused, ref backColor, ref foreColor, ref font);
            }

            if (this.Printing)
            {
                font = this.GetPrintingFont(font);
            }
        }

        /// <summary>
        /// Non-header cells take the active or inactive back colour only when no style level gives
        /// a colour. Headers instead fall back to the paint back colour and are then shaded for hot
        /// or pressed state. The result can still be Color.Empty, for example a header drawn with
        /// the system background and no style colour.
        /// </summary>
        internal Color ResolveCellBackColor(int rowIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool isActive, bool isInactive)
        {
            // Style order: a non-empty cell colour wins, then a non-empty row colour, then
            // whatever the column holds, which may itself be empty.
            Color color = this.PickBackColor(cellStyle, rowStyle, colStyle);
            if (isHeader)
            {
                // When drawingSystemBackground is set, an empty header colour is left empty here,
                // and the shading below is skipped.
                if (color.IsEmpty && !this.drawingSystemBackground)
                {
                    color = this.GetPaintBackColor();
                }
                // Shading is applied only to a real colour; an empty colour has nothing to lighten
                // or darken.
                if (!color.IsEmpty)
                {
                    if (state == iGControlState.Hot)
                    {
                        // Hot shading happens only when the hot-track flags include Background;
                        // with only the Text flag the colour stays as is.
                        if ((this.GetHotTrackFlags() & iGHdrHotTrackFlags.Background) != iGHdrHotTrackFlags.None)
                        {
                            // The shift amount comes from the cHotShadeAmount constant.
                            color = ColorShades.AdjustColor(color, cHotShadeAmount);
                        }
                    }
                    else if (state == iGControlState.Pressed)
                    {
                        // Pressed headers are darkened every time, with no hot-track flag check.
                        color = ColorShades.GetDarkColor(color);
                    }
                }
            }
            else if (color.IsEmpty)
            {
                // isActive is checked first, so when both flags are true only activeBackColor is
                // tried. An empty activeBackColor leaves the result empty, even if
                // inactiveBackColor is set.
                if (isActive)
                {
                    if (!this.activeBackColor.IsEmpty)
                    {
                        color = this.activeBackColor;
                    }
                }
                else if (isInactive && !this.inactiveBackColor.IsEmpty)
                {
                    color = this.inactiveBackColor;
                }
            }
            return color;
        }

        /// <summary>
        /// Returns the first non-empty BackColor in cell, row, column order. The cell and row
        /// levels are skipped when null or empty. The column level is returned as is, so an empty
        /// column colour comes back as Color.Empty, the same as a null column style.
        /// </summary>
        private Color PickBackColor(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null)
            {
                if (!cellStyle.BackColor.IsEmpty)
                {
                    return cellStyle.BackColor;
                }
            }
            if (rowStyle != null && !rowStyle.BackColor.IsEmpty)
            {
                return rowStyle.BackColor;
            }
            if (colStyle != null)
            {
                return colStyle.BackColor;
            }
            return Color.Empty;
        }

        /// <summary>
        /// Overwrites color only when apply is true and a matching grid colour is set. Otherwise
        /// the incoming colour is kept. Checks run in priority order: focus cell, then selected,
        /// then hot, and each branch returns as soon as it assigns.
        /// </summary>
        private void ApplyStateBackColor(ref Color color, bool isFocusCell, bool isSelected, bool isHot, bool apply, bool gridFocused)
        {
            if (!apply)
            {
                return;
            }
            // The focus colour wins over selection and hot state, but only when focusBackColor is
            // non-empty. An empty focus colour lets a focused cell fall through to the selected
            // and hot checks.
            if (isFocusCell && !this.focusBackColor.IsEmpty)
            {
                color = this.focusBackColor;
                return;
            }
            // Selected cells use selectedBackColor while the grid has focus and
            // deselectedBackColor when it does not. If the relevant one is empty, control falls
            // through to the hot check instead of returning.
            if (isSelected)
            {
                if (gridFocused)
                {
                    if (!this.selectedBackColor.IsEmpty)
                    {
                        color = this.selectedBackColor;
                        return;
                    }
                }
                else
                {
                    if (!this.deselectedBackColor.IsEmpty)
                    {
                        color = this.deselectedBackColor;
                        return;
                    }
                }
            }
            // For hot cells with the grid focused, hotSelectedBackColor is used, or
            // selectedBackColor when it is empty. Without focus, hotBackColor is used, or
            // deselectedBackColor when it is empty. If both candidates are empty, color is left
            // unchanged.
            if (isHot)
            {
                if (gridFocused)
                {
                    if (this.hotSelectedBackColor.IsEmpty)
                    {
                        if (!this.selectedBackColor.IsEmpty)
                        {
                            color = this.selectedBackColor;
                            return;
                        }
                    }
                    else
                    {
                        color = this.hotSelectedBackColor;
                        return;
                    }
                }
                else if (this.hotBackColor.IsEmpty)
                {
                    if (!this.deselectedBackColor.IsEmpty)
                    {
                        color = this.deselectedBackColor;
                        return;
                    }
                }
                else
                {
                    color = this.hotBackColor;
                    return;
                }
            }
        }

        /// <summary>
        /// Priority from highest to lowest: the Disabled state, header hot-tracking text colour,
        /// the style order, then the grid default.
        /// </summary>
        private Color ResolveForeColor(bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state)
        {
            // A disabled cell or header always returns disabledColor, whatever any style sets.
            if (state == iGControlState.Disabled)
            {
                return this.disabledColor;
            }
            if (isHeader)
            {
                // Pressed headers use the hot text colour too, but only when the hot-track flags
                // include Text. With the flag absent, hot and pressed headers go through the
                // normal style order.
                if (state == iGControlState.Hot || state == iGControlState.Pressed)
                {
                    if ((this.GetHotTrackFlags() & iGHdrHotTrackFlags.Text) != iGHdrHotTrackFlags.None)
                    {
                        return this.hotTextColor;
                    }
                }
            }
            Color color = this.PickForeColor(cellStyle, rowStyle, colStyle);
            // An empty result from the style order means no level set a colour. Headers then use
            // GetHeaderForeColor and data cells use the control's ForeColor.
            if (color.IsEmpty)
            {
                if (isHeader)
                {
                    color = this.GetHeaderForeColor();
                }
                else
                {
                    color = this.ForeColor;
                }
            }
            return color;
        }

        /// <summary>
        /// Checks cell, then row, for a non-empty ForeColor, then returns the column's value
        /// unchecked. colStyle is read with no null check, so callers must supply a column style.
        /// </summary>
        private Color PickForeColor(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null)
            {
                if (!cellStyle.ForeColor.IsEmpty)
                {
                    return cellStyle.ForeColor;
                }
            }
            if (rowStyle != null && !rowStyle.ForeColor.IsEmpty)
            {
                return rowStyle.ForeColor;
            }
            return colStyle.ForeColor;
        }

        /// <summary>
        /// Font order: a non-null cell font, then a non-null row font, then the column font, which
        /// may be null. colStyle must be non-null because it is read directly.
        /// </summary>
        private Font PickFont(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.Font != null)
            {
                return cellStyle.Font;
            }
            if (rowStyle != null && rowStyle.Font != null)
            {
                return rowStyle.Font;
            }
            return colStyle.Font;
        }

        /// <summary>
        /// A null font from every style level falls back to GetHeaderFont for headers or the
        /// control's Font for data cells. Any font this method returns is non-null as long as those
        /// fallbacks are.
        /// </summary>
        private Font ResolveFont(bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            Font font = this.PickFont(cellStyle, rowStyle, colStyle);
            if (font == null)
            {
                if (isHeader)
                {
                    font = this.GetHeaderFont();
                }
                else
                {
                    font = this.Font;
                }
            }
            return font;
        }

        /// <summary>
        /// The first non-null format string in cell, row, column order. It stays null when no level
        /// sets one, and ResolveDisplayString then uses plain ToString.
        /// </summary>
        private string PickFormatString(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.FormatString != null)
            {
                return cellStyle.FormatString;
            }
            if (rowStyle != null && rowStyle.FormatString != null)
            {
                return rowStyle.FormatString;
            }
            return colStyle.FormatString;
        }

        /// <summary>
        /// Chosen independently of the format string: a provider can come from the row while the
        /// format string comes from the column. A null result is passed on to string.Format as is.
        /// </summary>
        private IFormatProvider PickFormatProvider(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.FormatProvider != null)
            {
                return cellStyle.FormatProvider;
            }
            if (rowStyle != null && rowStyle.FormatProvider != null)
            {
                return rowStyle.FormatProvider;
            }
            return colStyle.FormatProvider;
        }

        /// <summary>
        /// Takes the narrower iGCellStyle type because ValueType is read from it. Returns null when
        /// no level sets a type.
        /// </summary>
        private Type PickValueType(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.ValueType != null)
            {
                return cellStyle.ValueType;
            }
            if (rowStyle != null && rowStyle.ValueType != null)
            {
                return rowStyle.ValueType;
            }
            return colStyle.ValueType;
        }

        /// <summary>
        /// NotSet means "not set" at each level. When even the column leaves it NotSet, the answer
        /// is iGEmptyStringAs.Null, so the method never returns NotSet.
        /// </summary>
        private iGEmptyStringAs PickEmptyStringAs(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.EmptyStringAs != iGEmptyStringAs.NotSet)
            {
                return cellStyle.EmptyStringAs;
            }
            if (rowStyle != null && rowStyle.EmptyStringAs != iGEmptyStringAs.NotSet)
            {
                return rowStyle.EmptyStringAs;
            }
            if (colStyle.EmptyStringAs == iGEmptyStringAs.NotSet)
            {
                return iGEmptyStringAs.Null;
            }
            return colStyle.EmptyStringAs;
        }

        /// <summary>
        /// Returns only the horizontal alignment. TextAlignNotSet covers the alignment as a whole
        /// at each level, and Near is the default when no level sets it.
        /// </summary>
        private StringAlignment PickAlignment(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && !cellStyle.TextAlignNotSet)
            {
                return cellStyle.TextHAlign;
            }
            if (rowStyle != null && !rowStyle.TextAlignNotSet)
            {
                return rowStyle.TextHAlign;
            }
            if (colStyle.TextAlignNotSet)
            {
                return StringAlignment.Near;
            }
            return colStyle.TextHAlign;
        }

        /// <summary>
        /// Flips the NoWrap bit with XOR and keeps every other bit, which relies on the two enums
        /// sharing bit positions. A value without that bit comes out with NoWrap set, and a value
        /// with it comes out without it. So None gives NoWrap, and a value that has the NoWrap bit
        /// gives text that wraps.
        /// </summary>
        private static StringFormatFlags ToStringFormatFlags(iGStringFormatFlags flags)
        {
            return (StringFormatFlags)((int)flags ^ (int)StringFormatFlags.NoWrap);
        }

        /// <summary>
        /// Builds a new StringFormat per call by resolving alignment, format flags and trimming
        /// separately in cell, row, column order. Each group can come from a different level. For
        /// data cells, a handler can then replace or change the format.
        /// </summary>
        private StringFormat CreateStringFormat(int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            StringFormat format = new StringFormat();
            // Horizontal and vertical alignment come together from the same level, because one
            // TextAlignNotSet flag governs both.
            if (cellStyle != null && !cellStyle.TextAlignNotSet)
            {
                format.Alignment = cellStyle.TextHAlign;
                format.LineAlignment = cellStyle.TextVAlign;
            }
            else
            {
                if (rowStyle != null && !rowStyle.TextAlignNotSet)
                {
                    format.Alignment = rowStyle.TextHAlign;
                    format.LineAlignment = rowStyle.TextVAlign;
                }
                else
                {
                    if (colStyle.TextAlignNotSet)
                    {
                        // With no alignment at any level, text sits at the near edge both across
                        // and down.
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                    }
                    else
                    {
                        format.Alignment = colStyle.TextHAlign;
                        format.LineAlignment = colStyle.TextVAlign;
                    }
                }
            }
            if (cellStyle == null || cellStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
            {
                if (rowStyle == null || rowStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
                {
                    if (colStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
                    {
                        // No flags at any level means None is converted, so the default format
                        // gets the flipped NoWrap bit from ToStringFormatFlags.
                        format.FormatFlags = iGrid.ToStringFormatFlags(iGStringFormatFlags.None);
                    }
                    else
                    {
                        format.FormatFlags = iGrid.ToStringFormatFlags(colStyle.TextFormatFlags);
                    }
                }
                else
                {
                    format.FormatFlags = iGrid.ToStringFormatFlags(rowStyle.TextFormatFlags);
                }
            }
            else
            {
                format.FormatFlags = iGrid.ToStringFormatFlags(cellStyle.TextFormatFlags);
            }
            if (cellStyle == null || cellStyle.TextTrimming == iGStringTrimming.NotSet)
            {
                if (rowStyle == null || rowStyle.TextTrimming == iGStringTrimming.NotSet)
                {
                    if (colStyle.TextTrimming == iGStringTrimming.NotSet)
                    {
                        // EllipsisCharacter is the trimming default. A set iGStringTrimming is
                        // cast straight to StringTrimming, which relies on matching underlying
                        // values.
                        format.Trimming = StringTrimming.EllipsisCharacter;
                    }
                    else
                    {
                        format.Trimming = (StringTrimming)colStyle.TextTrimming;
                    }
                }
                else
                {
                    format.Trimming = (StringTrimming)rowStyle.TextTrimming;
                }
            }
            else
            {
                format.Trimming = (StringTrimming)cellStyle.TextTrimming;
            }
            if (!isHeader)
            {
                // The handler receives the column index reduced by one and the format built so
                // far.
                iGCellDynamicStringFormatEventArgs args = new iGCellDynamicStringFormatEventArgs(rowIndex, colIndex - 1, format);
                this.OnCellDynamicStringFormat(args);
                // The handler may replace the StringFormat object, so the value read back from
                // args is returned, not the local one.
                format = args.StringFormat;
            }
            return format;
        }

        /// <summary>
        /// Resolves each of the four sides on its own, so one indent can mix levels. For example, a
        /// cell Left of 5 and a row Top of 3, with nothing else set, give Left 5, Top 3, and Right
        /// and Bottom from the column or from DefaultContentIndent. A side counts as unset when it
        /// equals the matching side of iGIndent.NotSet.
        /// </summary>
        private iGIndent PickContentIndent(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            iGIndent indent = new iGIndent();
            if (cellStyle != null && cellStyle.ContentIndent.Left != iGIndent.NotSet.Left)
            {
                indent.Left = cellStyle.ContentIndent.Left;
            }
            else
            {
                if (rowStyle != null && rowStyle.ContentIndent.Left != iGIndent.NotSet.Left)
                {
                    indent.Left = rowStyle.ContentIndent.Left;
                }
                else
                {
                    if (colStyle.ContentIndent.Left == iGIndent.NotSet.Left)
                    {
                        indent.Left = iGStyleBase.DefaultContentIndent.Left;
                    }
                    else
                    {
                        indent.Left = colStyle.ContentIndent.Left;
                    }
                }
            }
            // Right side, with the same cell, row, column, default order as the left side above.
            if (cellStyle != null && cellStyle.ContentIndent.Right != iGIndent.NotSet.Right)
            {
                indent.Right = cellStyle.ContentIndent.Right;
            }
            else
            {
                if (rowStyle != null && rowStyle.ContentIndent.Right != iGIndent.NotSet.Right)
                {
                    indent.Right = rowStyle.ContentIndent.Right;
                }
                else
                {
                    if (colStyle.ContentIndent.Right == iGIndent.NotSet.Right)
                    {
                        indent.Right = iGStyleBase.DefaultContentIndent.Right;
                    }
                    else
                    {
                        indent.Right = colStyle.ContentIndent.Right;
                    }
                }
            }
            // Top side, resolved the same way.
            if (cellStyle != null && cellStyle.ContentIndent.Top != iGIndent.NotSet.Top)
            {
                indent.Top = cellStyle.ContentIndent.Top;
            }
            else
            {
                if (rowStyle != null && rowStyle.ContentIndent.Top != iGIndent.NotSet.Top)
                {
                    indent.Top = rowStyle.ContentIndent.Top;
                }
                else
                {
                    if (colStyle.ContentIndent.Top == iGIndent.NotSet.Top)
                    {
                        indent.Top = iGStyleBase.DefaultContentIndent.Top;
                    }
                    else
                    {
                        indent.Top = colStyle.ContentIndent.Top;
                    }
                }
            }
            // Bottom side, resolved the same way.
            if (cellStyle != null && cellStyle.ContentIndent.Bottom != iGIndent.NotSet.Bottom)
            {
                indent.Bottom = cellStyle.ContentIndent.Bottom;
            }
            else
            {
                if (rowStyle != null && rowStyle.ContentIndent.Bottom != iGIndent.NotSet.Bottom)
                {
                    indent.Bottom = rowStyle.ContentIndent.Bottom;
                }
                else
                {
                    if (colStyle.ContentIndent.Bottom == iGIndent.NotSet.Bottom)
                    {
                        indent.Bottom = iGStyleBase.DefaultContentIndent.Bottom;
                    }
                    else
                    {
                        indent.Bottom = colStyle.ContentIndent.Bottom;
                    }
                }
            }
            return indent;
        }

        /// <summary>
        /// Default is Horizontally when every level is NotSet, so text sits beside the image unless
        /// something sets Vertically.
        /// </summary>
        private iGTextPosToImage PickTextPosToImage(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.TextPosToImage != iGTextPosToImage.NotSet)
            {
                return cellStyle.TextPosToImage;
            }
            if (rowStyle != null && rowStyle.TextPosToImage != iGTextPosToImage.NotSet)
            {
                return rowStyle.TextPosToImage;
            }
            if (colStyle.TextPosToImage == iGTextPosToImage.NotSet)
            {
                return iGTextPosToImage.Horizontally;
            }
            return colStyle.TextPosToImage;
        }

        /// <summary>
        /// Reserves room for the image by widening the content indent on the side where the image
        /// sits, plus 2 pixels of gap. An empty image size leaves the indent as given.
        /// </summary>
        private iGIndent ApplyImageIndent(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, Size imageSize, iGIndent contentIndent, ContentAlignment imageAlign)
        {
            iGIndent indent = contentIndent;
            if (!imageSize.IsEmpty)
            {
                iGTextPosToImage textPos = this.PickTextPosToImage(cellStyle, rowStyle, colStyle);
                if (textPos == iGTextPosToImage.Horizontally)
                {
                    // Horizontally: left-aligned images push the text right and right-aligned
                    // images push it left. For example, a 16-pixel-wide image at MiddleLeft with
                    // Left 2 gives Left 20. Centre alignments reserve nothing here.
                    switch (imageAlign)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            {
                                indent.Left += imageSize.Width + 2;
                                break;
                            }

                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            {
                                indent.Right += imageSize.Width + 2;
                                break;
                            }
                    }
                }
                else
                {
                    if (textPos == iGTextPosToImage.Vertically)
                    {
                        // Vertically: top images grow the top indent and bottom images grow the
                        // bottom indent by image height plus 2. Middle alignments reserve nothing.
                        switch (imageAlign)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.TopRight:
                                {
                                    indent.Top += imageSize.Height + 2;
                                    break;
                                }

                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.BottomCenter:
                            case ContentAlignment.BottomRight:
                                {
                                    indent.Bottom += imageSize.Height + 2;
                                    break;
                                }
                        }
                    }
                }
            }
            return indent;
        }

        /// <summary>
        /// Casts the grid's alignment enum straight to ContentAlignment, which relies on matching
        /// underlying values. TopLeft is the default when no level sets it.
        /// </summary>
        private ContentAlignment PickImageAlign(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.ImageAlign != iGContentAlignment.NotSet)
            {
                return (ContentAlignment)cellStyle.ImageAlign;
            }
            if (rowStyle != null && rowStyle.ImageAlign != iGContentAlignment.NotSet)
            {
                return (ContentAlignment)rowStyle.ImageAlign;
            }
            if (colStyle.ImageAlign == iGContentAlignment.NotSet)
            {
                return ContentAlignment.TopLeft;
            }
            return (ContentAlignment)colStyle.ImageAlign;
        }

        /// <summary>
        /// SortMode.NotSet marks "not set" at every level, and when all three levels hold it the
        /// result is Descending. Keep these two values in step with the drawing code that reads
        /// DrawType.
        /// </summary>
        internal SortMode PickDrawType(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            // Checks cell, then row, for a value other than NotSet. The column's value is used if
            // set, and Text is returned when all three are NotSet.
            if (cellStyle != null && cellStyle.DrawType != SortMode.NotSet)
            {
                return cellStyle.DrawType;
            }
            if (rowStyle != null && rowStyle.DrawType != SortMode.NotSet)
            {
                return rowStyle.DrawType;
            }
            if (colStyle.DrawType == SortMode.NotSet)
            {
                return SortMode.Text;
            }
            return colStyle.DrawType;
        }

        /// <summary>
        /// iGCustomDrawFlags.None is returned when no level sets custom draw flags, so NotSet never
        /// reaches the caller.
        /// </summary>
        private iGCustomDrawFlags PickCustomDrawFlags(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.CustomDrawFlags != iGCustomDrawFlags.NotSet)
            {
                return cellStyle.CustomDrawFlags;
            }
            if (rowStyle != null && rowStyle.CustomDrawFlags != iGCustomDrawFlags.NotSet)
            {
                return rowStyle.CustomDrawFlags;
            }
            if (colStyle.CustomDrawFlags == iGCustomDrawFlags.NotSet)
            {
                return iGCustomDrawFlags.None;
            }
            return colStyle.CustomDrawFlags;
        }

        /// <summary>
        /// The flags come from one level as a whole; they are not OR-ed across cell, row and
        /// column. CellDrawFlags.None is the default.
        /// </summary>
        internal CellDrawFlags PickDrawTypeFlags(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.DrawTypeFlags != CellDrawFlags.NotSet)
            {
                return cellStyle.DrawTypeFlags;
            }
            if (rowStyle != null && rowStyle.DrawTypeFlags != CellDrawFlags.NotSet)
            {
                return rowStyle.DrawTypeFlags;
            }
            if (colStyle.DrawTypeFlags == CellDrawFlags.NotSet)
            {
                return CellDrawFlags.None;
            }
            return colStyle.DrawTypeFlags;
        }

        /// <summary>
        /// Default when every level is NotSet is ShowText together with ShowImage. A level that
        /// sets DrawFlags replaces both bits, so a cell can hide its image by setting ShowText
        /// alone.
        /// </summary>
        private CellStyleResult PickDrawFlags(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.DrawFlags != CellStyleResult.NotSet)
            {
                return cellStyle.DrawFlags;
            }
            if (rowStyle != null && rowStyle.DrawFlags != CellStyleResult.NotSet)
            {
                return rowStyle.DrawFlags;
            }
            if (colStyle.DrawFlags == CellStyleResult.NotSet)
            {
                return CellStyleResult.ShowText | CellStyleResult.ShowImage;
            }
            return colStyle.DrawFlags;
        }

        /// <summary>
        /// A cell counts as enabled unless a level says otherwise. When the column is NotSet the
        /// answer is true, and only an explicit False makes it disabled.
        /// </summary>
        internal bool PickEnabled(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.Enabled != iGBool.NotSet)
            {
                return cellStyle.Enabled == iGBool.True;
            }
            if (rowStyle != null && rowStyle.Enabled != iGBool.NotSet)
            {
                return rowStyle.Enabled == iGBool.True;
            }
            return colStyle.Enabled == iGBool.NotSet || colStyle.Enabled == iGBool.True;
        }

        /// <summary>
        /// Unlike Enabled and Selectable, an unset read-only state falls back to the grid-wide
        /// defaultReadOnly, not to a fixed value.
        /// </summary>
        private bool PickReadOnly(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.ReadOnly != iGBool.NotSet)
            {
                return cellStyle.ReadOnly == iGBool.True;
            }
            if (rowStyle != null && rowStyle.ReadOnly != iGBool.NotSet)
            {
                return rowStyle.ReadOnly == iGBool.True;
            }
            if (colStyle.ReadOnly == iGBool.NotSet)
            {
                return this.defaultReadOnly;
            }
            return colStyle.ReadOnly == iGBool.True;
        }

        /// <summary>
        /// Unset at every level falls back to defaultSingleClickEdit.
        /// </summary>
        private bool PickSingleClickEdit(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.SingleClickEdit != iGBool.NotSet)
            {
                return cellStyle.SingleClickEdit == iGBool.True;
            }
            if (rowStyle != null && rowStyle.SingleClickEdit != iGBool.NotSet)
            {
                return rowStyle.SingleClickEdit == iGBool.True;
            }
            if (colStyle.SingleClickEdit == iGBool.NotSet)
            {
                return this.defaultSingleClickEdit;
            }
            return colStyle.SingleClickEdit == iGBool.True;
        }

        /// <summary>
        /// Same pattern as PickEnabled: cells are selectable unless some level sets it False.
        /// </summary>
        private bool PickSelectable(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            if (cellStyle != null && cellStyle.Selectable != iGBool.NotSet)
            {
                return cellStyle.Selectable == iGBool.True;
            }
            if (rowStyle != null && rowStyle.Selectable != iGBool.NotSet)
            {
                return rowStyle.Selectable == iGBool.True;
            }
            return colStyle.Selectable == iGBool.NotSet || colStyle.Selectable == iGBool.True;
        }

        /// <summary>
        /// GetDropDownControl is called twice on the chosen level, once to test and once to return.
        /// The column result may be null, meaning the cell has no drop-down.
        /// </summary>
        private IiGDropDownControl PickDropDownControl(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            if (cellStyle != null && cellStyle.GetDropDownControl() != null)
            {
                return cellStyle.GetDropDownControl();
            }
            if (rowStyle != null && rowStyle.GetDropDownControl() != null)
            {
                return rowStyle.GetDropDownControl();
            }
            return colStyle.GetDropDownControl();
        }

        /// <summary>
        /// Starts from the drop-down picked from styles. For data cells, a request event is then
        /// raised so handlers can supply or replace the control. Headers skip the events and keep
        /// the style result.
        /// </summary>
        private IiGDropDownControl ResolveDropDownControl(int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool autoComplete)
        {
            IiGDropDownControl dropDownControl = this.PickDropDownControl(cellStyle, rowStyle, colStyle);
            if (!isHeader)
            {
                if (autoComplete)
                {
                    // The auto-complete request receives the style control only if it implements
                    // IiGAutoCompleteControl; otherwise it receives null.
                    dropDownControl = this.RaiseRequestAutoCompleteControl(rowIndex, colIndex, dropDownControl as IiGAutoCompleteControl);
                }
                else
                {
                    dropDownControl = this.RaiseRequestDropDownControl(rowIndex, colIndex, dropDownControl);
                }
            }
            return dropDownControl;
        }

        private void InvalidateCell(int rowIndex, int colIndex)
        {
            // colIndex goes through GetColumnOrder before GetCellBounds is asked for the
            // rectangle, so the redraw area follows where the column is currently placed.
            this.Invalidate(this.GetCellBounds(rowIndex, this.GetColumnOrder(colIndex), false));
        }

        private void InvalidateRow(int rowIndex)
        {
            // Redraws a band across the whole control width at the row's top and height, not just
            // the span of the columns.
            this.Invalidate(new Rectangle(0, this.GetRowTop(rowIndex), this.Width, this.GetRowData(rowIndex).Height));
        }

        /// <summary>
        /// Resolves every draw setting from the styles and returns only the image index. For data
        /// cells, that index may already have been changed by the dynamic-text event.
        /// </summary>
        internal int ResolveCellImageIndex(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            bool showText;
            bool showImage;
            string text;
            int resultImageIndex;
            ImageList imageList;
            this.ResolveCellState(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, out showText, out text, out showImage, out resultImageIndex, out imageList);
            return resultImageIndex;
        }

        /// <summary>
        /// For callers that have already picked draw type, flags and drop-down control: it skips
        /// the style lookups and returns the image outputs only.
        /// </summary>
        internal void ResolveCellOutputs(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, SortMode drawType, CellDrawFlags drawTypeFlags, CellStyleResult drawFlags, IiGDropDownControl dropDownControl, out bool showImage, out int resultImageIndex, out ImageList imageList)
        {
            bool showText;
            string text;
            this.ResolveCellDetails(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, drawType, drawTypeFlags, drawFlags, dropDownControl, out showText, out text, out showImage, out resultImageIndex, out imageList);
        }

        /// <summary>
        /// Validates the indexes first, so bad coordinates fail here before any formatting work.
        /// </summary>
        internal string GetCellText(int rowIndex, int colIndex)
        {
            this.ValidateCell(rowIndex, colIndex);
            return this.FormatCellText(rowIndex, colIndex);
        }

        /// <summary>
        /// Gathers the cell's own value, aux value, image index and style, the row style, and the
        /// column's cell style. It then resolves them as a non-header cell, so the dynamic-text
        /// event can change the string returned.
        /// </summary>
        internal string FormatCellText(int rowIndex, int colIndex)
        {
            Cell cell = this.GetCell(rowIndex, colIndex);
            iGCellStyle rowStyle = this.GetRowData(rowIndex).Style;
            iGCellStyle colStyle = this.GetColumnInfo(colIndex).CellStyle;
            bool showText;
            bool showImage;
            string text;
            int imageIndex;
            ImageList imageList;
            this.ResolveCellState(rowIndex, colIndex, false, cell.Value, cell.AuxValue, cell.ImageIndex, cell.Style, rowStyle, colStyle, out showText, out text, out showImage, out imageIndex, out imageList);
            return text;
        }

        /// <summary>
        /// Same resolution as FormatCellText, but the value and styles are supplied by the caller
        /// and headers are allowed. The result is never null.
        /// </summary>
        internal string ResolveCellText(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            bool showText;
            bool showImage;
            string text;
            int resultImageIndex;
            ImageList imageList;
            this.ResolveCellState(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, out showText, out text, out showImage, out resultImageIndex, out imageList);
            return text;
        }

        /// <summary>
        /// Text-only variant of ResolveCellOutputs that takes pre-resolved draw settings.
        /// </summary>
        internal string ResolveCellString(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, SortMode drawType, CellDrawFlags drawTypeFlags, CellStyleResult drawFlags, IiGDropDownControl dropDownControl)
        {
            bool showText;
            bool showImage;
            int resultImageIndex;
            ImageList imageList;
            string text;
            this.ResolveCellDetails(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, drawType, drawTypeFlags, drawFlags, dropDownControl, out showText, out text, out showImage, out resultImageIndex, out imageList);
            return text;
        }

        /// <summary>
        /// Looks up draw type, draw-type flags, draw flags and drop-down control from the styles,
        /// then hands off to ResolveCellDetails. Each wrapper without pre-resolved settings goes
        /// through here.
        /// </summary>
        private void ResolveCellState(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, out bool showText, out string text, out bool showImage, out int resultImageIndex, out ImageList imageList)
        {
            this.ResolveCellDetails(rowIndex, colIndex, isHeader, value, auxValue, imageIndex, cellStyle, rowStyle, colStyle, this.PickDrawType(cellStyle, rowStyle, colStyle), this.PickDrawTypeFlags(cellStyle, rowStyle, colStyle), this.PickDrawFlags(cellStyle, rowStyle, colStyle), this.PickDropDownControl(cellStyle, rowStyle, colStyle), out showText, out text, out showImage, out resultImageIndex, out imageList);
        }

        private void ResolveCellDetails(int rowIndex, int colIndex, bool isHeader, object value, object auxValue, int imageIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, SortMode drawType, CellDrawFlags drawTypeFlags, CellStyleResult drawFlags, IiGDropDownControl dropDownControl, out bool showText, out string text, out bool showImage, out int resultImageIndex, out ImageList imageList)
        {
            // A None draw type hides both text and image, but text still gets the raw value's
            // ToString. Callers asking only for text therefore still get a value.
            if (drawType == SortMode.None)
            {
                showText = false;
                text = ((value == null) ? null : value.ToString());
                showImage = false;
                resultImageIndex = -1;
                imageList = null;
            }
            else
            {
                showText = this.ResolveDisplayString(value, auxValue, cellStyle, rowStyle, colStyle, drawType, drawTypeFlags, drawFlags, dropDownControl, out text);
                // The caller's image index is copied first so ResolveCellRequiresImage and the
                // dynamic-text event can change the copy by ref.
                resultImageIndex = imageIndex;
                showImage = this.ResolveCellRequiresImage(isHeader, cellStyle, rowStyle, colStyle, drawType, drawFlags, dropDownControl, ref resultImageIndex, out imageList);
                if (!isHeader)
                {
                    // Runs after the text and image index are resolved, so a handler sees and can
                    // override the final values. Headers never raise it.
                    this.RaiseCellDynamicText(rowIndex, colIndex, ref text, ref resultImageIndex);
                }
            }
            // Both branches can leave text null, for a null value or a handler that cleared it. It
            // is turned into an empty string here, so callers never receive null.
            if (text == null)
            {
                text = string.Empty;
            }
        }

        /// <summary>
        /// Resolves the image list and reports whether the ShowImage bit is set. showImage depends
        /// only on drawFlags, not on whether an image list or a valid index exists.
        /// </summary>
        private bool ResolveCellRequiresImage(bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, SortMode drawType, CellStyleResult drawFlags, IiGDropDownControl dropDownControl, ref int imageIndex, out ImageList imageList)
        {
            imageList = this.ResolveImageList(cellStyle, rowStyle, colStyle, isHeader, drawType, dropDownControl);
            return this.HasShowImageFlag(drawFlags);
        }

        private bool HasShowImageFlag(CellStyleResult drawFlags)
        {
            // Tests the ShowImage bit alone; other bits in drawFlags do not matter.
            return (drawFlags & CellStyleResult.ShowImage) == CellStyleResult.ShowImage;
        }

        /// <summary>
        /// Convenience entry that picks draw type and drop-down control from the styles before
        /// resolving the list.
        /// </summary>
        internal ImageList PickImageList(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool isHeader)
        {
            return this.ResolveImageList(cellStyle, rowStyle, colStyle, isHeader, this.PickDrawType(cellStyle, rowStyle, colStyle), this.PickDropDownControl(cellStyle, rowStyle, colStyle));
        }

        /// <summary>
        /// Order: cell list, row list, the column's InnerImageList, then the drop-down control's
        /// list when one is in use. After that come altImageList for headers and defaultImageList
        /// for data cells.
        /// </summary>
        internal ImageList ResolveImageList(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool isHeader, SortMode drawType, IiGDropDownControl dropDownControl)
        {
            ImageList imageList;
            if (cellStyle != null && cellStyle.ImageList != null)
            {
                imageList = cellStyle.ImageList;
            }
            else
            {
                if (rowStyle != null && rowStyle.ImageList != null)
                {
                    imageList = rowStyle.ImageList;
                }
                else
                {
                    imageList = colStyle.InnerImageList;
                }
            }
            if (imageList != null)
            {
                return imageList;
            }
            // dropDownControl.ImageList is read right after UsesDropDownControl, so that check
            // must rule out a null control for this to be reached without a null dereference.
            if (this.UsesDropDownControl(drawType, dropDownControl) && dropDownControl.ImageList != null)
            {
                return dropDownControl.ImageList;
            }
            if (isHeader)
            {
                return this.altImageList;
            }
            return this.defaultImageList;
        }

        /// <summary>
        /// Picks the text source in order: the auxiliary value when a drop-down supplies display
        /// text, then null for a null value, then plain ToString when no format string is set, and
        /// otherwise string.Format. The returned bool is just the ShowText bit of drawFlags,
        /// whichever path sets the text.
        /// </summary>
        internal bool ResolveDisplayString(object value, object auxValue, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, SortMode drawType, CellDrawFlags drawTypeFlags, CellStyleResult drawFlags, IiGDropDownControl dropDownControl, out string text)
        {
            bool showText = (drawFlags & CellStyleResult.ShowText) == CellStyleResult.ShowText;
            // Drop-down text is used only when the control is in use, DisableDropDownText is
            // clear, the control is non-null and an aux value exists. Otherwise the underlying
            // value is formatted.
            if (this.UsesDropDownControl(drawType, dropDownControl) && (drawTypeFlags & CellDrawFlags.DisableDropDownText) != CellDrawFlags.DisableDropDownText && dropDownControl != null && auxValue != null)
            {
                text = auxValue.ToString();
                return showText;
            }
            if (value == null)
            {
                text = null;
                return showText;
            }
            string formatString = this.PickFormatString(cellStyle, rowStyle, colStyle);
            if (formatString == null)
            {
                text = value.ToString();
                return showText;
            }
            IFormatProvider formatProvider = this.PickFormatProvider(cellStyle, rowStyle, colStyle);
            // The format string is a composite format with the value as argument zero. For
            // example, "{0:F2}" with 3.5 gives "3.50" under an invariant-style provider. A bare
            // "F2" with no placeholder would produce the literal text "F2".
            text = string.Format(formatProvider, formatString, new object[]
			{
				value
			});
            return showText;
        }

        /// <summary>
        /// Starts from the first header row's height minus its offset. It subtracts the painter's
        /// top and bottom indent only when the system background is drawn with the built-in painter
        /// and that painter's alignment is not Start. For example, height 24, offset 0, indent top
        /// 2 and bottom 3 give 19.
        /// </summary>
        private int GetHeaderTextHeight()
        {
            int height = this.columnHeaderRows[0].Height - this.GetHeaderRowOffset(0);
            IiGControlPaint controlPaint;
            bool customPaint;
            if (!this.drawingSystemBackground)
            {
                // Without the system background no painter indent applies, so the full row height
                // is the text height.
                controlPaint = null;
                customPaint = false;
            }
            else
            {
                // A user ControlPaint that declares Header support is used, but it never causes
                // the indent to be subtracted, because customPaint stays false.
                if (this.ControlPaint != null && (this.ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
                {
                    controlPaint = this.ControlPaint;
                    customPaint = false;
                }
                else
                {
                    HeaderPainter painter = this.paintProvider.GetControlPaint();
                    controlPaint = painter;
                    customPaint = (painter.GetAlignment() != Alignment2.Start);
                }
            }
            if (customPaint)
            {
                // The indent is requested for left-to-right layout; only its top and bottom are
                // used, so the direction does not change the result here.
                iGIndent indent = controlPaint.GetHeaderIndent(false);
                height -= indent.Top + indent.Bottom;
            }
            return height;
        }

        /// <summary>
        /// rightToLeft is handed to GetHeaderIndent. Without the system background the indent is
        /// always zero and customPaint is always false.
        /// </summary>
        private void GetHeaderLayout(bool rightToLeft, out int height, out ColumnSpanInfo[] sortKeys, out IiGControlPaint controlPaint, out iGIndent indent, out bool customPaint)
        {
            // Same base height as GetHeaderTextHeight. The sort keys are taken from sortObject for
            // the caller to use when drawing sort marks.
            height = this.columnHeaderRows[0].Height - this.GetHeaderRowOffset(0);
            sortKeys = iGSortObject.GetSortKeys(this.sortObject);
            if (this.drawingSystemBackground)
            {
                // The painter choice matches GetHeaderTextHeight: a user ControlPaint with Header
                // support first, otherwise the provider's HeaderPainter, whose alignment decides
                // customPaint.
                if (this.ControlPaint != null && (this.ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
                {
                    controlPaint = this.ControlPaint;
                    customPaint = false;
                }
                else
                {
                    HeaderPainter painter = this.paintProvider.GetControlPaint();
                    controlPaint = painter;
                    customPaint = this.IsCustomHeaderPaint(painter);
                }
                indent = controlPaint.GetHeaderIndent(rightToLeft);
            }
            else
            {
                // A painter is still chosen without the system background, so controlPaint is
                // never left unassigned for the caller.
                if (this.ControlPaint != null && (this.ControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) == iGControlPaintFunctions.Header)
                {
                    controlPaint = this.ControlPaint;
                }
                else
                {
                    controlPaint = this.paintProvider.GetControlPaint();
                }
                indent = new iGIndent(0, 0, 0, 0);
                customPaint = false;
            }
        }

        /// <summary>
        /// Any alignment other than Start counts as custom header painting; GetHeaderTextHeight
        /// uses the same test.
        /// </summary>
        private bool IsCustomHeaderPaint(HeaderPainter painter)
        {
            return painter.GetAlignment() != Alignment2.Start;
        }

        /// <summary>
        /// A null sort object counts as zero sort keys, so the sort indent width is 0 when nothing
        /// is sorted.
        /// </summary>
        private int GetSortCount()
        {
            if (this.sortObject != null)
            {
                return this.sortObject.Count;
            }
            return 0;
        }

        /// <summary>
        /// One column width per sort key; for example, 3 keys with a levelIndentWidth of 16 give 48.
        /// </summary>
        private int GetSortIndentWidth()
        {
            return this.GetSortCount() * this.levelIndentWidth;
        }
    }
}
