/*
 * MainForm is the application's main window: it builds the photo browser, gates startup on
 * license, welcome and startup-action dialogs, and loads photos into the central viewer. The
 * constructor runs strictly in order: photo-system setup, the dialogs (any Cancel exits the
 * application), control creation, list population, static event hooks, then registering the form
 * as a message filter. Both SetViewerPhoto overloads follow the same sequence: leave any tool
 * mode, offer to save unsaved edits, optionally clear the undo stack, load the image, choose a
 * zoom mode, and refresh the title and status bar. The crop and print panels are filled only once,
 * on first use, and guarded by flags. The changingFolder flag is shared state that stops the
 * viewer from following folder-list selections made while the list is rebuilt.
 */
namespace PhotoFinale
{
	#region using directives

	using System;
	using System.IO;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using PhotoFinaleCore;
	using BrinoVik;
	using ActiproSoftware.Wizard;

	#endregion

	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private const string ToolButtonMaxText = "Slide Show";
		/// <summary>
		/// Indexes into statusBar.Panels; they must match the order of the panels in the status
		/// bar, and ImagePanel is the one that shows image dimensions.
		/// </summary>
		private const int MainPanel = 0;
		private const int ZoomPanel = 1;
		private const int ImagePanel = 2;
		private const int DefaultThumbSize = 7;
		private const float SmallScreenScale = 0.83f;
		private const float MediumScreenScale = 1f;
		private const float LargeScreenScale = 1.1f;
		private const int PhotoTitleMargin = 10;
		private const int ToolPanelWidth = 110;
		private const int LargeTrackBar = 40;
		private const int SmallTrackBar = 30;

