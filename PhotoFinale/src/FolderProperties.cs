namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Shows a photo folder's name, location, number of photos and their total size.
	/// </summary>
	public class FolderProperties : DisplayPhotoProperties
	{
		public FolderProperties(PhotoFolder photoFolder)
		{
			// The photo dialog's list, shorter (the list and OK follow by their anchors) and with
			// a wider value column.
			this.ClientSize = new System.Drawing.Size(416, 228);
			this.propertyColumn.Width = 100;
			this.valueColumn.Width = 280;
			this.Name = "FolderProperties";
			this.Text = photoFolder.Name + " Properties";

			long totalSize = 0;
			for (int i = 0; i < photoFolder.Count; i++)
			{
				try
				{
					FileInfo file = ((PhotoInfo)photoFolder[i]).FileInfo;
					if (file.Exists)
					{
						totalSize += file.Length;
					}
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
				}
			}

			AddProperty("Name", photoFolder.Name);
			AddProperty("Location", photoFolder.Path);
			AddProperty("Photos", photoFolder.Count.ToString());
			AddProperty("Size", DisplayPhotoProperties.FormatBytes(totalSize));
			if (Directory.Exists(photoFolder.Path))
			{
				AddProperty("Created", Directory.GetCreationTime(photoFolder.Path).ToString());
				AddProperty("Modified", Directory.GetLastWriteTime(photoFolder.Path).ToString());
			}
			else
			{
				AddProperty("Status", "The folder no longer exists on disk");
			}
		}
	}
}
