/*
 * Shows a tabbed options dialog that loads stored settings and current file-type associations into
 * its controls when it is built, and writes them back only when OK is clicked. The constructor
 * reads each setting from PhotoFinaleCore.Config by key and records each extension's registration
 * state in a matching field. OK_Click writes the same keys back, then compares those fields with
 * the checkboxes so it re-registers only the extensions whose state changed. Cancel, Escape and
 * closing the window discard edits, since nothing is written before OK_Click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PhotoFinale
{
	/// <summary>
	/// Display options form
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage General;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown undoLevels;
        private System.Windows.Forms.CheckBox viewerHighQuality;
        private System.Windows.Forms.CheckBox showWelcome;
		private System.Windows.Forms.CheckBox showThumbExtensions;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.CheckBox setPaperSize;
		private System.Windows.Forms.CheckBox folderChangesViewer;
		private System.Windows.Forms.CheckBox showMailSelect;
		private System.Windows.Forms.TabPage display;
		private System.Windows.Forms.CheckBox fullScreenEditing;
		private System.Windows.Forms.TabPage fileTypes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox jpgFormat;
		private System.Windows.Forms.CheckBox tifFormat;
		private System.Windows.Forms.CheckBox pngFormat;
		private System.Windows.Forms.CheckBox bmpFormat;
		private System.Windows.Forms.CheckBox proFormat;
		/// <summary>
		/// Association state read when the dialog opened; OK_Click registers an extension only when
		/// its checkbox differs from this value, so unchanged types are left alone.
		/// </summary>
		bool jpgOriginalState;
		bool tifOriginalState;
		bool pngOriginalState;
		bool bmpOriginalState;
        private System.Windows.Forms.Label backgroundColorLabel;
        private BrinoVik.ColorSelectorComboBox viewerColor;
        private BrinoVik.ColorSelectorComboBox folderColor;
        private System.Windows.Forms.Label label8;
		bool proOriginalState;

		public Options()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The welcome checkbox is hidden outside the retail package but is still loaded and
			// saved, so its stored value passes through unchanged.
			if( PhotoFinaleCore.PhotoSystem.Package != PhotoFinaleCore.PhotoSystem.RetailPackage )
				showWelcome.Visible = false;

			// Each cast unboxes the stored object, so the setting must hold exactly that type; a
			// value of any other type throws InvalidCastException here and the dialog is not
			// built.
			showWelcome.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Show Welcome" );
			showThumbExtensions.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Show Thumb Extensions" );
			showMailSelect.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Show Mail Select" );
			viewerHighQuality.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Viewer High Quality" );
			setPaperSize.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Auto Set Printer Paper Size" );
			folderChangesViewer.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Switching Photo Folder Changes Viewer" );
			fullScreenEditing.Checked = (bool)PhotoFinaleCore.Config.GetValue( "Full Screen Editing" );
			viewerColor.SelectedColorArgb = (int)PhotoFinaleCore.Config.GetValue( "Viewer Background");
			folderColor.SelectedColorArgb = (int)PhotoFinaleCore.Config.GetValue( "Folder Background" );

			// NumericUpDown rejects values outside its 1 to 20 range with
			// ArgumentOutOfRangeException, so a stored value such as 25 stops the constructor
			// here.
			undoLevels.Value = (decimal)PhotoFinaleCore.Config.GetValue( "Undo Levels" );

			// If any lookup throws, all five format checkboxes are disabled; those read before the
			// failure keep their values, and because disabled boxes cannot change, OK_Click sees
			// no difference and registers nothing.
			try
			{
				jpgFormat.Checked = jpgOriginalState = PhotoFinaleCore.PhotoFinaleFileAssociation.IsRegistered( ".jpg" );
				tifFormat.Checked = tifOriginalState = PhotoFinaleCore.PhotoFinaleFileAssociation.IsRegistered( ".tif" );
				pngFormat.Checked = pngOriginalState = PhotoFinaleCore.PhotoFinaleFileAssociation.IsRegistered( ".png" );
				bmpFormat.Checked = bmpOriginalState = PhotoFinaleCore.PhotoFinaleFileAssociation.IsRegistered( ".bmp" );
				// The professional formats box reflects only .crw, though OK_Click applies it to
				// five raw extensions.
				proFormat.Checked = proOriginalState = PhotoFinaleCore.PhotoFinaleFileAssociation.IsRegistered( ".crw" );
			}
			catch( Exception ex )
			{
				jpgFormat.Enabled = false;
				tifFormat.Enabled = false;
				pngFormat.Enabled = false;
				bmpFormat.Enabled = false;
				proFormat.Enabled = false;
				PhotoFinaleCore.Log.Exception( ex );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.General = new System.Windows.Forms.TabPage();
            this.showMailSelect = new System.Windows.Forms.CheckBox();
            this.folderChangesViewer = new System.Windows.Forms.CheckBox();
            this.showWelcome = new System.Windows.Forms.CheckBox();
            this.setPaperSize = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.undoLevels = new System.Windows.Forms.NumericUpDown();
            this.display = new System.Windows.Forms.TabPage();
            this.viewerColor = new BrinoVik.ColorSelectorComboBox();
            this.backgroundColorLabel = new System.Windows.Forms.Label();
            this.showThumbExtensions = new System.Windows.Forms.CheckBox();
            this.viewerHighQuality = new System.Windows.Forms.CheckBox();
            this.fullScreenEditing = new System.Windows.Forms.CheckBox();
            this.folderColor = new BrinoVik.ColorSelectorComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.fileTypes = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.jpgFormat = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tifFormat = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pngFormat = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bmpFormat = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.proFormat = new System.Windows.Forms.CheckBox();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.General.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.undoLevels)).BeginInit();
            this.display.SuspendLayout();
            this.fileTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.General);
            this.tabControl1.Controls.Add(this.display);
            this.tabControl1.Controls.Add(this.fileTypes);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(404, 264);
            this.tabControl1.TabIndex = 0;
            // 
            // General
            // 
            this.General.BackColor = System.Drawing.SystemColors.Control;
            this.General.Controls.Add(this.showMailSelect);
            this.General.Controls.Add(this.folderChangesViewer);
            this.General.Controls.Add(this.showWelcome);
            this.General.Controls.Add(this.setPaperSize);
            this.General.Controls.Add(this.label3);
            this.General.Controls.Add(this.undoLevels);
            this.General.Location = new System.Drawing.Point(4, 25);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(396, 235);
            this.General.TabIndex = 1;
            this.General.Text = "    General    ";
            // 
            // showMailSelect
            // 
            this.showMailSelect.Location = new System.Drawing.Point(25, 51);
            this.showMailSelect.Name = "showMailSelect";
            this.showMailSelect.Size = new System.Drawing.Size(356, 24);
            this.showMailSelect.TabIndex = 1;
            this.showMailSelect.Text = "Ask which application to use before sending e-mail ";
            // 
            // folderChangesViewer
            // 
            this.folderChangesViewer.Location = new System.Drawing.Point(25, 103);
            this.folderChangesViewer.Name = "folderChangesViewer";
            this.folderChangesViewer.Size = new System.Drawing.Size(356, 24);
            this.folderChangesViewer.TabIndex = 3;
            this.folderChangesViewer.Text = "Switching photo &folder changes viewer image";
            // 
            // showWelcome
            // 
            this.showWelcome.Location = new System.Drawing.Point(25, 25);
            this.showWelcome.Name = "showWelcome";
            this.showWelcome.Size = new System.Drawing.Size(356, 24);
            this.showWelcome.TabIndex = 0;
            this.showWelcome.Text = "&Show Welcome screen at startup";
            // 
            // setPaperSize
            // 
            this.setPaperSize.Location = new System.Drawing.Point(25, 77);
            this.setPaperSize.Name = "setPaperSize";
            this.setPaperSize.Size = new System.Drawing.Size(356, 24);
            this.setPaperSize.TabIndex = 2;
            this.setPaperSize.Text = "Set &printer\'s paper size based on print template";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(25, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(353, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Undo Levels  (higher numbers may require more memory)";
            // 
            // undoLevels
            // 
            this.undoLevels.Location = new System.Drawing.Point(25, 160);
            this.undoLevels.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.undoLevels.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.undoLevels.Name = "undoLevels";
            this.undoLevels.Size = new System.Drawing.Size(48, 22);
            this.undoLevels.TabIndex = 5;
            this.undoLevels.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // display
            // 
            this.display.Controls.Add(this.viewerColor);
            this.display.Controls.Add(this.backgroundColorLabel);
            this.display.Controls.Add(this.showThumbExtensions);
            this.display.Controls.Add(this.viewerHighQuality);
            this.display.Controls.Add(this.fullScreenEditing);
            this.display.Controls.Add(this.folderColor);
            this.display.Controls.Add(this.label8);
            this.display.Location = new System.Drawing.Point(4, 25);
            this.display.Name = "display";
            this.display.Size = new System.Drawing.Size(396, 235);
            this.display.TabIndex = 2;
            this.display.Text = "      Display     ";
            // 
            // viewerColor
            // 
            this.viewerColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.viewerColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.viewerColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewerColor.DropDownWidth = 145;
            this.viewerColor.Location = new System.Drawing.Point(52, 119);
            this.viewerColor.MaxDropDownItems = 12;
            this.viewerColor.Name = "viewerColor";
            this.viewerColor.SelectedColor = System.Drawing.Color.White;
            this.viewerColor.SelectedColorArgb = -1;
            this.viewerColor.Size = new System.Drawing.Size(51, 23);
            this.viewerColor.TabIndex = 102;
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.backgroundColorLabel.Location = new System.Drawing.Point(109, 122);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Size = new System.Drawing.Size(166, 14);
            this.backgroundColorLabel.TabIndex = 103;
            this.backgroundColorLabel.Text = "&Viewer background color";
            this.backgroundColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // showThumbExtensions
            // 
            this.showThumbExtensions.Location = new System.Drawing.Point(25, 25);
            this.showThumbExtensions.Name = "showThumbExtensions";
            this.showThumbExtensions.Size = new System.Drawing.Size(302, 24);
            this.showThumbExtensions.TabIndex = 0;
            this.showThumbExtensions.Text = "Show &file extensions in thumbnail browser";
            // 
            // viewerHighQuality
            // 
            this.viewerHighQuality.Location = new System.Drawing.Point(25, 81);
            this.viewerHighQuality.Name = "viewerHighQuality";
            this.viewerHighQuality.Size = new System.Drawing.Size(302, 24);
            this.viewerHighQuality.TabIndex = 2;
            this.viewerHighQuality.Text = "&High quality viewer on";
            // 
            // fullScreenEditing
            // 
            this.fullScreenEditing.Location = new System.Drawing.Point(25, 53);
            this.fullScreenEditing.Name = "fullScreenEditing";
            this.fullScreenEditing.Size = new System.Drawing.Size(302, 24);
            this.fullScreenEditing.TabIndex = 1;
            this.fullScreenEditing.Text = "Full screen &editing windows";
            // 
            // folderColor
            // 
            this.folderColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.folderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.folderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.folderColor.DropDownWidth = 145;
            this.folderColor.Location = new System.Drawing.Point(52, 145);
            this.folderColor.MaxDropDownItems = 12;
            this.folderColor.Name = "folderColor";
            this.folderColor.SelectedColor = System.Drawing.Color.White;
            this.folderColor.SelectedColorArgb = -1;
            this.folderColor.Size = new System.Drawing.Size(51, 23);
            this.folderColor.TabIndex = 102;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(109, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(245, 14);
            this.label8.TabIndex = 103;
            this.label8.Text = "Folder and &thumbnail background color";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileTypes
            // 
            this.fileTypes.Controls.Add(this.label2);
            this.fileTypes.Controls.Add(this.jpgFormat);
            this.fileTypes.Controls.Add(this.label1);
            this.fileTypes.Controls.Add(this.tifFormat);
            this.fileTypes.Controls.Add(this.label4);
            this.fileTypes.Controls.Add(this.label5);
            this.fileTypes.Controls.Add(this.pngFormat);
            this.fileTypes.Controls.Add(this.label6);
            this.fileTypes.Controls.Add(this.bmpFormat);
            this.fileTypes.Controls.Add(this.label7);
            this.fileTypes.Controls.Add(this.proFormat);
            this.fileTypes.Location = new System.Drawing.Point(4, 25);
            this.fileTypes.Name = "fileTypes";
            this.fileTypes.Size = new System.Drawing.Size(396, 235);
            this.fileTypes.TabIndex = 3;
            this.fileTypes.Text = "   File Types   ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(81, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(235, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "-  Good for saving space and Web use";
            // 
            // jpgFormat
            // 
            this.jpgFormat.Location = new System.Drawing.Point(30, 52);
            this.jpgFormat.Name = "jpgFormat";
            this.jpgFormat.Size = new System.Drawing.Size(54, 18);
            this.jpgFormat.TabIndex = 4;
            this.jpgFormat.Text = ".JPG";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Make Photo Finale the default viewer for these files:";
            // 
            // tifFormat
            // 
            this.tifFormat.Location = new System.Drawing.Point(30, 82);
            this.tifFormat.Name = "tifFormat";
            this.tifFormat.Size = new System.Drawing.Size(49, 18);
            this.tifFormat.TabIndex = 4;
            this.tifFormat.Text = ".TIF";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(81, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(235, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "-  TIF Good for editing";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(81, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(235, 18);
            this.label5.TabIndex = 9;
            this.label5.Text = "-  Good for editing and Web use";
            // 
            // pngFormat
            // 
            this.pngFormat.Location = new System.Drawing.Point(30, 112);
            this.pngFormat.Name = "pngFormat";
            this.pngFormat.Size = new System.Drawing.Size(57, 18);
            this.pngFormat.TabIndex = 4;
            this.pngFormat.Text = ".PNG";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(81, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(235, 18);
            this.label6.TabIndex = 9;
            this.label6.Text = "-  Good for Windows compatibility";
            // 
            // bmpFormat
            // 
            this.bmpFormat.Location = new System.Drawing.Point(30, 142);
            this.bmpFormat.Name = "bmpFormat";
            this.bmpFormat.Size = new System.Drawing.Size(57, 18);
            this.bmpFormat.TabIndex = 4;
            this.bmpFormat.Text = ".BMP";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(176, 179);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(215, 46);
            this.label7.TabIndex = 9;
            this.label7.Text = "Nikon NEF, Canon CRW, Fuji RAF, Olympus ORF, Minolta MRW";
            // 
            // proFormat
            // 
            this.proFormat.Location = new System.Drawing.Point(30, 178);
            this.proFormat.Name = "proFormat";
            this.proFormat.Size = new System.Drawing.Size(152, 18);
            this.proFormat.TabIndex = 4;
            this.proFormat.Text = "Professional formats:";
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.BackColor = System.Drawing.SystemColors.Control;
            this.ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ok.Location = new System.Drawing.Point(239, 270);
            this.ok.Name = "ok";
            this.ok.TabIndex = 0;
            this.ok.Text = "OK";
            this.ok.Click += new System.EventHandler(this.OK_Click);
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.BackColor = System.Drawing.SystemColors.Control;
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(325, 270);
            this.cancel.Name = "cancel";
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            this.cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Options
            // 
            this.AcceptButton = this.ok;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(404, 296);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancel);
            this.DockPadding.Bottom = 32;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
            this.tabControl1.ResumeLayout(false);
            this.General.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.undoLevels)).EndInit();
            this.display.ResumeLayout(false);
            this.fileTypes.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{			
			// Opens the Options help topic when F1 or the title-bar help button is used.
			PhotoFinaleCore.THelp.ShowTopic("Options");
		}

		/// <summary>
		/// Cancel
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// Closes without writing anything, so edits in the controls are discarded.
			Close();
		}

		/// <summary>
		/// Store settings
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			// Settings are written under the same keys the constructor reads, so the types stored
			// here (bool, decimal, int) match the casts used on the next open.
			PhotoFinaleCore.Config.SetValue( "Show Welcome", showWelcome.Checked );
			PhotoFinaleCore.Config.SetValue( "Show Thumb Extensions", showThumbExtensions.Checked );
			PhotoFinaleCore.Config.SetValue( "Show Mail Select", showMailSelect.Checked );
			PhotoFinaleCore.Config.SetValue( "Viewer High Quality", viewerHighQuality.Checked );
			PhotoFinaleCore.Config.SetValue( "Auto Set Printer Paper Size", setPaperSize.Checked );
			PhotoFinaleCore.Config.SetValue( "Switching Photo Folder Changes Viewer", folderChangesViewer.Checked );
			PhotoFinaleCore.Config.SetValue( "Full Screen Editing", fullScreenEditing.Checked );
			PhotoFinaleCore.Config.SetValue( "Undo Levels", undoLevels.Value );
			PhotoFinaleCore.Config.SetValue( "Viewer Background", viewerColor.SelectedColorArgb );
			PhotoFinaleCore.Config.SetValue( "Folder Background", folderColor.SelectedColorArgb );

			try 
			{
				// Registration runs only for a changed checkbox: if .jpg was registered at open
				// and is still checked, no call is made, while unchecking it calls Register with
				// false.
				if (jpgOriginalState != jpgFormat.Checked)
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".jpg", jpgFormat.Checked );
				
				if (tifOriginalState != tifFormat.Checked)
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".tif", tifFormat.Checked );					

				if (pngOriginalState != pngFormat.Checked)
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".png", pngFormat.Checked );

				if (bmpOriginalState != bmpFormat.Checked)
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".bmp", bmpFormat.Checked );

				// One checkbox drives five raw extensions, and all five are set together from the
				// .crw comparison whatever their own state was.
				if (proOriginalState != proFormat.Checked)
				{
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".crw", proFormat.Checked );
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".nef", proFormat.Checked );
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".mrw", proFormat.Checked );
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".orf", proFormat.Checked );
					PhotoFinaleCore.PhotoFinaleFileAssociation.Register( ".raf", proFormat.Checked );
				}

			}
			catch( Exception ex )
			{
				// A failure skips the remaining registrations but is only logged; settings saved
				// above stay saved and the dialog still closes.
				PhotoFinaleCore.Log.Exception( ex );
			}
			Close();
		}

	}
}
