/*
 * Warns before pages with borderless photos are printed. Continue returns OK and, if the box is
 * ticked, first turns on "Notify Borderless Photos". Cancel returns Cancel through the button's
 * DialogResult.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Shown before printing pages that have borderless photos while "Notify Borderless Photos" is
	/// off. Ticking the box turns that setting on, so the notice is not shown again. Cancel stops
	/// the printing.
	/// </summary>
	public class BorderlessNotify : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.CheckBox dontShowAgain;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;

		public BorderlessNotify()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.message = new System.Windows.Forms.Label();
			this.dontShowAgain = new System.Windows.Forms.CheckBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.BackColor = System.Drawing.Color.Transparent;
			this.message.Location = new System.Drawing.Point(16, 16);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(360, 88);
			this.message.TabIndex = 0;
			this.message.Text = "Some of the photos on these pages are printed borderless, to the edge of the paper.\r\n\r\nTo print them without a white edge, choose the borderless option in your printer's properties in the next window. Printers that cannot print borderless leave a small white margin.";
			// 
			// dontShowAgain
			// 
			this.dontShowAgain.BackColor = System.Drawing.Color.Transparent;
			this.dontShowAgain.Location = new System.Drawing.Point(16, 112);
			this.dontShowAgain.Name = "dontShowAgain";
			this.dontShowAgain.Size = new System.Drawing.Size(360, 20);
			this.dontShowAgain.TabIndex = 1;
			this.dontShowAgain.Text = "&Don't show this message again";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(220, 144);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 2;
			this.ok.Text = "Continue";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(301, 144);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 3;
			this.cancel.Text = "Cancel";
			// 
			// BorderlessNotify
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(392, 180);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.dontShowAgain);
			this.Controls.Add(this.message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BorderlessNotify";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Borderless Printing";
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			if (dontShowAgain.Checked)
			{
				// Only ever writes true; leaving the box unticked keeps the setting as it was.
				Config.SetValue("Notify Borderless Photos", true);
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
