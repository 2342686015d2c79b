/*
 * Checks the grid's data model without showing the grid. A helper builds a grid whose cell (r, c)
 * holds the text "r,c", so any later value tells which row and column it started in. The tests
 * insert, remove, move and clear rows, and set keys, widths and styles. They then read back
 * through rows, columns and cells to confirm that values, keys and properties travel with their
 * rows and columns, and that bad indexes or duplicate keys throw.
 */
using System;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class DataModelTests
	{
		// A grid with the given header texts and count rows; cell (r, c) holds "r,c".
		static iGrid Grid(int count, params string[] headers)
		{
			var grid = new iGrid();
			foreach (string text in headers)
				grid.Cols.Add(text);
			// All rows are added in one call before any value is written; with count 0 the loops
			// below write nothing.
			grid.Rows.AddRange(count);
			for (int r = 0; r < count; r++)
				for (int c = 0; c < headers.Length; c++)
					grid.Cells[r, c].Value = r + "," + c;
			return grid;
		}

		static string[] Column(iGrid grid, int c)
		{
			// Reads column c top to bottom by row index, so comparing it with an expected array
			// checks the row order after each change.
			var values = new string[grid.Rows.Count];
			for (int r = 0; r < values.Length; r++)
				values[r] = (string)grid.Rows[r].Cells[c].Value;
			return values;
		}

		[Fact]
		public void ColumnsAndRowsHoldWhatWasWritten()
		{
			var grid = Grid(1000, "Name", "Size", "Date");
			Assert.Equal(3, grid.Cols.Count);
			Assert.Equal(1000, grid.Rows.Count);
			Assert.Equal("Size", grid.Cols[1].Text);
			// A column with no image set reports -1, the same value the later check expects for an
			// untouched cell.
			Assert.Equal(-1, grid.Cols[1].ImageIndex);
			for (int r = 0; r < 1000; r++)
				for (int c = 0; c < 3; c++)
					Assert.Equal(r + "," + c, grid.Cells[r, c].Value);
			// The cell is changed through this reference, then read again through a fresh indexer
			// lookup, so the change is shown to be visible through the grid.
			var cell = grid.Cells[999, 2];
			cell.AuxValue = "aux";
			cell.ImageIndex = 4;
			Assert.Equal("aux", grid.Cells[999, 2].AuxValue);
			Assert.Equal(4, grid.Cells[999, 2].ImageIndex);
			Assert.Equal(-1, grid.Cells[0, 0].ImageIndex);
			Assert.Equal(2, cell.Col.Index);
			Assert.Equal(999, cell.Row.Index);
			int n = 0;
			// Enumerating a row's cells goes in column order; the counter checks both the order
			// and that exactly three cells are visited.
			foreach (iGCell each in grid.Rows[5].Cells)
				Assert.Equal("5," + n++, each.Value);
			Assert.Equal(3, n);
		}

		[Fact]
		public void ValuesFollowTheirRowsOnInsertRemoveMoveAndClear()
		{
			var grid = Grid(5, "A");
			// Insert(2) puts the new row before old row 2, so "2,0" shifts to index 3.
			grid.Rows.Insert(2).Cells[0].Value = "new";
			Assert.Equal(new[] { "0,0", "1,0", "new", "2,0", "3,0", "4,0" }, Column(grid, 0));
			grid.Rows.RemoveAt(0);
			// After RemoveAt(0) drops "0,0", Rows[1] is the "new" row, so Remove takes it out by
			// reference.
			grid.Rows.Remove(grid.Rows[1]);
			Assert.Equal(new[] { "1,0", "2,0", "3,0", "4,0" }, Column(grid, 0));
			// Move(3) on "1,0" in [1,2,3,4] gives [2,3,1,4]: the row lands before the row that was
			// at index 3 before the move, so it ends at index 2.
			grid.Rows[0].Move(3);
			Assert.Equal(new[] { "2,0", "3,0", "1,0", "4,0" }, Column(grid, 0));
			// Setting Index places the row at exactly that index: "2,0" ends last, unlike Move(3)
			// above.
			grid.Rows[0].Index = 3;
			Assert.Equal(new[] { "3,0", "1,0", "4,0", "2,0" }, Column(grid, 0));
			grid.Rows[3].Index = 0;
			Assert.Equal(new[] { "2,0", "3,0", "1,0", "4,0" }, Column(grid, 0));
			// RemoveRange(1, 2) takes the two rows from index 1, "3,0" and "1,0".
			grid.Rows.RemoveRange(1, 2);
			Assert.Equal(new[] { "2,0", "4,0" }, Column(grid, 0));
			grid.Rows.Clear();
			Assert.Equal(0, grid.Rows.Count);
			// A row added after Clear starts with a null value, so nothing of the cleared rows
			// remains at index 0.
			grid.Rows.Add();
			Assert.Null(grid.Cells[0, 0].Value);
		}

		[Fact]
		public void RowKeysFindTheirRowsAndMustBeUnique()
		{
			var grid = Grid(4, "A");
			grid.Rows[1].Key = "one";
			grid.Rows[3].Key = "three";
			Assert.Equal("1,0", grid.Cells["one", 0].Value);
			// After row 0 is removed, the row keyed "three" sits at index 2; moving it to the top
			// shifts "one" to 1, and both key lookups follow.
			grid.Rows.RemoveAt(0);
			grid.Rows[2].Move(0);
			Assert.Equal(0, grid.Rows["three"].Index);
			Assert.Equal(1, grid.Rows["one"].Index);
			Assert.True(grid.Rows.KeyExists("one"));
			Assert.False(grid.Rows.KeyExists("two"));
			// A duplicate key throws and leaves the row's key unset, as the next line checks.
			Assert.Throws<ArgumentException>(() => grid.Rows[2].Key = "one");
			Assert.Null(grid.Rows[2].Key);
			// An unknown key throws instead of returning null; KeyExists answers the same question
			// without the exception.
			Assert.Throws<ArgumentException>(() => grid.Rows["two"]);
			// Clear also frees the keys, so "one" can be given to a new row.
			grid.Rows.Clear();
			Assert.False(grid.Rows.KeyExists("one"));
			grid.Rows.Add().Key = "one";
			Assert.Equal(0, grid.Rows["one"].Index);
		}

		[Fact]
		public void RowPropertiesReadBack()
		{
			var grid = Grid(3, "A");
			iGRow row = grid.Rows[1];
			var style = new iGCellStyle();
			row.Height = 30;
			row.Visible = false;
			row.Level = 2;
			row.Tag = "tag";
			row.CellStyle = style;
			Assert.Equal(30, row.Height);
			Assert.False(row.Visible);
			Assert.Equal(2, row.Level);
			Assert.Equal("tag", row.Tag);
			Assert.Same(style, row.CellStyle);
			Assert.Equal("1,0", row.Cells[0].Value);
			// Rows left alone keep their defaults: the DefaultRow height, visible and no tag.
			Assert.Equal(grid.DefaultRow.Height, grid.Rows[0].Height);
			Assert.True(grid.Rows[2].Visible);
			Assert.Null(grid.Rows[2].Tag);
		}

		[Fact]
		public void ColumnWidthStaysWithinItsLimitsAndKeysAreUnique()
		{
			var grid = Grid(0, "A", "B");
			iGCol col = grid.Cols[0];
			// MaxWidth and MinWidth clamp Width: 500 becomes 100 and 5 becomes 20, while 60 lies
			// inside [20, 100] and is kept.
			col.MaxWidth = 100;
			col.Width = 500;
			Assert.Equal(100, col.Width);
			col.MinWidth = 20;
			col.Width = 5;
			Assert.Equal(20, col.Width);
			col.Width = 60;
			Assert.Equal(60, grid.Cols[0].Width);
			col.Key = "a";
			Assert.Equal("a", grid.Cols[0].Key);
			Assert.Throws<ArgumentException>(() => grid.Cols[1].Key = "a");
			Assert.Null(grid.Cols[1].Key);
			// Inserting at 0 shifts the other columns right, and column A's key and width move
			// with it to index 1.
			grid.Cols.Insert(0, "first");
			Assert.Equal("a", grid.Cols[1].Key);
			Assert.Equal(60, grid.Cols[1].Width);
			Assert.Equal(new object[] { "first", "A", "B" }, new object[] { grid.Cols[0].Text, grid.Cols[1].Text, grid.Cols[2].Text });
		}

		[Fact]
		public void InsertedColumnsShowWhereTheirIndexSays()
		{
			var grid = Grid(0, "A", "B");
			// X goes before A, Z at index 3 after B, then Y at index 2 between A and B, giving X A
			// Y B Z.
			grid.Cols.Insert(0, "X");
			grid.Cols.Insert(3, "Z");
			grid.Cols.Insert(2, "Y");
			var shown = new string[5];
			for (int c = 0; c < 5; c++)
				shown[grid.GetColumnOrder(c + 1) - 1] = (string)grid.Cols[c].Text;
			Assert.Equal(new[] { "X", "A", "Y", "B", "Z" }, shown);
		}

		[Fact]
		public void RowStyleSettersShareOneStyleAndLeaveTheCells()
		{
			var grid = Grid(2, "A");
			iGRow row = grid.Rows[0];
			// The first colour setter on a row with no style creates one; later setters write into
			// that same object, and the other row and the cell value stay untouched.
			Assert.Null(row.CellStyle);
			Assert.Equal(Color.Empty, row.BackColor);
			row.BackColor = Color.Red;
			iGCellStyle style = row.CellStyle;
			Assert.NotNull(style);
			row.ForeColor = Color.Blue;
			row.TextAlign = iGContentAlignment.MiddleRight;
			Assert.Same(style, row.CellStyle);
			Assert.Equal(Color.Red, style.BackColor);
			Assert.Equal(Color.Blue, row.ForeColor);
			Assert.Equal(iGContentAlignment.MiddleRight, style.TextAlign);
			Assert.Null(grid.Rows[1].CellStyle);
			Assert.Equal("0,0", row.Cells[0].Value);
			// An added column's style is not the same object as column 0's.
			Assert.NotSame(grid.Cols[0].CellStyle, grid.Cols.Add().CellStyle);
		}

		[Fact]
		public void BadIndexesAndDuplicateKeysThrow()
		{
			var grid = Grid(2, "A", "B");
			// Index 2 is one past the last of two rows, and column 2 is one past the last of two
			// columns.
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Rows[2]);
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Rows[-1]);
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Cols[2]);
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Cells[0, 2]);
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Rows.Insert(3));
			Assert.Throws<ArgumentOutOfRangeException>(() => grid.Cols.Insert(-1));
			// RemoveRange(1, 2) asks for rows 1 and 2 of only two rows and throws some
			// ArgumentException; a negative height throws too.
			Assert.ThrowsAny<ArgumentException>(() => grid.Rows.RemoveRange(1, 2));
			Assert.Throws<ArgumentException>(() => grid.Rows[0].Height = -1);
			grid.Rows[0].Key = "k";
			// The test expects adding the keyed row's Pattern to throw because "k" is already
			// taken, and the row count to stay 2.
			var keyed = grid.Rows[0].Pattern;
			Assert.Throws<ArgumentException>(() => grid.Rows.Add(keyed));
			Assert.Equal(2, grid.Rows.Count);
		}
	}
}
