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
        /// <summary>
        /// The setter also locks or unlocks both scroll bars so they follow the grid's lock state.
        /// </summary>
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
                this.HorizontalScrollBar.SetLocked(value);
                this.VerticalScrollBar.SetLocked(value);
            }
        }
        /// <summary>
        /// True from BeginCellEdit until a commit or a cancel empties editCell.
        /// </summary>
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
        /// <summary>
        /// Only a true value repaints the combo button at once; setting false just stores the flag.
        /// </summary>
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
            // Created on first access and reused after that.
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
        /// <summary>
        /// A drop-down that is already shown picks up the new setting at once and stays open while
        /// this is false.
        /// </summary>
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
            // Synchronized serializes add and remove on this instance.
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
            // Handlers are attached only when the box is first created, so repeated calls never
            // attach them twice.
            if (this.editTextBox == null)
            {
                this.editTextBox = new CellEditTextBox();
                this.editTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.editTextBox.AutoSize = false;
                // Stays hidden until BeginCellEdit positions it.
                this.editTextBox.Visible = false;
                // Enter reaches the box, so HandleEditKeyDown can commit, or a multiline box can
                // insert a line break.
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
                // Validation is switched off first, so focus leaving the hidden box does not run
                // HandleEditValidating.
                this.editTextBox.CausesValidation = false;
                this.editTextBox.Visible = false;
            }
        }

        // Provides the text box with a really suitable bound rectangle:
        private System.Drawing.Rectangle GetEditBounds(int rowIndex, int colIndex)
        {
            // Get the cell bounds:
            Rectangle cellBounds = this.GetCellBounds(rowIndex, colIndex);

            // Re-Set by the cells area bounds
            // because it shouldn't overlap the other parts of the grid:
            Rectangle cellsArea = this.GetCellsArea();
            // Clip the left edge. For example, a cell at X=10, W=50 in an area starting at X=30
            // gives X=30, W=30.
            if (cellBounds.X < cellsArea.X)
            {
                cellBounds.Width -= cellsArea.X - cellBounds.X;
                cellBounds.X = cellsArea.X;
            }
            // Right and bottom overhangs shrink only the size; the top edge is not clipped here.
            if (cellBounds.Right > cellsArea.Right)
                cellBounds.Width -= cellBounds.Right - cellsArea.Right;
            if (cellBounds.Bottom > cellsArea.Bottom)
                cellBounds.Height -= cellBounds.Bottom - cellsArea.Bottom;

            // Make sure the bounds are valid:
            if (cellBounds.Width <= 0 || cellBounds.Height <= 0)
                return Rectangle.Empty;
            return cellBounds;
        }

        /// <summary>
        /// Scrolls the cell into view, styles and shows the text box, then marks the cell as being
        /// edited. A keyChar of '\0' (F2) or '\r' leaves the whole text selected; any other
        /// character puts the caret at the end.
        /// </summary>
        private void BeginCellEdit(int rowIndex, int colIndex, string text, char keyChar)
        {
            // Scroll into view:
            this.EnsureCellVisible(rowIndex, colIndex);

            // Empty bounds mean no part of the cell lies in the cells area, so editing does not
            // start.
            Rectangle bounds = this.GetEditBounds(rowIndex, colIndex);
            if (bounds.IsEmpty == true)
                return; // the above statement is true when the grid is resizing with only 2 pixel height left

            // Only Shift+Enter sets keepEditFocus. Clearing it here lets drop-down item matching
            // run in this edit.
            this.keepEditFocus = false;

            // Init the text box:
            this.CreateEditTextBox();

            iGCellStyle cellStyle = this.GetCell(rowIndex, colIndex).Style;
            iGCellStyle rowStyle = this.GetRowData(rowIndex).Style;
            iGCellStyle colStyle = this.columns[colIndex].CellStyle;
            bool isAlternate = this.IsRowAlternateShaded(rowIndex);
            Color backColor, foreColor;
            Font cellFont;
            this.ResolveCellStyle(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, iGControlState.Normal, isAlternate, !isAlternate, false, false, out backColor, out foreColor, out cellFont);
            // An empty resolved color falls back to the grid's own BackColor.
            if (backColor.IsEmpty == true)
                backColor = this.BackColor;
            // Alpha is forced opaque: a color with alpha 128 keeps its RGB values at alpha 255.
            if (backColor.A != 255)
                backColor = Color.FromArgb(255, backColor);
            this.editTextBox.BackColor = backColor;
            this.editTextBox.ForeColor = foreColor;
            this.editTextBox.Font = cellFont;
            this.editTextBox.Bounds = bounds;
            this.editTextBox.Visible = true;
            this.editTextBox.CausesValidation = true; // so the lost focus can be detected by the Validating handler

            StringFormat stringFormat = this.CreateStringFormat(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle);
            // The editor wraps exactly when the cell's format lacks NoWrap, matching how the
            // painted text wraps.
            this.editTextBox.WordWrap = (stringFormat.FormatFlags & StringFormatFlags.NoWrap) != StringFormatFlags.NoWrap;
            CellDrawFlags drawFlags = this.PickDrawTypeFlags(cellStyle, rowStyle, colStyle);
            this.editTextBox.Multiline = (drawFlags & CellDrawFlags.Multiline) == CellDrawFlags.Multiline;

            this.editTextBox.Text = null;
            this.editTextBox.Text = text;
            this.editTextBox.SelectAll();
            // Focus comes after SelectAll; for a typed character the selection is collapsed to the
            // end below.
            this.editTextBox.Focus();

            switch (keyChar)
            {
                case '\x0000':
                    break; // F2 hit
                case '\r':
                    break; // Return
                default:
                    this.editTextBox.SelectionStart = text == null ? 0 : text.Length; // To the end of edited text
                    break;
            }

            // editCell is set after the Text assignments. While no earlier edit is still open,
            // their TextChanged therefore raises no TextBoxTextChanged and no auto-complete
            // update.
            this.editState = Direction.Editing;
            this.editCell = new iGCellNavigator(rowIndex, colIndex);

            // Auto-complete is created only now, because UpdateAutoComplete needs editCell to be
            // set.
            this.CreateAutoComplete(rowIndex, colIndex, cellStyle, rowStyle, colStyle);

            // Only a typed character opens the auto-complete list right away; F2 and Enter start
            // without it.
            switch (keyChar)
            {
                case '\x0000':
                    break; // F2 hit
                case '\r':
                    break; // Return
                default:
                    this.UpdateAutoComplete(text);
                    break;
            }
        }

        private void FocusGrid()
        {
            this.Focus();
        }

        // Stores the committed value and finishes editing:
        private void CommitAndMoveEdit(object value, int imageIndex, object dropDownControlItem, bool hasDropDownControl)
        {
            // editCell is emptied before the updates, so IsEditing is already false while they
            // run.
            iGCellNavigator editedCell = this.editCell;
            this.editCell = iGCellNavigator.Empty;
            if (editedCell.IsEmpty == false)
            {
                // Each update returns the row index to use next, and later calls and
                // AfterCommitEdit use the returned value.
                editedCell.rowIndex = this.UpdateCellValue(editedCell.rowIndex, editedCell.colIndex, value, true, false);
                editedCell.rowIndex = this.UpdateCellImageIndex(editedCell.rowIndex, editedCell.colIndex, imageIndex, true);
                // The aux value is written only for cells that use a drop-down control.
                if (hasDropDownControl == true)
                    editedCell.rowIndex = this.UpdateCellAuxValue(editedCell.rowIndex, editedCell.colIndex, dropDownControlItem, true);
            }

            // Remember the Focused state - to set it back to the grid later:
            bool focused = this.IsEditTextBoxFocused();

            // Focus is read before hiding, because hiding the box takes focus away from it.
            this.HideEditTextBox();
            this.ReleaseAutoComplete();

            if (focused == true)
                this.Focus();

            // AfterCommitEdit receives the row index returned by the last update.
            if (editedCell.IsEmpty == false)
                this.RaiseAfterCommitEdit(editedCell.rowIndex, editedCell.colIndex);
        }

        /// <summary>
        /// Works like CommitAndMoveEdit but stores nothing; CancelEdit fires only if an edit was
        /// open.
        /// </summary>
        private void CancelCellEdit()
        {
            // Get the edited cell, since it'll be lost:
            iGCellNavigator editedCell = this.editCell;
            this.editCell = iGCellNavigator.Empty;

            // Remember the Focused state - to set it back to the grid later:
            bool focused = this.IsEditTextBoxFocused();

            this.HideEditTextBox();
            this.ReleaseAutoComplete();

            if (focused == true)
                this.Focus();

            if (editedCell.IsEmpty == false)
                this.RaiseCancelEdit(editedCell.rowIndex, editedCell.colIndex);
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
        /// <summary>
        /// Requires both the Editing state and a matching cell.
        /// </summary>
        private bool IsCellBeingEdited(int rowIndex, int colIndex)
        {
            return this.editState == Direction.Editing &&
                this.editCell.rowIndex == rowIndex && this.editCell.colIndex == colIndex;
        }
        /// <summary>
        /// The selection and text accessors below return 0, null or an empty string when no edit is
        /// open, and their setters do nothing then.
        /// </summary>
        private bool CanAccessEditTextBox()
        {
            return this.editState == Direction.Editing && this.editCell.IsEmpty == false;
        }
        internal int GetEditSelectionStart()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectionStart : 0;
        }
        internal void SetEditSelectionStart(int selectionStart)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectionStart = selectionStart;
        }
        internal int GetEditSelectionLength()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectionLength : 0;
        }
        internal void SetEditSelectionLength(int selectionLength)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectionLength = selectionLength;
        }
        internal string GetEditSelectedText()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.SelectedText : null;
        }
        internal void SetEditSelectedText(string selectedText)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.SelectedText = selectedText;
        }
        internal string GetEditText()
        {
            return this.CanAccessEditTextBox() == true ? this.editTextBox.Text : string.Empty;
        }
        internal void SetEditText(string text)
        {
            if (this.CanAccessEditTextBox() == true)
                this.editTextBox.Text = text;
        }

        // Returns true if the editing should proceed:
        internal bool TryCommitEdit(object value, bool useValue)
        {
            // With useValue true, the given value is used and the text is not parsed. Returns true
            // only when the edit stays open (Proceed, or an error was shown); commit and cancel
            // return false.
            if (this.editCell.IsEmpty == true) // no editing
                return false;
            Exception exception = null;
            object newValue = null;

            Cell cell = this.EnsureCell(this.editCell.rowIndex, this.editCell.colIndex);
            iGCellStyle rowStyle = this.GetRowData(this.editCell.rowIndex).Style;
            iGCellStyle colStyle = this.GetColumnInfo(this.editCell.colIndex).CellStyle;

            Type newType;
            IFormatProvider formatProvider;
            Type converterType;
            Exception parseException;
            int newImageIndex;
            object newDropDownControlItem;
            // When parsing the text, any conversion error is caught below and kept in exception
            // instead of being thrown.
            if (useValue == false)
                // Get the value from the TextBox control:
                try
                {
                    // Whitespace-only text counts as empty, so "  " follows the EmptyStringAs
                    // setting.
                    if (this.editTextBox.Text.Trim().Length == 0) // if an empty string
                    {
                        switch (this.PickEmptyStringAs(cell.Style, rowStyle, colStyle))
                        {
                            case iGEmptyStringAs.DBNull:
                                newValue = DBNull.Value;
                                break;
                            case iGEmptyStringAs.Null:
                                newValue = null;
                                break;
                            case iGEmptyStringAs.Zero:
                                newType = this.PickValueType(cell.Style, rowStyle, colStyle);
                                // Without a declared type, the current value's type is used.
                                if (newType == null && cell.Value != null)
                                    newType = cell.Value.GetType();
                                // Zero is converted to the target numeric type, so decimal gets
                                // 0m; any other case stores an int 0.
                                newValue = (newType != null && this.IsNumericType(newType) == true ? Convert.ChangeType(0, newType) : 0);
                                break;
                            default:
                                newValue = string.Empty;
                                break;
                        }
                    }
                    else // <>""
                    {
                        newType = this.PickValueType(cell.Style, rowStyle, colStyle);
                        formatProvider = this.PickFormatProvider(cell.Style, rowStyle, colStyle);

                        // The declared value type wins; otherwise the current value's type is
                        // used, with null and DBNull giving no type.
                        if (newType != null)
                            converterType = newType;
                        else if (cell.Value != null && cell.Value != DBNull.Value)
                            converterType = cell.Value.GetType();
                        else
                            converterType = null;

                        // Numeric or unknown types are parsed with NumberStyles.Any; enums and
                        // other known types go through Enum.Parse or Convert.ChangeType.
                        if (newType == null && (converterType == null || this.IsNumericType(converterType) == true))
                        {
                            parseException = null;
                            if (converterType != null)
                            {
                                // If a basic type is the type of the Value, the conversion should be performed:
                                MethodInfo parseMethod = converterType.GetMethod("Parse", new Type[] { typeof(string), typeof(NumberStyles), typeof(IFormatProvider) });
                                // A type with no Parse(string, NumberStyles, IFormatProvider)
                                // overload leaves parseException null and converterType set, so
                                // the fallback below is skipped.
                                if (parseMethod != null)
                                {
                                    try
                                    {
                                        newValue = parseMethod.Invoke(null, new object[] { this.editTextBox.Text, NumberStyles.Any, formatProvider });
                                    }
                                    catch (Exception exc)
                                    {
                                        // Reflection wraps a parse error in a
                                        // TargetInvocationException; keeping the inner exception
                                        // makes the shown message the parser's own.
                                        parseException = exc.InnerException ?? exc; // Value.GetType() - failed (no ValueType info available); Mono's OverflowException comes unwrapped
                                    }
                                }
                            }
                            if (converterType == null || parseException != null)
                            {
                                // Text that is not a number either rethrows the Parse error or,
                                // when no type is known, is stored as a plain string.
                                double doubleValue;
                                // double.TryParse only gates the attempt; the stored value comes
                                // from the first of int, long and decimal that accepts the text.
                                // For example, "42" and "1.0" give int, "3000000000" gives long,
                                // "1.5" gives decimal, and only "1e300" falls through to double.
                                if (double.TryParse(this.editTextBox.Text, NumberStyles.Any, formatProvider, out doubleValue) == true)
                                {
                                    try
                                    {
                                        newValue = int.Parse(this.editTextBox.Text, NumberStyles.Any, formatProvider);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            newValue = Int64.Parse(this.editTextBox.Text, NumberStyles.Any, formatProvider);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                newValue = decimal.Parse(this.editTextBox.Text, NumberStyles.Any, formatProvider);
                                            }
                                            catch
                                            {
                                                newValue = doubleValue;
                                            }
                                        }
                                    }
                                }
                                else if (parseException != null)
                                    throw parseException;
                                else // only a string
                                    newValue = this.editTextBox.Text;
                            }
                        }
                        else if (converterType != null)
                        {
                            if (converterType.IsEnum == true)
                            {
                                // Case is ignored when matching member names.
                                newValue = Enum.Parse(converterType, this.editTextBox.Text, true); // ignore case
                                // Enum.Parse also accepts numeric text such as "99"; a result with
                                // no named member is rejected as an invalid cast.
                                if (Enum.GetName(converterType, newValue) == null)
                                    throw new InvalidCastException();
                            }
                            else
                                // if this throws exception the catch will handle it & the cell editing will remain:
                                newValue = Convert.ChangeType(this.editTextBox.Text, converterType, formatProvider);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is kept, not thrown, so a drop-down match or SilentValidation can
                    // still let the edit go on.
                    exception = ex;
                }
            else
                newValue = value;

            // Process the drop-down list substitution:
            SortMode drawType = this.PickDrawType(cell.Style, rowStyle, colStyle);
            IiGDropDownControl dropDownControl = this.ResolveDropDownControl(this.editCell.rowIndex, this.editCell.colIndex,
                false, cell.Style, rowStyle, colStyle, false);
            bool isCellCustom = this.UsesDropDownControl(drawType, dropDownControl);

            // With keepEditFocus set, no item is looked up: the current image index is kept and a
            // null item is passed on.
            if (isCellCustom == true && this.keepEditFocus == false)
            {
                CellDrawFlags drawFlags = this.PickDrawTypeFlags(cell.Style, rowStyle, colStyle);
                try
                {
                    // Text lookup runs only for typed text with AutoSubstitution on and
                    // NoTextSubstitution off. Lookup by value is the fallback.
                    if (dropDownControl.AutoSubstitution == true && useValue == false && (drawFlags & CellDrawFlags.NoTextSubstitution) != CellDrawFlags.NoTextSubstitution)
                        newDropDownControlItem = dropDownControl.GetItemByText(this.editTextBox.Text);
                    else
                        newDropDownControlItem = null;

                    // If no item is found try to find the item by the value:
                    if (newDropDownControlItem == null)
                        newDropDownControlItem = dropDownControl.GetItemByValue(newValue, true);
                }
                catch
                {
                    // A lookup that throws counts as no match, not as an edit error.
                    newDropDownControlItem = null;
                }

                // A found item overrides the parsed value and clears any conversion error, so text
                // that failed to parse can still commit through the list. With no item, the image
                // index becomes -1.
                if (newDropDownControlItem != null)
                {
                    newImageIndex = dropDownControl.GetItemImageIndex(newDropDownControlItem);
                    newValue = dropDownControl.GetItemValue(newDropDownControlItem);
                    exception = null;
                }
                else
                    newImageIndex = -1;
            }
            else
            {
                newImageIndex = cell.ImageIndex;
                newDropDownControlItem = null;
            }
            // if the editing proceeds even after an exception:
            if (exception == null || this.silentValidation == true)
            {
                // This point is reached with no error, or with SilentValidation on. In the second
                // case the handler sees the error, and Result starts at Proceed.
                switch (this.RaiseBeforeCommitEdit(this.editCell.rowIndex, this.editCell.colIndex,
                    this.editTextBox.Text, ref newValue, ref newImageIndex, ref newDropDownControlItem, exception))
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
            // Without SilentValidation the message box is shown and the text stays for correction.
            // Returning true cancels Validating, so focus stays in the box.
            MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        /// <summary>
        /// Order: auto-complete first, then TextBoxKeyPress, then FilterChar. Each step can mark
        /// the key handled and stop the rest.
        /// </summary>
        private void HandleEditKeyPress(object sender, KeyPressEventArgs e)
        {
            this.ProcessAutoCompleteKeyPress(e);

            if (e.Handled == true)
                return;

            e.Handled = (this.RaiseTextBoxKeyPress(e.KeyChar) == false);
            if (e.Handled == false)
            {
                char newChar = e.KeyChar;
                // A handler that turns the character into '\0' drops it; otherwise its replacement
                // is typed.
                e.Handled = (this.RaiseTextBoxFilterChar(this.editCell.rowIndex, this.editCell.colIndex, ref newChar, true) == false);
                e.KeyChar = newChar;

                // (char)Keys.Escape is 27, the Escape character. These keys never reach the text,
                // because KeyDown acts on them.
                if (e.KeyChar == '\r' && this.editTextBox.Multiline == false || e.KeyChar == '\t' || e.KeyChar == (char)Keys.Escape)
                    e.Handled = true; // if multiline, the Enter is processed by the textbox
            }
        }

        /// <summary>
        /// Acts only on Return, F4, Escape and Tab. Any other key, and any key a handler took, is
        /// left to the text box.
        /// </summary>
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
                    // Enter commits by moving focus to the grid, which runs Validating and
                    // TryCommitEdit. A multiline box keeps a plain Enter as a line break.
                    if (this.editCell.IsEmpty == false)
                    {
                        // Shift+Enter still commits through the focus change, but keepEditFocus
                        // makes the commit skip drop-down item matching.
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
                    // The cell is copied before Focus, because the commit that Focus triggers
                    // empties editCell.
                    iGCellNavigator editedCell = this.editCell;
                    this.Focus();
                    // If validation kept focus in the box, no drop-down is shown.
                    if (this.Focused == true)
                    {
                        iGCellStyle cellStyle = this.GetCell(editedCell.rowIndex, editedCell.colIndex).Style;
                        iGCellStyle rowStyle = this.GetRowData(editedCell.rowIndex).Style;
                        iGCellStyle colStyle = this.GetColumnInfo(editedCell.colIndex).CellStyle;
                        this.ShowDropDownForCell('\0', Keys.F4, cellStyle, rowStyle, colStyle, true);
                    }
                    break;
                case Keys.Escape:
                    // Escape with any modifier is left to the text box.
                    if (e.Alt == true || e.Control == true || e.Shift == true)
                        return;
                    this.CancelCellEdit();
                    break;
                case Keys.Tab:
                    // With tabMovesFocus, Tab commits and moves the current cell; without it,
                    // focus moves to the parent's next control.
                    if (this.tabMovesFocus == true)
                    {
                        this.Focus();
                        if (this.Focused == true)
                        {
                            Keys modifiers = Control.ModifierKeys;
                            // If the current cell cannot move, the key is left unhandled.
                            if (this.MoveCurCellByKey(Keys.Tab, (modifiers & Keys.Shift) == Keys.Shift, (modifiers & Keys.Control) == Keys.Control, (modifiers & Keys.Alt) == Keys.Alt) == false)
                                return;
                        }
                    }
                    else if (this.Parent != null)
                        this.Parent.SelectNextControl(this, true, true, false, true);
                    break;
                default:
                    return;
            }

            // Reached only for keys acted on above.
            e.Handled = true;
        }

        /// <summary>
        /// Runs when focus leaves the box while CausesValidation is on; Enter, Tab and F4 commit
        /// through here.
        /// </summary>
        private void HandleEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // cancel if edit failed:
            e.Cancel = this.TryCommitEdit(null, false);
        }

        /// <summary>
        /// Enums are excluded even though their type code is an integer code; Boolean, Char and
        /// DateTime are not numeric here.
        /// </summary>
        internal bool IsNumericType(Type type)
        {
            if (type.IsEnum == false)
            {
                switch (Type.GetTypeCode(type))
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

        /// <summary>
        /// Handlers get key-up only when auto-complete did not handle it.
        /// </summary>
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
            // The list is updated before TextBoxTextChanged, so handlers see it already refreshed.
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
            // Created once; auto-close is off, so the grid itself decides when the list hides.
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
            // Returns false when there is no manager, or when there is neither an open edit nor a
            // dropDownList.
            if ((this.editCell.IsEmpty == true || this.editState != Direction.Editing) && this.dropDownList == null || this.dropDownManager == null)
                return false;
            return this.dropDownManager.IsShown();
        }

        /// <summary>
        /// Only a drop-down control that also implements IiGAutoCompleteControl is used; any other
        /// leaves auto-complete off.
        /// </summary>
        private void CreateAutoComplete(int rowIndex, int colIndex, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            this.autoCompleteControl = this.ResolveDropDownControl(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, true) as IiGAutoCompleteControl;

            if (this.autoCompleteControl == null)
                return;

            bool isAlternate = this.IsRowAlternateShaded(rowIndex);
            Font cellFont = this.ResolveCellFont(rowIndex, colIndex, false, cellStyle, rowStyle, colStyle, iGControlState.Normal, isAlternate, !isAlternate, false, false);

            // Subscribed here and removed in ReleaseAutoComplete.
            this.autoCompleteControl.ValueSelected += new iGAutoCompleteControlValueSelectedEventHandler(this.HandleAutoCompleteValueSelected);
            this.autoCompleteDropDown = this.autoCompleteControl.GetDropDownControl(this, cellFont, typeof(IiGAutoCompleteControl));
        }

        /// <summary>
        /// Does nothing before editCell is set or when there is no auto-complete control.
        /// </summary>
        private void UpdateAutoComplete(string text)
        {
            if (this.autoCompleteControl == null || this.autoCompleteDropDown == null || this.editCell.IsEmpty == true)
                return;

            this.EnsureDropDown();

            // True shows the list, or moves it if it is already open; false hides it.
            bool autoCompleteControlTakesText = this.autoCompleteControl.OnCellTextChange(text);
            if (autoCompleteControlTakesText == true)
            {
                if (this.dropDownManager.IsShown() == true)
                    this.dropDownManager.UpdateBounds(this, this.GetCellDropDownBounds(this.editCell.rowIndex, this.editCell.colIndex));
                else
                    this.dropDownManager.Show(this, this.GetCellDropDownBounds(this.editCell.rowIndex, this.editCell.colIndex), this.autoCompleteControl, this.autoCompleteDropDown, false, false);
            }
            else
                this.dropDownManager.Hide(true);

            this.InvalidateCell(this.editCell.rowIndex, this.editCell.colIndex);
        }

        /// <summary>
        /// Works when nothing is open, since each step checks for null. The removal uses a new
        /// delegate, which matches because delegates compare by target and method.
        /// </summary>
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
        private void ProcessAutoCompleteKeyDown(KeyEventArgs e)
        {
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyDown(e);
        }
        private void ProcessAutoCompleteKeyPress(KeyPressEventArgs e)
        {
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyPress(e);
        }
        /// <summary>
        /// Unlike key down and key press, key up creates the manager first; the shown check still
        /// fails until the list opens.
        /// </summary>
        private void ProcessAutoCompleteKeyUp(KeyEventArgs e)
        {
            this.EnsureDropDown();
            if (this.autoCompleteControl != null && this.dropDownManager != null && this.dropDownManager.IsShown() == true)
                this.autoCompleteControl.ProcessKeyUp(e);
        }

        // Raised by the auto-complete drop down control:
        private void HandleAutoCompleteValueSelected(object sender, iGAutoCompleteControlValueSelectedEventArgs e)
        {
            // The chosen value skips text parsing; drop-down matching by value still runs.
            this.TryCommitEdit(e.Value, true);
        }

        // Calls the "RequestEdit" event.
        private bool RaiseRequestEdit(int rowIndex, int colIndex, char keyChar, ref string text, bool singleClick)
        {
            // Public events get colIndex - 1, so internal column 3 is reported as 2.
            iGRequestEditEventArgs e = new iGRequestEditEventArgs(rowIndex, colIndex - 1, keyChar, text, singleClick);
            this.OnRequestEdit(e);
            text = e.Text;
            return e.DoDefault;
        }
        // Calls the "QuitCustomEdit" event.
        private void RaiseQuitCustomEdit()
        {
            this.OnQuitCustomEdit(EventArgs.Empty);
        }
        // Calls the "BeforeCommitEdit" event.
        private iGEditResult RaiseBeforeCommitEdit(int rowIndex, int colIndex, string text, ref object newValue, ref int newImageIndex, ref object newDropDownControlItem, Exception exception)
        {
            // The handler's replacements are copied back into the caller's ref arguments.
            iGBeforeCommitEditEventArgs e = new iGBeforeCommitEditEventArgs(rowIndex, colIndex - 1, text, newValue, newImageIndex, newDropDownControlItem, exception);
            this.OnBeforeCommitEdit(e);
            newValue = e.NewValue;
            newImageIndex = e.NewImageIndex;
            newDropDownControlItem = e.NewDropDownControlItem;
            return e.Result;
        }
        // Calls the "AfterCommitEdit" event.
        private void RaiseAfterCommitEdit(int rowIndex, int colIndex)
        {
            this.OnAfterCommitEdit(new iGAfterCommitEditEventArgs(rowIndex, colIndex - 1));
        }
        // Calls the "CancelEdit" event
        private void RaiseCancelEdit(int rowIndex, int colIndex)
        {
            this.OnCancelEdit(new iGCancelEditEventArgs(rowIndex, colIndex - 1));
        }
        // #### KeyDown ####
        private bool RaiseTextBoxKeyDown(Keys keyData)
        {
            // Without an open edit this returns false, which the key handler treats as handled.
            if (this.editCell.IsEmpty == false)
            {
                iGTextBoxKeyDownEventArgs e = new iGTextBoxKeyDownEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, keyData);
                this.OnTextBoxKeyDown(e);
                return e.DoDefault;
            }
            return false;
        }
        // #### KeyPress ####
        private bool RaiseTextBoxKeyPress(char keyChar)
        {
            if (this.editCell.IsEmpty == false)
            {
                iGTextBoxKeyPressEventArgs e = new iGTextBoxKeyPressEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, keyChar);
                this.OnTextBoxKeyPress(e);
                return e.DoDefault;
            }
            return false;
        }
        // #### KeyUp ####
        private void RaiseTextBoxKeyUp(Keys keyData)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxKeyUp(new iGTextBoxKeyUpEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1, keyData));
        }
        // #### TextChanged ####
        private void RaiseTextBoxTextChanged(EventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxTextChanged(new iGTextBoxTextChangedEventArgs(this.editCell.rowIndex, this.editCell.colIndex - 1));
        }
        // #### FilterChar ####
        private bool RaiseTextBoxFilterChar(int rowIndex, int colIndex, ref char keyChar, bool fromTextBox)
        {
            // From the text box, filtering needs an open edit, and false drops the key. Characters
            // that ShouldFilterChar rejects pass through unchanged.
            if (fromTextBox == false || this.CanAccessEditTextBox() == true)
            {
                if (this.ShouldFilterChar(keyChar) == true)
                {
                    iGTextBoxFilterCharEventArgs e = new iGTextBoxFilterCharEventArgs(rowIndex, colIndex - 1, keyChar);
                    this.OnTextBoxFilterChar(e);
                    keyChar = e.Char;
                    return e.Char != '\0';
                }
                return true;
            }
            return false;
        }
        // control - the current drop down control; returns either it or another one meant to substitute it:
        private IiGDropDownControl RaiseRequestDropDownControl(int rowIndex, int colIndex, IiGDropDownControl control)
        {
            iGRequestDropDownControlEventArgs e = new iGRequestDropDownControlEventArgs(rowIndex, colIndex - 1, control);
            this.OnRequestDropDownControl(e);
            return e.Control;
        }
        // control - the current auto-complete control; returns either it or another one meant to substitute it:
        private IiGAutoCompleteControl RaiseRequestAutoCompleteControl(int rowIndex, int colIndex, IiGAutoCompleteControl control)
        {
            iGRequestAutoCompleteControlEventArgs e = new iGRequestAutoCompleteControlEventArgs(rowIndex, colIndex - 1, control);
            this.OnRequestAutoCompleteControl(e);
            return e.Control;
        }
        // #### embedded text box mouse events ####
        private void RaiseTextBoxMouseHover(EventArgs e)
        {
            // Text box mouse events reach handlers only while an edit is open.
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseHover(e);
        }
        private void RaiseTextBoxMouseLeave(EventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseLeave(e);
        }
        private void RaiseTextBoxMouseEnter(EventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseEnter(e);
        }
        private void RaiseTextBoxMouseDoubleClick(MouseEventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseDoubleClick(e);
        }
        private void RaiseTextBoxMouseClick(MouseEventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseClick(e);
        }
        private void RaiseTextBoxMouseMove(MouseEventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseMove(e);
        }
        private void RaiseTextBoxMouseUp(MouseEventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseUp(e);
        }
        private void RaiseTextBoxMouseDown(MouseEventArgs e)
        {
            if (this.editCell.IsEmpty == false)
                this.OnTextBoxMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="RequestEdit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="iGRequestEditEventArgs"/> containing the event data.</param>
        protected virtual void OnRequestEdit(iGRequestEditEventArgs e)
        {
            // Each On* method is virtual: an override can act before or after calling base, and
            // skipping base suppresses the event.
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
