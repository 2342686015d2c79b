/*
 * Tests the grid print manager by rendering its documents through a preview controller and
 * comparing the resulting page bitmaps. Grid builds a uniform grid of 100-unit cells, and Preview
 * prints it on a fixed 500 x 1100 paper size with 50-unit margins. Pixels, HasRed and LeftMost
 * then read each page's pixels as colours. Most checks style one cell or header with a distinctive
 * colour and look for that colour on the pages. The last test reaches private ShouldSerialize and
 * Reset methods by reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Printing;
using Xunit;

namespace EvteRio.Windows.iGridLib.Tests
{
	public class PrintManagerTests
	{
		static object CallPrivate(object target, string name)
		{
			// Only instance non-public methods are searched, and they are invoked with no
			// arguments, so the named method must be parameterless.
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
		}

		// count rows 100 high in three columns 100 wide; cell (r, c) holds "r,c".
		static iGrid Grid(int count)
		{
			var grid = new iGrid();
			for (int c = 0; c < 3; c++)
				grid.Cols.Add("Col " + c).Width = 100;
			// The rows are added before the loop because it sets their heights and cell values by
			// index.
			grid.Rows.AddRange(count);
			for (int r = 0; r < count; r++)
			{
				grid.Rows[r].Height = 100;
				for (int c = 0; c < 3; c++)
					grid.Cells[r, c].Value = r + "," + c;
			}
			return grid;
		}

		// Preview-renders the manager's document on 500 x 1100 pages whose margins leave 400 x 1000.
		static Bitmap[] Preview(iGPrintManager manager, iGrid grid)
		{
			using (PrintDocument document = manager.CreateDocument(grid))
				return Preview(document);
		}

		static Bitmap[] Preview(PrintDocument document)
		{
			// Paper size and margins are in hundredths of an inch, so the printable area is 400 x
			// 1000. The test arithmetic below relies on that.
			document.DefaultPageSettings.PaperSize = new PaperSize("Test", 500, 1100);
			document.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
			var controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			// Each preview image is copied into a new Bitmap, so the pages can be used after the
			// controller is gone.
			return controller.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToArray();
		}

		static int[] Pixels(Bitmap bitmap)
		{
			// In 32bpp ARGB each row's stride is width x 4 bytes, so the locked rows lie back to
			// back. One int per pixel then covers the whole image.
			var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			var pixels = new int[bitmap.Width * bitmap.Height];
			System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			bitmap.UnlockBits(data);
			return pixels;
		}

		static bool HasRed(Bitmap page)
		{
			// The loose thresholds also catch anti-aliased red text, which is rarely pure 255,0,0.
			return Pixels(page).Select(Color.FromArgb).Any(p => p.R > 200 && p.G < 120 && p.B < 120);
		}

		[Fact]
		public void RowsRunOnToTheNextPagesAndTheFirstCellIsOnTheFirstPage()
		{
			iGrid grid = Grid(200);
			grid.Cells[0, 0].Style = new iGCellStyle { ForeColor = Color.Red };
			Bitmap[] pages = Preview(new iGPrintManager { PrintedGrid = grid }, null);
			// 1000 high less the column header leaves 9 rows of 100 a page.
			Assert.Equal(23, pages.Length);
			Assert.True(HasRed(pages[0]));
			// Only cell (0,0) is red, so its colour must not show up again when the column header
			// repeats on later pages.
			Assert.False(HasRed(pages[1]));
		}

		[Fact]
		public void ColumnsWiderThanThePageGoOnFurtherPages()
		{
			iGrid grid = Grid(5);
			grid.Cols[2].Width = 250;
			// The columns are 100 + 100 + 250 = 450 wide, which exceeds the 400 printable width.
			// Five rows plus the header fit in the height, so the result is exactly one extra
			// page.
			Assert.Equal(2, Preview(new iGPrintManager(), grid).Length);
		}

		[Fact]
		public void HeaderAndFooterCarryThePageNumbers()
		{
			iGrid grid = Grid(30);
			var tagged = new iGPrintManager();
			tagged.Header.MiddleSection.Text = "%[PageNumber] of %[PageCount]";
			tagged.Footer.RightSection.Text = "Page %[PageNumber]";
			Bitmap[] pages = Preview(tagged, grid);
			Assert.True(pages.Length > 2);

			// The same document with the second page's texts written out.
			var written = new iGPrintManager();
			written.Header.MiddleSection.Text = "2 of " + pages.Length;
			written.Footer.RightSection.Text = "Page 2";
			Bitmap[] expected = Preview(written, grid);
			// Page 2 of the tagged document must match pixel for pixel the document whose texts
			// are already written out.
			Assert.Equal(Pixels(expected[1]), Pixels(pages[1]));
			// Page 1 of the tagged document reads "1 of N", so it must differ from the written
			// document's fixed "2 of N".
			Assert.NotEqual(Pixels(expected[0]), Pixels(pages[0]));
		}

		// The leftmost x of a pixel near the colour, or -1.
		static int LeftMost(Bitmap page, Color color)
		{
			int[] pixels = Pixels(page);
			int left = -1;
			for (int i = 0; i < pixels.Length; i++)
			{
				Color p = Color.FromArgb(pixels[i]);
				// The summed RGB distance below 60 tolerates anti-aliasing. Each pixel's x is its
				// index modulo the page width.
				if (Math.Abs(p.R - color.R) + Math.Abs(p.G - color.G) + Math.Abs(p.B - color.B) < 60 && (left < 0 || i % page.Width < left))
					left = i % page.Width;
			}
			return left;
		}

		[Fact]
		public void PrintsTheShownRowsInDisplayOrderWithTheTreeIndent()
		{
			iGrid grid = Grid(4);
			// Row 0 is collapsed over row 1; row 2 is expanded over row 3.
			grid.Rows[1].Level = 1;
			grid.Rows[3].Level = 1;
			grid.Rows[0].TreeButton = iGTreeButtonState.Visible;
			grid.Rows[0].Expanded = false;
			grid.Cells[1, 1].Style = new iGCellStyle { BackColor = Color.Red };
			// Column 2 is moved before column 1.
			grid.MoveColumn(3, 2, 1);
			grid.Cells[2, 1].Style = new iGCellStyle { BackColor = Color.Lime };
			grid.Cells[2, 2].Style = new iGCellStyle { BackColor = Color.Blue };
			grid.Cells[2, 0].Value = grid.Cells[3, 0].Value = "W";
			grid.Cells[2, 0].Style = new iGCellStyle { ForeColor = Color.Magenta };
			grid.Cells[3, 0].Style = new iGCellStyle { ForeColor = Color.Cyan };

			Bitmap page = Preview(new iGPrintManager(), grid).Single();
			// Row 1, which is red, sits under the collapsed row 0, so it must not be printed.
			Assert.False(HasRed(page));
			Assert.True(LeftMost(page, Color.Blue) < LeftMost(page, Color.Lime));
			// The preview bitmap is wider than the 500-unit paper, so grid pixels are scaled to
			// bitmap pixels. The 2-pixel tolerance absorbs rounding.
			float scale = page.Width / 500f;
			// Rows 2 and 3 show the same text "W" at levels 0 and 1, so their left edges differ by
			// one level indent.
			Assert.InRange(LeftMost(page, Color.Cyan) - LeftMost(page, Color.Magenta), grid.LevelIndent * scale - 2, grid.LevelIndent * scale + 2);
		}

		[Fact]
		public void AGridWithoutRowsPrintsItsHeaderRow()
		{
			iGrid grid = Grid(0);
			grid.Cols[1].ColHdrStyle = new iGColHdrStyle { ForeColor = Color.Red };
			Assert.True(HasRed(Preview(new iGPrintManager(), grid).Single()));
		}

		[Fact]
		public void CellsPrintDisabledOnlyWhereTheGridIs()
		{
			iGrid grid = Grid(1);
			var form = new Form();
			form.Controls.Add(grid);
			var manager = new iGPrintManager();
			// This first rendering, taken with everything enabled, is the reference for the two
			// comparisons below.
			int[] enabled = Pixels(Preview(manager, grid)[0]);
			using (PrintDocument document = manager.CreateDocument(grid))
			{
				// Mono turns the owner form off while the modal preview window is open.
				form.Enabled = false;
				Assert.Equal(enabled, Pixels(Preview(document)[0]));
			}
			form.Enabled = true;
			grid.Enabled = false;
			// Disabling the grid itself must change the printed cells.
			Assert.NotEqual(enabled, Pixels(Preview(manager, grid)[0]));
		}

		[Fact]
		public void LandscapePagesPreviewUprightAndTheSettingsStay()
		{
			using (PrintDocument document = new iGPrintManager().CreateDocument(Grid(5)))
			{
				document.DefaultPageSettings.Landscape = true;
				Bitmap page = Preview(document)[0];
				Assert.True(page.Width > page.Height);
				Assert.True(document.DefaultPageSettings.Landscape);
				// Printing in landscape must not swap or overwrite the document's own paper size,
				// which stays 500 wide.
				Assert.Equal(500, document.DefaultPageSettings.PaperSize.Width);
			}
		}

		[Fact]
		public void ZoomInFromAutoStepsAboveTheZoomAutoShows()
		{
			var manager = new iGPrintManager();
			using (PrintDocument document = manager.CreateDocument(Grid(5)))
			using (var form = new iGPrintPreviewForm(document, manager.PreviewSettings, manager.UserInterfaceStrings.PrintPreview))
			{
				form.Show();
				var preview = form.Controls.OfType<PrintPreviewControl>().Single();
				form.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripButton>().Single(b => b.Text == "+").PerformClick();
				// From Auto, one "+" press is expected to land on 0.25.
				Assert.Equal(0.25, preview.Zoom);
			}
		}

		[Fact]
		public void NoGridThrows()
		{
			var manager = new iGPrintManager();
			Assert.Equal(ErrorMessages.GridNotSpecifiedError, Assert.Throws<InvalidOperationException>(() => manager.Print()).Message);
			Assert.Equal(ErrorMessages.GridNotSpecifiedError, Assert.Throws<InvalidOperationException>(() => manager.PrintPreview(null)).Message);
		}

		[Fact]
		public void HeaderPreviewSettingsAndStringsSerializeOnlyWhenChangedAndReset()
		{
			var manager = new iGPrintManager();
			// The default indent is captured before any change so the check after ResetHeader can
			// compare against it.
			iGIndent indent = manager.Header.Indent;
			foreach (string name in new[] { "Header", "PreviewSettings", "UserInterfaceStrings" })
				Assert.False((bool)CallPrivate(manager, "ShouldSerialize" + name));

			manager.Header.LeftSection.Text = "x";
			manager.Header.Indent = new iGIndent(1, 2, 3, 4);
			manager.PreviewSettings.Zoom = iGPrintPreviewZoom.Zoom50;
			manager.UserInterfaceStrings.PrintPreview.Caption = "Preview";
			foreach (string name in new[] { "Header", "PreviewSettings", "UserInterfaceStrings" })
			{
				Assert.True((bool)CallPrivate(manager, "ShouldSerialize" + name));
				CallPrivate(manager, "Reset" + name);
				Assert.False((bool)CallPrivate(manager, "ShouldSerialize" + name));
			}
			Assert.Null(manager.Header.LeftSection.Text);
			Assert.Equal(indent, manager.Header.Indent);
			Assert.Equal(iGPrintPreviewZoom.Auto, manager.PreviewSettings.Zoom);
			Assert.Equal("Print Preview", manager.UserInterfaceStrings.PrintPreview.Caption);
		}
	}
}
