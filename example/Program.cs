using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new ExampleForm());
		}
	}

	/// <summary>
	/// A form that holds a grid: a tree of folders and files with text, formatted numbers,
	/// dates, a check box column, images from an image list and one row in its own colours.
	/// The grid is larger than the form, so both scroll bars show.
	/// </summary>
	class ExampleForm : Form
	{
		readonly iGrid grid = new iGrid();
		readonly ImageList images = new ImageList();

		public ExampleForm()
		{
			Text = "iGridLib example";
			Width = 640;
			Height = 480;

			images.ImageSize = new Size(16, 16);
			images.Images.Add(MakeImage(Color.Goldenrod));
			images.Images.Add(MakeImage(Color.SteelBlue));

			grid.Dock = DockStyle.Fill;
			grid.BeginInit();
			grid.GroupBoxVisible = true;
			iGCol name = grid.Cols.Add("Name");
			name.Text = "Name";
			name.Width = 200;
			name.CellStyle = new iGCellStyle { ImageList = images, TextAlign = iGContentAlignment.MiddleLeft, ImageAlign = iGContentAlignment.MiddleLeft };
			iGCol size = grid.Cols.Add("Size");
			size.Text = "Size";
			size.Width = 110;
			size.CellStyle = new iGCellStyle { FormatString = "{0:N0} KB", TextAlign = iGContentAlignment.MiddleRight };
			iGCol modified = grid.Cols.Add("Modified");
			modified.Text = "Modified";
			modified.Width = 140;
			modified.CellStyle = new iGCellStyle { FormatString = "{0:yyyy-MM-dd}", TextAlign = iGContentAlignment.MiddleLeft };
			iGCol shared = grid.Cols.Add("Shared");
			shared.Text = "Shared";
			shared.Width = 60;
			shared.CellStyle = new iGCellStyle { Type = iGCellType.CheckBox, ImageAlign = iGContentAlignment.MiddleCenter };
			iGCol notes = grid.Cols.Add("Notes");
			notes.Text = "Notes";
			notes.Width = 220;
			notes.CellStyle = new iGCellStyle { TextAlign = iGContentAlignment.MiddleLeft };
			iGCol status = grid.Cols.Add("Status");
			status.Text = "Status";
			status.Width = 90;
			status.CellStyle = new iGCellStyle { DropDownControl = new ItemList("New", "In work", "Done"), TextAlign = iGContentAlignment.MiddleLeft };

			DateTime start = new DateTime(2026, 1, 1);
			for (int folder = 0; folder < 20; folder++)
			{
				AddRow(0, "Folder " + folder, 0, folder * 4096, start.AddDays(folder), folder % 2 == 0, "files of project " + folder);
				for (int file = 0; file < 4; file++)
				{
					int depth = file == 3 ? 2 : 1;
					AddRow(depth, "File " + folder + "." + file, 1, folder * 1024 + file * 37, start.AddDays(folder), file % 2 == 1, "");
				}
			}
			grid.Rows[3].CellStyle = new iGCellStyle { BackColor = Color.LightYellow, ForeColor = Color.DarkRed };
			grid.EndInit();
			Controls.Add(grid);
			AddPrintButtons();
		}

		/// <summary>
		/// A toolbar over the grid with "Print preview" and "Print": the print manager prints the
		/// grid with the form's caption in the page header and the page numbers in the footer.
		/// </summary>
		void AddPrintButtons()
		{
			var printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
			printManager.PrintedGrid = grid;
			printManager.Header.LeftSection.Text = Text;
			printManager.Footer.RightSection.Text = "Page %[PageNumber] of %[PageCount]";
			ToolStrip toolbar = new ToolStrip();
			toolbar.Dock = DockStyle.Top;
			toolbar.Items.Add("Print preview", null, delegate { printManager.PrintPreview(); });
			toolbar.Items.Add("Print", null, delegate { printManager.Print(); });
			Controls.Add(toolbar);
		}

		void AddRow(int level, string name, int image, int size, DateTime modified, bool shared, string notes)
		{
			iGRow row = grid.Rows.Add();
			row.Level = level;
			row.Cells[0].Value = name;
			row.Cells[0].ImageIndex = image;
			row.Cells[1].Value = size;
			row.Cells[2].Value = modified;
			row.Cells[3].Value = shared;
			row.Cells[4].Value = notes;
			row.Cells[5].Value = "New";
			if (row.Index > 0)
			{
				// A row with deeper rows under it shows a tree button.
				iGRow parent = grid.Rows[row.Index - 1];
				if (parent.Level < level)
					parent.TreeButton = iGTreeButtonState.Visible;
			}
			row.TreeButton = iGTreeButtonState.Hidden;
		}

		static Bitmap MakeImage(Color color)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Brush brush = new SolidBrush(color))
			{
				g.Clear(Color.Transparent);
				g.FillRectangle(brush, 2, 3, 12, 10);
				g.DrawRectangle(Pens.Black, 2, 3, 11, 9);
			}
			return bitmap;
		}
	}

	/// <summary>
	/// A drop-down list of texts for a cell (the library ships none): the combo button or F4 shows
	/// it, a click or Return stores the chosen text, and a typed text that names an item is taken
	/// as that item.
	/// </summary>
	class ItemList : ListBox, IiGDropDownControl
	{
		public ItemList(params string[] items)
		{
			Items.AddRange(items);
			IntegralHeight = false;
			Height = items.Length * ItemHeight + 4;
		}
		public ImageList ImageList { get { return null; } }
		public bool AutoSubstitution { get { return true; } }
		public object GetItemByValue(object value, bool firstByText) { return value != null && Items.Contains(value) ? value : null; }
		public object GetItemByText(string text) { return GetItemByValue(text, true); }
		public object GetItemValue(object item) { return item; }
		public int GetItemImageIndex(object item) { return -1; }
		public event iGAutoCompleteControlValueSelectedEventHandler ValueSelected;
		public Control GetDropDownControl(iGrid grid, Font font, Type interfaceType) { Font = font; return this; }
		protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); Choose(); }
		protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Return) Choose(); }
		void Choose()
		{
			if (SelectedItem != null && ValueSelected != null)
				ValueSelected(this, new iGAutoCompleteControlValueSelectedEventArgs { Value = SelectedItem });
		}
	}
}
