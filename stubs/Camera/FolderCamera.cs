// Replacement of outside code: a digital camera reached through Windows Image Acquisition (WIA).
// There is no WIA and no camera here, so this stand-in presents the folder named by the setting
// "Camera Folder" as a WIA camera: it plugs into LowLib's WiaDeviceManager (IWiaCamera), is
// connected while the folder exists, and its picture dialog lists the photos in the folder (and
// its subfolders, like a camera's DCIM folders) for the user to choose; LowLib's WiaPhotoItem then
// transfers (copies) the chosen ones.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LowLib;
using PhotoFinaleCore;

namespace Stubs.Camera
{
	public class FolderCamera : IWiaCamera
	{
		private static readonly string[] pictureExtensions = { ".jpg", ".jpeg", ".tif", ".tiff", ".png", ".bmp", ".gif", ".crw", ".nef", ".orf", ".mrw", ".raf" };

		private readonly string folder;

		/// <summary>
		/// Registers the folder of the "Camera Folder" setting as a camera with WiaDeviceManager,
		/// when the setting names one. Call once after the settings are loaded.
		/// </summary>
		public static void Register()
		{
			string folder = (string)Config.GetValue("Camera Folder");
			if (folder == null || folder.Trim().Length == 0)
				return;
			WiaDeviceManager.Register(new FolderCamera(folder.Trim()));
		}

		public FolderCamera(string folder)
		{
			this.folder = Path.GetFullPath(folder);
		}

		public string Id
		{
			get { return "folder-camera:" + folder; }
		}

		public string Name
		{
			get { return "Digital Camera (" + Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar)) + ")"; }
		}

		public PhotoDeviceType Type
		{
			get { return PhotoDeviceType.Camera; }
		}

		public bool Connected
		{
			get { return Directory.Exists(folder); }
		}

		/// <summary>The photos on the "camera", in name order.</summary>
		private string[] ListPictures()
		{
			ArrayList pictures = new ArrayList();
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				if (Array.IndexOf(pictureExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
					pictures.Add(file);
			}
			pictures.Sort(StringComparer.Ordinal);
			return (string[])pictures.ToArray(typeof(string));
		}

		/// <summary>
		/// The camera's picture dialog: every photo is listed and checked; the checked ones are
		/// returned on OK, null on Cancel.
		/// </summary>
		public string[] SelectItems(IntPtr hwndParent, PhotoDeviceType type)
		{
			string[] pictures = ListPictures();

			using (Form dialog = new Form())
			using (CheckedListBox list = new CheckedListBox())
			using (Button ok = new Button())
			using (Button cancel = new Button())
			{
				dialog.Text = Name + " - Choose the pictures to transfer";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new Size(420, 330);

				list.CheckOnClick = true;
				list.Location = new Point(10, 10);
				list.Size = new Size(400, 270);
				for (int i = 0; i < pictures.Length; i++)
				{
					string shown = pictures[i].Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar);
					list.Items.Add(shown, true);
				}

				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Location = new Point(254, 295);
				ok.Size = new Size(75, 23);
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Location = new Point(335, 295);
				cancel.Size = new Size(75, 23);

				dialog.Controls.Add(list);
				dialog.Controls.Add(ok);
				dialog.Controls.Add(cancel);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;

				Control owner = Control.FromHandle(hwndParent);
				DialogResult result = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
				if (result != DialogResult.OK)
					return null;

				ArrayList chosen = new ArrayList();
				foreach (int index in list.CheckedIndices)
					chosen.Add(pictures[index]);
				return (string[])chosen.ToArray(typeof(string));
			}
		}
	}
}
