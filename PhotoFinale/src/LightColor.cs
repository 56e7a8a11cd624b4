/*
 * Shows a photo scaled to half the screen in two image boxes, leaving one untouched as the
 * original and editing the other as a live preview of four adjustments. Step buttons, centre
 * panels and Reset only set slider values, while each slider's ValueChanged handler calls
 * UpdateDisplay to rebuild the preview from the original box. OK copies the four slider values
 * into public fields and sets DialogResult to OK. FormLayout runs once in the constructor, after
 * InitializeComponent has created the boxes, and again on every Resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LowLib;

namespace PhotoFinale
{
	/// <summary>
	/// Dialog that previews brightness, contrast, hue and saturation changes on a scaled copy of
	/// the photo and returns the chosen values through the public fields.
	/// </summary>
	public class LightColor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label originalLabel;
		private System.Windows.Forms.Label previewLabel;
		private System.Windows.Forms.TrackBar saturation;
		private System.Windows.Forms.TrackBar hue;
		private System.Windows.Forms.TrackBar brightness;
		private System.Windows.Forms.TrackBar contrast;
		/// <summary>
		/// Rebuilt from the original box's DIB on every slider change, so whatever it shows is
		/// always derived from the current four slider values alone.
		/// </summary>
		private AxPOLYIMAGE2Lib.AxImageBox2 preview;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label contrastNumber;
		private System.Windows.Forms.Label saturationNumber;
		private System.Windows.Forms.Label brightnessNumber;
		private System.Windows.Forms.Label hueNumber;
		private System.Windows.Forms.Panel brightnessCenter;
		private System.Windows.Forms.Panel saturationCenter;
		private System.Windows.Forms.Panel hueCenter;
		private System.Windows.Forms.Panel contrastCenter;
		private System.Windows.Forms.Button brightnessUp;
		private System.Windows.Forms.Button brightnessDown;
		private System.Windows.Forms.Button contrastUp;
		private System.Windows.Forms.Button contrastDown;
		private System.Windows.Forms.Button hueUp;
		private System.Windows.Forms.Button hueDown;
		private System.Windows.Forms.Button saturationUp;
		private System.Windows.Forms.Button saturationDown;
		/// <summary>
		/// Holds the scaled, unedited bitmap and is the source UpdateDisplay copies from, so
		/// nothing should ever apply operations to this box.
		/// </summary>
		private AxPOLYIMAGE2Lib.AxImageBox2 original;
		/// <summary>
		/// These are filled only when OK is pressed; after Cancel they keep their earlier values,
		/// which is 0 for a new dialog.
		/// </summary>
		public int Hue;
		/// <summary>
		/// Like Hue, each of these holds a slider value in the range -100..100 once OK has been
		/// pressed.
		/// </summary>
		public int Saturation;
		public int Brightness;
		public int Contrast;
		private System.Windows.Forms.Button reset;

		/// <summary>
		/// Used as the background of both image boxes, so the area around a centred image that does
		/// not fill its box shows in this grey.
		/// </summary>
		private Color frameBackColor;
		private Color formBackColor;

		public LightColor( PhotoFinaleCore.PhotoInfo photoInfo, PhotoImage image )
		{
			frameBackColor = Color.FromArgb( 200, 200, 200 );
			formBackColor = Color.FromArgb( 216, 216, 216 );

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			preview.ImageComments = @"IMAGE_COMMENTS_KEY_PLACEHOLDER";
			original.ImageComments = @"IMAGE_COMMENTS_KEY_PLACEHOLDER";

			// Lay out the two image boxes once here, because Resize fires only after the form's
			// size changes.
			FormLayout();

			Bitmap cloneImage = (Bitmap)image.GetImage();
			// The photo is scaled to fit half the primary screen while keeping its aspect ratio.
			// For example, a 1920x1080 screen gives a 960x540 box, so a 4000x3000 photo becomes
			// 720x540.
			Size rectSize = new System.Drawing.Size( Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 );
			// Both image boxes show this reduced bitmap, so every preview adjustment runs at
			// screen size and not at the photo's full resolution.
			Bitmap workingImage = PhotoFinaleCore.Utility.CopyBitmap( cloneImage, PhotoFinaleCore.Utility.FitRectangleWithAspectRatio( rectSize, cloneImage.Size ) );
			original.LoadBitmap( workingImage );

			// The preview gets its own copy, so its later edits never alter the bitmap shown in
			// the original box.
			Bitmap cloneWorkingImage = PhotoFinaleCore.Utility.CopyBitmap( workingImage );
			preview.LoadBitmap( cloneWorkingImage );

			// The full-size bitmap from GetImage is disposed once CopyBitmap has produced the
			// scaled copy; nothing after this line reads it.
			cloneImage.Dispose();

			preview.CenterImage = true;
			original.CenterImage = true;

			preview.BackColor = frameBackColor;
			original.BackColor = frameBackColor;

			preview.DisableSelection = true;
			original.DisableSelection = true;

			// The config value is cast straight to bool, so the key must exist and hold a bool.
			if( (bool)PhotoFinaleCore.Config.GetValue( "Full Screen Editing" ) )
			{
				Left = 0;
				Top = 0;
				WindowState = FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// Wired to Resize in InitializeComponent, so the two boxes are re-sized each time the
		/// form's size changes, including a user drag.
		/// </summary>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			FormLayout();
		}

		/// <summary>
		/// Places the preview and original boxes side by side above the labels. For example, with a
		/// form 794 wide, each box is 794/2 - 12 = 385 wide, and its height is previewLabel.Top
		/// minus 8.
		/// </summary>
		private void FormLayout()
		{
			int space = 4;
			// The outer form width, borders included, is used rather than ClientSize, and the
			// spacing below is tuned around that.
			int panelWidth = this.Width;

			int previewWidth  = panelWidth / 2 - ( 3 * space );
			// previewLabel is anchored to the bottom, so when the form grows taller its Top moves
			// down and both boxes gain the same height.
			int previewHeight = previewLabel.Top - ( 2 * space );

			preview.Top = space;
			preview.Left = space + 3;
			preview.Width = previewWidth;
			preview.Height = previewHeight;

			original.Top = space;
			// Tracing a 794-wide form, the preview spans x 7 to 392 and the original starts 4
			// pixels later at 396 and ends at 781.
			original.Left = preview.Right + space;
			original.Width = previewWidth;
			original.Height = previewHeight;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LightColor));
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.saturation = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.hue = new System.Windows.Forms.TrackBar();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.brightness = new System.Windows.Forms.TrackBar();
			this.contrast = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.originalLabel = new System.Windows.Forms.Label();
			this.previewLabel = new System.Windows.Forms.Label();
			this.preview = new AxPOLYIMAGE2Lib.AxImageBox2();
			this.original = new AxPOLYIMAGE2Lib.AxImageBox2();
			this.brightnessNumber = new System.Windows.Forms.Label();
			this.contrastNumber = new System.Windows.Forms.Label();
			this.hueNumber = new System.Windows.Forms.Label();
			this.saturationNumber = new System.Windows.Forms.Label();
			this.brightnessCenter = new System.Windows.Forms.Panel();
			this.saturationCenter = new System.Windows.Forms.Panel();
			this.hueCenter = new System.Windows.Forms.Panel();
			this.contrastCenter = new System.Windows.Forms.Panel();
			this.reset = new System.Windows.Forms.Button();
			this.brightnessUp = new System.Windows.Forms.Button();
			this.brightnessDown = new System.Windows.Forms.Button();
			this.contrastUp = new System.Windows.Forms.Button();
			this.contrastDown = new System.Windows.Forms.Button();
			this.hueUp = new System.Windows.Forms.Button();
			this.hueDown = new System.Windows.Forms.Button();
			this.saturationUp = new System.Windows.Forms.Button();
			this.saturationDown = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.saturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.original)).BeginInit();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point( 709, 382 );
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size( 77, 23 );
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point( 709, 413 );
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size( 77, 22 );
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label2.Location = new System.Drawing.Point( 436, 430 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 117, 21 );
			this.label2.TabIndex = 6;
			this.label2.Text = "Saturation:";
			// 
			// saturation
			// 
			this.saturation.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.saturation.AutoSize = false;
			this.saturation.LargeChange = 10;
			this.saturation.Location = new System.Drawing.Point( 431, 446 );
			this.saturation.Maximum = 100;
			this.saturation.Minimum = -100;
			this.saturation.Name = "saturation";
			this.saturation.Size = new System.Drawing.Size( 212, 30 );
			this.saturation.TabIndex = 3;
			this.saturation.TickFrequency = 10;
			this.saturation.ValueChanged += new System.EventHandler(this.saturation_ValueChanged);
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label3.Location = new System.Drawing.Point( 436, 361 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 117, 21 );
			this.label3.TabIndex = 8;
			this.label3.Text = "Hue:";
			// 
			// hue
			// 
			this.hue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hue.AutoSize = false;
			this.hue.LargeChange = 10;
			this.hue.Location = new System.Drawing.Point( 431, 377 );
			this.hue.Maximum = 100;
			this.hue.Minimum = -100;
			this.hue.Name = "hue";
			this.hue.Size = new System.Drawing.Size( 212, 30 );
			this.hue.TabIndex = 2;
			this.hue.TickFrequency = 10;
			this.hue.ValueChanged += new System.EventHandler(this.hue_ValueChanged);
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label4.Location = new System.Drawing.Point( 175, 430 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 116, 21 );
			this.label4.TabIndex = 10;
			this.label4.Text = "Contrast:";
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label5.Location = new System.Drawing.Point( 175, 361 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 116, 21 );
			this.label5.TabIndex = 12;
			this.label5.Text = "Brightness:";
			// 
			// brightness
			// 
			this.brightness.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.brightness.AutoSize = false;
			this.brightness.LargeChange = 10;
			this.brightness.Location = new System.Drawing.Point( 157, 377 );
			this.brightness.Maximum = 100;
			this.brightness.Minimum = -100;
			this.brightness.Name = "brightness";
			this.brightness.Size = new System.Drawing.Size( 212, 30 );
			this.brightness.TabIndex = 0;
			this.brightness.TickFrequency = 10;
			this.brightness.ValueChanged += new System.EventHandler(this.brightness_ValueChanged);
			// 
			// contrast
			// 
			this.contrast.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.contrast.AutoSize = false;
			this.contrast.LargeChange = 10;
			this.contrast.Location = new System.Drawing.Point( 157, 446 );
			this.contrast.Maximum = 100;
			this.contrast.Minimum = -100;
			this.contrast.Name = "contrast";
			this.contrast.Size = new System.Drawing.Size( 212, 30 );
			this.contrast.TabIndex = 1;
			this.contrast.TickFrequency = 10;
			this.contrast.ValueChanged += new System.EventHandler(this.contrast_ValueChanged);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.label1.Location = new System.Drawing.Point( 435, 330 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 128, 29 );
			this.label1.TabIndex = 13;
			this.label1.Text = "Color";
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.label6.Location = new System.Drawing.Point( 161, 330 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 128, 28 );
			this.label6.TabIndex = 13;
			this.label6.Text = "Light";
			// 
			// originalLabel
			// 
			this.originalLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.originalLabel.Location = new System.Drawing.Point( 676, 315 );
			this.originalLabel.Name = "originalLabel";
			this.originalLabel.Size = new System.Drawing.Size( 116, 21 );
			this.originalLabel.TabIndex = 8;
			this.originalLabel.Text = "Original Photo";
			this.originalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// previewLabel
			// 
			this.previewLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.previewLabel.Location = new System.Drawing.Point( 11, 315 );
			this.previewLabel.Name = "previewLabel";
			this.previewLabel.Size = new System.Drawing.Size( 67, 21 );
			this.previewLabel.TabIndex = 8;
			this.previewLabel.Text = "Preview";
			// 
			// preview
			// 
			this.preview.Location = new System.Drawing.Point( 0, 0 );
			this.preview.Name = "preview";
			this.preview.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "preview.OcxState" ) ) );
			this.preview.Size = new System.Drawing.Size( 385, 303 );
			this.preview.TabIndex = 16;
			this.preview.TabStop = false;
			// 
			// original
			// 
			this.original.Location = new System.Drawing.Point( 0, 0 );
			this.original.Name = "original";
			this.original.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "original.OcxState" ) ) );
			this.original.Size = new System.Drawing.Size( 385, 303 );
			this.original.TabIndex = 17;
			this.original.TabStop = false;
			// 
			// brightnessNumber
			// 
			this.brightnessNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.brightnessNumber.Location = new System.Drawing.Point( 330, 362 );
			this.brightnessNumber.Name = "brightnessNumber";
			this.brightnessNumber.Size = new System.Drawing.Size( 45, 20 );
			this.brightnessNumber.TabIndex = 18;
			this.brightnessNumber.Text = "0";
			this.brightnessNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// contrastNumber
			// 
			this.contrastNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.contrastNumber.Location = new System.Drawing.Point( 330, 431 );
			this.contrastNumber.Name = "contrastNumber";
			this.contrastNumber.Size = new System.Drawing.Size( 45, 20 );
			this.contrastNumber.TabIndex = 0;
			this.contrastNumber.Text = "0";
			this.contrastNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// hueNumber
			// 
			this.hueNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hueNumber.Location = new System.Drawing.Point( 605, 362 );
			this.hueNumber.Name = "hueNumber";
			this.hueNumber.Size = new System.Drawing.Size( 45, 20 );
			this.hueNumber.TabIndex = 1;
			this.hueNumber.Text = "0";
			this.hueNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// saturationNumber
			// 
			this.saturationNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.saturationNumber.Location = new System.Drawing.Point( 605, 431 );
			this.saturationNumber.Name = "saturationNumber";
			this.saturationNumber.Size = new System.Drawing.Size( 45, 20 );
			this.saturationNumber.TabIndex = 19;
			this.saturationNumber.Text = "0";
			this.saturationNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// brightnessCenter
			// 
			this.brightnessCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.brightnessCenter.BackColor = System.Drawing.Color.DarkGray;
			this.brightnessCenter.Location = new System.Drawing.Point( 258, 408 );
			this.brightnessCenter.Name = "brightnessCenter";
			this.brightnessCenter.Size = new System.Drawing.Size( 10, 18 );
			this.brightnessCenter.TabIndex = 20;
			this.brightnessCenter.Click += new System.EventHandler(this.brightnessCenter_Click);
			// 
			// saturationCenter
			// 
			this.saturationCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.saturationCenter.BackColor = System.Drawing.Color.DarkGray;
			this.saturationCenter.Location = new System.Drawing.Point( 532, 477 );
			this.saturationCenter.Name = "saturationCenter";
			this.saturationCenter.Size = new System.Drawing.Size( 11, 18 );
			this.saturationCenter.TabIndex = 21;
			this.saturationCenter.Click += new System.EventHandler(this.saturationCenter_Click);
			// 
			// hueCenter
			// 
			this.hueCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hueCenter.BackColor = System.Drawing.Color.DarkGray;
			this.hueCenter.Location = new System.Drawing.Point( 532, 408 );
			this.hueCenter.Name = "hueCenter";
			this.hueCenter.Size = new System.Drawing.Size( 11, 18 );
			this.hueCenter.TabIndex = 22;
			this.hueCenter.Click += new System.EventHandler(this.hueCenter_Click);
			// 
			// contrastCenter
			// 
			this.contrastCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.contrastCenter.BackColor = System.Drawing.Color.DarkGray;
			this.contrastCenter.Location = new System.Drawing.Point( 258, 477 );
			this.contrastCenter.Name = "contrastCenter";
			this.contrastCenter.Size = new System.Drawing.Size( 10, 18 );
			this.contrastCenter.TabIndex = 23;
			this.contrastCenter.Click += new System.EventHandler(this.contrastCenter_Click);
			// 
			// reset
			// 
			this.reset.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.reset.BackColor = System.Drawing.SystemColors.Control;
			this.reset.Location = new System.Drawing.Point( 709, 473 );
			this.reset.Name = "reset";
			this.reset.Size = new System.Drawing.Size( 77, 23 );
			this.reset.TabIndex = 6;
			this.reset.Text = "&Reset";
			this.reset.Click += new System.EventHandler(this.reset_Click);
			// 
			// brightnessUp
			// 
			this.brightnessUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.brightnessUp.BackColor = System.Drawing.SystemColors.Control;
			this.brightnessUp.Location = new System.Drawing.Point( 360, 382 );
			this.brightnessUp.Name = "brightnessUp";
			this.brightnessUp.Size = new System.Drawing.Size( 16, 16 );
			this.brightnessUp.TabIndex = 28;
			this.brightnessUp.TabStop = false;
			this.brightnessUp.Text = "+";
			this.brightnessUp.Click += new System.EventHandler(this.brightnessUp_Click);
			// 
			// brightnessDown
			// 
			this.brightnessDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.brightnessDown.BackColor = System.Drawing.SystemColors.Control;
			this.brightnessDown.Location = new System.Drawing.Point( 150, 382 );
			this.brightnessDown.Name = "brightnessDown";
			this.brightnessDown.Size = new System.Drawing.Size( 16, 16 );
			this.brightnessDown.TabIndex = 29;
			this.brightnessDown.TabStop = false;
			this.brightnessDown.Text = "-";
			this.brightnessDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.brightnessDown.Click += new System.EventHandler(this.brightnessDown_Click);
			// 
			// contrastUp
			// 
			this.contrastUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.contrastUp.BackColor = System.Drawing.SystemColors.Control;
			this.contrastUp.Location = new System.Drawing.Point( 360, 451 );
			this.contrastUp.Name = "contrastUp";
			this.contrastUp.Size = new System.Drawing.Size( 16, 16 );
			this.contrastUp.TabIndex = 24;
			this.contrastUp.TabStop = false;
			this.contrastUp.Text = "+";
			this.contrastUp.Click += new System.EventHandler(this.contrastUp_Click);
			// 
			// contrastDown
			// 
			this.contrastDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.contrastDown.BackColor = System.Drawing.SystemColors.Control;
			this.contrastDown.Location = new System.Drawing.Point( 150, 451 );
			this.contrastDown.Name = "contrastDown";
			this.contrastDown.Size = new System.Drawing.Size( 16, 16 );
			this.contrastDown.TabIndex = 25;
			this.contrastDown.TabStop = false;
			this.contrastDown.Text = "-";
			this.contrastDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contrastDown.Click += new System.EventHandler(this.contrastDown_Click);
			// 
			// hueUp
			// 
			this.hueUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hueUp.BackColor = System.Drawing.SystemColors.Control;
			this.hueUp.Location = new System.Drawing.Point( 634, 382 );
			this.hueUp.Name = "hueUp";
			this.hueUp.Size = new System.Drawing.Size( 16, 16 );
			this.hueUp.TabIndex = 30;
			this.hueUp.TabStop = false;
			this.hueUp.Text = "+";
			this.hueUp.Click += new System.EventHandler(this.hueUp_Click);
			// 
			// hueDown
			// 
			this.hueDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hueDown.BackColor = System.Drawing.SystemColors.Control;
			this.hueDown.Location = new System.Drawing.Point( 424, 382 );
			this.hueDown.Name = "hueDown";
			this.hueDown.Size = new System.Drawing.Size( 16, 16 );
			this.hueDown.TabIndex = 31;
			this.hueDown.TabStop = false;
			this.hueDown.Text = "-";
			this.hueDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.hueDown.Click += new System.EventHandler(this.hueDown_Click);
			// 
			// saturationUp
			// 
			this.saturationUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.saturationUp.BackColor = System.Drawing.SystemColors.Control;
			this.saturationUp.Location = new System.Drawing.Point( 634, 451 );
			this.saturationUp.Name = "saturationUp";
			this.saturationUp.Size = new System.Drawing.Size( 16, 16 );
			this.saturationUp.TabIndex = 26;
			this.saturationUp.TabStop = false;
			this.saturationUp.Text = "+";
			this.saturationUp.Click += new System.EventHandler(this.saturationUp_Click);
			// 
			// saturationDown
			// 
			this.saturationDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.saturationDown.BackColor = System.Drawing.SystemColors.Control;
			this.saturationDown.Location = new System.Drawing.Point( 424, 451 );
			this.saturationDown.Name = "saturationDown";
			this.saturationDown.Size = new System.Drawing.Size( 16, 16 );
			this.saturationDown.TabIndex = 27;
			this.saturationDown.TabStop = false;
			this.saturationDown.Text = "-";
			this.saturationDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saturationDown.Click += new System.EventHandler(this.saturationDown_Click);
			// 
			// LightColor
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size( 6, 15 );
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size( 794, 506 );
			this.Controls.Add( this.reset );
			this.Controls.Add( this.saturationCenter );
			this.Controls.Add( this.hueCenter );
			this.Controls.Add( this.contrastCenter );
			this.Controls.Add( this.brightnessCenter );
			this.Controls.Add( this.contrastUp );
			this.Controls.Add( this.contrastDown );
			this.Controls.Add( this.contrast );
			this.Controls.Add( this.saturationUp );
			this.Controls.Add( this.saturationDown );
			this.Controls.Add( this.saturation );
			this.Controls.Add( this.brightnessUp );
			this.Controls.Add( this.brightnessDown );
			this.Controls.Add( this.brightness );
			this.Controls.Add( this.hueUp );
			this.Controls.Add( this.hueDown );
			this.Controls.Add( this.hue );
			this.Controls.Add( this.contrastNumber );
			this.Controls.Add( this.saturationNumber );
			this.Controls.Add( this.hueNumber );
			this.Controls.Add( this.brightnessNumber );
			this.Controls.Add( this.preview );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.cancel );
			this.Controls.Add( this.ok );
			this.Controls.Add( this.label6 );
			this.Controls.Add( this.original );
			this.Controls.Add( this.originalLabel );
			this.Controls.Add( this.previewLabel );
			this.HelpButton = true;
			this.MinimizeBox = false;
			this.Name = "LightColor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Light and Color Adjustments";
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			((System.ComponentModel.ISupportInitialize)(this.saturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.original)).EndInit();
			this.ResumeLayout( false );

		}
#endregion

		/// <summary>
		/// HelpButton is set on the form, so this runs both for the title-bar help button and for
		/// F1, opening the same help topic each time.
		/// </summary>
		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			PhotoFinaleCore.THelp.ShowTopic( "LightColor" );
		}

		/// <summary>
		/// ok is the form's AcceptButton, so pressing Enter also runs this and copies the slider
		/// values.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			Hue = hue.Value;
			Saturation = saturation.Value;
			Brightness = brightness.Value;
			Contrast = contrast.Value;
			// The caller reads the four fields only when ShowDialog returns OK.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// cancel is the form's CancelButton, so Escape also reaches this handler.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			// The cancel button's DialogResult is Cancel, so closing here reports Cancel to the
			// caller.
			Close();
		}

		/// <summary>
		/// Reads all four sliders on every call, so it gives the same result whichever slider
		/// triggered it.
		/// </summary>
		private void UpdateDisplay()
		{
			// The number labels are updated before the preview is rebuilt, so they show the new
			// value even while the image operations are still running.
			hueNumber.Text = hue.Value.ToString();
			saturationNumber.Text = saturation.Value.ToString();
			brightnessNumber.Text = brightness.Value.ToString();
			contrastNumber.Text = contrast.Value.ToString();

			// Reload the preview from the untouched original each time, so adjustments never stack
			// on earlier ones; applying them to the current preview would compound every slider
			// move.
			preview.LoadDIB( original.GetDIB() );
			// Brightness, then contrast, then hue and saturation are applied in this order, and a
			// zero value skips its step. The Int16 casts cannot overflow because every slider is
			// limited to -100..100.
			if( brightness.Value != 0 )
			{
				preview.OpBrightness( (Int16)brightness.Value );
			}
			if( contrast.Value != 0 )
			{
				preview.OpContrast( (Int16)contrast.Value );
			}
			// Hue and saturation share one call, so changing either reapplies both; for example,
			// hue 0 and saturation 20 still pass a hue of 0 with the saturation.
			if( hue.Value != 0 || saturation.Value != 0 )
			{
				preview.OpHSVAdjust( (Int16)hue.Value, (Int16)saturation.Value, 0 );
			}
		}

		private void brightnessCenter_Click(object sender, System.EventArgs e)
		{
			// Clicking the small panel under a slider returns that slider to zero; the
			// ValueChanged handler refreshes the preview.
			brightness.Value = 0;
		}

		private void brightnessUp_Click(object sender, System.EventArgs e)
		{
			// TrackBar throws ArgumentOutOfRangeException for a value outside Minimum..Maximum, so
			// each step button checks the bound before moving by one.
			if( brightness.Value < brightness.Maximum )
				brightness.Value += 1;

		}

		private void brightnessDown_Click(object sender, System.EventArgs e)
		{
			if( brightness.Value > brightness.Minimum )
				brightness.Value -= 1;
		}

		/// <summary>
		/// At Maximum (100) the click does nothing, no ValueChanged fires and the preview is not
		/// rebuilt; the Down buttons behave the same way at -100.
		/// </summary>
		private void saturationUp_Click(object sender, System.EventArgs e)
		{
			if( saturation.Value < saturation.Maximum )
				saturation.Value += 1;
		}

		private void saturationDown_Click(object sender, System.EventArgs e)
		{
			if( saturation.Value > saturation.Minimum )
				saturation.Value -= 1;
		}

		private void hueUp_Click(object sender, System.EventArgs e)
		{
			if( hue.Value < hue.Maximum )
				hue.Value += 1;
		}

		private void hueDown_Click(object sender, System.EventArgs e)
		{
			if( hue.Value > hue.Minimum )
				hue.Value -= 1;
		}

		private void contrastUp_Click(object sender, System.EventArgs e)
		{
			if( contrast.Value < contrast.Maximum )
				contrast.Value += 1;
		}

		private void contrastDown_Click(object sender, System.EventArgs e)
		{
			if( contrast.Value > contrast.Minimum )
				contrast.Value -= 1;
		}

		/// <summary>
		/// If the slider is already 0, the assignment raises no ValueChanged, so no redraw happens.
		/// </summary>
		private void hueCenter_Click(object sender, System.EventArgs e)
		{
			hue.Value = 0;
		}

		private void contrastCenter_Click(object sender, System.EventArgs e)
		{
			contrast.Value = 0;
		}

		private void saturationCenter_Click(object sender, System.EventArgs e)
		{
			saturation.Value = 0;
		}

		/// <summary>
		/// Any slider change, whether dragged, stepped or reset, rebuilds the preview through
		/// UpdateDisplay.
		/// </summary>
		private void hue_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateDisplay();
		}

		/// <summary>
		/// Also fires when Reset or the centre panel sets saturation to zero, but only if the value
		/// was non-zero.
		/// </summary>
		private void saturation_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateDisplay();
		}

		private void contrast_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateDisplay();
		}

		private void brightness_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateDisplay();
		}

		private void reset_Click(object sender, System.EventArgs e)
		{
			// Each assignment raises ValueChanged only if the value actually changes, so a reset
			// can rebuild the preview up to four times.
			hue.Value = 0;
			contrast.Value = 0;
			saturation.Value = 0;
			brightness.Value = 0;
		}
	}
}
