/*
 * A modal prompt asks whether to save an edited PhotoImage, returning OK after a successful save,
 * No for Don't Save, or Cancel. The name box starts with the current photo's name, and editing it
 * makes Save the Enter-key default. Browse fills the box from a save dialog whose option button
 * edits the compression kept in this form. Save resolves the path, writes through
 * Utility.SavePhotoImage, then registers the new file with PhotoArchive, setting PhotoFolderAdded
 * when it had to add a whole folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using POLYIMAGE2Lib;
using PhotoFinaleCore;
using LowLib;

namespace PhotoFinale
{
	public class SaveImageConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label fileHasChanged;
		private System.Windows.Forms.Button discardChanges;
		private FileInfo fileInfo;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button browse;
		private System.Windows.Forms.TextBox filename;
		private System.Windows.Forms.Button saveButton;
		private PhotoImage image;
		/// <summary>
		/// Compression level passed to SavePhotoImage; starts at 95 and changes only when the
		/// options dialog returns OK.
		/// </summary>
		private int compression;
		private int formatIndex;
		private ProgressCommandDialog commandProgressDialog;
		/// <summary>
		/// Extension of the photo's own path, reused when the typed name points to an AVI type,
		/// which Save cannot write.
		/// </summary>
		private string originalExtension;

		/// <summary>
		/// True only after Save added a new folder to the archive rather than a file to a known
		/// folder, so the caller can react.
		/// </summary>
		private bool photoFolderAdded = false;
		
		public SaveImageConfirm(PhotoInfo photoInfo, PhotoImage image)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With no photo, a default name from Utility is used, so later code can rely on
			// fileInfo being set.
			if (photoInfo != null)
				this.fileInfo = photoInfo.FileInfo;
			else
				this.fileInfo = new FileInfo(Utility.GetDefaultFileName());

			// Set focus to Discard Changes button
			this.ActiveControl = discardChanges;
			// Set default Discard but don't delete
			this.AcceptButton = discardChanges;
			
			// Path.GetExtension throws on invalid path characters, so ".jpg" is the fallback.
			try
			{
				this.originalExtension = Path.GetExtension(this.fileInfo.FullName);
			}
			catch
			{
				this.originalExtension = ".jpg";
			}	
		
			// Setting Text fires filename_TextChanged; the name matches the default, so Discard
			// stays the AcceptButton set above.
			this.filename.Text = Utility.ToNiceCasing(this.fileInfo.Name);
			
			this.image = image;
			this.compression = 95;
		}


		public bool PhotoFolderAdded
		{
			get {return photoFolderAdded;}
			set {photoFolderAdded = value;}
	    }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveImageConfirm));
			this.fileHasChanged = new System.Windows.Forms.Label();
			this.discardChanges = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.filename = new System.Windows.Forms.TextBox();
			this.browse = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// fileHasChanged
			// 
			this.fileHasChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.fileHasChanged.Location = new System.Drawing.Point(55, 16);
			this.fileHasChanged.Name = "fileHasChanged";
			this.fileHasChanged.Size = new System.Drawing.Size(203, 38);
			this.fileHasChanged.TabIndex = 6;
			this.fileHasChanged.Text = "Save changes to the current photo?";
			// 
			// discardChanges
			// 
			this.discardChanges.BackColor = System.Drawing.SystemColors.Control;
			this.discardChanges.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.discardChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.discardChanges.Location = new System.Drawing.Point(111, 61);
			this.discardChanges.Name = "discardChanges";
			this.discardChanges.Size = new System.Drawing.Size(88, 25);
			this.discardChanges.TabIndex = 1;
			this.discardChanges.Text = "Don\'t Save";
			this.discardChanges.Click += new System.EventHandler(this.discardChanges_Click);
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(207, 61);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(88, 25);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(11, 11);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(31, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// filename
			// 
			this.filename.Location = new System.Drawing.Point(13, 101);
			this.filename.MaxLength = 259;
			this.filename.Name = "filename";
			this.filename.Size = new System.Drawing.Size(188, 24);
			this.filename.TabIndex = 3;
			this.filename.Text = "filename (1).jpg";
			this.filename.TextChanged += new System.EventHandler(this.filename_TextChanged);
			// 
			// browse
			// 
			this.browse.BackColor = System.Drawing.SystemColors.Control;
			this.browse.Location = new System.Drawing.Point(210, 101);
			this.browse.Name = "browse";
			this.browse.Size = new System.Drawing.Size(24, 21);
			this.browse.TabIndex = 4;
			this.browse.Text = "...";
			this.browse.Click += new System.EventHandler(this.browse_Click);
			// 
			// saveButton
			// 
			this.saveButton.BackColor = System.Drawing.SystemColors.Control;
			this.saveButton.Location = new System.Drawing.Point(15, 61);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(88, 25);
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = "Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// SaveImageConfirm
			// 
			this.AcceptButton = this.cancel;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(307, 145);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.browse);
			this.Controls.Add(this.filename);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.discardChanges);
			this.Controls.Add(this.fileHasChanged);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveImageConfirm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save";
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Validates the name, resolves it against the current photo's folder when it has no
		/// directory part, saves, and registers a new file in the archive. Returns false for
		/// validation failures and for a failure while saving, which is logged and shown, so the
		/// dialog stays open.
		/// </summary>
		private bool Save()
		{
			if (this.filename.Text == "")
			{
				MessageBox.Show("Please enter a name to save this photo.",Application.ProductName);
				return false;
			}
			 
			string directory;
			try 
			{
				// A bare name such as "beach.jpg" gives "", which sends the file to the current
				// photo's folder below; invalid characters throw.
				directory = Path.GetDirectoryName(this.filename.Text);
			}
			catch 
			{
				MessageBox.Show("Invalid directory - " + this.filename.Text,Application.ProductName);
				return false;
			}

			string outFile;

			try
			{
				commandProgressDialog = new ProgressCommandDialog("Saving Photo",false);
				commandProgressDialog.Show();
				Application.DoEvents();

				if (directory == "")
				{
					directory = fileInfo.DirectoryName;
					outFile = directory;
					// GetParent is null for a root such as "C:\", whose DirectoryName already ends
					// in a backslash; otherwise "C:\Photos" + "\" + "a.jpg".
					if (Directory.GetParent(outFile) != null)
						outFile += "\\";
					outFile += this.filename.Text;
				}
				else
					outFile = this.filename.Text;


				if (outFile.Length > PhotoFinaleCore.Utility.MAX_PATH)
				{
					MessageBox.Show("The filename provided exceeds the system limit.  The entire name (with path) can be no longer than " + PhotoFinaleCore.Utility.MAX_PATH + " characters.","Invalid Filename");
					return false;
				}

				if (!Utility.IsValidFilename(Path.GetFileName(outFile)))
				{
					MessageBox.Show("Invalid filename - " + Path.GetFileName(outFile),Application.ProductName);
					return false;
				}

				if (Directory.Exists(Path.GetDirectoryName(outFile)) == false)
					Directory.CreateDirectory(Path.GetDirectoryName(outFile));
				
				FormatType ext = PhotoFinaleCore.Utility.GetFileExtensionFormat(outFile);
				
				// For example, "clip.avi" when the original was ".png" becomes "clip.png"; if the
				// original was also AVI, ".jpg" is used.
				if (ext == FormatType.fmtTypeAVI)
				{
					// Reset file name to original extension
					outFile = Path.ChangeExtension(outFile,this.originalExtension);

					ext = PhotoFinaleCore.Utility.GetFileExtensionFormat(outFile);
					// Still not a savable type then change to .jpg
					if (ext == FormatType.fmtTypeAVI)
					{
						ext = FormatType.fmtJPEG;
						outFile = Path.ChangeExtension(outFile,".jpg");
					}
				}
				
				Utility.SavePhotoImage( this.image,
										outFile,
										this.fileInfo.FullName,
										ext,
										this.compression);

				// Case-insensitive, so overwriting the same file in different casing leaves the
				// archive untouched.
				if (outFile.ToLower() != this.fileInfo.FullName.ToLower())
				{
					// directory is the typed folder, or the photo's folder when only a name was
					// typed.
					PhotoFolder photoFolder = PhotoArchive.FindPhotoFolder(directory);
					if (photoFolder != null)
					{
						photoFolder.Add(outFile);
					}
					else
					{
						photoFolder = new PhotoFolder(directory);
						PhotoArchive.AddPhotoFolder(photoFolder);
						PhotoFolderAdded = true;
					}
				}
			}
			catch(Exception ex)
			{
				Log.Exception(ex);
				MessageBox.Show(ex.Message,Application.ProductName);
				return false;
			}
			finally
			{
				// Runs for every exit from the try, including the validation returns, so the
				// progress window never stays open.
				commandProgressDialog.Close();
			}
			return true;
		}

		private void browse_Click(object sender, System.EventArgs e)
		{
			BrinoVik.SaveFileDialog saveFileDialog = new BrinoVik.SaveFileDialog();
			saveFileDialog.FileName = this.filename.Text;
			saveFileDialog.InitialDirectory = fileInfo.Directory.FullName;
			// No overwrite prompt here because choosing a name only fills the box; nothing is
			// written until Save.
			saveFileDialog.OverwritePrompt = false;
			saveFileDialog.Filter = Utility.FileTypeFilterReadWrite;
			saveFileDialog.FilterOptions = Utility.FileTypeOptionFilterReadWrite;
			//
			// hook up the option event to our callback function
			//
			saveFileDialog.Option += new BrinoVik.SaveFileDialog.OptionHandler(this.OptionCallBack);
			// The dialog is owned by this form so it stays modal over it.
			DialogResult dialogResult = saveFileDialog.ShowDialog(this);
			
			if (DialogResult.OK == dialogResult)
			{
				this.filename.Text = saveFileDialog.FileName;
				this.formatIndex = saveFileDialog.FilterIndex;
			}
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void discardChanges_Click(object sender, System.EventArgs e)
		{
			// Return No in DialogResult
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			// On failure the form stays open with the name unchanged so the user can correct it.
			bool result = Save();
			if (result == true)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void ShowOptions()
		{
			SaveImageOptions options = new SaveImageOptions(image);
			options.Compression = this.compression;
		
			if (DialogResult.OK == options.ShowDialog())
			{
				this.compression = options.Compression;
			}
		}

		/// <summary>
		/// Index and name are ignored; any option press opens the same compression settings.
		/// </summary>
		private int OptionCallBack(int index, string name)
		{
			ShowOptions();

			// return 0 means don't close
			return 0;
		}

		private void filename_TextChanged(object sender, System.EventArgs e)
		{
			// Compared with the nicely cased name because that, not the raw file name, is what the
			// constructor put in the box.
			if (this.filename.Text != Utility.ToNiceCasing(this.fileInfo.Name))
			{
				// Filename has changed then make it default
				this.AcceptButton = saveButton;
			}
			else
			{
				// File name same as default supplied so change default to Discard
				this.AcceptButton = discardChanges;
			}
		}
	}
}