		private Label total;
		private Label range;
		private Label of;
		private DataListView webPageListBox;
		private DataListView photoFolderListBox;
		private ColumnHeader photoFolderColumnHeader;
		private ColumnHeader photoFolderColumnHeader1;
		private ColumnHeader webFolderColumnHeader1;
		private ColumnHeader webFolderColumnHeader2;
		private ColumnHeader webFolderColumnHeader3;
		private PictureButton createWebPage;
		private Panel folderPanel;
		private Panel viewerTextPanel;
		private Panel viewerPanel;
		private PictureSplitter verticalSplitter;
		private PictureSplitter horizontalSplitter;
		private Panel thumbOuterPanel;
		private StatusBar statusBar;
		private IContainer components;
		private MenuItem menuSeparator13;
		private MenuItem menuSeparator14;
		private MenuItem menuSeparator15;
		private ComboBox detailDisplayed;
		private Label detailDisplayedLabel;
		private PictureButton zoom1to1;
		private PictureButton zoomFit;
		private PictureButton zoomOut;
		private PictureButton zoomIn;
		private StatusBarPanel mainPanel;
		private StatusBarPanel zoomPanel;
		private StatusBarPanel statusbarImagePanel;
		private PictureButton thumbZoomOut;
		private PictureButton thumbZoomIn;
		private MenuItem webPagesListContextMenu_PageProperties;
		private MenuItem webPagesListContextMenu_DeletePage;
		private ContextMenu webPagesListContextMenu;
		private ContextMenu ThumbContextMenu_Folders_ItemsSelected;
		private MenuItem ThumbContextMenu_Folders_DeletePhotos_Selected;
		private MenuItem ThumbContextMenu_Folders_RenameMultiple_Selected;
		private ContextMenu ThumbContextMenu_Folders_NoItemsSelected;
		private MenuItem ThumbContextMenu_Folders_CopyThumb;
		private MenuItem ThumbContextMenu_Folders_RenamePhoto;
		private MenuItem ThumbContextMenu_Folders_DeletePhoto;
		private MenuItem ThumbContextMenu_Folders_PhotoProperties;
		private ContextMenu ThumbContextMenu_WebPage_NoItemsSelected;
		private MenuItem ThumbContextMenu_WebPage_RemovePhotoFromPage;
		private MenuItem ThumbContextMenu_WebPage_CopyThumb;
		private MenuItem ThumbContextMenu_WebPage_NoItemsSelected_Separator1;
		private MenuItem ThumbContextMenu_WebPage_PhotoProperties;
		private ContextMenu ThumbContextMenu_WebPage_ItemsSelected;
		private MenuItem ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected;
		private ContextMenu viewerContextMenu;
		private MenuItem viewerContextMenu_Copy;
		private MenuItem viewerContextMenu_SetWallpaper;
		private MenuItem viewerContextMenu_PhotoProperties;
		private MainMenu mainMenu;
		private MenuItem fileMenu;
		private MenuItem editMenu;
		private MenuItem albumMenu;
		private MenuItem photoMenu;
		private MenuItem helpMenu;
		private MenuItem editMenu_CopyViewer;
		private MenuItem editMenu_CopyPhoto;
		private MenuItem editMenu_DeletePhoto;
		private MenuItem editMenu_RenamePhoto;
		private MenuItem editMenu_Options;
		private PictureButton addPhotosButton;
		private MenuItem helpMenu_Contents;
		private MenuItem helpMenu_Index;
		private MenuItem helpMenu_Search;
		private MenuItem helpMenu_Tutorial;
		private MenuItem helpMenu_Separator1;
		private MenuItem helpMenu_Upgrade;
		private MenuItem helpMenu_Separator2;
		private MenuItem helpMenu_About;
		private MenuItem albumMenu_AddFolder;
		private MenuItem albumMenu_Rename;
		private MenuItem albumMenu_Delete;
		private MenuItem albumMenu_Separator1;
		private MenuItem albumMenu_RenameMultiple;
		private MenuItem albumMenu_Separator2;
		private MenuItem albumMenu_CreateWebPageFromAlbum;
		private MenuItem albumMenu_Separator3;
		private MenuItem albumMenu_Refresh;
		private MenuItem effectsMenu;
		private MenuItem effectsMenu_BlackAndWhite;
		private MenuItem effectsMenu_Sepia;
		private MenuItem effectsMenu_SoftFocus;
		private MenuItem effectsMenu_Sharpen;
		private MenuItem effectsMenu_RemoveNoise;
		private MenuItem menuSeparator222;
		private MenuItem fileMenu_Open;
		private MenuItem fileMenu_Save;
		private MenuItem fileMenu_SaveAs;
		private MenuItem fileMenu_PrintSetup;
		private MenuItem fileMenu_PrintMultiPhoto;
		private MenuItem menuSeparator7;
		private MenuItem fileMenu_BuyPrints;
		private MenuItem fileMenu_Separator18;
		private MenuItem fileMenu_Exit;
		private MenuItem menuSeparator999;
		private MenuItem menuSeparator122;
		private MenuItem fileMenu_AutoFind;
		private MenuItem fileMenu_Separator1;
		private MenuItem fileMenu_Camera;
		private MenuItem editMenu_Undo;
		private MenuItem menuSeparator4;
		private MenuItem editMenu_Paste;
		private MenuItem menuSeparator5;
		private MenuItem albumMenu_Sort;
		private MenuItem albumMenu_SortFilename;
		private MenuItem albumMenu_SortFileSize;
		private MenuItem albumMenu_SortDateTaken;
		private MenuItem albumMenu_InfoDisplayed;
		private MenuItem albumMenu_PhotoOnly;
		private MenuItem albumMenu_SomeDetail;
		private MenuItem albumMenu_MoreDetail;
		private MenuItem albumMenu_TableView;
		private Viewer viewer;
		private TrackBar thumbZoom_trackBar;
		private PictureButton rotateLeft;
		private PictureButton printButton;
		private PictureButton smartFix;
		private PictureButton slideShowButton;
		private PictureButton buyPrintsButton;
		private PictureButton previousButton;
		private PictureButton nextButton;
		private PictureButton rotateRight;
		private PictureButton cropButton;
		private PictureButton fixredeyeButton;
		private Panel toolPanelContainer;
		private Label photoFolderLabel;
		private Label webPagesLabel;
		private MenuItem photoMenu_LightColor;
		private MenuItem photoMenu_mirror;
		private MenuItem photoMenu_flip;
		private MenuItem photoMenu_Separator2;
		private MenuItem photoMenu_Resize;
		private MenuItem photoMenu_Rename;
		private MenuItem photoMenu_Separator3;
		private MenuItem photoMenu_EmailPhoto;
		private MenuItem photoMenu_Separator4;
		private MenuItem photoMenu_PhotoProperties;
		private MenuItem webPagesListContextMenu_ViewInBrowser;
		private MenuItem menuSeparator1;
		private ImageList webPageImageList;
		private MenuItem webPagesListContextMenu_SetAsRoot;
		private ImageList photoFolderImageList;
		private ContextMenu photoFoldersListContextMenu;
		private MenuItem photoFoldersListContextMenu_AddFolder;
		private MenuItem photoFoldersListContextMenu_Rename;
		private MenuItem photoFoldersListContextMenu_Delete;
		private MenuItem photoFoldersListContextMenu_Separator1;
		private MenuItem photoFoldersListContextMenu_RenameMultiple;
		private MenuItem photoFoldersListContextMenu_Separator2;
		private MenuItem photoFoldersListContextMenu_FolderProperties;
		private ContextMenu photoFoldersListContextMenu_NoSelection;
		private MenuItem photoFoldersListContextMenu_AddFolder_NoSelection;
		private PictureButton editWebPage;
		private MenuItem albumMenu_NoSort;
		private MenuItem menuItem8;
		private Panel cropPanel;
		private Panel printPanel;
		private MenuItem editMenu_Redo;
		private Label viewerText;
		private Label zoomLabel;
		private ThumbPanel thumbPanel;
		private DataListView cropSizeList;
		private ColumnHeader columnHeader5;
		private Button cropApply;
		private Button cropCancel;
		private PictureBox cropIcon;
		private Label cropTitleLabel;
		private Label cropSizeListLabel;
		private Label detailDisplayedLabel0;
		private Panel redeyePanel;
		private PictureBox redeyePanelIcon;
		private Label redeyeTitle1;
		private Label redeyeTitle2;
		private Label redeyeTitle3;
		private Label redeyeInstructions;
		private Button redEyeDone;
		private Label redeyeDarkeningLabel;
		private Label redeyeDarkeningValue;
		private TrackBar redeyeDarkeningSlider;
		private Label redeyeStrengthLabel;
		private Label redeyeStrengthValue;
		private TrackBar redeyeStrengthSlider;
		private Label blendingBrushLabel;
		private Label undoBrushLabel;
		private PictureBox printIcon;
		private Button printPanelPrintButton;
		private Label printLabel;
		private DataListView printSizeList;
		private RadioButton printLandscape;
		private RadioButton printPortrait;
		private CheckBox printSameForAll;
		private Label printSizeLabel;
		private Label printLongLabel;
		private Button printPanelCancel;
		private Panel mainToolPanel;
		private MenuItem menuSeparator2;
		private MenuItem viewMenu_SetWallpaper;
		private MenuItem viewMenu_Separator2;
		private MenuItem viewMenu_SlideShow;
		private Label cropDescriptionLabel;
		internal DataComboBox printSizeCategory;
		private Label printSizeCatLabel;
		private Panel viewerThumbPanel;
		private PictureBox viewerThumbImage;
		private Label viewerThumbLabel;
		private Label viewerThumbName;

