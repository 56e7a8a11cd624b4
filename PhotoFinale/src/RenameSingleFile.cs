/*
 * Modal dialog that asks for a new base name for one photo file. It shows the current name
 * read-only and pre-fills the editable box with the same name. On OK it builds the full target
 * path from the file's directory, the typed text and the original extension. That path is rejected
 * with a message box if it is longer than 260 characters or names an existing file. Otherwise the
 * typed text goes into NewNameSelected and the dialog closes with DialogResult.OK; the form itself
 * never renames anything on disk.
 */
namespace PhotoFinale
{
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.IO;
   using PhotoFinaleCore;
	/// <summary>
	/// Summary description for RenameSingleFile.
	/// </summary>
	public class RenameSingleFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private PhotoInfo photoInfo;
		/// <summary>
		/// Assigned only on a successful OK, and holds just the typed base name, without directory
		/// or extension; it stays null when the dialog is cancelled or closed.
		/// </summary>
		public string NewNameSelected;
		private System.Windows.Forms.TextBox oldName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox newName;

		public RenameSingleFile(PhotoInfo photoInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.photoInfo = photoInfo;
			oldName.Text = photoInfo.Name;
			newName.Text = photoInfo.Name;
			newName.Focus();
			newName.SelectAll();
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RenameSingleFile));
			OK = new System.Windows.Forms.Button();
			Cancel = new System.Windows.Forms.Button();
			oldName = new System.Windows.Forms.TextBox();
			newName = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// OK
			// 
			OK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			OK.BackColor = System.Drawing.SystemColors.Control;
			OK.Location = new System.Drawing.Point(220, 49);
			OK.Name = "OK";
			OK.Size = new System.Drawing.Size(72, 23);
			OK.TabIndex = 1;
			OK.Text = "OK";
			OK.Click += new System.EventHandler(OK_Click);
			// 
			// Cancel
			// 
			Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			Cancel.BackColor = System.Drawing.SystemColors.Control;
			Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Cancel.Location = new System.Drawing.Point(221, 81);
			Cancel.Name = "Cancel";
			Cancel.Size = new System.Drawing.Size(72, 23);
			Cancel.TabIndex = 2;
			Cancel.Text = "Cancel";
			Cancel.Click += new System.EventHandler(Cancel_Click);
			// 
			// oldName
			// 
			oldName.Location = new System.Drawing.Point(13, 30);
			oldName.Name = "oldName";
			oldName.ReadOnly = true;
			oldName.Size = new System.Drawing.Size(182, 20);
			oldName.TabIndex = 3;
			oldName.Text = "textBox1";
			// 
			// newName
			// 
			newName.Location = new System.Drawing.Point(13, 83);
			newName.MaxLength = 259;
			newName.Name = "newName";
			newName.Size = new System.Drawing.Size(185, 20);
			newName.TabIndex = 0;
			newName.Text = "";
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(13, 13);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(100, 13);
			label1.TabIndex = 29;
			label1.Text = "Current name:";
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(13, 66);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(100, 13);
			label2.TabIndex = 30;
			label2.Text = "New name:";
			// 
			// RenameSingleFile
			// 
			AcceptButton = OK;
			AutoScale = false;
			BackColor = System.Drawing.Color.FromArgb(214, 220, 180);
			CancelButton = Cancel;
			ClientSize = new System.Drawing.Size(304, 116);
			Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                 label2,
                                                                 label1,
                                                                 newName,
                                                                 oldName,
                                                                 OK,
                                                                 Cancel});
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RenameSingleFile";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Rename File";
			ResumeLayout(false);

		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			string directory = photoInfo.FileInfo.Directory.ToString();
			string extension = Path.GetExtension(photoInfo.FileInfo.FullName);
			// The original extension is always appended, so typing "beach" for C:\Photos\img.jpg
			// gives C:\Photos\beach.jpg and the user cannot change the extension.
			string newName = directory + "\\" + this.newName.Text + extension;
			if (newName.Length > 260)
			{
				string msg = "The new filename provided has " + newName.Length.ToString() + " characters which exceeds the system limit.  The entire name (with path) can be no longer than " + 260 + " characters.";
				MessageBox.Show(msg, "Cannot Rename File");
				return;
			}
			if (File.Exists(newName))
			{
				string msg = "The file '" + newName + "' already exists.";
				MessageBox.Show(msg, "Cannot Rename File");
				return;
			}
			NewNameSelected = this.newName.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

	}
}
