/*
 * A dialog that lets the user pick a photo device and a destination folder, then copies or
 * acquires photos into new folders when OK is pressed. ok_Click checks that the matching transfer
 * command is available, has CreateTransferFolders build the target folder list, and has GetImages
 * dispatch by device type to the WIA, TWAIN or removable-storage path. Removable media is scanned
 * twice: the first pass finds the highest per-folder megapixel value, and the second keeps only
 * folders that reach it, pairing each with a target folder by index. The shared fields
 * photosTransferred and statusCancelled carry results back to ok_Click, which deletes the created
 * folders and keeps the dialog open when the transfer was cancelled or moved nothing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PhotoFinaleCore;

namespace PhotoFinale
{
	/// <summary>
	/// Dialog that downloads photos from a camera, scanner, CD or card reader.
	/// </summary>
	public class CameraDownloadDialog : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Rebuilt on each OK press. For removable media, entry i receives the photos from
		/// deviceInfo.Paths[i]; WIA and TWAIN transfers use only entry 0.
		/// </summary>
		public System.Collections.ArrayList TargetFolders = null;
		/// <summary>
		/// Prefix for WIA and TWAIN file names, which get a three-digit index, e.g. "Photo 001" or
		/// "Photo 001.bmp" for TWAIN.
		/// </summary>
		public string TransferPrefix = "Photo";

		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private BrinoVik.DataComboBox cameraList;
		private System.Windows.Forms.Button browseDir;
		private System.Windows.Forms.Label baseDir;
		private System.Windows.Forms.TextBox subDir;
		private System.Windows.Forms.Label label2;

		private TwainLib.Twain twain;
		/// <summary>
		/// True while this form is registered as an application message filter; TwainGetImages
		/// pumps events until EndingScan clears it.
		/// </summary>
		private bool messageFilter = false;
		/// <summary>
		/// Reset at the start of each folder search; the recursive search returns as soon as it is
		/// true.
		/// </summary>
		private bool stopProcessing = false;
		/// <summary>
		/// Set on a folder search or folder creation error, a WIA connection failure, or a cancel
		/// in the WIA UI; ok_Click then removes the target folders.
		/// </summary>
		private bool statusCancelled = false;
		/// <summary>
		/// Counts calls of RemovableStorageFindPhotoFolders within one pass; once it exceeds
		/// maxDirCount, further calls return without listing subfolders.
		/// </summary>
		private int scanCount = 0;
		private int photosTransferred = 0;
		private int dirLargestMegaPixels = 0;
		private int maxDirCount = 256;
		/// <summary>
		/// Summed folder by folder before each folder is copied, so the progress total grows. With
		/// folders of 10 and 5 files, the first shows "of 10" and the second "of 15".
		/// </summary>
		private int totalTransferred = 0;

		private ArrayList photoDevices = null;
		private ProgressDialog progressDialog = null;

		public CameraDownloadDialog(ArrayList photoDevices, TwainLib.Twain twain)
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.photoDevices = photoDevices;

			this.twain = twain;

			// Each entry stores its PhotoDeviceInfo as user data, which ok_Click reads back by
			// selected index.
			foreach (LowLib.PhotoDeviceInfo info in photoDevices)
				cameraList.AddUserDataItem(info.Description, info);

			int i;
			if (cameraList.Items.Count > 0)
			{
				// The saved value is a device description, written by ok_Click only after a
				// successful transfer; with no exact match the first device is selected.
				string lastCameraUsed = (string)Config.GetValue("Last Device Used");
				i = cameraList.FindStringExact(lastCameraUsed);
				if (i >= 0)
					cameraList.SelectedIndex = i;
				else
					cameraList.SelectedIndex = 0;
			}
			else
				MessageBox.Show("An error occurred while communicating with your camera.  Please check the manufacturers web site and verify you have the latest drivers installed for this version of Windows.", "Camera Download");

			baseDir.Text = (string)Config.GetValue("Download Photos Base Directory");
			// The default subfolder is the leaf name of a new pictures folder under the saved base
			// directory.
			subDir.Text = Utility.GetDirectoryNameWithoutPath(Utility.GetNewPicturesFolder(baseDir.Text));

		}

		~CameraDownloadDialog()
		{
			// Unregisters the filter if a TWAIN scan never reached EndingScan.
			if (messageFilter)
			{
				Application.RemoveMessageFilter(this);
				messageFilter = false;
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
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.cameraList = new BrinoVik.DataComboBox();
			this.browseDir = new System.Windows.Forms.Button();
			this.baseDir = new System.Windows.Forms.Label();
			this.subDir = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right);
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(318, 202);
			this.ok.Name = "ok";
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right);
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(401, 202);
			this.cancel.Name = "cancel";
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(300, 17);
			this.label5.TabIndex = 12;
			this.label5.Text = "Get photos from:";
			// 
			// cameraList
			// 
			this.cameraList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cameraList.Location = new System.Drawing.Point(16, 35);
			this.cameraList.Name = "cameraList";
			this.cameraList.Size = new System.Drawing.Size(224, 24);
			this.cameraList.TabIndex = 13;
			// 
			// browseDir
			// 
			this.browseDir.BackColor = System.Drawing.SystemColors.Control;
			this.browseDir.Location = new System.Drawing.Point(243, 109);
			this.browseDir.Name = "browseDir";
			this.browseDir.Size = new System.Drawing.Size(64, 23);
			this.browseDir.TabIndex = 20;
			this.browseDir.Text = "Browse...";
			this.browseDir.Click += new System.EventHandler(this.browseDir_Click);
			// 
			// baseDir
			// 
			this.baseDir.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.baseDir.ForeColor = System.Drawing.Color.Gray;
			this.baseDir.Location = new System.Drawing.Point(16, 140);
			this.baseDir.Name = "baseDir";
			this.baseDir.Size = new System.Drawing.Size(452, 60);
			this.baseDir.TabIndex = 21;
			// 
			// subDir
			// 
			this.subDir.Location = new System.Drawing.Point(16, 109);
			this.subDir.Name = "subDir";
			this.subDir.Size = new System.Drawing.Size(220, 22);
			this.subDir.TabIndex = 22;
			this.subDir.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 91);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(471, 17);
			this.label2.TabIndex = 12;
			this.label2.Text = "Save photos to:     (type a new folder name or browse to use an existing fold" +
				"er)";
			// 
			// CameraDownloadDialog
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(489, 239);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.subDir);
			this.Controls.Add(this.baseDir);
			this.Controls.Add(this.browseDir);
			this.Controls.Add(this.cameraList);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CameraDownloadDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Get Photos from Camera, Scanner, CD, or Card Reader";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties and Events

		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			THelp.ShowTopic("Camera");
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Enabled = false;
				// Every return path goes through the finally block, which closes this progress
				// dialog and re-enables the form.
				progressDialog = new ProgressDialog("Preparing to transfer photos...");
				progressDialog.Show();
				// Lets the progress dialog paint before the blocking search and transfer work
				// starts.
				Application.DoEvents();

				int index = cameraList.SelectedIndex;
				if (index < 0)
					return;
				LowLib.PhotoDeviceInfo info = (LowLib.PhotoDeviceInfo)cameraList.GetUserData(index);

				TargetFolders = new ArrayList();

				bool isLicensed = false;
				// Optical discs are checked against OpticalDiscTransferCommand; every other device
				// type is checked against DeviceTransferCommand.
				if (info.Type == LowLib.PhotoDeviceType.OpticalDisk)
				{
					OpticalDiscTransferCommand odtCommand = new OpticalDiscTransferCommand();
					isLicensed = odtCommand.IsAvailable();
				}
				else
				{
					DeviceTransferCommand dtCommand = new DeviceTransferCommand();
					isLicensed = dtCommand.IsAvailable();
				}
				// check license
				if (!isLicensed)
				{
					this.DialogResult = DialogResult.Cancel;
					Close();
					return;
				}

				statusCancelled = false;
				photosTransferred = 0;
				// May set statusCancelled, in which case no images are fetched.
				CreateTransferFolders(info);
				if (!statusCancelled)
					GetImages(info);

				// On cancel or zero photos the created folders are deleted and the dialog stays
				// open, so the user can retry.
				if (statusCancelled || photosTransferred == 0)
				{
					RemoveTransferFolders(info);

					if (photosTransferred == 0)
						MessageBox.Show("Either the " + info.Name + " has not transferred any photos or is not connected to the computer.", Application.ProductName);
					return;
				}

				Config.SetValue("Last Device Used", info.Description);
				this.DialogResult = DialogResult.OK;
				Close();
			}
			finally
			{
				if (progressDialog != null)
					progressDialog.Close();
				this.Enabled = true;
			}
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion Properties and Events

		private void CreateTransferFolders(LowLib.PhotoDeviceInfo deviceInfo)
		{
			string filename = "";
			String pathname = "";
			int folderCount = 0;

			try
			{
				// Only flash memory and optical discs are searched for folders; every other type
				// gets exactly one target folder.
				if (deviceInfo.Type == LowLib.PhotoDeviceType.FlashMemory || deviceInfo.Type == LowLib.PhotoDeviceType.OpticalDisk)
				{
					// only import photos from subfolders with the same max image size as the rest of the folders
					// newer cameras create a thumbnail folder and 16 or more duplicates of the photos at postcard size
					RemovableStorageFindLargestFolder(deviceInfo.Port, deviceInfo);
					RemovableStorageAddPhotoFolders(deviceInfo.Port, deviceInfo, dirLargestMegaPixels);
					// If no folder qualifies, the count is 0, no target folders are made, and
					// nothing is transferred.
					folderCount = deviceInfo.Paths.Count;
				}
				else
					folderCount = 1;

			}
			catch (Exception ex)
			{
				MessageBox.Show("There was an error while searching for photos.  " + ex.Message, Application.ProductName);
				statusCancelled = true;
				return;
			}

			// get the target folder
			try
			{
				for (int i=0; i<folderCount; i++)
				{
					// Each pass asks for a fresh folder name under the base directory from the
					// typed subfolder name, keeping only the leaf name and then rejoining it with
					// the base path.
					pathname = Utility.GetDirectoryNameWithoutPath(Utility.GetNewPicturesFolder(baseDir.Text, subDir.Text));
					filename = baseDir.Text + @"\" + pathname;

					TargetFolder tf = new TargetFolder(filename);
					TargetFolders.Add(tf);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Invalid directory - " + filename + ".  " + ex.Message, Application.ProductName);
				statusCancelled = true;
			}
		}

		private void RemoveTransferFolders(LowLib.PhotoDeviceInfo deviceInfo)
		{
			// remove the target folders
			for (int i=0; i<TargetFolders.Count; i++)
			{
				TargetFolder tf = (TargetFolder)TargetFolders[i];
				// Each folder created for this attempt is deleted through its TargetFolder.
				tf.Delete();
			}
		}

		private void GetImages(LowLib.PhotoDeviceInfo deviceInfo)
		{
			photosTransferred = 0;

			// Any device type not listed here transfers nothing, so photosTransferred stays 0 and
			// ok_Click reports a failure.
			switch(deviceInfo.Type)
			{
				case LowLib.PhotoDeviceType.Scanner:
					WiaGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.Camera:
					WiaGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.Video:
					WiaGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.TwainCamera:
					TwainGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.TwainScanner:
					TwainGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.TwainVideo:
					TwainGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.FlashMemory:
					RemovableStorageGetImages(deviceInfo);
					break;
				case LowLib.PhotoDeviceType.OpticalDisk:
					RemovableStorageGetImages(deviceInfo);
					break;
			}

		}

		#region WIA transfer code

		private void WiaGetImages(LowLib.PhotoDeviceInfo deviceInfo)
		{
			LowLib.WiaDeviceManager devManager = new LowLib.WiaDeviceManager();
			LowLib.WiaDevice device = devManager.Create(deviceInfo.Id);

			// WIA transfers all go into the first target folder.
			string path = ((TargetFolder)TargetFolders[0]).Path;

			if (device == null)
			{
				MessageBox.Show("Unable to connect to " + deviceInfo.Description + ".  Please make sure it is turned on and connected to the computer", Application.ProductName);
				statusCancelled = true;
				return;
			}

			// The user picks the items to fetch in the device's own WIA interface; a cancel there
			// ends the transfer.
			LowLib.WiaUIResult result = device.GetItemsFromUI(this.Handle, deviceInfo.Type);

			statusCancelled = result.Cancelled;
			if (statusCancelled)
				return;

			// progress control will get lost behind other windows
			progressDialog.BringToFront();
			Application.DoEvents();

			int totalCount = result.PhotoItems.Count;
			// The progress event is static, so the handler is attached only for this loop and
			// detached afterwards.
			LowLib.WiaDevice.TransferProgress += new LowLib.WiaDevice.TransferProgressEventHandler(WiaProgressCallback);
			foreach (LowLib.WiaPhotoItem item in result.PhotoItems)
			{
				// add an index to the file name
				string filename = path + @"\" + TransferPrefix + " " + (photosTransferred+1).ToString("000");

				// check for filenames with the same name
				filename = Utility.GetUnusedFileName(filename);

				// The name is built from photosTransferred + 1, so numbering follows the counter
				// that IncrementTransfer or WiaProgressCallback has advanced.
				bool transferred = item.Transfer(filename, deviceInfo);

				// exit with partial transfer on error or the user hit the Stop button
				if (!transferred || (deviceInfo.Type == LowLib.PhotoDeviceType.Scanner && !IncrementTransfer(totalCount)))
					break;
			}
			LowLib.WiaDevice.TransferProgress -= new LowLib.WiaDevice.TransferProgressEventHandler(WiaProgressCallback);
		}

		#endregion WIA transfer code

		#region Removable Storage transfer code

		private void RemovableStorageGetImages(LowLib.PhotoDeviceInfo deviceInfo)
		{
			try
			{
				totalTransferred = 0;

				for (int f=0; f<deviceInfo.Paths.Count; f++)
				{
					// Source folder f pairs with target folder f, so Paths and TargetFolders must
					// have the same order and count.
					DirectoryInfo dir = new DirectoryInfo((string)deviceInfo.Paths[f]);
					string path = ((TargetFolder)TargetFolders[f]).Path;

					FileInfo[] tifFiles = dir.GetFiles("*.tif");
					FileInfo[] jpgFiles = dir.GetFiles("*.jpg");
					FileInfo[] rafFiles = dir.GetFiles("*.raf");
					FileInfo[] mrwFiles = dir.GetFiles("*.mrw");
					FileInfo[] orfFiles = dir.GetFiles("*.orf");
					FileInfo[] nefFiles = dir.GetFiles("*.nef");
					FileInfo[] crwFiles = dir.GetFiles("*.crw");

					totalTransferred += tifFiles.Length + jpgFiles.Length + rafFiles.Length + mrwFiles.Length + orfFiles.Length + nefFiles.Length + crwFiles.Length;

					// Within each folder, files go by extension in this order: tif, jpg, raf, mrw,
					// orf, nef, crw; a false result stops all remaining folders too.
					foreach (FileInfo fileInfo in tifFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					foreach (FileInfo fileInfo in jpgFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					// fujifilm6000/9000 high speed files
					foreach (FileInfo fileInfo in rafFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					// minolta *300 high speed files
					foreach (FileInfo fileInfo in mrwFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					// olympus digital SLR high speed files
					foreach (FileInfo fileInfo in orfFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					// nikon high speed files
					foreach (FileInfo fileInfo in nefFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

					// canon high speed files
					foreach (FileInfo fileInfo in crwFiles)
					{
						if (!ProcessFile(fileInfo, path))
							return;
					}

				}
			}
			catch(Exception ex)
			{
				// Any exception ends the transfer with the photos copied so far kept and counted.
				MessageBox.Show("An error occurred while transferring the photos." + "  " + ex.Message, Application.ProductName);
			}

		}

		/// <summary>
		/// Copies the file under its original name, overwriting any file of that name in the target
		/// folder, then reports progress. It returns false once the user has aborted.
		/// </summary>
		bool ProcessFile(FileInfo fileInfo, string destPath)
		{
			// photo includes path
			string filename = destPath + @"\" + Path.GetFileName(fileInfo.FullName);

			// copy to hard drive
			File.Copy(fileInfo.FullName, filename, true);

			// make files writable, since, by default,copied from CD are read-only
			try
			{
				File.SetAttributes(filename, FileAttributes.Normal);
			}
			catch(Exception ex)
			{
				// An attribute failure is only logged; the copied file still counts as
				// transferred.
				Log.Exception(ex);
			}

			// callback
			bool inputStatus = IncrementTransfer(totalTransferred);

			return inputStatus;
		}

		/// <summary>
		/// The first pass visits the root and its subfolders without adding anything, leaving
		/// dirLargestMegaPixels at the highest per-folder maximum, or 0 if no folder holds photos.
		/// </summary>
		void RemovableStorageFindLargestFolder(string startPath, LowLib.PhotoDeviceInfo deviceInfo)
		{
			scanCount = 0;
			dirLargestMegaPixels = 0;

			// directory search index
			stopProcessing = false;

			// search drive
			DirectoryInfo drive = new DirectoryInfo(startPath);

			// check the root folder for valid photos
			CheckForLargestDirectory(drive, deviceInfo);

			RemovableStorageFindPhotoFolders(startPath, deviceInfo, 0, false);
		}

		/// <summary>
		/// The second pass clears Paths and adds only folders whose largest image reaches the
		/// minimum. With folders at 5 MP and 1 MP, the minimum is 5 and only the 5 MP folder is
		/// kept.
		/// </summary>
		void RemovableStorageAddPhotoFolders(string startPath, LowLib.PhotoDeviceInfo deviceInfo, int minimumDirMegapixels)
		{
			scanCount = 0;
			deviceInfo.Paths.Clear();

			// directory search index
			stopProcessing = false;

			// search drive
			DirectoryInfo drive = new DirectoryInfo(startPath);

			// check the root folder for valid photos
			AddFolderToProcessingList(drive, deviceInfo, minimumDirMegapixels);

			RemovableStorageFindPhotoFolders(startPath, deviceInfo, minimumDirMegapixels, true);
		}


		/// <summary>
		/// Shared by both passes. addFolders picks the per-folder action, and recursion only enters
		/// folders that Search.IsValidMediaDir accepts.
		/// </summary>
		void RemovableStorageFindPhotoFolders(string startPath, LowLib.PhotoDeviceInfo deviceInfo, int minimumDirMegapixels, bool addFolders)
		{
			// search limit - poorly designed camera software creates a new folder for each shot, making this code
			// search every folder on the camera flash memory
			scanCount++;
			if (scanCount > maxDirCount)
			{
				return;
			}

			// search current drive and folder
			DirectoryInfo drive = new DirectoryInfo(startPath);
			DirectoryInfo[] subFolders = drive.GetDirectories();

			for (int i=0; i<subFolders.Length; i++)
			{
				// user canceled
				if (stopProcessing)
					return;

				if (addFolders)
					AddFolderToProcessingList(subFolders[i], deviceInfo, minimumDirMegapixels);
				else
					CheckForLargestDirectory(subFolders[i], deviceInfo);

				// Subfolders are listed in the same order with the same cap in both passes, so the
				// second pass sees the same folders the first one measured.
				if (Search.IsValidMediaDir(subFolders[i]))
					RemovableStorageFindPhotoFolders(subFolders[i].FullName, deviceInfo, minimumDirMegapixels, addFolders);
			}
		}

		void CheckForLargestDirectory(DirectoryInfo dirInfo, LowLib.PhotoDeviceInfo deviceInfo)
		{
			if (Search.IsValidMediaDir(dirInfo))
			{
				int maxImageMegapixels = 0;
				// Folders without photos are ignored, so they cannot raise the maximum.
				if (Search.DirContainsPhotos(dirInfo, out maxImageMegapixels))
				{
					if (maxImageMegapixels > dirLargestMegaPixels)
						dirLargestMegaPixels = maxImageMegapixels;
				}
			}
		}

		void AddFolderToProcessingList(DirectoryInfo dirInfo, LowLib.PhotoDeviceInfo deviceInfo, int minimumDirMegapixels)
		{
			if (Search.IsValidMediaDir(dirInfo))
			{
				int maxImageMegapixels = 0;
				if (Search.DirContainsPhotos(dirInfo, out maxImageMegapixels))
				{
					// The comparison uses >=, so folders equal to the largest size are kept, and
					// with a minimum of 0 every photo folder is added.
					if (maxImageMegapixels >= minimumDirMegapixels)
						deviceInfo.Paths.Add(dirInfo.FullName);
				}
			}
		}

		#endregion Removable storage transfer code

		/// <summary>
		/// Counts one photo and shows it as a fraction of total; for example, 3 of 12 gives a
		/// progress of 0.25. It returns false when the progress dialog's result is Abort.
		/// </summary>
		private bool IncrementTransfer(int total)
		{
			photosTransferred++;

			// show progress
			progressDialog.Message = "Transferring photo " + photosTransferred + " of " + total;
			progressDialog.Progress = (float)photosTransferred / (float)total;
			// to get the progress bar to show
			Application.DoEvents();

			// was cancel hit?
			if (progressDialog.DialogResult == DialogResult.Abort)
				return false;

			return true;
		}

		/// <summary>
		/// Advances photosTransferred on every progress callback, while the bar shows the device's
		/// percentage rather than a photo fraction. It returns false once the user has aborted.
		/// </summary>
		public bool WiaProgressCallback(uint percentageComplete, uint status)
		{
			photosTransferred++;

			// show progress
			progressDialog.Message = "Transferring photo " + photosTransferred;
			progressDialog.Progress = ((float)percentageComplete / 100.0f);
			// to get the progress bar to show
			Application.DoEvents();

			// was cancel hit?
			if (progressDialog.DialogResult == DialogResult.Abort)
				return false;

			return true;
		}

		#region Twain Scanner code

		private void TwainGetImages(LowLib.PhotoDeviceInfo deviceInfo)
		{
			try
			{
				// Registration happens once; PreFilterMessage then sees every application message
				// while the scan runs.
				if (!messageFilter)
				{
					messageFilter = true;
					Application.AddMessageFilter(this);
				}

				// The TWAIN source is chosen by device name, then acquisition starts.
				twain.ManualSelectSource(deviceInfo.Name);
				twain.Acquire();

				// cannot exit while in sub-classed message code
				while(messageFilter)
					Application.DoEvents();
			}
			catch (Exception ex)
			{
				// On an error the filter is removed, which also ends the wait loop.
				EndingScan();
				Log.Exception(ex);
			}
		}

		bool IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			// Messages the TWAIN library does not claim return false and are handled normally;
			// claimed ones return true and are consumed.
			TwainLib.TwainCommand cmd = twain.PassMessage(ref m);
			if (cmd == TwainLib.TwainCommand.Not)
				return false;

			try
			{

				switch (cmd)
				{
					case TwainLib.TwainCommand.CloseRequest:
					{
						// A close request from the source ends the scan before the source is
						// closed.
						EndingScan();
						twain.CloseSrc();
						break;
					}
					case TwainLib.TwainCommand.CloseOk:
					{
						EndingScan();
						twain.CloseSrc();
						break;
					}

					case TwainLib.TwainCommand.FileXfer:
						{
							string path = ((TargetFolder)TargetFolders[0]).Path;

							// The pictures are taken before the source is closed, then each is
							// saved as a bitmap in the first target folder, numbered from 001.
							ArrayList arrayPictures = twain.TransferPictures();

							EndingScan();
							twain.CloseSrc();

							// The TWAIN count replaces the counter, so ok_Click sees how many
							// images arrived.
							photosTransferred = arrayPictures.Count;
							for (int i=0; i<photosTransferred; i++)
							{
								IntPtr pic = (IntPtr)arrayPictures[i];
								string filename = path + @"\" + TransferPrefix + " " + (i+1).ToString("000") + ".bmp";

								// check for filenames with the same name
								filename = Utility.GetUnusedFileName(filename);

								TwainLib.Twain.SaveImage(pic, filename);
							}

							break;
						}
					case TwainLib.TwainCommand.Null:
					{
						break;
					}

				}
			}
			catch (Exception ex)
			{
				// Errors end the scan, so TwainGetImages stops waiting; the message is still
				// reported as handled.
				EndingScan();
				Log.Exception(ex);
			}

			return true;
		}

		void EndingScan()
		{
			// Acts only while registered, so repeated calls from several paths are harmless.
			if (messageFilter)
			{
				Application.RemoveMessageFilter(this);
				messageFilter = false;

				this.Enabled = true;
				// Re-enables and focuses the dialog after the TWAIN source's own window has been
				// in front.
				this.Activate();
			}
		}

		#endregion Twain Scanner code

		private void browseDir_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			string message;

			SelectDirectory sd = new SelectDirectory();
			sd.OnlyFilesystem = true;

			message = "Select a Folder for the transferred Photos\n";
			message += "____________________________________________________________\n";

			sd.DescriptionText = message;

			sd.DirectoryPathIn = this.baseDir.Text;
			result = sd.ShowDialog();

			// show new folder
			if (result == DialogResult.OK)
			{
				// The chosen folder is split into its parent, shown as the base directory, and its
				// leaf name, put in the subfolder box.
				this.baseDir.Text = Directory.GetParent(sd.DirectoryPathOut).FullName;
				this.subDir.Text = Utility.GetDirectoryNameWithoutPath(sd.DirectoryPathOut);

				// Only the base directory is persisted; the subfolder box keeps the chosen name
				// for this session.
				Config.SetValue("Download Photos Base Directory", this.baseDir.Text);
				Config.SaveSettings();
			}

		}
	}
}
