using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Shows the grid's drop-downs (a cell's drop-down list, the auto-complete list of the text
	/// box) in one DropDownForm under a cell. While a drop-down that takes activation is shown, a
	/// ControlHandleWatcher on the host form, switched through a FlagForwarder, keeps the form's
	/// caption drawn active.
	/// </summary>
	internal class DropDownHandler
	{
		private readonly iGrid grid;
		private DropDownForm form;
		private ControlHandleWatcher watcher;
		private FlagForwarder captionActive;
		private bool stayOpen;
		private int contentHeight;

		internal DropDownHandler(iGrid grid)
		{
			this.grid = grid;
		}

		internal bool IsShown()
		{
			return form != null && form.Visible;
		}

		/// <summary>One setting under two names: a drop-down that closes on deactivation does not stay open.</summary>
		internal void SetAutoClose(bool autoClose)
		{
			SetStayOpen(!autoClose);
		}

		/// <summary>Whether the drop-down stays open when it loses activation.</summary>
		internal void SetStayOpen(bool stayOpen)
		{
			this.stayOpen = stayOpen;
			if (form != null)
				form.SuppressDeactivate = stayOpen;
		}

		/// <summary>
		/// Hosts content (the Control of the drop-down control) and shows it under cellBounds, which
		/// are client coordinates of owner. activate: the drop-down takes activation and the
		/// focus (a list); otherwise the focus stays where it is (auto-complete). sizable: the form
		/// gets a sizing frame.
		/// </summary>
		internal void Show(Control owner, Rectangle cellBounds, IiGDropDownControl control, Control content, bool activate, bool sizable)
		{
			if (form == null)
			{
				form = new DropDownForm();
				form.SuppressDeactivate = stayOpen;
				form.VisibleChanged += new EventHandler(HandleFormVisibleChanged);
			}
			Form hostForm = owner.FindForm();
			form.OwnerControl = owner;
			form.OwnerForm = hostForm;
			form.RedrawTarget = owner;
			form.ActivateOnShow = activate;
			form.Sizable = sizable;
			if (content.Parent != form)
			{
				contentHeight = content.Height;
				form.Controls.Clear();
				content.Dock = DockStyle.Fill;
				form.Controls.Add(content);
			}
			PlaceForm(owner, cellBounds);
			if (activate && hostForm != null)
			{
				if (watcher == null)
				{
					watcher = new ControlHandleWatcher(hostForm);
					watcher.HandleDestroyedCallback += new HandleDestroyedEventHandler(HandleHostFormHandleDestroyed);
					captionActive = new FlagForwarder(watcher);
				}
				captionActive.NcActivateOverride = true;
			}
			form.ShowDropDown();
			if (activate)
				content.Focus();
		}

		/// <summary>Moves a shown drop-down under cellBounds (client coordinates of owner).</summary>
		internal void UpdateBounds(Control owner, Rectangle cellBounds)
		{
			if (IsShown())
				PlaceForm(owner, cellBounds);
		}

		/// <summary>
		/// Hides the drop-down; activateOwner: a drop-down that had taken activation gives it back
		/// to the host form.
		/// </summary>
		internal void Hide(bool activateOwner)
		{
			if (!IsShown())
				return;
			form.HideDropDown();
			if (activateOwner && form.ActivateOnShow && form.OwnerForm != null)
				form.OwnerForm.Activate();
		}

		// The form is as wide as the cell and as high as its content, plus the border on each side:
		private void PlaceForm(Control owner, Rectangle cellBounds)
		{
			Rectangle cell = owner.RectangleToScreen(cellBounds);
			Size border = form.BorderSize;
			Size minimum = form.MinimumDragSize;
			int width = Math.Max(cell.Width, minimum.Width);
			int height = Math.Max(contentHeight + 2 * border.Height, minimum.Height);
			form.Bounds = new Rectangle(cell.Left, cell.Bottom, width, height);
		}

		// Hiding also happens inside the form (deactivation), so the caption override is switched
		// off here; it must be off before the form asks the host form to draw inactive.
		private void HandleFormVisibleChanged(object sender, EventArgs e)
		{
			if (form.Visible)
				return;
			if (captionActive != null)
				captionActive.NcActivateOverride = false;
			grid.HandleDropDownHidden();
		}

		// The watcher never attaches to a new handle, so it is dropped; the next activating
		// drop-down makes a new one.
		private void HandleHostFormHandleDestroyed(object sender, HandleDestroyedEventArgs e)
		{
			watcher.HandleDestroyedCallback -= new HandleDestroyedEventHandler(HandleHostFormHandleDestroyed);
			watcher = null;
			captionActive = null;
			if (IsShown())
				form.HideDropDown();
		}
	}
}
