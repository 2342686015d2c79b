using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Printing
{
    /// <summary>
    /// The print preview window of iGPrintManager: a toolbar over a preview of the document. The
    /// strings and settings are read once, when the window is built.
    /// </summary>
    internal class iGPrintPreviewForm : Form
    {
        // fields
        private readonly PrintDocument mDocument;
        private readonly PrintPreviewControl mPreview = new PrintPreviewControl();
        private readonly ToolStripTextBox mCurrentPage = new ToolStripTextBox();
        private readonly ToolStripLabel mPageCountLabel = new ToolStripLabel();
        private int mPageCount;

        // constructors
        internal iGPrintPreviewForm(PrintDocument document, iGPrintPreviewSettings settings, iGUIStringsPrintPreview strings)
        {
            mDocument = document;
            Text = strings.Caption;
            WindowState = settings.WindowState;
            Width = 800;
            Height = 600;

            ToolStrip toolbar = new ToolStrip();
            toolbar.Items.Add(CreateButton(strings.PrintButtonTip, strings.PrintButtonTip, delegate { PrintDocument(); }));
            toolbar.Items.Add(CreateButton(strings.PrintDialogButtonTip, strings.PrintDialogButtonTip, delegate { ShowPrintDialog(); }));
            toolbar.Items.Add(CreateButton(strings.PageSetupButtonTip, strings.PageSetupButtonTip, delegate { ShowPageSetupDialog(); }));
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(CreateButton("+", strings.ZoomInButtonTip, delegate { StepZoom(1); }));
            toolbar.Items.Add(CreateButton("-", strings.ZoomOutButtonTip, delegate { StepZoom(-1); }));
            toolbar.Items.Add(CreateZoomDropDown(strings));
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(CreateButton("1", strings.ViewPages1ButtonTip, delegate { SetPageView(1, 1); }));
            toolbar.Items.Add(CreateButton("2", strings.ViewPages2ButtonTip, delegate { SetPageView(1, 2); }));
            toolbar.Items.Add(CreateButton("3", strings.ViewPages3ButtonTip, delegate { SetPageView(1, 3); }));
            toolbar.Items.Add(CreateButton("4", strings.ViewPages4ButtonTip, delegate { SetPageView(2, 2); }));
            toolbar.Items.Add(CreateButton("6", strings.ViewPages6ButtonTip, delegate { SetPageView(2, 3); }));
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(CreateButton("|<", strings.FirstPageButtonTip, delegate { mPreview.StartPage = 0; }));
            toolbar.Items.Add(CreateButton("<", strings.PreviousPageButtonTip, delegate { mPreview.StartPage = Math.Max(mPreview.StartPage - 1, 0); }));
            toolbar.Items.Add(CreateButton(">", strings.NextPageButtonTip, delegate { mPreview.StartPage = Math.Min(mPreview.StartPage + 1, Math.Max(mPageCount - 1, 0)); }));
            toolbar.Items.Add(CreateButton(">|", strings.LastPageButtonTip, delegate { mPreview.StartPage = Math.Max(mPageCount - 1, 0); }));
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add(new ToolStripLabel(strings.PageLabelText));
            mCurrentPage.ToolTipText = strings.CurrentPageTextBoxTip;
            mCurrentPage.KeyDown += CurrentPageKeyDown;
            toolbar.Items.Add(mCurrentPage);
            toolbar.Items.Add(new ToolStripLabel(strings.OfPagesLabelText));
            toolbar.Items.Add(mPageCountLabel);

            mPreview.Dock = DockStyle.Fill;
            mPreview.Document = document;
            SetZoom(settings.Zoom);
            mPreview.StartPageChanged += delegate { ShowPageNumbers(); };
            // The preview prints the document to draw it; counting its pages here keeps "of N"
            // up to date after every page setup change.
            document.BeginPrint += delegate { mPageCount = 0; };
            document.PrintPage += delegate { mPageCount++; };
            document.EndPrint += delegate { ShowPageNumbers(); };

            // The page box gets its text before the toolbar joins the form: under Mono a text box
            // that is still empty then is laid out one pixel wide.
            ShowPageNumbers();
            Controls.Add(mPreview);
            Controls.Add(toolbar);
        }

        // methods
        private static ToolStripButton CreateButton(string text, string tip, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text, null, click);
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.ToolTipText = tip;
            return button;
        }

        private ToolStripDropDownButton CreateZoomDropDown(iGUIStringsPrintPreview strings)
        {
            ToolStripDropDownButton dropDown = new ToolStripDropDownButton(strings.ZoomDropDownButtonTip);
            dropDown.ToolTipText = strings.ZoomDropDownButtonTip;
            foreach (iGPrintPreviewZoom zoom in Enum.GetValues(typeof(iGPrintPreviewZoom)))
            {
                iGPrintPreviewZoom itemZoom = zoom;
                string text = zoom == iGPrintPreviewZoom.Auto ? strings.ZoomAutoMenuItemText : (int)zoom + "%";
                dropDown.DropDownItems.Add(text, null, delegate { SetZoom(itemZoom); });
            }
            return dropDown;
        }

        private void SetZoom(iGPrintPreviewZoom zoom)
        {
            if (zoom == iGPrintPreviewZoom.Auto)
                mPreview.AutoZoom = true;
            else
                mPreview.Zoom = (int)zoom / 100.0;
        }

        /// <summary>
        /// Goes to the next zoom level above (direction 1) or below (direction -1) the zoom shown;
        /// past the last level the zoom stays.
        /// </summary>
        private void StepZoom(int direction)
        {
            int current = (int)Math.Round(GetShownZoom() * 100);
            Array zooms = Enum.GetValues(typeof(iGPrintPreviewZoom));
            for (int i = 0; i < zooms.Length; i++)
            {
                iGPrintPreviewZoom zoom = (iGPrintPreviewZoom)zooms.GetValue(direction > 0 ? i : zooms.Length - 1 - i);
                if (zoom != iGPrintPreviewZoom.Auto && ((int)zoom - current) * direction > 0)
                {
                    SetZoom(zoom);
                    return;
                }
            }
        }

        /// <summary>
        /// The zoom the preview shows. While AutoZoom is on, Mono leaves Zoom at its last fixed
        /// value (0 at first); its Auto lays the pages out as wide as the columns allow inside an
        /// 8-pixel padding, and no taller than the height shared by one row more than it shows.
        /// </summary>
        private double GetShownZoom()
        {
            if (!mPreview.AutoZoom || !iGPrintManager.IsMono)
                return mPreview.Zoom;
            const int padding = 8;
            PageSettings settings = mDocument.DefaultPageSettings;
            PaperSize paper = settings.PaperSize;
            int pageWidth = settings.Landscape ? paper.Height : paper.Width;
            int pageHeight = settings.Landscape ? paper.Width : paper.Height;
            Size client = mPreview.ClientSize;
            int width = (client.Width - (mPreview.Columns + 1) * padding) / mPreview.Columns;
            int height = (client.Height - (mPreview.Rows + 2) * padding) / (mPreview.Rows + 1);
            return Math.Min((double)width / pageWidth, (double)height / pageHeight);
        }

        private void SetPageView(int rows, int columns)
        {
            mPreview.Rows = rows;
            mPreview.Columns = columns;
        }

        /// <summary>
        /// Under Mono the preview control leaves its preview controller on the document, so the
        /// document prints through the usual controller and gets the preview's one back.
        /// </summary>
        private void PrintDocument()
        {
            PrintController previewController = mDocument.PrintController;
            mDocument.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
            try
            {
                mDocument.Print();
            }
            finally
            {
                mDocument.PrintController = previewController;
            }
        }

        private void ShowPrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = mDocument;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    PrintDocument();
            }
        }

        private void ShowPageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = mDocument;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    mPreview.InvalidatePreview();
            }
        }

        private void CurrentPageKeyDown(object sender, KeyEventArgs e)
        {
            int page;
            if (e.KeyCode == Keys.Enter && int.TryParse(mCurrentPage.Text, out page))
                mPreview.StartPage = Math.Min(Math.Max(page, 1), Math.Max(mPageCount, 1)) - 1;
        }

        private void ShowPageNumbers()
        {
            mCurrentPage.Text = (mPreview.StartPage + 1).ToString();
            mPageCountLabel.Text = mPageCount.ToString();
        }
    }
}
