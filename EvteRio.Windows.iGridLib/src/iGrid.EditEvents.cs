using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		/// <summary>
		/// Occurs when a custom cell editor should close.
		/// </summary>
		[Description("Occurs when a custom cell editor should close."), Category("Editing")]
		public event EventHandler QuitCustomEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.quitCustomEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.quitCustomEditHandler -= value;
			}
		}

		/// <summary>
		/// Occurs before the edited value is stored in the cell; the handler may change the value or keep or cancel the edit.
		/// </summary>
		[Description("Occurs before the edited value is stored in the cell; the handler may change the value or keep or cancel the edit."), Category("Editing")]
		public event iGBeforeCommitEditEventHandler BeforeCommitEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.beforeCommitEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.beforeCommitEditHandler -= value;
			}
		}

		/// <summary>
		/// Occurs after the edited value is stored in the cell.
		/// </summary>
		[Description("Occurs after the edited value is stored in the cell."), Category("Editing")]
		public event iGAfterCommitEditEventHandler AfterCommitEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.afterCommitEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.afterCommitEditHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when cell editing is cancelled.
		/// </summary>
		[Description("Occurs when cell editing is cancelled."), Category("Editing")]
		public event iGCancelEditEventHandler CancelEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.cancelEditHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.cancelEditHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a key is pressed in the embedded text box.
		/// </summary>
		[Description("Occurs when a key is pressed in the embedded text box."), Category("Editing")]
		public event iGTextBoxKeyDownEventHandler TextBoxKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxKeyDownHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxKeyDownHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a character is typed in the embedded text box.
		/// </summary>
		[Description("Occurs when a character is typed in the embedded text box."), Category("Editing")]
		public event iGTextBoxKeyPressEventHandler TextBoxKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxKeyPressHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxKeyPressHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a key is released in the embedded text box.
		/// </summary>
		[Description("Occurs when a key is released in the embedded text box."), Category("Editing")]
		public event iGTextBoxKeyUpEventHandler TextBoxKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxKeyUpHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxKeyUpHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the text of the embedded text box changes.
		/// </summary>
		[Description("Occurs when the text of the embedded text box changes."), Category("Editing")]
		public event iGTextBoxTextChangedEventHandler TextBoxTextChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxTextChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxTextChangedHandler -= value;
			}
		}

		/// <summary>
		/// Occurs for each typed character; the handler may replace or reject it.
		/// </summary>
		[Description("Occurs for each typed character; the handler may replace or reject it."), Category("Editing")]
		public event iGTextBoxFilterCharEventHandler TextBoxFilterChar
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxFilterCharHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxFilterCharHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a cell's drop-down control is needed; the handler may supply another one.
		/// </summary>
		[Description("Occurs when a cell's drop-down control is needed; the handler may supply another one."), Category("Editing")]
		public event iGRequestDropDownControlEventHandler RequestDropDownControl
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.requestDropDownControlHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.requestDropDownControlHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a cell's auto-complete control is needed; the handler may supply another one.
		/// </summary>
		[Description("Occurs when a cell's auto-complete control is needed; the handler may supply another one."), Category("Editing")]
		public event iGRequestAutoCompleteControlEventHandler RequestAutoCompleteControl
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.requestAutoCompleteControlHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.requestAutoCompleteControlHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer rests on the embedded text box.
		/// </summary>
		[Description("Occurs when the mouse pointer rests on the embedded text box."), Category("Editing")]
		public event EventHandler TextBoxMouseHover
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseHoverHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseHoverHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer leaves the embedded text box.
		/// </summary>
		[Description("Occurs when the mouse pointer leaves the embedded text box."), Category("Editing")]
		public event EventHandler TextBoxMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseLeaveHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseLeaveHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer enters the embedded text box.
		/// </summary>
		[Description("Occurs when the mouse pointer enters the embedded text box."), Category("Editing")]
		public event EventHandler TextBoxMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseEnterHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseEnterHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the embedded text box is double-clicked.
		/// </summary>
		[Description("Occurs when the embedded text box is double-clicked."), Category("Editing")]
		public event MouseEventHandler TextBoxMouseDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseDoubleClickHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the embedded text box is clicked.
		/// </summary>
		[Description("Occurs when the embedded text box is clicked."), Category("Editing")]
		public event MouseEventHandler TextBoxMouseClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseClickHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer moves over the embedded text box.
		/// </summary>
		[Description("Occurs when the mouse pointer moves over the embedded text box."), Category("Editing")]
		public event MouseEventHandler TextBoxMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseMoveHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseMoveHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a mouse button is released over the embedded text box.
		/// </summary>
		[Description("Occurs when a mouse button is released over the embedded text box."), Category("Editing")]
		public event MouseEventHandler TextBoxMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseUpHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseUpHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a mouse button is pressed over the embedded text box.
		/// </summary>
		[Description("Occurs when a mouse button is pressed over the embedded text box."), Category("Editing")]
		public event MouseEventHandler TextBoxMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.textBoxMouseDownHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.textBoxMouseDownHandler -= value;
			}
		}
	}
}