		private PhotoInfo viewerPhotoInfo;
		private PhotoInfo workingPhotoInfo;
		private PhotoInfo contextMenuThumbPhoto;
		private PhotoAlbumWebPage webPageJustClickedOn;
		private PhotoFolder photoFolderJustClickedOn;
		private PrintPreview printPreview;
		private ProgressCommandDialog commandProgressDialog;
		private string ViewerTempPath;
		private Point[] toolPanelBaseLocation = new Point[64];
		private ShutDown shutDown = null;
		private BrushTool brushTool = null;
		private SelectionTool selectionTool = null;
		private ToolMode toolMode = ToolMode.None;
		private bool changingFolder = false;
		public bool StartupImageHasBeenSelected = false;
		private RedEyeBrush redEyeBrush = null;
		private bool backgroundCheckAttempted = false;
		/// <summary>
		/// Fourteen thumbnail sizes, each about 1.26 times the previous one; for example 105 * 1.26
		/// is about 133, which is the next entry.
		/// </summary>
		private int[] thumbScale = new int[] { 20, 25, 32, 41, 52, 65, 83, 105, 133, 169, 214, 271, 344, 436 };
		private int PrintPanelWidth = 135;
		private int CropPanelWidth = 135;
		private int RedEyePanelWidth = 135;
		/// <summary>
		/// These two flags make InitializePrintPanel and InitializeCropPanel fill their lists only
		/// once, however often the panels are opened.
		/// </summary>
		private bool printPanelInitialized = false;
		private bool cropPanelInitialized = false;
		private bool constructorComplete = false;
		private bool startupComplete = false;
		private PhotoAttributes sortType = PhotoAttributes.DateTaken;

