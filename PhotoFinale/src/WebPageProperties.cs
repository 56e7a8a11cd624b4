/*
 * Edits a PhotoAlbumWebPage's look in place: the constructor takes a PageSettings snapshot of the
 * page, then fills the controls from the page, using defaults where values are missing.
 * ApplyToPage copies the controls back into the page before both Preview and Create, so the page
 * always holds whatever was last previewed. OnClosed restores the snapshot unless Create has set
 * DialogResult to OK, so Cancel, Escape and the close box all undo previewed changes. Fonts live
 * in fields because no control holds them, and each colour button stores its colour as its own
 * BackColor.
 */
namespace PhotoFinale
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// The web page's look: title, message, e-mail link, fonts, colours, background texture,
	/// picture sizes and what is shown under each photo. "Create Web Page" builds the page into its
	/// own folder (PhotoAlbumWebPage.Render) and saves the site; Preview builds the preview copy and
	/// opens it in the browser. Cancel puts the page's settings back as they were.
	/// </summary>
	public class WebPageProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.Button titleFont;
		private System.Windows.Forms.Button titleColor;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox message;
		private System.Windows.Forms.Button messageFont;
		private System.Windows.Forms.Button messageColor;
		private System.Windows.Forms.Label emailLabelLabel;
		private System.Windows.Forms.TextBox emailLabel;
		private System.Windows.Forms.Label emailAddressLabel;
		private System.Windows.Forms.TextBox emailAddress;
		private System.Windows.Forms.GroupBox backgroundGroup;
		private System.Windows.Forms.RadioButton backgroundTexture;
		private BrinoVik.DataComboBox textureList;
		private System.Windows.Forms.RadioButton backgroundColor;
		private System.Windows.Forms.Button backgroundColorButton;
		private System.Windows.Forms.GroupBox sizeGroup;
		private System.Windows.Forms.Label photoSizeLabel;
		private System.Windows.Forms.NumericUpDown photoWidth;
		private System.Windows.Forms.NumericUpDown photoHeight;
		private System.Windows.Forms.Label thumbSizeLabel;
		private System.Windows.Forms.NumericUpDown thumbWidth;
		private System.Windows.Forms.NumericUpDown thumbHeight;
		private System.Windows.Forms.CheckBox showPhotoName;
		private System.Windows.Forms.CheckBox showPhotoDate;
		private System.Windows.Forms.CheckBox showPhotoExif;
		private System.Windows.Forms.CheckBox showLastUpdate;
		private System.Windows.Forms.CheckBox disableRightClick;
		private System.Windows.Forms.Button preview;
		private System.Windows.Forms.Button create;
		private System.Windows.Forms.Button cancel;

		/// <summary>
		/// The live page object; ApplyToPage changes it directly, so the caller's page already
		/// differs during a preview.
		/// </summary>
		private PhotoAlbumWebPage page;
		/// <summary>
		/// Taken before any control can write to the page, so it holds the settings exactly as the
		/// dialog opened.
		/// </summary>
		private PageSettings original;
		/// <summary>
		/// Never null after the constructor, because missing page fonts are replaced by defaults
		/// there.
		/// </summary>
		private Font currentTitleFont;
		private Font currentMessageFont;

		public WebPageProperties(PhotoAlbumWebPage page)
		{
			InitializeComponent();
			this.page = page;
			this.Text = page.Name + " - Web Page Properties";
			original = new PageSettings(page);

			// Texture.Names may be null; the list then stays empty and the Texture option is
			// disabled below.
			ArrayList names = Texture.Names;
			if (names != null)
			{
				foreach (string name in names)
				{
					// Each name is both display text and user data, so ApplyToPage reads back the
					// same string that FindStringExact matched.
					textureList.AddUserDataItemLast(name, name);
				}
			}

			// Null values become empty text (or the page name for the title), so a later
			// ApplyToPage writes "" instead of null.
			title.Text = page.Title != null ? page.Title : page.Name;
			message.Text = page.Message != null ? page.Message : "";
			emailLabel.Text = page.EmailLabel != null ? page.EmailLabel : "";
			emailAddress.Text = page.EmailAddress != null ? page.EmailAddress : "";
			currentTitleFont = page.TitleFont != null ? page.TitleFont : new Font("Arial", 24, FontStyle.Bold);
			currentMessageFont = page.MessageFont != null ? page.MessageFont : new Font("Arial", 12, FontStyle.Regular);
			titleColor.BackColor = page.TitleColor;
			messageColor.BackColor = page.MessageColor;
			backgroundColorButton.BackColor = page.BackgroundColor;
			UpdateFontButtons();

			// A saved texture missing from the list, or none at all, selects the first entry, so
			// switching to Texture later still has a selection.
			int textureIndex = page.BackgroundTexture != null ? textureList.FindStringExact(page.BackgroundTexture) : -1;
			if (textureIndex >= 0)
			{
				textureList.SelectedIndex = textureIndex;
			}
			else if (textureList.Items.Count > 0)
			{
				textureList.SelectedIndex = 0;
			}
			backgroundTexture.Enabled = textureList.Items.Count > 0;
			// Texture is chosen only if the page uses it and a texture exists; a Texture page
			// opened with an empty list shows Color, and applying then writes Color.
			backgroundTexture.Checked = page.BackgroundStyle == WebBackgroundStyle.Texture && textureList.Items.Count > 0;
			backgroundColor.Checked = !backgroundTexture.Checked;

			// Stored sizes outside the control ranges are clamped; for example, a saved photo
			// width of 3000 shows as 2000, and 10 shows as 50.
			SetValue(photoWidth, page.PhotoSize.Width);
			SetValue(photoHeight, page.PhotoSize.Height);
			SetValue(thumbWidth, page.ThumbSize.Width);
			SetValue(thumbHeight, page.ThumbSize.Height);

			showPhotoName.Checked = page.ShowPhotoName;
			showPhotoDate.Checked = page.ShowPhotoDate;
			showPhotoExif.Checked = page.ShowPhotoExif;
			showLastUpdate.Checked = page.ShowLastUpdate;
			disableRightClick.Checked = page.DisableRightClick;
		}

		private static void SetValue(NumericUpDown box, int value)
		{
			// NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped first;
			// a thumbnail height of 10 becomes 20.
			box.Value = Math.Min(box.Maximum, Math.Max(box.Minimum, value));
		}

		private void UpdateFontButtons()
		{
			// Shows the font name and its size rounded to whole points, for example "Arial, 24
			// pt".
			titleFont.Text = currentTitleFont.Name + ", " + currentTitleFont.SizeInPoints.ToString("0") + " pt";
			messageFont.Text = currentMessageFont.Name + ", " + currentMessageFont.SizeInPoints.ToString("0") + " pt";
		}

		/// <summary>
		/// Writes the dialog's values into the page.
		/// </summary>
		private void ApplyToPage()
		{
			page.Title = title.Text;
			page.Message = message.Text;
			page.EmailLabel = emailLabel.Text;
			// Trimmed here so the page stores the same text that create_Click validated.
			page.EmailAddress = emailAddress.Text.Trim();
			page.TitleFont = currentTitleFont;
			page.MessageFont = currentMessageFont;
			page.TitleColor = titleColor.BackColor;
			page.MessageColor = messageColor.BackColor;
			page.BackgroundColor = backgroundColorButton.BackColor;
			// Texture style also needs a selected entry; the Color branch leaves BackgroundTexture
			// unchanged, so the earlier texture name is kept.
			if (backgroundTexture.Checked && textureList.SelectedIndex >= 0)
			{
				page.BackgroundStyle = WebBackgroundStyle.Texture;
				page.BackgroundTexture = (string)textureList.GetUserData(textureList.SelectedIndex);
			}
			else
			{
				page.BackgroundStyle = WebBackgroundStyle.Color;
			}
			// Values are already within the control ranges: 50 to 2000 for photos and 20 to 600
			// for thumbnails.
			page.PhotoSize = new Size((int)photoWidth.Value, (int)photoHeight.Value);
			page.ThumbSize = new Size((int)thumbWidth.Value, (int)thumbHeight.Value);
			page.ShowPhotoName = showPhotoName.Checked;
			page.ShowPhotoDate = showPhotoDate.Checked;
			page.ShowPhotoExif = showPhotoExif.Checked;
			page.ShowLastUpdate = showLastUpdate.Checked;
			page.DisableRightClick = disableRightClick.Checked;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.titleLabel = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.titleFont = new System.Windows.Forms.Button();
			this.titleColor = new System.Windows.Forms.Button();
			this.messageLabel = new System.Windows.Forms.Label();
			this.message = new System.Windows.Forms.TextBox();
			this.messageFont = new System.Windows.Forms.Button();
			this.messageColor = new System.Windows.Forms.Button();
			this.emailLabelLabel = new System.Windows.Forms.Label();
			this.emailLabel = new System.Windows.Forms.TextBox();
			this.emailAddressLabel = new System.Windows.Forms.Label();
			this.emailAddress = new System.Windows.Forms.TextBox();
			this.backgroundGroup = new System.Windows.Forms.GroupBox();
			this.backgroundTexture = new System.Windows.Forms.RadioButton();
			this.textureList = new BrinoVik.DataComboBox();
			this.backgroundColor = new System.Windows.Forms.RadioButton();
			this.backgroundColorButton = new System.Windows.Forms.Button();
			this.sizeGroup = new System.Windows.Forms.GroupBox();
			this.photoSizeLabel = new System.Windows.Forms.Label();
			this.photoWidth = new System.Windows.Forms.NumericUpDown();
			this.photoHeight = new System.Windows.Forms.NumericUpDown();
			this.thumbSizeLabel = new System.Windows.Forms.Label();
			this.thumbWidth = new System.Windows.Forms.NumericUpDown();
			this.thumbHeight = new System.Windows.Forms.NumericUpDown();
			this.showPhotoName = new System.Windows.Forms.CheckBox();
			this.showPhotoDate = new System.Windows.Forms.CheckBox();
			this.showPhotoExif = new System.Windows.Forms.CheckBox();
			this.showLastUpdate = new System.Windows.Forms.CheckBox();
			this.disableRightClick = new System.Windows.Forms.CheckBox();
			this.preview = new System.Windows.Forms.Button();
			this.create = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.backgroundGroup.SuspendLayout();
			this.sizeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.photoWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.photoHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thumbWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thumbHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.Location = new System.Drawing.Point(12, 14);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(88, 20);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "&Title:";
			// 
			// title
			// 
			this.title.Location = new System.Drawing.Point(104, 12);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(260, 20);
			this.title.TabIndex = 1;
			this.title.Text = "";
			// 
			// titleFont
			// 
			this.titleFont.BackColor = System.Drawing.SystemColors.Control;
			this.titleFont.Location = new System.Drawing.Point(370, 10);
			this.titleFont.Name = "titleFont";
			this.titleFont.Size = new System.Drawing.Size(120, 24);
			this.titleFont.TabIndex = 2;
			this.titleFont.Text = "Font...";
			this.titleFont.Click += new System.EventHandler(this.titleFont_Click);
			// 
			// titleColor
			// 
			this.titleColor.Location = new System.Drawing.Point(496, 10);
			this.titleColor.Name = "titleColor";
			this.titleColor.Size = new System.Drawing.Size(32, 24);
			this.titleColor.TabIndex = 3;
			this.titleColor.Click += new System.EventHandler(this.color_Click);
			// 
			// messageLabel
			// 
			this.messageLabel.BackColor = System.Drawing.Color.Transparent;
			this.messageLabel.Location = new System.Drawing.Point(12, 44);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(88, 20);
			this.messageLabel.TabIndex = 4;
			this.messageLabel.Text = "&Message:";
			// 
			// message
			// 
			this.message.Location = new System.Drawing.Point(104, 42);
			this.message.Multiline = true;
			this.message.Name = "message";
			this.message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.message.Size = new System.Drawing.Size(260, 60);
			this.message.TabIndex = 5;
			this.message.Text = "";
			// 
			// messageFont
			// 
			this.messageFont.BackColor = System.Drawing.SystemColors.Control;
			this.messageFont.Location = new System.Drawing.Point(370, 40);
			this.messageFont.Name = "messageFont";
			this.messageFont.Size = new System.Drawing.Size(120, 24);
			this.messageFont.TabIndex = 6;
			this.messageFont.Text = "Font...";
			this.messageFont.Click += new System.EventHandler(this.messageFont_Click);
			// 
			// messageColor
			// 
			this.messageColor.Location = new System.Drawing.Point(496, 40);
			this.messageColor.Name = "messageColor";
			this.messageColor.Size = new System.Drawing.Size(32, 24);
			this.messageColor.TabIndex = 7;
			this.messageColor.Click += new System.EventHandler(this.color_Click);
			// 
			// emailLabelLabel
			// 
			this.emailLabelLabel.BackColor = System.Drawing.Color.Transparent;
			this.emailLabelLabel.Location = new System.Drawing.Point(12, 114);
			this.emailLabelLabel.Name = "emailLabelLabel";
			this.emailLabelLabel.Size = new System.Drawing.Size(88, 20);
			this.emailLabelLabel.TabIndex = 8;
			this.emailLabelLabel.Text = "E-mail &link text:";
			// 
			// emailLabel
			// 
			this.emailLabel.Location = new System.Drawing.Point(104, 112);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(160, 20);
			this.emailLabel.TabIndex = 9;
			this.emailLabel.Text = "";
			// 
			// emailAddressLabel
			// 
			this.emailAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.emailAddressLabel.Location = new System.Drawing.Point(272, 114);
			this.emailAddressLabel.Name = "emailAddressLabel";
			this.emailAddressLabel.Size = new System.Drawing.Size(56, 20);
			this.emailAddressLabel.TabIndex = 10;
			this.emailAddressLabel.Text = "&Address:";
			// 
			// emailAddress
			// 
			this.emailAddress.Location = new System.Drawing.Point(330, 112);
			this.emailAddress.Name = "emailAddress";
			this.emailAddress.Size = new System.Drawing.Size(198, 20);
			this.emailAddress.TabIndex = 11;
			this.emailAddress.Text = "";
			// 
			// backgroundGroup
			// 
			this.backgroundGroup.BackColor = System.Drawing.Color.Transparent;
			this.backgroundGroup.Controls.Add(this.backgroundTexture);
			this.backgroundGroup.Controls.Add(this.textureList);
			this.backgroundGroup.Controls.Add(this.backgroundColor);
			this.backgroundGroup.Controls.Add(this.backgroundColorButton);
			this.backgroundGroup.Location = new System.Drawing.Point(12, 144);
			this.backgroundGroup.Name = "backgroundGroup";
			this.backgroundGroup.Size = new System.Drawing.Size(256, 84);
			this.backgroundGroup.TabIndex = 12;
			this.backgroundGroup.TabStop = false;
			this.backgroundGroup.Text = "Background";
			// 
			// backgroundTexture
			// 
			this.backgroundTexture.Location = new System.Drawing.Point(12, 22);
			this.backgroundTexture.Name = "backgroundTexture";
			this.backgroundTexture.Size = new System.Drawing.Size(72, 20);
			this.backgroundTexture.TabIndex = 0;
			this.backgroundTexture.Text = "Te&xture";
			// 
			// textureList
			// 
			this.textureList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textureList.Location = new System.Drawing.Point(88, 21);
			this.textureList.Name = "textureList";
			this.textureList.Size = new System.Drawing.Size(156, 21);
			this.textureList.TabIndex = 1;
			this.textureList.SelectedIndexChanged += new System.EventHandler(this.textureList_SelectedIndexChanged);
			// 
			// backgroundColor
			// 
			this.backgroundColor.Location = new System.Drawing.Point(12, 52);
			this.backgroundColor.Name = "backgroundColor";
			this.backgroundColor.Size = new System.Drawing.Size(72, 20);
			this.backgroundColor.TabIndex = 2;
			this.backgroundColor.Text = "C&olor";
			// 
			// backgroundColorButton
			// 
			this.backgroundColorButton.Location = new System.Drawing.Point(88, 50);
			this.backgroundColorButton.Name = "backgroundColorButton";
			this.backgroundColorButton.Size = new System.Drawing.Size(32, 24);
			this.backgroundColorButton.TabIndex = 3;
			this.backgroundColorButton.Click += new System.EventHandler(this.color_Click);
			// 
			// sizeGroup
			// 
			this.sizeGroup.BackColor = System.Drawing.Color.Transparent;
			this.sizeGroup.Controls.Add(this.photoSizeLabel);
			this.sizeGroup.Controls.Add(this.photoWidth);
			this.sizeGroup.Controls.Add(this.photoHeight);
			this.sizeGroup.Controls.Add(this.thumbSizeLabel);
			this.sizeGroup.Controls.Add(this.thumbWidth);
			this.sizeGroup.Controls.Add(this.thumbHeight);
			this.sizeGroup.Location = new System.Drawing.Point(276, 144);
			this.sizeGroup.Name = "sizeGroup";
			this.sizeGroup.Size = new System.Drawing.Size(252, 84);
			this.sizeGroup.TabIndex = 13;
			this.sizeGroup.TabStop = false;
			this.sizeGroup.Text = "Picture sizes (pixels)";
			// 
			// photoSizeLabel
			// 
			this.photoSizeLabel.Location = new System.Drawing.Point(12, 24);
			this.photoSizeLabel.Name = "photoSizeLabel";
			this.photoSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.photoSizeLabel.TabIndex = 0;
			this.photoSizeLabel.Text = "&Photos:";
			// 
			// photoWidth
			// 
			this.photoWidth.Location = new System.Drawing.Point(96, 22);
			this.photoWidth.Maximum = new System.Decimal(new int[] {
																	   2000,
																	   0,
																	   0,
																	   0});
			this.photoWidth.Minimum = new System.Decimal(new int[] {
																	   50,
																	   0,
																	   0,
																	   0});
			this.photoWidth.Name = "photoWidth";
			this.photoWidth.Size = new System.Drawing.Size(64, 20);
			this.photoWidth.TabIndex = 1;
			this.photoWidth.Value = new System.Decimal(new int[] {
																	 500,
																	 0,
																	 0,
																	 0});
			// 
			// photoHeight
			// 
			this.photoHeight.Location = new System.Drawing.Point(172, 22);
			this.photoHeight.Maximum = new System.Decimal(new int[] {
																		2000,
																		0,
																		0,
																		0});
			this.photoHeight.Minimum = new System.Decimal(new int[] {
																		50,
																		0,
																		0,
																		0});
			this.photoHeight.Name = "photoHeight";
			this.photoHeight.Size = new System.Drawing.Size(64, 20);
			this.photoHeight.TabIndex = 2;
			this.photoHeight.Value = new System.Decimal(new int[] {
																	  400,
																	  0,
																	  0,
																	  0});
			// 
			// thumbSizeLabel
			// 
			this.thumbSizeLabel.Location = new System.Drawing.Point(12, 52);
			this.thumbSizeLabel.Name = "thumbSizeLabel";
			this.thumbSizeLabel.Size = new System.Drawing.Size(80, 20);
			this.thumbSizeLabel.TabIndex = 3;
			this.thumbSizeLabel.Text = "T&humbnails:";
			// 
			// thumbWidth
			// 
			this.thumbWidth.Location = new System.Drawing.Point(96, 50);
			this.thumbWidth.Maximum = new System.Decimal(new int[] {
																	   600,
																	   0,
																	   0,
																	   0});
			this.thumbWidth.Minimum = new System.Decimal(new int[] {
																	   20,
																	   0,
																	   0,
																	   0});
			this.thumbWidth.Name = "thumbWidth";
			this.thumbWidth.Size = new System.Drawing.Size(64, 20);
			this.thumbWidth.TabIndex = 4;
			this.thumbWidth.Value = new System.Decimal(new int[] {
																	 160,
																	 0,
																	 0,
																	 0});
			// 
			// thumbHeight
			// 
			this.thumbHeight.Location = new System.Drawing.Point(172, 50);
			this.thumbHeight.Maximum = new System.Decimal(new int[] {
																		600,
																		0,
																		0,
																		0});
			this.thumbHeight.Minimum = new System.Decimal(new int[] {
																		20,
																		0,
																		0,
																		0});
			this.thumbHeight.Name = "thumbHeight";
			this.thumbHeight.Size = new System.Drawing.Size(64, 20);
			this.thumbHeight.TabIndex = 5;
			this.thumbHeight.Value = new System.Decimal(new int[] {
																	  160,
																	  0,
																	  0,
																	  0});
			// 
			// showPhotoName
			// 
			this.showPhotoName.BackColor = System.Drawing.Color.Transparent;
			this.showPhotoName.Location = new System.Drawing.Point(12, 238);
			this.showPhotoName.Name = "showPhotoName";
			this.showPhotoName.Size = new System.Drawing.Size(256, 20);
			this.showPhotoName.TabIndex = 14;
			this.showPhotoName.Text = "Show photo &names";
			// 
			// showPhotoDate
			// 
			this.showPhotoDate.BackColor = System.Drawing.Color.Transparent;
			this.showPhotoDate.Location = new System.Drawing.Point(12, 260);
			this.showPhotoDate.Name = "showPhotoDate";
			this.showPhotoDate.Size = new System.Drawing.Size(256, 20);
			this.showPhotoDate.TabIndex = 15;
			this.showPhotoDate.Text = "Show the &date each photo was taken";
			// 
			// showPhotoExif
			// 
			this.showPhotoExif.BackColor = System.Drawing.Color.Transparent;
			this.showPhotoExif.Location = new System.Drawing.Point(12, 282);
			this.showPhotoExif.Name = "showPhotoExif";
			this.showPhotoExif.Size = new System.Drawing.Size(256, 20);
			this.showPhotoExif.TabIndex = 16;
			this.showPhotoExif.Text = "Show &camera details with each photo";
			// 
			// showLastUpdate
			// 
			this.showLastUpdate.BackColor = System.Drawing.Color.Transparent;
			this.showLastUpdate.Location = new System.Drawing.Point(276, 238);
			this.showLastUpdate.Name = "showLastUpdate";
			this.showLastUpdate.Size = new System.Drawing.Size(252, 20);
			this.showLastUpdate.TabIndex = 17;
			this.showLastUpdate.Text = "Show the date the page was &updated";
			// 
			// disableRightClick
			// 
			this.disableRightClick.BackColor = System.Drawing.Color.Transparent;
			this.disableRightClick.Location = new System.Drawing.Point(276, 260);
			this.disableRightClick.Name = "disableRightClick";
			this.disableRightClick.Size = new System.Drawing.Size(252, 20);
			this.disableRightClick.TabIndex = 18;
			this.disableRightClick.Text = "Turn off &right-click copying of photos";
			// 
			// preview
			// 
			this.preview.BackColor = System.Drawing.SystemColors.Control;
			this.preview.Location = new System.Drawing.Point(12, 316);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(88, 24);
			this.preview.TabIndex = 19;
			this.preview.Text = "Pre&view";
			this.preview.Click += new System.EventHandler(this.preview_Click);
			// 
			// create
			// 
			this.create.BackColor = System.Drawing.SystemColors.Control;
			this.create.Location = new System.Drawing.Point(320, 316);
			this.create.Name = "create";
			this.create.Size = new System.Drawing.Size(120, 24);
			this.create.TabIndex = 20;
			this.create.Text = "Create &Web Page";
			this.create.Click += new System.EventHandler(this.create_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(446, 316);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(82, 24);
			this.cancel.TabIndex = 21;
			this.cancel.Text = "Cancel";
			// 
			// WebPageProperties
			// 
			this.AcceptButton = this.create;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(540, 352);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.create);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.disableRightClick);
			this.Controls.Add(this.showLastUpdate);
			this.Controls.Add(this.showPhotoExif);
			this.Controls.Add(this.showPhotoDate);
			this.Controls.Add(this.showPhotoName);
			this.Controls.Add(this.sizeGroup);
			this.Controls.Add(this.backgroundGroup);
			this.Controls.Add(this.emailAddress);
			this.Controls.Add(this.emailAddressLabel);
			this.Controls.Add(this.emailLabel);
			this.Controls.Add(this.emailLabelLabel);
			this.Controls.Add(this.messageColor);
			this.Controls.Add(this.messageFont);
			this.Controls.Add(this.message);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.titleColor);
			this.Controls.Add(this.titleFont);
			this.Controls.Add(this.title);
			this.Controls.Add(this.titleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WebPageProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Web Page Properties";
			this.backgroundGroup.ResumeLayout(false);
			this.sizeGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.photoWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.photoHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thumbWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thumbHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A cancelled font dialog leaves the font unchanged; the chosen font reaches the page only
		/// at the next ApplyToPage.
		/// </summary>
		private void titleFont_Click(object sender, System.EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = currentTitleFont;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				currentTitleFont = dlg.Font;
				UpdateFontButtons();
			}
		}

		private void messageFont_Click(object sender, System.EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = currentMessageFont;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				currentMessageFont = dlg.Font;
				UpdateFontButtons();
			}
		}

		/// <summary>
		/// The three colour buttons show their colour as their own background.
		/// </summary>
		private void color_Click(object sender, System.EventArgs e)
		{
			// One handler serves all three colour buttons; the sender tells them apart, and the
			// colour is stored on that button.
			Button button = (Button)sender;
			ColorDialog dlg = new ColorDialog();
			dlg.Color = button.BackColor;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				button.BackColor = dlg.Color;
				// Picking a background colour also selects the Color option, so the new colour
				// takes effect.
				if (button == backgroundColorButton)
				{
					backgroundColor.Checked = true;
				}
			}
		}

		private void textureList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a change made while the list has focus selects Texture; the constructor's
			// SelectedIndex assignment does not, so the page's stored style is not overridden.
			if (textureList.Focused)
			{
				backgroundTexture.Checked = true;
			}
		}

		private void preview_Click(object sender, System.EventArgs e)
		{
			// The settings stay in the page after the preview; only OnClosed without OK puts them
			// back.
			ApplyToPage();
			UserCommand.PreviewWebPage(this, page);
		}

		private void create_Click(object sender, System.EventArgs e)
		{
			// An empty address is allowed. A non-empty one must pass IsValidEMail, and on failure
			// the method returns before anything is applied, leaving the dialog open.
			if (emailAddress.Text.Trim() != "" && !Utility.IsValidEMail(emailAddress.Text.Trim()))
			{
				MessageBox.Show(this, "Please enter a valid e-mail address for the e-mail link, or leave it empty.", this.Text);
				emailAddress.Focus();
				return;
			}

			ApplyToPage();
			// Returns the created page file, or null; WebSite.Save runs in both cases.
			string pageFile = UserCommand.RenderWebPage(page, true);
			WebSite.Save();
			// On null, the dialog stays open and DialogResult is not OK, so a later close still
			// restores the snapshot.
			if (pageFile == null)
			{
				return;
			}

			DialogResult result = MessageBox.Show(this, "The web page has been created in the folder\r\n" + page.PageDirectory + "\r\n\r\nOpen it in your browser now?",
				this.Text, MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				UserCommand.OpenInBrowser(this, pageFile);
			}
			// Set before Close so that OnClosed keeps the applied settings.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// A preview writes the settings into the page, so leaving without creating the page puts
		/// them back.
		/// </summary>
		protected override void OnClosed(System.EventArgs e)
		{
			// Any result other than OK counts here, including Cancel and closing through the title
			// bar.
			if (this.DialogResult != DialogResult.OK)
			{
				original.ApplyTo(page);
			}
			base.OnClosed(e);
		}

		/// <summary>
		/// The settings this dialog edits, as they were when it opened.
		/// </summary>
		private class PageSettings
		{
			private string title, message, emailLabel, emailAddress, backgroundTexture;
			private Font titleFont, messageFont;
			private Color titleColor, messageColor, backgroundColor;
			private WebBackgroundStyle backgroundStyle;
			private Size photoSize, thumbSize;
			private bool showPhotoName, showPhotoDate, showPhotoExif, showLastUpdate, disableRightClick;

			/// <summary>
			/// Copies every property that ApplyToPage writes, nulls included, so ApplyTo can return
			/// the page to exactly these values.
			/// </summary>
			public PageSettings(PhotoAlbumWebPage page)
			{
				title = page.Title;
				message = page.Message;
				emailLabel = page.EmailLabel;
				emailAddress = page.EmailAddress;
				backgroundTexture = page.BackgroundTexture;
				titleFont = page.TitleFont;
				messageFont = page.MessageFont;
				titleColor = page.TitleColor;
				messageColor = page.MessageColor;
				backgroundColor = page.BackgroundColor;
				backgroundStyle = page.BackgroundStyle;
				photoSize = page.PhotoSize;
				thumbSize = page.ThumbSize;
				showPhotoName = page.ShowPhotoName;
				showPhotoDate = page.ShowPhotoDate;
				showPhotoExif = page.ShowPhotoExif;
				showLastUpdate = page.ShowLastUpdate;
				disableRightClick = page.DisableRightClick;
			}

			public void ApplyTo(PhotoAlbumWebPage page)
			{
				page.Title = title;
				page.Message = message;
				page.EmailLabel = emailLabel;
				page.EmailAddress = emailAddress;
				page.BackgroundTexture = backgroundTexture;
				page.TitleFont = titleFont;
				page.MessageFont = messageFont;
				page.TitleColor = titleColor;
				page.MessageColor = messageColor;
				page.BackgroundColor = backgroundColor;
				page.BackgroundStyle = backgroundStyle;
				page.PhotoSize = photoSize;
				page.ThumbSize = thumbSize;
				page.ShowPhotoName = showPhotoName;
				page.ShowPhotoDate = showPhotoDate;
				page.ShowPhotoExif = showPhotoExif;
				page.ShowLastUpdate = showLastUpdate;
				page.DisableRightClick = disableRightClick;
			}
		}
	}
}
