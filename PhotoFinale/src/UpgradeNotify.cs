/*
 * Shows an upgrade notice with a description, a picture and three buttons, plus an optional
 * spinner for the number of days between automatic update checks. Without an Internet connection,
 * the two link buttons show a message and return Cancel. With one, they put their address into the
 * public Url field for the caller, save the period, and return OK. The Close button saves the
 * period and returns Cancel.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	///    Summary description for UpgradeNotify.
	/// </summary>
	public class UpgradeNotify : System.Windows.Forms.Form
	{
		private const string noNet = "After connecting to the Internet, please try again or visit www.normero.com for more information.";
		private const string noNetCaption = "Photo Finale - Internet connection required";
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label autoLabel;
		private System.Windows.Forms.Button upgradeNow;
		private System.Windows.Forms.Label upgradeMessage;
		private System.Windows.Forms.Button dontUpgrade;
		private System.Windows.Forms.NumericUpDown checkTime;
		private System.Windows.Forms.Label daysLabel;
		private System.Windows.Forms.Button learnMore;
		/// <summary>
		/// This keeps its initial value unless a link button succeeds.
		/// </summary>
		public string Url = "www.normero.com";
		private string upgradeUrl;
		private string learnMoreUrl;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// When showAutoVersionCheckPeriod is false, the spinner stays hidden at its designer value
		/// of 14 and is not saved.
		/// </summary>
		public UpgradeNotify(string upgradeDescription, string upgradeUrl, string learnMoreUrl, bool showAutoVersionCheckPeriod)
		{
			InitializeComponent();
			pictureBox1.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap(Assembly.GetExecutingAssembly(), "PhotoFinale.About-2.jpg");
			upgradeMessage.Text = upgradeDescription;
			this.upgradeUrl = upgradeUrl;
			this.learnMoreUrl = learnMoreUrl;

			if( showAutoVersionCheckPeriod )
			{
				// This unboxing cast needs the setting stored as a boxed decimal. The value must
				// also lie within the spinner's 7 to 365 range, or the assignment throws.
				checkTime.Value = (decimal) PhotoFinaleCore.Config.GetValue("Days Between Automatic Update Check");
			}
			else
			{
				// Hide the widgets that let the user set Automatic Check period
				checkTime.Visible = false;
				autoLabel.Visible = false;
				daysLabel.Visible = false;
				// Frame can be a little shorter since there is no need to display this stuff
				this.Height -= checkTime.Height + 5;
			}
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
			this.autoLabel = new System.Windows.Forms.Label();
			this.upgradeNow = new System.Windows.Forms.Button();
			this.upgradeMessage = new System.Windows.Forms.Label();
			this.dontUpgrade = new System.Windows.Forms.Button();
			this.checkTime = new System.Windows.Forms.NumericUpDown();
			this.daysLabel = new System.Windows.Forms.Label();
			this.learnMore = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.checkTime)).BeginInit();
			this.SuspendLayout();
			// 
			// autoLabel
			// 
			this.autoLabel.BackColor = System.Drawing.Color.Transparent;
			this.autoLabel.Location = new System.Drawing.Point(27, 256);
			this.autoLabel.Name = "autoLabel";
			this.autoLabel.Size = new System.Drawing.Size(232, 18);
			this.autoLabel.TabIndex = 2;
			this.autoLabel.Text = "Automatically check for newer versions every";
			// 
			// upgradeNow
			// 
			this.upgradeNow.BackColor = System.Drawing.SystemColors.Control;
			this.upgradeNow.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.upgradeNow.Location = new System.Drawing.Point(27, 215);
			this.upgradeNow.Name = "upgradeNow";
			this.upgradeNow.Size = new System.Drawing.Size(106, 24);
			this.upgradeNow.TabIndex = 3;
			this.upgradeNow.Text = "Upgrade Now...";
			this.upgradeNow.Click += new System.EventHandler(this.upgradeNow_Click);
			// 
			// upgradeMessage
			// 
			this.upgradeMessage.BackColor = System.Drawing.Color.Transparent;
			this.upgradeMessage.Location = new System.Drawing.Point(21, 117);
			this.upgradeMessage.Name = "upgradeMessage";
			this.upgradeMessage.Size = new System.Drawing.Size(362, 93);
			this.upgradeMessage.TabIndex = 6;
			this.upgradeMessage.Text = "Features marked with a star (*) are available in a Photo Finale upgrade.";
			// 
			// dontUpgrade
			// 
			this.dontUpgrade.BackColor = System.Drawing.SystemColors.Control;
			this.dontUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.dontUpgrade.Location = new System.Drawing.Point(261, 215);
			this.dontUpgrade.Name = "dontUpgrade";
			this.dontUpgrade.Size = new System.Drawing.Size(106, 24);
			this.dontUpgrade.TabIndex = 3;
			this.dontUpgrade.Text = "Close";
			this.dontUpgrade.Click += new System.EventHandler(this.dontUpgrade_Click);
			// 
			// checkTime
			// 
			this.checkTime.Location = new System.Drawing.Point(268, 253);
			this.checkTime.Maximum = new System.Decimal(new int[] {
                                                                      365,
                                                                      0,
                                                                      0,
                                                                      0});
			this.checkTime.Minimum = new System.Decimal(new int[] {
                                                                      7,
                                                                      0,
                                                                      0,
                                                                      0});
			this.checkTime.Name = "checkTime";
			this.checkTime.Size = new System.Drawing.Size(41, 22);
			this.checkTime.TabIndex = 16;
			this.checkTime.Value = new System.Decimal(new int[] {
                                                                    14,
                                                                    0,
                                                                    0,
                                                                    0});
			// 
			// daysLabel
			// 
			this.daysLabel.BackColor = System.Drawing.Color.Transparent;
			this.daysLabel.Location = new System.Drawing.Point(311, 256);
			this.daysLabel.Name = "daysLabel";
			this.daysLabel.Size = new System.Drawing.Size(39, 18);
			this.daysLabel.TabIndex = 2;
			this.daysLabel.Text = "days";
			// 
			// learnMore
			// 
			this.learnMore.BackColor = System.Drawing.SystemColors.Control;
			this.learnMore.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.learnMore.Location = new System.Drawing.Point(144, 215);
			this.learnMore.Name = "learnMore";
			this.learnMore.Size = new System.Drawing.Size(106, 24);
			this.learnMore.TabIndex = 3;
			this.learnMore.Text = "Learn More...";
			this.learnMore.Click += new System.EventHandler(this.learnMore_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pictureBox1.Location = new System.Drawing.Point(36, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(323, 97);
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			// 
			// UpgradeNotify
			// 
			this.AcceptButton = this.upgradeNow;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.dontUpgrade;
			this.ClientSize = new System.Drawing.Size(394, 282);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.checkTime);
			this.Controls.Add(this.upgradeNow);
			this.Controls.Add(this.autoLabel);
			this.Controls.Add(this.upgradeMessage);
			this.Controls.Add(this.dontUpgrade);
			this.Controls.Add(this.daysLabel);
			this.Controls.Add(this.learnMore);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpgradeNotify";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Finale Update";
			((System.ComponentModel.ISupportInitialize)(this.checkTime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void upgradeNow_Click(object sender, System.EventArgs e)
		{
			// Before we go there, we need to save the user's number of days preference
			if( !PhotoFinaleCore.Utility.InternetConnected )
			{
				MessageBox.Show(noNet, noNetCaption);
				// The button's own OK result is applied before this handler runs, so this
				// assignment is what the caller sees. The period is not saved on this path.
				DialogResult = DialogResult.Cancel;
				return;
			}

			Url = upgradeUrl;
			SaveInterval();
			this.DialogResult = DialogResult.OK;
		}

		private void learnMore_Click(object sender, System.EventArgs e)
		{
			if( !PhotoFinaleCore.Utility.InternetConnected )
			{
				MessageBox.Show(noNet, noNetCaption);
				DialogResult = DialogResult.Cancel;
				return;
			}

			Url = learnMoreUrl;
			// Before we go there, we need to save the user's number of days preference
			SaveInterval();
			this.DialogResult = DialogResult.OK;
		}

		private void dontUpgrade_Click(object sender, System.EventArgs e)
		{
			// Before we leave, we need to save the user's number of days preference
			SaveInterval();
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void SaveInterval()
		{
			// Saving while the spinner is hidden would overwrite the stored period with the
			// designer value. The decimal is stored as is, which matches the constructor's decimal
			// cast.
			if( checkTime.Visible )
				PhotoFinaleCore.Config.SetValue("Days Between Automatic Update Check", checkTime.Value);
		}
	}
}
