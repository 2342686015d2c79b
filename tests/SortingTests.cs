/*
 * Sorts and groups small two-column grids and checks the resulting row order, row types, tree
 * levels and visibility. The Id column records each row's original index, which shows where rows
 * moved and whether equal keys kept their order. Grouping and ungrouping go through startSorting,
 * a change to sortObject and then finishSorting. The other tests also cover StaySorted, which
 * re-sorts when a row is added or a sorted value is edited.
 */
using System;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class SortingTests
	{
		// A grid whose rows hold the given values in a column "Key", and the row's first index
		// in a column "Id".
		static iGrid Grid(params object[] keys)
		{
			var grid = new iGrid();
			grid.Cols.Add("Key");
			grid.Cols.Add("Id");
			grid.Rows.AddRange(keys.Length);
			for (int r = 0; r < keys.Length; r++)
			{
				grid.Cells[r, 0].Value = keys[r];
				grid.Cells[r, 1].Value = r;
			}
			return grid;
		}

		static object[] Column(iGrid grid, int c)
		{
			var values = new object[grid.Rows.Count];
			for (int r = 0; r < values.Length; r++)
				values[r] = grid.Rows[r].Cells[c].Value;
			return values;
		}

		// Groups by the public column c, as dropping its header into the group box does.
		static void GroupBy(iGrid grid, int c)
		{
			grid.GroupBoxVisible = true;
			grid.startSorting();
			// Column indexes passed to the grid's sort and group calls are one higher than the
			// public column index, so column c becomes c + 1 here and in SortByHeaderClick(1)
			// below.
			grid.sortObject.InsertGroupColumns(0, grid.GetColumnOrder(c + 1), 1);
			grid.finishSorting(true);
		}

		[Fact]
		public void HeaderClickSortsTextAscendingThenDescendingAndTiesKeepTheirOrder()
		{
			var grid = Grid("b", "a", "c", "a");
			grid.SortByHeaderClick(1, Keys.None);
			Assert.Equal(new object[] { "a", "a", "b", "c" }, Column(grid, 0));
			// The two "a" rows keep ids 1 then 3, which shows the sort is stable.
			Assert.Equal(new object[] { 1, 3, 0, 2 }, Column(grid, 1));
			Assert.Equal(iGSortOrder.Ascending, grid.GetColumnSortOrder(1));

			grid.SortByHeaderClick(1, Keys.None);
			Assert.Equal(new object[] { "c", "b", "a", "a" }, Column(grid, 0));
			Assert.Equal(new object[] { 2, 0, 1, 3 }, Column(grid, 1));
			Assert.Equal(iGSortOrder.Descending, grid.GetColumnSortOrder(1));
		}

		[Fact]
		public void HeaderClickSortsNumbersByAmountWithEmptyCellsFirst()
		{
			var grid = Grid(10, 9, null, 100, 2.5);
			grid.SortByHeaderClick(1, Keys.None);
			// A mix of int and double is ordered by amount, and the empty cell comes before every
			// number.
			Assert.Equal(new object[] { null, 2.5, 9, 10, 100 }, Column(grid, 0));
			grid.SortByHeaderClick(1, Keys.None);
			Assert.Equal(new object[] { 100, 10, 9, 2.5, null }, Column(grid, 0));
		}

		[Fact]
		public void GroupingPutsAGroupRowBeforeEachValueAndCollapsingHidesItsRows()
		{
			var grid = Grid("y", "x", "y", "x", "x");
			GroupBy(grid, 0);
			Assert.True(grid.IsColumnGrouped(1));
			// Five data rows and two group rows, one for "x" and one for "y", give 7 rows.
			Assert.Equal(7, grid.Rows.Count);
			foreach (int r in new[] { 0, 4 })
			{
				Assert.Equal(iGRowType.AutoGroupRow, grid.Rows[r].Type);
				Assert.Equal(0, grid.Rows[r].Level);
				Assert.Equal(iGTreeButtonState.Visible, grid.Rows[r].TreeButton);
			}
			Assert.Equal("x", grid.Rows[0].RowTextCell.Value);
			Assert.Equal("y", grid.Rows[4].RowTextCell.Value);
			// The "x" group comes first and holds original rows 1, 3 and 4. Group rows have no Id
			// and read null.
			Assert.Equal(new object[] { null, 1, 3, 4, null, 0, 2 }, Column(grid, 1));
			foreach (int r in new[] { 1, 2, 3, 5, 6 })
			{
				Assert.Equal(iGRowType.Normal, grid.Rows[r].Type);
				Assert.Equal(1, grid.Rows[r].Level);
			}

			grid.Rows[0].Expanded = false;
			Assert.False(grid.GetRowData(1).TreeVisible);
			Assert.False(grid.GetRowData(3).TreeVisible);
			Assert.True(grid.GetRowData(4).TreeVisible);
			Assert.True(grid.GetRowData(5).TreeVisible);
			// Collapsing the "x" group hides its 3 children, which leaves 7 - 3 = 4 visible rows.
			Assert.Equal(4, grid.visibleRowTotal);
			grid.Rows[0].Expanded = true;
			Assert.True(grid.GetRowData(2).TreeVisible);
			Assert.Equal(7, grid.visibleRowTotal);
		}

		[Fact]
		public void DraggingTheBandOutRestoresTheFlatList()
		{
			var grid = Grid("y", "x", "y");
			grid.SortByHeaderClick(1, Keys.None);
			grid.SortByHeaderClick(1, Keys.None);
			GroupBy(grid, 0);
			// The earlier descending sort carries over, so the "y" group comes first.
			Assert.Equal("y", grid.Rows[0].RowTextCell.Value);
			Assert.Equal(iGSortOrder.Descending, grid.sortObject.entries[1].SortOrder);
			grid.Rows[3].Expanded = false;
			grid.startSorting();
			// Setting this entry's order to None, as dragging the band out does, ends the
			// grouping.
			grid.sortObject.SetSortOrderAt(grid.sortObject.entries[1].Position, iGSortOrder.None);
			grid.finishSorting(true);
			Assert.False(grid.IsGrouped());
			Assert.Equal(new object[] { "y", "y", "x" }, Column(grid, 0));
			for (int r = 0; r < 3; r++)
			{
				Assert.Equal(iGRowType.Normal, grid.Rows[r].Type);
				Assert.Equal(0, grid.Rows[r].Level);
				// Row 3, the collapsed "x" group, is gone, and all three data rows must be visible
				// again.
				Assert.True(grid.GetRowData(r).TreeVisible);
			}
			Assert.Equal(3, grid.visibleRowTotal);
		}

		[Fact]
		public void StaySortedPutsAnAddedRowInItsSortedPlace()
		{
			var grid = Grid(5, 1, 3);
			grid.SortByHeaderClick(1, Keys.None);
			grid.SortByHeaderClick(1, Keys.None);
			grid.StaySorted = true;
			iGRow row = grid.Rows.Add();
			// The column is sorted descending, so the new empty row goes after 5, 3 and 1, at
			// index 3.
			Assert.Equal(3, row.Index);
			Assert.Equal(new object[] { 5, 3, 1, null }, Column(grid, 0));
		}

		[Fact]
		public void StaySortedMovesARowWhoseValueIsEdited()
		{
			var grid = Grid(5, 1, 3);
			grid.SortByHeaderClick(1, Keys.None);
			grid.StaySorted = true;
			iGCell cell = grid.Cells[0, 0];
			cell.Value = 4;
			// After the ascending sort the order is 1, 3, 5. Editing 1 to 4 moves that row between
			// 3 and 5.
			Assert.Equal(1, cell.Row.Index);
			Assert.Equal(new object[] { 3, 4, 5 }, Column(grid, 0));
			Assert.Equal(new object[] { 2, 1, 0 }, Column(grid, 1));
		}

		[Fact]
		public void StaySortedRefusesToMoveRows()
		{
			var grid = Grid(5, 1, 3);
			grid.StaySorted = true;
			// With StaySorted on, a manual move is refused even though no column has been sorted
			// yet.
			Assert.Throws<InvalidOperationException>(() => grid.Rows[0].Move(3));
		}
	}
}
