/*
 * Shows a dialog for choosing a JPEG quality level while previewing its effect. The constructor
 * converts a second image, image24, built from the caller's image, to 24 bpp, and each quality
 * change recompresses image24 through JPeg.GetCompressedImage. UpdateDisplay then refreshes the
 * size labels and shows either the caller's image or the recompressed one in the viewer. Closing
 * disposes image24 and the latest recompressed image but leaves the caller's image alone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PhotoFinaleCore;
using LowLib;

namespace PhotoFinale
{
	/// <summary>
	/// Summary description for SaveImageOptions.
	/// </summary>
	public class SaveImageOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label uncompressedSize;
		private System.Windows.Forms.Label compressedSize;
		private System.Windows.Forms.Label compressLevel;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.TrackBar qualityBar;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label percentage;
		private PhotoImage			image;
		private PhotoImage			image24;
		/// <summary>
		/// Holds the result of the latest recompression; it is replaced and the old one disposed on
		/// every quality change.
		/// </summary>
		private PhotoImage			recompressedImage;
		private System.Windows.Forms.Button zoom1to1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox preview;
		private System.Windows.Forms.Button zoomFit;
		private System.Windows.Forms.Button zoomIn;
		private System.Windows.Forms.Button zoomOut;
		private PhotoFinaleCore.Viewer viewer;

		public SaveImageOptions(PhotoImage image)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			MouseWheel += new MouseEventHandler(this.MouseWheel_Event);

			this.image = image;
			image24 = new PhotoImage(image);
			// The conversion is applied to image24, so the caller's image, which the unchecked
			// preview shows, is left as passed in.
			image24.To24bppDIB();

			viewer.DisposePrevious	= false;
			viewer.ZoomMode			= ViewerZoomMode.Zoom;
			viewer.Zoom				= 1.0F;
			ActiveControl			= preview;
			// Must follow the creation of image24, because UpdateDisplay compresses image24.
			UpdateDisplay();
		}

		public int Compression
		{
			get { return qualityBar.Value; }
			set
			{
				// The TrackBar throws when the value is outside 1 to 99, and a changed value
				// raises ValueChanged, which recompresses through UpdateDisplay.
				qualityBar.Value		= value;
				compressLevel.Text		= qualityBar.Value.ToString();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void MouseWheel_Event( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// One wheel notch is a Delta of 120, so a Delta of 240 gives 2 steps and a Delta of 60
			// gives 0 steps, which is ignored.
			int			steps			= Math.Abs(e.Delta / 120 );

			viewer.ZoomMode = ViewerZoomMode.Zoom;
			for( int i = 0; i < steps; i++ )
			{
				if( Math.Sign(e.Delta) == 1 )
				{
					// The two factors are near reciprocals (0.7585 × 1.3183916 ≈ 1), so one notch
					// up and one down return ZoomAuto almost exactly to its start.
					viewer.ZoomAuto = viewer.ZoomAuto * 0.7585f;
				}
				else if( Math.Sign(e.Delta) == -1 )
				{
					viewer.ZoomAuto = viewer.ZoomAuto * 1.3183916f;
				}
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cancel = new System.Windows.Forms.Button();
			this.viewer = new PhotoFinaleCore.Viewer();
			this.qualityBar = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.uncompressedSize = new System.Windows.Forms.Label();
			this.compressedSize = new System.Windows.Forms.Label();
			this.compressLevel = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.percentage = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.zoom1to1 = new System.Windows.Forms.Button();
			this.zoomFit = new System.Windows.Forms.Button();
			this.zoomIn = new System.Windows.Forms.Button();
			this.zoomOut = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.preview = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.qualityBar)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewer
			// 
			this.viewer.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.viewer.BackColor = System.Drawing.Color.White;
			this.viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.viewer.Location = new System.Drawing.Point(15, 13);
			this.viewer.Name = "viewer";
			this.viewer.Size = new System.Drawing.Size(553, 283);
			this.viewer.TabIndex = 13;
			this.viewer.TabStop = false;
			this.viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// cancel
			// 
			this.cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(590, 506);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(71, 31);
			this.cancel.TabIndex = 7;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// qualityBar
			// 
			this.qualityBar.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.qualityBar.LargeChange = 10;
			this.qualityBar.Location = new System.Drawing.Point(17, 413);
			this.qualityBar.Maximum = 99;
			this.qualityBar.Minimum = 1;
			this.qualityBar.Name = "qualityBar";
			this.qualityBar.Size = new System.Drawing.Size(326, 64);
			this.qualityBar.TabIndex = 1;
			this.qualityBar.TickFrequency = 4;
			this.qualityBar.Value = 95;
			this.qualityBar.ValueChanged += new System.EventHandler(this.qualityBar_ValueChanged);
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label1.Location = new System.Drawing.Point(276, 470);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 45);
			this.label1.TabIndex = 10;
			this.label1.Text = "Higher quality";
			// 
			// label3
			// 
			this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label3.Location = new System.Drawing.Point(21, 470);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 45);
			this.label3.TabIndex = 11;
			this.label3.Text = "Lower quality";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 546);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// label5
			// 
			this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label5.Location = new System.Drawing.Point(385, 469);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 23);
			this.label5.TabIndex = 14;
			this.label5.Text = "Uncompressed size:";
			// 
			// label6
			// 
			this.label6.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label6.Location = new System.Drawing.Point(385, 423);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(150, 23);
			this.label6.TabIndex = 15;
			this.label6.Text = "Compressed size:";
			// 
			// uncompressedSize
			// 
			this.uncompressedSize.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.uncompressedSize.Location = new System.Drawing.Point(528, 470);
			this.uncompressedSize.Name = "uncompressedSize";
			this.uncompressedSize.Size = new System.Drawing.Size(124, 23);
			this.uncompressedSize.TabIndex = 16;
			this.uncompressedSize.Text = "999,999,999 bytes";
			// 
			// compressedSize
			// 
			this.compressedSize.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.compressedSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.compressedSize.Location = new System.Drawing.Point(528, 424);
			this.compressedSize.Name = "compressedSize";
			this.compressedSize.Size = new System.Drawing.Size(124, 23);
			this.compressedSize.TabIndex = 17;
			this.compressedSize.Text = "99,000,000 bytes";
			// 
			// compressLevel
			// 
			this.compressLevel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.compressLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.compressLevel.Location = new System.Drawing.Point(29, 475);
			this.compressLevel.Name = "compressLevel";
			this.compressLevel.Size = new System.Drawing.Size(298, 18);
			this.compressLevel.TabIndex = 18;
			this.compressLevel.Text = "95";
			this.compressLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// percentage
			// 
			this.percentage.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.percentage.Location = new System.Drawing.Point(528, 447);
			this.percentage.Name = "percentage";
			this.percentage.Size = new System.Drawing.Size(69, 23);
			this.percentage.TabIndex = 19;
			this.percentage.Text = "82%";
			// 
			// label8
			// 
			this.label8.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label8.Location = new System.Drawing.Point(385, 446);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(150, 23);
			this.label8.TabIndex = 20;
			this.label8.Text = "Percentage:";
			// 
			// zoom1to1
			// 
			this.zoom1to1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.zoom1to1.BackColor = System.Drawing.SystemColors.Control;
			this.zoom1to1.Location = new System.Drawing.Point(495, 367);
			this.zoom1to1.Name = "zoom1to1";
			this.zoom1to1.Size = new System.Drawing.Size(35, 30);
			this.zoom1to1.TabIndex = 2;
			this.zoom1to1.Text = "1:1";
			this.zoom1to1.Click += new System.EventHandler(this.zoom1to1_Click);
			// 
			// zoomFit
			// 
			this.zoomFit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.zoomFit.BackColor = System.Drawing.SystemColors.Control;
			this.zoomFit.Location = new System.Drawing.Point(539, 367);
			this.zoomFit.Name = "zoomFit";
			this.zoomFit.Size = new System.Drawing.Size(35, 30);
			this.zoomFit.TabIndex = 3;
			this.zoomFit.Text = "Fit";
			this.zoomFit.Click += new System.EventHandler(this.zoomFit_Click);
			// 
			// zoomIn
			// 
			this.zoomIn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.zoomIn.BackColor = System.Drawing.SystemColors.Control;
			this.zoomIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zoomIn.Location = new System.Drawing.Point(583, 367);
			this.zoomIn.Name = "zoomIn";
			this.zoomIn.Size = new System.Drawing.Size(35, 30);
			this.zoomIn.TabIndex = 4;
			this.zoomIn.Text = "+";
			this.zoomIn.Click += new System.EventHandler(this.zoomIn_Click);
			// 
			// zoomOut
			// 
			this.zoomOut.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.zoomOut.BackColor = System.Drawing.SystemColors.Control;
			this.zoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zoomOut.Location = new System.Drawing.Point(628, 366);
			this.zoomOut.Name = "zoomOut";
			this.zoomOut.Size = new System.Drawing.Size(35, 31);
			this.zoomOut.TabIndex = 5;
			this.zoomOut.Text = "-";
			this.zoomOut.Click += new System.EventHandler(this.zoomOut_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.panel1.Controls.Add(this.zoom1to1);
			this.panel1.Controls.Add(this.zoomFit);
			this.panel1.Controls.Add(this.zoomIn);
			this.panel1.Controls.Add(this.zoomOut);
			this.panel1.Controls.Add(this.preview);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(678, 404);
			this.panel1.TabIndex = 22;
			// 
			// preview
			// 
			this.preview.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.preview.Checked = true;
			this.preview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.preview.Location = new System.Drawing.Point(19, 370);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(208, 22);
			this.preview.TabIndex = 0;
			this.preview.Text = "Show compressed photo";
			this.preview.CheckedChanged += new System.EventHandler(this.preview_CheckChanged);
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(507, 507);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(73, 31);
			this.ok.TabIndex = 23;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// SaveImageOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(677, 546);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.qualityBar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.percentage);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.compressLevel);
			this.Controls.Add(this.compressedSize);
			this.Controls.Add(this.uncompressedSize);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.viewer);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HelpButton = true;
			this.MinimizeBox = false;
			this.Name = "SaveImageOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Image Options";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SaveImageOptions_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			((System.ComponentModel.ISupportInitialize)(this.qualityBar)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Help
		/// <summary>
		/// Shows the Help topic associated with this dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void HelpRequested_Click( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			THelp.ShowTopic( "Saving" );
		}
		#endregion
		#region MyMethods

		private void UpdateDisplay()
		{
			if (recompressedImage != null)
			{
				recompressedImage.Dispose();
			}

			recompressedImage = JPeg.GetCompressedImage(image24, qualityBar.Value);
			// If compression returns null, the labels and viewer keep what they showed before.
			if (recompressedImage != null)
			{
				int CompressedLength = recompressedImage.imageSizeCompressed;
				int Length = image24.imageSize;
				uncompressedSize.Text = Length.ToString("N0") + " bytes";
				compressedSize.Text = CompressedLength.ToString("N0") + " bytes";
				compressLevel.Text = qualityBar.Value.ToString();
			
				// Shows the saving, not the ratio: 1,000,000 bytes compressed to 180,000 gives 1 −
				// 0.18, shown as "82.0%".
				percentage.Text = (1.0F - (float) CompressedLength/Length).ToString("P1");
				
				if (!preview.Checked)
					viewer.LoadImage(image);
				else
					viewer.LoadImage(recompressedImage);
			}
		}

		private void preview_CheckChanged(object sender, System.EventArgs e)
		{
			if (!preview.Checked)
				viewer.LoadImage(image);
			else
				viewer.LoadImage(recompressedImage);
		}

		private void qualityBar_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateDisplay();
		}

		private void SaveImageOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			image24.Dispose();
			// The caller's image is not disposed here, because the caller owns it.
			if (recompressedImage != null)
				recompressedImage.Dispose();
		}

		private void zoomIn_Click(object sender, System.EventArgs e)
		{
			viewer.ZoomMode = ViewerZoomMode.Zoom;
			// Zoom in and zoom out are not inverses: 1.0 × 1.25 × 0.75 gives 0.9375.
			viewer.Zoom *= (float)1.25;
		}

		private void zoomOut_Click(object sender, System.EventArgs e)
		{
			viewer.ZoomMode = ViewerZoomMode.Zoom;
			viewer.Zoom *= (float)0.75;
		}

		private void zoomFit_Click(object sender, System.EventArgs e)
		{
			viewer.ZoomMode = ViewerZoomMode.Fit;
		}

		private void zoom1to1_Click(object sender, System.EventArgs e)
		{
			viewer.ZoomMode = ViewerZoomMode.Zoom;
			viewer.Zoom = 1;
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			OptimizeJPGCommand cmd = new OptimizeJPGCommand();
			// The dialog stays open with no result unless the command reports it is available.
			if (!cmd.IsAvailable(true))
				return;
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion
	}
}
