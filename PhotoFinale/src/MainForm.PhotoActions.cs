/*
 * Handles the main window's photo actions: renaming, deleting or removing selected thumbnails,
 * zooming the viewer and thumbnails, copying and pasting images, keyboard shortcuts, list and
 * thumbnail context menus, crop setup and the close sequence. Most handlers read shared form
 * state, chiefly thumbPanel.SelectedPhotos, viewerPhotoInfo and the item last clicked
 * (contextMenuThumbPhoto, photoFolderJustClickedOn, webPageJustClickedOn). The mouse handlers must
 * set that state before the matching context-menu commands run. Items from several menus funnel
 * into a few shared helpers such as DeleteSelectedPhotos, CopyPhoto and AddPhotos. Thumbnail zoom
 * always goes through the thumbScale table, indexed by the trackbar value.
 */
namespace PhotoFinale {
	using System;
	using System.IO;
	using System.Windows.Forms;
	using BrinoVik;
	using PhotoFinaleCore;

	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter {

		/// <summary>
		/// Renames one photo only: even with several thumbnails selected, just the first entry in
		/// the selection's enumeration order is used.
		/// </summary>
		private void Menu_Folders_RenamePhoto_Click(object sender, System.EventArgs e) {
			RenameCommand rc = new RenameCommand();
			// Just in case we are disabled from a previous command
			if(!rc.IsAvailable()){
				return;
			}
			PhotoInfo photoInfo = null;
			// An empty selection leaves nothing to rename, so the dialog is never shown.
			if(thumbPanel.SelectedPhotos.Count < 1){
				return;
			}

			// SelectedPhotos is enumerated as dictionary entries whose keys are the PhotoInfo
			// objects, and the loop stops after the first one.
			foreach(System.Collections.DictionaryEntry de in thumbPanel.SelectedPhotos) {
				photoInfo = (PhotoInfo)de.Key;
				break;
			}

			RenameSingleFile dlg = new RenameSingleFile(photoInfo);

			if(DialogResult.OK == dlg.ShowDialog(this)) {
				// Cancelling the dialog skips the rename, but the dialog is still disposed below
				// in either case.
				RenameFile(photoInfo, dlg.NewNameSelected);
			}		
			dlg.Dispose(); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
		}



		/// <summary>
		/// Renames through the collection in the archive that owns the photo. It then selects the
		/// PhotoInfo returned by RenamePhoto rather than the original object, and refreshes and
		/// re-sorts the thumbnails so the new name is placed in order.
		/// </summary>
		private void RenameFile(PhotoInfo photoInfo, string newName) {
			try {
				PhotoCollection ph = PhotoArchive.FindPhoto(photoInfo);
				PhotoInfo renamedPhotoInfo = ph.RenamePhoto(photoInfo, newName, false); // do not use caption
				thumbPanel.SetSingleSelectedPhoto(renamedPhotoInfo);
				RefreshCurrentPhotoFolder();
				SortThumbs();
			}
			catch(UnauthorizedAccessException) {
				MessageBox.Show("The file " + photoInfo.FileInfo.Name + " cannot be renamed because it is marked as 'Read-Only'.", Application.ProductName);
			}
			catch(Exception ex) {
				MessageBox.Show("An error occurred while renaming the file.  " + ex.Message, Application.ProductName);
			}
		}

		private void ThumbContextMenu_Folders_DeletePhoto_Click(object sender, System.EventArgs e) {
			DeleteSelectedPhotos();
		}

		/// <summary>
		/// Takes photos out of the current web page's collection only; the files stay on disk.
		/// </summary>
		private void RemoveSelectedPhotosFromWebPage() {
			int n = thumbPanel.SelectedPhotos.Count;
			string prompt;
			// The single-photo prompt names contextMenuThumbPhoto, the photo recorded by the last
			// right-click in thumbPanel_RightClick.
			if(n == 1) {
				prompt = "Remove the photo \"" + contextMenuThumbPhoto.FileInfo.FullName + "\" from this web page (this will not delete the photo)?";
			}
			else {
				prompt = "Remove " + n.ToString() + " selected photos from this web page (this will not delete the photos)?";
			}

			DialogResult result = MessageBox.Show(prompt, "Remove Photo From Web Page", System.Windows.Forms.MessageBoxButtons.OKCancel);
			if(result == DialogResult.OK) {
				// Entries are removed from PhotoCollection while SelectedPhotos is enumerated, and
				// the selection is cleared only after the loop.
				foreach(System.Collections.DictionaryEntry de in thumbPanel.SelectedPhotos) {
					PhotoInfo pi = (PhotoInfo)de.Key;
					thumbPanel.PhotoCollection.Remove(pi);
				}
				thumbPanel.SelectedPhotos.Clear();
				// With the selection cleared, a new single selection comes from GetPhoto(Next),
				// and the page's collection is saved so the removal persists.
				thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Next, false));
				thumbPanel.PhotoCollection.Save();
			}
		}

		/// <summary>
		/// Sends the selected photos to the Recycle Bin after a Yes/No confirmation. It removes
		/// them from the thumbnail collection first, then passes all their paths to
		/// ShellMultiDelete in a single call.
		/// </summary>
		private void DeleteSelectedPhotos() {
			int n = thumbPanel.SelectedPhotos.Count;
			string prompt;
			bool allPhotoDelete = false;
	
			if(n == 1) {
				// The single-photo prompt names the selected thumbnail, which is the photo that
				// is deleted.
				PhotoInfo selectedPhoto = null;
				foreach(System.Collections.DictionaryEntry de in thumbPanel.SelectedPhotos) {
					selectedPhoto = (PhotoInfo)de.Key;
				}
				prompt = "Are you sure you want to remove the photo '" + selectedPhoto.FileInfo.FullName + "' and move it to the Recycle Bin?";
			}
			else {
				prompt = "Are you sure you want to remove " + n.ToString() + " photos and move them to the Recycle Bin?";
			}

			DialogResult result = MessageBox.Show(prompt, "Confirm File Delete", MessageBoxButtons.YesNo);
			if(result == DialogResult.Yes) {
				// The photo to select afterwards is fetched before anything is removed, while the
				// current selection still decides what Next means.
				PhotoInfo viewerPhoto = thumbPanel.GetPhoto(SelectedThumbPosition.Next, false);
				// Redraw is held off during the removals and turned back on at the end, so the
				// panel is not repainted once per photo.
				thumbPanel.RedrawEnabled = false;
				// When every photo in the view is selected, the collection is cleared in one step
				// instead of removing entries one at a time.
				if(n==((System.Collections.ArrayList)thumbPanel.PhotoCollection).Count) {
					allPhotoDelete = true;
				}


				// Write the delete list to disk to avoid possible memory issues
				// with deleting a lot of files

				FileStream fs = new FileStream(PhotoSystem.TempDataDirectory + "deletelist.tmp", FileMode.Create);
				// The file holds each full path's characters followed by a zero byte. For two
				// photos the layout is path1, 0, path2, 0, then the final 0 written after the
				// loop.
				BinaryWriter bw = new BinaryWriter(fs);


				foreach(System.Collections.DictionaryEntry de in thumbPanel.SelectedPhotos) {
					PhotoInfo pi = (PhotoInfo)de.Key;
					bw.Write(pi.FileInfo.FullName.ToCharArray());
					bw.Write((byte)0);

					if (!allPhotoDelete) {
						thumbPanel.PhotoCollection.Remove(pi);
					}
				}

				if(allPhotoDelete) {
					thumbPanel.PhotoCollection.Clear();
				}

				// This extra zero byte ends the list. Closing the writer also closes the
				// FileStream under it.
				bw.Write((byte)0);
				bw.Close();
			
				// The whole file is read back into one byte array, so ShellMultiDelete receives
				// exactly the bytes written above.
				FileStream fs2 = new FileStream(PhotoSystem.TempDataDirectory + "deletelist.tmp", FileMode.Open);
				BinaryReader br = new BinaryReader(fs2);
				byte[] b = br.ReadBytes((int)fs2.Length);
				br.Close();

				// Shell delete
				PhotoFinaleCore.Utility.ShellMultiDelete(b);

				thumbPanel.SelectedPhotos.Clear();
				// After every photo is deleted there is nothing to select, so viewerPhoto is used
				// only while the collection still has entries.
				if(thumbPanel.PhotoCollection.Count > 0) {
					thumbPanel.SetSingleSelectedPhoto(viewerPhoto);
				}
				thumbPanel.RedrawEnabled = true;
			}

		}

		private void ThumbContextMenu_WebPage_RemovePhotoFromPage_Click(object sender, System.EventArgs e) {
			RemoveSelectedPhotosFromWebPage();
		}

		/// <summary>
		/// Returns true without loading anything while print preview is showing. It returns false
		/// for a null photo or for the photo already in the viewer, and otherwise returns whatever
		/// SetViewerPhoto returns.
		/// </summary>
		private bool thumbPanel_SelectionChanged(PhotoInfo photoInfo) {
			if(printPreview.Visible == true) {
				return true;
			}

			if(photoInfo == null) {
				return false;
			}
			if(photoInfo == viewerPhotoInfo) {
				// Do not need to reload image
				return false;
			}

			return SetViewerPhoto(photoInfo, true, false);
		}

		/// <summary>
		/// Wheel zoom for the viewer; while print preview is visible, the event is forwarded to the
		/// preview instead.
		/// </summary>
		private void MouseWheel_Event(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(printPreview.Visible == true) {
				printPreview.FireMouseWheelEvent(e);
				return;
			}

			if(!viewer.ImageLoaded) {
				return;
			}

			if(!Enabled) {
				return;
			}

			// Delta is counted in notches of 120, so 240 gives two steps. A value under 120, such
			// as 60, gives no steps but still switches the viewer to manual zoom.
			int delta = Math.Abs(e.Delta/120);

			viewer.ZoomMode = ViewerZoomMode.Manual;
			for(int i=0; i<delta; i++) {
				// The two factors are reciprocals (0.7585 × 1.3183916 ≈ 1.0), so one notch up and
				// then one down brings ZoomAuto back to where it started.
				if(Math.Sign(e.Delta) == 1) {
					viewer.ZoomAuto *= 0.7585f;
				}
				else if(Math.Sign(e.Delta) == -1) {
					viewer.ZoomAuto *= 1.3183916f;
				}
			}
		}

		/// <summary>
		/// Moves the thumbnail-size trackbar one position per 120 units of wheel delta, clamped to
		/// the trackbar's range.
		/// </summary>
		private void TrackBarMouseWheel_Event(object sender, System.Windows.Forms.MouseEventArgs e) {
			PhotoFinaleCore.ResizeThumbnailsCommand rc = new PhotoFinaleCore.ResizeThumbnailsCommand();
			// Just in case we are disabled from a previous command
			if(!rc.IsAvailable()){
				return;
			}

			if(!viewer.ImageLoaded) {
				return;
			}

			// Example: at value 3 with Maximum 4, a delta of 240 gives diff 2. Since 5 exceeds the
			// maximum, the value becomes 4.
			int diff = e.Delta/120;
			int newValue = thumbZoom_trackBar.Value;
			if((newValue + diff) > thumbZoom_trackBar.Maximum) {
				newValue = thumbZoom_trackBar.Maximum;
			}
			else if((newValue + diff) < thumbZoom_trackBar.Minimum) {
				newValue = thumbZoom_trackBar.Minimum;
			}
			else {
				newValue += diff;
			}
			thumbZoom_trackBar.Value = newValue;
			// thumbScale maps the trackbar position to a pixel size, which is used for both width
			// and height.
			thumbPanel.ThumbSize = new System.Drawing.Size(thumbScale[newValue], thumbScale[newValue]);
		}

		private void viewer_ZoomChanged(float zoom) {
			// A zoom of -1 shows the label with no percentage. Any other factor is shown as a
			// whole percent, so 1.256 displays as 126%.
			if(-1 == zoom) {
				statusBar.Panels[1].Text = " Zoom: ";
			}
			else {
				statusBar.Panels[1].Text = " Zoom: " + (zoom*100f).ToString("###0") + "%";			
			}
		}

		private void viewer_RightClick(System.Windows.Forms.MouseEventArgs e) {
			
			viewerContextMenu.Show(viewer, new System.Drawing.Point(e.X, e.Y));
		}

		/// <summary>
		/// Records the clicked photo for the thumbnail context-menu commands, then picks one of
		/// four menus. The choice depends on whether more than one photo is selected and whether
		/// the view is a PhotoFolder or a web page.
		/// </summary>
		private void thumbPanel_RightClick(PhotoInfo photoInfo, System.Windows.Forms.MouseEventArgs e) {
			contextMenuThumbPhoto = photoInfo;
			if(thumbPanel.SelectedPhotos.Count > 1) {
				if(thumbPanel.PhotoCollection is PhotoFolder) {
					ThumbContextMenu_Folders_ItemsSelected.Show(thumbPanel, new System.Drawing.Point(e.X, e.Y));
				}
				else {
					ThumbContextMenu_WebPage_ItemsSelected.Show(thumbPanel, new System.Drawing.Point(e.X, e.Y));
				}
			}
			else {
				if(thumbPanel.PhotoCollection is PhotoFolder) {
					ThumbContextMenu_Folders_NoItemsSelected.Show(thumbPanel, new System.Drawing.Point(e.X, e.Y));
				}
				else {
					ThumbContextMenu_WebPage_NoItemsSelected.Show(thumbPanel, new System.Drawing.Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// An index of 0 on either side means nothing is displayed, so the three labels are
		/// blanked. Otherwise, for example, 1 and 20 in a view of 57 photos reads "1-20 of 57".
		/// </summary>
		private void thumbPanel_DisplayRangeChanged(int firstDisplayed, int lastDisplayed) {
			if(firstDisplayed == 0 || lastDisplayed == 0) {
				range.Text = "";
				of.Text = "";
				total.Text = "";
				return;
			}

			range.Text = firstDisplayed.ToString() + "-" + lastDisplayed.ToString();
			of.Text = "of";
			total.Text = ((System.Collections.ArrayList)thumbPanel.PhotoCollection).Count.ToString();
		}

		private void StatusInfoChanged(string status) {
			statusBar.Panels[0].Text = status;
		}

		private void createWebPage_Click(object sender, System.EventArgs e) {
			CreateWebPageFromAlbum();		
		}

		private bool UserWantsToCreateWebPage() {
			return UserWantsToCreateWebPage("");
		}

		/// <summary>
		/// When the "Show Create WebPage Intro Screen" setting is true, this returns true without
		/// showing a dialog. Otherwise it shows the introduction dialog with the given message, and
		/// only Cancel returns false.
		/// </summary>
		private bool UserWantsToCreateWebPage(string message) {
			if(!(bool)Config.GetValue("Show Create WebPage Intro Screen")) {
				NewWebPageIntroduction dlg = new NewWebPageIntroduction(message);
				dlg.ShowDialog(this);
				if(dlg.DialogResult == DialogResult.Cancel){
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An empty name lets WebSite.AddPage choose the name. The page is added to the list with
		/// image 0, and the site is saved before the new page is returned.
		/// </summary>
		private PhotoAlbumWebPage AddWebPage(string name) {
			PhotoAlbumWebPage w = null;
			if(name == "") {
				 w = WebSite.AddPage();
			}
			else {
				w = WebSite.AddPage(name);
			}
			ListViewItem lvi = new ListViewItem();
			lvi.Text = w.Name;
			lvi.ImageIndex = 0;
			webPageListBox.AddUserDataItem(lvi, w);
			WebSite.Save();
			return w;
		}

		/// <summary>
		/// The list item is removed only when UserCommand.DeleteWebPage reports that the page was
		/// deleted.
		/// </summary>
		private void menuWebPageDelete_Click(object sender,EventArgs e) {
			bool pageDeleted = UserCommand.DeleteWebPage(webPageJustClickedOn);
			if(pageDeleted) {
				webPageListBox.RemoveUserDataItem(webPageJustClickedOn);
			}
		}

		private void menuWebPageProperties_Click(object sender,EventArgs e) {
			UserCommand.EditWebPageProperties(this, webPageJustClickedOn);
		}

		/// <summary>
		/// A right press selects the item under the cursor first, so the context menu shown on
		/// mouse up applies to that folder.
		/// </summary>
		private void photoFolderListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListViewItem lvi = photoFolderListBox.GetItemAt(e.X, e.Y);
			if(lvi != null && MouseButtons.Right == e.Button) {
				int i = photoFolderListBox.Items.IndexOf(lvi);
				photoFolderListBox.Items[i].Selected = true;
			}
		}

		private void photoFolderListBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListViewItem lvi = photoFolderListBox.GetItemAt(e.X, e.Y);
			if(lvi != null) {
				// Releasing any button over an item records it in photoFolderJustClickedOn, which
				// the folder context-menu commands read.
				photoFolderJustClickedOn = (PhotoFolder)photoFolderListBox.GetUserData(lvi);
				if(MouseButtons.Right == e.Button) {
					photoFoldersListContextMenu.Show(photoFolderListBox, new System.Drawing.Point(e.X, e.Y));
				}
			}
			else {
				// A right-click on empty space shows the menu for when no folder is under the
				// cursor.
				if(MouseButtons.Right == e.Button) {
					photoFoldersListContextMenu_NoSelection.Show(photoFolderListBox, new System.Drawing.Point(e.X, e.Y));
				}
			}
		}

		private void webPageListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListViewItem lvi = webPageListBox.GetItemAt(e.X, e.Y);
			if(lvi != null) {
				// Pressing any button over a page records it in webPageJustClickedOn, which the
				// delete and properties handlers above act on.
				webPageJustClickedOn = (PhotoAlbumWebPage)webPageListBox.GetUserData(lvi);
				if(MouseButtons.Right == e.Button) {
					webPagesListContextMenu.Show(webPageListBox, new System.Drawing.Point(e.X, e.Y));
				}
			}		
		}
	
		/// <summary>
		/// Cropping needs a photo in the viewer; without viewerPhotoInfo the user is told and
		/// nothing changes.
		/// </summary>
		private void cropButton_Click(object sender, System.EventArgs e) {
			if(viewerPhotoInfo == null) {
				MessageBox.Show(this, "Please select a photo before cropping.", Application.ProductName);
				return;
			}
			
			// Order matters here. The tool mode and crop panel are set up first; then a new
			// SelectionTool is created on the viewer, wired to the status bar and attached;
			// SetCropConstraint runs last, once the tool exists.
			EnterToolMode(ToolMode.Crop);
			
			InitializeCropPanel();

			selectionTool = new PhotoFinaleCore.SelectionTool(viewer);
			selectionTool.StatusInfoChanged += new PhotoFinaleCore.SelectionTool.StatusInfoChangedEventHandler(StatusInfoChanged);
			selectionTool.DisplaySelectionRatio = true;
			selectionTool.Visible = true;
			selectionTool.Enabled = true;
			viewer.UseTool(selectionTool);

			SetCropConstraint();
		}


		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Keys start out unhandled. Only the branches that change the viewer photo or the
			// selection set Handled; zoom, help and the other shortcuts leave it false.
			e.Handled = false;

			switch(e.KeyCode) {
				
				// It is *not recommended* to select a menu item if the menu isn't
				// visible, GetForegroundWindow blah blah blah.
				// We are making these calls directly though.
				// Result of this is that parent windows need to disable when
				// dialogs are visible (modal).
				case Keys.Escape:
					ExitToolMode();
					break;

				case Keys.Enter:
					// Alt+Enter opens photo properties only when a photo is in the viewer.
					if(e.Alt && viewerPhotoInfo != null) {
						menuPhotoProperties_Click(null, null);
						e.Handled = true;
					}
					break;
				
				case Keys.End:
					if(thumbPanel.PhotoCollection != null) {
						thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Last, true));
						e.Handled = true;
					}
					break;
				
				case Keys.Home:
					if(thumbPanel.PhotoCollection != null) {
						thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.First, true));
						e.Handled = true;
					}
					break;
			
				case Keys.Left:
					if(thumbPanel.PhotoCollection != null) {
						thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Previous, true));
						e.Handled = true;
					}
					break;
				
				case Keys.Right:
					if(thumbPanel.PhotoCollection != null) {
						thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.Next, true));
						e.Handled = true;
					}
					break;

				case Keys.A:
					// Ctrl+A toggles the selection. With fewer than all photos selected it selects
					// all; when all are already selected, it falls back to selecting just the
					// first photo.
					if(e.Control && thumbPanel.PhotoCollection != null) {
						if(thumbPanel.SelectedPhotos.Count < ((System.Collections.ArrayList)thumbPanel.PhotoCollection).Count) {
							thumbPanel.SelectAll();
						}
						else {
							thumbPanel.SetSingleSelectedPhoto(thumbPanel.GetPhoto(SelectedThumbPosition.First, true));
						}
						e.Handled = true;
					}
					break;

				case Keys.F1:
					// F1 opens the help topic for the active tool mode, or the help contents
					// outside the print, red-eye and crop modes.
					if(toolMode == ToolMode.Print) {
						THelp.ShowTopic("Printing");
					}
					else if(toolMode == ToolMode.RedEye) {
						THelp.ShowTopic("RedEye");
					}
					else if(toolMode == ToolMode.Crop) {
						THelp.ShowTopic("Crop");
					}
					else {
						THelp.ShowContents();
					}
					break;

				case Keys.F7:
					// Ctrl+Shift+F7 opens the SetStore dialog modally, without an owner window.
					if(e.Control && e.Shift) {
						SetStore ss = new SetStore();
						ss.ShowDialog();
					}
					break;

				case Keys.Oemplus:
				case Keys.Add:
					ZoomInMainViewer();
					break;

				case Keys.OemMinus:
				case Keys.Subtract:
					ZoomOutMainViewer();
					break;

				case Keys.F10:
					if(toolMode == ToolMode.Print) {
						SelectPrintOverlay();
					}
					else {
						SelectOverlay();
					}
					break;

				case Keys.F6:
					// Ctrl+F6 toggles Log.TracingEnabled; the message tells the user that support
					// mode lasts only until the next run.
					if(e.Control) {
						if(!PhotoFinaleCore.Log.TracingEnabled) {
							PhotoFinaleCore.Log.TracingEnabled = true;
							System.Windows.Forms.MessageBox.Show("Support mode has been turned on.  Photo Finale will return to standard mode the next time it is run.", Application.ProductName);
						}
						else {
							PhotoFinaleCore.Log.TracingEnabled = false;
							System.Windows.Forms.MessageBox.Show("Support mode has been turned off.", Application.ProductName);
						}
					}
					break;
					
				default:
					break;
			}
		}

		/// <summary>
		/// Each zoom-in press multiplies the zoom by 1.25, and ZoomOutMainViewer multiplies it by
		/// 0.75. Starting from 1.0, one step in and one step out gives 0.9375.
		/// </summary>
		private void ZoomInMainViewer() {
			viewer.ZoomMode = ViewerZoomMode.Manual;
			viewer.Zoom *= 1.25f;
		}

		private void ZoomOutMainViewer() {
			viewer.ZoomMode = ViewerZoomMode.Manual;
			viewer.Zoom *= 0.75f;
		}

		private void zoomIn_Click(object sender, System.EventArgs e) {
			ZoomInMainViewer();
		}

		private void zoomOut_Click(object sender, System.EventArgs e) {
			ZoomOutMainViewer();
		}

		private void zoomFit_Click(object sender, System.EventArgs e) {
			viewer.ZoomMode = ViewerZoomMode.Fit;
		}

		/// <summary>
		/// The 1:1 view is a zoom factor of exactly 1 in manual mode.
		/// </summary>
		private void zoom1to1_Click(object sender, System.EventArgs e) {
			viewer.ZoomMode = ViewerZoomMode.Manual;
			viewer.Zoom = 1f;
		}

		/// <summary>
		/// The form stays disabled while the Options dialog is open. Afterwards the preferences are
		/// reapplied: colors, a thumbnail redraw and the viewer quality setting.
		/// </summary>
		private void editMenu_Options_Click(object sender, System.EventArgs e) {
			Enabled = false;
			Options dlg = new Options();
			dlg.ShowDialog(this);
			InitializeColorPreferences();
			Enabled = true;
			thumbPanel.InvalidateDisplay();
			viewer.UseHighQuality = (bool)Config.GetValue("Viewer High Quality");
			viewer.Refresh();
		}

		/// <summary>
		/// Config stores colors as ARGB integers. The folder color is shared by both list boxes and
		/// the thumbnail panel; the viewer color is shared by the viewer and its text.
		/// </summary>
		private void InitializeColorPreferences(){
			System.Drawing.Color folderColor = System.Drawing.Color.FromArgb((int)Config.GetValue("Folder Background"));
			photoFolderListBox.BackColor = folderColor;
			webPageListBox.BackColor = folderColor;
			thumbPanel.BackColor = folderColor;
			
			System.Drawing.Color viewerColor = System.Drawing.Color.FromArgb((int)Config.GetValue("Viewer Background"));
			viewerText.BackColor = viewerColor;
			viewer.BackColor = viewerColor;
		}

		private void editMenu_DeletePhoto_Click(object sender, System.EventArgs e) {
			DeleteSelectedPhotos();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				// Unsaved edits (CommandStack.Dirty with an image loaded) bring up a save dialog,
				// and choosing Cancel keeps the form open.
				if(CommandStack.Dirty && viewer.ImageLoaded) {
					SaveImageConfirm dlg = new SaveImageConfirm(viewerPhotoInfo, viewer.PhotoImage);
					DialogResult result = dlg.ShowDialog(this);
					if(DialogResult.Cancel == result){
						e.Cancel = true;
						return;
					}
					// Once the user proceeds, the cached image for that photo is marked dirty and
					// the command stack is cleared.
					ImageCache.MarkAsDirty(viewerPhotoInfo);
					CommandStack.Clear();
				}
				// The shutdown sequence, and the Application.Exit that closes this form again,
				// run only once.
				if(shutDown == null) {
					License.IsLicensedVersion();
					shutDown = new ShutDown();
					shutDown.Show();
					ExitToolMode();
					// DoEvents processes pending messages with the shutdown window on screen,
					// before background thumbnail work stops and the photo system shuts down.
					Application.DoEvents();
					thumbPanel.StopBackgroundOperations();
					thumbPanel.StopBackgroundDrawing();
					PhotoFinaleCore.PhotoSystem.Shutdown();
					Application.Exit();
				}
			}
			catch(Exception ex) {
				// Errors are logged rather than rethrown, and e.Cancel stays unset, so the close
				// goes ahead.
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// Moves the trackbar up one step and resizes the thumbnails from thumbScale; at the
		/// maximum, nothing changes.
		/// </summary>
		private void thumbZoomIn_Click(object sender, System.EventArgs e) {
			int scale = thumbZoom_trackBar.Value;
			if(scale < thumbZoom_trackBar.Maximum) {
				scale ++;
				thumbZoom_trackBar.Value++;
				scale = thumbScale[scale];
				thumbPanel.ThumbSize = new System.Drawing.Size(scale, scale);
			}
		}

		/// <summary>
		/// Moves the trackbar down one step and resizes the thumbnails from thumbScale; at the
		/// minimum, nothing changes.
		/// </summary>
		private void thumbZoomOut_Click(object sender, System.EventArgs e) {
			int scale = thumbZoom_trackBar.Value;
			if(scale > thumbZoom_trackBar.Minimum) {
				scale --;
				thumbZoom_trackBar.Value--;
				scale = thumbScale[scale];
				thumbPanel.ThumbSize = new System.Drawing.Size(scale, scale);
			}
		}

		private void ThumbContextMenu_Folders_CopyThumb_Click(object sender, System.EventArgs e) {
			CopyThumb();
		}

		private void ThumbContextMenu_Folders_CopyViewer_Click(object sender, System.EventArgs e) {
			CopyViewer();
		}

		private void ThumbContextMenu_Folders_CopyPhoto_Click(object sender, System.EventArgs e) {
			CopyPhoto();
		}

		private void ThumbContextMenu_WebPage_CopyThumb_Click(object sender, System.EventArgs e) {
			CopyThumb();
		}

		private void ThumbContextMenu_WebPage_CopyViewer_Click(object sender, System.EventArgs e) {
			CopyViewer();
		}

		private void ThumbContextMenu_WebPage_CopyPhoto_Click(object sender, System.EventArgs e) {
			CopyPhoto();
		}

		private void editMenu_CopyViewer_Click(object sender, System.EventArgs e) {
			CopyViewer();
		}


		private void editMenu_CopyPhoto_Click(object sender, System.EventArgs e) {
			CopyPhoto();
		}

		/// <summary>
		/// Renders the right-clicked photo, not the viewer image, as a thumbnail at the current
		/// thumbnail size.
		/// </summary>
		private void CopyThumb() {
			System.Drawing.Bitmap bitmap = PhotoFinaleCore.Utility.CreateThumbnail(contextMenuThumbPhoto, thumbPanel.ThumbSize);
			Stubs.Clipboard.PictureClipboard.SetDataObject(bitmap);
		}

		/// <summary>
		/// Copies the viewer's scaled image, meaning the picture at its displayed zoom.
		/// </summary>
		private void CopyViewer() {
			Stubs.Clipboard.PictureClipboard.SetDataObject(viewer.ScaledImage);
		}

		/// <summary>
		/// Copies a new Bitmap built from the full viewer image, rather than the scaled display.
		/// </summary>
		private void CopyPhoto() {
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(viewer.Image);
			Stubs.Clipboard.PictureClipboard.SetDataObject(bitmap);
		}

		/// <summary>
		/// A file drop loads only the first dropped file. A clipboard bitmap is saved to a fixed
		/// file in the application data folder and loaded from there, with SetViewerPhoto's second
		/// argument false instead of true.
		/// </summary>
		private void ViewerPasteOrDrop(IDataObject dataObject) {
			System.Drawing.Bitmap bitmap = null;
			try {
				if(dataObject.GetDataPresent(DataFormats.FileDrop)) {
					string[] filenameList = (string[])dataObject.GetData(DataFormats.FileDrop);
					string filePath = filenameList[0];
					PhotoInfo photoInfo = new PhotoInfo(filePath);
					SetViewerPhoto(photoInfo, true, false);
				}

				else if(dataObject.GetDataPresent(DataFormats.Bitmap)) {
					// Any earlier pasted image at this path is deleted first, so every paste
					// overwrites the same file.
					string photoPath = Path.Combine(PhotoSystem.ApplicationDataDirectory, "Image From Clipboard.bmp");
					if(File.Exists(photoPath)) {
						File.Delete(photoPath);
					}

					bitmap = (System.Drawing.Bitmap)dataObject.GetData(DataFormats.Bitmap);
					bitmap.Save(photoPath, System.Drawing.Imaging.ImageFormat.Bmp);
					
					// Use the temp photo path to load new image.
					PhotoInfo newPhotoInfo = new PhotoInfo(photoPath);
					SetViewerPhoto(newPhotoInfo, false, false);
				}
			}
			catch(Exception ex) {
				Log.Exception(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, Application.ProductName);
			}
			finally {
				// The pasted bitmap is disposed once it has been written to disk, whether or not
				// loading succeeded.
				if(bitmap != null) {
					bitmap.Dispose();
				}
			}
		}

		private void editMenu_PastePhoto_Click(object sender, System.EventArgs e) {
			IDataObject dataObject = Stubs.Clipboard.PictureClipboard.GetDataObject();
			ViewerPasteOrDrop(dataObject);
		}



		/// <summary>
		/// Adds the chosen folder to the list, selected and scrolled into view, saves the archive
		/// and returns the folder. Returns null when the dialog is not confirmed.
		/// </summary>
		private PhotoCollection AddPhotos() {
			SelectNewPhotoFolder dlg = new SelectNewPhotoFolder();

			if(DialogResult.OK == dlg.Show()) {
					// add selecton to list of albums
				ListViewItem lvi = new ListViewItem();
				lvi.Text = dlg.PhotoFolder.Name;
				lvi.ImageIndex = 0;
				lvi.Selected = true;
				photoFolderListBox.AddUserDataItem(lvi, dlg.PhotoFolder);
				int index = photoFolderListBox.IndexOfUserData(dlg.PhotoFolder);
				photoFolderListBox.EnsureVisible(index);
				Log.Trace("Photo archive saved.");
				PhotoArchive.Save();
				return dlg.PhotoFolder;
			}
			else {
				return null;
			}
		}

		private void viewerContextMenu_Copy_Click(object sender, System.EventArgs e) {
			CopyPhoto();
		}

		private void viewerContextMenu_SetWallpaper_Click(object sender, System.EventArgs e) {
			SetWallpaperFromViewerPhoto();
		}

		private void viewerContextMenu_PhotoProperties_Click(object sender, System.EventArgs e) {
			ShowViewerProperties();
		}

		/// <summary>
		/// With no image loaded, the user is told and nothing else happens. Otherwise properties
		/// come from viewerPhotoInfo when it is set, or from the viewer's in-memory PhotoImage when
		/// it is null.
		/// </summary>
		private void ShowViewerProperties() {
			if(!viewer.ImageLoaded) {
				MessageBox.Show(this, "Please select a photo before viewing properties.", Application.ProductName);
				return;
			}
			DisplayPhotoProperties dlg;
			if(viewerPhotoInfo != null) {
				dlg = new DisplayPhotoProperties(viewerPhotoInfo);
			}
			else {
				dlg = new DisplayPhotoProperties(viewer.PhotoImage);
			}
			dlg.ShowDialog(this);		
		}

		private void ThumbContextMenu_Folders_PhotoProperties_Click(object sender, System.EventArgs e) {
			// Thumbnail properties use contextMenuThumbPhoto, the photo recorded by the last
			// right-click.
			DisplayPhotoProperties dlg = new DisplayPhotoProperties(contextMenuThumbPhoto);
			dlg.ShowDialog(this);		
		}

		private void ThumbContextMenu_WebPage_PhotoProperties_Click(object sender, System.EventArgs e) {
			DisplayPhotoProperties dlg = new DisplayPhotoProperties(contextMenuThumbPhoto);
			dlg.ShowDialog(this);		
		}



		private void photoFoldersListContextMenu_AddFolder_Click(object sender, System.EventArgs e) {
			AddPhotos();
		}

		private void albumMenu_AddPhotos_Click(object sender, System.EventArgs e) {
			AddPhotos();
		}
	}
}
