/*
 * Runs the main window's side tool panels for crop, red-eye and print, along with undo and redo,
 * setting the wallpaper, the license prompt and a message filter. EnterToolMode always calls
 * ExitToolMode first, so only one panel is open at a time. The toolMode field records which mode
 * is active, so ExitToolMode knows what to release: the print preview and temp file, the brush
 * tool, or the selection tool. Image edits return new images that replace the viewer's image
 * through viewer.LoadImage. PreFilterMessage reroutes wheel, navigation and F1 messages before the
 * controls under them see them.
 */
namespace PhotoFinale {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.IO;
	using System.Resources;
	using System.Windows.Forms;
	using System.Web;

	using LowLib;
	using PhotoFinaleCore;
	using License = PhotoFinaleCore.License;
	using BrinoVik;

	public partial class MainForm: System.Windows.Forms.Form, IMessageFilter {

		//******************************************************************
		void albumMenu_RenameMultiple_Click(object sender, EventArgs e) {

			// Check for availabliltiy
			if (photoFolderListBox.SelectedItems.Count <= 0) return;

			// The command is used only as an availability gate; when IsAvailable returns false the
			// dialog never opens.
			RenameMultipleCommand cmd = new RenameMultipleCommand();
			if (!cmd.IsAvailable())	return;

			ListViewItem item		= photoFolderListBox.SelectedItems[0];
			PhotoFolder folder		= (PhotoFolder)photoFolderListBox.GetUserData(item);

			// Thumbnail redraw stays off while the dialog renames files, and is turned back on
			// only after the dialog closes and is disposed.
			thumbPanel.RedrawEnabled = false;
			RenameMultipleFiles rename = new RenameMultipleFiles(folder, null, folder.Name);
			rename.ShowDialog(this);
			rename.Dispose(); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
			thumbPanel.RedrawEnabled = true;
		}
		/// <summary>
		/// Uses photoFolderJustClickedOn, the folder under the last context click, rather than the
		/// list selection that the album menu version reads.
		/// </summary>
		void photoFoldersListContextMenu_FolderProperties_Click(object sender, System.EventArgs e) {
			if (this.photoFolderJustClickedOn == null) return;
			FolderProperties fp = new FolderProperties(this.photoFolderJustClickedOn);
			fp.ShowDialog(this);
		}
		void photoFoldersListContextMenu_RenameMultiple_Click(object sender, System.EventArgs e) {
			if (this.photoFolderJustClickedOn == null) return;
			RenameMultipleCommand rmf = new RenameMultipleCommand();
			if (!rmf.IsAvailable()) return;
			thumbPanel.RedrawEnabled = false;
			RenameMultipleFiles f = new RenameMultipleFiles(this.photoFolderJustClickedOn, null, this.photoFolderJustClickedOn.Name);
			f.ShowDialog(this);
			f.Dispose(); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
			thumbPanel.RedrawEnabled = true;
		}
		void photoFolderListBox_Enter(object sender, System.EventArgs e) {
		}
		void ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected_Click(object sender, System.EventArgs e) {
			RemoveSelectedPhotosFromWebPage();
		}

