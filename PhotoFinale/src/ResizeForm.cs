/*
 * Dialog that picks a target size for a photo either as a percentage of its original size or as
 * explicit pixel dimensions. The percent, width and height boxes keep each other in step through
 * their ValueChanged handlers, guarded by a shared suspendChanges flag. When "Maintain aspect
 * ratio" is checked, the dimensions also follow the original width/height ratio. Quick-pick
 * presets fill in these boxes, and ValidateQuickPick resets the preset list when manual edits no
 * longer match any entry. The constructor restores the last choices from Config, and OK writes
 * them back and exposes the result through NewSize, MaintainAspectRatio and ResizeMethod.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
   using PhotoFinaleCore;

	/// <summary>
	/// Summary description for ResizeForm.
	/// </summary>
	public class ResizeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.NumericUpDown height;
		private System.Windows.Forms.NumericUpDown percent;
		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.CheckBox aspect;
		private System.Windows.Forms.RadioButton radioPercent;
		private System.Windows.Forms.RadioButton radioPixels;
		private System.Windows.Forms.Label percentLabel;
		private System.Windows.Forms.Label widthLabel;
		private System.Windows.Forms.Label heightLabel;

		private Size    initialSize;
		/// <summary>
		/// Original width divided by original height; with initial size 800x600 this is about
		/// 1.333.
		/// </summary>
		private float   ratio;
		/// <summary>
		/// While true, the ValueChanged handlers return at once, so a value set from code does not
		/// start another recomputation of the other boxes.
		/// </summary>
		private bool    suspendChanges;
		private System.Windows.Forms.Label pixelLabel;
		private BrinoVik.DataComboBox quickPickList;
		public Size NewSize;
		public bool MaintainAspectRatio;
		private System.Windows.Forms.Label label1;
      public ResizeMethod ResizeMethod;
    

		public ResizeForm(Size initialSize)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// suspend events to updown controls
			suspendChanges = true;

			// store current aspect ratio
			ratio = (float) initialSize.Width / (float) initialSize.Height;

			// store initial size
			this.initialSize = initialSize;
         // Loaded before the mode branch below, because SetHeightBasedOnAspectRatio only adjusts
         // height when this box is checked.
         aspect.Checked = (bool)Config.GetValue("Resize Maintain Aspect");

			if ((bool)Config.GetValue("Resize Using Percentage"))
			{
				radioPercent.Checked = true;
				radioPixels.Checked = false;
				width.Value = initialSize.Width;
				height.Value = initialSize.Height;
				percent.Value = (decimal)Config.GetValue("Resize Percentage");
				SetDimensionsBasedOnPercentage();
			}
			else
			{
				radioPercent.Checked = false;
				radioPixels.Checked = true;
				width.Value = (decimal)Config.GetValue("Resize Width");
				height.Value = (decimal)Config.GetValue("Resize Height");
				// In pixel mode the saved height is recomputed from the saved width when aspect is
				// kept, then the percentage is derived from that height.
				SetHeightBasedOnAspectRatio();
				SetPercentageBasedOnDimensions();
			}
			suspendChanges = false;

			// Each entry pairs a display label with user data in one of two forms, "N%" or "WxH";
			// quickPickList_SelectedIndexChanged and ValidateQuickPick parse these strings.
			quickPickList.AddUserDataItem("25%", "25%");
			quickPickList.AddUserDataItem("50%", "50%");
			quickPickList.AddUserDataItem("75%", "75%");
			quickPickList.AddUserDataItem("150%", "150%");
			quickPickList.AddUserDataItem("200%", "200%");
			quickPickList.AddUserDataItem("Desktop Wallpaper", "1024x768");
			quickPickList.AddUserDataItem("Small E-Mail Size", "320x200");
			quickPickList.AddUserDataItem("Medium E-Mail Size", "640x480");
			quickPickList.AddUserDataItem("Large E-Mail Size", "800x600");
			quickPickList.AddUserDataItem("Web Page Thumbnail", "160x160");
			quickPickList.AddUserDataItem("Web Page Photo", "500x400");
			quickPickList.AddUserDataItem("Select", "Select");
			quickPickList.SelectedIndex = 0;
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.height = new System.Windows.Forms.NumericUpDown();
			this.widthLabel = new System.Windows.Forms.Label();
			this.heightLabel = new System.Windows.Forms.Label();
			this.percentLabel = new System.Windows.Forms.Label();
			this.percent = new System.Windows.Forms.NumericUpDown();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.aspect = new System.Windows.Forms.CheckBox();
			this.radioPercent = new System.Windows.Forms.RadioButton();
			this.radioPixels = new System.Windows.Forms.RadioButton();
			this.quickPickList = new BrinoVik.DataComboBox();
			this.pixelLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			this.SuspendLayout();
			// 
			// OK
			// 
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OK.BackColor = System.Drawing.SystemColors.Control;
			this.OK.Location = new System.Drawing.Point(183, 184);
			this.OK.Name = "OK";
			this.OK.TabIndex = 11;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(269, 184);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 0;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// height
			// 
			this.height.Enabled = false;
			this.height.Location = new System.Drawing.Point(39, 149);
			this.height.Maximum = new System.Decimal(new int[] {
																 10000,
																 0,
																 0,
																 0});
			this.height.Minimum = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.height.Name = "height";
			this.height.Size = new System.Drawing.Size(64, 22);
			this.height.TabIndex = 8;
			this.height.Value = new System.Decimal(new int[] {
																 400,
																 0,
																 0,
																 0});
			this.height.ValueChanged += new System.EventHandler(this.height_ValueChanged);
			this.height.Leave += new System.EventHandler(this.height_Leave);
			// 
			// widthLabel
			// 
			this.widthLabel.Enabled = false;
			this.widthLabel.Location = new System.Drawing.Point(106, 125);
			this.widthLabel.Name = "widthLabel";
			this.widthLabel.Size = new System.Drawing.Size(41, 16);
			this.widthLabel.TabIndex = 5;
			this.widthLabel.Text = "Width";
			// 
			// heightLabel
			// 
			this.heightLabel.Enabled = false;
			this.heightLabel.Location = new System.Drawing.Point(106, 155);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(70, 21);
			this.heightLabel.TabIndex = 7;
			this.heightLabel.Text = "Height";
			// 
			// percentLabel
			// 
			this.percentLabel.Location = new System.Drawing.Point(36, 31);
			this.percentLabel.Name = "percentLabel";
			this.percentLabel.Size = new System.Drawing.Size(165, 16);
			this.percentLabel.TabIndex = 2;
			this.percentLabel.Text = "Percentage of Original";
			this.percentLabel.Click += new System.EventHandler(this.percentLabel_Click);
			// 
			// percent
			// 
			this.percent.DecimalPlaces = 1;
			this.percent.Location = new System.Drawing.Point(38, 51);
			this.percent.Maximum = new System.Decimal(new int[] {
																  9999,
																  0,
																  0,
																  0});
			this.percent.Minimum = new System.Decimal(new int[] {
																  1,
																  0,
																  0,
																  0});
			this.percent.Name = "percent";
			this.percent.Size = new System.Drawing.Size(64, 22);
			this.percent.TabIndex = 3;
			this.percent.Value = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  0});
			this.percent.ValueChanged += new System.EventHandler(this.percent_ValueChanged);
			this.percent.Leave += new System.EventHandler(this.percent_Leave);
			// 
			// width
			// 
			this.width.Enabled = false;
			this.width.Location = new System.Drawing.Point(39, 125);
			this.width.Maximum = new System.Decimal(new int[] {
																 10000,
																 0,
																 0,
																 0});
			this.width.Minimum = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(64, 22);
			this.width.TabIndex = 6;
			this.width.Value = new System.Decimal(new int[] {
																600,
																0,
																0,
																0});
			this.width.ValueChanged += new System.EventHandler(this.width_ValueChanged);
			this.width.Leave += new System.EventHandler(this.width_Leave);
			// 
			// aspect
			// 
			this.aspect.Checked = true;
			this.aspect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.aspect.Enabled = false;
			this.aspect.Location = new System.Drawing.Point(203, 127);
			this.aspect.Name = "aspect";
			this.aspect.Size = new System.Drawing.Size(155, 17);
			this.aspect.TabIndex = 10;
			this.aspect.Text = "Maintain aspect ratio";
			this.aspect.CheckedChanged += new System.EventHandler(this.aspect_CheckedChanged);
			// 
			// radioPercent
			// 
			this.radioPercent.Checked = true;
			this.radioPercent.Location = new System.Drawing.Point(20, 27);
			this.radioPercent.Name = "radioPercent";
			this.radioPercent.Size = new System.Drawing.Size(22, 24);
			this.radioPercent.TabIndex = 1;
			this.radioPercent.TabStop = true;
			this.radioPercent.CheckedChanged += new System.EventHandler(this.radioPercent_CheckedChanged);
			// 
			// radioPixels
			// 
			this.radioPixels.Location = new System.Drawing.Point(20, 101);
			this.radioPixels.Name = "radioPixels";
			this.radioPixels.Size = new System.Drawing.Size(22, 24);
			this.radioPixels.TabIndex = 4;
			// 
			// quickPickList
			// 
			this.quickPickList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.quickPickList.Location = new System.Drawing.Point(200, 80);
			this.quickPickList.MaxDropDownItems = 10;
			this.quickPickList.Name = "quickPickList";
			this.quickPickList.Size = new System.Drawing.Size(144, 24);
			this.quickPickList.TabIndex = 12;
			this.quickPickList.SelectedIndexChanged += new System.EventHandler(this.quickPickList_SelectedIndexChanged);
			// 
			// pixelLabel
			// 
			this.pixelLabel.Location = new System.Drawing.Point(38, 106);
			this.pixelLabel.Name = "pixelLabel";
			this.pixelLabel.Size = new System.Drawing.Size(100, 15);
			this.pixelLabel.TabIndex = 14;
			this.pixelLabel.Text = "Pixels";
			this.pixelLabel.Click += new System.EventHandler(this.pixelLabel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(200, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "Quick Pick:";
			// 
			// ResizeForm
			// 
			this.AcceptButton = this.OK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(357, 216);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pixelLabel);
			this.Controls.Add(this.aspect);
			this.Controls.Add(this.width);
			this.Controls.Add(this.percentLabel);
			this.Controls.Add(this.percent);
			this.Controls.Add(this.widthLabel);
			this.Controls.Add(this.height);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.heightLabel);
			this.Controls.Add(this.quickPickList);
			this.Controls.Add(this.radioPixels);
			this.Controls.Add(this.radioPercent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResizeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resize Photo";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			((System.ComponentModel.ISupportInitialize)(this.height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

      private void HelpRequested_Click(object sender, HelpEventArgs hlpevent)
      {
         THelp.ShowTopic("Resize");
      }

		private void OK_Click(object sender, System.EventArgs e)
		{
			// The percent box is enabled only in percentage mode. Calling the ValueChanged
			// handlers here recomputes the dependent boxes before they are read and saved.
			if (percent.Enabled)
			{
				percent_ValueChanged(sender, e);
				Config.SetValue("Resize Using Percentage", true);
				Config.SetValue("Resize Percentage", percent.Value);
			}
			else
			{
				width_ValueChanged(sender, e);
				height_ValueChanged(sender, e);
				Config.SetValue("Resize Using Percentage", false);
				Config.SetValue("Resize Width", width.Value);
				Config.SetValue("Resize Height", height.Value);
			}
			Config.SetValue("Resize Maintain Aspect", aspect.Checked);
         Config.SaveSettings();

			// Width and height are read in both modes, because percentage mode has already filled
			// them from the percentage.
			NewSize.Width = (int) width.Value;
			NewSize.Height = (int) height.Value;
			MaintainAspectRatio = aspect.Checked;
			int selectedIndex = quickPickList.SelectedIndex;
			if (selectedIndex != -1)
			{
				// ResizeMethod is assigned only when some preset is selected; otherwise it keeps
				// the value it already had.
				ResizeMethod = ResizeMethod.Dimension;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Percentage mode enables only the percent box; pixel mode enables the width, height and
		/// aspect controls and disables percent.
		/// </summary>
		private void EnableControls(bool enablePercent)
		{
			if (enablePercent)
			{
				percent.Enabled = true;
				height.Enabled = false;
				width.Enabled = false;
				widthLabel.Enabled = false;
				heightLabel.Enabled = false;
				aspect.Enabled = false;
			}
			else
			{
				percent.Enabled = false;
				height.Enabled = true;
				width.Enabled = true;
				widthLabel.Enabled = true;
				heightLabel.Enabled = true;
				aspect.Enabled = true;
			}
		}

		private void aspect_CheckedChanged(object sender, System.EventArgs e)
		{
			SetHeightBasedOnAspectRatio();
		}

		private void SetPercentageBasedOnDimensions()
		{
			// The percentage comes from height alone: with an original height of 600 and a height
			// of 450, it becomes 75. The result is then clamped to the percent box's range of 1 to
			// 9999.
			double newPercentage = Math.Round(((double) height.Value) / initialSize.Height * 100);
			percent.Value = Math.Max(percent.Minimum, Math.Min(percent.Maximum, (decimal) newPercentage));
		}

		private void SetDimensionsBasedOnPercentage()
		{
			// With 800x600 at 25% this gives 200x150. Each result is clamped to at least 1 and to
			// the box's maximum of 10000.
			int newWidth = (int) Math.Round(initialSize.Width * (float) percent.Value * .01f);
			int newHeight = (int) Math.Round(initialSize.Height * (float) percent.Value * .01f);
			newWidth = (int) Math.Max(1, Math.Min(width.Maximum, (decimal) newWidth));
			newHeight = (int) Math.Max(1, Math.Min(height.Maximum, (decimal) newHeight));

			width.Value = newWidth;
			height.Value = newHeight;
		}

		private void SetHeightBasedOnAspectRatio()
		{
			if (aspect.Checked)
			{
				// compute new height
				int newHeight = (int) Math.Round((float) width.Value * (1 / ratio));
				height.Value = (int) Math.Max(1, Math.Min(height.Maximum, (decimal) newHeight));
			}
		}

		private void SetWidthBasedOnAspectRatio()
		{
			if (aspect.Checked)
			{
				// compute new width
				int newWidth = (int) Math.Round((float) height.Value * ratio);
				width.Value = (int) Math.Max(1, Math.Min(width.Maximum, (decimal) newWidth));
			}
		}

		private void radioPercent_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two radio buttons share the form as their container, so checking either one
			// unchecks this one and raises this handler; radioPixels needs no handler of its own.
			if (radioPercent.Checked)
				EnableControls(true);
			else
				EnableControls(false);
		}

		private void percent_ValueChanged(object sender, System.EventArgs e)
		{
			if (suspendChanges)
				return;

			// Setting width and height below would raise their ValueChanged handlers; the flag
			// makes those nested calls return at once.
			suspendChanges = true;
			SetDimensionsBasedOnPercentage();
			suspendChanges = false;

			// The check runs after the flag is cleared, using the final values.
			ValidateQuickPick();
		}

		private void width_ValueChanged(object sender, System.EventArgs e)
		{
			if (suspendChanges)
				return;

			suspendChanges = true;
			SetHeightBasedOnAspectRatio();
			SetPercentageBasedOnDimensions();
			suspendChanges = false;

			ValidateQuickPick();
		}

		private void height_ValueChanged(object sender, System.EventArgs e)
		{
			if (suspendChanges)
				return;

			suspendChanges = true;
			SetWidthBasedOnAspectRatio();
			SetPercentageBasedOnDimensions();
			suspendChanges = false;

			ValidateQuickPick();
		}

		/// <summary>
		/// Runs the same recomputation when focus leaves the box, so the other boxes are brought up
		/// to date even if no ValueChanged was raised.
		/// </summary>
		private void percent_Leave(object sender, System.EventArgs e)
		{
			percent_ValueChanged(sender, e);
		}

		private void width_Leave(object sender, System.EventArgs e)
		{
			width_ValueChanged(sender, e);
		}

		private void height_Leave(object sender, System.EventArgs e)
		{
			height_ValueChanged(sender, e);
		}

		private void quickPickList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedIndex = quickPickList.SelectedIndex;
			if (selectedIndex != -1)
			{
				string str = (string) quickPickList.GetUserData(selectedIndex);
				// For "25%" the text becomes "25". Checking radioPercent switches the enabled
				// controls, and setting percent drives percent_ValueChanged.
				if (str.EndsWith("%"))
				{
					// percent value
					radioPercent.Checked = true;
					str = str.Substring(0, str.Length - 1);
					percent.Value = Convert.ToDecimal(str);
				}
				else if (str.IndexOf("x") >= 0) // resolution value
				{
					radioPixels.Checked = true;
					string[] parts = str.Split('x');
					decimal newWidth = Convert.ToDecimal(parts[0]);
					decimal newHeight = Convert.ToDecimal(parts[1]);
					// Height is set before width. With the aspect box checked, the later width
					// change recomputes height from the ratio, so the final height follows the
					// original proportions and not the preset's second number.
					height.Value = newHeight;
					width.Value = newWidth;
				}
			}
		}

		/// <summary>
		/// Keeps the current preset only while it still describes the current values. Entries of
		/// the active mode are scanned: a percent entry must equal the percentage, and a pixel
		/// entry matches if either its height or its width equals the current value. If nothing
		/// matches, the selection goes back to index 0; when index 0 is already selected, the
		/// method returns at once.
		/// </summary>
		private void ValidateQuickPick()
		{
			if (quickPickList.SelectedIndex == 0)
				return;

			for (int i = 0; i < quickPickList.Items.Count; i++)
			{
				string str = (string) quickPickList.GetUserData(i);
				if (radioPercent.Checked && str.EndsWith("%"))
				{
					radioPercent.Checked = true;
					str = str.Substring(0, str.Length - 1);
					if (percent.Value == Convert.ToDecimal(str))
						return;
				}
				else if (radioPixels.Checked && str.IndexOf("x") >= 0) // resolution value
				{
					radioPixels.Checked = true;
					string[] parts = str.Split('x');
					if (height.Value == Convert.ToDecimal(parts[1]) || width.Value == Convert.ToDecimal(parts[0]))
						return;
				}
			}
			quickPickList.SelectedIndex = 0;
		}

		/// <summary>
		/// Clicking the label selects its radio button, so the label works as part of the option.
		/// </summary>
		private void pixelLabel_Click(object sender, System.EventArgs e)
		{
			radioPixels.Checked = true;
		}

		private void percentLabel_Click(object sender, System.EventArgs e)
		{
			radioPercent.Checked = true;
		}
	}
}
