/*
 * Two-button prompt whose only output is its DialogResult: Try Again and Enter return OK, while
 * Continue and Escape return Cancel. The caller decides what each result means, and no code runs
 * here beyond layout.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Asked at start-up while print ordering is not set up and there is no Internet connection.
	/// OK means the user has connected and wants to try again; Cancel goes on without it.
	/// </summary>
	public class ConnectionPrompt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.Button tryAgain;
		private System.Windows.Forms.Button workOffline;

		public ConnectionPrompt()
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
			this.tryAgain = new System.Windows.Forms.Button();
			this.workOffline = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.BackColor = System.Drawing.Color.Transparent;
			this.message.Location = new System.Drawing.Point(16, 16);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(344, 72);
			this.message.TabIndex = 0;
			this.message.Text = "Photo Finale needs to connect to the Internet once to set up print ordering.\r\n\r\nPlease connect to the Internet and click Try Again, or click Continue to use Photo Finale without print ordering for now.";
			// 
			// tryAgain
			// 
			this.tryAgain.BackColor = System.Drawing.SystemColors.Control;
			this.tryAgain.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.tryAgain.Location = new System.Drawing.Point(176, 100);
			this.tryAgain.Name = "tryAgain";
			this.tryAgain.Size = new System.Drawing.Size(88, 24);
			this.tryAgain.TabIndex = 1;
			this.tryAgain.Text = "Try Again";
			// 
			// workOffline
			// 
			this.workOffline.BackColor = System.Drawing.SystemColors.Control;
			this.workOffline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.workOffline.Location = new System.Drawing.Point(272, 100);
			this.workOffline.Name = "workOffline";
			this.workOffline.Size = new System.Drawing.Size(88, 24);
			this.workOffline.TabIndex = 2;
			this.workOffline.Text = "Continue";
			// 
			// ConnectionPrompt
			// 
			this.AcceptButton = this.tryAgain;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.workOffline;
			this.ClientSize = new System.Drawing.Size(376, 136);
			this.Controls.Add(this.workOffline);
			this.Controls.Add(this.tryAgain);
			this.Controls.Add(this.message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionPrompt";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Internet Connection";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
