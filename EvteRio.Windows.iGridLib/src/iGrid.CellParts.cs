/*
 * Lays out, draws, measures and hit-tests the pieces inside a grid cell: list images, text that
 * can be vertical or turned 180 degrees, check boxes, and ellipsis and combo buttons. Sizing
 * helpers such as GetButtonSize and GetCheckBoxSizeFor feed both the drawing methods and
 * HitTestCell. Both sides place content with CellLayout.CalcContentBounds, so a click lands on
 * what was drawn. Wherever ControlPaint is set and supports a function, it takes over from the
 * painter passed in. Button and check box states come from mouseData, hotTrackSuppressed and
 * comboButtonPressed, and the clipping checks reuse the same text measuring methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private void DrawListImage(Graphics g, int x, int y, ImageList imageList, int imageIndex, bool isHot)
        {
            // Draws one image from imageList at (x, y) in one of three ways. When the element is
            // hot and the hot-track flags include Icon, the image goes through a colour matrix.
            // When printing, DrawImage draws it into a rectangle of ImageSize. Otherwise
            // ImageList.Draw paints it.
            if (isHot && (GetHotTrackFlags() & iGHdrHotTrackFlags.Icon) != 0)
            {
                // The attributes are built on the first hot draw and kept in hotImageAttributes,
                // so hotImageBrightness is read here only while that field is null.
                if (hotImageAttributes == null)
                {
                    hotImageAttributes = new ImageAttributes();

                    // create a color matrix object  
                    ColorMatrix cm = new ColorMatrix();
                    
                    // normal colors
                    cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = cm.Matrix33 = cm.Matrix44 = 1;

                    // lighten or darken them
                    cm.Matrix40 = cm.Matrix41 = cm.Matrix42 = hotImageBrightness / 100f;

                    // Row 4 of the matrix adds a constant to red, green and blue, and alpha keeps
                    // a scale of 1. A hotImageBrightness of 20 adds 0.2 to every colour channel
                    // and lightens the icon, while a negative value darkens it.
                    hotImageAttributes.SetColorMatrix(cm);
                }
                // The source rectangle covers the whole image at ImageSize and the destination has
                // the same size, so the hot image is drawn unscaled at (x, y).
                g.DrawImage(imageList.Images[imageIndex], new System.Drawing.Rectangle(new System.Drawing.Point(x, y), imageList.ImageSize),
                    0, 0, imageList.ImageSize.Width, imageList.ImageSize.Height, GraphicsUnit.Pixel, hotImageAttributes);
            }
            else
                if (Printing)
                    g.DrawImage(imageList.Images[imageIndex], new System.Drawing.Rectangle(x, y, imageList.ImageSize.Width, imageList.ImageSize.Height));
                else 
                    imageList.Draw(g, x, y, imageIndex);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private void DrawRotatableText(Graphics g, string text, Font font, Brush brush, StringFormat format, int x, int y, int width, int height, iGIndent userIndent, bool isRightToLeft)
        {
            // The indent shrinks the box first. If nothing is left, nothing is drawn, and format is
            // never changed on that path.
            height -= userIndent.Top + userIndent.Bottom;
            width -= userIndent.Left + userIndent.Right;

            if (height <= 0 || width <= 0)
                return;

            // The caller's flags are saved before the right-to-left bit is added. The vertical and
            // rotation tests below and the final restore therefore all see the flags as they came
            // in.
            StringFormatFlags backupFormatFlags = format.FormatFlags;
            if (isRightToLeft)
            {
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                // The indent passes through CellLayout.MirrorIndent before it offsets the origin,
                // so the x and y offsets below use the mirrored Left and Top values.
                userIndent = CellLayout.MirrorIndent(userIndent);
            }
            
            x += userIndent.Left;
            y += userIndent.Top;
            
            // Both alignments are saved because the branches below may overwrite them on the
            // caller's format.
            StringAlignment tempLineAlignment = format.LineAlignment;
            StringAlignment tempAlignment = format.Alignment;
            
            // With vertical text the lines run top to bottom, so horizontal and vertical alignment
            // trade roles. Swapping them keeps the chosen alignment on the same screen axis.
            if ((backupFormatFlags & StringFormatFlags.DirectionVertical) != 0)
            {
                format.LineAlignment = tempAlignment;
                format.Alignment = tempLineAlignment;
            }
            
            // When this bit is set in the caller's flags, the text is drawn turned by 180 degrees
            // about the centre of the indented box. Otherwise it is drawn straight into that box.
            if ((backupFormatFlags & (StringFormatFlags)0x00010000) != 0)
            {
                int halfWidth = (int)Math.Floor(width / 2f);
                int halfHeight = (int)Math.Floor(height / 2f);

                // The origin moves to the box centre before the rotation, so the text turns in
                // place and not about the control's corner.
                g.TranslateTransform(x + width / 2f, y + height / 2f);
                g.RotateTransform(180);

                // After a half turn, near and far change sides on screen on both axes. Each is
                // flipped so the text ends up where the alignment puts it, and Center needs no
                // change.
                if (format.LineAlignment == StringAlignment.Near)
                    format.LineAlignment = StringAlignment.Far;
                else
                    if (format.LineAlignment == StringAlignment.Far)
                        format.LineAlignment = StringAlignment.Near;

                if (format.Alignment == StringAlignment.Near)
                    format.Alignment = StringAlignment.Far;
                else
                    if (format.Alignment == StringAlignment.Far)
                        format.Alignment = StringAlignment.Near;

                // The box is centred on the new origin. Halves are floored, so an odd width of 15
                // gives a box from -7 to 8.
                g.DrawString(text, font, brush, new RectangleF(-halfWidth, -halfHeight, width, height), format);   
                // This leaves g with the identity transform, so the caller cannot rely on any
                // transform it set before the call.
                g.ResetTransform();
            }
            else
            {
                g.DrawString(text, font, brush, new System.Drawing.Rectangle(x, y, width, height), format);
            }

            // format belongs to the caller, so its alignments are always put back. The flags need
            // restoring only when they were changed above.
            format.LineAlignment = tempLineAlignment;
            format.Alignment = tempAlignment;
            if (isRightToLeft)
                format.FormatFlags = backupFormatFlags;
        }

        /// <summary>
        /// Reports whether any of the requested parts of a cell cannot be shown whole.
        /// ResolveCellState first works out from the raw values and the three styles whether there
        /// is text or an image, which text, which image index and which list. IsCellContentClipped
        /// then checks that result.
        /// </summary>
        internal bool IsCellPartClipped(iGClippedCellParts parts, bool checkVisibility, int rowIndex, int colIndex, bool isFixedCell, object cellValueForImage, object cellValueForText, int imageIndex,
            iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            bool isText;
            string text;
            bool isImage;
            int imagingImageIndex;
            ImageList list;

            ResolveCellState(rowIndex, colIndex, isFixedCell, cellValueForImage, cellValueForText, imageIndex,
                cellStyle, rowStyle, colStyle,
                out isText, out text, out isImage, out imagingImageIndex, out list);

            return IsCellContentClipped(parts, checkVisibility, rowIndex, colIndex, isFixedCell, isText, text, isImage, imagingImageIndex, list,
                    cellStyle, rowStyle, colStyle);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private bool IsCellContentClipped(iGClippedCellParts parts, bool checkVisibility, int rowIndex, int colIndex, bool isFixedCell, bool isText, string text, bool isImage, int imageIndex, ImageList list,
					iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
        {
            // A cell whose foreground is custom drawn is never reported as clipped, and none of
            // the size checks below apply to it.
            if ((PickCustomDrawFlags(cellStyle, rowStyle, colStyle) & iGCustomDrawFlags.Foreground) != 0)
                return false;

			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			
			// visibleRect starts as the fixed-cell area for headers or the grid area for data
			// cells. Further down it is narrowed to the scrollable bands where the cell can
			// scroll.
			System.Drawing.Rectangle visibleRect;
			
            if (isFixedCell)
                visibleRect = FixedCellRect(isRightToLeft);
            else
                visibleRect = GridRect(isRightToLeft);

            int colOrder = GetColumnOrder(colIndex);
            CellKind cellKind = GetColumnKind(colOrder);
            bool isFrozen;

            // A header cell is frozen when its column order lies within the frozen columns,
            // whatever its column kind.
            if (isFixedCell)
                isFrozen = colOrder < frozenColumnCount;
            else
            {
                RowInfo rowForType = GetRowData(rowIndex);

                // Group rows get the Disabled kind whatever their column is. Disabled falls to the
                // default case below and counts as frozen.
                if (rowForType.Type == iGRowType.AutoGroupRow || rowForType.Type == iGRowType.ManualGroupRow)
                    cellKind = CellKind.Disabled;

                switch (cellKind)
                {
                    case CellKind.Frozen:
                    case CellKind.Active:
                        isFrozen = colOrder < frozenColumnCount;
                        break;
                    // A Hidden column defers to the first scrollable column when deciding whether
                    // it is frozen.
                    case CellKind.Hidden:
                        // A Hidden kind takes its frozen state from the first scrollable column,
                        // not from this column.
                        isFrozen = firstScrollableOrder < frozenColumnCount;
                        break;
                    // Every other kind, Disabled included, counts as frozen, so its area is not
                    // narrowed horizontally.
                    default:
                        isFrozen = true;
                        break;
                }
            }

            // A non-frozen column can scroll sideways and a non-frozen data row can scroll up and
            // down, so visibleRect is cut to the matching band of the scrollable rectangle. Each
            // band spans the whole control on the other axis, so each cut limits only one
            // direction.
            if ((cellKind != CellKind.Disabled && !isFrozen) || (!isFixedCell && rowIndex >= FrozenRowCount))
            {
                System.Drawing.Rectangle scrollable = GetScrollableRect(isRightToLeft);

                if (cellKind != CellKind.Disabled && !isFrozen)
                    visibleRect.Intersect(new System.Drawing.Rectangle(scrollable.X, 0, scrollable.Width, Height));

                if (!isFixedCell && rowIndex >= FrozenRowCount)
                    visibleRect.Intersect(new System.Drawing.Rectangle(0, scrollable.Y, Width, scrollable.Height));
            }

            SortMode drawType = PickDrawType(cellStyle, rowStyle, colStyle);

            // A data cell drawn as a check box has only the box to check. Image and text are not
            // looked at, whatever parts asks for.
            if (!isFixedCell && drawType == SortMode.CheckBox)
            {
                // Passing int.MaxValue for both limits and a zero indent gives the painter's full
                // box side, unclamped. A data cell 12 px tall with a 13 px box is reported
                // clipped.
                int diam = GetCheckBoxSizeFor(PaintProvider.GetControlPaint(), int.MaxValue, int.MaxValue, new iGIndent(0, 0, 0, 0));

                System.Drawing.Rectangle cellRect = GetCellRect(rowIndex, colIndex);

                // Only when checkVisibility is set is the cell cut down to the visible area. Otherwise only
                // the cell's own size is compared.
                if (checkVisibility)
                    cellRect.Intersect(visibleRect);

                if (cellRect.Width < diam || cellRect.Height < diam)
                    return true;

                return false;
            }

            // The image check runs only when parts includes Image and the index is valid for list.
            // A cell with no image, or with an index out of range, is not clipped on this ground.
            if ((parts & iGClippedCellParts.Image) == iGClippedCellParts.Image)
            {
                if (isImage && imageIndex >= 0 && imageIndex < list.Images.Count)
                {
                    System.Drawing.Rectangle bounds;

                    if (isFixedCell)
                        bounds = GetHeaderImageRect(rowIndex, colIndex, false);
                    else
                        bounds = GetCellImageRect(rowIndex, colIndex, false);

                    // If the image does not fit its own bounds, it counts as clipped whether or
                    // not checkVisibility is set.
                    if (bounds.Width < list.ImageSize.Width || bounds.Height < list.ImageSize.Height)
                        return true;

                    // rect places the image inside bounds from the alignment, the way it would be
                    // drawn, and is then tested against visibleRect.
                    if (checkVisibility)
                    {
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, list.ImageSize.Width, list.ImageSize.Height);

                        ContentAlignment imageAlign = PickImageAlign(cellStyle, rowStyle, colStyle);

                        switch (imageAlign)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.BottomLeft:
                                rect.X = bounds.X;
                                break;
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.BottomCenter:
                                // Centred: a bounds X of 10, a width of 40 and a 16 px image give
                                // 10 + 12 = 22. Odd leftovers are halved with integer division.
                                rect.X = bounds.X + (bounds.Width - list.ImageSize.Width) / 2;
                                break;
                            case ContentAlignment.TopRight:
                            case ContentAlignment.MiddleRight:
                            case ContentAlignment.BottomRight:
                                rect.X = bounds.X + bounds.Width - list.ImageSize.Width;
                                break;
                        }

                        // Right-to-left mirrors the offset within bounds. A bounds X of 10, a
                        // width of 40 and a left-aligned 16 px image at 10 give 10 + 40 - 16 = 34,
                        // so the image moves to the right edge.
                        if (isRightToLeft)
                            rect.X = bounds.X + bounds.Width - (rect.X - bounds.X + rect.Width);

                        switch (imageAlign)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.TopRight:
                                rect.Y = bounds.Y;
                                break;
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.MiddleRight:
                                rect.Y = bounds.Y + (bounds.Height - list.ImageSize.Height) / 2;
                                break;
                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.BottomCenter:
                            case ContentAlignment.BottomRight:
                                rect.Y = bounds.Y + bounds.Height - list.ImageSize.Height;
                                break;
                        }

                        // The image must lie wholly inside the visible area, so an image partly
                        // scrolled out of view counts as clipped.
                        if (!visibleRect.Contains(rect))
                            return true;
                    }
                }
            }

            if ((parts & iGClippedCellParts.Text) == iGClippedCellParts.Text)
            {
                // Null or empty text is never clipped.
                if (isText && text != null && text.Length > 0)
                {
                    System.Drawing.Rectangle textRect;
                    
                    if (isFixedCell)
                        textRect = GetHeaderTextRect(rowIndex, colIndex);
                    else
                        textRect = GetCellTextRect(rowIndex, colIndex);
                        
                    // A Graphics is created only for measuring. The finally block disposes it on
                    // every exit, including the early returns inside try.
                    Graphics g = CreateGraphics();

                    try
                    {       
                        StringFormat format = CreateStringFormat(rowIndex, colIndex, isFixedCell, cellStyle, rowStyle, colStyle);
                        bool isAlternate;
                        bool isNotAlternate;
                        bool isCurrent;
                        bool isSelected;
                        
                        // Header cells resolve their font with all row-dependent flags cleared.
                        if (isFixedCell)
                        {
                            isAlternate = false;
                            isNotAlternate = false;
                            isCurrent = false;
                            isSelected = false;
                        }
                        else
                        {
                            isAlternate = IsRowAlternateShaded(rowIndex);
                            isNotAlternate = !isAlternate;
                            isCurrent = IsCellCurrent(rowIndex, colIndex);
                            isSelected = IsRowSelected(rowIndex);
                        }

                        // The font is resolved for the Normal state, so any font that differs for
                        // hot or pressed states plays no part in this measurement.
                        Font font = ResolveCellFont(rowIndex, colIndex, isFixedCell, cellStyle, rowStyle, colStyle, iGControlState.Normal, isAlternate, isNotAlternate, isCurrent, isSelected);
                        // The width is measured as wrapped to textRect.Height, with padding, and the height
                        // as wrapped to textRect.Width. If either exceeds textRect, the text is clipped.
                        int textWidth = MeasureTextWidthWrapped(text, g, font, format, textRect.Height, true);
                        int textHeight = MeasureTextHeight(text, g, font, format, textRect.Width);
                        if (textRect.Width < textWidth || textRect.Height < textHeight)
                            return true;

                        if (checkVisibility)
                        {
                            System.Drawing.Rectangle textBounds = new System.Drawing.Rectangle(0, 0, textWidth, textHeight);

                            // The text box is placed from the StringFormat alignment and mirrored
                            // for right-to-left with the same formula as the image.
                            switch (format.Alignment)
                            {
                                case StringAlignment.Near:
                                    textBounds.X = textRect.X;
                                    break;
                                case StringAlignment.Center:
                                    textBounds.X = textRect.X + (textRect.Width - textWidth) / 2;
                                    break;
                                case StringAlignment.Far:
                                    textBounds.X = textRect.X + textRect.Width - textWidth;
                                    break;
                            }

                            if (isRightToLeft)
                                textBounds.X = textRect.X + textRect.Width - (textBounds.X - textRect.X + textBounds.Width);

                            switch (format.LineAlignment)
                            {
                                case StringAlignment.Near:
                                    textBounds.Y = textRect.Y;
                                    break;
                                case StringAlignment.Center:
                                    textBounds.Y = textRect.Y + (textRect.Height - textHeight) / 2;
                                    break;
                                case StringAlignment.Far:
                                    textBounds.Y = textRect.Y + textRect.Height - textHeight;
                                    break;
                            }

                            // As with the image, text that reaches outside the visible area counts
                            // as clipped.
                            if (!visibleRect.Contains(textBounds))
                                return true;
                        }
                    }
                    finally
                    {
                        if (g != null)
                            g.Dispose();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the side of the square check box for the available space. The side is the larger
        /// of the size's width and height, cut to fit both dimensions after the indent.
        /// </summary>
        private int GetCheckBoxSizeFor(IiGControlPaint painter, int maxWidth, int maxHeight, iGIndent userIndent)
        {
            Size checkBoxSize;

            // A ControlPaint that supports check boxes takes over from painter, both for sizing and
            // for drawing.
            if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) == iGControlPaintFunctions.CheckBox)
                checkBoxSize = ControlPaint.GetCheckBoxSize();
            else
                checkBoxSize = painter.GetCheckBoxSize();

            // The larger side keeps the box square, so a size of 13 by 14 gives 14 before
            // clamping.
            int diam = Math.Max(checkBoxSize.Width, checkBoxSize.Height);

            // The side is clamped to the room left after the indent, and it may come out zero or
            // negative. A 13 px box with maxWidth 10 and an indent of 2 + 2 gives 6. Callers treat
            // a value of 0 or less as no check box.
            if (diam > maxWidth - userIndent.Left - userIndent.Right)
                diam = maxWidth - userIndent.Left - userIndent.Right;

            if (diam > maxHeight - userIndent.Top - userIndent.Bottom)
                diam = maxHeight - userIndent.Top - userIndent.Bottom;

            return diam;
        }

        /// <summary>
        /// Maps a cell value to a check state. Null is Unchecked, a bool maps directly, and a
        /// CheckState passes through, except that Indeterminate becomes Checked unless
        /// AllowThreeStates is set. A number maps as 0 to Unchecked, 2 to Indeterminate only with
        /// AllowThreeStates, and anything else to Checked. Any other type is Checked.
        /// </summary>
        internal CheckState ToCheckState(object cellValue, CellDrawFlags drawFlags)
        {
            CheckState value;

            if (cellValue != null)
            {
                Type type = cellValue.GetType();

                if (type == typeof(bool))
                {
                    if ((bool)cellValue)
                        value = CheckState.Checked;
                    else
                        value = CheckState.Unchecked;
                }
                else
                    if (type == typeof(CheckState))
                    {
                        value = (CheckState)cellValue;
                        if (value == CheckState.Indeterminate && (drawFlags & CellDrawFlags.AllowThreeStates) == 0)
                            value = CheckState.Checked;
                    }
                    else
                        if (IsNumericType(type))
                        {
                            // Converting to double lets one comparison serve every numeric type,
                            // so a byte 2 and a double 2.0 both match. Without AllowThreeStates, 2
                            // and -1 both become Checked.
                            double number = Convert.ToDouble(cellValue);

                            if (number == 0)
                                value = CheckState.Unchecked;
                            else 
                                if (number == 2 && (drawFlags & CellDrawFlags.AllowThreeStates) != 0)
                                    value = CheckState.Indeterminate;
                            else
                                value = CheckState.Checked;
                        }
                        else
                        {
                            // A non-null value of any other type, a string included, is Checked.
                            value = CheckState.Checked;
                        }
            }
            else
                value = CheckState.Unchecked;

            return value;
        }
        
        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private void DrawCheckBoxCell(Graphics graphics, IiGControlPaint painter, object cellValue, CellDrawFlags checkedValueRules, iGControlState state, bool printing, bool hot, bool selected, int x, int y, int width, int height, ContentAlignment alignment, iGIndent userIndent, bool drawIt, bool isRightToLeft)
        {
            // The side is measured against the whole cell and its indent, and a value of 0 or less
            // means nothing is drawn.
            int diam = GetCheckBoxSizeFor(painter, width, height, userIndent);

            if (diam <= 0)
                return;

            CheckState value = ToCheckState(cellValue, checkedValueRules);

            iGControlState checkBoxState;
            
            // The visual state is chosen in order. Disabled wins and printing always draws Normal.
            // Pressed and Hot apply only while the mouse is not over the ellipsis button, so
            // pressing that button does not also press the check box.
            if (state == iGControlState.Disabled)
                checkBoxState = iGControlState.Disabled;
            else
                if (printing)
                    checkBoxState = iGControlState.Normal;
                else
                    if (state == iGControlState.Pressed && (mouseData.ControlUnderMouse != iGControl.EllipsisButton))
                    {
                        // A pressed box shows HotPressed while the cell is hot or mouseData
                        // reports the mouse inside. Otherwise it shows Hot only while hot tracking
                        // is suppressed, and Normal after that.
                        if (hot || mouseData.MouseInside)
                            checkBoxState = iGControlState.HotPressed;
                        else if (hotTrackSuppressed)
                            checkBoxState = iGControlState.Hot;
                        else
                            checkBoxState = iGControlState.Normal;
                    }
                    else
                        if (state == iGControlState.Hot && (mouseData.ControlUnderMouse != iGControl.EllipsisButton) && (selected || hot))
                            checkBoxState = iGControlState.Hot;
                        else
                            checkBoxState = iGControlState.Normal;
                
            // x and y move to the box's aligned place in the cell through the same
            // CellLayout.CalcContentBounds call HitTestCell makes, so a click hits the drawn box.
            CellLayout.CalcContentBounds(ref x, ref y, width, height, diam, diam, alignment, userIndent, isRightToLeft);
            
            // With drawIt, the box is framed in the fore color and a checkmark is drawn only for
            // Checked, so Indeterminate shows no mark. The state in checkBoxState is used only by the
            // painter path.
            if (drawIt)
            {
                System.Drawing.Color foreColor;

                // ControlPaint, when set, supplies the fore colour even if it does not support
                // check boxes.
                if (ControlPaint != null)
                    foreColor = ControlPaint.ControlsForeColor;
                else
                    foreColor = painter.ControlsForeColor;

                using (System.Drawing.Brush brush = new SolidBrush(foreColor))
                    CheckBoxRenderer.FillRectangle(graphics, brush, x, y, diam, diam);

                // Draw a checkmark
                if (value == CheckState.Checked)
                    CheckBoxRenderer.DrawCheckmark(graphics, foreColor, x, y, diam - 6);
            }
            else
            {
                // A ControlPaint draws the box only if it supports check boxes, the same test
                // GetCheckBoxSizeFor uses for sizing.
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) == iGControlPaintFunctions.CheckBox)
                    ControlPaint.DrawCheckBox(graphics, x, y, diam, diam, value, checkBoxState);
                else
                    painter.DrawCheckBox(graphics, x, y, diam, diam, value, checkBoxState);
            }
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private System.Drawing.Size GetButtonSize(int width, int height)
        {
            // The button width is the system vertical scroll bar width, so the button matches a
            // scroll bar arrow in size.
            int buttonWidth = SystemInformation.VerticalScrollBarWidth;

            int buttonHeight;

            // A height of int.MaxValue means no limit and gives a square button. With
            // stretchComboButton set, the button fills the height less padding at top and bottom.
            if (height == int.MaxValue || !stretchComboButton)
                buttonHeight = SystemInformation.VerticalScrollBarWidth;
            else
                buttonHeight = (height - buttonPadding * 2);

            // Both sides are cut to fit inside the padding and can end up zero or negative. With a
            // 17 px scroll bar width, padding 2 and a width of 15, the width becomes 11. Callers
            // check for or clamp such values.
            if (buttonWidth + buttonPadding * 2 > width)
                buttonWidth = width - buttonPadding * 2;
            if (buttonHeight > height - buttonPadding * 2)
                buttonHeight = height - buttonPadding * 2;

            return new System.Drawing.Size(buttonWidth, buttonHeight);
        }

        /// <summary>
        /// Finds which control inside the cell bounded by (x, y, width, height) lies under (hitX,
        /// hitY). The tree button is tested first, then the ellipsis button, then either the combo
        /// button or the check box. The first hit wins.
        /// </summary>
        private iGControl HitTestCell(int rowIndex, int colIndex, int hitX, int hitY, int x, int y, int width, int height, bool isRightToLeft, bool isFixedCell)
        {
            // Styles come from the cell, the row and the column, and each Pick call below is given
            // all three.
            iGCellStyle cellStyle = GetCell(rowIndex, colIndex).Style;
            RowInfo row = GetRowData(rowIndex);
            iGCellStyle rowStyle = row.Style;
            iGCellStyle colStyle = GetColumnInfo(colIndex).CellStyle;

            SortMode drawType = PickDrawType(cellStyle, rowStyle, colStyle);
            CellDrawFlags drawFlags = PickDrawTypeFlags(cellStyle, rowStyle, colStyle);
            ContentAlignment cellContentAlignment = PickImageAlign(cellStyle, rowStyle, colStyle);
            iGIndent cellUserIndent = PickContentIndent(cellStyle, rowStyle, colStyle);

            IiGDropDownControl cellDropDownControl = ResolveDropDownControl(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, false);

            if (row.TreeButton == iGTreeButtonState.Visible && 
                IsTreeButtonHit(hitX, hitY, rowIndex, GetColumnOrder(colIndex), row.Type, row.Level, x, y, width, height))
                    return iGControl.TreeButton;

            if ((drawFlags & CellDrawFlags.HasEllipsisButton) != 0)
            {
                Size ellipsisSize = GetButtonSize(width, height);

                // If the ellipsis button has no room, the result is None at once, so the combo
                // button and check box are not tested at all.
                if (ellipsisSize.Width <= 0 || ellipsisSize.Height <= 0)
                    return iGControl.None;
                
                int ellipsisX = x;
                int ellipsisY = y;
                // The ellipsis button sits at the middle right, inset by buttonPadding on every
                // side, like the rectangle from GetPaddedButtonRect.
                CellLayout.CalcContentBounds(ref ellipsisX, ref ellipsisY, width, height, ellipsisSize.Width, ellipsisSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);
                System.Drawing.Rectangle ellipsisBounds = new System.Drawing.Rectangle(ellipsisX, ellipsisY, ellipsisSize.Width, ellipsisSize.Height);

                if (ellipsisBounds.Contains(hitX, hitY))
                    return iGControl.EllipsisButton;

                // The combo button must sit beside the ellipsis button, so the area is narrowed.
                // In right-to-left it is also shifted, because the ellipsis button then sits on
                // the left. A width of 100, padding 2 and a 17 px button leave 81.
                width -= buttonPadding + ellipsisSize.Width;
                
                if (isRightToLeft)
                    x += (buttonPadding + ellipsisSize.Width);
            }

            // The combo button and the check box exclude each other here. The check box is tested
            // only when there is no combo button.
            if (HasComboButton(drawType, drawFlags, cellDropDownControl))
            {
                Size comboSize = GetButtonSize(width, height);

                if (comboSize.Width <= 0 || comboSize.Height <= 0)
                    return iGControl.None;

                int comboX = x;
                int comboY = y;
                CellLayout.CalcContentBounds(ref comboX, ref comboY, width, height, comboSize.Width, comboSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);
                System.Drawing.Rectangle comboBounds = new System.Drawing.Rectangle(comboX, comboY, comboSize.Width, comboSize.Height);
                
                if (comboBounds.Contains(hitX, hitY))
                    return iGControl.ComboButton;
            }
            else if (drawType == SortMode.CheckBox)
            { 
                IiGControlPaint painter;
                
                if (isFixedCell)
                    painter = paintProvider.GetControlPaint();
                else
                    painter = PaintProvider.GetControlPaint();

                // Sizing and placement repeat DrawCheckBoxCell's, with the cell's content
                // alignment and indent, so the hit area matches the drawn box.
                int checkBoxSize = GetCheckBoxSizeFor(painter, width, height, cellUserIndent);

                // A cell too small for any box reports None, as DrawCheckBoxCell draws nothing in
                // that case.
                if (checkBoxSize <= 0)
                    return iGControl.None;

                int checkBoxX = x;
                int checkBoxY = y;
                CellLayout.CalcContentBounds(ref checkBoxX, ref checkBoxY, width, height, checkBoxSize, checkBoxSize, cellContentAlignment, cellUserIndent, isRightToLeft);
                System.Drawing.Rectangle checkBoxBounds = new System.Drawing.Rectangle(checkBoxX, checkBoxY, checkBoxSize, checkBoxSize);
                
                if (checkBoxBounds.Contains(hitX, hitY))
                    return iGControl.CheckBox;
            }
                            
            return iGControl.None;
        }

        /// <summary>
        /// Returns the button rectangle at the middle right of the given box, inset by
        /// buttonPadding on every side. Negative sizes from GetButtonSize are clamped to 0, so the
        /// rectangle can be empty but never has a negative size.
        /// </summary>
        private System.Drawing.Rectangle GetPaddedButtonRect(int x, int y, int width, int height, bool isRightToLeft)
        {
            System.Drawing.Size buttonSize = GetButtonSize(width, height);

            if (buttonSize.Width < 0)
                buttonSize.Width = 0;

            if (buttonSize.Height < 0)
                buttonSize.Height = 0;

            CellLayout.CalcContentBounds(ref x, ref y, width, height, buttonSize.Width, buttonSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);

            return new System.Drawing.Rectangle(x, y, buttonSize.Width, buttonSize.Height);
        }

        /// <summary>
        /// Draws the ellipsis button in bounds in two phases, each behind a custom-draw event. The
        /// background comes first, then the foreground of three dots or scrollBarCustomButtonImage.
        /// </summary>
        private void DrawEllipsisButton(Graphics graphics, IiGControlPaint painter, int rowIndex, int colIndex, iGControlState state, bool printing, bool hot, System.Drawing.Rectangle bounds, bool isRightToLeft)
        {
            iGControlState buttonState;
    
            // Disabled wins and printing draws Normal. Otherwise Pressed and Hot apply only while
            // the mouse is over this button.
            if (state == iGControlState.Disabled)
                buttonState = iGControlState.Disabled;
            else if (printing)
                buttonState = iGControlState.Normal;
            else
                if (state == iGControlState.Pressed && (mouseData.ControlUnderMouse == iGControl.EllipsisButton))
                {
                    // A pressed button shows HotPressed while the cell is hot, the mouse is
                    // inside, or forceTreeButtons is set, and Hot otherwise.
                    if (hot || mouseData.MouseInside || forceTreeButtons)
                        buttonState = iGControlState.HotPressed;
                    else
                        buttonState = iGControlState.Hot;
                }
                else
                    if (state == iGControlState.Hot && (mouseData.ControlUnderMouse == iGControl.EllipsisButton))
                        buttonState = iGControlState.Hot;
                    else
                        buttonState = iGControlState.Normal;

            iGCustomDrawEllipsisButtonEventArgs e = new iGCustomDrawEllipsisButtonEventArgs(rowIndex, colIndex - 1, graphics, bounds, buttonState);

			OnCustomDrawEllipsisButtonBackground(e);
            // A handler can clear DoDefault to replace the default background.
            if (e.DoDefault)
            {
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.EllipsisButton) == iGControlPaintFunctions.EllipsisButton)
					ControlPaint.DrawEllipsisButton(graphics, bounds.X, bounds.Y,
						bounds.Width, bounds.Height, buttonState);
                else
					painter.DrawEllipsisButton(graphics, bounds.X, bounds.Y,
						bounds.Width, bounds.Height, buttonState);
            }
            
            // DoDefault is set back to true before the second event, so cancelling the background
            // does not also cancel the foreground.
            e.DoDefault = true;
			OnCustomDrawEllipsisButtonForeground(e);
            if (e.DoDefault)
            {
                // Without scrollBarCustomButtonImage, three dots are drawn in the disabled or
                // normal fore colour, taken from ControlPaint when it is set.
                if (scrollBarCustomButtonImage == null)
                {
                    System.Drawing.Color foreColorToUse;
                
                    if (buttonState == iGControlState.Disabled)
                    {
                        if (ControlPaint != null)
                            foreColorToUse = ControlPaint.ControlsDisabledForeColor;
                        else
							foreColorToUse = painter.ControlsDisabledForeColor;
                    }
                    else
                        if (ControlPaint != null)
                            foreColorToUse = ControlPaint.ControlsForeColor;
						else
							foreColorToUse = painter.ControlsForeColor;
                
                    CheckBoxRenderer.DrawThreeDots(graphics, foreColorToUse, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                }
                else
                {
                    int imgX = bounds.X;
                    int imgY = bounds.Y;
                    int imgWidth = scrollBarCustomButtonImage.Width;
                    int imgHeight = scrollBarCustomButtonImage.Height;
                
                    // The image is cut down to the button size and then centred in it. A 20 by 20
                    // image in a 16 by 18 button is drawn at 16 by 18.
                    if (imgWidth > bounds.Width)
                        imgWidth = bounds.Width;
                    if (imgHeight > bounds.Height)
                        imgHeight = bounds.Height;
                    
                    CellLayout.CalcContentBounds(ref imgX, ref imgY, bounds.Width, bounds.Height,
                    imgWidth, imgHeight, System.Drawing.ContentAlignment.MiddleCenter, new iGIndent(0, 0, 0, 0), isRightToLeft);

                    bool offsetImageWhenPressed;

                    if (ControlPaint != null)
                        offsetImageWhenPressed = ControlPaint.OffsetScrollBarCustomButtonImageWhenPressed;
                    else
                        offsetImageWhenPressed = painter.OffsetScrollBarCustomButtonImageWhenPressed;

                    // When pressed, the image shifts one pixel right and down if the active
                    // painter asks for that offset.
                    if (buttonState == iGControlState.HotPressed)
                        if (offsetImageWhenPressed)
                        {
                            imgX ++;
                            imgY ++;
                        }

                    graphics.DrawImage(scrollBarCustomButtonImage, imgX, imgY, imgWidth, imgHeight);
                }
            }
        }
        
        /// <summary>
        /// Computes the same rectangle as GetPaddedButtonRect, with the same clamping to 0 and the
        /// same middle-right placement inside buttonPadding.
        /// </summary>
        private System.Drawing.Rectangle GetAlignedButtonRect(int x, int y, int width, int height, bool isRightToLeft)
        {
            System.Drawing.Size buttonSize = GetButtonSize(width, height);

            if (buttonSize.Width < 0)
                buttonSize.Width = 0;

            if (buttonSize.Height < 0)
                buttonSize.Height = 0;

            CellLayout.CalcContentBounds(ref x, ref y, width, height, buttonSize.Width, buttonSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);

            return new System.Drawing.Rectangle(x, y, buttonSize.Width, buttonSize.Height);
        }
        
        /// <summary>
        /// Chooses the combo button's visual state and draws it, unless a CustomDrawComboButton
        /// handler clears DoDefault.
        /// </summary>
        private void DrawComboButton(Graphics g, IiGControlPaint painter, int rowIndex, int colIndex, bool hot, bool otherControlActive, bool selected, iGControlState state, bool printing, System.Drawing.Rectangle bounds)
        {
            iGControlState buttonState;
    
            if (state == iGControlState.Disabled)
                buttonState = iGControlState.Disabled;
            else
                if (printing)
                    buttonState = iGControlState.Normal;
                else
                    if (hot && (IsDropDownOpening() || IsDropDownShown() || comboButtonPressed))
                        buttonState = iGControlState.HotPressed;
                    else
                        if ((state == iGControlState.Hot || state == iGControlState.Pressed) &&
                            (mouseData.ControlUnderMouse == iGControl.ComboButton || (!otherControlActive && mouseData.ControlUnderMouse == iGControl.None && (hot || selected))))
                            buttonState = iGControlState.Hot;
                        else
                            buttonState = iGControlState.Normal;

            // The state is chosen in order. Disabled wins and printing is Normal. A hot cell shows
            // HotPressed while its drop-down is opening or shown, or while the button is held. It
            // shows Hot when the mouse is over the button, or over no control in a hot or selected
            // cell while no other control is active.
            iGCustomDrawComboButtonEventArgs e = new iGCustomDrawComboButtonEventArgs(rowIndex, colIndex - 1, g, bounds, buttonState);
            OnCustomDrawComboButton(e);
            if (e.DoDefault)
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.ComboButton) == iGControlPaintFunctions.ComboButton)
                    ControlPaint.DrawComboButton(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, buttonState);
                else
					painter.DrawComboButton(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, buttonState);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextHeight(string text, System.Drawing.Graphics g, System.Drawing.Font font, System.Drawing.StringFormat format, int width)
        {
            // The font height is rounded up unless its fraction is below 0.01, so 13.2 gives 14
            // and 13.005 gives 13.
            int fontHeight = (int)(font.GetHeight(g) + 0.99);
            StringFormatFlags backupFormatFlags = format.FormatFlags;
            if((backupFormatFlags & StringFormatFlags.NoWrap) != 0 && // Draw in one line
                    (backupFormatFlags & StringFormatFlags.DirectionVertical) == 0 && // Not in vertical direction
                    text.IndexOf('\n') < 0) // And not in multiple lines
                return fontHeight;

            int result = (int)Math.Ceiling(g.MeasureString(text, font, width, format).Height);

            // Any result under one and a half lines counts as exactly one line.
            if (result < 1.5*fontHeight)
                return fontHeight;

            // A remainder over half a line rounds up to the next whole line. With fontHeight 14, a
            // result of 40 leaves 12 and gives 42, while 30 leaves 2 and stays 30.
            if (result % fontHeight > fontHeight / 2)
                return fontHeight * ((result / fontHeight)+1);
            else 
                return result;
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextWidth(string text, System.Drawing.Graphics g, System.Drawing.Font font, System.Drawing.StringFormat format, int height)
        {
            // Measures without padding, so text with no space is measured on one line straight
            // away.
            return MeasureTextWidthWrapped(text, g, font, format, height, false);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextWidthWrapped(string text, System.Drawing.Graphics g, System.Drawing.Font font, System.Drawing.StringFormat format, int height, bool needsPadding)
        {
            // Finds a width at which the text, wrapped, fits within height. Text with no space has
            // no word to break at, so without padding it is measured on one line at once.
            if (!needsPadding && text.IndexOf(' ') < 0)
                return (int)Math.Ceiling(g.MeasureString(text, font, int.MaxValue, format).Width);
            
            float singleHeight = font.GetHeight(g);
            // lines counts the hard line breaks plus one, which is how many lines the text has
            // before any wrapping.
            int lines = CountChar(text, '\n') + 1;

            float unwrappedWidth = g.MeasureString(text, font, int.MaxValue, format).Width;

            // A height of 50 with singleHeight 14 gives 3 fitting lines.
            int fittingLines = (int)(height / singleHeight);

            // If no more lines fit than the text already has, or wrapping is off, extra height
            // cannot make the text narrower, so the unwrapped width is returned. A height below
            // one line makes fittingLines 0 and always takes this path.
            if (fittingLines <= lines || (format.FormatFlags & StringFormatFlags.NoWrap) != 0)
                return (int)Math.Ceiling(unwrappedWidth);

            // First guess: spread the total width over the lines that fit, plus one line height of
            // slack. For example, unwrappedWidth 300, one line and fittingLines 3 give 100 + singleHeight.
            float lineWidth = (unwrappedWidth * lines) / fittingLines;
            float maxShown = lineWidth + singleHeight;

            System.Drawing.SizeF size = g.MeasureString(text, font, (int)Math.Floor(maxShown), format);
            int count = 0;

            // A remainder under half a line is dropped, so 30 with singleHeight 14 becomes 28. A
            // larger remainder is kept.
            if (size.Height % singleHeight < singleHeight / 2)
                size.Height = singleHeight * ((int)(size.Height / singleHeight));
            
            float lastHeight = size.Height;
            
            // Keep widening until the wrapped text fits height, with 0.999 px of slack. Once the
            // measured height has stayed the same for six passes, the loop stops and returns the
            // width it has, even if the text still overflows.
            while (size.Height - height > 0.999)
            {
                if (count > 5)
                    break;

                if (lastHeight == size.Height)
                    ++count;
                else
                {
                    count = 0;
                    lastHeight = size.Height;
                }

                // Each pass widens by one line height plus the overflow in lines. With height 28,
                // a measured 42 and singleHeight 14, maxShown grows by 14 * 2 = 28.
                maxShown += singleHeight * ((size.Height - height) / singleHeight + 1f);
                size = g.MeasureString(text, font, (int)Math.Floor(maxShown), format);
            }
                    
            return (int)Math.Ceiling(size.Width);
        }
        
        /// <summary>
        /// Helper method for the MeasureTextWidthWrapped used for the internal purposes
        /// </summary>
        private int CountChar(string text, char c)
        {
            // Counts occurrences of c by jumping from match to match with IndexOf, and the loop's
            // ++i starts each search just past the last match. "a\nb\n" gives 2 and an empty
            // string gives 0.
            int i = 0;
            int count = 0;
            
            for (int length = text.Length; i < length; ++i)
            {
                i = text.IndexOf(c, i);
                if (i < 0)
                    break;
                else
                    ++count;
            }
            
            return count;
        }

        /// <summary>
        /// Gives the back colour a cell would be drawn with for the given state, alternate shading
        /// and current and selected flags, through the same ResolveCellStyle call that resolves its
        /// fore colour and font.
        /// </summary>
        internal System.Drawing.Color GetCellBackColor(int rowIndex, int colIndex, bool isFixedCell, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, iGControlState state, bool isAlternate, bool isNotAlternate, bool isCurrent, bool isSelected)
        {
            System.Drawing.Color foreColor;
            System.Drawing.Color backColor;
            System.Drawing.Font font;

            // All three values are resolved, but only the back color is returned.
            ResolveCellStyle(rowIndex, colIndex, isFixedCell, cellStyle, rowStyle, colStyle, state, isAlternate, isNotAlternate, isCurrent, isSelected, out backColor, out foreColor, out font);

            return backColor;
        }
    }
}
