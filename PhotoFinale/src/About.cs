/*
 * Shows the About box: a picture loaded from an embedded resource of this assembly, and the
 * version read from PhotoSystem, which replaces the designer's fixed "Version 2.00" text.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// Help > About: the product picture and the version.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		/// <summary>
		/// ok is both AcceptButton and CancelButton and carries DialogResult OK, so Enter, Esc and
		/// a click all close the box with OK.
		/// </summary>
		private System.Windows.Forms.Button ok;

		public About()
		{
			InitializeComponent();
			pictureBox1.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap(Assembly.GetExecutingAssembly(), "PhotoFinale.About-2.jpg");
			versionLabel.Text = "Version " + PhotoFinaleCore.PhotoSystem.VersionString;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pictureBox1.Location = new System.Drawing.Point(16, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(391, 120);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// productLabel
			// 
			this.productLabel.BackColor = System.Drawing.Color.Transparent;
			this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.productLabel.Location = new System.Drawing.Point(16, 144);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(391, 24);
			this.productLabel.TabIndex = 1;
			this.productLabel.Text = "Photo Finale";
			this.productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// versionLabel
			// 
			this.versionLabel.BackColor = System.Drawing.Color.Transparent;
			this.versionLabel.Location = new System.Drawing.Point(16, 172);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(391, 20);
			this.versionLabel.TabIndex = 2;
			this.versionLabel.Text = "Version 2.00";
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(174, 204);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 3;
			this.ok.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(423, 240);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Photo Finale";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
