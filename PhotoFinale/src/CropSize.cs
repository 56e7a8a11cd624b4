/*
 * Takes a width and a height in inches, each limited to 0.1 through 100 and stepped by 0.5, and
 * returns them through Result. The constructor fills the boxes from the current constraint and
 * sets Result to it, so Cancel leaves that constraint unchanged. Only ok_Click overwrites Result.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Custom crop proportion, entered as a print width and height in inches. Result holds the
	/// size after OK.
	/// </summary>
	public class CropSize : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown cropWidth;
		private System.Windows.Forms.NumericUpDown cropHeight;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		public SizeF Result;

		/// <summary>
		/// A current constraint without a size (none, or the custom entry itself) starts the boxes
		/// at 4 x 6.
		/// </summary>
		public CropSize(SizeF currentConstraint)
		{
			InitializeComponent();
			if (currentConstraint.Width > 0 && currentConstraint.Height > 0)
			{
				// Values are clamped because setting Value outside Minimum..Maximum throws; a 120
				// x 8 constraint shows as 100 x 8.
				cropWidth.Value = Math.Min(cropWidth.Maximum, Math.Max(cropWidth.Minimum, (decimal)currentConstraint.Width));
				cropHeight.Value = Math.Min(cropHeight.Maximum, Math.Max(cropHeight.Minimum, (decimal)currentConstraint.Height));
			}
			Result = currentConstraint;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cropWidth = new System.Windows.Forms.NumericUpDown();
			this.cropHeight = new System.Windows.Forms.NumericUpDown();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.cropWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cropHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Crop to the proportions of this print size:";
			// 
			// cropWidth
			// 
			this.cropWidth.DecimalPlaces = 1;
			this.cropWidth.Increment = new System.Decimal(new int[] {
																		5,
																		0,
																		0,
																		65536});
			this.cropWidth.Location = new System.Drawing.Point(16, 40);
			this.cropWidth.Maximum = new System.Decimal(new int[] {
																	  100,
																	  0,
																	  0,
																	  0});
			this.cropWidth.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  65536});
			this.cropWidth.Name = "cropWidth";
			this.cropWidth.Size = new System.Drawing.Size(64, 20);
			this.cropWidth.TabIndex = 1;
			this.cropWidth.Value = new System.Decimal(new int[] {
																	4,
																	0,
																	0,
																	0});
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(84, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "\" wide";
			// 
			// cropHeight
			// 
			this.cropHeight.DecimalPlaces = 1;
			this.cropHeight.Increment = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 65536});
			this.cropHeight.Location = new System.Drawing.Point(136, 40);
			this.cropHeight.Maximum = new System.Decimal(new int[] {
																	   100,
																	   0,
																	   0,
																	   0});
			this.cropHeight.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.cropHeight.Name = "cropHeight";
			this.cropHeight.Size = new System.Drawing.Size(64, 20);
			this.cropHeight.TabIndex = 3;
			this.cropHeight.Value = new System.Decimal(new int[] {
																	 6,
																	 0,
																	 0,
																	 0});
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(204, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "\" high";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(108, 76);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 5;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(189, 76);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 6;
			this.cancel.Text = "Cancel";
			// 
			// CropSize
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(280, 112);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cropHeight);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cropWidth);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CropSize";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Crop Size";
			((System.ComponentModel.ISupportInitialize)(this.cropWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cropHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			Result = new SizeF((float)cropWidth.Value, (float)cropHeight.Value);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
