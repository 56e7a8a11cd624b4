/*
 * Holds only a fixed bold message in a top-most window with no control box, centered on screen; it
 * has no logic of its own.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Modeless notice shown while the main window stops its background work and saves the album,
	/// web pages and settings on the way out.
	/// </summary>
	public class ShutDown : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label message;

		public ShutDown()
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
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.BackColor = System.Drawing.Color.Transparent;
			this.message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.message.Location = new System.Drawing.Point(12, 12);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(276, 40);
			this.message.TabIndex = 0;
			this.message.Text = "Photo Finale is saving your photo folders and closing...";
			this.message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ShutDown
			// 
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.ClientSize = new System.Drawing.Size(300, 64);
			this.ControlBox = false;
			this.Controls.Add(this.message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShutDown";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Photo Finale";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
