/*
 * Runs the main window's folder, file, web-page and viewer commands, and lays out its controls for
 * the screen's DPI and size. Folder commands take the first selected list row's user data as a
 * PhotoFolder. They change the disk and PhotoArchive, mirror the change in photoFolderListBox, and
 * save the archive. InitializeToolbar records each tool button's designer Top in
 * toolPanelBaseLocation by control index, and ScaleUserInterface later multiplies those values by
 * the screen scale. Slow steps show a ProgressCommandDialog and call Application.DoEvents so it
 * paints before the blocking work starts.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Diagnostics;

using POLYIMAGE2Lib;
using PhotoFinaleCore;
using BrinoVik;


namespace PhotoFinale {
	public partial class MainForm : Form, IMessageFilter {

#region event_handlers

		/// <summary>
		/// Renames the first selected folder on disk through the RenameFolder dialog and does
		/// nothing when no row is selected. On success the old PhotoFolder is not changed in place;
		/// a new one is built from the new path, added to the archive and the list, and the archive
		/// is saved.
		/// </summary>
		private void RenameFolder () {
			if (photoFolderListBox.SelectedIndices.Count == 0)
				return;
			ListViewItem listItem = photoFolderListBox.SelectedItems [0];
			PhotoFolder folder = (PhotoFolder)photoFolderListBox.GetUserData (listItem);

			RenameFolder dlg = new RenameFolder (folder.Path);
			dlg.ShowDialog (this);
			dlg.Dispose (); // on Mono, finalizing an undisposed dialog that showed a message box can end the program

			if (dlg.DialogResult == DialogResult.OK) {
				// The folder is dropped from the archive and the list before the move; if
				// Directory.Move throws, it is added back to the archive and the list.
				PhotoArchive.RemovePhotoFolder (folder);
				photoFolderListBox.RemoveUserDataItem (listItem);

				// Directory.Move can throw an exception if a file is in the directory being
				// moved and that file is in use.
				try {
					Directory.Move (folder.Path, dlg.NewPathSelected);
				}
				catch (Exception ex) {
					Log.Exception (ex);
					PhotoArchive.AddPhotoFolder (folder);
					photoFolderListBox.AddUserDataItem (listItem, folder);
					MessageBox.Show (ex.Message, Application.ProductName);
					return;
				}

				// The new PhotoFolder reads its photos from the new path, and its row uses image 0
				// of the list's image list.
				PhotoFolder newFolder = new PhotoFolder (dlg.NewPathSelected);
				ListViewItem item = new ListViewItem ();
				PhotoArchive.AddPhotoFolder (newFolder);
				item.Text = newFolder.Name;
				item.ImageIndex = 0;
				// selected as it was, so the thumbnails show the photos at their new paths
				item.Selected = true;
				photoFolderListBox.AddUserDataItem (item, newFolder);
				// Saving happens only on success; the failure path returns earlier, so the archive
				// on disk is left as it was.
				PhotoArchive.Save ();
			}
		}

		private void photoFoldersListContextMenu_Rename_Click(object sender, System.EventArgs e) {
			RenameFolder ();
		}

		private void albumMenu_Rename_Click(object sender, System.EventArgs e) {
			RenameFolder ();
		}

		/// <summary>
		/// Background thumbnail work is stopped before the folder is offered for deletion. The row
		/// is removed only when DeletePhotoFolder returns true; on false the list stays as it is.
		/// </summary>
		private void albumMenu_Delete_Click(object sender, System.EventArgs e) {
			if (photoFolderListBox.SelectedIndices.Count == 0)
				return;
			thumbPanel.StopBackgroundOperations ();
			ListViewItem listItem = photoFolderListBox.SelectedItems [0];
			PhotoFolder folder = (PhotoFolder)photoFolderListBox.GetUserData (listItem);

			if (UserCommand.DeletePhotoFolder (folder) ) {
				photoFolderListBox.RemoveUserDataItem (listItem);
				statusBar.Text = Application.ProductName;
			}
		}


		/// <summary>
		/// The track bar value indexes thumbScale, so the bar's range must stay inside that array.
		/// The same entry is used for both width and height, so thumbnail cells are square; for
		/// example, value 2 gives thumbScale[2] by thumbScale[2].
		/// </summary>
		private void thumbZoom_trackBar_Scroll(object sender, System.EventArgs e) {
			int z = thumbZoom_trackBar.Value;
			thumbPanel.ThumbSize = new Size (thumbScale [z], thumbScale [z]);
		}

#endregion

#region ui_initialization

		/// <summary>
		/// Lays out the tool panels and tool buttons for the current DPI and screen size. It is run
		/// from InitializeToolbar and also from OnPaint, so repeated calls must give the same
		/// result. Button Tops are therefore computed from the recorded base locations, never from
		/// their current values.
		/// </summary>
		private void ScaleUserInterface () {
			Single userScale;
			float dpi;

			dpi = Utility.ScreenDpi;
			// 120 dpi is 125% of the usual 96 dpi; at or above it the shorter track bar and wider
			// tool panels are used.
			if (dpi >= 120) {
				thumbZoom_trackBar.Width = SmallTrackBar;
				PrintPanelWidth = 180;
				RedEyePanelWidth = 145;
				CropPanelWidth = 150;
			}
			else {
				thumbZoom_trackBar.Width = LargeTrackBar;
				PrintPanelWidth = 135;
				CropPanelWidth = 114;
				RedEyePanelWidth = 114;
			}
			// Label widths and icon positions inside the print, crop and red-eye panels are set
			// only when a tool mode is active.
			if (toolMode != ToolMode.None) {
				SetMaxControlWidth (printLongLabel, 6);
				SetMaxControlWidth (printSizeLabel, 6);
				SetMaxControlWidth (printSizeCatLabel, 6);
				SetMaxControlWidth (printSizeCategory, 6);
				SetMaxControlWidth (printSizeList, 6);
				SetMaxControlWidth (printSameForAll, 6);
				printIcon.Left = printLabel.Right + 3;
				SetMaxControlWidth (cropSizeList, 6);
				SetMaxControlWidth (cropDescriptionLabel, 6);
				SetMaxControlWidth (cropSizeListLabel, 6);
				cropTitleLabel.Left = 5;
				cropIcon.Left = cropTitleLabel.Right + 1;

				SetMaxControlWidth (redeyeInstructions, 6);
				SetMaxControlWidth (blendingBrushLabel, 6);
				SetMaxControlWidth (undoBrushLabel, 6);
				redeyePanelIcon.Top = redeyeTitle2.Top;
				redeyePanelIcon.Left = redeyeTitle2.Right+3;
			}

			// Small screens get SmallScreenScale and, in tool mode, fixed Tops that pack the
			// print, red-eye and crop controls closer together; large screens only change the
			// scale.
			if (Utility.ScreenSize == ScreenSize.Small) {
				userScale = SmallScreenScale;
				if (toolMode != ToolMode.None) {
					printLabel.Top = 15;
					printIcon.Top = 4;
					printLongLabel.Top = 47;
					printPanelPrintButton.Top = 98;
					printPanelCancel.Top = 125;
					printSizeCatLabel.Top = 159;
					printSizeCategory.Top = 172;
					printSizeLabel.Top = 199;
					printSizeList.Top = 213;
					printPortrait.Top = printSizeList.Top + printSizeCategory.Top + 3;
					printLandscape.Top = printSizeList.Top + printSizeCategory.Top + 3 + 16;
					printSameForAll.Top = printSizeList.Top + printSizeCategory.Top + 3 + 16 + 21;
					printSizeList.Height = 172;
					printPanel.Height = 362;

					// Each red-eye control's Top comes from the Bottom of the control set just
					// before it. The order of these lines matters, because moving one earlier
					// would read a Bottom that has not moved yet.
					redeyeDarkeningLabel.Top = redEyeDone.Bottom + 45;
					redeyeDarkeningValue.Top = redEyeDone.Bottom + 45;
					redeyeDarkeningSlider.Top = redeyeDarkeningValue.Bottom + 3;
					redeyeStrengthLabel.Top = redeyeDarkeningSlider.Bottom + 5;
					redeyeStrengthValue.Top = redeyeDarkeningSlider.Bottom + 5;
					redeyeStrengthSlider.Top = redeyeStrengthValue.Bottom + 3;
					blendingBrushLabel.Top = redeyeStrengthSlider.Bottom + 5;
					undoBrushLabel.Top = blendingBrushLabel.Bottom + 5;

					// The crop list label sits PhotoTitleMargin below the Cancel button, and the
					// list starts right at the label's bottom.
					cropSizeListLabel.Top = cropCancel.Bottom + PhotoTitleMargin;
					cropSizeList.Top = cropSizeListLabel.Bottom;
				}
            }
			else if (Utility.ScreenSize == ScreenSize.Large) {
				userScale = LargeScreenScale;
            }
            else {
				// the desktop is written and optimized for this screen size,
				// it is our default behavior
				userScale = 1.0f;
			}
			
			// Centres the zoom-in button over the track bar, shifted 3 pixels right and
			// overlapping the bar's top by 8 pixels; zoom-out shares its Left. For example, with a
			// bar Left of 10, a bar Width of 100 and a button Width of 20, Left = 10 + 50 - 10 + 3
			// = 53.
			thumbZoomIn.Left = thumbZoom_trackBar.Left + thumbZoom_trackBar.Width/2 -
				thumbZoomIn.Width/2 + 3;
			thumbZoomIn.Top = thumbZoom_trackBar.Top - thumbZoomIn.Height + 8;
			thumbZoomOut.Left = thumbZoomIn.Left;

			// range, of and total are each centred on detailDisplayed's midpoint, so labels of
			// different widths line up in a column.
			range.Left = detailDisplayed.Left + detailDisplayed.Width/2 - range.Width/2;
			of.Left = detailDisplayed.Left + detailDisplayed.Width/2 - of.Width/2;
			total.Left = detailDisplayed.Left + detailDisplayed.Width/2 - total.Width/2;
			detailDisplayedLabel.Left = detailDisplayed.Left;

			editWebPage.Left = createWebPage.Right + 5;

			// A button is hidden when its bottom reaches the detailDisplayed area, which happens
			// when the panel is too short to show every button.
			if (slideShowButton.Bottom >= detailDisplayed.Top)
				slideShowButton.Visible = false;
            else
				slideShowButton.Visible = true;
			if (printButton.Bottom >= detailDisplayed.Top)
				printButton.Visible = false;
            else
				printButton.Visible = true;
			// Buy Prints is also hidden when there is no co-brand, that is when CoBrand.Id is 0.
			if (buyPrintsButton.Bottom >= detailDisplayed.Top || CoBrand.Id == 0)
				buyPrintsButton.Visible = false;
			else
				buyPrintsButton.Visible = true;


			// since the buttons are fixed width, Scale doesn't really work, it seems.
			int buttonWidth;
			buttonWidth = (int)((float)cropButton.Width * cropButton.ZScale);
			buttonWidth = cropButton.Width;
			// the order of the controls here doesn't seem to be in the designer
			// order, but similar to an undo list (last action first).
			for (int i=0; i < mainToolPanel.Controls.Count; ++i) {
				// toolPanelBaseLocation is indexed by the same control index i used in
				// InitializeToolbar. The panel's control order must therefore stay the same
				// between the two calls.
				PictureButton button = mainToolPanel.Controls [i] as PictureButton;
				if (button != null) {
					button.ZScale = userScale;
					if (button.Name != "thumbZoomOut" && button.Name != "thumbZoomIn") {
						// Because Top is scaled from the recorded base, the scale does not build
						// up across calls; a base Y of 40 at scale 1.25 gives 50 every time. Left
						// centres a button of buttonWidth in the panel width minus viewer.Left.
						// The two zoom buttons are skipped because they were placed over the track
						// bar above.
						button.Top = (int)(toolPanelBaseLocation [i].Y * button.ZScale);
						button.Left = (mainToolPanel.Width - buttonWidth - viewer.Left)/2;
					}
                }
            }
			// These buttons get the same scale here, whether or not the loop above reached them.
			addPhotosButton.ZScale = userScale;
			createWebPage.ZScale = userScale;
			editWebPage.ZScale = userScale;
			zoom1to1.ZScale = userScale;
			zoomFit.ZScale = userScale;
			zoomIn.ZScale = userScale;
			zoomOut.ZScale = userScale;

			// Aligns rotateLeft's right edge with cropButton's right edge, so this must come after
			// the loop that may move cropButton.
			rotateLeft.Left = cropButton.Right - rotateLeft.Width;
		}

		/// <summary>
		/// Stretches a control across toolPanelContainer with margin pixels on each side and Left
		/// at margin - 1. With margin 6 and a container 180 wide, Left is 5 and Width is 168.
		/// </summary>
		private void SetMaxControlWidth (Control control, int margin) {
			control.Left = margin - 1;
			control.Width = toolPanelContainer.Width - 2 * margin;
        }

		/// <summary>
		/// Does nothing when there is no brand (Id 0). If the brand was never initialized, it shows
		/// ConnectionPrompt over and over while there is no internet connection and the user
		/// answers OK; any other answer ends the loop, and the update is still tried. The brand is
		/// refreshed when it is uninitialized or when the last check is older than the configured
		/// number of days.
		/// </summary>
		private void InitializeCoBranding () {

			if (CoBrand.Id == 0)
				return;

			bool cobrInitialized = CoBrand.Initialized;

			if (cobrInitialized == false) {

				DialogResult result = DialogResult.OK;
				while (result == DialogResult.OK && Utility.InternetConnected == false) {

					ConnectionPrompt prompt = new ConnectionPrompt ();
					result = prompt.ShowDialog (this);
				}
			}

			int daysToWait;
			DateTime lastChecked;
			DateTime checkExpirationDate;

			// The stored value must be a boxed decimal: it is unboxed to decimal and then
			// truncated to int, and a value of any other type would make the cast throw.
			daysToWait = (int)(decimal) Config.GetValue ("Days Between CoBrand Update Check");
			lastChecked = (DateTime)Config.GetValue ("Last CoBrand Update Check");
			// For example, with 7 days, a last check more than seven days before now starts an
			// update.
			checkExpirationDate = DateTime.Now.AddDays (- daysToWait);

			if (cobrInitialized == false || lastChecked < checkExpirationDate) {
				// The check time is stored before Initialize runs, so a failed or slow update
				// still waits the full interval before the next try.
				Config.SetValue ("Last CoBrand Update Check", DateTime.Now);

				ProgressCommandDialog dialog;
				dialog = new ProgressCommandDialog ("Checking for updates", false);
				dialog.Show ();
				Application.DoEvents ();

				CoBrand.Initialize ();

				dialog.Close ();
			}
			// Initialize may clear the brand id, so this is checked again after the update. This
			// runs before InitializeComponent, when there are no controls to change yet; the Buy
			// Prints button is then hidden by ScaleUserInterface while the id is 0.
			if (CoBrand.Id == 0 && fileMenu != null)
				DisableCoBrandingUI ();
		}

		/// <summary>
		/// Hides Buy Prints and removes its File menu item together with the separator next to it.
		/// </summary>
		private void DisableCoBrandingUI () {
			buyPrintsButton.Visible = false;
			fileMenu.MenuItems.Remove (fileMenu_BuyPrints);
			fileMenu.MenuItems.Remove (fileMenu_Separator18);
		}

		private void InitializeToolbar () {

			int i;
			PictureButton b;

			// record the original top of each photo button
			for (i = 0; i < mainToolPanel.Controls.Count; ++i) {

				b = mainToolPanel.Controls [i] as PictureButton;
				if (b != null) {
					// Only Y is recorded, at the control's own index; slots that hold other kinds
					// of controls keep their default value.
					toolPanelBaseLocation [i].Y = b.Top;
				}
			}
			// Mono paints no form whose children cover it, so OnPaint's scaling (which builds the
			// button faces) is run once here.
			ScaleUserInterface ();

			SlideShowCommand slideShow = new SlideShowCommand ();
			// An asterisk marks Slide Show and Print when their command is not available. The
			// IndexOf check stops repeated calls from adding a second asterisk.
			if (slideShow.IsAvailable(false) == false && slideShowButton.Text.IndexOf("*") == -1)
				slideShowButton.Text += "*";

			PrintCommand print = new PrintCommand ();
			if (print.IsAvailable(false) == false && printButton.Text.IndexOf("*") == -1)
				printButton.Text += "*";

		}

		/// <summary>
		/// Builds a new web page from the selected folder, or, when no folders exist, from a folder
		/// the user adds through AddPhotos. It returns early if the command is unavailable, if
		/// folders exist but none is selected, if the user declines, or if no photo collection
		/// results. Any exception is logged and reported with one general message.
		/// </summary>
		public void CreateWebPageFromAlbum () {
			// Create web page from selected photo album

			try {
				CreateWebPageCommand command = new CreateWebPageCommand ();
				if (command.IsAvailable () == false)
					return;

				PhotoCollection photos = null;

				// if there are any folders, make sure one is selected
				if (photoFolderListBox.Items.Count > 0 && photoFolderListBox.SelectedItems.Count == 0) {
					MessageBox.Show ("Please select a photo folder.  The photo folder must have at least one picture.",
						Application.ProductName);
					return;
				}

				thumbPanel.StopBackgroundOperations ();
				statusBar.Text = Application.ProductName;

				// make sure there is at least one photo folder
				if (photoFolderListBox.Items.Count == 0) {

					string s = "No photo folders exist yet.  Would you like to create";
					s += " a folder now and add it's photos to a new web page?";

					DialogResult rc = MessageBox.Show (s, "Create Web Page from Photo Folder",
						MessageBoxButtons.YesNo);

					if (rc == DialogResult.No)
						return;
					// AddPhotos may give null; the check below ends the command in that case.
					if (rc == DialogResult.Yes)
						photos = AddPhotos ();

				} else {
					ListViewItem item = photoFolderListBox.SelectedItems [0];
					photos = (PhotoCollection)photoFolderListBox.GetUserData (item);
				}

				if (photos == null)
					return;

				string msg = "To add all photos from the folder \""+photos.Name+"\", ";
				msg += "select OK";
				if (UserWantsToCreateWebPage (msg) == false) 
					return;

				PhotoAlbumWebPage newPage = AddWebPage (photos.Name + " Web Page");

				for (int i = 0; i < photos.Count; ++i) {
					// Each photo gets a new PhotoInfo built from the same FileInfo, so the page
					// holds its own objects instead of sharing the folder's.
					PhotoInfo photo = new PhotoInfo (((PhotoInfo)photos [i]).FileInfo);
					newPage.Add (photo);
				}

				UserCommand.EditWebPageProperties (this, newPage);
			}
			catch (Exception ex) {
				Log.Exception (ex);
				MessageBox.Show ("The web page could not be created.", Application.ProductName);
			}
		}

		private void albumMenu_CreateWebPageFromAlbum_Click(object sender, System.EventArgs e) {
			CreateWebPageFromAlbum ();
		}
#endregion

		/// <summary>
		/// Checks for a default printer first: if PrinterSettings is not valid, no printer is
		/// available. The printer's name is read before the document is disposed, and is then
		/// passed to the shell's printer setup command.
		/// </summary>
		private void fileMenu_PrintSetup_Click(object sender, System.EventArgs e) {

			PrintDocument doc = new PrintDocument ();
			if (doc.PrinterSettings.IsValid == false) {
				MessageBox.Show ("Cannot find a printer connected to this computer.", "Printer Error");
				doc.Dispose ();
				return;
			}
			string printerName = doc.PrinterSettings.PrinterName;
			doc.Dispose ();

			thumbPanel.StopBackgroundOperations ();
			statusBar.Text = Application.ProductName;

			// invoke the printer's setup dialog
			Win32.SHInvokePrinterCommand (this.Handle, (uint)0x06, printerName, IntPtr.Zero, true);
		}
		
		private void fileMenu_Open_Click(object sender, System.EventArgs e) {

			UserOpenFile ("");
		}

		/// <summary>
		/// Opens a photo in the viewer. An empty path shows the Open dialog; any other path skips
		/// the dialog and counts as accepted, so callers can open a known file directly. TIF, PNG,
		/// PSD and JP2 files, and the listed raw formats, need their command to be available or
		/// false is returned. It returns true once the photo has been handed to the viewer.
		/// </summary>
		public bool UserOpenFile (string path) {
			DialogResult rc = DialogResult.OK;
			OpenFileDialog dlg = new OpenFileDialog ();
			dlg.Title = "Open";
			dlg.ValidateNames = true;
			dlg.AddExtension = true;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Filter = Utility.FileTypeFilterRead;
			if (path == "") {
				rc = dlg.ShowDialog (this);
				path = dlg.FileName;
			}
			if (rc == DialogResult.OK) {

				// delegate to proper command - .TIF, .BMP, etc.
				string extension = System.IO.Path.GetExtension (path).ToLower ();
				if (extension == ".tif" || extension == ".png" || extension == ".psd" || extension == ".jp2") {
					FileBMP_TIFF_PNGCommand command = new FileBMP_TIFF_PNGCommand ();
					if (command.IsAvailable () == false)
						return false;
				}
				if (extension == ".crw" || extension == ".raf" || extension == ".mrw" || extension == ".orf" || extension == ".nef") {
					FileRawCommand command = new FileRawCommand ();
					if (command.IsAvailable () == false)
						return false;
				}
				
				ProgressCommandDialog dialog = new ProgressCommandDialog ("Loading Photo", false);
				dialog.Show ();
				Application.DoEvents ();

				PhotoInfo file = new PhotoInfo (path);
				SetViewerPhoto (file, true, false);

				dialog.Visible = false; 
				dialog.Close ();
				dialog.Dispose ();

				return true;
			}

			return false;
		}
		private void fileMenu_Save_Click(object sender, System.EventArgs e) {

			// Writes the viewed photo back to its own path in the format implied by its extension;
			// an unrecognized extension makes Save do nothing.
			FormatType ft = Utility.GetFileExtensionFormat (viewerPhotoInfo.FileInfo.FullName);
			if (ft == FormatType.UnknownType)
				return;

			// commandProgressDialog is a field; the finally block closes it whether saving
			// succeeds or throws.
			commandProgressDialog = new ProgressCommandDialog ("Saving Photo", false);
			commandProgressDialog.Show ();
			Application.DoEvents ();
				
			try {
				Utility.SavePhotoImage (viewer.PhotoImage, viewerPhotoInfo.FileInfo.FullName,
					viewerPhotoInfo.FileInfo.FullName, ft, 95);
			}
			catch (Exception ex) {
				Log.Exception (ex);
				MessageBox.Show (ex.Message, Application.ProductName);
				return;
            }
			finally {
				commandProgressDialog.Close ();
            }
			// The cache is marked dirty and the dirty state cleared only when saving succeeds.
			ImageCache.MarkAsDirty (viewerPhotoInfo);
			thumbPanel.InvalidateDisplay ();

			CommandStack.ClearDirtyState ();
		}

		/// <summary>
		/// The SaveAs dialog does its own writing. On OK the folder list is rebuilt only if the
		/// dialog added a folder, and then the dirty state is cleared; any other result leaves both
		/// alone.
		/// </summary>
		private void fileMenu_SaveAs_Click(object sender, System.EventArgs e) {
			SaveAs saveAs = new SaveAs (viewerPhotoInfo, viewer.PhotoImage);

			DialogResult rc = saveAs.ShowDialog (this);
			if (rc == DialogResult.Cancel)
				return;

			if (rc == DialogResult.OK && saveAs.PhotoFolderAdded)
				PopulatePhotoFolderListKeepingViewer ();

			if (rc == DialogResult.OK)
				CommandStack.ClearDirtyState ();
		}

#region viewer_text_code

		private void viewerText_Enter(object sender, System.EventArgs e) {
			viewer.Focus ();
		}

		private void viewerText_Leave(object sender, System.EventArgs e) {
			// make sure the control doesn't have the focus
			viewer.Focus ();
		}

		/// <summary>
		/// With no photo in the viewer, the box is cleared and focus moves away. Enter tries the
		/// rename without asking for confirmation; if it fails, the current name is shown again.
		/// Escape shows the current name again without renaming. In each case the background is
		/// reset to white and focus goes to folderPanel.
		/// </summary>
		private void viewerText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (viewerPhotoInfo == null) {
				viewerText.Text = "";
				viewerText.BackColor = Color.White;
				folderPanel.Select ();
				return;
			}
			if (e.KeyChar == '\r') {
				bool success = RenameViewerPhoto (viewerText.Text, false);
				if (success)
					thumbPanel.SetSingleSelectedPhoto (viewerPhotoInfo);
				else {
					viewerText.Text = viewerPhotoInfo.Name;
					viewerText.BackColor = Color.White;
				}
				folderPanel.Select ();
			} else if (e.KeyChar == (int)System.Windows.Forms.Keys.Escape) {
				viewerText.Text = viewerPhotoInfo.Name;
				viewerText.BackColor = Color.White;
				folderPanel.Select ();
			}
		}

#endregion

		/// <summary>
		/// Returns true only when RenameFile succeeds. A missing viewer photo, an unchanged or
		/// empty name, or a declined confirmation all return false without touching the file. On
		/// any failure the text box shows the current name again. DuplicatePhotoException gets its
		/// own message naming the collection; every other exception gets a general one.
		/// </summary>
		bool RenameViewerPhoto (string newName, bool confirmChange) {
			bool success = false;
			if (viewerPhotoInfo == null)
				return false;
			
			if (newName == viewerPhotoInfo.Name)
				return success;

			if (newName == "")
				return success;

			if (confirmChange) {
				DialogResult rc = MessageBox.Show ("Rename the photo \"" + viewerPhotoInfo.Name +
					"\" to \"" + newName + "\" ?", Application.ProductName, MessageBoxButtons.YesNo);
				if (rc == DialogResult.No) {
					viewerText.Text = viewerPhotoInfo.Name; // restore to old
					return success;
				}
			}

			// attempt to actually rename the file
			try {
				RenameFile (viewerPhotoInfo, newName);
				success = true;
			}
			catch (DuplicatePhotoException) {
				MessageBox.Show ("The Photo \""+newName+"\" already exists in \""+
					thumbPanel.PhotoCollection.Name+"\".", "Cannot Rename Photo");
				viewerText.Text = viewerPhotoInfo.Name; // restore to old
			}
			catch {
				MessageBox.Show ("An error occurred while trying to rename the photo \"" + newName + "\".",
					"Cannot Rename Photo");
				viewerText.Text = viewerPhotoInfo.Name; // restore to old
			}

			return success;
		}

		private void webPagesListContextMenu_ViewInBrowser_Click(object sender, System.EventArgs e) {
			UserCommand.PreviewWebPage (this, webPageJustClickedOn);
		}

		/// <summary>
		/// Starts the splash executable from the program's own folder as a separate process;
		/// Process.Start returns without waiting for it.
		/// </summary>
		private void ShowSplashScreen   () {
			string jtSplashPath = Path.GetDirectoryName (Application.ExecutablePath);
			jtSplashPath += @"\JTSplash.exe";

			ProcessStartInfo startupInfo = new ProcessStartInfo ();
			startupInfo.FileName = jtSplashPath;

			Process.Start (startupInfo);
		}

		private void WebSite_RootWebPageChanged (PhotoAlbumWebPage newRootPage) {
		}

		private void viewerThumbImage_Click(object sender, MouseEventArgs e) {

			// A double click adds the working photo to the print preview. A single click starts a
			// file-drop drag of its full path that allows copy or move; DoDragDrop returns only
			// when the drag ends.
			if (workingPhotoInfo != null) {
				if (e.Clicks > 1) {
					printPreview.DoubleClickAdd (workingPhotoInfo, null);
				}
				else {
					string[] paths = new string[1];
					paths [0] = workingPhotoInfo.FileInfo.FullName;
					DataFormats.Format format = DataFormats.GetFormat (DataFormats.FileDrop);
					DataObject obj = new DataObject (format.Name, paths);
					DoDragDrop (obj, DragDropEffects.Copy | DragDropEffects.Move);
				}
			}
		}

		private void webPageListBox_DoubleClick(object sender, System.EventArgs e) {
			UserCommand.EditWebPageProperties (this, webPageJustClickedOn);
		}

		private void photoFoldersListContextMenu_Create_Click(object sender, System.EventArgs e) {
		}

		private void photoFoldersListContextMenu_Delete_Click(object sender, System.EventArgs e) {
			thumbPanel.StopBackgroundOperations ();
			// Acts on photoFolderJustClickedOn rather than on the selection, and finds the list
			// row by its user data object.
			PhotoFolder pf = photoFolderJustClickedOn;

			if (UserCommand.DeletePhotoFolder (pf) ) {
				photoFolderListBox.RemoveUserDataItem ((object)pf);
				statusBar.Text = Application.ProductName;
			}
		}

		private void editWebPage_Click(object sender, System.EventArgs e) {
		
			// Returns when no row is selected or the row carries no page.
			if (webPageListBox.SelectedIndices.Count == 0)
				return;
			ListViewItem item = webPageListBox.SelectedItems [0];
			PhotoAlbumWebPage page = (PhotoAlbumWebPage)webPageListBox.GetUserData (item);

			if (page == null)
				return;

			UserCommand.EditWebPageProperties (this, page);
		}

		private void ThumbContextMenu_Folders_DeletePhotos_Selected_Click(object sender, System.EventArgs e) {
			DeleteSelectedPhotos ();
		}

		private void ThumbContextMenu_Folders_RenameMultiple_Selected_Click(object sender, System.EventArgs e) {
			RenameMultipleCommand command = new RenameMultipleCommand ();
			if (command.IsAvailable () == false)
				return;

			// Thumbnail redrawing is turned off while the dialog runs and turned back on after it
			// closes.
			thumbPanel.RedrawEnabled = false;
			RenameMultipleFiles dlg = new RenameMultipleFiles (thumbPanel.PhotoCollection, thumbPanel.SelectedPhotos, thumbPanel.PhotoCollection.Name);
			dlg.ShowDialog (this);
			dlg.Dispose (); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
			thumbPanel.RedrawEnabled = true;
		}

		private void albumMenu_Refresh_Click(object sender, System.EventArgs e) {
			RefreshCurrentPhotoFolder ();
			statusBar.Text = "Refreshed photo folder";
		}

		/// <summary>
		/// Refreshes only the first selected folder and does nothing when no folder is selected.
		/// </summary>
		private void RefreshCurrentPhotoFolder () {
			if (photoFolderListBox.SelectedItems.Count <= 0)
				return;

			ListViewItem item = photoFolderListBox.SelectedItems [0];
			PhotoFolder folder = (PhotoFolder)photoFolderListBox.GetUserData (item);
			RefreshPhotoFolder (folder);
		}

		/// <summary>
		/// After the folder is rebuilt from disk, the thumbnails are invalidated and the archive is
		/// saved, so the refreshed contents are kept.
		/// </summary>
		private void RefreshPhotoFolder (PhotoFolder photoFolder) {
			// clear the photo folder prior to adding all files found in the path again
			photoFolder.RemoveAll ();
			photoFolder.Add (photoFolder.Path);

			thumbPanel.InvalidateDisplay ();
			PhotoArchive.Save ();
		}
	}
}
