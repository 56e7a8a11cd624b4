// Replacement of outside code: the ActiproSoftware.Wizard control (a third-party wizard
// component that is not to be had here). Wizard and WizardPage are plain WinForms controls with
// the members the Buy Prints wizard calls: pages shown one at a time in the order of Pages, a
// header band with the page caption and description, and a Back/Next/Finish/Cancel button bar.
// A page's Load event fires once, before the page is first shown and before AfterPageSelect;
// NextButtonClick can cancel the move to the next page.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.Wizard
{
	public delegate void WizardPageCancelEventHandler(object sender, WizardPageCancelEventArgs e);

	/// <summary>
	/// Event data for a page event that can be cancelled (Cancel = true keeps the current page).
	/// </summary>
	public class WizardPageCancelEventArgs : CancelEventArgs
	{
		public WizardPageCancelEventArgs()
		{
		}
	}

	/// <summary>
	/// One page of a wizard. Its controls fill the page area; the wizard draws the caption and
	/// description in its header while the page is selected.
	/// </summary>
	public class WizardPage : Panel
	{
		private string pageCaption = "";
		private string pageDescription = "";
		private string pageTitleBarText = "";
		internal bool loaded = false;

		/// <summary>Raised once, before the page is shown for the first time.</summary>
		public event EventHandler Load;

		/// <summary>Raised when Next is clicked on this page; Cancel stays on the page.</summary>
		public event WizardPageCancelEventHandler NextButtonClick;

		public WizardPage()
		{
			this.Size = new Size(597, 297);
		}

		public string PageCaption
		{
			get { return pageCaption; }
			set { pageCaption = value; RefreshHeader(); }
		}

		public string PageDescription
		{
			get { return pageDescription; }
			set { pageDescription = value; RefreshHeader(); }
		}

		/// <summary>A small line of text shown in the header band above the caption.</summary>
		public string PageTitleBarText
		{
			get { return pageTitleBarText; }
			set { pageTitleBarText = value; RefreshHeader(); }
		}

		private void RefreshHeader()
		{
			Wizard wizard = this.Parent as Wizard;
			if (wizard != null && wizard.SelectedPage == this)
				wizard.Invalidate(wizard.HeaderRectangle);
		}

		internal void RaiseLoad()
		{
			loaded = true;
			if (Load != null)
				Load(this, EventArgs.Empty);
		}

		internal void RaiseNextButtonClick(WizardPageCancelEventArgs e)
		{
			if (NextButtonClick != null)
				NextButtonClick(this, e);
		}
	}

	/// <summary>
	/// The ordered pages of a wizard. Adding a page also makes it a (hidden) child of the wizard
	/// unless it already is one; a removed page is hidden and never shown again.
	/// </summary>
	public class WizardPageCollection : IEnumerable
	{
		private readonly Wizard owner;
		private readonly ArrayList list = new ArrayList();

		internal WizardPageCollection(Wizard owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public WizardPage this[int index]
		{
			get { return (WizardPage)list[index]; }
		}

		public int IndexOf(WizardPage page)
		{
			return list.IndexOf(page);
		}

		public void Add(WizardPage page)
		{
			if (list.Contains(page))
				return;
			list.Add(page);
			if (page != owner.SelectedPage)
				page.Visible = false;
			if (!owner.Controls.Contains(page))
				owner.Controls.Add(page);
			owner.PagesChanged();
		}

		public void AddRange(WizardPage[] pages)
		{
			foreach (WizardPage page in pages)
				Add(page);
		}

		public void Remove(WizardPage page)
		{
			if (!list.Contains(page))
				return;
			list.Remove(page);
			page.Visible = false;
			owner.PagesChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// The wizard: header band (caption, description, title-bar text, header image), the selected
	/// page, and a button bar with Help, Back, Next, Finish and Cancel at the bottom right.
	/// </summary>
	public class Wizard : Control
	{
		private const int HeaderHeight = 70;
		private const int ButtonWidth = 75;
		private const int ButtonHeight = 23;
		private const int ButtonGap = 6;

		private readonly WizardPageCollection pages;
		private WizardPage selectedPage = null;
		private bool inNextHandler = false;

		private readonly Button helpButton;
		private readonly Button backButton;
		private readonly Button nextButton;
		private readonly Button finishButton;
		private readonly Button cancelButton;

		private Image headerImage = null;
		private Font pageCaptionFont;
		private Font pageDescriptionFont;
		private FlatStyle buttonFlatStyle = FlatStyle.Standard;

		public event EventHandler AfterPageSelect;
		public event EventHandler CancelButtonClick;
		public event EventHandler FinishButtonClick;

		public Wizard()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			pages = new WizardPageCollection(this);
			pageCaptionFont = new Font(Control.DefaultFont, FontStyle.Bold);
			pageDescriptionFont = Control.DefaultFont;

			helpButton = MakeButton("Help");
			backButton = MakeButton("< Back");
			nextButton = MakeButton("Next >");
			finishButton = MakeButton("Finish");
			cancelButton = MakeButton("Cancel");

			helpButton.Click += new EventHandler(helpButton_Click);
			backButton.Click += new EventHandler(backButton_Click);
			nextButton.Click += new EventHandler(nextButton_Click);
			finishButton.Click += new EventHandler(finishButton_Click);
			cancelButton.Click += new EventHandler(cancelButton_Click);

			this.Size = new Size(631, 428);
			PositionButtons();
			UpdateButtons();
		}

		private Button MakeButton(string text)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(ButtonWidth, ButtonHeight);
			button.FlatStyle = buttonFlatStyle;
			button.CausesValidation = false;
			this.Controls.Add(button);
			return button;
		}

		#region Properties

		public WizardPageCollection Pages
		{
			get { return pages; }
		}

		public WizardPage SelectedPage
		{
			get { return selectedPage; }
		}

		public FlatStyle ButtonFlatStyle
		{
			get { return buttonFlatStyle; }
			set
			{
				buttonFlatStyle = value;
				helpButton.FlatStyle = value;
				backButton.FlatStyle = value;
				nextButton.FlatStyle = value;
				finishButton.FlatStyle = value;
				cancelButton.FlatStyle = value;
			}
		}

		public Image HeaderImage
		{
			get { return headerImage; }
			set { headerImage = value; Invalidate(HeaderRectangle); }
		}

		/// <summary>Width of the Help button; 0 hides it.</summary>
		public int HelpButtonWidth
		{
			get { return helpButton.Visible ? helpButton.Width : 0; }
			set
			{
				if (value > 0)
					helpButton.Width = value;
				helpButton.Visible = value > 0;
				PositionButtons();
			}
		}

		public Font PageCaptionFont
		{
			get { return pageCaptionFont; }
			set { pageCaptionFont = value; Invalidate(HeaderRectangle); }
		}

		public Font PageDescriptionFont
		{
			get { return pageDescriptionFont; }
			set { pageDescriptionFont = value; Invalidate(HeaderRectangle); }
		}

		internal Rectangle HeaderRectangle
		{
			get { return new Rectangle(0, 0, Width, HeaderHeight + 1); }
		}

		#endregion Properties

		#region Navigation

		internal void PagesChanged()
		{
			UpdateButtons();
		}

		/// <summary>
		/// The first page is selected when the wizard is first created on screen, after the form's
		/// constructor has finished adding and removing pages.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (selectedPage == null && pages.Count > 0)
				SelectPage(pages[0]);
		}

		private void SelectPage(WizardPage page)
		{
			// Load runs before the page is shown and before AfterPageSelect, once per page.
			if (!page.loaded)
				page.RaiseLoad();

			WizardPage oldPage = selectedPage;
			selectedPage = page;
			page.Visible = true;
			page.BringToFront();
			if (oldPage != null && oldPage != page)
				oldPage.Visible = false;
			UpdateButtons();
			Invalidate(HeaderRectangle);

			if (AfterPageSelect != null)
				AfterPageSelect(this, EventArgs.Empty);
		}

		private void UpdateButtons()
		{
			int index = selectedPage == null ? -1 : pages.IndexOf(selectedPage);
			bool navigate = !inNextHandler;
			backButton.Enabled = navigate && index > 0;
			nextButton.Enabled = navigate && index >= 0 && index < pages.Count - 1;
			finishButton.Enabled = navigate && index >= 0 && index == pages.Count - 1;
		}

		private bool Gone
		{
			get
			{
				Form form = FindForm();
				return IsDisposed || (form != null && (form.IsDisposed || !form.Visible));
			}
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			if (selectedPage == null || inNextHandler)
				return;
			WizardPage page = selectedPage;
			WizardPageCancelEventArgs args = new WizardPageCancelEventArgs();

			// The buttons stay disabled while the handler runs: a handler may pump messages for a
			// long time (the order upload), and a second click must not re-enter it.
			inNextHandler = true;
			UpdateButtons();
			try
			{
				page.RaiseNextButtonClick(args);
			}
			finally
			{
				inNextHandler = false;
				if (!IsDisposed)
					UpdateButtons();
			}

			// The handler may have closed the form; then nothing more is touched.
			if (args.Cancel || Gone || page != selectedPage)
				return;
			int index = pages.IndexOf(page);
			if (index >= 0 && index < pages.Count - 1)
				SelectPage(pages[index + 1]);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			if (selectedPage == null)
				return;
			int index = pages.IndexOf(selectedPage);
			if (index > 0)
				SelectPage(pages[index - 1]);
		}

		private void finishButton_Click(object sender, EventArgs e)
		{
			if (FinishButtonClick != null)
				FinishButtonClick(this, EventArgs.Empty);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			if (CancelButtonClick != null)
				CancelButtonClick(this, EventArgs.Empty);
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(Control.MousePosition));
		}

		#endregion Navigation

		#region Layout and painting

		/// <summary>
		/// Places the buttons from the right edge of the bar. Only locations are set, so a button
		/// whose width the form changed (the Cancel button hidden with Width = 0) keeps it.
		/// </summary>
		private void PositionButtons()
		{
			int y = Height - ButtonHeight - 12;
			int x = Width - 10;
			x -= ButtonWidth;
			cancelButton.Location = new Point(x, y);
			x -= ButtonWidth + ButtonGap;
			finishButton.Location = new Point(x, y);
			x -= ButtonWidth + ButtonGap;
			nextButton.Location = new Point(x, y);
			x -= ButtonWidth;
			backButton.Location = new Point(x, y);
			if (helpButton.Visible)
			{
				x -= helpButton.Width + ButtonGap;
				helpButton.Location = new Point(x, y);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PositionButtons();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);

			// header band
			Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
			g.FillRectangle(Brushes.White, header);
			g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);

			int textRight = Width - 10;
			if (headerImage != null)
			{
				Size size = headerImage.Size;
				int maxHeight = HeaderHeight - 6;
				if (size.Height > maxHeight)
					size = new Size(Math.Max(1, size.Width * maxHeight / size.Height), maxHeight);
				Rectangle imageRect = new Rectangle(Width - size.Width - 6, (HeaderHeight - size.Height) / 2, size.Width, size.Height);
				g.DrawImage(headerImage, imageRect);
				textRight = imageRect.Left - 6;
			}

			if (selectedPage != null)
			{
				int y = 8;
				if (selectedPage.PageTitleBarText != null && selectedPage.PageTitleBarText.Length > 0)
				{
					using (Font small = new Font(Font.FontFamily, 7.5f))
					{
						g.DrawString(selectedPage.PageTitleBarText, small, SystemBrushes.GrayText, new RectangleF(20, 3, Math.Max(1, textRight - 20), small.Height + 2));
					}
					y = 18;
				}
				Font captionFont = pageCaptionFont != null ? pageCaptionFont : Font;
				Font descriptionFont = pageDescriptionFont != null ? pageDescriptionFont : Font;
				g.DrawString(selectedPage.PageCaption, captionFont, Brushes.Black, new RectangleF(20, y, Math.Max(1, textRight - 20), captionFont.Height + 2));
				y += captionFont.Height + 6;
				g.DrawString(selectedPage.PageDescription, descriptionFont, Brushes.Black, new RectangleF(36, y, Math.Max(1, textRight - 36), HeaderHeight - y));
			}

			// button bar separator
			int barTop = Height - ButtonHeight - 24;
			g.DrawLine(SystemPens.ControlDark, 0, barTop, Width, barTop);
			g.DrawLine(SystemPens.ControlLightLight, 0, barTop + 1, Width, barTop + 1);

			base.OnPaint(e);
		}

		#endregion Layout and painting
	}
}
