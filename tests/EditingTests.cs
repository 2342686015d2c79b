/*
 * Drives cell editing through the grid's own entry points instead of real input. StartCellEdit
 * opens the text box, the test writes its text, and TryCommitEdit plays the focus loss that
 * commits the edit or keeps it open. Key and Press call protected handlers by reflection, so
 * Escape and typed characters take the same path a keyboard would. A nested list type acts as
 * drop-down and auto-complete control and maps text to value and image. This lets the tests check
 * what a chosen or typed item writes into Value, AuxValue and ImageIndex, and how sorting and
 * committing react.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class EditingTests
	{
		/// <summary>
		/// A list entry: Value is what the cell stores, Text is both the shown text (via ToString)
		/// and the text matched when typed, Image is the image index.
		/// </summary>
		class Item
		{
			public object Value;
			public string Text;
			public int Image;
			public override string ToString() { return Text; }
		}

		// A tiny list: item i has the value i + 1 and the image i. It is its own drop-down Control
		// and, when Follow is set, an auto-complete list that follows the typed text.
		class ItemList : ListBox, IiGAutoCompleteControl
		{
			public bool Follow;
			public string Forwarded = "";
			/// <summary>
			/// Counts the subscribers to ValueSelected, so a test can check that reopening the list
			/// leaves exactly one grid handler.
			/// </summary>
			public int Handlers { get { return ValueSelected == null ? 0 : ValueSelected.GetInvocationList().Length; } }
			public ItemList(params string[] texts)
			{
				for (int i = 0; i < texts.Length; i++)
					Items.Add(new Item { Value = i + 1, Text = texts[i], Image = i });
			}
			public ImageList ImageList { get { return null; } }
			public bool AutoSubstitution { get { return true; } }
			/// <summary>
			/// Matches by Equals, so a boxed int from a cell finds the item whose Value is that
			/// number; firstByText is ignored.
			/// </summary>
			public object GetItemByValue(object value, bool firstByText)
			{
				foreach (Item item in Items)
					if (Equals(item.Value, value))
						return item;
				return null;
			}
			public object GetItemByText(string text)
			{
				foreach (Item item in Items)
					if (item.Text == text)
						return item;
				return null;
			}
			public object GetItemValue(object item) { return ((Item)item).Value; }
			public int GetItemImageIndex(object item) { return ((Item)item).Image; }
			public event iGAutoCompleteControlValueSelectedEventHandler ValueSelected;
			public Control GetDropDownControl(iGrid grid, Font font, Type interfaceType) { return this; }
			/// <summary>
			/// Follow decides the answer given to the grid on each text change; the auto-complete
			/// tests set it.
			/// </summary>
			public bool OnCellTextChange(string text) { return Follow; }
			public void ProcessKeyDown(KeyEventArgs e) { }
			/// <summary>
			/// Records each forwarded character, so a test can see which typed keys reached the
			/// list.
			/// </summary>
			public void ProcessKeyPress(KeyPressEventArgs e) { Forwarded += e.KeyChar; }
			public void ProcessKeyUp(KeyEventArgs e) { }
			public void Choose(int index)
			{
				// Sends the item's Value, a number, so the grid has to map it back to the item to
				// fill AuxValue and the image.
				ValueSelected(this, new iGAutoCompleteControlValueSelectedEventArgs { Value = ((Item)Items[index]).Value });
			}
		}

		// A grid with one column "A" (the given style) and three rows holding "old".
		static iGrid Grid(iGCellStyle style)
		{
			var grid = new iGrid();
			grid.Size = new Size(320, 200);
			iGCol col = grid.Cols.Add("A");
			col.Width = 80;
			col.CellStyle = style;
			grid.Rows.AddRange(3);
			for (int r = 0; r < 3; r++)
				grid.Cells[r, 0].Value = "old";
			// CreateControl gives the grid a handle before the tests open editors on it.
			grid.CreateControl();
			return grid;
		}

		// Opens the text box on cell (row, 0) with F2 and types text into it.
		static void Type(iGrid grid, int row, string text)
		{
			// The row is 0-based but the column argument is one higher than the column index:
			// StartCellEdit(1, 1, '4') edits cell (1, 0), as AfterCommitEdit's ColIndex 0 shows
			// below.
			Assert.True(grid.StartCellEdit(row, 1, '\0'));
			grid.TextBox.Text = text;
		}

		// What the text box's focus loss does; true: the edit stays open.
		static bool Commit(iGrid grid)
		{
			// Returns true while the edit stays open after a refused or failed commit, and false
			// once the edit has ended, committed or cancelled.
			return grid.TryCommitEdit(null, false);
		}

		static void Key(iGrid grid, Keys key)
		{
			// OnKeyDown is protected, so reflection calls it on the grid's text box to deliver the
			// key as if it were typed there.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.editTextBox, new object[] { new KeyEventArgs(key) });
		}

		static void Press(Control control, char c)
		{
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyPressEventArgs(c) });
		}

		[Fact]
		public void TypedNumberInIntColumnCommitsAnInt()
		{
			var grid = Grid(new iGCellStyle { ValueType = typeof(int) });
			int after = 0;
			grid.AfterCommitEdit += (s, e) => { after++; Assert.Equal(1, e.RowIndex); Assert.Equal(0, e.ColIndex); };
			// The start character '4' is put in the box, SelectedText adds "2" to make "42", and
			// the int ValueType turns that into the int 42 on commit.
			Assert.True(grid.StartCellEdit(1, 1, '4'));
			Assert.True(grid.IsEditing);
			Assert.Equal("4", grid.TextBox.Text);
			grid.TextBox.SelectedText = "2";
			Assert.Equal("42", grid.TextBox.Text);
			Assert.False(Commit(grid));
			Assert.False(grid.IsEditing);
			Assert.Equal(42, grid.Cells[1, 0].Value);
			Assert.Equal(1, after);
		}

		[Fact]
		public void BlankTextGetsEmptyStringAsValue()
		{
			var grid = Grid(new iGCellStyle { ValueType = typeof(int), EmptyStringAs = iGEmptyStringAs.DBNull });
			// Blanks count as empty: with DBNull the cell gets DBNull.Value, and after the
			// column's style is switched to Zero an empty text gives the int 0.
			Type(grid, 0, "  ");
			Assert.False(Commit(grid));
			Assert.Equal(DBNull.Value, grid.Cells[0, 0].Value);
			grid.Cols[0].CellStyle.EmptyStringAs = iGEmptyStringAs.Zero;
			Type(grid, 0, "");
			Assert.False(Commit(grid));
			Assert.Equal(0, grid.Cells[0, 0].Value);
		}

		[Fact]
		public void BadNumberReachesBeforeCommitEditWithTheError()
		{
			var grid = Grid(new iGCellStyle { ValueType = typeof(int) });
			// With SilentValidation set, the FormatException from "abc" is expected to arrive in
			// BeforeCommitEdit, with the edit still open and the cell still holding "old".
			grid.SilentValidation = true;
			Exception error = null;
			grid.BeforeCommitEdit += (s, e) => error = e.Exception;
			Type(grid, 0, "abc");
			Assert.True(Commit(grid));
			Assert.IsType<FormatException>(error);
			Assert.True(grid.IsEditing);
			Assert.Equal("old", grid.Cells[0, 0].Value);
		}

		[Fact]
		public void FractionOrOverflowInUntypedIntCellTakesTheNumberFallback()
		{
			// The style names no ValueType, so the cell's current int value leads the parse:
			// 99999999999 is too large for an int and becomes a long, and 1.5 is not whole and
			// becomes a decimal.
			var grid = Grid(new iGCellStyle());
			grid.SilentValidation = true;
			grid.Cells[0, 0].Value = 7;
			Type(grid, 0, "99999999999");
			Assert.False(Commit(grid));
			Assert.Equal(99999999999L, grid.Cells[0, 0].Value);
			grid.Cells[0, 0].Value = 7;
			Type(grid, 0, "1.5");
			Assert.False(Commit(grid));
			Assert.Equal(1.5m, grid.Cells[0, 0].Value);
		}

		[Fact]
		public void BeforeCommitEditCancelsOrProceeds()
		{
			var grid = Grid(new iGCellStyle());
			var result = iGEditResult.Proceed;
			int cancelled = 0;
			// Proceed leaves the edit open and TryCommitEdit returns true; Cancel ends the edit,
			// raises CancelEdit once and keeps "old".
			grid.BeforeCommitEdit += (s, e) => { Assert.Equal("new", e.Text); e.Result = result; };
			grid.CancelEdit += (s, e) => cancelled++;
			Type(grid, 0, "new");
			Assert.True(Commit(grid));
			Assert.True(grid.IsEditing);
			result = iGEditResult.Cancel;
			Assert.False(Commit(grid));
			Assert.False(grid.IsEditing);
			Assert.Equal(1, cancelled);
			Assert.Equal("old", grid.Cells[0, 0].Value);
		}

		[Fact]
		public void EscapeCancelsAndRaisesCancelEdit()
		{
			var grid = Grid(new iGCellStyle());
			int cancelled = 0;
			grid.CancelEdit += (s, e) => { cancelled++; Assert.Equal(2, e.RowIndex); };
			Type(grid, 2, "new");
			// Escape goes through the text box's key handler, ends the edit, raises CancelEdit for
			// row 2 and leaves the value unchanged.
			Key(grid, Keys.Escape);
			Assert.False(grid.IsEditing);
			Assert.Equal(1, cancelled);
			Assert.Equal("old", grid.Cells[2, 0].Value);
		}

		[Fact]
		public void RequestEditRefusesOrChangesTheText()
		{
			var grid = Grid(new iGCellStyle());
			bool allow = false;
			// RequestEdit runs before the box opens: DoDefault false refuses the edit, and its
			// Text replaces the start text even when 'x' was typed.
			grid.RequestEdit += (s, e) => { e.DoDefault = allow; e.Text = "start"; };
			Assert.False(grid.StartCellEdit(0, 1, '\0'));
			Assert.False(grid.IsEditing);
			allow = true;
			Assert.True(grid.StartCellEdit(0, 1, 'x'));
			Assert.Equal("start", grid.TextBox.Text);
		}

		[Fact]
		public void ReadOnlyOrDisabledCellDoesNotEdit()
		{
			var grid = Grid(new iGCellStyle());
			// The grid's ReadOnly, a row style's ReadOnly and a cell style's Enabled false each
			// block editing; row 2 has none of these and still opens with '\r' as its start
			// character.
			grid.ReadOnly = true;
			Assert.False(grid.StartCellEdit(0, 1, '\0'));
			grid.ReadOnly = false;
			grid.Rows[0].CellStyle = new iGCellStyle { ReadOnly = iGBool.True };
			grid.Cells[1, 0].Style = new iGCellStyle { Enabled = iGBool.False };
			Assert.False(grid.StartCellEdit(0, 1, '\0'));
			Assert.False(grid.StartCellEdit(1, 1, 'a'));
			Assert.False(grid.IsEditing);
			Assert.True(grid.StartCellEdit(2, 1, '\r'));
		}

		[Fact]
		public void SingleClickEditsTheCurrentCellOrWhereSingleClickEditIsSet()
		{
			var grid = Grid(new iGCellStyle());
			// Without SingleClickEdit, a click edits only when the last argument is true, and
			// RequestEdit then sees SingleClick; with SingleClickEdit set, false is enough.
			Assert.False(grid.StartCellEditOnClick(0, 1, false));
			bool singleClick = false;
			grid.RequestEdit += (s, e) => singleClick = e.SingleClick;
			Assert.True(grid.StartCellEditOnClick(0, 1, true));
			Assert.True(singleClick);
			grid.EndEditing();
			grid.SingleClickEdit = true;
			Assert.True(grid.StartCellEditOnClick(1, 1, false));
		}

		[Fact]
		public void ChosenListItemSetsValueAuxValueAndImage()
		{
			var list = new ItemList("one", "two", "three");
			var grid = Grid(new iGCellStyle { DropDownControl = list });
			// The current cell is set directly, so the chosen item goes to row 1: index 1 closes
			// the list and writes value 2, image 1 and an AuxValue that prints as "two".
			grid.currentCell = new iGCellNavigator(1, 1);
			Assert.True(grid.CanShowDropDown(1, 1));
			grid.ShowDropDownForCell('\0', Keys.F4, null, null, grid.Cols[0].CellStyle, true);
			Assert.True(grid.dropDownManager.IsShown());
			list.Choose(1);
			Assert.False(grid.dropDownManager.IsShown());
			Assert.Equal(2, grid.Cells[1, 0].Value);
			Assert.Equal("two", grid.Cells[1, 0].AuxValue.ToString());
			Assert.Equal(1, grid.Cells[1, 0].ImageIndex);
			// Staying sorted by the items' text, a row whose value changes moves with its image.
			grid.Cells[0, 0].Value = 1;
			grid.Cells[2, 0].Value = 1;
			grid.SortByHeaderClick(1, Keys.None);
			grid.StaySorted = true;
			// Sorted by item text, "one" < "three" < "two", so the row set to 3 settles in the
			// middle, and the images read 0, 2, 1, each matching its row's value.
			grid.Cells[0, 0].Value = 3;
			Assert.Equal("three", grid.Cells[1, 0].AuxValue.ToString());
			Assert.Equal(new[] { 0, 2, 1 }, new[] { grid.Cells[0, 0].ImageIndex, grid.Cells[1, 0].ImageIndex, grid.Cells[2, 0].ImageIndex });
		}

		[Fact]
		public void TypedTextIsSubstitutedByTheMatchingItem()
		{
			var grid = Grid(new iGCellStyle { DropDownControl = new ItemList("one", "two", "three") });
			// The list maps the typed "three" to its item, so the commit stores value 3, image 2
			// and that item's text as AuxValue.
			Type(grid, 0, "three");
			Assert.False(Commit(grid));
			Assert.Equal(3, grid.Cells[0, 0].Value);
			Assert.Equal("three", grid.Cells[0, 0].AuxValue.ToString());
			Assert.Equal(2, grid.Cells[0, 0].ImageIndex);
		}

		[Fact]
		public void AutoCompleteValueSelectedCommits()
		{
			var list = new ItemList("one", "two") { Follow = true };
			var grid = Grid(new iGCellStyle { DropDownControl = list });
			// With Follow on, typing 't' to start the edit makes the list the grid's auto-complete
			// control, and choosing from it commits at once, closing both the edit and the list.
			Assert.True(grid.StartCellEdit(2, 1, 't'));
			Assert.Same(list, grid.autoCompleteControl);
			list.Choose(1);
			Assert.False(grid.IsEditing);
			Assert.False(grid.dropDownManager.IsShown());
			Assert.Equal(2, grid.Cells[2, 0].Value);
			Assert.Equal("two", grid.Cells[2, 0].AuxValue.ToString());
		}

		// On a shown form (under Mono the list's form took the focus and the text box's focus
		// loss hid the list) typed keys keep the list open and reach it; each choice commits once.
		[Fact]
		public void AutoCompleteListStaysOpenWhileTyping()
		{
			var list = new ItemList("ant", "ape") { Follow = true };
			var grid = Grid(new iGCellStyle { DropDownControl = list });
			using (var form = new Form())
			{
				form.Controls.Add(grid);
				form.Show();
				for (int r = 0; r < 2; r++)
				{
					// 'a' pressed on the grid opens the edit and 'p' goes to the text box; only
					// the 'p's reach the list, so two rounds give "pp", and Handlers staying at 1
					// shows the handler is added once.
					grid.currentCell = new iGCellNavigator(r, 1);
					Press(grid, 'a');
					Press(grid.editTextBox, 'p');
					Assert.True(grid.dropDownManager.IsShown());
					Assert.Equal(1, list.Handlers);
					list.Choose(1);
					Assert.Equal(2, grid.Cells[r, 0].Value);
				}
				Assert.Equal("pp", list.Forwarded);
			}
		}
	}
}
