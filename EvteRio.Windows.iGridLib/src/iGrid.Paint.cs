using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal iGCellDynamicTextEventHandler cellDynamicTextHandler;

		/// <summary>
		/// Paints the column header (with the group box and the row header corner), the rows with
		/// their row headers, the corner between the two scroll bars, and last the border.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			Rectangle inner = GetInnerRect(rightToLeft);
			int headerHeight = colHdrVisible ? GetColHdrHeight() : 0;
			DrawHeaderRegion(g, inner.X, inner.Y, inner.Width, headerHeight, e.ClipRectangle, rightToLeft);
			PaintRows(g, inner.X, inner.Y + headerHeight, inner.Width, inner.Height - headerHeight, e.ClipRectangle, rightToLeft);
			if (hScrollBarShown && vScrollBarShown)
			{
				int border = GetBorderWidth();
				int barWidth = SystemInformation.VerticalScrollBarWidth;
				int barHeight = SystemInformation.HorizontalScrollBarHeight;
				using (Brush brush = new SolidBrush(SystemColors.Control))
					g.FillRectangle(brush, rightToLeft ? border : Width - border - barWidth, Height - border - barHeight, barWidth, barHeight);
			}
			drawAtTheEndAllPhases(g);
			base.OnPaint(e);
		}

		/// <summary>
		/// With DrawCustomBackground the CustomDrawBackground event paints the background instead
		/// of the back colour.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (drawCustomBackgroundEnabled)
				DrawCustomBackground2(e.Graphics, e.ClipRectangle);
			else
				base.OnPaintBackground(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (isVisualReady)
				RecalculateLayout();
		}

		/// <summary>The wheel scrolls the rows by the system's number of lines, a row height each.</summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!vScrollBarShown)
				return;
			int lines = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			SetVerticalPosition(VerticalScrollBar.GetScrollPosition() - lines * VerticalScrollBar.SmallChange);
			Invalidate();
		}

		/// <summary>The rows follow the vertical scroll bar; isScrolling holds while its thumb is dragged.</summary>
		private void OnVerticalScroll(object sender, ScrollEventArgs e)
		{
			isScrolling = e.Type == ScrollEventType.ThumbTrack;
			SetVerticalPosition(VerticalScrollBar.GetScrollPosition());
			Invalidate();
		}

		/// <summary>Painting reads the horizontal position from the scroll bar itself.</summary>
		private void OnHorizontalScroll(object sender, ScrollEventArgs e)
		{
			isScrolling = e.Type == ScrollEventType.ThumbTrack;
			Invalidate();
		}

		/// <summary>
		/// Raises the <see cref="CellDynamicText"/> event.
		/// </summary>
		protected virtual void OnCellDynamicText(iGCellDynamicTextEventArgs e)
		{
			if (cellDynamicTextHandler != null)
				cellDynamicTextHandler(this, e);
		}

		/// <summary>
		/// Occurs when the foreground of a custom draw column header is redrawn.
		/// </summary>
		[
		Category("Column Header Appearance"),
		Description("Occurs when the foreground of a custom draw column header is redrawn.")
		]
		public event iGCustomDrawColHdrEventHandler CustomDrawColHdrForeground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				customDrawColHdrForegroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				customDrawColHdrForegroundHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the background of a custom draw column header is redrawn.
		/// </summary>
		[
		Category("Column Header Appearance"),
		Description("Occurs when the background of a custom draw column header is redrawn.")
		]
		public event iGCustomDrawColHdrEventHandler CustomDrawColHdrBackground
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				customDrawColHdrBackgroundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				customDrawColHdrBackgroundHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the grid determines the text and the image index of a cell while drawing. Allows you to change them dynamically.
		/// </summary>
		[
		Description("Occurs when the grid determines the text and the image index of a cell while drawing. Allows you to change them dynamically."),
		Category("Cell Appearance")
		]
		public event iGCellDynamicTextEventHandler CellDynamicText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cellDynamicTextHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cellDynamicTextHandler -= value;
			}
		}
	}
}
