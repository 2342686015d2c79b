/*
 * Tests mouse and keyboard handling by feeding synthetic events into a grid subclass's protected
 * handlers, at points computed from the grid's own row and column geometry. Header clicks, divider
 * drags and header drags are checked through the events they raise and the order they raise them
 * in. Clicks and keys are checked through the current cell, the selection, tree expansion and
 * check box values that result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class InputTests
	{
		// Sends mouse and key events as the system does.
		class TestGrid : iGrid
		{
			/// <summary>
			/// Move sends a move with no button, as hovering does, and Drag sends one with the left
			/// button held; Down moves to the point first, as a real pointer arrives there before
			/// pressing.
			/// </summary>
			public new void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
			public void Drag(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
			public void Down(int x, int y) { Move(x, y); OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			public new void Click(int x, int y) { Down(x, y); Up(x, y); }
			public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
		}

		// A 400 x 200 grid with columns A, B, C 80 wide and count rows; cell (r, c) holds "r,c".
		static TestGrid Grid(int count)
		{
			var grid = new TestGrid();
			grid.Size = new Size(400, 200);
			foreach (string text in new[] { "A", "B", "C" })
				grid.Cols.Add(text).Text = text;
			foreach (iGCol col in new[] { grid.Cols[0], grid.Cols[1], grid.Cols[2] })
				col.Width = 80;
			grid.Rows.AddRange(count);
			for (int r = 0; r < count; r++)
				for (int c = 0; c < 3; c++)
					grid.Cells[r, c].Value = r + "," + c;
			grid.CreateControl();
			return grid;
		}

		// The left edge of public column c in display order and the middle of the header.
		static int Left(iGrid grid, int c)
		{
			// Columns start right of the row header, so x is that edge plus the widths of the
			// columns before c; with widths of 80, Left(grid, 2) is the edge + 160.
			int x = grid.Rows[0].HdrBounds.Right;
			for (int i = 0; i < c; i++)
				x += grid.Cols[i].Width;
			return x;
		}

		static int HeaderY(iGrid grid)
		{
			// Half the top of row 0, which is the middle of the column header above it.
			return grid.Rows[0].Y / 2;
		}

		static Point CellCenter(iGrid grid, int r, int c)
		{
			return new Point(Left(grid, c) + grid.Cols[c].Width / 2, grid.Rows[r].Y + grid.Rows[r].Height / 2);
		}

		[Fact]
		public void HeaderEventsNameTheCellAndClickSortsUnlessRefused()
		{
			var grid = Grid(3);
			var log = new List<string>();
			bool refuse = true;
			grid.ColHdrMouseEnter += (s, e) => log.Add("enter " + e.RowIndex + " " + e.ColIndex);
			grid.ColHdrMouseDown += (s, e) => log.Add("down " + e.RowIndex + " " + e.ColIndex + " " + e.Button);
			grid.ColHdrClick += (s, e) => { log.Add("click " + e.ColIndex); e.DoDefault = !refuse; };
			grid.ColHdrMouseUp += (s, e) => log.Add("up " + e.ColIndex);
			int x = Left(grid, 1) + 40;
			grid.Click(x, HeaderY(grid));
			// One click gives enter, down, click and up in that order, all naming ColIndex 1;
			// refusing DoDefault stops the sort, and GetColumnSortOrder(2) means column B, one
			// higher than its index.
			Assert.Equal(new[] { "enter 0 1", "down 0 1 Left", "click 1", "up 1" }, log);
			Assert.Equal(iGSortOrder.None, grid.GetColumnSortOrder(2));

			refuse = false;
			grid.Click(x, HeaderY(grid));
			Assert.Equal(iGSortOrder.Ascending, grid.GetColumnSortOrder(2));
		}

		[Fact]
		public void DividerDragResizesAndReportsTheRealWidths()
		{
			var grid = Grid(3);
			var log = new List<string>();
			grid.ColWidthStartChange += (s, e) => log.Add("start " + e.ColIndex + " " + e.Width);
			grid.ColWidthChanging += (s, e) => log.Add("changing " + e.ColIndex + " " + e.Width);
			grid.ColWidthEndChange += (s, e) => log.Add("end " + e.ColIndex + " " + e.Width);
			// One pixel left of column B's edge is column A's divider, where hovering shows the
			// hot-track cursor; a 30 px drag gives 80 + 30 = 110, reported as start 80, changing
			// 110, end 110.
			int x = Left(grid, 1) - 1;
			grid.Move(x, HeaderY(grid));
			Assert.Same(grid.hotTrackCursor, grid.Cursor);
			grid.Down(x, HeaderY(grid));
			grid.Drag(x + 30, HeaderY(grid));
			grid.Up(x + 30, HeaderY(grid));
			Assert.Equal(110, grid.Cols[0].Width);
			Assert.Equal(new[] { "start 0 80", "changing 0 110", "end 0 110" }, log);
		}

		[Fact]
		public void HeaderDragMovesTheColumnAgainAndARefusedDragDoesNot()
		{
			var grid = Grid(3);
			var moves = new List<string>();
			bool refuse = false;
			grid.ColOrderChanged += (s, e) => moves.Add("order " + e.From + " " + e.To);
			grid.ColHdrMouseUp += (s, e) => moves.Add("up " + e.ColIndex);
			grid.ColHdrStartDrag += (s, e) => e.DoDefault = !refuse;
			int y = HeaderY(grid);
			int first = Left(grid, 0) + 40;
			// end lies 5 px inside the last column's right edge, so a dragged header drops after
			// it.
			int end = Left(grid, 3) - 5;
			// The first header is dragged past the last one twice: A B C, B C A, C A B.
			for (int i = 0; i < 3; i++)
			{
				// Rounds 0 and 1 drag the header under first (A, then B) to the end, logged as
				// order 0 2 in display positions; in round 2 the start of the drag is refused, so
				// C stays put and only its mouse-up is logged.
				refuse = i == 2;
				grid.Down(first, y);
				grid.Drag(first + 10, y);
				grid.Drag(end, y);
				grid.Up(end, y);
			}
			Assert.Equal(new[] { "order 0 2", "up 0", "order 0 2", "up 1", "up 2" }, moves);
			Assert.Equal(new[] { 2, 3, 1 }, new[] { grid.GetColumnOrder(1), grid.GetColumnOrder(2), grid.GetColumnOrder(3) });
		}

		[Fact]
		public void ClickAndKeysMoveTheCurrentCellAndTheSelection()
		{
			var grid = Grid(5);
			Point cell = CellCenter(grid, 1, 1);
			// Down alone makes the cell current and selects only it; IsCellCurrent also takes the
			// column one higher, so cell (1, 1) is (1, 2) here.
			grid.Down(cell.X, cell.Y);
			Assert.True(grid.IsCellCurrent(1, 2));
			Assert.Equal(1, grid.selectedCells.Count());

			grid.Key(Keys.Down);
			grid.Key(Keys.Right);
			Assert.True(grid.IsCellCurrent(2, 3));
			Assert.Equal(new iGCellNavigator(2, 3), grid.selectedCells.GetItem(0));

			// Shift+Up extends the selection from (2, 3) to (1, 3), giving two cells; Right at the
			// last column leaves the cell where it is, and Ctrl+End jumps to the last row and
			// selects one cell again.
			grid.Key(Keys.Up | Keys.Shift);
			Assert.True(grid.IsCellCurrent(1, 3));
			Assert.Equal(2, grid.selectedCells.Count());
			Assert.Equal(new iGCellNavigator(1, 3), grid.selectedCells.GetItem(0));

			grid.Key(Keys.Right);
			Assert.True(grid.IsCellCurrent(1, 3));
			grid.Key(Keys.End | Keys.Control);
			Assert.True(grid.IsCellCurrent(4, 3));
			Assert.Equal(1, grid.selectedCells.Count());
		}

		[Fact]
		public void TreeButtonClickHidesAndShowsTheChildRows()
		{
			var grid = Grid(4);
			grid.Rows[1].Level = 1;
			grid.Rows[2].Level = 1;
			grid.Rows[0].TreeButton = iGTreeButtonState.Visible;
			int height = grid.totalRowHeight;
			// Rows 1 and 2 are children of row 0. The button is placed from cell (0, 0)'s bounds,
			// with width and height one less. Clicking its centre collapses row 0, hides both
			// children and takes two row heights off totalRowHeight, and a second click restores
			// them.
			Rectangle bounds = grid.GetCellBounds(0, 1);
			Rectangle button = grid.TreeButtonRectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1, false);
			Point center = new Point(button.X + button.Width / 2, button.Y + button.Height / 2);

			grid.Click(center.X, center.Y);
			Assert.False(grid.Rows[0].Expanded);
			Assert.False(grid.IsRowShown(1));
			Assert.False(grid.IsRowShown(2));
			Assert.True(grid.IsRowShown(3));
			Assert.Equal(height - 2 * grid.Rows[1].Height, grid.totalRowHeight);

			grid.Click(center.X, center.Y);
			Assert.True(grid.IsRowShown(1));
			Assert.True(grid.IsRowShown(2));
			Assert.Equal(height, grid.totalRowHeight);
		}

		[Fact]
		public void CheckBoxClickTogglesTheValueWithThreeStatesWhereAllowed()
		{
			var grid = Grid(2);
			// Column B is a two-state check box and C allows three states: clicks at the centres
			// toggle B to true and back to false, while C goes Checked, Indeterminate, then
			// Unchecked.
			grid.Cols[1].CellStyle = new iGCellStyle { Type = iGCellType.CheckBox, ImageAlign = iGContentAlignment.MiddleCenter };
			grid.Cols[2].CellStyle = new iGCellStyle { Type = iGCellType.CheckBox, TypeFlags = iGCellTypeFlags.AllowThreeStates, ImageAlign = iGContentAlignment.MiddleCenter };
			grid.Cells[0, 1].Value = false;
			grid.Cells[0, 2].Value = CheckState.Unchecked;

			Point two = CellCenter(grid, 0, 1);
			grid.Click(two.X, two.Y);
			Assert.Equal(true, grid.Cells[0, 1].Value);
			grid.Click(two.X, two.Y);
			Assert.Equal(false, grid.Cells[0, 1].Value);

			Point three = CellCenter(grid, 0, 2);
			var seen = new List<object>();
			for (int i = 0; i < 3; i++)
			{
				grid.Click(three.X, three.Y);
				seen.Add(grid.Cells[0, 2].Value);
			}
			Assert.Equal(new object[] { CheckState.Checked, CheckState.Indeterminate, CheckState.Unchecked }, seen);
		}
	}
}