		public MainForm()
		{
			// This runs before the license check, which reads PhotoSystem.Package.
			PhotoSystem.Initialize();
			InitializeCoBranding();

			// Because of short-circuiting, CheckLicense only runs, and so only shows its dialog,
			// for an unlicensed copy whose package is not "Viewer".
			if (!PhotoFinaleCore.License.IsLicensedVersion() && PhotoSystem.Package != "Viewer" && CheckLicense() == DialogResult.Cancel)
			{
				// The return skips InitializeComponent and everything after it, so a cancelled
				// form never gets controls and never becomes a message filter.
				this.DialogResult = DialogResult.Cancel;
				Application.Exit();
				return;
			}

			if (UserCommand.ShowWelcome() == DialogResult.Cancel)
			{
				this.DialogResult = DialogResult.Cancel;
				Application.Exit();
				return;
			}

			// Auto scaling is turned off before the controls are created, so the designed sizes
			// are used unscaled.
			this.AutoScale = false;
			// The controls must exist before the toolbar, the lists, the event hooks and the
			// detail combo are set up, so this call must stay first in this group.
			InitializeComponent();
			InitializeToolbar();
			PopulatePhotoFolderList();
			PopulateWebPageList();
			InitializeEventHandlers();
			InitializeDetailsDisplayed();
			InitializeColorPreferences();
			// The unboxing cast throws if the stored setting is missing or is not a bool.
			viewer.UseHighQuality = (bool)Config.GetValue("Viewer High Quality");
			CommandStack.UndoEnabled = true;

			// The startup action gets the fully built form, so it has to run after every control
			// and list is ready; a Cancel here still exits.
			if (UserCommand.RunStartupAction(this) == DialogResult.Cancel)
			{
				this.DialogResult = DialogResult.Cancel;
				Application.Exit();
				return;
			}

			// The filter is registered only after construction succeeds; from then on the form can
			// see each message in PreFilterMessage before it is dispatched.
			Application.AddMessageFilter(this);
			this.WindowState = FormWindowState.Maximized;
			constructorComplete = true;
		}

