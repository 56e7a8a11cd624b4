/*
 * Lets the caller set Message and Progress as work advances and check DialogResult for Abort
 * between steps. Each setter repaints its control at once, so changes show even before the message
 * loop runs again. Stop only records the request; it closes nothing itself.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Modeless progress window for transfers (camera download, e-mail, photo upload). Stop only
	/// sets DialogResult to Abort; the caller polls it while it works and closes the window.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button stop;
		/// <summary>
		/// Holds the value as given, unclamped, so Progress reads back 1.2 even though the bar
		/// shows 100.
		/// </summary>
		private float progress = 0f;

		public ProgressDialog()
		{
			InitializeComponent();
		}

		public ProgressDialog(string message) : this()
		{
			Message = message;
		}

		public string Message
		{
			get { return messageLabel.Text; }
			set
			{
				messageLabel.Text = value;
				messageLabel.Update();
			}
		}

		/// <summary>
		/// Fraction done, 0 to 1.
		/// </summary>
		public float Progress
		{
			get { return progress; }
			set
			{
				progress = value;
				// Same truncate-and-clamp as the bar's range needs: 0.999 shows 99 and -0.1 shows
				// 0.
				int percent = (int)(value * 100f);
				if (percent < 0) percent = 0;
				if (percent > 100) percent = 100;
				progressBar.Value = percent;
				progressBar.Update();
			}
		}

		/// <summary>
		/// Left aligned suits messages that grow, such as "Uploading photos >>>".
		/// </summary>
		public bool LeftAlign
		{
			// Any alignment other than MiddleLeft reads as false, and setting false always gives
			// MiddleCenter.
			get { return messageLabel.TextAlign == System.Drawing.ContentAlignment.MiddleLeft; }
			set { messageLabel.TextAlign = value ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleCenter; }
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.stop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.BackColor = System.Drawing.Color.Transparent;
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(336, 36);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 56);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(336, 18);
			this.progressBar.TabIndex = 1;
			// 
			// stop
			// 
			this.stop.BackColor = System.Drawing.SystemColors.Control;
			this.stop.Location = new System.Drawing.Point(273, 84);
			this.stop.Name = "stop";
			this.stop.Size = new System.Drawing.Size(75, 23);
			this.stop.TabIndex = 2;
			this.stop.Text = "Stop";
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// ProgressDialog
			// 
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.ClientSize = new System.Drawing.Size(360, 118);
			this.ControlBox = false;
			this.Controls.Add(this.stop);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Photo Finale";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void stop_Click(object sender, System.EventArgs e)
		{
			// The window stays up until the caller sees Abort and closes it.
			this.DialogResult = DialogResult.Abort;
			// Disabling and relabeling the button shows the request was taken, and it blocks
			// further clicks until the caller closes the window.
			stop.Enabled = false;
			stop.Text = "Stopping";
		}
	}
}
