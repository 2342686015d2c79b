using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace EvteRio.Windows.iGridLib.Printing
{
    /// <summary>
    /// Prints and print-previews a grid: every page carries the Header band at the top, the Footer
    /// band at the bottom and a part of the grid between them.
    /// </summary>
    public class iGPrintManager : Component
    {
        // fields
        /// <summary>
        /// The default indents leave a gap between each band and the grid; the band sides start at
        /// the page margins.
        /// </summary>
        private const int DefaultBandGap = 10;

        /// <summary>Printing runs under Mono, whose printing and preview need the workarounds here.</summary>
        internal static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private readonly iGPageBand m_Header = new iGPageBand(new iGIndent(0, 0, 0, DefaultBandGap));
        private readonly iGPageBand m_Footer = new iGPageBand(new iGIndent(0, DefaultBandGap, 0, 0));
        private readonly iGPrintPreviewSettings m_PreviewSettings = new iGPrintPreviewSettings();
        private readonly iGUIStrings m_UserInterfaceStrings = new iGUIStrings();
        private iGrid m_PrintedGrid;

        // constructors
        public iGPrintManager()
        {
        }

        // methods
        /// <summary>
        /// Prints PrintedGrid to the default printer.
        /// </summary>
        public void Print()
        {
            Print(null);
        }

        /// <summary>
        /// Prints the grid to the default printer; a null grid prints PrintedGrid.
        /// </summary>
        public void Print(iGrid grid)
        {
            using (PrintDocument document = CreateDocument(grid))
                document.Print();
        }

        /// <summary>
        /// Shows PrintedGrid in the print preview window.
        /// </summary>
        public void PrintPreview()
        {
            PrintPreview(null);
        }

        /// <summary>
        /// Shows the grid in the print preview window; a null grid shows PrintedGrid. The window
        /// reads PreviewSettings and UserInterfaceStrings when it is built.
        /// </summary>
        public void PrintPreview(iGrid grid)
        {
            using (PrintDocument document = CreateDocument(grid))
            using (iGPrintPreviewForm form = new iGPrintPreviewForm(document, m_PreviewSettings, m_UserInterfaceStrings.PrintPreview))
                form.ShowDialog();
        }

        /// <summary>
        /// The document Print and PrintPreview use; it lays the pages out again each time it is
        /// printed.
        /// </summary>
        internal PrintDocument CreateDocument(iGrid grid)
        {
            if (grid == null)
                grid = m_PrintedGrid;
            if (grid == null)
                throw new InvalidOperationException(ErrorMessages.GridNotSpecifiedError);
            return new GridPrintDocument(this, grid);
        }

        #region ShouldSerialize/Reset

        private bool ShouldSerializeHeader()
        {
            return DefaultValueHelper.HasNonDefaultProperties(Header);
        }

        private bool ShouldSerializeFooter()
        {
            return DefaultValueHelper.HasNonDefaultProperties(Footer);
        }

        private bool ShouldSerializePreviewSettings()
        {
            return DefaultValueHelper.HasNonDefaultProperties(PreviewSettings);
        }

        private bool ShouldSerializeUserInterfaceStrings()
        {
            return DefaultValueHelper.HasNonDefaultProperties(UserInterfaceStrings);
        }

        private void ResetHeader()
        {
            DefaultValueHelper.ResetProperties(Header);
        }

        private void ResetFooter()
        {
            DefaultValueHelper.ResetProperties(Footer);
        }

        private void ResetPreviewSettings()
        {
            DefaultValueHelper.ResetProperties(PreviewSettings);
        }

        private void ResetUserInterfaceStrings()
        {
            DefaultValueHelper.ResetProperties(UserInterfaceStrings);
        }

        #endregion

        // properties
        /// <summary>
        /// Determines the header that will be printed on all the pages.
        /// </summary>
        [Description(PrintManagerDescriptions.HeaderDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        public iGPageBand Header
        {
            get { return m_Header; }
        }

        /// <summary>
        /// Determines the footer that will be printed on all the pages.
        /// </summary>
        [Description(PrintManagerDescriptions.FooterDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        public iGPageBand Footer
        {
            get { return m_Footer; }
        }

        /// <summary>
        /// The initial settings for the print preview window.
        /// </summary>
        [Description(PrintManagerDescriptions.PreviewSettingsDescription)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        public iGPrintPreviewSettings PreviewSettings
        {
            get { return m_PreviewSettings; }
        }

        /// <summary>
        /// Allows you to specify standard strings used in the user interface.
        /// </summary>
        [Description(PrintManagerDescriptions.UserInterfaceStringsDescription)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.iGrid.Design.v3.0, Version=3.0.42.0")]
        public iGUIStrings UserInterfaceStrings
        {
            get { return m_UserInterfaceStrings; }
        }

        /// <summary>
        /// Determines the grid to be printed by the manager. You can either set up this property or
        /// each time pass the grid to the manager's methods when needed.
        /// </summary>
        [Description(PrintManagerDescriptions.PrintedGridDescription)]
        [DefaultValue(null)]
        public iGrid PrintedGrid
        {
            get { return m_PrintedGrid; }
            set { m_PrintedGrid = value; }
        }

        #region Pages

        /// <summary>
        /// One printing of a grid as it shows: its shown rows and columns, in display order. Columns
        /// are split into page-wide groups; the rows of each group run down the pages before the
        /// next group starts. Sizes are taken in display units (1/100 inch), one unit per screen
        /// pixel of the grid.
        /// </summary>
        private sealed class GridPrintDocument : PrintDocument
        {
            private static readonly Color GridLineColor = SystemColors.ControlDark;
            private const int PrinterBitmapDpi = 300;

            private readonly iGPrintManager mManager;
            private readonly iGrid mGrid;
            // Mono turns the owner form, and so the grid, disabled while the modal preview window
            // is open; the cells are printed with the Enabled the grid had when the document was made.
            private readonly bool mGridEnabled;
            private PageSettings mLandscapeSettings;

            // per printing, set in OnBeginPrint and on the first page
            private int[] mRows;
            private List<int[]> mColumnPages;
            private int mPageNumber;
            private int mPageCount;
            private int mColumnPage;
            private int mRowPosition;

            internal GridPrintDocument(iGPrintManager manager, iGrid grid)
            {
                mManager = manager;
                mGrid = grid;
                mGridEnabled = grid.Enabled;
            }

            protected override void OnBeginPrint(PrintEventArgs e)
            {
                // Mono sizes the preview pages and the printed pages' bitmap from the paper alone,
                // and has the printer turn every landscape page after the first. A landscape page
                // is printed as the paper turned on its side; OnEndPrint puts the settings back.
                if (IsMono && DefaultPageSettings.Landscape)
                {
                    mLandscapeSettings = DefaultPageSettings;
                    PageSettings turned = (PageSettings)mLandscapeSettings.Clone();
                    PaperSize paper = turned.PaperSize;
                    turned.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
                    turned.Landscape = false;
                    DefaultPageSettings = turned;
                }
                List<int> rows = new List<int>();
                for (int i = 0; i < mGrid.Rows.Count; i++)
                    if (mGrid.IsRowShown(i))
                        rows.Add(i);
                mRows = rows.ToArray();
                mColumnPages = null;
                mPageNumber = 0;
                mPageCount = 0;
                mColumnPage = 0;
                mRowPosition = 0;
                base.OnBeginPrint(e);
            }

            protected override void OnEndPrint(PrintEventArgs e)
            {
                if (mLandscapeSettings != null)
                {
                    DefaultPageSettings = mLandscapeSettings;
                    mLandscapeSettings = null;
                }
                base.OnEndPrint(e);
            }

            protected override void OnPrintPage(PrintPageEventArgs e)
            {
                if (IsMono && !PrintController.IsPreview)
                {
                    // Under Mono (libgdiplus) a printer's Graphics puts text in the wrong place and
                    // drops text clipped to a layout rectangle, so the page is drawn on a bitmap,
                    // as the preview draws it, and the bitmap is printed.
                    Rectangle page = e.PageBounds;
                    using (Bitmap bitmap = new Bitmap(page.Width * PrinterBitmapDpi / 100, page.Height * PrinterBitmapDpi / 100))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.ScaleTransform(PrinterBitmapDpi / 100f, PrinterBitmapDpi / 100f);
                            DrawPage(g, e);
                        }
                        e.Graphics.DrawImage(bitmap, page);
                    }
                }
                else
                    DrawPage(e.Graphics, e);
                base.OnPrintPage(e);
            }

            private void DrawPage(Graphics g, PrintPageEventArgs e)
            {
                Rectangle margins = e.MarginBounds;
                int headerHeight = GetBandHeight(g, mManager.Header);
                int footerHeight = GetBandHeight(g, mManager.Footer);
                Rectangle area = new Rectangle(margins.Left, margins.Top + headerHeight,
                    margins.Width, margins.Height - headerHeight - footerHeight);
                int rowHdrWidth = GetRowHdrWidth();
                int colHdrHeight = GetColHdrHeight();
                int rowsHeight = area.Height - colHdrHeight;

                if (mColumnPages == null)
                {
                    mColumnPages = GetColumnPages(area.Width - rowHdrWidth);
                    // The pages are counted up front only when a band prints the page count.
                    if (mManager.Header.HasPageCountTag || mManager.Footer.HasPageCountTag)
                    {
                        int rowPages = 0;
                        int position = 0;
                        do
                        {
                            position = GetNextRowPosition(position, rowsHeight);
                            rowPages++;
                        } while (position < mRows.Length);
                        mPageCount = rowPages * mColumnPages.Count;
                    }
                }

                mPageNumber++;
                DrawBand(g, mManager.Header, new Rectangle(margins.Left, margins.Top, margins.Width, headerHeight));
                DrawBand(g, mManager.Footer, new Rectangle(margins.Left, margins.Bottom - footerHeight, margins.Width, footerHeight));

                int next = GetNextRowPosition(mRowPosition, rowsHeight);
                Region clip = g.Clip;
                g.SetClip(area);
                mGrid.PrintEnabled = mGridEnabled;
                try
                {
                    DrawGrid(g, area.Left, area.Top, mColumnPages[mColumnPage], mRowPosition, next, rowHdrWidth, colHdrHeight);
                }
                finally
                {
                    mGrid.PrintEnabled = null;
                    g.Clip = clip;
                    clip.Dispose();
                }

                if (next >= mRows.Length)
                {
                    next = 0;
                    mColumnPage++;
                }
                mRowPosition = next;
                e.HasMorePages = mColumnPage < mColumnPages.Count;
            }

            // bands

            /// <summary>
            /// The space a band takes: its indents around the height of its tallest text, or
            /// nothing when no section has a text.
            /// </summary>
            private int GetBandHeight(Graphics g, iGPageBand band)
            {
                int height = Math.Max(GetSectionHeight(g, band.LeftSection),
                    Math.Max(GetSectionHeight(g, band.MiddleSection), GetSectionHeight(g, band.RightSection)));
                if (height == 0)
                    return 0;
                return band.Indent.Top + height + band.Indent.Bottom;
            }

            private int GetSectionHeight(Graphics g, iGPageBandSection section)
            {
                if (section.Text == null || section.Text.Length == 0)
                    return 0;
                return (int)Math.Ceiling(GetSectionFont(section).GetHeight(g));
            }

            private Font GetSectionFont(iGPageBandSection section)
            {
                return section.Font != null ? section.Font : mGrid.Font;
            }

            private void DrawBand(Graphics g, iGPageBand band, Rectangle bounds)
            {
                if (bounds.Height == 0)
                    return;
                iGIndent indent = band.Indent;
                Rectangle textBounds = new Rectangle(bounds.Left + indent.Left, bounds.Top + indent.Top,
                    bounds.Width - indent.Left - indent.Right, bounds.Height - indent.Top - indent.Bottom);
                DrawSection(g, band.LeftSection, textBounds, StringAlignment.Near);
                DrawSection(g, band.MiddleSection, textBounds, StringAlignment.Center);
                DrawSection(g, band.RightSection, textBounds, StringAlignment.Far);
            }

            private void DrawSection(Graphics g, iGPageBandSection section, Rectangle bounds, StringAlignment alignment)
            {
                string text = section.GetFormattedText(mPageNumber, mPageCount);
                if (text == null)
                    return;
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                {
                    format.Alignment = alignment;
                    format.LineAlignment = StringAlignment.Near;
                    g.DrawString(text, GetSectionFont(section), Brushes.Black, bounds, format);
                }
            }

            // grid layout

            /// <summary>
            /// The shown columns in display order, in groups that fit the width; a column wider than
            /// the width gets a page of its own and is cut at the page edge. There is always one
            /// group, so a grid without columns still prints a page.
            /// </summary>
            private List<int[]> GetColumnPages(int width)
            {
                List<int[]> pages = new List<int[]>();
                List<int> page = new List<int>();
                int pageWidth = 0;
                for (int order = 0; order < mGrid.ColCount; order++)
                {
                    if (!mGrid.IsOrderShown(order))
                        continue;
                    // The grid's internal column index is one higher than the public one.
                    int i = mGrid.ColIndexesByOrder[order] - 1;
                    iGCol col = mGrid.Cols[i];
                    if (page.Count > 0 && pageWidth + col.Width > width)
                    {
                        pages.Add(page.ToArray());
                        page.Clear();
                        pageWidth = 0;
                    }
                    page.Add(i);
                    pageWidth += col.Width;
                }
                pages.Add(page.ToArray());
                return pages;
            }

            /// <summary>
            /// The position in mRows of the first row that does not fit below the row at the given
            /// position; at least one row goes on each page.
            /// </summary>
            private int GetNextRowPosition(int position, int height)
            {
                int used = 0;
                int next = position;
                while (next < mRows.Length)
                {
                    int rowHeight = mGrid.Rows[mRows[next]].Height;
                    if (next > position && used + rowHeight > height)
                        break;
                    used += rowHeight;
                    next++;
                }
                return next;
            }

            /// <summary>
            /// The grid has no public row header width; the header bounds of a row give it.
            /// </summary>
            private int GetRowHdrWidth()
            {
                if (mRows.Length == 0)
                    return 0;
                return mGrid.Rows[mRows[0]].HdrBounds.Width;
            }

            /// <summary>
            /// The height the grid shows its column header row (level 0) at.
            /// </summary>
            private int GetColHdrHeight()
            {
                return mGrid.columnHeaderRows[0].Height;
            }

            // grid drawing

            private void DrawGrid(Graphics g, int left, int top, int[] columns, int firstRow, int endRow, int rowHdrWidth, int colHdrHeight)
            {
                int right = left + rowHdrWidth;
                foreach (int col in columns)
                    right += mGrid.Cols[col].Width;

                // The column header row; the corner cell above the row header comes first.
                int x = left;
                if (rowHdrWidth > 0)
                {
                    mGrid.DrawRowHeaderColHdrContents(g, x, top, rowHdrWidth, colHdrHeight, true, false, x, rowHdrWidth, true);
                    x += rowHdrWidth;
                }
                foreach (int col in columns)
                {
                    int width = mGrid.Cols[col].Width;
                    mGrid.DrawColHdrContents(g, 0, col, x, top, width, colHdrHeight, true, false, x, width, true, true);
                    x += width;
                }

                // The rows; even and odd count from the first visible row of the grid.
                int y = top + colHdrHeight;
                for (int position = firstRow; position < endRow; position++)
                {
                    int row = mRows[position];
                    int height = mGrid.Rows[row].Height;
                    bool isEven = position % 2 == 0;
                    x = left;
                    if (rowHdrWidth > 0)
                    {
                        mGrid.DrawRowHdrContents(g, row, x, y, rowHdrWidth, height, true, false, true);
                        x += rowHdrWidth;
                    }
                    foreach (int col in columns)
                    {
                        // The tree column's content starts at the row's level indent, as on screen;
                        // its background spans the whole column.
                        int width = mGrid.Cols[col].Width;
                        int indent = Math.Min(mGrid.GetTreeIndent(row, mGrid.GetColumnOrder(col + 1)), width);
                        mGrid.DrawCellContents(g, row, col, x + indent, y, width - indent, height, true, x, width, height,
                            isEven, !isEven, false, false, true, iGTreeBranchState.NotSpecified, false, true, true);
                        x += width;
                    }
                    y += height;
                }

                // The grid lines: the outer top and left edges, then the bottom and right edge of
                // every cell.
                using (Pen pen = new Pen(GridLineColor))
                {
                    g.DrawLine(pen, left, top, right - 1, top);
                    g.DrawLine(pen, left, top, left, y - 1);
                    g.DrawLine(pen, left, top + colHdrHeight - 1, right - 1, top + colHdrHeight - 1);
                    int lineY = top + colHdrHeight;
                    for (int position = firstRow; position < endRow; position++)
                    {
                        lineY += mGrid.Rows[mRows[position]].Height;
                        g.DrawLine(pen, left, lineY - 1, right - 1, lineY - 1);
                    }
                    x = left + rowHdrWidth;
                    if (rowHdrWidth > 0)
                        g.DrawLine(pen, x - 1, top, x - 1, y - 1);
                    foreach (int col in columns)
                    {
                        x += mGrid.Cols[col].Width;
                        g.DrawLine(pen, x - 1, top, x - 1, y - 1);
                    }
                }
            }
        }

        #endregion
    }
}