		void cropApply_Click(object sender, System.EventArgs e) {
			Rectangle rc = selectionTool.SelectionArea;
			// A selection with zero or negative width or height is refused, and tool mode stays
			// active so the user can redraw it.
			if (rc.Width <= 0 || rc.Height <= 0) {
				MessageBox.Show("   The crop area width and height cannot be zero.   ", Application.ProductName, MessageBoxButtons.OK);
				return;
			}

			PhotoFinaleCore.CropCommand command = new PhotoFinaleCore.CropCommand();
			// Do returns the cropped image, which replaces the viewer's image; ExitToolMode then
			// detaches and drops the selection tool.
			viewer.LoadImage (command.Do(viewer.PhotoImage, rc));
			ExitToolMode();
		}
		void cropCancel_Click(object sender, System.EventArgs e) {
			ExitToolMode();
		}
		void cropSizeList_SelectedIndexChanged(object sender, EventArgs e) {
			SetCropConstraint();
		}
		void printSizeCategory_SelectedIndexChanged(object sender, EventArgs e) {

			int printSizeCategoryIndex = printSizeCategory.SelectedIndex;
			// A SelectedIndex of -1 occurs while the combo has no selection.
			if (printSizeCategoryIndex == -1) return;		// Nothing to compare currently

			printSizeList.ClearAll();
			printSizeList.Columns.Clear();
			ColumnHeader col = new ColumnHeader();
			// The single column is sized just inside the client area, so the layout names use the
			// full width.
			col.Width = printSizeList.ClientRectangle.Width - 5;
			printSizeList.Columns.Add(col);


			// Each category item carries an ArrayList of PageLayout objects as user data, and each
			// becomes one list item keyed by its Name.
			ArrayList arr = (ArrayList)printSizeCategory.GetUserData(printSizeCategoryIndex);
			for (int i=0; i<arr.Count; i++) {
				PageLayout layout = (PageLayout)arr[i];
				printSizeList.AddUserDataItem(layout.Name, layout);
			}
			// The first layout is selected whenever the rebuilt list is not empty.
			if (printSizeList.Items.Count > 0) printSizeList.Items[0].Selected = true;
		}
		void SetCropConstraint() {

			// Does nothing outside crop mode, because ExitToolMode sets selectionTool to null.
			if (cropSizeList.SelectedItems.Count == 0) return;
			if (selectionTool == null) return;
			ListViewItem item = cropSizeList.SelectedItems[0];
			object anyuserdata = cropSizeList.GetUserData(item.Text);
			if (anyuserdata == null) return;
			SizeF constraint = (SizeF)anyuserdata;

			// A width of -1 marks the custom entry: the CropSize dialog opens with the current
			// constraint, and Cancel leaves both the constraint and the tool's visibility as they
			// were.
			if (constraint.Width == -1) {
				DialogResult result;
				CropSize dlg = new CropSize(selectionTool.Constraint);
				result = dlg.ShowDialog(this);
				if (result == DialogResult.OK) {
					constraint = dlg.Result;
				} else {
					return;
				}

			}
			selectionTool.Constraint = constraint;
			selectionTool.Visible = true;
		}
		/// <summary>
		/// Calling ExitToolMode first releases whatever the previous mode held, so switching
		/// straight from red-eye to crop leaves no brush tool attached.
		/// </summary>
		void EnterToolMode(ToolMode mode) {
			ExitToolMode();
			mainToolPanel.Visible = false;
			toolMode = mode;
			viewer.Focus();

			switch (mode) {
				case ToolMode.Print:
					toolPanelContainer.Width = PrintPanelWidth;
					// The print-mode temp path is remembered here so that ExitToolMode can delete
					// that file when print mode ends.
					ViewerTempPath = PhotoSystem.TempDataDirectory + "Working Photo.bmp";
					printPanel.Visible = true;
					break;
				case ToolMode.RedEye:
					toolPanelContainer.Width = RedEyePanelWidth;
					redeyePanel.Visible = true;
					break;
				case ToolMode.Crop:
					toolPanelContainer.Width = CropPanelWidth;
					cropPanel.Visible = true;
					break;
			}

			ScaleUserInterface();
			// Processes pending window messages, including the layout and repaint after the width
			// change, before the caller continues.
			Application.DoEvents();
		}
		void ExitToolMode() {
			// The layout reset runs for every mode, including None, so calling this when no tool
			// is active simply restores the main panel.
			toolPanelContainer.Width = ToolPanelWidth;
			mainToolPanel.Visible	= true;
			viewerPanel.Visible		= true;
			printPanel.Visible		= false;
			redeyePanel.Visible		= false;
			cropPanel.Visible		= false;

			// toolMode must still hold the old mode here; it is cleared only after that mode's
			// cleanup has run.
			switch (toolMode) {
				case ToolMode.Print:
					printPreview.UnInitialize();
					if (viewerPhotoInfo != null) this.Text = Utility.ToNiceCasing(viewerPhotoInfo.FileInfo.Name) + "  -  Photo Finale";
					webPagesLabel.Visible	= true;
					createWebPage.Visible	= true;
					editWebPage.Visible		= true;
					webPageListBox.Visible	= true;
					viewerThumbPanel.Visible = false;
					viewerThumbImage.Visible = false;
					viewerThumbLabel.Visible = false;
					viewerThumbName.Visible  = false;

					// The image is detached from the picture box before it is disposed. Any
					// failure in the cleanup or the file deletion is swallowed, so exiting always
					// finishes.
					try {
						Image imgThumb = viewerThumbImage.Image;
						viewerThumbImage.Image = null;
						if (imgThumb != null) imgThumb.Dispose();
						if (File.Exists(ViewerTempPath)) File.Delete(ViewerTempPath);
					} catch{}

					workingPhotoInfo = null;
					break;

				case ToolMode.RedEye:
					// The brush is detached from the viewer before it is disposed, and the field
					// is set to null so no later code reaches the disposed tool.
					viewer.StopUsingTool(brushTool);
					brushTool.Dispose();
					brushTool = null;
					break;

				case ToolMode.Crop:
					selectionTool.Visible = false;
					selectionTool.Enabled = false;
					viewer.StopUsingTool(selectionTool);
					selectionTool = null;
					break;
			}
			toolMode = ToolMode.None;
			UpdateStatusBar();
		}
		void cropSizeList_DoubleClick(object sender, EventArgs e) {

			DialogResult result;
			// Unlike SetCropConstraint, this opens the custom size dialog for whichever entry is
			// double-clicked, not only the -1 entry.
			CropSize dlg = new CropSize(selectionTool.Constraint);
			result = dlg.ShowDialog(this);
			if (result == DialogResult.OK) {
				selectionTool.Constraint = dlg.Result;
			} else {
				return;
			}

			selectionTool.Visible = true;
		}
		void printPanelCancel_Click(object sender, EventArgs e) {
			ExitToolMode();
		}
		/// <summary>
		/// Runs in two phases. The first validates the printer and the job, disposing printDoc on
		/// each early return. The second shows the print dialog and starts the job. An exception in
		/// either phase is logged and reported as a general printer error.
		/// </summary>
		void printPanelPrintButton_Click(object sender, System.EventArgs e) {
			DialogResult result;
			PrintDocument printDoc = null;
			try {
				PrintCommand pcmd = new PrintCommand();
				if (!pcmd.IsAvailable()) return;

				printDoc = new PrintDocument();
				// Settings are adjusted before IsValid is checked, so the check sees the adjusted
				// printer.
				PrintJob.FixPrinterSettings(printDoc.PrinterSettings);
				if (!printDoc.PrinterSettings.IsValid) {
					MessageBox.Show("Cannot find a printer connected to this computer.", "Printer Error");
					printDoc.Dispose();
					return;
				}
				if (!printDoc.PrinterSettings.SupportsColor) {
					result = MessageBox.Show("The printer " + printDoc.PrinterSettings.PrinterName + " does not support color.  Continue anyway?",
						"Print Warning", MessageBoxButtons.OKCancel);
					if (result == DialogResult.Cancel) {
						printDoc.Dispose();
						return;
					}
				}
				if (printPreview.PrintJob.PhotoCount == 0) {
					MessageBox.Show("No photos have been added for printing.", "Print Page is Empty");
					printDoc.Dispose();
					return;
				}
				// The borderless notice appears only when the "Notify Borderless Photos" setting
				// is false, and Cancel there stops the print.
				if (printPreview.PrintJob.HasBorderlessPages && !(bool)Config.GetValue("Notify Borderless Photos")) {
					BorderlessNotify bdlg = new BorderlessNotify();
					result = bdlg.ShowDialog(this);
					if (result == DialogResult.Cancel) {
						printDoc.Dispose();
						return;
					}
				}
				if (Environment.OSVersion.Platform != PlatformID.Win32NT) {
					// StandardPrintController prints without the status dialog that the default
					// controller shows.
					printDoc.PrintController = new StandardPrintController();
				}
			} catch (Exception e1) {
				Log.Exception(e1);
				MessageBox.Show(this, "A printer error has occurred.  Make sure your printer is on-line and properly configured.", Application.ProductName);
				return;
			}


			try {
				PrintDialog dlg = new PrintDialog();
				printDoc.DocumentName = "Photo Sheet 1";
				dlg.Document = printDoc;
				dlg.ShowNetwork = false;
				result = dlg.ShowDialog(this);
				if (result != DialogResult.OK) {
					printDoc.Dispose();
					return;
				}
				// The printer chosen in the dialog is copied back before the job is handed to the
				// preview's PrintJob.
				printDoc.PrinterSettings = dlg.PrinterSettings;
				printPreview.PrintJob.StartPrinting (printDoc);
			} catch (Exception e1) {
				Log.Exception(e1);
				MessageBox.Show(this,"A printer error has occurred.  Make sure your printer is on-line and properly configured.", Application.ProductName);
			}
		}
		void printSizeList_SelectedIndexChanged(object sender, EventArgs e) {
			SetPrintTemplate();
		}
		void SetPrintTemplate() {

			if (printSizeList.SelectedItems.Count == 0) return;
			ListViewItem item = printSizeList.SelectedItems[0];
			PageLayout pageLayout = (PageLayout)printSizeList.GetUserData(item.Text);
			if (pageLayout == null) return;

			// Only layouts with FixedOrientation Either follow the portrait and landscape buttons,
			// and the choice is written into the shared PageLayout object itself. Fixed layouts
			// disable both buttons and keep their own orientation.
			if (pageLayout.FixedOrientation == PageOrientation.Either) {
				printPortrait.Enabled = true;
				printLandscape.Enabled = true;

				if (printPortrait.Checked) {
					pageLayout.Orientation = PageOrientation.Portrait;
				} else {
					pageLayout.Orientation = PageOrientation.Landscape;
				}
			} else {
				printPortrait.Enabled = false;
				printLandscape.Enabled = false;
			}
			printPreview.SetPageLayout (pageLayout);
		}
		void redEyeDone_Click(object sender, System.EventArgs e) {
			ExitToolMode();
			// Fit zoom is restored because starting red-eye mode may have raised the zoom.
			viewer.ZoomMode = ViewerZoomMode.Fit;
			viewer.Refresh();
		}
		void redeyeDarkeningSlider_Scroll(object sender, System.EventArgs e) {
			redeyeDarkeningValue.Text = redeyeDarkeningSlider.Value.ToString();
			// The value goes straight into the live brush, so the next stroke uses it; redEyeBrush
			// is created in fixredeyeButton_Click.
			redEyeBrush.Darkness = redeyeDarkeningSlider.Value;
		}
		void redeyeStrengthSlider_Scroll(object sender, System.EventArgs e) {
			redeyeStrengthValue.Text = redeyeStrengthSlider.Value.ToString();
			redEyeBrush.Strength = redeyeStrengthSlider.Value;
		}
		void fixredeyeButton_Click(object sender, System.EventArgs e) {

			RedEyeCommand command = new RedEyeCommand();
			if (!command.IsAvailable()) return;

			if (viewerPhotoInfo == null) {
				MessageBox.Show(this, "Please select a photo before choosing fix red eye.", Application.ProductName);
				return;
			}
			EnterToolMode(ToolMode.RedEye);

			redeyeStrengthValue.Text = redeyeStrengthSlider.Value.ToString();
			redeyeDarkeningValue.Text = redeyeDarkeningSlider.Value.ToString();
			// The brush gets both a new PhotoImage built from the viewer's image and the viewer's
			// image itself.
			redEyeBrush = new RedEyeBrush(redeyeStrengthSlider.Value, redeyeDarkeningSlider.Value, new PhotoImage(viewer.PhotoImage), viewer.PhotoImage);
			brushTool = new BrushTool (viewer, redEyeBrush);
			viewer.UseTool(brushTool);
			// Red-eye work is done zoomed in. For example, with ZoomFit 0.5, any zoom below 0.85
			// is raised to a fixed 0.85, while a higher zoom is kept.
			if (viewer.Zoom < viewer.ZoomFit * 1.7f) {
				viewer.ZoomMode = ViewerZoomMode.Fixed;
				viewer.Zoom = viewer.ZoomFit * 1.7f;
			}
		}
		void redeyeStrengthSlider_Enter(object sender, System.EventArgs e) {
			viewer.Focus();
		}
		////////////////////////////////////////////
		void menuEditUndo_Click(object sender, System.EventArgs e) {
			if (CommandStack.UndoLevelsAvailable > 0) {
				// Undo takes the current image and returns the earlier one. The photo's cache
				// entry is then marked dirty and the thumbnails invalidated so they match, a step
				// Redo does not take.
				viewer.LoadImage(CommandStack.Undo(viewer.PhotoImage));
				PhotoFinaleCore.ImageCache.MarkAsDirty (viewerPhotoInfo);
				thumbPanel.InvalidateDisplay();
				UpdateStatusBar();
			}
		}
		void editMenu_Redo_Click(object sender, System.EventArgs e) {
			if (CommandStack.RedoLevelsAvailable > 0) {
				viewer.LoadImage(CommandStack.Redo(viewer.PhotoImage));
				UpdateStatusBar();
			}
		}
		void detailDisplayed_DropDown(object sender, EventArgs e) {
			ValidateDisplayDetailCombo();
		}

