/*
 * Loads the mail method, sender name, sender address and the show-again flag from Config into the
 * controls when built. It writes all four back only when Send passes its check. The caller sees
 * DialogResult OK to go on sending. Cancel, Escape or closing the window leaves every setting as
 * it was.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Shown before photos are e-mailed while "Show Mail Select": how to send (the Photo Finale
	/// mail service or the computer's e-mail program) and the sender's name and address. Cancel
	/// stops the send.
	/// </summary>
	public class EMailSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton useMailService;
		private System.Windows.Forms.RadioButton useMailProgram;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox myName;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox myEMail;
		private System.Windows.Forms.CheckBox showAgain;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;

		public EMailSelect()
		{
			InitializeComponent();
			// Each cast throws if the stored value has another type, so these keys must hold a
			// bool, strings and a bool. The two radio buttons are set as opposites, so exactly one
			// starts checked.
			bool useService = (bool)Config.GetValue("Use Normero Mail");
			useMailService.Checked = useService;
			useMailProgram.Checked = !useService;
			myName.Text = (string)Config.GetValue("My Name");
			myEMail.Text = (string)Config.GetValue("My EMail Address");
			showAgain.Checked = (bool)Config.GetValue("Show Mail Select");
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.useMailService = new System.Windows.Forms.RadioButton();
			this.useMailProgram = new System.Windows.Forms.RadioButton();
			this.nameLabel = new System.Windows.Forms.Label();
			this.myName = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.myEMail = new System.Windows.Forms.TextBox();
			this.showAgain = new System.Windows.Forms.CheckBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// useMailService
			// 
			this.useMailService.BackColor = System.Drawing.Color.Transparent;
			this.useMailService.Location = new System.Drawing.Point(16, 12);
			this.useMailService.Name = "useMailService";
			this.useMailService.Size = new System.Drawing.Size(344, 20);
			this.useMailService.TabIndex = 0;
			this.useMailService.Text = "Send with the Photo Finale &mail service";
			// 
			// useMailProgram
			// 
			this.useMailProgram.BackColor = System.Drawing.Color.Transparent;
			this.useMailProgram.Location = new System.Drawing.Point(16, 36);
			this.useMailProgram.Name = "useMailProgram";
			this.useMailProgram.Size = new System.Drawing.Size(344, 20);
			this.useMailProgram.TabIndex = 1;
			this.useMailProgram.Text = "Send with my &e-mail program";
			// 
			// nameLabel
			// 
			this.nameLabel.BackColor = System.Drawing.Color.Transparent;
			this.nameLabel.Location = new System.Drawing.Point(16, 70);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(120, 20);
			this.nameLabel.TabIndex = 2;
			this.nameLabel.Text = "My &name:";
			// 
			// myName
			// 
			this.myName.Location = new System.Drawing.Point(140, 68);
			this.myName.Name = "myName";
			this.myName.Size = new System.Drawing.Size(220, 20);
			this.myName.TabIndex = 3;
			this.myName.Text = "";
			// 
			// emailLabel
			// 
			this.emailLabel.BackColor = System.Drawing.Color.Transparent;
			this.emailLabel.Location = new System.Drawing.Point(16, 98);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(120, 20);
			this.emailLabel.TabIndex = 4;
			this.emailLabel.Text = "My e-mail &address:";
			// 
			// myEMail
			// 
			this.myEMail.Location = new System.Drawing.Point(140, 96);
			this.myEMail.Name = "myEMail";
			this.myEMail.Size = new System.Drawing.Size(220, 20);
			this.myEMail.TabIndex = 5;
			this.myEMail.Text = "";
			// 
			// showAgain
			// 
			this.showAgain.BackColor = System.Drawing.Color.Transparent;
			this.showAgain.Location = new System.Drawing.Point(16, 128);
			this.showAgain.Name = "showAgain";
			this.showAgain.Size = new System.Drawing.Size(344, 20);
			this.showAgain.TabIndex = 6;
			this.showAgain.Text = "&Show this window each time I send photos";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(204, 160);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 7;
			this.ok.Text = "Send";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(285, 160);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 8;
			this.cancel.Text = "Cancel";
			// 
			// EMailSelect
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(376, 196);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.showAgain);
			this.Controls.Add(this.myEMail);
			this.Controls.Add(this.emailLabel);
			this.Controls.Add(this.myName);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.useMailProgram);
			this.Controls.Add(this.useMailService);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EMailSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "E-Mail Settings";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The mail service sends from the user's own address, so it needs a valid one.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			// The address is checked only for the mail service; with the mail program an empty or
			// odd address passes. The check runs before any Config write, so a rejected Send saves
			// nothing and the dialog stays open.
			if (useMailService.Checked && !Utility.IsValidEMail(myEMail.Text.Trim()))
			{
				MessageBox.Show(this, "Please enter your e-mail address, so the people you send photos to can reply.", "E-Mail Settings");
				myEMail.Focus();
				return;
			}
			Config.SetValue("Use Normero Mail", useMailService.Checked);
			Config.SetValue("My Name", myName.Text.Trim());
			Config.SetValue("My EMail Address", myEMail.Text.Trim());
			Config.SetValue("Show Mail Select", showAgain.Checked);
			// Only this path returns OK; Cancel's result comes from the button's designer setting.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
