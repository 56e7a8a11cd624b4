/*
 * Shows the introduction before a web photo album is created. The checkbox starts from the "Show
 * Create WebPage Intro Screen" setting, OK writes its state back there, and Cancel closes without
 * saving; F1 or the help button opens the web page creation help topic.
 */
namespace PhotoFinale {
	using System;
    using System.Drawing;
    using System.Windows.Forms;

	public class NewWebPageIntroduction : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
        private Button OK;
        private Button Cancel;
		private PictureBox pictureBox2;
		private CheckBox dontShowAgain;
		private Label message;

		public NewWebPageIntroduction(string message) {

			InitializeComponent();

			dontShowAgain.Checked = (bool)PhotoFinaleCore.Config.GetValue("Show Create WebPage Intro Screen");

			// A non-empty message replaces the default text and title and hides the checkbox, so
			// OK then writes back the setting's value unchanged.
			if (message != null && message != "") {
				this.message.Text = message;
				this.Text = "Create Web Page from Photo Album";
				this.dontShowAgain.Visible = false;
			}
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewWebPageIntroduction));
			this.label1 = new System.Windows.Forms.Label();
			this.message = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.dontShowAgain = new System.Windows.Forms.CheckBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(63, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(337, 35);
			this.label1.TabIndex = 0;
			this.label1.Text = "You have chosen to create a Web Photo Album for the Internet.";
			// 
			// message
			// 
			this.message.Font = new Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.message.Location = new System.Drawing.Point(63, 74);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(312, 48);
			this.message.TabIndex = 0;
			this.message.Text = "To continue, select OK.";
			// 
			// OK
			// 
			this.OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.OK.BackColor = System.Drawing.SystemColors.Control;
			this.OK.Font = new Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OK.Location = new System.Drawing.Point(262, 126);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 25);
			this.OK.TabIndex = 5;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Font = new Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Cancel.Location = new System.Drawing.Point(348, 125);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 26);
			this.Cancel.TabIndex = 6;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// dontShowAgain
			// 
			this.dontShowAgain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.dontShowAgain.Font = new Font("Microsoft Sans Serif", 7.9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dontShowAgain.Location = new System.Drawing.Point(13, 135);
			this.dontShowAgain.Name = "dontShowAgain";
			this.dontShowAgain.Size = new System.Drawing.Size(176, 24);
			this.dontShowAgain.TabIndex = 7;
			this.dontShowAgain.Text = "Don\'t show this again";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(12, 27);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(45, 38);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// NewWebPageIntroduction
			// 
			this.AcceptButton = this.OK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(439, 166);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.dontShowAgain);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewWebPageIntroduction";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Web Photo Album";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// MainForm.PreFilterMessage raises this event when F1 is pressed in this dialog.
		/// </summary>
		void HelpRequested_Click(object sender, HelpEventArgs hlpevent) {
			PhotoFinaleCore.THelp.ShowTopic("WebPageCreating");
		}
        private void Cancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void OK_Click(object sender, EventArgs e) {
			PhotoFinaleCore.Config.SetValue ("Show Create WebPage Intro Screen", dontShowAgain.Checked);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        

    }
}