		/// <summary>
		/// Returns false when the change is refused (the format command is unavailable, or the user
		/// cancels the save prompt), and true otherwise. This includes a null photo, which clears
		/// the viewer, and a missing file, which removes the photo from the archive.
		/// </summary>
		public bool SetViewerPhoto(PhotoInfo photoInfo, bool clearUndoStack, bool noValidate)
		{
			ExitToolMode();

			try
			{
				// If photoInfo is null, this throws a NullReferenceException. The catch below logs
				// it and execution goes on to the branch that clears the viewer. The lowercase
				// compare makes ".TIF" match too.
				string extension = Path.GetExtension(photoInfo.FileInfo.FullName).ToLower();
				if (extension == ".tif" || extension == ".png" || extension == ".psd" || extension == ".jp2")
				{
					FileBMP_TIFF_PNGCommand formatCommand = new FileBMP_TIFF_PNGCommand();
					// Returning here happens before any state changes, so the old photo, its edits
					// and the undo stack all stay as they were.
					if (!formatCommand.IsAvailable())
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				// A failure in the format check is only logged, and loading goes ahead.
				Log.Exception(ex);
			}

			// The prompt appears only when there are unsaved edits, an image is loaded, and the
			// caller has not asked to skip validation.
			if (CommandStack.Dirty && viewer.ImageLoaded && !noValidate)
			{
				SaveImageConfirm saveConfirm = new SaveImageConfirm(viewerPhotoInfo, viewer.PhotoImage);
				DialogResult result = saveConfirm.ShowDialog(this);
				saveConfirm.Dispose(); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
				if (result == DialogResult.Cancel)
				{
					return false;
				}
				// If saving created a new photo folder, the folder list is rebuilt without letting
				// its new selection reload the viewer.
				if (result == DialogResult.OK && saveConfirm.PhotoFolderAdded)
				{
					PopulatePhotoFolderListKeepingViewer();
				}
				// This runs for any answer except Cancel. The old photo's cached thumbnail is
				// marked stale and redrawn, and the dirty state is cleared so the prompt does not
				// come back.
				ImageCache.MarkAsDirty(viewerPhotoInfo);
				thumbPanel.InvalidateDisplay();
				CommandStack.ClearDirtyState();
			}

			if (clearUndoStack)
			{
				CommandStack.Clear();
			}

			Overlay.Image = null;

			if (photoInfo == null)
			{
				viewer.ClearImage();
				viewerPhotoInfo = null;
				viewerText.Text = "";
				this.Text = Application.ProductName;
				statusBar.Panels[ImagePanel].Text = "";
			}

			if (photoInfo != null && File.Exists(photoInfo.FileInfo.FullName))
			{
				// Redraw stays off while the image loads and the zoom is chosen, so the viewer
				// does not paint an intermediate state.
				viewer.RedrawEnabled = false;
				viewer.LoadImage(photoInfo.FileInfo.FullName);
				// If ZoomFit is above 1 (say 2.0), the photo is shown at zoom 1 instead of being
				// enlarged to fit. At 0.5 or 1.0 it is fitted to the viewer.
				if (viewer.ZoomFit > 1d)
				{
					viewer.ZoomMode = ViewerZoomMode.Zoom;
					viewer.Zoom = 1f;
				}
				else
				{
					viewer.ZoomMode = ViewerZoomMode.Fit;
				}
				viewer.RedrawEnabled = true;
				viewerPhotoInfo = photoInfo;
				SetViewerDimensions();
				viewerText.Text = Utility.ToNiceCasing(viewerPhotoInfo.FileInfo.Name);
				this.Text = Utility.ToNiceCasing(viewerPhotoInfo.FileInfo.Name) + "  -  Photo Finale";
				int margin = viewer.Left;
				// The caption width is the space left of zoomLabel, minus the track bar width and
				// a margin on each side. For example, zoomLabel.Left 700 and viewer.Left 8 give
				// 700 - 40 - 16 = 644.
				viewerText.Width = zoomLabel.Left - LargeTrackBar - 2 * margin;
				UpdateStatusBar();
			}

			// For a missing file, the viewer keeps whatever image it had. However, by this point
			// the overlay has been cleared, and the undo stack too if clearUndoStack was set.
			if (photoInfo != null && !File.Exists(photoInfo.FileInfo.FullName))
			{
				MessageBox.Show("This photo has been removed." + photoInfo.FileInfo.FullName, "Photo no longer exists", MessageBoxButtons.OK);
				PhotoArchive.RemovePhotoGlobal(photoInfo);
				thumbPanel.ClearSelection();
			}

			return true;
		}

		/// <summary>
		/// Loads an in-memory image that has no file behind it, so viewerPhotoInfo, the caption and
		/// the title are reset instead of being set from a file. There is no format check, so this
		/// returns false only when the save prompt is cancelled.
		/// </summary>
		public bool SetViewerPhoto(LowLib.PhotoImage photoImage, bool clearUndoStack, bool noValidate)
		{
			ExitToolMode();

			if (CommandStack.Dirty && viewer.ImageLoaded && !noValidate)
			{
				SaveImageConfirm saveConfirm = new SaveImageConfirm(viewerPhotoInfo, viewer.PhotoImage);
				DialogResult result = saveConfirm.ShowDialog(this);
				saveConfirm.Dispose(); // on Mono, finalizing an undisposed dialog that showed a message box can end the program
				if (result == DialogResult.Cancel)
				{
					return false;
				}
				if (result == DialogResult.OK && saveConfirm.PhotoFolderAdded)
				{
					PopulatePhotoFolderListKeepingViewer();
				}
				ImageCache.MarkAsDirty(viewerPhotoInfo);
				thumbPanel.InvalidateDisplay();
				CommandStack.ClearDirtyState();
			}

			if (clearUndoStack)
			{
				CommandStack.Clear();
			}

			Overlay.Image = null;
			viewerPhotoInfo = null;
			viewerText.Text = "";
			this.Text = Application.ProductName;
			statusBar.Panels[ImagePanel].Text = "";

			viewer.RedrawEnabled = false;
			viewer.LoadImage(photoImage);
			if (viewer.ZoomFit > 1d)
			{
				viewer.ZoomMode = ViewerZoomMode.Zoom;
				viewer.Zoom = 1f;
			}
			else
			{
				viewer.ZoomMode = ViewerZoomMode.Fit;
			}
			viewer.RedrawEnabled = true;
			SetViewerDimensions();
			int margin = viewer.Left;
			viewerText.Width = zoomLabel.Left - LargeTrackBar - 2 * margin;
			UpdateStatusBar();
			return true;
		}

		private void InitializeEventHandlers()
		{
			// These are static events and Application.Idle, so each one holds a reference to this
			// form for as long as it stays subscribed.
			BaseCommand.CommandNotAvailable += new BaseCommand.CommandNotAvailableEventHandler(CommandNotAvailableEventHandler);
			Command.CommandBegin += new Command.CommandBeginEventHandler(CommandBeginEventHandler);
			Command.CommandProgress += new Command.CommandProgressEventHandler(CommandProgressEventHandler);
			Command.CommandEnd += new Command.CommandEndEventHandler(CommandEndEventHandler);
			WebSite.Events.RootWebPageChanged += new WebSiteEvents.RootWebPageChangedEventHandler(WebSite_RootWebPageChanged);
			Application.Idle += new EventHandler(Application_Idle);
		}

		private void InitializeDetailsDisplayed()
		{
			// The order of these four entries fixes their indexes in the combo; the entries must
			// exist before ValidateDisplayDetailCombo runs.
			detailDisplayed.Items.Add("None");
			detailDisplayed.Items.Add("Some");
			detailDisplayed.Items.Add("More");
			detailDisplayed.Items.Add("Table");
			ValidateDisplayDetailCombo();
		}

		private void InitializeCropPanel()
		{
			if (cropPanelInitialized)
			{
				return;
			}
			cropPanelInitialized = true;

			// Entries 0-4 are portrait sizes, 5 is a blank spacer, 6-10 are landscape sizes, 11 is
			// a spacer, 12 is "No constraint" and 13 is "Custom size...".
			cropSizeList.AddUserDataItem("3.5\" x 5\" Portrait", new SizeF(3.5f, 5f));
			cropSizeList.AddUserDataItem("4\" x 6\" Portrait", new SizeF(4f, 6f));
			cropSizeList.AddUserDataItem("5\" x 7\" Portrait", new SizeF(5f, 7f));
			cropSizeList.AddUserDataItem("8\" x 10\" Portrait", new SizeF(8f, 10f));
			cropSizeList.AddUserDataItem("11\" x 14\" Portrait", new SizeF(11f, 14f));
			cropSizeList.Items.Add("");
			cropSizeList.AddUserDataItem("5\" x 3.5\"", new SizeF(5f, 3.5f));
			cropSizeList.AddUserDataItem("6\" x 4\"", new SizeF(6f, 4f));
			cropSizeList.AddUserDataItem("7\" x 5\"", new SizeF(7f, 5f));
			cropSizeList.AddUserDataItem("10\" x 8\"", new SizeF(10f, 8f));
			cropSizeList.AddUserDataItem("14\" x 11\"", new SizeF(14f, 11f));
			cropSizeList.Items.Add("");
			// A size of 0 x 0 stands for no constraint and -1 x -1 for a custom size. Spacer rows
			// carry no size at all.
			cropSizeList.AddUserDataItem("No constraint", new SizeF(0f, 0f));
			cropSizeList.AddUserDataItem("Custom size...", new SizeF(-1f, -1f));
			// Index 12 is "No constraint", so it is the default. Inserting or removing any entry
			// above it changes which row this selects.
			cropSizeList.Items[12].Selected = true;
		}

		private void InitializePrintPanel()
		{
			if (printPanelInitialized)
			{
				return;
			}
			printPanelInitialized = true;

			// Each category name is added with its list of templates as user data.
			PrintTemplates.Parse();
			foreach (DictionaryEntry entry in PrintTemplates.Items)
			{
				string category = (string)entry.Key;
				ArrayList templates = (ArrayList)entry.Value;
				printSizeCategory.AddUserDataItem(category, templates);
			}
			// Turning Sorted on and then off sorts the categories once. Later inserts then stay
			// where they are put, so the default category moved to index 0 below stays first.
			printSizeCategory.Sorted = true;
			printSizeCategory.Sorted = false;

			string defaultCategory = (string)Config.GetValue("Default Print Template");
			ArrayList defaultTemplates = (ArrayList)printSizeCategory.GetUserData(defaultCategory);
			// If the configured default category is not among the parsed ones, nothing is moved
			// and the sorted order stays.
			if (defaultTemplates != null)
			{
				printSizeCategory.RemoveUserDataItem(defaultTemplates);
				printSizeCategory.AddUserDataItem(0, defaultCategory, defaultTemplates);
			}
			if (printSizeCategory.Items.Count > 0)
			{
				// This selects the first category, which is the configured default whenever it was
				// found.
				printSizeCategory.SelectedIndex = 0;
			}
			// The first print size is selected only if the list already has entries.
			if (printSizeList.Items.Count > 0)
			{
				printSizeList.Items[0].Selected = true;
			}
		}

		private void PopulateWebPageList()
		{
			// The list is cleared first, so calling this again rebuilds it without duplicates; a
			// null page table leaves it empty.
			webPageListBox.Items.Clear();
			if (WebSite.WebPages == null)
			{
				return;
			}
			foreach (DictionaryEntry entry in WebSite.WebPages)
			{
				ListViewItem item = new ListViewItem();
				PhotoAlbumWebPage webPage = (PhotoAlbumWebPage)entry.Value;
				item.Text = webPage.Name;
				item.ImageIndex = 0;
				// Each row stores its PhotoAlbumWebPage as user data, and all rows use image 0.
				// Unlike the folder list, no row is selected.
				webPageListBox.AddUserDataItem(item, webPage);
			}
		}

		public void PopulatePhotoFolderList()
		{
			photoFolderListBox.Items.Clear();
			if (PhotoArchive.PhotoFolders == null)
			{
				return;
			}
			foreach (DictionaryEntry entry in PhotoArchive.PhotoFolders)
			{
				ListViewItem item = new ListViewItem();
				PhotoFolder photoFolder = (PhotoFolder)entry.Value;
				item.Text = photoFolder.Name;
				item.ImageIndex = 0;
				// Each row stores its PhotoFolder as user data.
				photoFolderListBox.AddUserDataItem(item, photoFolder);
			}
			if (photoFolderListBox.Items.Count > 0)
			{
				// The first folder is selected after every rebuild.
				// PopulatePhotoFolderListKeepingViewer wraps this call when the viewer must not
				// react to that selection.
				photoFolderListBox.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Rebuilds the folder list while the viewer stays on its photo: the rebuilt list selects
		/// a folder, and the viewer must not follow it (and prompt to save again).
		/// </summary>
		private void PopulatePhotoFolderListKeepingViewer()
		{
			// The previous value is saved and restored instead of reset to false, so a caller that
			// had already set changingFolder keeps it set.
			bool following = changingFolder;
			changingFolder = true;
			PopulatePhotoFolderList();
			changingFolder = following;
		}

		private void UpdateStatusBar()
		{
			// Dimensions are shown only when both sides are positive. For example, 3000 x 2000
			// gives " Dimensions: 3000 x 2000   ", while an empty viewer clears the panel.
			if (viewer.ImageSize.Width > 0 && viewer.ImageSize.Height > 0)
			{
				string dimensions = string.Concat(" Dimensions: ", viewer.ImageSize.Width, " x ", viewer.ImageSize.Height, "   ");
				statusBar.Panels[ImagePanel].Text = dimensions;
				return;
			}
			statusBar.Panels[ImagePanel].Text = "";
		}
	}
}
