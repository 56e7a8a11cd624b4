using System.Windows.Forms;
using PhotoFinaleCore;
using LowLib;
using System.IO;

namespace PhotoFinale
{
	/// <summary>
	/// Create a new NewPhotoFolder from a directory selected by the user.
	/// </summary>
	public class SelectNewPhotoFolder
	{
		#region Members
		//==============================================================================
		private PhotoFolder photoFolder;
		#endregion

		#region Construction
		//==============================================================================
		/// <summary>
		/// Default constructor
		/// </summary>
		public SelectNewPhotoFolder()
		{
		}
		#endregion

		#region Properties
		//==============================================================================
		/// <summary>
		/// Returns the new photo folder. Will return null if PhotoFolder was not
		/// successfully created.
		/// </summary>
		public PhotoFolder PhotoFolder
		{
			get
			{
				// Null until Show completes an add. A later failed Show on the same instance keeps
				// the earlier folder.
				return photoFolder;
			}
		}
		#endregion

		#region Methods
		//==============================================================================
		/// <summary>
		/// Pops up the SelectDirectory dialog and attempts to create a new
		/// PhotoFolder from the selected directory.
		/// </summary>
		public DialogResult Show()
		{
			DialogResult		result;
			SelectDirectory		selDirDialog;
			string				desText;  // Description text for the photo folder dialog

			selDirDialog = new SelectDirectory();
			Log.Trace("Created instance of AddPhotos directory selection dialog.");

			selDirDialog.OnlyFilesystem		= true;
			
			desText			= "Select a Folder Containing Pictures to Add a new Photo Album\n";
			desText			+= "____________________________________________________________\n";
			
			selDirDialog.DescriptionText	= desText;
			
			// SelectDirectory applies this start path only if it is non-empty and the directory
			// still exists.
			selDirDialog.DirectoryPathIn	= (string) Config.GetValue("Add Folder Start Directory");

			Log.Trace("Ready to display directory selection dialog");
			// Show the dialog
			result							= selDirDialog.ShowDialog();
			
			// determine if the user chose a folder
			if (result != DialogResult.OK)
			{
				return result;
			}			
			
			// log the result and validate
			Log.Trace("OK selected in directory selection dialog");

			// An invalid path is reported to the user, then returned as Cancel, the same result as
			// a user cancel.
			if (!Directory.Exists(selDirDialog.DirectoryPathOut))
			{
				MessageBox.Show("The folder '" + selDirDialog.DirectoryPathOut + 
					"' is not valid.", Application.ProductName);
				return DialogResult.Cancel;
			}

			PhotoFolder		newPictureFolder;

			newPictureFolder			= new PhotoFolder(selDirDialog.DirectoryPathOut);

			Log.Trace("New photo folder created - " + selDirDialog.DirectoryPathOut);

			// Duplicates are rejected before anything is added to the archive.
			if (PhotoArchive.ContainsPhotoFolder(newPictureFolder))
			{
				MessageBox.Show("The folder '" + newPictureFolder.Path + 
					"' has already been added.", Application.ProductName);
				return DialogResult.Cancel;
			}

			PhotoArchive.AddPhotoFolder(newPictureFolder);

			Log.Trace("New photo folder added to archive.");
			photoFolder = newPictureFolder;

			// save the new folder's default path
			Config.SetValue("Add Folder Start Directory", selDirDialog.DirectoryPathOut);

			return result;
		}
		#endregion
	}
}
