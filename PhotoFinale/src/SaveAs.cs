/*
 * Lets the user choose a file name and format for a photo, writes the photo there, and links the
 * new file to a folder in the photo archive. The constructor takes the starting name, directory
 * and extension from the photo's file info, or from a default name when none is given. ShowDialog
 * opens a save dialog whose option callback and options button both run ShowOptions to change the
 * compression. On OK it calls Save, which resolves and checks the path, replaces GIF with another
 * format, writes the image and registers the folder. The outcome is stored as OK or Cancel in the
 * public DialogResult field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrinoVik;
using LowLib;
using POLYIMAGE2Lib;
using PhotoFinaleCore;

namespace PhotoFinale
{	
	public class SaveAs
	{		
		/// <summary>
		/// Source file. Its directory is used for names given without a directory, and its full
		/// name is compared with the target to decide whether the save is linked to a folder.
		/// </summary>
		private FileInfo fileInfo;
		private PhotoImage image;
		/// <summary>
		/// Starts at 95 and changes only when the options dialog returns OK.
		/// </summary>
		private int compression;
		/// <summary>
		/// Used in place of a GIF target's extension. It is ".jpg" if GetExtension throws.
		/// </summary>
		private string originalExtension;
		private ProgressCommandDialog commandProgressDialog;
		private string filename;
		private bool photoFolderAdded = false;
		public DialogResult DialogResult;

		/**
		A SaveAs dialog box  has the ability to save as different formats.
		If no photo info is passsed a default filename is used.
		*/
		public SaveAs(PhotoInfo photoInfo, PhotoImage image)
		{
			if (photoInfo != null)
			{
				this.fileInfo = photoInfo.FileInfo;
			}
			else
			{
				this.fileInfo = new FileInfo(Utility.GetDefaultFileName());
			}

			try
			{
				this.originalExtension = Path.GetExtension(this.fileInfo.FullName);
			}
			catch
			{
				this.originalExtension = ".jpg";
			}

			this.filename = Utility.ToNiceCasing(fileInfo.Name);
			this.image = image;
			this.compression = 95;
		}

		/// <summary>
		/// Handler for the save dialog's Option event. It ignores its arguments and always returns
		/// 0.
		/// </summary>
		int OptionCallBack(int index, string name)
		{
			ShowOptions();
			return 0;
		}

		/**
		Specifies if the folder was added to the photo archive
		*/
		public bool PhotoFolderAdded
		{
			get
			{
				return this.photoFolderAdded;
			}
			set
			{
				this.photoFolderAdded = value;
			}
		}

		private bool Save()
		{	
			// An empty name ends the save, so ShowDialog reports Cancel.
			if (this.filename == "")
			{
				MessageBox.Show("Please enter a name to save this photo.", Application.ProductName);
				return false;
			}

			String directory;

			try
			{
				directory = Path.GetDirectoryName(this.filename);
			}
			catch
			{
				MessageBox.Show("Invalid directory - " + this.filename, Application.ProductName);
				return false;
			}

			
			try
			{
				this.commandProgressDialog = new ProgressCommandDialog("Saving Photo", false);
				this.commandProgressDialog.Show();
				Application.DoEvents();

				String path;
				// A bare name such as "beach.jpg" with the source in C:\Photos becomes
				// C:\Photos\beach.jpg. No separator is added for a root directory, which has no
				// parent. The directory variable is also reassigned here so that folder linking
				// uses it.
				if (directory == "")
				{
					directory = this.fileInfo.DirectoryName;
					path = directory;
					if (Directory.GetParent(path) != null)
						path	+= "\\";
					path += this.filename;
				}
				else
				{
					path = this.filename;
				}

				if (path.Length > 260)
				{
					MessageBox.Show("The filename provided exceeds the system limit.  The entire name (with path) can be no longer than " + 260 + " characters.", "Invalid Filename");
					return false;
				}

				// make sure directory is ok and the filename.
				if (!Utility.IsValidFilename(Path.GetFileName(path)))
				{
					MessageBox.Show("Invalid filename - " + Path.GetFileName(path), Application.ProductName);
					return false;
				}


				String ext = Path.GetExtension(path).ToLower();
				// For these extensions the save stops quietly when the command reports it is
				// unavailable.
				if ( ext == ".tif" || ext == ".png" || ext == ".psd" || ext == ".jp2")
				{
					FileBMP_TIFF_PNGCommand command = new FileBMP_TIFF_PNGCommand();
					if (!command.IsAvailable())
					{
						return false;
					}
				}

				if (!Directory.Exists(Path.GetDirectoryName(path)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
				}

				FormatType t = Utility.GetFileExtensionFormat(path);

				// A target "a.gif" with the original ".png" becomes "a.png". If the original was
				// also GIF, the target becomes "a.jpg" saved as JPEG.
				if (t == FormatType.FormatGIF)
				{
					// if gif then we use the original extension.  if that is gif too then .jpg
					path = Path.ChangeExtension(path, this.originalExtension);

					t = Utility.GetFileExtensionFormat(path);
					if (t == FormatType.FormatGIF)
					{
						t = FormatType.FormatJPEG;
						path = Path.ChangeExtension(path, ".jpg");
					}
				}

				Utility.SavePhotoImage(this.image, path, this.fileInfo.FullName, t, this.compression);

				// We also want to link this photo to the associated folder.
				if (path.ToLower() != this.fileInfo.FullName.ToLower())
				{
					PhotoFolder photoFolder = PhotoArchive.FindPhotoFolder(directory);
					if (photoFolder == null)
					{
						photoFolder = new PhotoFolder(directory);
					
						PhotoArchive.AddPhotoFolder(photoFolder);
						this.PhotoFolderAdded = true;
					}
					else
						photoFolder.Add(path);
				}
			}
			catch (Exception e)
			{
				Log.Exception(e);
				MessageBox.Show("A error occurred while saving the file.", Application.ProductName);
				return false;
			}
			finally
			{
				// Runs on every exit from the try block, including the early returns, so the
				// progress dialog is closed.
				this.commandProgressDialog.Close();
			}

			return true;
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


		private void optionsButton_Click(object sender, System.EventArgs e)
		{
			ShowOptions();
		}


		/**
		Displays the dialog with the specified owner.
		 *
		 
		* @param parent The owner of this dialog
		* @return Cancel if the user did not save
		*/
		public DialogResult ShowDialog(IWin32Window parent)
		{
			BrinoVik.SaveFileDialog dialog = new BrinoVik.SaveFileDialog();
			dialog.FileName = filename;
			dialog.InitialDirectory = this.fileInfo.Directory.FullName;
			dialog.OverwritePrompt = true;
			dialog.Option +=new BrinoVik.SaveFileDialog.OptionHandler(OptionCallBack);

            dialog.Filter = PhotoFinaleCore.Utility.FileTypeFilterReadWrite;
            dialog.FilterOptions = PhotoFinaleCore.Utility.FileTypeOptionFilterReadWrite;


			if (DialogResult.OK == dialog.ShowDialog(parent)) 
			{
				// Save reads the chosen name from this field, and a failed save is reported as
				// Cancel.
				filename = dialog.FileName;
				bool saved = Save();
				if (saved)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.DialogResult = DialogResult.Cancel;
				}
			}
			else
			{
				this.DialogResult = DialogResult.Cancel;
			}

			return this.DialogResult;
		}
	}
}