		//******************************************************************
		void SetWallpaperFromViewerPhoto() {
			// On OK, the photo is scaled to fit the primary screen with its aspect ratio kept,
			// saved as a BMP in the application data directory, and that path is set as the
			// wallpaper. Errors are only logged, and both bitmaps are disposed in the finally
			// block.
			DialogResult result = MessageBox.Show(this, "Set the selected photo to be the desktop wallpaper?", Application.ProductName, MessageBoxButtons.OKCancel);
			if (result == DialogResult.OK) {

				Bitmap oldFullSizeBitmap = null;
				Bitmap newSizedBitmap = null;
				try {
					Size screenSize = Screen.PrimaryScreen.Bounds.Size;
					Size imageSize  = new Size(viewer.PhotoImage.Width, viewer.PhotoImage.Height);
					Size desiredSize = PhotoFinaleCore.Utility.FitRectangleWithAspectRatio(screenSize, imageSize);

					string tempPath	= Path.Combine(PhotoFinaleCore.PhotoSystem.ApplicationDataDirectory, "WallPaper.bmp");
					// The photo is read through a GDI bitmap handle into a Bitmap that can be
					// resized and saved.
					oldFullSizeBitmap = Image.FromHbitmap(viewer.PhotoImage.GetHBitmap());
					newSizedBitmap = PhotoFinaleCore.Utility.CopyBitmap(oldFullSizeBitmap, desiredSize);
					newSizedBitmap.Save (tempPath, ImageFormat.Bmp);
					LowSystem.SetDesktopWallPaper(tempPath);

				} catch (Exception e) {
					Log.Exception(e);
				} finally {

					if (oldFullSizeBitmap != null) oldFullSizeBitmap.Dispose();
					if (newSizedBitmap != null) newSizedBitmap.Dispose();
				}
			}
		}
		void viewMenu_SetWallpaper_Click(object sender, System.EventArgs e) {
			SetWallpaperFromViewerPhoto();
		}
		void viewMenu_SlideShow_Click(object sender, System.EventArgs e) {
			StartSlideShow();
		}
		//******************************************************************
		void redeyeDarkeningSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			viewer.Focus();
		}

