namespace PhotoFinale {
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Net;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	using PhotoFinaleCore;

	/// <summary>
	/// The handlers the designer attaches for the Photo menu, the tool buttons and the folder and
	/// web page lists, and the methods the other parts call to keep the menus in step.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter {

		#region Folder and web page lists

		private void photoFolderListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Deselecting raises this too; with nothing selected the thumbnails stay as they are.
			if (photoFolderListBox.SelectedItems.Count == 0) return;
			PhotoFolder folder = (PhotoFolder)photoFolderListBox.GetUserData(photoFolderListBox.SelectedItems[0]);
			if (folder == null) return;

			photoFolderJustClickedOn = folder;
			// Only one list has a selection at a time, so the thumbnails belong to exactly one of
			// them.
			webPageListBox.SelectedItems.Clear();
			ShowPhotoCollection(folder);
		}

		private void webPageListBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (webPageListBox.SelectedItems.Count == 0) return;
			PhotoAlbumWebPage page = (PhotoAlbumWebPage)webPageListBox.GetUserData(webPageListBox.SelectedItems[0]);
			if (page == null) return;

			webPageJustClickedOn = page;
			photoFolderListBox.SelectedItems.Clear();
			ShowPhotoCollection(page);
		}

		private void webPageListBox_Enter(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Puts a folder or web page into the thumbnail panel. When the collection really changes,
		/// the viewer follows to its first photo if the "Switching Photo Folder Changes Viewer"
		/// option is on, unless a photo opened at start-up is still being shown.
		/// </summary>
		private void ShowPhotoCollection(PhotoCollection collection) {
			// A save prompt raised while the viewer follows can rebuild the folder list, which
			// selects a folder again; that nested call only swaps the thumbnails.
			bool nested = changingFolder;
			bool collectionChanged = thumbPanel.PhotoCollection != collection;
			changingFolder = true;
			try {
				if (collectionChanged) {
					// Photos selected in the previous collection are not part of this one.
					thumbPanel.SelectedPhotos.Clear();
					thumbPanel.PhotoCollection = collection;
				}
				sortType = collection.SortField;
				ValidateSortMenu(sortType);

				if (!nested && collectionChanged && (bool)Config.GetValue("Switching Photo Folder Changes Viewer")
					&& !(StartupImageHasBeenSelected && !startupComplete)) {
					thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.First, true));
				}
			}
			finally {
				changingFolder = nested;
			}
		}

		private void detailDisplayed_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The combo lists the details in the order of DisplayDetail. Setting the index from
			// ValidateDisplayDetailCombo raises this again with the view already in place.
			if (detailDisplayed.SelectedIndex < 0) return;
			DisplayDetail view = (DisplayDetail)detailDisplayed.SelectedIndex;
			if (view != thumbPanel.View) {
				SetDisplayDetail(view);
			}
		}

		private void ValidateDisplayDetailCombo() {
			int index = (int)thumbPanel.View;
			if (index < detailDisplayed.Items.Count && detailDisplayed.SelectedIndex != index) {
				detailDisplayed.SelectedIndex = index;
			}
			albumMenu_PhotoOnly.Checked = thumbPanel.View == DisplayDetail.PhotoOnly;
			albumMenu_SomeDetail.Checked = thumbPanel.View == DisplayDetail.SomeDetail;
			albumMenu_MoreDetail.Checked = thumbPanel.View == DisplayDetail.MoreDetail;
			albumMenu_TableView.Checked = thumbPanel.View == DisplayDetail.TableView;
		}

		#endregion

		#region Tool buttons and Photo menu

		private void menuPrint_Click(object sender, System.EventArgs e) {
			Print();
		}

		private void previousButton_Click(object sender, System.EventArgs e) {
			if (thumbPanel.PhotoCollection != null) {
				thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Previous, true));
			}
		}

		private void nextButton_Click(object sender, System.EventArgs e) {
			if (thumbPanel.PhotoCollection != null) {
				thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Next, true));
			}
		}

		private void slideShowButton_Click(object sender, System.EventArgs e) {
			StartSlideShow();
		}

		private void smartFix_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new AutoContrastCommand());
		}

		private void effectsMenu_BlackAndWhite_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new GrayScaleCommand());
		}

		private void effectsMenu_Sepia_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new SepiaCommand());
		}

		private void effectsMenu_SoftFocus_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new SoftFocusCommand());
		}

		private void effectsMenu_Sharpen_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new SharpenCommand());
		}

		private void effectsMenu_RemoveNoise_Click(object sender, System.EventArgs e) {
			RunViewerCommand(new RemoveNoiseCommand());
		}

		private void rotateLeft_Click(object sender, System.EventArgs e) {
			TransformViewerPhoto(new RotateLeftCommand(), Transform.RotateLeft);
		}

		private void rotateRight_Click(object sender, System.EventArgs e) {
			TransformViewerPhoto(new RotateRightCommand(), Transform.RotateRight);
		}

		private void photoMenu_mirror_Click(object sender, System.EventArgs e) {
			TransformViewerPhoto(new MirrorCommand(), Transform.Mirror);
		}

		private void photoMenu_flip_Click(object sender, System.EventArgs e) {
			TransformViewerPhoto(new FlipCommand(), Transform.Flip);
		}

		private void photoMenu_LightColor_Click(object sender, System.EventArgs e) {
			AdjustColorCommand command = new AdjustColorCommand();
			if (!command.IsAvailable()) return;
			if (!ViewerHasPhoto("adjusting light and color")) return;

			LightColor dlg = new LightColor(viewerPhotoInfo, viewer.PhotoImage);
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				command.Hue = dlg.Hue;
				command.Saturation = dlg.Saturation;
				command.Brightness = dlg.Brightness;
				command.Contrast = dlg.Contrast;
				viewer.LoadImage(command.Do(viewer.PhotoImage));
				UpdateStatusBar();
			}
		}

		private void photoMenu_Resize_Click(object sender, System.EventArgs e) {
			ResizeCommand command = new ResizeCommand();
			if (!command.IsAvailable()) return;
			if (!ViewerHasPhoto("resizing")) return;

			ResizeForm dlg = new ResizeForm(viewer.ImageSize);
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				command.Resize = dlg.NewSize;
				viewer.LoadImage(command.Do(viewer.PhotoImage));
				UpdateStatusBar();
			}
		}

		private void Menu_EmailPhoto_Click(object sender, System.EventArgs e) {
			EMailPhotoCommand command = new EMailPhotoCommand();
			if (!command.IsAvailable()) return;
			if (thumbPanel.SelectedPhotos.Count == 0 && !viewer.ImageLoaded) {
				MessageBox.Show(this, "Please select a photo before sending e-mail.", Application.ProductName);
				return;
			}

			EmailPhotos dlg;
			// An edited, pasted or otherwise unselected viewer image is sent as it is shown; the
			// dialog saves it as a JPEG in place of the file.
			if (viewer.ImageLoaded && (CommandStack.Dirty || viewerPhotoInfo == null || thumbPanel.SelectedPhotos.Count == 0)) {
				dlg = new EmailPhotos(viewer, viewerPhotoInfo, thumbPanel.SelectedPhotos);
			}
			else {
				dlg = new EmailPhotos(thumbPanel.SelectedPhotos);
			}
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Runs an image command on the viewer photo the way cropApply_Click does.
		/// </summary>
		private void RunViewerCommand(SimpleOpCommand command) {
			if (!command.IsAvailable()) return;
			if (!ViewerHasPhoto("changing it")) return;

			viewer.LoadImage(command.Do(viewer.PhotoImage));
			UpdateStatusBar();
		}

		/// <summary>
		/// An unedited JPEG file is turned on disk without recompression, and the viewer reloads
		/// it; any other image is turned in memory and needs saving afterwards.
		/// </summary>
		private void TransformViewerPhoto(SimpleOpCommand command, Transform transform) {
			if (!command.IsAvailable()) return;
			if (!ViewerHasPhoto("turning it")) return;

			if (viewerPhotoInfo != null && !CommandStack.Dirty && IsJpegFile(viewerPhotoInfo.FileInfo.FullName)) {
				LosslessTransformCommand lossless = new LosslessTransformCommand();
				if (!lossless.IsAvailable()) return;
				lossless.Do(viewerPhotoInfo, transform);
				viewer.LoadImage(viewerPhotoInfo.FileInfo.FullName);
				ImageCache.MarkAsDirty(viewerPhotoInfo);
				thumbPanel.InvalidateDisplay();
			}
			else {
				viewer.LoadImage(command.Do(viewer.PhotoImage));
			}
			UpdateStatusBar();
		}

		private static bool IsJpegFile(string path) {
			string extension = Path.GetExtension(path).ToLower();
			return extension == ".jpg" || extension == ".jpeg";
		}

		private bool ViewerHasPhoto(string action) {
			if (viewer.ImageLoaded) return true;
			MessageBox.Show(this, "Please select a photo before " + action + ".", Application.ProductName);
			return false;
		}

		#endregion

		#region Slide show and frames

		/// <summary>
		/// Shows every photo of the collection in the thumbnail panel; SlideShow.Start takes the
		/// end index as exclusive.
		/// </summary>
		private void StartSlideShow() {
			SlideShowCommand command = new SlideShowCommand();
			if (!command.IsAvailable()) return;

			PhotoCollection photos = thumbPanel.PhotoCollection;
			if (photos == null || photos.Count == 0) {
				MessageBox.Show(this, "Please select a photo folder that has photos before starting a slide show.", Application.ProductName);
				return;
			}
			thumbPanel.StopBackgroundOperations();
			SlideShow.Start(photos, 0, photos.Count);
		}

		private void SelectOverlay() {
			OverlayCommand command = new OverlayCommand();
			if (!command.IsAvailable()) return;
			if (!ViewerHasPhoto("adding a frame")) return;

			string overlayFile = ChooseOverlayFile();
			if (overlayFile == null) return;
			command.OverlayFile = overlayFile;
			try {
				viewer.LoadImage(command.Do(viewer.PhotoImage));
			}
			catch (Exception ex) {
				// The frame file could not be read as an image.
				Log.Exception(ex);
				MessageBox.Show(this, ex.Message, Application.ProductName);
			}
			viewer.Refresh();
		}

		/// <summary>
		/// In print mode the frame goes onto the viewer photo placed on the print page: the
		/// working copy the preview prints from is redrawn with the frame over it.
		/// </summary>
		private void SelectPrintOverlay() {
			OverlayCommand command = new OverlayCommand();
			if (!command.IsAvailable()) return;
			if (workingPhotoInfo == null || !viewer.ImageLoaded) {
				MessageBox.Show(this, "Please select a photo before adding a frame.", Application.ProductName);
				return;
			}

			string overlayFile = ChooseOverlayFile();
			if (overlayFile == null) return;
			command.OverlayFile = overlayFile;

			Bitmap photo = null;
			try {
				command.Do(viewer.PhotoImage);
				photo = viewer.Image;
				using (Graphics g = Graphics.FromImage(photo)) {
					g.DrawImage(Overlay.Image, new Rectangle(0, 0, photo.Width, photo.Height));
				}
				photo.Save(ViewerTempPath, ImageFormat.Bmp);
				ImageCache.MarkAsDirty(workingPhotoInfo);
				printPreview.InvalidateDisplay();
			}
			catch (Exception ex) {
				Log.Exception(ex);
				MessageBox.Show(this, ex.Message, Application.ProductName);
			}
			finally {
				if (photo != null) photo.Dispose();
			}
		}

		private string ChooseOverlayFile() {
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Add Photo Frame";
			dlg.CheckFileExists = true;
			dlg.Filter = "Photo Frames (*.png;*.gif;*.bmp;*.jpg)|*.png;*.gif;*.bmp;*.jpg|All Files (*.*)|*.*";
			if (dlg.ShowDialog(this) != DialogResult.OK) return null;
			return dlg.FileName;
		}

		#endregion

		#region Menu state

		/// <summary>
		/// Runs on every idle pass, so it only reads state and touches an item when its state
		/// changes.
		/// </summary>
		private void ValidateUI() {
			bool imageLoaded = viewer.ImageLoaded;
			SetEnabled(editMenu_Undo, imageLoaded && CommandStack.UndoLevelsAvailable > 0);
			SetEnabled(editMenu_Redo, imageLoaded && CommandStack.RedoLevelsAvailable > 0);
			// Deleting moves files to the trash, so it is offered for photos of a folder only; a
			// web page's photos are removed from the page through its own menu.
			SetEnabled(editMenu_DeletePhoto, thumbPanel.SelectedPhotos.Count > 0 && thumbPanel.PhotoCollection is PhotoFolder);
			// Save writes back to the viewer photo's own file, which a pasted image does not have.
			SetEnabled(fileMenu_Save, imageLoaded && viewerPhotoInfo != null);
		}

		private static void SetEnabled(MenuItem item, bool enabled) {
			if (item.Enabled != enabled) item.Enabled = enabled;
		}

		#endregion

		#region Update check

		/// <summary>
		/// The automatic check (userRequested false) runs on a worker thread and only when the
		/// configured number of days has passed; anything it shows is run on the UI thread.
		/// </summary>
		private void CheckForUpdates(bool userRequested) {
			try {
				if (!userRequested) {
					DateTime lastCheck = (DateTime)Config.GetValue("Last Automatic Update Check");
					decimal days = (decimal)Config.GetValue("Days Between Automatic Update Check");
					if (lastCheck.AddDays((double)days) > DateTime.Now) return;
					if (!Utility.InternetConnected) return;
				}
				Config.SetValue("Last Automatic Update Check", DateTime.Now);

				string url = (string)Config.GetValue("Update Check URL");
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?version=" + Uri.EscapeDataString(PhotoSystem.VersionString));
				request.Timeout = 30000;
				string reply;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
					reply = reader.ReadToEnd();
				}

				// First line: the newest version; second line: where to get it.
				string[] lines = reply.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				Version newest = ParseVersion(lines[0]);
				string downloadUrl = lines.Length > 1 ? lines[1].Trim() : PhotoSystem.UpgradeUrl;
				bool newer = newest > ParseVersion(PhotoSystem.VersionString);

				if (newer) {
					string text = "A newer version of Photo Finale (" + newest.ToString() + ") is available.\r\n\r\nYou are using version " + PhotoSystem.VersionString + ".";
					RunOnUIThread(delegate {
						UpgradeNotify d = new UpgradeNotify(text, downloadUrl, PhotoSystem.LearnMoreUrl, true);
						if (d.ShowDialog(this) == DialogResult.OK) {
							Process.Start("xdg-open", d.Url);
						}
					});
				}
				else if (userRequested) {
					MessageBox.Show(this, "You have the latest version of Photo Finale.", Application.ProductName);
				}
			}
			catch (Exception ex) {
				Log.Exception(ex);
				if (userRequested) {
					MessageBox.Show(this, "Photo Finale could not check for updates.  Please make sure you are connected to the Internet and try again.", Application.ProductName);
				}
			}
		}

		private static Version ParseVersion(string text) {
			Match m = Regex.Match(text, @"\d+(\.\d+){0,3}");
			if (!m.Success) return new Version(0, 0);
			string version = m.Value;
			if (version.IndexOf('.') < 0) version += ".0";
			return new Version(version);
		}

		private void RunOnUIThread(MethodInvoker method) {
			if (InvokeRequired) {
				Invoke(method);
			}
			else {
				method();
			}
		}

		#endregion
	}
}
namespace PhotoFinale {
	/// <summary>
	/// The panel that replaces the tool buttons while a tool is in use; None shows the buttons.
	/// </summary>
	public enum ToolMode {
		None,
		Print,
		RedEye,
		Crop
	}
}
