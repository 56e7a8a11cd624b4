/*
 * Shows a command name over an optional bar. The caller creates it, shows it and closes it.
 * Without progress, the bar is hidden and the window shrinks to the label alone.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Small modeless window shown while a command works on the UI thread. The caller shows it,
	/// pumps messages with DoEvents while it works and closes it; the bar only shows when the
	/// command reports progress.
	/// </summary>
	public class ProgressCommandDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label commandLabel;
		private System.Windows.Forms.ProgressBar progressBar;

		public ProgressCommandDialog(string commandName, bool displaysProgress)
		{
			InitializeComponent();
			commandLabel.Text = commandName + "...";
			if (!displaysProgress)
			{
				progressBar.Visible = false;
				// Cutting the client height to the bar's top (44 of 72 pixels) drops the bar's row
				// and the margin below it.
				this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, progressBar.Top);
			}
		}

		/// <summary>
		/// Fraction done, 0 to 1.
		/// </summary>
		public float Progress
		{
			set
			{
				// Truncates rather than rounds, so 0.456 shows 45. Out-of-range input is clamped
				// to the bar's 0 to 100, so -0.2 shows 0 and 1.3 shows 100.
				int percent = (int)(value * 100f);
				if (percent < 0) percent = 0;
				if (percent > 100) percent = 100;
				progressBar.Value = percent;
				// Update repaints at once, so the change shows before the message loop next runs.
				progressBar.Update();
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.commandLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// commandLabel
			// 
			this.commandLabel.BackColor = System.Drawing.Color.Transparent;
			this.commandLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.commandLabel.Location = new System.Drawing.Point(12, 12);
			this.commandLabel.Name = "commandLabel";
			this.commandLabel.Size = new System.Drawing.Size(276, 24);
			this.commandLabel.TabIndex = 0;
			this.commandLabel.Text = "Working...";
			this.commandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 44);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(276, 16);
			this.progressBar.TabIndex = 1;
			// 
			// ProgressCommandDialog
			// 
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.ClientSize = new System.Drawing.Size(300, 72);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.commandLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressCommandDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Photo Finale";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
