using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace EvteRio.Windows.iGridLib
{
    // #### EDITING ##############

    public partial class iGrid : Control, ISupportInitialize
    {
        // # PUBLIC #################

        // Parameters:
        [DefaultValue(false), Category("Behavior"), Description("Determines whether the cells can be edited.")]
        public bool ReadOnly { get { return this.defaultReadOnly; } set { this.defaultReadOnly = value; } }
        [DefaultValue(false), Browsable(false)]
        public bool MouseDownLocked
        {
            get
            {
                return this.mouseDownLocked;
            }
            set
            {
                this.mouseDownLocked = value;
                this.ScrollOffset.SetLocked(value);
                this.StripeSource.SetLocked(value);
            }
        }
        [Browsable(false)]
        public bool IsEditing { get { return this.editCell.IsEmpty == false; } }

        // Optimal painting:
        [DefaultValue(false), Browsable(false)]
        public bool DrawAsFocused
        {
            get
            {
                return this.drawAsFocused;
            }
            set
            {
                this.drawAsFocused = value;
            }
        }
        [Browsable(false), DefaultValue(false)]
        public bool CurCellComboPressed
        {
            get
            {
                return this.comboButtonPressed;
            }
            set
            {
                this.comboButtonPressed = value;
                if (value == true)
                    this.PaintCurCellComboButton();
            }
        }

        /// <summary>
        /// Gets an embedded text box instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public iGTextBox TextBox
        {
            get
            {
                if (this.textBox == null)
                    this.textBox = new iGTextBox(this);
                return this.textBox;
            }
        }

        // Behavior:
        [Category("Behavior"), DefaultValue(false), Description("Determines whether to display a standard error message for a text box cell while converting an entered text to the cell's value.")]
        public bool SilentValidation { get { return this.silentValidation; } set { this.silentValidation = value; } }
        [Description("Determines whether the single mouse click starts editing a not current cell. If False, only the current cell can be edited with the single mouse click; otherwise, the single click on any of the cells starts its editing."), DefaultValue(false), Category("Behavior")]
        public bool SingleClickEdit { get { return this.defaultSingleClickEdit; } set { this.defaultSingleClickEdit = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HideDropDownOnDeactivate
        {
            get
            {
                return this.hideDropDownOnDeactivate;
            }
            set
            {
                this.hideDropDownOnDeactivate = value;
                if (this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                    this.dropDownManager.SetStayOpen(this.hideDropDownOnDeactivate == false);
            }
        }

        // Events:

        /// <summary>
        /// Occurs before the user starts cell editing.
        /// </summary>
        [Description("Occurs before the user starts cell editing."), Category("Editing")]
        public event iGRequestEditEventHandler RequestEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.requestEditHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.requestEditHandler -= value;
            }
        }

        // # IMPLEMENTATION #########

        // Creates the embedded text box on the first use:
        private void CreateEditTextBox()
        {
            if (this.editTextBox == null)
            {
                this.editTextBox = new CellEditTextBox();
                this.editTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.editTextBox.AutoSize = false;
                this.editTextBox.Visible = false;
                this.editTextBox.AcceptsReturn = true;
                this.editTextBox.KeyDown += new KeyEventHandler(this.HandleEditKeyDown);
                this.editTextBox.Validating += new CancelEventHandler(this.HandleEditValidating);
                this.editTextBox.KeyPress += new KeyPressEventHandler(this.HandleEditKeyPress);
                this.editTextBox.KeyUp += new KeyEventHandler(this.HandleEditKeyUp);
                this.editTextBox.TextChanged += new EventHandler(this.HandleEditTextChanged);
                this.editTextBox.LostFocus += new EventHandler(this.HandleEditLostFocus);
                this.editTextBox.MouseDown += new MouseEventHandler(this.HandleEditMouseDown);
                this.editTextBox.MouseUp += new MouseEventHandler(this.HandleEditMouseUp);
                this.editTextBox.MouseMove += new MouseEventHandler(this.HandleEditMouseMove);
                this.editTextBox.MouseClick += new MouseEventHandler(this.HandleEditMouseClick);
                this.editTextBox.MouseDoubleClick += new MouseEventHandler(this.HandleEditMouseDoubleClick);
                this.editTextBox.MouseEnter += new EventHandler(this.HandleEditMouseEnter);
                this.editTextBox.MouseLeave += new EventHandler(this.HandleEditMouseLeave);
                this.editTextBox.MouseHover += new EventHandler(this.HandleEditMouseHover);
                this.Controls.Add(this.editTextBox);
            }
        }

        private void HideEditTextBox()
        {
            if (this.editTextBox != null)
            {
                this.editTextBox.CausesValidation = false;
                this.editTextBox.Visible = false;
            }
        }

        // Provides the text box with a really suitable bound rectangle:
        private System.Drawing.Rectangle GetEditBounds(int A_0, int A_1)
        {
            // Get the cell bounds:
            Rectangle cellBounds = this.GetCellBounds(A_0, A_1);

            // Re-Set by the cells area bounds
            // because it shouldn't overlap the other parts of the grid:
            Rectangle ccr = this.GetCellsArea();
            if (cellBounds.X < ccr.X)
            {
                cellBounds.Width -= ccr.X - cellBounds.X;
                cellBounds.X = ccr.X;
            }
            if (cellBounds.Right > ccr.Right)
                cellBounds.Width -= cellBounds.Right - ccr.Right;
            if (cellBounds.Bottom > ccr.Bottom)
                cellBounds.Height -= cellBounds.Bottom - ccr.Bottom;

            // Make sure the bounds are valid:
            if (cellBounds.Width <= 0 || cellBounds.Height <= 0)
                return Rectangle.Empty;
            return cellBounds;
        }

        private void BeginCellEdit(int A_0, int A_1, string A_2, char A_3)
        {
            // Scroll into view:
            this.EnsureCellVisible(A_0, A_1);

            Rectangle bounds = this.GetEditBounds(A_0, A_1);
            if (bounds.IsEmpty == true)
                return; // the above statement is true when the grid is resizing with only 2 pixel height left

            this.keepEditFocus = false;

            // Init the text box:
            this.CreateEditTextBox();

            iGCellStyle defaultStyle = this.GetCell(A_0, A_1).Style;
            iGCellStyle rowStyle = this.GetRowData(A_0).Style;
            iGCellStyle colStyle = this.columns[A_1].CellStyle;
            bool A_4 = this.IsRowAlternateShaded(A_0);
            Color backColor, foreColor;
            Font cellFont;
            this.ResolveCellStyle(A_0, A_1, false, defaultStyle, rowStyle, colStyle, iGControlState.Normal, A_4, !A_4, false, false, out backColor, out foreColor, out cellFont);
            if (backColor.IsEmpty == true)
                backColor = this.BackColor;
            if (backColor.A != 255)
                backColor = Color.FromArgb(255, backColor);
            this.editTextBox.BackColor = backColor;
            this.editTextBox.ForeColor = foreColor;
            this.editTextBox.Font = cellFont;
            this.editTextBox.Bounds = bounds;
            this.editTextBox.Visible = true;
            this.editTextBox.CausesValidation = true; // so the lost focus can be detected by the Validating handler

            StringFormat cellStringFormatter = this.CreateStringFormat(A_0, A_1, false, defaultStyle, rowStyle, colStyle);
            this.editTextBox.WordWrap = (cellStringFormatter.FormatFlags & StringFormatFlags.NoWrap) != StringFormatFlags.NoWrap;
            CellDrawFlags drawFlags = this.PickDrawTypeFlags(defaultStyle, rowStyle, colStyle);
            this.editTextBox.Multiline = (drawFlags & CellDrawFlags.Multiline) == CellDrawFlags.Multiline;

            this.editTextBox.Text = null;
            this.editTextBox.Text = A_2;
            this.editTextBox.SelectAll();
            this.editTextBox.Focus();

            switch (A_3)
            {
                case '\x0000':
                    break; // F2 hit
                case '\r':
                    break; // Return
                default:
                    this.editTextBox.SelectionStart = A_2 == null ? 0 : A_2.Length; // To the end of edited text
                    break;
            }

            this.editState = Direction.Up;
            this.editCell = new iGCellNavigator(A_0, A_1);

            this.CreateAutoComplete(A_0, A_1, defaultStyle, rowStyle, colStyle);

            switch (A_3)
            {
                case '\x0000':
                    break; // F2 hit
                case '\r':
                    break; // Return
                default:
                    this.UpdateAutoComplete(A_2);
                    break;
            }
        }

        private void FocusGrid()
        {
            this.Focus();
        }

        // Stores the committed value and finishes editing:
        private void CommitAndMoveEdit(object A_0, int A_1, object A_2, bool A_3)
        {
            iGCellNavigator anotherCellNavigator = this.editCell;
            this.editCell = iGCellNavigator.Empty;
            if (anotherCellNavigator.IsEmpty == false)
            {
                anotherCellNavigator.rowIndex = this.SetCellItem(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex, A_0, true, false);
                anotherCellNavigator.rowIndex = this.SetCellNumber(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex, A_1, true);
                if (A_3 == true)
                    anotherCellNavigator.rowIndex = this.SetCellData(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex, A_2, true);
            }

            // Remember the Focused state - to set it back to the grid later:
            bool focused = this.IsEditTextBoxFocused();

            this.HideEditTextBox();
            this.ReleaseAutoComplete();

            if (focused == true)
                this.Focus();

            if (anotherCellNavigator.IsEmpty == false)
                this.RaiseAfterCommitEdit(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex);
        }

        private void CancelCellEdit()
        {
            // Get the edited cell, since it'll be lost:
            iGCellNavigator anotherCellNavigator = this.editCell;
            this.editCell = iGCellNavigator.Empty;

            // Remember the Focused state - to set it back to the grid later:
            bool focused = this.IsEditTextBoxFocused();

            this.HideEditTextBox();
            this.ReleaseAutoComplete();

            if (focused == true)
                this.Focus();

            if (anotherCellNavigator.IsEmpty == false)
                this.RaiseCancelEdit(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex);
        }

        // Editing: status
        private bool IsEditTextBoxFocused()
        {
            return this.editTextBox != null && this.editTextBox.Focused == true;
        }
        private bool IsEditTextBoxVisible()
        {
            return this.editTextBox != null && this.editTextBox.Visible == true;
        }
        private bool IsCellBeingEdited(int A_0, int A_1)
        {
            return this.editState == Direction.Up &&
                this.editCell.rowIndex == A_0 && this.editCell.colIndex == A_1;
        }
        private bool CanAccessEditTextBox()
        {
            return this.editState == Direction.Up && this.editCell.IsEmpty == false;
        }
        internal int GetEditSelectionStart()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectionStart : 0;
        }
        internal void SetEditSelectionStart(int A_0)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectionStart = A_0;
        }
        internal int GetEditSelectionLength()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectionLength : 0;
        }
        internal void SetEditSelectionLength(int A_0)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectionLength = A_0;
        }
        internal string GetEditSelectedText()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectedText : null;
        }
        internal void SetEditSelectedText(string A_0)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectedText = A_0;
        }
        internal string GetEditText()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.Text : string.Empty;
        }
        internal void SetEditText(string A_0)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.Text = A_0;
        }

        // Returns true if the editing should proceed:
        internal bool TryCommitEdit(object A_0, bool A_1)
        {
            if (this.editCell.IsEmpty == true) // no editing
                return false;
            Exception AnException = null;
            object newValue = null;

            Cell rowCol = this.EnsureCell(this.editCell.rowIndex, this.editCell.colIndex);
            iGCellStyle rowStyle = this.GetRowData(this.editCell.rowIndex).Style;
            iGCellStyle colStyle = this.GetColumnInfo(this.editCell.colIndex).CellStyle;

            Type newType;
            IFormatProvider iFP;
            Type converterType;
            Exception minException;
            int newImageIndex;
            object newDropDownControlItem;
            if (A_1 == false)
                // Get the value from the TextBox control:
                try
                {
                    if (this.editTextBox.Text.Trim().Length == 0) // if an empty string
                    {
                        switch (this.PickEmptyStringAs(rowCol.Style, rowStyle, colStyle))
                        {
                            case iGEmptyStringAs.DBNull:
                                newValue = DBNull.Value;
                                break;
                            case iGEmptyStringAs.Null:
                                newValue = null;
                                break;
                            case iGEmptyStringAs.Zero:
                                newType = this.PickValueType(rowCol.Style, rowStyle, colStyle);
                                if (newType == null && rowCol.Value != null)
                                    newType = rowCol.Value.GetType();
                                newValue = (newType != null && this.IsNumericType(newType) == true ? Convert.ChangeType(0, newType) : 0);
                                break;
                            default:
                                newValue = string.Empty;
                                break;
                        }
                    }
                    else // <>""
                    {
                        newType = this.PickValueType(rowCol.Style, rowStyle, colStyle);
                        iFP = this.PickFormatProvider(rowCol.Style, rowStyle, colStyle);

                        if (newType != null)
                            converterType = newType;
                        else if (rowCol.Value != null && rowCol.Value != DBNull.Value)
                            converterType = rowCol.Value.GetType();
                        else
                            converterType = null;

                        if (newType == null && (converterType == null || this.IsNumericType(converterType) == true))
                        {
                            minException = null;
                            if (converterType != null)
                            {
                                // If a basic type is the type of the Value, the conversion should be performed:
                                MethodInfo parseMethod = converterType.GetMethod("Parse", new Type[] { typeof(string), typeof(NumberStyles), typeof(IFormatProvider) });
                                if (parseMethod != null)
                                {
                                    try
                                    {
                                        newValue = parseMethod.Invoke(null, new object[] { this.editTextBox.Text, NumberStyles.Any, iFP });
                                    }
                                    catch (Exception exc)
                                    {
                                        minException = exc.InnerException ?? exc; // Value.GetType() - failed (no ValueType info available); Mono's OverflowException comes unwrapped
                                    }
                                }
                            }
                            if (converterType == null || minException != null)
                            {
                                double tempValue;
                                if (double.TryParse(this.editTextBox.Text, NumberStyles.Any, iFP, out tempValue) == true)
                                {
                                    try
                                    {
                                        newValue = int.Parse(this.editTextBox.Text, NumberStyles.Any, iFP);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            newValue = Int64.Parse(this.editTextBox.Text, NumberStyles.Any, iFP);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                newValue = decimal.Parse(this.editTextBox.Text, NumberStyles.Any, iFP);
                                            }
                                            catch
                                            {
                                                newValue = tempValue;
                                            }
                                        }
                                    }
                                }
                                else if (minException != null)
                                    throw minException;
                                else // only a string
                                    newValue = this.editTextBox.Text;
                            }
                        }
                        else if (converterType != null)
                        {
                            if (converterType.IsEnum == true)
                            {
                                newValue = Enum.Parse(converterType, this.editTextBox.Text, true); // ignore case
                                if (Enum.GetName(converterType, newValue) == null)
                                    throw new InvalidCastException();
                            }
                            else
                                // if this throws exception the catch will handle it & the cell editing will remain:
                                newValue = Convert.ChangeType(this.editTextBox.Text, converterType, iFP);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AnException = ex;
                }
            else
                newValue = A_0;

            // Process the drop-down list substitution:
            SortMode drawType = this.PickDrawType(rowCol.Style, rowStyle, colStyle);
            IiGDropDownControl dropDownControl = this.ResolveDropDownControl(this.editCell.rowIndex, this.editCell.colIndex,
                false, rowCol.Style, rowStyle, colStyle, false);
            bool isCellCustom = this.UsesDropDownControl(drawType, dropDownControl);

            if (isCellCustom == true && this.keepEditFocus == false)
            {
                CellDrawFlags drawFlags = this.PickDrawTypeFlags(rowCol.Style, rowStyle, colStyle);
                try
                {
                    if (dropDownControl.AutoSubstitution == true && A_1 == false && (drawFlags & CellDrawFlags.NoTextSubstitution) != CellDrawFlags.NoTextSubstitution)
                        newDropDownControlItem = dropDownControl.GetItemByText(this.editTextBox.Text);
                    else
                        newDropDownControlItem = null;

                    // If no item is found try to find the item by the value:
                    if (newDropDownControlItem == null)
                        newDropDownControlItem = dropDownControl.GetItemByValue(newValue, true);
                }
                catch
                {
                    newDropDownControlItem = null;
                }

                if (newDropDownControlItem != null)
                {
                    newImageIndex = dropDownControl.GetItemImageIndex(newDropDownControlItem);
                    newValue = dropDownControl.GetItemValue(newDropDownControlItem);
                    AnException = null;
                }
                else
                    newImageIndex = -1;
            }
            else
            {
                newImageIndex = rowCol.ImageIndex;
                newDropDownControlItem = null;
            }
            // if the editing proceeds even after an exception:
            if (AnException == null || this.silentValidation == true)
            {
                switch (this.RaiseBeforeCommitEdit(this.editCell.rowIndex, this.editCell.colIndex,
                    this.editTextBox.Text, ref newValue, ref newImageIndex, ref newDropDownControlItem, AnException))
                {
                    case iGEditResult.Commit:
                        this.CommitAndMoveEdit(newValue, newImageIndex, newDropDownControlItem, isCellCustom);
                        return false;
                    case iGEditResult.Proceed:
                        this.editProceeding = true; // so the Validating event will be run
                        return true;
                    case iGEditResult.Cancel:
                        this.CancelCellEdit();
                        return false;
                }
                return false;
            }
            this.editProceeding = true; // so the Validating event will be run
            MessageBox.Show(this, AnException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // a wrong text remains in the text box:
            return true;
        }

        private void HandleEditLostFocus(object sender, System.EventArgs e)
        {
            // The auto-complete list took the focus as it showed (Mono): the focus goes back to the text box
            if (this.autoCompleteDropDown != null && this.autoCompleteDropDown.ContainsFocus == true)
                this.editTextBox.Focus();
            else
                this.HideDropDown();
        }

        private void HandleEditKeyPress(object sender, KeyPressEventArgs e)
        {
            this.ProcessAutoCompleteKeyPress(e);

            if (e.Handled == true)
                return;

            e.Handled = (this.RaiseTextBoxKeyPress(e.KeyChar) == false);
            if (e.Handled == false)
            {
                char newChar = e.KeyChar;
                e.Handled = (this.RaiseTextBoxFilterChar(this.editCell.rowIndex, this.editCell.colIndex, ref newChar, true) == false);
                e.KeyChar = newChar;

                if (e.KeyChar == '\r' && this.editTextBox.Multiline == false || e.KeyChar == '\t' || e.KeyChar == (char)Keys.Escape)
                    e.Handled = true; // if multiline, the Enter is processed by the textbox
            }
        }

        private void HandleEditKeyDown(object sender, KeyEventArgs e)
        {
            this.ProcessAutoCompleteKeyDown(e);

            if (e.Handled == true)
                return;

            e.Handled = (this.RaiseTextBoxKeyDown(e.KeyData) == false);

            if (e.Handled == true)
                return;

            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (this.editCell.IsEmpty == false)
                    {
                        if (e.Shift == true)
                        {
                            this.keepEditFocus = true;
                            this.Focus();
                        }
                        else if (this.editTextBox.Multiline == true)
                            return; // processed by the textbox
                        else
                            this.Focus();
                    }
                    break;
                case Keys.F4:
                    if (e.Alt == true || e.Control == true || e.Shift == true)
                        return;
                    if (this.CanShowDropDown(this.editCell.rowIndex, this.editCell.colIndex) == false)
                        return;
                    iGCellNavigator anotherCellNavigator = this.editCell;
                    this.Focus();
                    if (this.Focused == true)
                    {
                        iGCellStyle defaultStyle = this.GetCell(anotherCellNavigator.rowIndex, anotherCellNavigator.colIndex).Style;
                        iGCellStyle rowStyle = this.GetRowData(anotherCellNavigator.rowIndex).Style;
                        iGCellStyle colStyle = this.GetColumnInfo(anotherCellNavigator.colIndex).CellStyle;
                        this.ShowDropDownForCell('\0', Keys.F4, defaultStyle, rowStyle, colStyle, true);
                    }
                    break;
                case Keys.Escape:
                    if (e.Alt == true || e.Control == true || e.Shift == true)
                        return;
                    this.CancelCellEdit();
                    break;
                case Keys.Tab:
                    if (this.tabMovesFocus == true)
                    {
                        this.Focus();
                        if (this.Focused == true)
                        {
                            Keys Modifiers = Control.ModifierKeys;
                            if (this.MoveCurCellByKey(Keys.Tab, (Modifiers & Keys.Shift) == Keys.Shift, (Modifiers & Keys.Control) == Keys.Control, (Modifiers & Keys.Alt) == Keys.Alt) == false)
                                return;
                        }
                    }
                    else if (this.Parent != null)
                        this.Parent.SelectNextControl(this, true, true, false, true);
                    break;
                default:
                    return;
            }

            e.Handled = true;
        }

        private void HandleEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // cancel if edit failed:
            e.Cancel = this.TryCommitEdit(null, false);
        }

        internal bool IsNumericType(Type A_0)
        {
            if (A_0.IsEnum == false)
            {
                switch (Type.GetTypeCode(A_0))
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        return true;
                }
            }
            return false;
        }

        private void HandleEditKeyUp(object sender, KeyEventArgs e)
        {
            this.ProcessAutoCompleteKeyUp(e);

            if (e.Handled == true)
                return;

            this.RaiseTextBoxKeyUp(e.KeyData);
        }

        // Editing - TextChanged - updates the auto-complete list too
        private void HandleEditTextChanged(object sender, System.EventArgs e)
        {
            this.UpdateAutoComplete(this.editTextBox.Text);

            this.RaiseTextBoxTextChanged(e);
        }

        private void HandleEditMouseHover(object sender, System.EventArgs e)
        {
            this.RaiseTextBoxMouseHover(e);
        }

        private void HandleEditMouseLeave(object sender, System.EventArgs e)
        {
            this.RaiseTextBoxMouseLeave(e);
        }

        private void HandleEditMouseEnter(object sender, System.EventArgs e)
        {
            this.RaiseTextBoxMouseEnter(e);
        }

        private void HandleEditMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.RaiseTextBoxMouseDoubleClick(e);
        }

        private void HandleEditMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.RaiseTextBoxMouseClick(e);
        }

        private void HandleEditMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.RaiseTextBoxMouseMove(e);
        }

        private void HandleEditMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.RaiseTextBoxMouseUp(e);
        }

        private void HandleEditMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.RaiseTextBoxMouseDown(e);
        }

        // ### DropDown control ###
        private void EnsureDropDown()
        {
            if (this.dropDownManager == null)
            {
                this.dropDownManager = new DropDownHandler(this);
                this.dropDownManager.SetAutoClose(false);
            }
        }

        // Returns true if a drop down control is shown: the auto-complete list of the text box or
        // the drop-down list of a cell (which holds the focus, so the grid still paints as focused).
        private bool IsDropDownShown()
        {
            if ((this.editCell.IsEmpty == true || this.editState != Direction.Up) && this.dropDownList == null || this.dropDownManager == null)
                return false;
            return this.dropDownManager.IsShown();
        }

        private void CreateAutoComplete(int A_0, int A_1, iGCellStyle A_2, iGCellStyle A_3, iGCellStyle A_4)
        {
            this.autoCompleteControl = this.ResolveDropDownControl(A_0, A_1, false, A_2, A_3, A_4, true) as IiGAutoCompleteControl;

            if (this.autoCompleteControl == null)
                return;

            bool isAlternate = this.IsRowAlternateShaded(A_0);
            Font cellFont = this.ResolveCellFont(A_0, A_1, false, A_2, A_3, A_4, iGControlState.Normal, isAlternate, !isAlternate, false, false);

            this.autoCompleteControl.ValueSelected += new iGAutoCompleteControlValueSelectedEventHandler(this.HandleAutoCompleteValueSelected);
            this.autoCompleteDropDown = this.autoCompleteControl.GetDropDownControl(this, cellFont, typeof(IiGAutoCompleteControl));
        }

        private void UpdateAutoComplete(string text)
        {
            if (this.autoCompleteControl == null || this.autoCompleteDropDown == null || this.editCell.IsEmpty == true)
                return;

            this.EnsureDropDown();

            bool autoCompleteControlTakesText = this.autoCompleteControl.OnCellTextChange(text);
            if (autoCompleteControlTakesText == true)
            {
                if (this.dropDownManager.IsShown() == true)
                    this.dropDownManager.UpdateBounds(this, this.GetCellDropDownBounds(this.editCell.rowIndex, this.editCell.colIndex));
                else
                    this.dropDownManager.Show(this, this.GetCellDropDownBounds(this.editCell.rowIndex, this.editCell.colIndex), (IiGDropDownControl)this.autoCompleteControl, this.autoCompleteDropDown, false, false);
            }
            else
                this.dropDownManager.Hide(true);

            this.InvalidateCell(this.editCell.rowIndex, this.editCell.colIndex);
        }

        private void ReleaseAutoComplete()
        {
            if (this.dropDownManager != null)
                this.dropDownManager.Hide(true);
            if (this.autoCompleteControl != null)
                this.autoCompleteControl.ValueSelected -= new iGAutoCompleteControlValueSelectedEventHandler(this.HandleAutoCompleteValueSelected);
            this.autoCompleteControl = null;
            this.autoCompleteDropDown = null;
        }

        private void HideDropDown()
        {
            if (this.dropDownManager != null)
                this.dropDownManager.Hide(true);
        }

        // The key events are passed to the auto-complete control only when its drop down is shown:
        private void ProcessAutoCompleteKeyDown(KeyEventArgs A_0)
        {
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyDown(A_0);
        }
        private void ProcessAutoCompleteKeyPress(KeyPressEventArgs A_0)
        {
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyPress(A_0);
        }
        private void ProcessAutoCompleteKeyUp(KeyEventArgs A_0)
        {
            this.EnsureDropDown();
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyUp(A_0);
        }

        // Raised by the auto-complete drop down control:
        private void HandleAutoCompleteValueSelected(object sender, iGAutoCompleteControlValueSelectedEventArgs e)
        {
            this.TryCommitEdit(e.Value, true);
        }

        // Calls the "RequestEdit" event.
        private bool RaiseRequestEdit(int A_0, int A_1, char A_2, ref string A_3, bool A_4)
        {
            iGRequestEditEventArgs hr = new iGRequestEditEventArgs(A_0, A_1 - 1, A_2, A_3, A_4);
            this.OnRequestEdit(hr);
            A_3 = hr.Text;
            return hr.DoDefault;
        }
        // Calls the "QuitCustomEdit" event.
        private void RaiseQuitCustomEdit()
        {
            this.OnQuitCustomEdit(EventArgs.Empty);
        }
        // Calls the "BeforeCommitEdit" event.
        private iGEditResult RaiseBeforeCommitEdit(int A_0, int A_1, string A_2, ref object A_3, ref int A_4, ref object A_5, Exception A_6)
        {
            iGBeforeCommitEditEventArgs hr = new iGBeforeCommitEditEventArgs(A_0, A_1 - 1, A_2, A_3, A_4, A_5, A_6);
            this.OnBeforeCommitEdit(hr);
            A_3 = hr.NewValue;
            A_4 = hr.NewImageIndex;
            A_5 = hr.NewDropDownControlItem;
            return hr.Result;
        }
        // Calls the "AfterCommitEdit" event.
        private void RaiseAfterCommitEdit(int A_0, int A_1)
        {
            this.OnAfterCommitEdit(new iGAfterCommitEditEventArgs(A_0, A_1 - 1));
        }
        // Calls the "CancelEdit" event
        private void RaiseCancelEdit(int A_0, int A_1)
        {
            this.OnCancelEdit(new iGCancelEditEventArgs(A_0, A_1 - 1));
        }
        // #### KeyDown ####
        private bool RaiseTextBoxKeyDown(Keys A_0)
        {
            if (this.editCell.IsEmpty == false)
            {
                iGTextBoxKeyDownEventArgs hr = new iGTextBoxKeyDownEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, A_0);
                this.OnTextBoxKeyDown(hr);
                return hr.DoDefault;
            }
            return false;
        }
        // #### KeyPress ####
        private bool RaiseTextBoxKeyPress(char A_0)
        {
            if (this.editCell.IsEmpty == false)
            {
                iGTextBoxKeyPressEventArgs hr = new iGTextBoxKeyPressEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, A_0);
                this.OnTextBoxKeyPress(hr);
                return hr.DoDefault;
            }
            return false;
        }
        // #### KeyUp ####
        private void RaiseTextBoxKeyUp(Keys A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxKeyUp(new iGTextBoxKeyUpEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, A_0));
        }
        // #### TextChanged ####
        private void RaiseTextBoxTextChanged(EventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxTextChanged(new iGTextBoxTextChangedEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1));
        }
        // #### FilterChar ####
        private bool RaiseTextBoxFilterChar(int A_0, int A_1, ref char A_2, bool A_3)
        {
            if (A_3 == false || this.CanAccessEditTextBox() == true)
            {
                if (this.ShouldFilterChar(A_2) == true)
                {
                    iGTextBoxFilterCharEventArgs hr = new iGTextBoxFilterCharEventArgs(A_0, A_1 - 1, A_2);
                    this.OnTextBoxFilterChar(hr);
                    A_2 = hr.Char;
                    return hr.Char != '\0';
                }
                return true;
            }
            return false;
        }
        // A_2 - the current drop down control; returns either the original or another one meant to substitute it:
        private IiGDropDownControl RaiseRequestDropDownControl(int A_0, int A_1, IiGDropDownControl A_2)
        {
            iGRequestDropDownControlEventArgs hr = new iGRequestDropDownControlEventArgs(A_0, A_1 - 1, A_2);
            this.OnRequestDropDownControl(hr);
            return hr.Control;
        }
        // A_2 - the current auto-complete control; returns either the original or another one meant to substitute it:
        private IiGAutoCompleteControl RaiseRequestAutoCompleteControl(int A_0, int A_1, IiGAutoCompleteControl A_2)
        {
            iGRequestAutoCompleteControlEventArgs hr = new iGRequestAutoCompleteControlEventArgs(A_0, A_1 - 1, A_2);
            this.OnRequestAutoCompleteControl(hr);
            return hr.Control;
        }
        // #### embedded text box mouse events ####
        private void RaiseTextBoxMouseHover(EventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseHover(A_0);
        }
        private void RaiseTextBoxMouseLeave(EventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseLeave(A_0);
        }
        private void RaiseTextBoxMouseEnter(EventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseEnter(A_0);
        }
        private void RaiseTextBoxMouseDoubleClick(MouseEventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseDoubleClick(A_0);
        }
        private void RaiseTextBoxMouseClick(MouseEventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseClick(A_0);
        }
        private void RaiseTextBoxMouseMove(MouseEventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseMove(A_0);
        }
        private void RaiseTextBoxMouseUp(MouseEventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseUp(A_0);
        }
        private void RaiseTextBoxMouseDown(MouseEventArgs A_0)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseDown(A_0);
        }

        /// <summary>
        /// Raises the <see cref="RequestEdit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGRequestEditEventArgs"/> containing the event data.</param>
        protected virtual void OnRequestEdit(iGRequestEditEventArgs e)
        {
            if (this.requestEditHandler != null)
                this.requestEditHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="QuitCustomEdit"/> event.
        /// </summary>
        /// <param name="e">An empty <see cref="EventArgs"/> that contains no event data.</param>
        protected virtual void OnQuitCustomEdit(EventArgs e)
        {
            if (this.quitCustomEditHandler != null)
                this.quitCustomEditHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="BeforeCommitEdit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGBeforeCommitEditEventArgs"/> containing the event data.</param>
        protected virtual void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e)
        {
            if (this.beforeCommitEditHandler != null)
                this.beforeCommitEditHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="AfterCommitEdit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGAfterCommitEditEventArgs"/> containing the event data.</param>
        protected virtual void OnAfterCommitEdit(iGAfterCommitEditEventArgs e)
        {
            if (this.afterCommitEditHandler != null)
                this.afterCommitEditHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="CancelEdit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGCancelEditEventArgs"/> containing the event data.</param>
        protected virtual void OnCancelEdit(iGCancelEditEventArgs e)
        {
            if (this.cancelEditHandler != null)
                this.cancelEditHandler(this, e);
        }

        // #### KeyDown ####
        /// <summary>
        /// Raises the <see cref="TextBoxKeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGTextBoxKeyDownEventArgs"/> containing the event data.</param>
        protected virtual void OnTextBoxKeyDown(iGTextBoxKeyDownEventArgs e)
        {
            if (this.textBoxKeyDownHandler != null)
                this.textBoxKeyDownHandler(this, e);
        }

        // #### KeyPress ####
        /// <summary>
        /// Raises the <see cref="TextBoxKeyPress"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGTextBoxKeyPressEventArgs"/> containing the event data.</param>
        protected virtual void OnTextBoxKeyPress(iGTextBoxKeyPressEventArgs e)
        {
            if (this.textBoxKeyPressHandler != null)
                this.textBoxKeyPressHandler(this, e);
        }

        // #### KeyUp ####
        /// <summary>
        /// Raises the <see cref="TextBoxKeyUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGTextBoxKeyUpEventArgs"/> containing the event data.</param>
        protected virtual void OnTextBoxKeyUp(iGTextBoxKeyUpEventArgs e)
        {
            if (this.textBoxKeyUpHandler != null)
                this.textBoxKeyUpHandler(this, e);
        }

        // #### TextChanged ####
        /// <summary>
        /// Raises the <see cref="TextBoxTextChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="iGTextBoxTextChangedEventArgs"/> containing the event data.</param>
        protected virtual void OnTextBoxTextChanged(iGTextBoxTextChangedEventArgs e)
        {
            if (this.textBoxTextChangedHandler != null)
                this.textBoxTextChangedHandler(this, e);
        }

        // #### FilterChar ####
        /// <summary>
        /// Raises the <see cref="TextBoxFilterChar"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGTextBoxFilterCharEventArgs"/> containing the event data.</param>
        protected virtual void OnTextBoxFilterChar(iGTextBoxFilterCharEventArgs e)
        {
            if (this.textBoxFilterCharHandler != null)
                this.textBoxFilterCharHandler(this, e);
        }
        /// <summary>
        /// Raises the <see cref="RequestDropDownControl"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGRequestDropDownControlEventArgs"/> containing the event data.</param>
        protected virtual void OnRequestDropDownControl(iGRequestDropDownControlEventArgs e)
        {
            if (this.requestDropDownControlHandler != null)
                this.requestDropDownControlHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="RequestAutoCompleteControl"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGRequestAutoCompleteControlEventArgs"/> containing the event data.</param>
        protected virtual void OnRequestAutoCompleteControl(iGRequestAutoCompleteControlEventArgs e)
        {
            if (this.requestAutoCompleteControlHandler != null)
                this.requestAutoCompleteControlHandler(this, e);
        }
        // #### embedded text box mouse events ####
        /// <summary>
        /// Raises the <see cref="TextBoxMouseHover"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseHover(EventArgs e)
        {
            if (this.textBoxMouseHoverHandler != null)
                this.textBoxMouseHoverHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseLeave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseLeave(EventArgs e)
        {
            if (this.textBoxMouseLeaveHandler != null)
                this.textBoxMouseLeaveHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseEnter"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseEnter(EventArgs e)
        {
            if (this.textBoxMouseEnterHandler != null)
                this.textBoxMouseEnterHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseDoubleClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseDoubleClick(MouseEventArgs e)
        {
            if (this.textBoxMouseDoubleClickHandler != null)
                this.textBoxMouseDoubleClickHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseClick(MouseEventArgs e)
        {
            if (this.textBoxMouseClickHandler != null)
                this.textBoxMouseClickHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseMove(MouseEventArgs e)
        {
            if (this.textBoxMouseMoveHandler != null)
                this.textBoxMouseMoveHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseUp(MouseEventArgs e)
        {
            if (this.textBoxMouseUpHandler != null)
                this.textBoxMouseUpHandler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TextBoxMouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected virtual void OnTextBoxMouseDown(MouseEventArgs e)
        {
            if (this.textBoxMouseDownHandler != null)
                this.textBoxMouseDownHandler(this, e);
        }
    }
}
