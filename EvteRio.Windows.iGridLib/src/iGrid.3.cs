using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Imaging;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private void DrawListImage(Graphics G, int X, int Y, ImageList List, int Index, bool isHot)
        {
            if (isHot && (GetHotTrackFlags() & iGHdrHotTrackFlags.Icon) != 0)
            {
                if (disabledImageAttributes == null)
                {
                    disabledImageAttributes = new ImageAttributes();

                    // create a color matrix object  
                    ColorMatrix cm = new ColorMatrix();
                    
                    // normal colors
                    cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = cm.Matrix33 = cm.Matrix44 = 1;

                    // lighten or darken them
                    cm.Matrix40 = cm.Matrix41 = cm.Matrix42 = disabledImageOpacity / 100f;

                    disabledImageAttributes.SetColorMatrix(cm);
                }
                G.DrawImage(List.Images[Index], new System.Drawing.Rectangle(new System.Drawing.Point(X, Y), List.ImageSize),
                    0, 0, List.ImageSize.Width, List.ImageSize.Height, GraphicsUnit.Pixel, disabledImageAttributes);
            }
            else
                if (Printing)
                    G.DrawImage(List.Images[Index], new System.Drawing.Rectangle(X, Y, List.ImageSize.Width, List.ImageSize.Height));
                else 
                    List.Draw(G, X, Y, Index);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private void DrawRotatableText(Graphics G, string Text, Font Font, Brush Brush, StringFormat S, int X, int Y, int Width, int Height, iGIndent UserIndent, bool isRightToLeft)
        {
            // The indent shrinks the box first. If nothing is left, nothing is drawn, and S is
            // never changed on that path.
            Height -= UserIndent.Top + UserIndent.Bottom;
            Width -= UserIndent.Left + UserIndent.Right;

            if (Height <= 0 || Width <= 0)
                return;

            StringFormatFlags backupFormatFlags = S.FormatFlags;
            if (isRightToLeft)
            {
                S.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                // The indent is mirrored before the offsets below, so in right-to-left text the
                // Left offset comes from the mirrored indent.
                UserIndent = CellLayout.MirrorIndent(UserIndent);
            }
            
            X += UserIndent.Left;
            Y += UserIndent.Top;
            
            StringAlignment tempLineAlignment = S.LineAlignment;
            StringAlignment tempAlignment = S.Alignment;
            
            // Vertical text runs along the other axis, so the two alignments are swapped to keep
            // the caller's meaning.
            if ((backupFormatFlags & StringFormatFlags.DirectionVertical) != 0)
            {
                S.LineAlignment = tempAlignment;
                S.Alignment = tempLineAlignment;
            }
            
            // When this flag bit is set, the text is turned 180 degrees about the centre of its
            // box. The test uses the saved flags, so the right-to-left change above does not
            // affect it.
            if ((backupFormatFlags & (StringFormatFlags)0x00010000) != 0)
            {
                int halfWidth = (int)Math.Floor(Width / 2f);
                int halfHeight = (int)Math.Floor(Height / 2f);

                G.TranslateTransform(X + Width / 2f, Y + Height / 2f);
                G.RotateTransform(180);

                // The turn reverses both axes, so near and far are swapped for the text to land on
                // the side the caller asked for. Center is left as it is.
                if (S.LineAlignment == StringAlignment.Near)
                    S.LineAlignment = StringAlignment.Far;
                else
                    if (S.LineAlignment == StringAlignment.Far)
                        S.LineAlignment = StringAlignment.Near;

                if (S.Alignment == StringAlignment.Near)
                    S.Alignment = StringAlignment.Far;
                else
                    if (S.Alignment == StringAlignment.Far)
                        S.Alignment = StringAlignment.Near;

                // The box is centred on the new origin. Halves are floored, so an odd Width of 15
                // gives a box from -7 to 8.
                G.DrawString(Text, Font, Brush, new RectangleF(-halfWidth, -halfHeight, Width, Height), S);   
                // This leaves G with the identity transform, so the caller cannot rely on any
                // transform it set before the call.
                G.ResetTransform();
            }
            else
            {
                G.DrawString(Text, Font, Brush, new System.Drawing.Rectangle(X, Y, Width, Height), S);
            }

            // S belongs to the caller, so its alignments are always put back. The flags need
            // restoring only when they were changed above.
            S.LineAlignment = tempLineAlignment;
            S.Alignment = tempAlignment;
            if (isRightToLeft)
                S.FormatFlags = backupFormatFlags;
        }

        internal bool IsCellPartClipped(iGClippedCellParts PartsToDraw, bool Check, int Row, int Col, bool isFixedCell, object cellValueForImage, object cellValueForText, int imageIndex,
            iGStyleBase MainStyle, iGStyleBase RowMainStyle, iGStyleBase ColMainStyle)
        {
            bool isText;
            string text;
            bool isImage;
            int imagingImageIndex;
            ImageList list;

            ResolveCellState(Row, Col, isFixedCell, cellValueForImage, cellValueForText, imageIndex,
                MainStyle, RowMainStyle, ColMainStyle,
                out isText, out text, out isImage, out imagingImageIndex, out list);

            return IsCellContentClipped(PartsToDraw, Check, Row, Col, isFixedCell, isText, text, isImage, imagingImageIndex, list,
                    MainStyle, RowMainStyle, ColMainStyle);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private bool IsCellContentClipped(iGClippedCellParts PartsToDraw, bool Check, int Row, int Col, bool isFixedCell, bool isText, string text, bool isImage, int imageIndex, ImageList list,
					iGStyleBase MainStyle, iGStyleBase RowMainStyle, iGStyleBase ColMainStyle)
        {
            // Cells whose foreground is custom drawn are never reported as clipped.
            if ((PickCustomDrawFlags(MainStyle, RowMainStyle, ColMainStyle) & iGCustomDrawFlags.Foreground) != 0)
                return false;

			bool isRightToLeft = RightToLeft == RightToLeft.Yes;
			
			System.Drawing.Rectangle FR;
			
            if (isFixedCell)
                FR = FixedCellRect(isRightToLeft);
            else
                FR = GridRect(isRightToLeft);

            int colOrder = GetColumnOrder(Col);
            CellKind cellKind = GetRowHitArea(colOrder);
            bool isFrozen;

            if (isFixedCell)
                isFrozen = colOrder < frozenColumnCount;
            else
            {
                RowInfo rowForType = GetRowData(Row);

                // Group rows are handled as Disabled, so they are treated as frozen and get no
                // column clip.
                if (rowForType.Type == iGRowType.AutoGroupRow || rowForType.Type == iGRowType.ManualGroupRow)
                    cellKind = CellKind.Disabled;

                switch (cellKind)
                {
                    case CellKind.Frozen:
                    case CellKind.Active:
                        isFrozen = colOrder < frozenColumnCount;
                        break;
                    case CellKind.Hidden:
                        // A Hidden kind takes its frozen state from the column where the drag
                        // started, not from this column.
                        isFrozen = dragStartIndex < frozenColumnCount;
                        break;
                    default:
                        isFrozen = true;
                        break;
                }
            }

            // Columns that are not frozen are clipped to the horizontal range of the scrollable
            // area. Rows at or past FrozenRowCount are clipped to its vertical range. Fixed cells
            // never get the row clip.
            if ((cellKind != CellKind.Disabled && !isFrozen) || (!isFixedCell && Row >= FrozenRowCount))
            {
                System.Drawing.Rectangle scrollable = GetScrollableRect(isRightToLeft);

                if (cellKind != CellKind.Disabled && !isFrozen)
                    FR.Intersect(new System.Drawing.Rectangle(scrollable.X, 0, scrollable.Width, Height));

                if (!isFixedCell && Row >= FrozenRowCount)
                    FR.Intersect(new System.Drawing.Rectangle(0, scrollable.Y, Width, scrollable.Height));
            }

            SortMode drawType = PickDrawType(MainStyle, RowMainStyle, ColMainStyle);

            // For this draw type only the check box is tested, and the image and text checks never
            // run. The size is taken with unbounded limits and no indent, so it is the natural
            // size.
            if (!isFixedCell && drawType == SortMode.Centered)
            {
                int diam = GetCheckBoxSizeFor(PaintProvider.GetControlPaint(), int.MaxValue, int.MaxValue, new iGIndent(0, 0, 0, 0));

                System.Drawing.Rectangle cb = GetCellRect(Row, Col);

                // Only when Check is set is the cell cut down to the visible area. Otherwise only
                // the cell's own size is compared.
                if (Check)
                    cb.Intersect(FR);

                if (cb.Width < diam || cb.Height < diam)
                    return true;

                return false;
            }

            if ((PartsToDraw & iGClippedCellParts.Image) == iGClippedCellParts.Image)
            {
                if (isImage && imageIndex >= 0 && imageIndex < list.Images.Count)
                {
                    System.Drawing.Rectangle bounds;

                    if (isFixedCell)
                        bounds = GetHeaderImageRect(Row, Col, false);
                    else
                        bounds = GetCellImageRect(Row, Col, false);

                    // If the image does not fit its own bounds, it counts as clipped whether or
                    // not Check is set.
                    if (bounds.Width < list.ImageSize.Width || bounds.Height < list.ImageSize.Height)
                        return true;

                    if (Check)
                    {
                        int x = 0;
                        int y = 0;
                        System.Drawing.Size tmpSize = list.ImageSize;
                        int width = tmpSize.Width;
                        tmpSize = list.ImageSize;
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(x, y, width, tmpSize.Height);

                        ContentAlignment fA = PickImageAlign(MainStyle, RowMainStyle, ColMainStyle);

                        switch (fA)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.BottomLeft:
                                rect.X = bounds.X;
                                break;
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.BottomCenter:
                                // A centred 16 px image in 100 px bounds at X 10 goes to 10 + 42 =
                                // 52. Integer division rounds an odd gap toward the left.
                                rect.X = bounds.X + (bounds.Width - list.ImageSize.Width) / 2;
                                break;
                            case ContentAlignment.TopRight:
                            case ContentAlignment.MiddleRight:
                            case ContentAlignment.BottomRight:
                                rect.X = bounds.X + bounds.Width - list.ImageSize.Width;
                                break;
                        }

                        // Mirrors the offset within bounds. With bounds X 10, W 100, a 16 px
                        // left-aligned image moves from 10 to 10 + 100 - 16 = 94.
                        if (isRightToLeft)
                            rect.X = bounds.X + bounds.Width - (rect.X - bounds.X + rect.Width);

                        switch (fA)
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

                        if (!FR.Contains(rect))
                            return true;
                    }
                }
            }

            if ((PartsToDraw & iGClippedCellParts.Text) == iGClippedCellParts.Text)
            {
                if (isText && text != null && text.Length > 0)
                {
                    System.Drawing.Rectangle r;
                    
                    if (isFixedCell)
                        r = GetHeaderTextRect(Row, Col);
                    else
                        r = GetCellTextRect(Row, Col);
                        
                    // Measuring needs a Graphics of this control. The finally block disposes it on
                    // every return inside the try.
                    Graphics G = CreateGraphics();

                    try
                    {       
                        StringFormat S = CreateStringFormat(Row, Col, isFixedCell, MainStyle, RowMainStyle, ColMainStyle);
                        bool isAlternate;
                        bool isNotAlternate;
                        bool isCurrent;
                        bool isSelected;
                        
                        // Fixed cells are measured with no alternate, current or selected state,
                        // so only their style picks the font.
                        if (isFixedCell)
                        {
                            isAlternate = false;
                            isNotAlternate = false;
                            isCurrent = false;
                            isSelected = false;
                        }
                        else
                        {
                            isAlternate = IsRowAlternateShaded(Row);
                            isNotAlternate = !isAlternate;
                            isCurrent = IsCellCurrent(Row, Col);
                            isSelected = IsRowSelected(Row);
                        }

                        Font F = ResolveCellFont(Row, Col, isFixedCell, MainStyle, RowMainStyle, ColMainStyle, iGControlState.Normal, isAlternate, isNotAlternate, isCurrent, isSelected);
                        // The width is measured as wrapped to r.Height, with padding, and the
                        // height as wrapped to r.Width. If either exceeds r, the text is clipped.
                        int textWidth = MeasureTextWidthWrapped(text, G, F, S, r.Height, true);
                        int textHeight = MeasureTextHeight(text, G, F, S, r.Width);
                        if (r.Width < textWidth || r.Height < textHeight)
                            return true;

                        if (Check)
                        {
                            System.Drawing.Rectangle tr = new System.Drawing.Rectangle(0, 0, textWidth, textHeight);

                            switch (S.Alignment)
                            {
                                case StringAlignment.Near:
                                    tr.X = r.X;
                                    break;
                                case StringAlignment.Center:
                                    tr.X = r.X + (r.Width - textWidth) / 2;
                                    break;
                                case StringAlignment.Far:
                                    tr.X = r.X + r.Width - textWidth;
                                    break;
                            }

                            if (isRightToLeft)
                                tr.X = r.X + r.Width - (tr.X - r.X + tr.Width);

                            switch (S.LineAlignment)
                            {
                                case StringAlignment.Near:
                                    tr.Y = r.Y;
                                    break;
                                case StringAlignment.Center:
                                    tr.Y = r.Y + (r.Height - textHeight) / 2;
                                    break;
                                case StringAlignment.Far:
                                    tr.Y = r.Y + r.Height - textHeight;
                                    break;
                            }

                            if (!FR.Contains(tr))
                                return true;
                        }
                    }
                    finally
                    {
                        if (G != null)
                            G.Dispose();
                    }
                }
            }

            return false;
        }

        private int GetCheckBoxSizeFor(IiGControlPaint cpa, int MaxWidth, int MaxHeight, iGIndent UserIndent)
        {
            Size cbSize;

            // A ControlPaint that supports check boxes takes over from cpa, both for sizing and
            // for drawing.
            if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) == iGControlPaintFunctions.CheckBox)
                cbSize = ControlPaint.GetCheckBoxSize();
            else
                cbSize = cpa.GetCheckBoxSize();

            // The box is square, with its side taken from the larger of the two dimensions.
            int diam = Math.Max(cbSize.Width, cbSize.Height);

            // The side is clamped to the room left after the indent, and it may come out zero or
            // negative. A 13 px box with MaxWidth 10 and an indent of 2 + 2 gives 6. Callers treat
            // a value of 0 or less as no check box.
            if (diam > MaxWidth - UserIndent.Left - UserIndent.Right)
                diam = MaxWidth - UserIndent.Left - UserIndent.Right;

            if (diam > MaxHeight - UserIndent.Top - UserIndent.Bottom)
                diam = MaxHeight - UserIndent.Top - UserIndent.Bottom;

            return diam;
        }

        internal CheckState ToCheckState(object obj, CellDrawFlags r)
        {
            CheckState value;

            if (obj != null)
            {
                Type t = obj.GetType();

                if (t == typeof(bool))
                {
                    if ((bool)obj)
                        value = CheckState.Checked;
                    else
                        value = CheckState.Unchecked;
                }
                else
                    if (t == typeof(CheckState))
                    {
                        value = (CheckState)obj;
                        // Indeterminate is shown as Checked unless three states are allowed.
                        if (value == CheckState.Indeterminate && (r & CellDrawFlags.AllowThreeStates) == 0)
                            value = CheckState.Checked;
                    }
                    else
                        if (IsNumericType(t))
                        {
                            double dOut = Convert.ToDouble(obj);

                            // Only 0 is unchecked, and only 2 means Indeterminate when three
                            // states are allowed. Every other number, negative or fractional
                            // included, is Checked.
                            if (dOut == 0)
                                value = CheckState.Unchecked;
                            else 
                                if (dOut == 2 && (r & CellDrawFlags.AllowThreeStates) != 0)
                                    value = CheckState.Indeterminate;
                            else
                                value = CheckState.Checked;
                        }
                        else
                        {
                            // Any other non-null value, a string included, is Checked. Only null
                            // is Unchecked.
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
        private void DrawCheckBoxCell(Graphics graphics, IiGControlPaint cpa, object CellDisplayValue, CellDrawFlags checkedValueRules, iGControlState state, bool printing, bool hot, bool selected, int x, int y, int width, int height, ContentAlignment alignment, iGIndent UserIndent, bool drawIt, bool isRightToLeft)
        {
            int diam = GetCheckBoxSizeFor(cpa, width, height, UserIndent);

            // With no room for the box, nothing is drawn.
            if (diam <= 0)
                return;

            CheckState value = ToCheckState(CellDisplayValue, checkedValueRules);

            iGControlState cbs;
            
            if (state == iGControlState.Disabled)
                cbs = iGControlState.Disabled;
            else
                if (printing)
                    cbs = iGControlState.Normal;
                else
                    if (state == iGControlState.Pressed && (mouseData.ControlUnderMouse != iGControl.EllipsisButton))
                    {
                        if (hot || mouseData.MouseInside)
                            cbs = iGControlState.HotPressed;
                        else if (hotTrackSuppressed)
                            cbs = iGControlState.Hot;
                        else
                            cbs = iGControlState.Normal;
                    }
                    else
                        if (state == iGControlState.Hot && (mouseData.ControlUnderMouse != iGControl.EllipsisButton) && (selected || hot))
                            cbs = iGControlState.Hot;
                        else
                            cbs = iGControlState.Normal;
                
            CellLayout.CalcContentBounds(ref x, ref y, width, height, diam, diam, alignment, UserIndent, isRightToLeft);
            
            // With drawIt, the box is framed in the fore color and a checkmark is drawn only for
            // Checked, so Indeterminate shows no mark. The state in cbs is used only by the
            // painter path.
            if (drawIt)
            {
                System.Drawing.Color foreColor;

                if (ControlPaint != null)
                    foreColor = ControlPaint.ControlsForeColor;
                else
                    foreColor = cpa.ControlsForeColor;

                using (System.Drawing.Brush br = new SolidBrush(foreColor))
                    CheckBoxRenderer.FillRectangle(graphics, br, x, y, diam, diam);

                // Draw a checkmark
                if (value == CheckState.Checked)
                    CheckBoxRenderer.DrawCheckmark(graphics, foreColor, x, y, diam - 6);
            }
            else
            {
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) == iGControlPaintFunctions.CheckBox)
                    ControlPaint.DrawCheckBox(graphics, x, y, diam, diam, value, cbs);
                else
                    cpa.DrawCheckBox(graphics, x, y, diam, diam, value, cbs);
            }
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private System.Drawing.Size GetButtonSize(int Width, int Height)
        {
            int dw = SystemInformation.VerticalScrollBarWidth;

            int hs;

            // The button height follows the row, less padding, only when a scroll bar is visible
            // and the height is bounded. Otherwise it uses the scroll bar width.
            if (Height == int.MaxValue || !isScrollBarVisible)
                hs = SystemInformation.VerticalScrollBarWidth;
            else
                hs = (Height - buttonPadding * 2);

            // Both sides are clamped to fit inside the padding and may go negative. With width 20,
            // padding 2 and a 17 px scroll bar, the width becomes 16.
            if (dw + buttonPadding * 2 > Width)
                dw = Width - buttonPadding * 2;
            if (hs > Height - buttonPadding * 2)
                hs = Height - buttonPadding * 2;

            return new System.Drawing.Size(dw, hs);
        }

        private iGControl HitTestCell(int Row, int Col, int myX, int myY, int x, int y, int width, int height, bool isRightToLeft, bool isFixedCell)
        {
            iGCellStyle MainStyle = GetCell(Row, Col).Style;
            RowInfo row = GetRowData(Row);
            iGCellStyle RowMainStyle = row.Style;
            iGCellStyle ColMainStyle = GetColumnInfo(Col).CellStyle;

            SortMode drawType = PickDrawType(MainStyle, RowMainStyle, ColMainStyle);
            CellDrawFlags drawFlags = PickDrawTypeFlags(MainStyle, RowMainStyle, ColMainStyle);
            ContentAlignment cellContentAlignment = PickImageAlign(MainStyle, RowMainStyle, ColMainStyle);
            iGIndent cellUserIndent = PickContentIndent(MainStyle, RowMainStyle, ColMainStyle);

            IiGDropDownControl cellDropDownControl = ResolveDropDownControl(Row, Col, false, MainStyle, RowMainStyle, ColMainStyle, false);

            // The tree button is tested first and wins over any button inside the cell.
            if (row.TreeButton == iGTreeButtonState.Visible && 
                IsTreeButtonHit(myX, myY, Row, GetColumnOrder(Col), row.Type, row.Level, x, y, width, height))
                    return iGControl.TreeButton;

            if ((drawFlags & CellDrawFlags.Clipped) != 0)
            {
                Size dddSize = GetButtonSize(width, height);

                // A button with no room returns None at once, so the combo button and check box
                // are never tested either.
                if (dddSize.Width <= 0 || dddSize.Height <= 0)
                    return iGControl.None;
                
                int dX = x;
                int dY = y;
                CellLayout.CalcContentBounds(ref dX, ref dY, width, height, dddSize.Width, dddSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);
                System.Drawing.Rectangle ddd = new System.Drawing.Rectangle(dX, dY, dddSize.Width, dddSize.Height);

                if (ddd.Contains(myX, myY))
                    return iGControl.EllipsisButton;

                // The combo button must sit beside the ellipsis button, so the area is narrowed.
                // In right-to-left it is also shifted, because the ellipsis button then sits on
                // the left. Width 100, padding 2 and a 17 px button leave 81.
                width -= buttonPadding + dddSize.Width;
                
                if (isRightToLeft)
                    x += (buttonPadding + dddSize.Width);
            }

            // A cell has either a combo button or, for the check box draw type, a check box, never
            // both.
            if (HasComboButton(drawType, drawFlags, cellDropDownControl))
            {
                Size comboSize = GetButtonSize(width, height);

                if (comboSize.Width <= 0 || comboSize.Height <= 0)
                    return iGControl.None;

                int cmX = x;
                int cmY = y;
                CellLayout.CalcContentBounds(ref cmX, ref cmY, width, height, comboSize.Width, comboSize.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);
                System.Drawing.Rectangle cm = new System.Drawing.Rectangle(cmX, cmY, comboSize.Width, comboSize.Height);
                
                if (cm.Contains(myX, myY))
                    return iGControl.ComboButton;
            }
            else if (drawType == SortMode.Centered)
            { 
                IiGControlPaint cpa;
                
                // Fixed cells take their painter from the paintProvider field, all others from the
                // PaintProvider property.
                if (isFixedCell)
                    cpa = paintProvider.GetControlPaint();
                else
                    cpa = PaintProvider.GetControlPaint();

                int cbDia = GetCheckBoxSizeFor(cpa, width, height, cellUserIndent);

                if (cbDia <= 0)
                    return iGControl.None;

                int cbX = x;
                int cbY = y;
                CellLayout.CalcContentBounds(ref cbX, ref cbY, width, height, cbDia, cbDia, cellContentAlignment, cellUserIndent, isRightToLeft);
                System.Drawing.Rectangle cb = new System.Drawing.Rectangle(cbX, cbY, cbDia, cbDia);
                
                if (cb.Contains(myX, myY))
                    return iGControl.CheckBox;
            }
                            
            return iGControl.None;
        }

        private System.Drawing.Rectangle GetPaddedButtonRect(int X, int Y, int Width, int Height, bool isRightToLeft)
        {
            System.Drawing.Size s = GetButtonSize(Width, Height);

            // A negative size from GetButtonSize is raised to zero, so the rectangle is never
            // inverted.
            if (s.Width < 0)
                s.Width = 0;

            if (s.Height < 0)
                s.Height = 0;

            CellLayout.CalcContentBounds(ref X, ref Y, Width, Height, s.Width, s.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);

            return new System.Drawing.Rectangle(X, Y, s.Width, s.Height);
        }

        private void DrawEllipsisButton(Graphics graphics, IiGControlPaint cpa, int X, int Y, iGControlState state, bool printing, bool hot, System.Drawing.Rectangle dddBounds, bool isRightToLeft)
        {
            iGControlState cbs;
    
            if (state == iGControlState.Disabled)
                cbs = iGControlState.Disabled;
            else if (printing)
                cbs = iGControlState.Normal;
            else
                if (state == iGControlState.Pressed && (mouseData.ControlUnderMouse == iGControl.EllipsisButton))
                {
                    // With forceTreeButtons set, a press on the ellipsis button shows as
                    // HotPressed even when the mouse has left.
                    if (hot || mouseData.MouseInside || forceTreeButtons)
                        cbs = iGControlState.HotPressed;
                    else
                        cbs = iGControlState.Hot;
                }
                else
                    if (state == iGControlState.Hot && (mouseData.ControlUnderMouse == iGControl.EllipsisButton))
                        cbs = iGControlState.Hot;
                    else
                        cbs = iGControlState.Normal;

            iGCustomDrawEllipsisButtonEventArgs e = new iGCustomDrawEllipsisButtonEventArgs(X, Y - 1, graphics, dddBounds, cbs);

			OnCustomDrawEllipsisButtonBackground(e);
            if (e.DoDefault)
            {
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.EllipsisButton) == iGControlPaintFunctions.EllipsisButton)
					ControlPaint.DrawEllipsisButton(graphics, dddBounds.X, dddBounds.Y,
						dddBounds.Width, dddBounds.Height, cbs);
                else
					cpa.DrawEllipsisButton(graphics, dddBounds.X, dddBounds.Y,
						dddBounds.Width, dddBounds.Height, cbs);
            }
            
            // This resets the flag so that a background handler turning off default drawing does
            // not also skip the foreground.
            e.DoDefault = true;
			OnCustomDrawEllipsisButtonForeground(e);
            if (e.DoDefault)
            {
                if (scrollBarCustomButtonImage == null)
                {
                    System.Drawing.Color foreColorToUse;
                
                    if (cbs == iGControlState.Disabled)
                    {
                        if (ControlPaint != null)
                            foreColorToUse = ControlPaint.ControlsDisabledForeColor;
                        else
							foreColorToUse = cpa.ControlsDisabledForeColor;
                    }
                    else
                        if (ControlPaint != null)
                            foreColorToUse = ControlPaint.ControlsForeColor;
						else
							foreColorToUse = cpa.ControlsForeColor;
                
                    CheckBoxRenderer.DrawThreeDots(graphics, foreColorToUse, dddBounds.X, dddBounds.Y, dddBounds.Width, dddBounds.Height);
                }
                else
                {
                    int imgX = dddBounds.X;
                    int imgY = dddBounds.Y;
                    int imgWidth = scrollBarCustomButtonImage.Width;
                    int imgHeight = scrollBarCustomButtonImage.Height;
                
                    // A custom image larger than the button is shrunk to fit and centred inside
                    // it.
                    if (imgWidth > dddBounds.Width)
                        imgWidth = dddBounds.Width;
                    if (imgHeight > dddBounds.Height)
                        imgHeight = dddBounds.Height;
                    
                    CellLayout.CalcContentBounds(ref imgX, ref imgY, dddBounds.Width, dddBounds.Height,
                    imgWidth, imgHeight, System.Drawing.ContentAlignment.MiddleCenter, new iGIndent(0, 0, 0, 0), isRightToLeft);

                    bool offsetImageWhenPressed;

                    if (ControlPaint != null)
                        offsetImageWhenPressed = ControlPaint.OffsetScrollBarCustomButtonImageWhenPressed;
                    else
                        offsetImageWhenPressed = cpa.OffsetScrollBarCustomButtonImageWhenPressed;

                    // The image moves by one pixel to look pressed, only in the HotPressed state
                    // and only when the painter asks for it.
                    if (cbs == iGControlState.HotPressed)
                        if (offsetImageWhenPressed)
                        {
                            imgX ++;
                            imgY ++;
                        }

                    graphics.DrawImage(scrollBarCustomButtonImage, imgX, imgY, imgWidth, imgHeight);
                }
            }
        }
        
        private System.Drawing.Rectangle GetAlignedButtonRect(int X, int Y, int Width, int Height, bool isRightToLeft)
        {
            System.Drawing.Size s = GetButtonSize(Width, Height);

            if (s.Width < 0)
                s.Width = 0;

            if (s.Height < 0)
                s.Height = 0;

            CellLayout.CalcContentBounds(ref X, ref Y, Width, Height, s.Width, s.Height, ContentAlignment.MiddleRight, new iGIndent(buttonPadding, buttonPadding, buttonPadding, buttonPadding), isRightToLeft);

            return new System.Drawing.Rectangle(X, Y, s.Width, s.Height);
        }
        
        private void DrawComboButton(Graphics G, IiGControlPaint cpa, int X, int Y, bool hot, bool otherControlActive, bool selected, iGControlState State, bool printing, System.Drawing.Rectangle Bounds)
        {
            iGControlState cbs;
    
            if (State == iGControlState.Disabled)
                cbs = iGControlState.Disabled;
            else
                if (printing)
                    cbs = iGControlState.Normal;
                else
                    if (hot && (IsDropDownOpening() || IsDropDownShown() || comboButtonPressed))
                        cbs = iGControlState.HotPressed;
                    else
                        if ((State == iGControlState.Hot || State == iGControlState.Pressed) &&
                            (mouseData.ControlUnderMouse == iGControl.ComboButton || (!otherControlActive && mouseData.ControlUnderMouse == iGControl.None && (hot || selected))))
                            cbs = iGControlState.Hot;
                        else
                            cbs = iGControlState.Normal;

            iGCustomDrawComboButtonEventArgs e = new iGCustomDrawComboButtonEventArgs(X, Y - 1, G, Bounds, cbs);
            OnCustomDrawComboButton(e);
            if (e.DoDefault)
                if (ControlPaint != null && (ControlPaint.SupportedFunctions & iGControlPaintFunctions.ComboButton) == iGControlPaintFunctions.ComboButton)
                    ControlPaint.DrawComboButton(G, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, cbs);
                else
					cpa.DrawComboButton(G, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, cbs);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextHeight(string Value, System.Drawing.Graphics G, System.Drawing.Font F, System.Drawing.StringFormat S, int Width)
        {
            // Rounds a fractional height up, but an exact integer stays as it is: 15.2 gives 16
            // and 15.0 gives 15.
            int fontHeight = (int)(F.GetHeight(G) + 0.99);
            StringFormatFlags backupFormatFlags = S.FormatFlags;
            if((backupFormatFlags & StringFormatFlags.NoWrap) != 0 && // Draw in one line
                    (backupFormatFlags & StringFormatFlags.DirectionVertical) == 0 && // Not in vertical direction
                    Value.IndexOf('\n') < 0) // And not in multiple lines
                return fontHeight;

            System.Drawing.SizeF si = G.MeasureString(Value, F, Width, S);
            int result = (int)Math.Ceiling(si.Height);

            // Anything under one and a half lines counts as exactly one line.
            if (result < 1.5*fontHeight)
                return fontHeight;

            // Round up to whole lines when the remainder is more than half a line. With fontHeight
            // 16, a result of 42 becomes 48, while 40 stays 40.
            if (result % fontHeight > fontHeight / 2)
                return fontHeight * ((result / fontHeight)+1);
            else 
                return result;
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextWidth(string Value, System.Drawing.Graphics G, System.Drawing.Font F, System.Drawing.StringFormat S, int Height)
        {
            return MeasureTextWidthWrapped(Value, G, F, S, Height, false);
        }

        /// <summary>
        /// Helper function for the internal use
        /// </summary>
        private int MeasureTextWidthWrapped(string Value, System.Drawing.Graphics G, System.Drawing.Font F, System.Drawing.StringFormat S, int Height, bool needsPadding)
        {
            // Without padding and with no spaces, the width is measured on one line, with no
            // wrapping.
            if (!needsPadding && Value.IndexOf(' ') < 0)
                return (int)Math.Ceiling(G.MeasureString(Value, F, int.MaxValue, S).Width);
            
            float singleHeight = F.GetHeight(G);
            int lines = CountChar(Value, '\n') + 1;

            float f = G.MeasureString(Value, F, int.MaxValue, S).Width;

            int accHeight = (int)(Height / singleHeight);

            // If no more lines fit than the text already has, or wrapping is off, extra height
            // cannot make the text narrower, so the unwrapped width is returned. A Height below
            // one line makes accHeight 0 and always takes this path.
            if (accHeight <= lines || (S.FormatFlags & StringFormatFlags.NoWrap) != 0)
                return (int)Math.Ceiling(f);

            // First guess: spread the total width over the lines that fit, plus one line height of
            // slack. For example, f 300, one line and accHeight 3 give 100 + singleHeight.
            float fWidth = (f * lines) / accHeight;
            float maxShown = fWidth + singleHeight;

            System.Drawing.SizeF sa = G.MeasureString(Value, F, (int)Math.Floor(maxShown), S);
            int count = 0;

            // Snap down to whole lines only when the remainder is under half a line, so a slight
            // overshoot is not read as an extra wrapped line.
            if (sa.Height % singleHeight < singleHeight / 2)
                sa.Height = singleHeight * ((int)(sa.Height / singleHeight));
            
            float lastHeight = sa.Height;
            
            // Keep widening until the wrapped text fits Height, with 0.999 px of slack. Once the
            // measured height has stayed the same for six passes, the loop stops and returns the
            // width it has, even if the text still overflows.
            while (sa.Height - Height > 0.999)
            {
                if (count > 5)
                    break;

                if (lastHeight == sa.Height)
                    ++count;
                else
                {
                    count = 0;
                    lastHeight = sa.Height;
                }

                // Widen by the overflow measured in lines plus one extra line. With singleHeight
                // 16 and an overflow of 20 px, maxShown grows by 16 * (1.25 + 1) = 36 px.
                maxShown += singleHeight * ((sa.Height - Height) / singleHeight + 1f);
                sa = G.MeasureString(Value, F, (int)Math.Floor(maxShown), S);
            }
                    
            return (int)Math.Ceiling(sa.Width);
        }
        
        /// <summary>
        /// Helper method for the MeasureTextWidthWrapped used for the internal purposes
        /// </summary>
        private int CountChar(string Value, char Char)
        {
            int i = 0;
            int res = 0;
            
            // The loop's ++i steps past each match, so every occurrence is counted once. An empty
            // string gives 0.
            for (int length = Value.Length; i < length; ++i)
            {
                i = Value.IndexOf(Char, i);
                if (i < 0)
                    break;
                else
                    ++res;
            }
            
            return res;
        }

        internal System.Drawing.Color GetCellBackColor(int Row, int Col, bool isFixedCell, iGStyleBase MainStyle, iGStyleBase RowMainStyle, iGStyleBase ColMainStyle, iGControlState state, bool isAlternate, bool isNotAlternate, bool isCurrent, bool isSelected)
        {
            System.Drawing.Color foreColor;
            System.Drawing.Color backColor;
            System.Drawing.Font font;

            // All three values are resolved, but only the back color is returned.
            ResolveCellStyle(Row, Col, isFixedCell, MainStyle, RowMainStyle, ColMainStyle, state, isAlternate, isNotAlternate, isCurrent, isSelected, out backColor, out foreColor, out font);

            return backColor;
        }
    }
}
