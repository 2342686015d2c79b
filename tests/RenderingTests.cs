/*
 * Draws small grids with DrawToBitmap and checks pixels at positions worked out from the public
 * row and column geometry. Each test first changes one drawing input and then looks for the
 * expected colour or dark pixels in the rectangle it affects. These inputs are a style colour,
 * header text, grouping, a check box, a dynamic-formatting colour, tree lines or the scroll
 * position. Count is used with the predicates Dark and Same. CustomDrawEventsGetRowColumnAndBounds
 * instead records the custom-draw event arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class RenderingTests
	{
		// A 320 x 200 grid with columns 80 wide and count rows; cell (r, c) holds "r,c".
		static iGrid Grid(int count, params string[] headers)
		{
			var grid = new iGrid();
			grid.Size = new Size(320, 200);
			foreach (string text in headers)
				grid.Cols.Add(text).Width = 80;
			grid.Rows.AddRange(count);
			for (int r = 0; r < count; r++)
				for (int c = 0; c < headers.Length; c++)
					grid.Cells[r, c].Value = r + "," + c;
			// The control is created before any test reads row positions or draws it.
			grid.CreateControl();
			return grid;
		}

		static Bitmap Render(iGrid grid)
		{
			var bitmap = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bitmap, new Rectangle(0, 0, grid.Width, grid.Height));
			return bitmap;
		}

		// The bounds of cell (r, c) from what a caller sees: the row's top and row header, the column widths.
		static Rectangle CellBounds(iGrid grid, int r, int c)
		{
			int x = grid.Rows[r].HdrBounds.Right;
			for (int i = 0; i < c; i++)
				x += grid.Cols[i].Width;
			return new Rectangle(x, grid.Rows[r].Y, grid.Cols[c].Width, grid.Rows[r].Height);
		}

		static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
		{
			int n = 0;
			// The scan includes Left and Top and excludes Right and Bottom, as Rectangle does.
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (match(bitmap.GetPixel(x, y)))
						n++;
			return n;
		}

		static bool Dark(Color c)
		{
			// Black text at 0,0,0 counts as dark. Pure red gives 255 and mid-grey 100,100,100
			// gives 300, so neither counts.
			return c.R + c.G + c.B < 200;
		}

		static bool Same(Color a, Color b)
		{
			return a.ToArgb() == b.ToArgb();
		}

		[Fact]
		public void StyleBackColorFillsTheCell()
		{
			var grid = Grid(5, "A", "B");
			grid.Cells[2, 1].Style = new iGCellStyle { BackColor = Color.Lime };
			Rectangle cell = CellBounds(grid, 2, 1);
			using (Bitmap bitmap = Render(grid))
			{
				// Points a pixel or three inside the cell's edges are sampled, which keeps clear
				// of the grid lines on the right and bottom.
				Assert.True(Same(Color.Lime, bitmap.GetPixel(cell.X + 1, cell.Bottom - 3)));
				Assert.True(Same(Color.Lime, bitmap.GetPixel(cell.Right - 3, cell.Y + 1)));
				// Points 3 pixels to the left of and below the cell must not pick up its colour.
				Assert.False(Same(Color.Lime, bitmap.GetPixel(cell.X - 3, cell.Y + 1)));
				Assert.False(Same(Color.Lime, bitmap.GetPixel(cell.X + 1, cell.Bottom + 3)));
			}
		}

		[Fact]
		public void HeaderTextIsDrawn()
		{
			var grid = Grid(1, "Header", "");
			int top = grid.Rows[0].Y;
			// The strip keeps 3 pixels away from the header's edges and stops above the first row.
			Rectangle named = new Rectangle(grid.Rows[0].HdrBounds.Right + 3, 3, 60, top - 6);
			// The second strip is shifted one column width of 80 into the header with empty text.
			Rectangle empty = new Rectangle(named.X + 80, 3, 60, top - 6);
			using (Bitmap bitmap = Render(grid))
			{
				Assert.True(Count(bitmap, named, Dark) > 10);
				Assert.Equal(0, Count(bitmap, empty, Dark));
			}
		}

		[Fact]
		public void GroupBandShowsItsColumnsHeaderAfterAnInsert()
		{
			// Grouped by X, the band of a grid where X was inserted first looks like the band of
			// a grid where X was added first.
			var inserted = Grid(1, "A", "B");
			inserted.Cols.Insert(0, "X");
			var added = Grid(1, "X", "A", "B");
			foreach (iGrid grid in new[] { inserted, added })
			{
				grid.GroupBoxVisible = true;
				grid.startSorting();
				grid.sortObject.InsertGroupColumns(0, grid.GetColumnOrder(1), 1);
				grid.finishSorting(true);
			}
			// The compared area is two columns wide and as tall as the group box.
			Rectangle box = new Rectangle(0, 0, 160, added.GetGroupBoxHeight());
			using (Bitmap expected = Render(added))
			using (Bitmap bitmap = Render(inserted))
			{
				Assert.True(Count(expected, box, Dark) > 10);
				for (int x = box.Left; x < box.Right; x++)
					for (int y = box.Top; y < box.Bottom; y++)
						Assert.Equal(expected.GetPixel(x, y), bitmap.GetPixel(x, y));
			}
		}

		[Fact]
		public void CheckedCheckBoxDiffersFromUnchecked()
		{
			var grid = Grid(2, "Check");
			grid.Cols[0].CellStyle = new iGCellStyle { Type = iGCellType.CheckBox, ImageAlign = iGContentAlignment.MiddleCenter };
			grid.Cells[0, 0].Value = true;
			grid.Cells[1, 0].Value = false;
			var images = new List<Bitmap>();
			for (int r = 0; r < 2; r++)
			{
				var bitmap = new Bitmap(40, 20);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					// The cell is drawn directly into a 40 x 20 bitmap, which separates the check
					// box image from the rest of the grid.
					grid.DrawCellContents(g, r, 0, 0, 0, 40, 20, true, 0, 40, 20, false, true, false, false, false, iGTreeBranchState.None, false, false, false);
				}
				images.Add(bitmap);
			}
			Rectangle box = new Rectangle(0, 0, 40, 20);
			int checkedDark = Count(images[0], box, Dark);
			int uncheckedDark = Count(images[1], box, Dark);
			// A tick adds dark pixels, so the checked box must have more than 10 more dark pixels
			// than the unchecked one.
			Assert.True(checkedDark > uncheckedDark + 10, checkedDark + " vs " + uncheckedDark);
			images.ForEach(b => b.Dispose());
		}

		[Fact]
		public void CustomDrawEventsGetRowColumnAndBounds()
		{
			var grid = Grid(3, "A", "B");
			grid.Cols[1].CellStyle = new iGCellStyle { CustomDrawFlags = iGCustomDrawFlags.Background };
			grid.Cols[1].ColHdrStyle = new iGColHdrStyle { CustomDrawFlags = iGCustomDrawFlags.Foreground };
			var cells = new List<iGCustomDrawCellEventArgs>();
			var headers = new List<iGCustomDrawColHdrEventArgs>();
			grid.CustomDrawCellBackground += (s, e) => cells.Add(e);
			grid.CustomDrawColHdrForeground += (s, e) => headers.Add(e);
			Render(grid).Dispose();
			Assert.Equal(new[] { 0, 1, 2 }, cells.ConvertAll(e => e.RowIndex).ToArray());
			Assert.All(cells, e => Assert.Equal(1, e.ColIndex));
			Rectangle cell = CellBounds(grid, 1, 1);
			// The background is the cell less its 1-pixel grid lines on the right and at the bottom.
			Assert.Equal(new Rectangle(cell.X, cell.Y, cell.Width - 1, cell.Height - 1), cells[1].Bounds);
			Assert.Single(headers);
			Assert.Equal(0, headers[0].RowIndex);
			Assert.Equal(1, headers[0].ColIndex);
			// The header foreground must lie within the column's horizontal span and above the
			// first row.
			Assert.True(headers[0].Bounds.Left >= cell.Left && headers[0].Bounds.Right <= cell.Right && headers[0].Bounds.Bottom <= grid.Rows[0].Y);
		}

		[Fact]
		public void DynamicFormattingColorIsUsed()
		{
			var grid = Grid(4, "A", "B");
			grid.CellDynamicFormatting += (s, e) =>
			{
				if (e.RowIndex == 1 && e.ColIndex == 0)
					e.BackColor = Color.Red;
			};
			using (Bitmap bitmap = Render(grid))
			{
				Rectangle cell = CellBounds(grid, 1, 0);
				Assert.True(Same(Color.Red, bitmap.GetPixel(cell.X + 2, cell.Bottom - 3)));
				// The handler colours only row 1 of column 0, so the cell below must contain no
				// red.
				Assert.Equal(0, Count(bitmap, CellBounds(grid, 2, 0), c => Same(c, Color.Red)));
			}
		}

		[Fact]
		public void TreeLinesAndLevelIndentAreDrawn()
		{
			var grid = Grid(2, "Tree");
			grid.TreeLines.Color = Color.Red;
			grid.Cells[0, 0].Value = "Item";
			grid.Cells[1, 0].Value = "Item";
			grid.Rows[1].Level = 1;
			grid.Rows[0].TreeButton = iGTreeButtonState.Hidden;
			grid.Rows[1].TreeButton = iGTreeButtonState.Hidden;
			using (Bitmap bitmap = Render(grid))
			{
				Rectangle parent = CellBounds(grid, 0, 0);
				Rectangle child = CellBounds(grid, 1, 0);
				// The tree lines are red, which Dark does not count, so they do not shift the text
				// positions measured below.
				Assert.True(Count(bitmap, parent, c => Same(c, Color.Red)) > 0);
				Assert.True(Count(bitmap, child, c => Same(c, Color.Red)) > 0);
				// The child's text starts one level indent further right than its parent's.
				Assert.Equal(FirstDarkX(bitmap, parent) + grid.LevelIndent, FirstDarkX(bitmap, child));
			}
		}

		static int FirstDarkX(Bitmap bitmap, Rectangle area)
		{
			// Columns are scanned left to right, and the first x holding any dark pixel is
			// returned.
			for (int x = area.Left; x < area.Right; x++)
				if (Count(bitmap, new Rectangle(x, area.Top, 1, area.Height), Dark) > 0)
					return x;
			return -1;
		}

		[Fact]
		public void ScrollingMovesTheTopRow()
		{
			var grid = Grid(100, "A", "B", "C", "D", "E");
			grid.Rows[50].CellStyle = new iGCellStyle { BackColor = Color.Blue };
			int top = grid.Rows[0].Y;
			using (Bitmap bitmap = Render(grid))
			{
				// Row 50 lies far below the 200-pixel-high view at first, so its blue must not
				// appear.
				Assert.Equal(0, Count(bitmap, new Rectangle(30, top, 60, 100), c => Same(c, Color.Blue)));
				// The row header of the last row, shown in part, stops above the horizontal scroll bar.
				Rectangle header = grid.Rows[0].HdrBounds;
				int barHeight = SystemInformation.HorizontalScrollBarHeight;
				Assert.Equal(0, Count(bitmap, new Rectangle(header.X, grid.Height - 2 - barHeight, header.Width, barHeight), c => !Same(c, grid.BackColor)));
			}
			grid.Rows[55].EnsureVisible();
			Assert.True(grid.Rows[0].Y < top);
			// After EnsureVisible, row 55's bottom must lie within the grid height less 2 pixels.
			Assert.True(grid.Rows[55].Y + grid.Rows[55].Height <= grid.Height - 2);
			// Row 50 must still be on screen, at or below the first row's original top.
			Assert.True(grid.Rows[50].Y >= top);
			using (Bitmap bitmap = Render(grid))
			{
				Rectangle cell = CellBounds(grid, 50, 0);
				Assert.True(Same(Color.Blue, bitmap.GetPixel(cell.X + 2, cell.Y + 2)));
			}
		}
	}
}
