using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// One of the grid's scroll bars: a real HScrollBar or VScrollBar (ScrollBar) that the grid
	/// adds to its Controls, places through Bounds and Visible and sizes through the range
	/// properties. Scroll is raised when the user scrolls, after the position has moved.
	/// </summary>
	internal class GridScrollBar
	{
		private readonly ScrollBar bar;
		private bool locked;

		/// <summary>
		/// Creates a vertical or a horizontal scroll bar, hidden until the grid shows it.
		/// </summary>
		internal GridScrollBar(bool vertical)
		{
			if (vertical)
				bar = new VScrollBar();
			else
				bar = new HScrollBar();
			bar.Visible = false;
			bar.Scroll += new ScrollEventHandler(OnBarScroll);
		}

		/// <summary>Raised when the user scrolls; GetScrollPosition already gives e.NewValue.</summary>
		internal event ScrollEventHandler Scroll;

		/// <summary>The control to add to the grid's Controls.</summary>
		internal ScrollBar ScrollBar
		{
			get { return bar; }
		}

		internal int Minimum
		{
			get { return bar.Minimum; }
			set { bar.Minimum = value; }
		}

		/// <summary>
		/// As with any WinForms scroll bar, the user can reach Maximum - LargeChange + 1 at most.
		/// </summary>
		internal int Maximum
		{
			get { return bar.Maximum; }
			set { bar.Maximum = value; }
		}

		internal int SmallChange
		{
			get { return bar.SmallChange; }
			set { bar.SmallChange = value; }
		}

		internal int LargeChange
		{
			get { return bar.LargeChange; }
			set { bar.LargeChange = value; }
		}

		/// <summary>Setting the value does not raise Scroll.</summary>
		internal int Value
		{
			get { return bar.Value; }
			set { bar.Value = value; }
		}

		internal bool Visible
		{
			get { return bar.Visible; }
			set { bar.Visible = value; }
		}

		internal Rectangle Bounds
		{
			get { return bar.Bounds; }
			set { bar.Bounds = value; }
		}

		/// <summary>The current position.</summary>
		internal int GetScrollPosition()
		{
			return bar.Value;
		}

		/// <summary>
		/// While locked the scroll bar is disabled, so the user cannot scroll; the grid still can
		/// through Value.
		/// </summary>
		internal void SetLocked(bool value)
		{
			locked = value;
			bar.Enabled = !value;
		}

		private void OnBarScroll(object sender, ScrollEventArgs e)
		{
			if (locked)
				return;
			// WinForms moves Value only after the Scroll event, so it is moved here for the
			// handlers to read the new position.
			if (bar.Value != e.NewValue)
				bar.Value = e.NewValue;
			if (Scroll != null)
				Scroll(this, e);
		}
	}
}