		void redeyeStrengthSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			viewer.Focus();
		}
		void thumbZoom_trackBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			viewer.Focus();
		}
		//******************************************************************
		public bool PreFilterMessage(ref Message m) {
			// 0x20A is WM_MOUSEWHEEL. The delta sits in the high word of WParam, and the Int16
			// cast makes it signed: a high word of 0xFF88 gives -120. The wheel goes to
			// MouseWheel_Event whatever control is under the pointer, and the message is
			// swallowed. While the form is disabled the message passes through unchanged.
			if (m.Msg == 0x20A) {
				if (!this.Enabled) return false;
				Int16 zdelta = (Int16)(((long)m.WParam & 0xFFFF0000L) >> 16);
				MouseEventArgs e = new MouseEventArgs(MouseButtons.None, 0, 0, 0, (int)zdelta);
				MouseWheel_Event(this, e);
				return true;
			}
			// Mono's ListView acts on Home, End and the arrow keys before the form's KeyDown
			// (KeyPreview) sees them; a key the main window handles goes no further, as on Windows.
			Keys key = m.Msg == 0x100 ? (Keys)(int)m.WParam : Keys.None;
			if ((key == Keys.Home || key == Keys.End || key == Keys.Left || key == Keys.Right)
				&& Control.FromHandle(m.HWnd) != null && Control.FromHandle(m.HWnd).FindForm() == this) {
				KeyEventArgs args = new KeyEventArgs(key | ModifierKeys);
				MainForm_KeyDown(this, args);
				return args.Handled;
			}
			// F1 in a dialog asks for its help topic (HelpRequested); Windows raises that
			// through WM_HELP, Mono does not, so the dialog the key went to is asked here.
			Control target = m.Msg == 0x100 && (int)m.WParam == (int)Keys.F1 ? Control.FromHandle(m.HWnd) : null;
			Form dialog = target != null ? target.FindForm() : null;
			if (dialog != null && dialog != this) {
				// OnHelpRequested is protected, so it is called through reflection; this raises
				// the dialog's HelpRequested event with the mouse position, and the key is
				// consumed.
				typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(dialog, new object[] { new HelpEventArgs(Control.MousePosition) });
				return true;
			}
			return false;
		}

		public DialogResult CheckLicense() {
			// Without activation rights, a message is shown and Cancel is returned without opening
			// the license form; otherwise the license form's own result is returned.
			if (!License.ActivationRights) {
				MessageBox.Show("You must have Administrator rights to install or activate Photo Finale.  After activation is complete, all users may run Photo Finale.", Application.ProductName);
				return DialogResult.Cancel;
			} else {
				LicenseForm licDialog = new LicenseForm();
				DialogResult result = licDialog.ShowDialog(this);
				return result;
			}
		}

		private void topMenuItem_Popup(object sender, System.EventArgs e) {
			
			MenuItem menuItem = (MenuItem)sender;


			// Each time a menu opens, every child whose command reports unavailable gets "*     "
			// appended to its text. The check for an existing "*" keeps repeated openings from
			// adding it twice.
			foreach (MenuItem child in menuItem.MenuItems) {

				BaseCommand cmd = CommandSystem.FromMenuText(child.Text);
				if (cmd != null && !cmd.IsAvailable(false) && child.Text.IndexOf("*") == -1) {
					child.Text += "*     ";
				}
			}
		}
	}
}
