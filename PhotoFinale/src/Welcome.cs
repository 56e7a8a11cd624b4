/*
 * Start-up dialog that offers a first action as radio buttons, with actionNone preselected; the
 * caller reads StartupAction after it closes. OK saves the show-at-startup box to Config, while
 * Exit returns Cancel without saving it.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// The welcome screen shown at start-up: the user picks what to do first, and StartupAction
	/// holds the choice after OK. Cancel ends the program. The box at the bottom is the "Show
	/// Welcome" setting that Options also shows.
	/// </summary>
	public class Welcome : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label question;
		private System.Windows.Forms.RadioButton actionNone;
		private System.Windows.Forms.RadioButton actionAutoFind;
		private System.Windows.Forms.RadioButton actionCameraDownload;
		private System.Windows.Forms.RadioButton actionOpenSingle;
		private System.Windows.Forms.RadioButton actionTutorial;
		private System.Windows.Forms.RadioButton actionBuyPrints;
		private System.Windows.Forms.CheckBox showWelcome;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button exit;

		public Welcome()
		{
			InitializeComponent();
			pictureBox1.Image = Utility.GetAssemblyBitmap(Assembly.GetExecutingAssembly(), "PhotoFinale.About-2.jpg");
			// The stored "Show Welcome" value is cast to bool, so it must hold a bool.
			showWelcome.Checked = (bool)Config.GetValue("Show Welcome");
			// Prints can only be ordered through a store (co-brand).
			if (CoBrand.Id == 0)
			{
				// A hidden button cannot be checked, so StartupAction never returns BuyPrints in
				// this case.
				actionBuyPrints.Visible = false;
			}
			actionNone.Checked = true;
		}

		/// <summary>
		/// The action picked by the user.
		/// </summary>
		public StartupAction StartupAction
		{
			get
			{
				// The radio buttons share one container and so exclude each other, meaning at most
				// one test passes; with none checked, the result is None.
				if (actionAutoFind.Checked) return StartupAction.AutoFind;
				if (actionCameraDownload.Checked) return StartupAction.CameraDownload;
				if (actionOpenSingle.Checked) return StartupAction.OpenSingle;
				if (actionTutorial.Checked) return StartupAction.Tutorial;
				if (actionBuyPrints.Checked) return StartupAction.BuyPrints;
				return StartupAction.None;
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.question = new System.Windows.Forms.Label();
			this.actionNone = new System.Windows.Forms.RadioButton();
			this.actionAutoFind = new System.Windows.Forms.RadioButton();
			this.actionCameraDownload = new System.Windows.Forms.RadioButton();
			this.actionOpenSingle = new System.Windows.Forms.RadioButton();
			this.actionTutorial = new System.Windows.Forms.RadioButton();
			this.actionBuyPrints = new System.Windows.Forms.RadioButton();
			this.showWelcome = new System.Windows.Forms.CheckBox();
			this.ok = new System.Windows.Forms.Button();
			this.exit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pictureBox1.Location = new System.Drawing.Point(24, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(391, 120);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// question
			// 
			this.question.BackColor = System.Drawing.Color.Transparent;
			this.question.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.question.Location = new System.Drawing.Point(24, 144);
			this.question.Name = "question";
			this.question.Size = new System.Drawing.Size(391, 20);
			this.question.TabIndex = 1;
			this.question.Text = "What would you like to do first?";
			// 
			// actionNone
			// 
			this.actionNone.BackColor = System.Drawing.Color.Transparent;
			this.actionNone.Location = new System.Drawing.Point(40, 172);
			this.actionNone.Name = "actionNone";
			this.actionNone.Size = new System.Drawing.Size(375, 20);
			this.actionNone.TabIndex = 2;
			this.actionNone.Text = "&View my photo folders";
			// 
			// actionAutoFind
			// 
			this.actionAutoFind.BackColor = System.Drawing.Color.Transparent;
			this.actionAutoFind.Location = new System.Drawing.Point(40, 196);
			this.actionAutoFind.Name = "actionAutoFind";
			this.actionAutoFind.Size = new System.Drawing.Size(375, 20);
			this.actionAutoFind.TabIndex = 3;
			this.actionAutoFind.Text = "&Find and add the photo folders on this computer";
			// 
			// actionCameraDownload
			// 
			this.actionCameraDownload.BackColor = System.Drawing.Color.Transparent;
			this.actionCameraDownload.Location = new System.Drawing.Point(40, 220);
			this.actionCameraDownload.Name = "actionCameraDownload";
			this.actionCameraDownload.Size = new System.Drawing.Size(375, 20);
			this.actionCameraDownload.TabIndex = 4;
			this.actionCameraDownload.Text = "Get photos from a &camera, scanner, CD or card reader";
			// 
			// actionOpenSingle
			// 
			this.actionOpenSingle.BackColor = System.Drawing.Color.Transparent;
			this.actionOpenSingle.Location = new System.Drawing.Point(40, 244);
			this.actionOpenSingle.Name = "actionOpenSingle";
			this.actionOpenSingle.Size = new System.Drawing.Size(375, 20);
			this.actionOpenSingle.TabIndex = 5;
			this.actionOpenSingle.Text = "&Open a photo";
			// 
			// actionTutorial
			// 
			this.actionTutorial.BackColor = System.Drawing.Color.Transparent;
			this.actionTutorial.Location = new System.Drawing.Point(40, 268);
			this.actionTutorial.Name = "actionTutorial";
			this.actionTutorial.Size = new System.Drawing.Size(375, 20);
			this.actionTutorial.TabIndex = 6;
			this.actionTutorial.Text = "Watch the video &tutorial";
			// 
			// actionBuyPrints
			// 
			this.actionBuyPrints.BackColor = System.Drawing.Color.Transparent;
			this.actionBuyPrints.Location = new System.Drawing.Point(40, 292);
			this.actionBuyPrints.Name = "actionBuyPrints";
			this.actionBuyPrints.Size = new System.Drawing.Size(375, 20);
			this.actionBuyPrints.TabIndex = 7;
			this.actionBuyPrints.Text = "&Buy prints of my photos";
			// 
			// showWelcome
			// 
			this.showWelcome.BackColor = System.Drawing.Color.Transparent;
			this.showWelcome.Location = new System.Drawing.Point(24, 328);
			this.showWelcome.Name = "showWelcome";
			this.showWelcome.Size = new System.Drawing.Size(230, 20);
			this.showWelcome.TabIndex = 8;
			this.showWelcome.Text = "&Show this screen at startup";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(259, 326);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 9;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// exit
			// 
			this.exit.BackColor = System.Drawing.SystemColors.Control;
			this.exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.exit.Location = new System.Drawing.Point(340, 326);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(75, 24);
			this.exit.TabIndex = 10;
			this.exit.Text = "Exit";
			// 
			// Welcome
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.exit;
			this.ClientSize = new System.Drawing.Size(439, 364);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.showWelcome);
			this.Controls.Add(this.actionBuyPrints);
			this.Controls.Add(this.actionTutorial);
			this.Controls.Add(this.actionOpenSingle);
			this.Controls.Add(this.actionCameraDownload);
			this.Controls.Add(this.actionAutoFind);
			this.Controls.Add(this.actionNone);
			this.Controls.Add(this.question);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Welcome";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welcome to Photo Finale";
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			// Saved only on OK, so Exit or Escape leaves the stored setting unchanged.
			Config.SetValue("Show Welcome", showWelcome.Checked);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
