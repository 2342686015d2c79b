using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Printing
{
	/// <summary>
	/// Marked localizable so the designer writes each text into the form's resource file rather
	/// than into code, letting every culture carry its own captions and tips.
	/// </summary>
	[Localizable(true)]
	public sealed class iGUIStringsPrintPreview
	{
		/// <summary>
		/// Each constant is also the argument of the matching DefaultValue attribute, which needs a
		/// compile-time constant; changing one here changes both the startup text and the value the
		/// designer treats as unchanged.
		/// </summary>
		private const string DefaultCaption = "Print Preview";
		private const string DefaultPrintBtnTip = "Print";
		private const string DefaultPrintDialogBtnTip = "Print...";
		private const string DefaultPageSetupBtnTip = "Page setup...";
		private const string DefaultZoomInBtnTip = "Zoom in";
		private const string DefaultZoomOutBtnTip = "Zoom out";
		private const string DefaultZoomDropDownBtnTip = "Zoom";
		private const string DefaultZoomAutoMenuItemText = "Auto";
		private const string DefaultViewOnePageBtnTip = "One page";
		private const string DefaultViewTwoPagesBtnTip = "Two pages";
		private const string DefaultViewThreePagesBtnTip = "Three pages";
		private const string DefaultViewFourPagesBtnTip = "Four pages";
		private const string DefaultViewSixPagesBtnTip = "Six pages";
		private const string DefaultFirstPageBtnTip = "First page";
		private const string DefaultPreviousPageBtnTip = "Previous page";
		private const string DefaultNextPageBtnTip = "Next page";
		private const string DefaultLastPageBtnTip = "Last page";
		private const string DefaultPageLabelText = "Page";
		private const string DefaultCurrentPageTextBoxTip = "Current page";
		private const string DefaultOfPagesLabelText = "of";
		
		/// <summary>
		/// Fields start from the same constants named in DefaultValue, so a new instance matches
		/// its defaults and the designer serializes nothing for it until a text is edited.
		/// </summary>
		private string m_Caption = DefaultCaption;
		private string m_PrintBtnTip = DefaultPrintBtnTip;
		private string m_PrintDialogBtnTip = DefaultPrintDialogBtnTip;
		private string m_PageSetupBtnTip = DefaultPageSetupBtnTip;
		private string m_ZoomInBtnTip = DefaultZoomInBtnTip;
		private string m_ZoomOutBtnTip = DefaultZoomOutBtnTip;
		private string m_ZoomDropDownBtnTip = DefaultZoomDropDownBtnTip;
		private string m_ZoomAutoMenuItemText = DefaultZoomAutoMenuItemText;
		private string m_ViewOnePageBtnTip = DefaultViewOnePageBtnTip;
		private string m_ViewTwoPagesBtnTip = DefaultViewTwoPagesBtnTip;
		private string m_ViewThreePagesBtnTip = DefaultViewThreePagesBtnTip;
		private string m_ViewFourPagesBtnTip = DefaultViewFourPagesBtnTip;
		private string m_ViewSixPagesBtnTip = DefaultViewSixPagesBtnTip;
		private string m_FirstPageBtnTip = DefaultFirstPageBtnTip;
		private string m_PreviousPageBtnTip = DefaultPreviousPageBtnTip;
		private string m_NextPageBtnTip = DefaultNextPageBtnTip;
		private string m_LastPageBtnTip = DefaultLastPageBtnTip;
		private string m_PageLabelText = DefaultPageLabelText;
		private string m_CurrentPageTextBoxTip = DefaultCurrentPageTextBoxTip;
		private string m_OfPagesLabelText = DefaultOfPagesLabelText;
		
		/// <summary>
		/// Internal constructor: outside code cannot create its own instance and only reads or
		/// edits the one the component exposes.
		/// </summary>
		internal iGUIStringsPrintPreview()
		{
		}

		/// <summary>
		/// Gets or sets the text displayed in the print preview window caption.
		/// </summary>
		[DefaultValue(DefaultCaption)]
		[Localizable(true)]
		[Description("The text displayed in the print preview window caption.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string Caption
		{
			// Setters store whatever they get, with no check; an empty or null text is kept as
			// given.
			get { return m_Caption; }
			// Storing only the field redraws nothing on a shown preview window;
			// RefreshProperties.Repaint asks the property grid alone to repaint.
			set { m_Caption = value; }
		}
		/// <summary>
		/// Gets or sets the Print button tooltip text.
		/// </summary>
		[DefaultValue(DefaultPrintBtnTip)]
		[Localizable(true)]
		[Description("The Print button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string PrintButtonTip
		{
			get { return m_PrintBtnTip; }
			set { m_PrintBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Print Dialog button tooltip text.
		/// </summary>
		[DefaultValue(DefaultPrintDialogBtnTip)]
		[Localizable(true)]
		[Description("The Print Dialog button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string PrintDialogButtonTip
		{
			get { return m_PrintDialogBtnTip; }
			set { m_PrintDialogBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Page Setup button tooltip text.
		/// </summary>
		[DefaultValue(DefaultPageSetupBtnTip)]
		[Localizable(true)]
		[Description("The Page Setup button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string PageSetupButtonTip
		{
			get { return m_PageSetupBtnTip; }
			set { m_PageSetupBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Zoom in button tooltip text.
		/// </summary>
		[DefaultValue(DefaultZoomInBtnTip)]
		[Localizable(true)]
		[Description("The Zoom in button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ZoomInButtonTip
		{
			get { return m_ZoomInBtnTip; }
			set { m_ZoomInBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Zoom out button tooltip text.
		/// </summary>
		[DefaultValue(DefaultZoomOutBtnTip)]
		[Localizable(true)]
		[Description("The Zoom out button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ZoomOutButtonTip
		{
			// Same pattern as the other tips: the DefaultValue constant and the field initializer
			// must name the same constant, or the designer will write the initial text as a
			// change.
			get { return m_ZoomOutBtnTip; }
			set { m_ZoomOutBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Zoom drop-down button tooltip text.
		/// </summary>
		[DefaultValue(DefaultZoomDropDownBtnTip)]
		[Localizable(true)]
		[Description("The Zoom drop-down button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ZoomDropDownButtonTip
		{
			get { return m_ZoomDropDownBtnTip; }
			set { m_ZoomDropDownBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Zoom Auto menu item text.
		/// </summary>
		[DefaultValue(DefaultZoomAutoMenuItemText)]
		[Localizable(true)]
		[Description("The Zoom Auto menu item text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ZoomAutoMenuItemText
		{
			get { return m_ZoomAutoMenuItemText; }
			set { m_ZoomAutoMenuItemText = value; }
		}

		/// <summary>
		/// Gets or sets the View One Page button tooltip text.
		/// </summary>
		[DefaultValue(DefaultViewOnePageBtnTip)]
		[Localizable(true)]
		[Description("The View One Page button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ViewPages1ButtonTip
		{
			// Property names end in a page count while the fields and constants spell it out; the
			// DefaultValue here must stay paired with the One Page constant.
			get { return m_ViewOnePageBtnTip; }
			set { m_ViewOnePageBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the View Two Pages button tooltip text.
		/// </summary>
		[DefaultValue(DefaultViewTwoPagesBtnTip)]
		[Localizable(true)]
		[Description("The View Two Pages button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ViewPages2ButtonTip
		{
			get { return m_ViewTwoPagesBtnTip; }
			set { m_ViewTwoPagesBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the View Three Pages button tooltip text.
		/// </summary>
		[DefaultValue(DefaultViewThreePagesBtnTip)]
		[Localizable(true)]
		[Description("The View Three Pages button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ViewPages3ButtonTip
		{
			get { return m_ViewThreePagesBtnTip; }
			set { m_ViewThreePagesBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the View Four Pages button tooltip text.
		/// </summary>
		[DefaultValue(DefaultViewFourPagesBtnTip)]
		[Localizable(true)]
		[Description("The View Four Pages button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ViewPages4ButtonTip
		{
			get { return m_ViewFourPagesBtnTip; }
			set { m_ViewFourPagesBtnTip = value; }
		}
		/// <summary>
		/// Gets or sets the View Six Pages button tooltip text.
		/// </summary>
		[DefaultValue(DefaultViewSixPagesBtnTip)]
		[Localizable(true)]
		[Description("The View Six Pages button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ViewPages6ButtonTip
		{
			get { return m_ViewSixPagesBtnTip; }
			set { m_ViewSixPagesBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the First Page button tooltip text.
		/// </summary>
		[DefaultValue(DefaultFirstPageBtnTip)]
		[Localizable(true)]
		[Description("The First Page button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string FirstPageButtonTip
		{
			get { return m_FirstPageBtnTip; }
			set { m_FirstPageBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Previous Page button tooltip text.
		/// </summary>
		[DefaultValue(DefaultPreviousPageBtnTip)]
		[Localizable(true)]
		[Description("The Previous Page button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string PreviousPageButtonTip
		{
			get { return m_PreviousPageBtnTip; }
			set { m_PreviousPageBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Next Page button tooltip text.
		/// </summary>
		[DefaultValue(DefaultNextPageBtnTip)]
		[Localizable(true)]
		[Description("The Next Page button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string NextPageButtonTip
		{
			get { return m_NextPageBtnTip; }
			set { m_NextPageBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Last Page button tooltip text.
		/// </summary>
		[DefaultValue(DefaultLastPageBtnTip)]
		[Localizable(true)]
		[Description("The Last Page button tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string LastPageButtonTip
		{
			get { return m_LastPageBtnTip; }
			set { m_LastPageBtnTip = value; }
		}

		/// <summary>
		/// Gets or sets the Page label text.
		/// </summary>
		[DefaultValue(DefaultPageLabelText)]
		[Localizable(true)]
		[Description("The Page label text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string PageLabelText
		{
			// Page label, current page box and Of Pages label read as one phrase in the window, as
			// in "Page 3 of 10"; translations of these three need to fit that order.
			get { return m_PageLabelText; }
			set { m_PageLabelText = value; }
		}

		/// <summary>
		/// Gets or sets the Current Page textbox tooltip text.
		/// </summary>
		[DefaultValue(DefaultCurrentPageTextBoxTip)]
		[Localizable(true)]
		[Description("The Current Page textbox tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CurrentPageTextBoxTip
		{
			get { return m_CurrentPageTextBoxTip; }
			set { m_CurrentPageTextBoxTip = value; }
		}

		/// <summary>
		/// Gets or sets the Of Pages label text.
		/// </summary>
		[DefaultValue(DefaultOfPagesLabelText)]
		[Localizable(true)]
		[Description("The Of Pages label text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string OfPagesLabelText
		{
			// The default "of" is only the short word between the current page number and the
			// total, so a replacement should be short enough for the label beside the page box.
			get { return m_OfPagesLabelText; }
			set { m_OfPagesLabelText = value; }
		}
	}
}
