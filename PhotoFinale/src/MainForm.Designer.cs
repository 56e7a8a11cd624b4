#region Using Directives

using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using PhotoFinaleCore;
using BrinoVik;

#endregion

namespace PhotoFinale
{
	public partial class MainForm : Form, IMessageFilter
	{
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.thumbPanel = new PhotoFinaleCore.ThumbPanel();
            this.printPreview = new PhotoFinaleCore.PrintPreview();
            this.folderPanel = new System.Windows.Forms.Panel();
            this.editWebPage = new BrinoVik.PictureButton();
            this.webPageListBox = new BrinoVik.DataListView();
            this.photoFolderListBox = new BrinoVik.DataListView();
            this.webFolderColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.webFolderColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.webFolderColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.webPageImageList = new System.Windows.Forms.ImageList(this.components);
            this.webPagesLabel = new System.Windows.Forms.Label();
            this.photoFolderColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.photoFolderColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.photoFolderImageList = new System.Windows.Forms.ImageList(this.components);
            this.photoFolderLabel = new System.Windows.Forms.Label();
            this.addPhotosButton = new BrinoVik.PictureButton();
            this.createWebPage = new BrinoVik.PictureButton();
            this.thumbOuterPanel = new System.Windows.Forms.Panel();
            this.thumbZoomIn = new BrinoVik.PictureButton();
            this.thumbZoomOut = new BrinoVik.PictureButton();
            this.thumbZoom_trackBar = new System.Windows.Forms.TrackBar();
            this.detailDisplayedLabel = new System.Windows.Forms.Label();
            this.detailDisplayed = new System.Windows.Forms.ComboBox();
            this.total = new System.Windows.Forms.Label();
            this.range = new System.Windows.Forms.Label();
            this.of = new System.Windows.Forms.Label();
            this.ThumbContextMenu_Folders_NoItemsSelected = new System.Windows.Forms.ContextMenu();
            this.viewerContextMenu = new System.Windows.Forms.ContextMenu();
            this.viewerContextMenu_Copy = new System.Windows.Forms.MenuItem();
            this.viewerContextMenu_SetWallpaper = new System.Windows.Forms.MenuItem();
            this.viewerContextMenu_PhotoProperties = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_Folders_PhotoProperties = new System.Windows.Forms.MenuItem();
            this.menuSeparator14 = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_Folders_CopyThumb = new System.Windows.Forms.MenuItem();
            this.menuSeparator15 = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_Folders_DeletePhoto = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_Folders_RenamePhoto = new System.Windows.Forms.MenuItem();
            this.verticalSplitter = new BrinoVik.PictureSplitter();
            this.horizontalSplitter = new BrinoVik.PictureSplitter();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.mainPanel = new System.Windows.Forms.StatusBarPanel();
            this.zoomPanel = new System.Windows.Forms.StatusBarPanel();
            this.statusbarImagePanel = new System.Windows.Forms.StatusBarPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.fileMenu = new System.Windows.Forms.MenuItem();
            this.fileMenu_PrintSetup = new System.Windows.Forms.MenuItem();
            this.fileMenu_Open = new System.Windows.Forms.MenuItem();
            this.fileMenu_Save = new System.Windows.Forms.MenuItem();
            this.fileMenu_SaveAs = new System.Windows.Forms.MenuItem();
            this.fileMenu_PrintMultiPhoto = new System.Windows.Forms.MenuItem();
            this.menuSeparator7 = new System.Windows.Forms.MenuItem();
            this.fileMenu_BuyPrints = new System.Windows.Forms.MenuItem();
            this.fileMenu_Separator18 = new System.Windows.Forms.MenuItem();
            this.fileMenu_Exit = new System.Windows.Forms.MenuItem();
            this.menuSeparator999 = new System.Windows.Forms.MenuItem();
            this.menuSeparator122 = new System.Windows.Forms.MenuItem();
            this.fileMenu_AutoFind = new System.Windows.Forms.MenuItem();
            this.fileMenu_Separator1 = new System.Windows.Forms.MenuItem();
            this.fileMenu_Camera = new System.Windows.Forms.MenuItem();
            this.editMenu = new System.Windows.Forms.MenuItem();
            this.editMenu_Undo = new System.Windows.Forms.MenuItem();
            this.editMenu_Redo = new System.Windows.Forms.MenuItem();
            this.menuSeparator4 = new System.Windows.Forms.MenuItem();
            this.editMenu_CopyViewer = new System.Windows.Forms.MenuItem();
            this.editMenu_CopyPhoto = new System.Windows.Forms.MenuItem();
            this.editMenu_Paste = new System.Windows.Forms.MenuItem();
            this.editMenu_DeletePhoto = new System.Windows.Forms.MenuItem();
            this.editMenu_RenamePhoto = new System.Windows.Forms.MenuItem();
            this.menuSeparator5 = new System.Windows.Forms.MenuItem();
            this.editMenu_Options = new System.Windows.Forms.MenuItem();
            this.albumMenu = new System.Windows.Forms.MenuItem();
            this.albumMenu_AddFolder = new System.Windows.Forms.MenuItem();
            this.albumMenu_CreateWebPageFromAlbum = new System.Windows.Forms.MenuItem();
            this.albumMenu_Rename = new System.Windows.Forms.MenuItem();
            this.albumMenu_Delete = new System.Windows.Forms.MenuItem();
            this.albumMenu_RenameMultiple = new System.Windows.Forms.MenuItem();
            this.albumMenu_Separator1 = new System.Windows.Forms.MenuItem();
            this.albumMenu_Separator2 = new System.Windows.Forms.MenuItem();
            this.albumMenu_Separator3 = new System.Windows.Forms.MenuItem();
            this.albumMenu_Refresh = new System.Windows.Forms.MenuItem();
            this.photoMenu = new System.Windows.Forms.MenuItem();
            this.effectsMenu = new System.Windows.Forms.MenuItem();
            this.effectsMenu_BlackAndWhite = new System.Windows.Forms.MenuItem();
            this.effectsMenu_Sepia = new System.Windows.Forms.MenuItem();
            this.effectsMenu_SoftFocus = new System.Windows.Forms.MenuItem();
            this.effectsMenu_Sharpen = new System.Windows.Forms.MenuItem();
            this.menuSeparator222 = new System.Windows.Forms.MenuItem();
            this.effectsMenu_RemoveNoise = new System.Windows.Forms.MenuItem();
            this.photoMenu_LightColor = new System.Windows.Forms.MenuItem();
            this.photoMenu_mirror = new System.Windows.Forms.MenuItem();
            this.photoMenu_flip = new System.Windows.Forms.MenuItem();
            this.photoMenu_Separator2 = new System.Windows.Forms.MenuItem();
            this.photoMenu_Resize = new System.Windows.Forms.MenuItem();
            this.photoMenu_Rename = new System.Windows.Forms.MenuItem();
            this.photoMenu_Separator3 = new System.Windows.Forms.MenuItem();
            this.photoMenu_EmailPhoto = new System.Windows.Forms.MenuItem();
            this.photoMenu_Separator4 = new System.Windows.Forms.MenuItem();
            this.photoMenu_PhotoProperties = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.albumMenu_Sort = new System.Windows.Forms.MenuItem();
            this.albumMenu_SortFilename = new System.Windows.Forms.MenuItem();
            this.albumMenu_SortFileSize = new System.Windows.Forms.MenuItem();
            this.albumMenu_SortDateTaken = new System.Windows.Forms.MenuItem();
            this.albumMenu_NoSort = new System.Windows.Forms.MenuItem();
            this.albumMenu_InfoDisplayed = new System.Windows.Forms.MenuItem();
            this.albumMenu_PhotoOnly = new System.Windows.Forms.MenuItem();
            this.albumMenu_SomeDetail = new System.Windows.Forms.MenuItem();
            this.albumMenu_MoreDetail = new System.Windows.Forms.MenuItem();
            this.albumMenu_TableView = new System.Windows.Forms.MenuItem();
            this.menuSeparator2 = new System.Windows.Forms.MenuItem();
            this.viewMenu_SetWallpaper = new System.Windows.Forms.MenuItem();
            this.viewMenu_Separator2 = new System.Windows.Forms.MenuItem();
            this.viewMenu_SlideShow = new System.Windows.Forms.MenuItem();
            this.helpMenu = new System.Windows.Forms.MenuItem();
            this.helpMenu_Contents = new System.Windows.Forms.MenuItem();
            this.helpMenu_Index = new System.Windows.Forms.MenuItem();
            this.helpMenu_Search = new System.Windows.Forms.MenuItem();
            this.helpMenu_Tutorial = new System.Windows.Forms.MenuItem();
            this.helpMenu_Separator1 = new System.Windows.Forms.MenuItem();
            this.helpMenu_Upgrade = new System.Windows.Forms.MenuItem();
            this.helpMenu_Separator2 = new System.Windows.Forms.MenuItem();
            this.helpMenu_About = new System.Windows.Forms.MenuItem();
            this.viewerTextPanel = new System.Windows.Forms.Panel();
            this.zoom1to1 = new BrinoVik.PictureButton();
            this.zoomFit = new BrinoVik.PictureButton();
            this.zoomOut = new BrinoVik.PictureButton();
            this.zoomIn = new BrinoVik.PictureButton();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.viewerText = new System.Windows.Forms.Label();
            this.viewer = new PhotoFinaleCore.Viewer();
            this.viewerPanel = new System.Windows.Forms.Panel();
            this.ThumbContextMenu_WebPage_NoItemsSelected = new System.Windows.Forms.ContextMenu();
            this.ThumbContextMenu_WebPage_PhotoProperties = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_WebPage_NoItemsSelected_Separator1 = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_WebPage_CopyThumb = new System.Windows.Forms.MenuItem();
            this.menuSeparator13 = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage = new System.Windows.Forms.MenuItem();
            this.webPagesListContextMenu = new System.Windows.Forms.ContextMenu();
            this.webPagesListContextMenu_PageProperties = new System.Windows.Forms.MenuItem();
            this.webPagesListContextMenu_ViewInBrowser = new System.Windows.Forms.MenuItem();
            this.webPagesListContextMenu_SetAsRoot = new System.Windows.Forms.MenuItem();
            this.menuSeparator1 = new System.Windows.Forms.MenuItem();
            this.webPagesListContextMenu_DeletePage = new System.Windows.Forms.MenuItem();
            this.toolPanelContainer = new System.Windows.Forms.Panel();
            this.mainToolPanel = new System.Windows.Forms.Panel();
            this.rotateLeft = new BrinoVik.PictureButton();
            this.printButton = new BrinoVik.PictureButton();
            this.buyPrintsButton = new BrinoVik.PictureButton();
            this.smartFix = new BrinoVik.PictureButton();
            this.slideShowButton = new BrinoVik.PictureButton();
            this.previousButton = new BrinoVik.PictureButton();
            this.nextButton = new BrinoVik.PictureButton();
            this.rotateRight = new BrinoVik.PictureButton();
            this.cropButton = new BrinoVik.PictureButton();
            this.fixredeyeButton = new BrinoVik.PictureButton();
            this.redeyePanel = new System.Windows.Forms.Panel();
            this.redeyeStrengthSlider = new System.Windows.Forms.TrackBar();
            this.redeyeDarkeningSlider = new System.Windows.Forms.TrackBar();
            this.detailDisplayedLabel0 = new System.Windows.Forms.Label();
            this.redeyeStrengthValue = new System.Windows.Forms.Label();
            this.redeyeDarkeningValue = new System.Windows.Forms.Label();
            this.redeyePanelIcon = new System.Windows.Forms.PictureBox();
            this.redeyeTitle2 = new System.Windows.Forms.Label();
            this.redeyeTitle3 = new System.Windows.Forms.Label();
            this.redeyeStrengthLabel = new System.Windows.Forms.Label();
            this.redeyeDarkeningLabel = new System.Windows.Forms.Label();
            this.redeyeTitle1 = new System.Windows.Forms.Label();
            this.redeyeInstructions = new System.Windows.Forms.Label();
            this.redEyeDone = new System.Windows.Forms.Button();
            this.blendingBrushLabel = new System.Windows.Forms.Label();
            this.undoBrushLabel = new System.Windows.Forms.Label();
            this.cropPanel = new System.Windows.Forms.Panel();
            this.cropSizeList = new BrinoVik.DataListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.cropApply = new System.Windows.Forms.Button();
            this.cropCancel = new System.Windows.Forms.Button();
            this.cropIcon = new System.Windows.Forms.PictureBox();
            this.cropTitleLabel = new System.Windows.Forms.Label();
            this.cropSizeListLabel = new System.Windows.Forms.Label();
            this.cropDescriptionLabel = new System.Windows.Forms.Label();
            this.printPanel = new System.Windows.Forms.Panel();
            this.printIcon = new System.Windows.Forms.PictureBox();
            this.printPanelPrintButton = new System.Windows.Forms.Button();
            this.printLabel = new System.Windows.Forms.Label();
            this.printSizeList = new BrinoVik.DataListView();
            this.printLandscape = new System.Windows.Forms.RadioButton();
            this.printPortrait = new System.Windows.Forms.RadioButton();
            this.printSameForAll = new System.Windows.Forms.CheckBox();
            this.printSizeLabel = new System.Windows.Forms.Label();
            this.printLongLabel = new System.Windows.Forms.Label();
            this.printPanelCancel = new System.Windows.Forms.Button();
            this.printSizeCategory = new BrinoVik.DataComboBox();
            this.printSizeCatLabel = new System.Windows.Forms.Label();
            this.photoFoldersListContextMenu = new System.Windows.Forms.ContextMenu();
            this.photoFoldersListContextMenu_AddFolder = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_AddFolder_NoSelection = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_Rename = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_Delete = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_Separator1 = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_RenameMultiple = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_Separator2 = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_FolderProperties = new System.Windows.Forms.MenuItem();
            this.photoFoldersListContextMenu_NoSelection = new System.Windows.Forms.ContextMenu();
            this.ThumbContextMenu_Folders_ItemsSelected = new System.Windows.Forms.ContextMenu();
            this.ThumbContextMenu_Folders_DeletePhotos_Selected = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_Folders_RenameMultiple_Selected = new System.Windows.Forms.MenuItem();
            this.ThumbContextMenu_WebPage_ItemsSelected = new System.Windows.Forms.ContextMenu();
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected = new System.Windows.Forms.MenuItem();
            this.viewerThumbPanel = new System.Windows.Forms.Panel();
            this.viewerThumbName = new System.Windows.Forms.Label();
            this.viewerThumbImage = new System.Windows.Forms.PictureBox();
            this.viewerThumbLabel = new System.Windows.Forms.Label();
            this.folderPanel.SuspendLayout();
            this.thumbOuterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thumbZoom_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusbarImagePanel)).BeginInit();
            this.viewerTextPanel.SuspendLayout();
            this.viewerPanel.SuspendLayout();
            this.toolPanelContainer.SuspendLayout();
            this.mainToolPanel.SuspendLayout();
            this.redeyePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.redeyeStrengthSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redeyeDarkeningSlider)).BeginInit();
            this.cropPanel.SuspendLayout();
            this.printPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderPanel
            // 
            this.folderPanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.folderPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainBackgroundTexture.Image")));
            this.folderPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.photoFolderListBox,
                                                                                       this.editWebPage,
                                                                                       this.webPageListBox,
                                                                                       this.webPagesLabel,
                                                                                       this.photoFolderLabel,
                                                                                       this.addPhotosButton,
                                                                                       this.viewerThumbLabel,
                                                                                       this.viewerThumbPanel,
                                                                                       this.createWebPage});
            this.folderPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.folderPanel.Name = "folderPanel";
            this.folderPanel.Size = new System.Drawing.Size(163, 556);
            this.folderPanel.TabIndex = 0;
            // 
            // editWebPage
            // 
            this.editWebPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.editWebPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.editWebPage.Glyph = null;
            this.editWebPage.Image = ((System.Drawing.Bitmap)(resources.GetObject("GreenButton5.Image")));
            this.editWebPage.Location = new System.Drawing.Point(84, 515);
            this.editWebPage.Name = "editWebPage";
            this.editWebPage.Size = new System.Drawing.Size(70, 32);
            this.editWebPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.editWebPage.TabIndex = 22;
            this.editWebPage.TabStop = false;
            this.editWebPage.Text = "Edit";
            this.editWebPage.MaxTextLength = "Createx";
            this.editWebPage.Click += new System.EventHandler(this.editWebPage_Click);
            // 
            // printPreview
            // 
            this.printPreview.Visible = false;
            // 
            // photoFolderListBox
            // 
            this.photoFolderListBox.AllowDrop = true;
            this.photoFolderListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.photoFolderListBox.BackColor = System.Drawing.Color.LightYellow;
            this.photoFolderListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoFolderListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                 this.photoFolderColumnHeader});
            this.photoFolderListBox.FullRowSelect = true;
            this.photoFolderListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.photoFolderListBox.HideSelection = false;
            this.photoFolderListBox.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                                                                                                });
            this.photoFolderListBox.LabelWrap = false;
            this.photoFolderListBox.Location = new System.Drawing.Point(7, 33);
            this.photoFolderListBox.MultiSelect = false;
            this.photoFolderListBox.Name = "photoFolderListBox";
            this.photoFolderListBox.Scrollable = true;
            this.photoFolderListBox.Size = new System.Drawing.Size(149, 254);
            this.photoFolderListBox.SmallImageList = this.photoFolderImageList;
            this.photoFolderListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.photoFolderListBox.TabIndex = 0;
            this.photoFolderListBox.View = System.Windows.Forms.View.Details;
            this.photoFolderListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.photoFolderListBox_KeyDown);
            this.photoFolderListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.photoFolderListBox_MouseDown);
            this.photoFolderListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.photoFolderListBox_MouseUp);
            this.photoFolderListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.photoFolderListBox_DragDrop);
            this.photoFolderListBox.SelectedIndexChanged += new System.EventHandler(this.photoFolderListBox_SelectedIndexChanged);
            this.photoFolderListBox.Enter += new System.EventHandler(this.photoFolderListBox_Enter);
            // 
            // webPageListBox
            // 
            this.webPageListBox.AllowDrop = true;
            this.webPageListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.webPageListBox.BackColor = System.Drawing.Color.LightYellow;
            this.webPageListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.webPageListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                              this.webFolderColumnHeader1});
            this.webPageListBox.FullRowSelect = true;
            this.webPageListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.webPageListBox.HideSelection = false;
            this.webPageListBox.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                                                                                            });
            this.webPageListBox.LabelWrap = false;
            this.webPageListBox.Location = new System.Drawing.Point(7, 362);
            this.webPageListBox.MultiSelect = false;
            this.webPageListBox.Name = "webPageListBox";
            this.webPageListBox.Scrollable = true;
            this.webPageListBox.Size = new System.Drawing.Size(149, 148);
            this.webPageListBox.SmallImageList = this.webPageImageList;
            this.webPageListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.webPageListBox.TabIndex = 16;
            this.webPageListBox.View = System.Windows.Forms.View.Details;
            this.webPageListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.webPageListBox_KeyDown);
            this.webPageListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.webPageListBox_MouseDown);
            this.webPageListBox.DoubleClick += new System.EventHandler(this.webPageListBox_DoubleClick);
            this.webPageListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.webPageListBox_DragDrop);
            this.webPageListBox.SelectedIndexChanged += new System.EventHandler(this.webPageListBox_SelectedIndexChanged);
            this.webPageListBox.Enter += new System.EventHandler(this.webPageListBox_Enter);
            // 
            // viewerThumbPanel
            // 
            this.viewerThumbPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.viewerThumbPanel.BackColor = System.Drawing.Color.LightYellow;
            this.viewerThumbPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viewerThumbPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.viewerThumbName,
                                                                                           this.viewerThumbImage});
            this.viewerThumbPanel.Location = new System.Drawing.Point(7, 389);
            this.viewerThumbPanel.Name = "viewerThumbPanel";
            this.viewerThumbPanel.Size = new System.Drawing.Size(149, 160);
            this.viewerThumbPanel.TabIndex = 6;
            this.viewerThumbPanel.Visible = false;
            // 
            // viewerThumbName
            // 
            this.viewerThumbName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.viewerThumbName.BackColor = System.Drawing.Color.LightYellow;
            this.viewerThumbName.Location = new System.Drawing.Point(PhotoTitleMargin, 141);
            this.viewerThumbName.Name = "viewerThumbName";
            this.viewerThumbName.Size = new System.Drawing.Size(500, 16);
            this.viewerThumbName.TabIndex = 99;
            this.viewerThumbName.Text = "Viewer Photo Name";
            this.viewerThumbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.viewerThumbName.Visible = false;
            // 
            // viewerThumbImage
            // 
            this.viewerThumbImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.viewerThumbImage.BackColor = System.Drawing.Color.LightYellow;
            this.viewerThumbImage.Location = new System.Drawing.Point(PhotoTitleMargin, PhotoTitleMargin);
            this.viewerThumbImage.Name = "viewerThumbImage";
            this.viewerThumbImage.Size = new System.Drawing.Size(127, 127);
            this.viewerThumbImage.TabIndex = 7;
            this.viewerThumbImage.TabStop = false;
            this.viewerThumbImage.Visible = false;
            this.viewerThumbImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewerThumbImage_Click);
            // 
            // viewerThumbLabel
            // 
            this.viewerThumbLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.viewerThumbLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.viewerThumbLabel.ForeColor = System.Drawing.Color.White;
            this.viewerThumbLabel.Location = new System.Drawing.Point(7, 366);
            this.viewerThumbLabel.Name = "viewerThumbLabel";
            this.viewerThumbLabel.Size = new System.Drawing.Size(129, 20);
            this.viewerThumbLabel.TabIndex = 8;
            this.viewerThumbLabel.Text = "Working Photo";
            this.viewerThumbLabel.Visible = false;
            // 
            // webFolderColumnHeader1
            // 
            this.webFolderColumnHeader1.Width = 150;
            // 
            // webFolderColumnHeader2
            // 
            this.webFolderColumnHeader2.Width = 150;
            // 
            // webFolderColumnHeader3
            // 
            this.webFolderColumnHeader3.Width = 100;
            // 
            // webPageImageList
            // 
            this.webPageImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.webPageImageList.ImageSize = new System.Drawing.Size(18, 18);
            this.webPageImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("webPageImageList.ImageStream")));
            this.webPageImageList.TransparentColor = System.Drawing.Color.White;
            // 
            // webPagesLabel
            // 
            this.webPagesLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.webPagesLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.webPagesLabel.ForeColor = System.Drawing.Color.White;
            this.webPagesLabel.Location = new System.Drawing.Point(7, 341);
            this.webPagesLabel.Name = "webPagesLabel";
            this.webPagesLabel.Size = new System.Drawing.Size(121, 21);
            this.webPagesLabel.TabIndex = 21;
            this.webPagesLabel.Text = "Web Pages";
            // 
            // photoFolderColumnHeader
            // 
            this.photoFolderColumnHeader.Width = 1000;
            // 
            // photoFolderColumnHeader1
            // 
            this.photoFolderColumnHeader1.Width = 1000;
            // 
            // photoFolderImageList
            // 
            this.photoFolderImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.photoFolderImageList.ImageSize = new System.Drawing.Size(18, 18);
            this.photoFolderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("photoFolderImageList.ImageStream")));
            this.photoFolderImageList.TransparentColor = System.Drawing.Color.White;
            // 
            // photoFolderLabel
            // 
            this.photoFolderLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.photoFolderLabel.ForeColor = System.Drawing.Color.White;
            this.photoFolderLabel.Location = new System.Drawing.Point(6, 12);
            this.photoFolderLabel.Name = "photoFolderLabel";
            this.photoFolderLabel.Size = new System.Drawing.Size(145, 21);
            this.photoFolderLabel.TabIndex = 20;
            this.photoFolderLabel.Text = "Photo Folders";
            // 
            // addPhotosButton
            // 
            this.addPhotosButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addPhotosButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.addPhotosButton.Glyph = null;
            this.addPhotosButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("GreenButton12.Image")));
            this.addPhotosButton.Location = new System.Drawing.Point(8, 292);
            this.addPhotosButton.Name = "addPhotosButton";
            this.addPhotosButton.Size = new System.Drawing.Size(130, 32);
            this.addPhotosButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.addPhotosButton.TabIndex = 18;
            this.addPhotosButton.TabStop = false;
            this.addPhotosButton.Text = "Add Photo Folder";
            this.addPhotosButton.MaxTextLength = "Add Photo Fol";
            this.addPhotosButton.Click += new System.EventHandler(this.addPhotos_Click);
            // 
            // createWebPage
            // 
            this.createWebPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.createWebPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.createWebPage.Glyph = null;
            this.createWebPage.Image = ((System.Drawing.Bitmap)(resources.GetObject("GreenButton5.Image")));
            this.createWebPage.Location = new System.Drawing.Point(8, 515);
            this.createWebPage.Name = "createWebPage";
            this.createWebPage.Size = new System.Drawing.Size(70, 32);
            this.createWebPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.createWebPage.TabIndex = 18;
            this.createWebPage.TabStop = false;
            this.createWebPage.Text = "Create";
            this.createWebPage.MaxTextLength = "Createx";
            this.createWebPage.Click += new System.EventHandler(this.createWebPage_Click);
            // 
            // thumbOuterPanel
            // 
            this.thumbOuterPanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.thumbOuterPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainBackgroundTexture.Image")));
            this.thumbOuterPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.thumbPanel});
            this.thumbOuterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.thumbOuterPanel.DockPadding.All = 6;
            this.thumbOuterPanel.Location = new System.Drawing.Point(170, 380);
            this.thumbOuterPanel.Name = "thumbOuterPanel";
            this.thumbOuterPanel.Size = new System.Drawing.Size(520, 172);
            this.thumbOuterPanel.TabIndex = 100;
            // 
            // thumbPanel
            // 
            this.thumbPanel.BackColor = System.Drawing.Color.LightYellow;
            this.thumbPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thumbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbPanel.DragSource = "";
            this.thumbPanel.Location = new System.Drawing.Point(6, 6);
            this.thumbPanel.Name = "thumbPanel";
            this.thumbPanel.PhotoCollection = null;
            this.thumbPanel.RedrawEnabled = true;
            this.thumbPanel.Size = new System.Drawing.Size(508, 164);
            this.thumbPanel.TabIndex = 21;
            this.thumbPanel.TabStop = true;
            this.thumbPanel.ThumbSize = new System.Drawing.Size(thumbScale[7], thumbScale[7]);
            this.thumbPanel.View = ((PhotoFinaleCore.DisplayDetail)(Config.GetValue("Thumbnail View")));
            this.thumbPanel.SelectionChanged += new PhotoFinaleCore.ThumbPanel.SelectionChangedEventHandler(this.thumbPanel_SelectionChanged);
            this.thumbPanel.RightClick += new PhotoFinaleCore.ThumbPanel.RightClickEventHandler(this.thumbPanel_RightClick);
            this.thumbPanel.ThumbDoubleClick += new PhotoFinaleCore.ThumbPanel.DoubleClickEventHandler(this.printPreview.DoubleClickAdd);
            this.thumbPanel.StatusInfoChanged += new PhotoFinaleCore.ThumbPanel.StatusInfoChangedEventHandler(this.StatusInfoChanged);
            this.thumbPanel.DisplayRangeChanged += new PhotoFinaleCore.ThumbPanel.DisplayRangeChangedEventHandler(this.thumbPanel_DisplayRangeChanged);
            // 
            // thumbZoomIn
            // 
            this.thumbZoomIn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.thumbZoomIn.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.thumbZoomIn.Glyph = null;
            this.thumbZoomIn.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoomIn.Image")));
            this.thumbZoomIn.Location = new System.Drawing.Point(20, 412);
            this.thumbZoomIn.Name = "thumbZoomIn";
            this.thumbZoomIn.Size = new System.Drawing.Size(23, 21);
            this.thumbZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.thumbZoomIn.TabIndex = 27;
            this.thumbZoomIn.TabStop = false;
            this.thumbZoomIn.Text = null;
            this.thumbZoomIn.Click += new System.EventHandler(this.thumbZoomIn_Click);
            // 
            // thumbZoomOut
            // 
            this.thumbZoomOut.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.thumbZoomOut.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.thumbZoomOut.Glyph = null;
            this.thumbZoomOut.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoomOut.Image")));
            this.thumbZoomOut.Location = new System.Drawing.Point(13, 525);
            this.thumbZoomOut.Name = "thumbZoomOut";
            this.thumbZoomOut.Size = new System.Drawing.Size(23, 21);
            this.thumbZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.thumbZoomOut.TabIndex = 28;
            this.thumbZoomOut.TabStop = false;
            this.thumbZoomOut.Text = null;
            this.thumbZoomOut.Click += new System.EventHandler(this.thumbZoomOut_Click);
            // 
            // thumbZoom_trackBar
            // 
            this.thumbZoom_trackBar.AutoSize = false;
            this.thumbZoom_trackBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.thumbZoom_trackBar.LargeChange = 3;
            this.thumbZoom_trackBar.Location = new System.Drawing.Point(-5, 422);
            this.thumbZoom_trackBar.Maximum = 13;
            this.thumbZoom_trackBar.Name = "thumbZoom_trackBar";
            this.thumbZoom_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.thumbZoom_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.thumbZoom_trackBar.TabIndex = 31;
            this.thumbZoom_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.thumbZoom_trackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thumbZoom_trackBar_MouseDown);
            this.thumbZoom_trackBar.Scroll += new System.EventHandler(this.thumbZoom_trackBar_Scroll);
            this.thumbZoom_trackBar.Value = 7;
            this.thumbZoom_trackBar.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.TrackBarMouseWheel_Event);
            this.thumbZoom_trackBar.Size = new System.Drawing.Size(LargeTrackBar, 113);
            // 
            // detailDisplayedLabel
            // 
            this.detailDisplayedLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.detailDisplayedLabel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.detailDisplayedLabel.Location = new System.Drawing.Point(56, 432);
            this.detailDisplayedLabel.Name = "detailDisplayedLabel";
            this.detailDisplayedLabel.Size = new System.Drawing.Size(66, 33);
            this.detailDisplayedLabel.TabIndex = SmallTrackBar;
            this.detailDisplayedLabel.Text = "Detail Displayed:";
            // 
            // detailDisplayed
            // 
            this.detailDisplayed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.detailDisplayed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.detailDisplayed.DropDownWidth = 63;
            this.detailDisplayed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.detailDisplayed.Location = new System.Drawing.Point(37, 465);
            this.detailDisplayed.Name = "detailDisplayed";
            this.detailDisplayed.Size = new System.Drawing.Size(68, 21);
            this.detailDisplayed.TabIndex = 29;
            this.detailDisplayed.DropDown += new System.EventHandler(this.detailDisplayed_DropDown);
            this.detailDisplayed.SelectedIndexChanged += new System.EventHandler(this.detailDisplayed_SelectedIndexChanged);
            // 
            // total
            // 
            this.total.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.total.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.total.Location = new System.Drawing.Point(61, 530);
            this.total.Name = "total";
            this.total.Size = new System.Drawing.Size(44, 14);
            this.total.TabIndex = 12;
            this.total.Text = "";
            this.total.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // range
            // 
            this.range.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.range.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.range.Location = new System.Drawing.Point(48, 500);
            this.range.Name = "range";
            this.range.Size = new System.Drawing.Size(71, 14);
            this.range.TabIndex = 11;
            this.range.Text = "";
            this.range.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // of
            // 
            this.of.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.of.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.of.Location = new System.Drawing.Point(61, 514);
            this.of.Name = "of";
            this.of.Size = new System.Drawing.Size(44, 14);
            this.of.TabIndex = PhotoTitleMargin;
            this.of.Text = "";
            this.of.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // viewerContextMenu
            // 
            this.viewerContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                               this.viewerContextMenu_Copy,
                                                                                               this.viewerContextMenu_SetWallpaper,
                                                                                               this.viewerContextMenu_PhotoProperties});
            this.ThumbContextMenu_Folders_NoItemsSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                                      this.ThumbContextMenu_Folders_CopyThumb,
                                                                                                                      this.menuSeparator15,
                                                                                                                      this.ThumbContextMenu_Folders_RenamePhoto,
                                                                                                                      this.ThumbContextMenu_Folders_DeletePhoto,
                                                                                                                      this.menuSeparator14,
                                                                                                                      this.ThumbContextMenu_Folders_PhotoProperties});
            // 
            // viewerContextMenu_Copy
            // 
            this.viewerContextMenu_Copy.Index = 0;
            this.viewerContextMenu_Copy.Text = "&Copy";
            this.viewerContextMenu_Copy.Click += new System.EventHandler(this.viewerContextMenu_Copy_Click);
            // 
            // viewerContextMenu_SetWallpaper
            // 
            this.viewerContextMenu_SetWallpaper.Index = 1;
            this.viewerContextMenu_SetWallpaper.Text = "Set Photo as &Desktop Wallpaper...";
            this.viewerContextMenu_SetWallpaper.Click += new System.EventHandler(this.viewerContextMenu_SetWallpaper_Click);
            // 
            // viewerContextMenu_PhotoProperties
            // 
            this.viewerContextMenu_PhotoProperties.Index = 2;
            this.viewerContextMenu_PhotoProperties.Text = "&Photo Properties...";
            this.viewerContextMenu_PhotoProperties.Click += new System.EventHandler(this.viewerContextMenu_PhotoProperties_Click);
            // 
            // ThumbContextMenu_Folders_PhotoProperties
            // 
            this.ThumbContextMenu_Folders_PhotoProperties.Index = 5;
            this.ThumbContextMenu_Folders_PhotoProperties.Text = "&Photo Properties...";
            this.ThumbContextMenu_Folders_PhotoProperties.Click += new System.EventHandler(this.ThumbContextMenu_Folders_PhotoProperties_Click);
            // 
            // ThumbContextMenu_Folders_CopyThumb
            // 
            this.ThumbContextMenu_Folders_CopyThumb.Index = 0;
            this.ThumbContextMenu_Folders_CopyThumb.Text = "&Copy Thumbnail";
            this.ThumbContextMenu_Folders_CopyThumb.Click += new System.EventHandler(this.ThumbContextMenu_Folders_CopyThumb_Click);
            // 
            // ThumbContextMenu_Folders_DeletePhoto
            // 
            this.ThumbContextMenu_Folders_DeletePhoto.Index = 3;
            this.ThumbContextMenu_Folders_DeletePhoto.Text = "&Delete Photo";
            this.ThumbContextMenu_Folders_DeletePhoto.Click += new System.EventHandler(this.ThumbContextMenu_Folders_DeletePhoto_Click);
            // 
            // ThumbContextMenu_Folders_RenamePhoto
            // 
            this.ThumbContextMenu_Folders_RenamePhoto.Index = 2;
            this.ThumbContextMenu_Folders_RenamePhoto.Text = "&Rename Photo...";
            this.ThumbContextMenu_Folders_RenamePhoto.Click += new System.EventHandler(this.Menu_Folders_RenamePhoto_Click);
            // 
            // menuSeparator15
            // 
            this.menuSeparator15.Index = 1;
            this.menuSeparator15.Text = "-";
            // 
            // menuSeparator14
            // 
            this.menuSeparator14.Index = 4;
            this.menuSeparator14.Text = "-";
            // 
            // verticalSplitter
            // 
            this.verticalSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.verticalSplitter.ImageHorizontal = null;
            this.verticalSplitter.ImageVertical = ((System.Drawing.Bitmap)(resources.GetObject("verticalSplitter.ImageVertical")));
            this.verticalSplitter.Location = new System.Drawing.Point(163, 0);
            this.verticalSplitter.Name = "verticalSplitter";
            this.verticalSplitter.Size = new System.Drawing.Size(7, 556);
            this.verticalSplitter.TabIndex = 3;
            this.verticalSplitter.TabStop = false;
            this.verticalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.verticalSplitter_SplitterMoved);
            // 
            // horizontalSplitter
            // 
            this.horizontalSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.horizontalSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalSplitter.ImageHorizontal = ((System.Drawing.Bitmap)(resources.GetObject("horizontalSplitter.ImageHorizontal")));
            this.horizontalSplitter.ImageVertical = null;
            this.horizontalSplitter.Location = new System.Drawing.Point(170, 373);
            this.horizontalSplitter.Name = "horizontalSplitter";
            this.horizontalSplitter.Size = new System.Drawing.Size(520, 7);
            this.horizontalSplitter.TabIndex = 4;
            this.horizontalSplitter.TabStop = false;
            this.horizontalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.horizontalSplitter_SplitterMoved);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 556);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                         this.mainPanel,
                                                                                         this.zoomPanel,
                                                                                         this.statusbarImagePanel});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(700, 22);
            this.statusBar.TabIndex = 5;
            this.statusBar.Text = "Photo Finale";
            // 
            // mainPanel
            // 
            this.mainPanel.Text = "Photo Finale";
            this.mainPanel.Width = 700;
            // 
            // zoomPanel
            // 
            this.zoomPanel.Text = " Zoom:";
            // 
            // statusbarImagePanel
            // 
            this.statusbarImagePanel.Width = 200;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.fileMenu,
                                                                                     this.editMenu,
                                                                                     this.albumMenu,
                                                                                     this.photoMenu,
                                                                                     this.menuItem8,
                                                                                     this.helpMenu});
            // 
            // fileMenu
            // 
            this.fileMenu.Index = 0;
            this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.fileMenu_Open,
                                                                                     this.fileMenu_Save,
                                                                                     this.fileMenu_SaveAs,
                                                                                     this.menuSeparator122,
                                                                                     this.fileMenu_PrintSetup,
                                                                                     this.fileMenu_PrintMultiPhoto,
                                                                                     this.menuSeparator7,
                                                                                     this.fileMenu_BuyPrints,
                                                                                     this.fileMenu_Separator18,
                                                                                     this.fileMenu_AutoFind,
                                                                                     this.menuSeparator999,
                                                                                     this.fileMenu_Separator1,
                                                                                     this.fileMenu_Camera,
                                                                                     this.fileMenu_Exit});
            this.fileMenu.Text = " &File ";
            this.fileMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // fileMenu_PrintSetup
            // 
            this.fileMenu_PrintSetup.Index = 4;
            this.fileMenu_PrintSetup.Text = "Print &Setup...";
            this.fileMenu_PrintSetup.Click += new System.EventHandler(this.fileMenu_PrintSetup_Click);
            // 
            // fileMenu_Open
            // 
            this.fileMenu_Open.Index = 0;
            this.fileMenu_Open.Text = "&Open...";
            this.fileMenu_Open.Click += new System.EventHandler(this.fileMenu_Open_Click);
            this.fileMenu_Open.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            // 
            // fileMenu_Save
            // 
            this.fileMenu_Save.Index = 1;
            this.fileMenu_Save.Text = "Sa&ve";
            this.fileMenu_Save.Click += new System.EventHandler(this.fileMenu_Save_Click);
            this.fileMenu_Save.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            // 
            // fileMenu_SaveAs
            // 
            this.fileMenu_SaveAs.Index = 2;
            this.fileMenu_SaveAs.Text = "Save &As...";
            this.fileMenu_SaveAs.Click += new System.EventHandler(this.fileMenu_SaveAs_Click);
            this.fileMenu_SaveAs.Shortcut = System.Windows.Forms.Shortcut.F12;
            // 
            // fileMenu_PrintMultiPhoto
            // 
            this.fileMenu_PrintMultiPhoto.Index = 5;
            this.fileMenu_PrintMultiPhoto.Text = "&Print...";
            this.fileMenu_PrintMultiPhoto.Click += new System.EventHandler(this.menuPrint_Click);
            this.fileMenu_PrintMultiPhoto.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            // 
            // menuSeparator7
            //             
            this.menuSeparator7.Index = 12;
            this.menuSeparator7.Text = "-";
            // 
            // fileMenu_BuyPrints
            // 
            this.fileMenu_BuyPrints.Index = 7;
            this.fileMenu_BuyPrints.Text = "&Buy Prints...";
            this.fileMenu_BuyPrints.Click += new System.EventHandler(this.buyPrints_Click);
            // 
            // fileMenu_Separator18
            // 
            this.fileMenu_Separator18.Index = 8;
            this.fileMenu_Separator18.Text = "-";
            // 
            // fileMenu_Exit
            // 
            this.fileMenu_Exit.Index = 13;
            this.fileMenu_Exit.Text = "E&xit";
            this.fileMenu_Exit.Click += new System.EventHandler(this.fileMenu_Exit_Click);
            // 
            // menuSeparator999
            // 
            this.menuSeparator999.Index = 6;
            this.menuSeparator999.Text = "-";
            // 
            // menuSeparator122
            // 
            this.menuSeparator122.Index = 3;
            this.menuSeparator122.Text = "-";
            // 
            // fileMenu_AutoFind
            // 
            this.fileMenu_AutoFind.Index = 9;
            this.fileMenu_AutoFind.Text = "&Find and Add New Photo Folders...";
            this.fileMenu_AutoFind.Click += new System.EventHandler(this.fileMenu_AutoFind_Click);
            // 
            // fileMenu_Separator1
            // 
            this.fileMenu_Separator1.Index = PhotoTitleMargin;
            this.fileMenu_Separator1.Text = "-";
            // 
            // fileMenu_Camera
            // 
            this.fileMenu_Camera.Index = 11;
            this.fileMenu_Camera.Text = "From &Camera, Scanner, CD, Card Reader...";
            this.fileMenu_Camera.Click += new System.EventHandler(this.fileMenu_CameraDownload_Click);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Index = 2;
            this.menuSeparator4.Text = "-";
            // 
            // editMenu
            // 
            this.editMenu.Index = 1;
            this.editMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.editMenu_Undo,
                                                                                     this.editMenu_Redo,
                                                                                     this.menuSeparator4,
                                                                                     this.editMenu_CopyViewer,
                                                                                     this.editMenu_CopyPhoto,
                                                                                     this.editMenu_Paste,
                                                                                     this.editMenu_DeletePhoto,
                                                                                     this.menuSeparator5,
                                                                                     this.editMenu_Options});
            this.editMenu.Text = " &Edit ";
            this.editMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // editMenu_Undo
            // 
            this.editMenu_Undo.Enabled = false;
            this.editMenu_Undo.Index = 0;
            this.editMenu_Undo.Text = "&Undo";
            this.editMenu_Undo.Click += new System.EventHandler(this.menuEditUndo_Click);
            this.editMenu_Undo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            // 
            // editMenu_Redo
            // 
            this.editMenu_Redo.Enabled = false;
            this.editMenu_Redo.Index = 1;
            this.editMenu_Redo.Text = "&Redo";
            this.editMenu_Redo.Click += new System.EventHandler(this.editMenu_Redo_Click);
            this.editMenu_Redo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            // 
            // editMenu_CopyViewer
            // 
            this.editMenu_CopyViewer.Index = 3;
            this.editMenu_CopyViewer.Text = "Copy &Viewer Photo";
            this.editMenu_CopyViewer.Click += new System.EventHandler(this.editMenu_CopyViewer_Click);
            // 
            // editMenu_CopyPhoto
            // 
            this.editMenu_CopyPhoto.Index = 4;
            this.editMenu_CopyPhoto.Text = "&Copy Full Size Photo";
            this.editMenu_CopyPhoto.Click += new System.EventHandler(this.editMenu_CopyPhoto_Click);
            this.editMenu_CopyPhoto.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            // 
            // editMenu_Paste
            // 
            this.editMenu_Paste.Enabled = true;
            this.editMenu_Paste.Index = 5;
            this.editMenu_Paste.Text = "&Paste";
            this.editMenu_Paste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.editMenu_Paste.Click += new System.EventHandler(this.editMenu_PastePhoto_Click);
            // 
            // editMenu_DeletePhoto
            // 
            this.editMenu_DeletePhoto.Enabled = false;
            this.editMenu_DeletePhoto.Index = 6;
            this.editMenu_DeletePhoto.Text = "&Delete";
            this.editMenu_DeletePhoto.Click += new System.EventHandler(this.editMenu_DeletePhoto_Click);
            // 
            // menuSeparator5
            // 
            this.menuSeparator5.Index = 7;
            this.menuSeparator5.Text = "-";
            // 
            // editMenu_Options
            // 
            this.editMenu_Options.Index = 8;
            this.editMenu_Options.Text = "&Options...";
            this.editMenu_Options.Click += new System.EventHandler(this.editMenu_Options_Click);
            // 
            // albumMenu
            // 
            this.albumMenu.Index = 2;
            this.albumMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.albumMenu_AddFolder,
                                                                                       this.albumMenu_Rename,
                                                                                       this.albumMenu_Delete,
                                                                                       this.albumMenu_Separator1,
                                                                                       this.albumMenu_RenameMultiple,
                                                                                       this.albumMenu_Separator2,
                                                                                       this.albumMenu_CreateWebPageFromAlbum,
                                                                                       this.albumMenu_Separator3,
                                                                                       this.albumMenu_Refresh});
            this.albumMenu.Text = " Photo Fol&der ";
            this.albumMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // albumMenu_AddFolder
            // 
            this.albumMenu_AddFolder.Index = 0;
            this.albumMenu_AddFolder.Text = "&Add Photo Folder...";
            this.albumMenu_AddFolder.Click += new System.EventHandler(this.albumMenu_AddPhotos_Click);
            this.albumMenu_AddFolder.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            // 
            // albumMenu_Rename
            // 
            this.albumMenu_Rename.Index = 1;
            this.albumMenu_Rename.Text = "Re&name...";
            this.albumMenu_Rename.Click += new System.EventHandler(this.albumMenu_Rename_Click);
            // 
            // albumMenu_Delete
            // 
            this.albumMenu_Delete.Index = 2;
            this.albumMenu_Delete.Text = "&Remove";
            this.albumMenu_Delete.Click += new System.EventHandler(this.albumMenu_Delete_Click);
            // 
            // albumMenu_Separator1
            // 
            this.albumMenu_Separator1.Index = 3;
            this.albumMenu_Separator1.Text = "-";
            // 
            // albumMenu_RenameMultiple
            // 
            this.albumMenu_RenameMultiple.Index = 4;
            this.albumMenu_RenameMultiple.Text = "Rename &Multiple Photos...";
            this.albumMenu_RenameMultiple.Click += new System.EventHandler(this.albumMenu_RenameMultiple_Click);
            // 
            // albumMenu_Separator2
            // 
            this.albumMenu_Separator2.Index = 5;
            this.albumMenu_Separator2.Text = "-";
            // 
            // albumMenu_CreateWebPageFromAlbum
            // 
            this.albumMenu_CreateWebPageFromAlbum.Index = 6;
            this.albumMenu_CreateWebPageFromAlbum.Text = "Create &Web Page from Photo Folder...";
            this.albumMenu_CreateWebPageFromAlbum.Click += new System.EventHandler(this.albumMenu_CreateWebPageFromAlbum_Click);
            // 
            // albumMenu_Separator3
            // 
            this.albumMenu_Separator3.Index = 7;
            this.albumMenu_Separator3.Text = "-";
            // 
            // albumMenu_Refresh
            // 
            this.albumMenu_Refresh.Index = 8;
            this.albumMenu_Refresh.Text = "&Refresh";
            this.albumMenu_Refresh.Click += new System.EventHandler(this.albumMenu_Refresh_Click);
            this.albumMenu_Refresh.Shortcut = System.Windows.Forms.Shortcut.F5;
            // 
            // photoMenu
            // 
            this.photoMenu.Index = 3;
            this.photoMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.photoMenu_LightColor,
                                                                                       this.photoMenu_mirror,
                                                                                       this.photoMenu_flip,
                                                                                       this.effectsMenu,
                                                                                       this.photoMenu_Separator2,
                                                                                       this.photoMenu_Resize,
                                                                                       this.photoMenu_Rename,
                                                                                       this.photoMenu_Separator3,
                                                                                       this.photoMenu_EmailPhoto,
                                                                                       this.photoMenu_Separator4,
                                                                                       this.photoMenu_PhotoProperties});
            this.photoMenu.Text = "  &Photo ";
            this.photoMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // photoMenu_LightColor
            // 
            this.photoMenu_LightColor.Index = 0;
            this.photoMenu_LightColor.Text = "&Light and Color...";
            this.photoMenu_LightColor.Click += new System.EventHandler(this.photoMenu_LightColor_Click);
            this.photoMenu_LightColor.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            // 
            // photoMenu_mirror
            // 
            this.photoMenu_mirror.Index = 1;
            this.photoMenu_mirror.Text = "Mi&rror";
            this.photoMenu_mirror.Click += new System.EventHandler(this.photoMenu_mirror_Click);
            // 
            // photoMenu_flip
            // 
            this.photoMenu_flip.Index = 2;
            this.photoMenu_flip.Text = "&Flip";
            this.photoMenu_flip.Click += new System.EventHandler(this.photoMenu_flip_Click);
            // 
            // effectsMenu
            // 
            this.effectsMenu.Index = 3;
            this.effectsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.effectsMenu_BlackAndWhite,
                                                                                        this.effectsMenu_Sepia,
                                                                                        this.effectsMenu_SoftFocus,
                                                                                        this.effectsMenu_Sharpen,
                                                                                        this.effectsMenu_RemoveNoise});
            this.effectsMenu.Text = "&Effects";
            this.effectsMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // photoMenu_Separator2
            // 
            this.photoMenu_Separator2.Index = 4;
            this.photoMenu_Separator2.Text = "-";
            // 
            // photoMenu_Resize
            // 
            this.photoMenu_Resize.Index = 5;
            this.photoMenu_Resize.Text = "Re&size...";
            this.photoMenu_Resize.Click += new System.EventHandler(this.photoMenu_Resize_Click);
            // 
            // photoMenu_Rename
            // 
            this.photoMenu_Rename.Index = 6;
            this.photoMenu_Rename.Text = "&Rename...";
            this.photoMenu_Rename.Click += new System.EventHandler(this.Menu_Folders_RenamePhoto_Click);
            // 
            // photoMenu_Separator3
            // 
            this.photoMenu_Separator3.Index = 7;
            this.photoMenu_Separator3.Text = "-";
            // 
            // photoMenu_EmailPhoto
            // 
            this.photoMenu_EmailPhoto.Index = 8;
            this.photoMenu_EmailPhoto.Text = "E-&Mail...";
            this.photoMenu_EmailPhoto.Click += new System.EventHandler(this.Menu_EmailPhoto_Click);
            // 
            // photoMenu_Separator4
            // 
            this.photoMenu_Separator4.Index = 9;
            this.photoMenu_Separator4.Text = "-";
            // 
            // photoMenu_PhotoProperties
            // 
            this.photoMenu_PhotoProperties.Index = PhotoTitleMargin;
            this.photoMenu_PhotoProperties.Text = "&Properties";
            this.photoMenu_PhotoProperties.Click += new System.EventHandler(this.menuPhotoProperties_Click);
            // 
            // menuSeparator222
            // 
            this.menuSeparator222.Index = 5;
            this.menuSeparator222.Text = "-";
            // 
            // effectsMenu_BlackAndWhite
            // 
            this.effectsMenu_BlackAndWhite.Index = 0;
            this.effectsMenu_BlackAndWhite.Text = "&Black and White";
            this.effectsMenu_BlackAndWhite.Click += new System.EventHandler(this.effectsMenu_BlackAndWhite_Click);
            // 
            // effectsMenu_Sepia
            // 
            this.effectsMenu_Sepia.Index = 1;
            this.effectsMenu_Sepia.Text = "&Sepia Tone";
            this.effectsMenu_Sepia.Click += new System.EventHandler(this.effectsMenu_Sepia_Click);
            // 
            // effectsMenu_SoftFocus
            // 
            this.effectsMenu_SoftFocus.Index = 2;
            this.effectsMenu_SoftFocus.Text = "Soft &Focus";
            this.effectsMenu_SoftFocus.Click += new System.EventHandler(this.effectsMenu_SoftFocus_Click);
            // 
            // effectsMenu_Sharpen
            // 
            this.effectsMenu_Sharpen.Index = 3;
            this.effectsMenu_Sharpen.Text = "S&harpen";
            this.effectsMenu_Sharpen.Click += new System.EventHandler(this.effectsMenu_Sharpen_Click);
            // 
            // effectsMenu_RemoveNoise
            // 
            this.effectsMenu_RemoveNoise.Index = 4;
            this.effectsMenu_RemoveNoise.Text = "&Remove Dust and Scratches";
            this.effectsMenu_RemoveNoise.Click += new System.EventHandler(this.effectsMenu_RemoveNoise_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 4;
            this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.albumMenu_Sort,
                                                                                      this.albumMenu_InfoDisplayed,
                                                                                      this.menuSeparator2,
                                                                                      this.viewMenu_SetWallpaper,
                                                                                      this.viewMenu_Separator2,
                                                                                      this.viewMenu_SlideShow});
            this.menuItem8.Text = " &View ";
            this.menuItem8.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // albumMenu_Sort
            // 
            this.albumMenu_Sort.Index = 0;
            this.albumMenu_Sort.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.albumMenu_SortFilename,
                                                                                           this.albumMenu_SortFileSize,
                                                                                           this.albumMenu_SortDateTaken});
            this.albumMenu_Sort.Text = "&Sort Thumbnails By";
            // 
            // albumMenu_SortFilename
            // 
            this.albumMenu_SortFilename.Checked = true;
            this.albumMenu_SortFilename.Index = 0;
            this.albumMenu_SortFilename.RadioCheck = true;
            this.albumMenu_SortFilename.Text = "&File Name";
            this.albumMenu_SortFilename.Click += new System.EventHandler(this.menuSortFilename_Click);
            // 
            // albumMenu_SortFileSize
            // 
            this.albumMenu_SortFileSize.Index = 1;
            this.albumMenu_SortFileSize.RadioCheck = true;
            this.albumMenu_SortFileSize.Text = "File &Size";
            this.albumMenu_SortFileSize.Click += new System.EventHandler(this.menuSortFileSize_Click);
            // 
            // albumMenu_SortDateTaken
            // 
            this.albumMenu_SortDateTaken.Index = 2;
            this.albumMenu_SortDateTaken.RadioCheck = true;
            this.albumMenu_SortDateTaken.Text = "&Date Taken";
            this.albumMenu_SortDateTaken.Click += new System.EventHandler(this.menuSortDateTaken_Click);
            // 
            // albumMenu_NoSort
            // 
            this.albumMenu_NoSort.Index = 4;
            this.albumMenu_NoSort.Text = "The Order I Put Them In (manual sorting)";
            this.albumMenu_NoSort.Click += new System.EventHandler(this.menuSortNone_Click);
            // 
            // albumMenu_InfoDisplayed
            // 
            this.albumMenu_InfoDisplayed.Index = 1;
            this.albumMenu_InfoDisplayed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                    this.albumMenu_PhotoOnly,
                                                                                                    this.albumMenu_SomeDetail,
                                                                                                    this.albumMenu_MoreDetail,
                                                                                                    this.albumMenu_TableView});
            this.albumMenu_InfoDisplayed.Text = "&Detail Displayed";
            // 
            // albumMenu_PhotoOnly
            // 
            this.albumMenu_PhotoOnly.Index = 0;
            this.albumMenu_PhotoOnly.RadioCheck = true;
            this.albumMenu_PhotoOnly.Text = "&Photo Only";
            this.albumMenu_PhotoOnly.Click += new System.EventHandler(this.albumMenu_PhotoOnly_Click);
            // 
            // albumMenu_SomeDetail
            // 
            this.albumMenu_SomeDetail.Index = 1;
            this.albumMenu_SomeDetail.RadioCheck = true;
            this.albumMenu_SomeDetail.Text = "Some Detail";
            this.albumMenu_SomeDetail.Click += new System.EventHandler(this.albumMenu_SomeDetail_Click);
            // 
            // albumMenu_MoreDetail
            // 
            this.albumMenu_MoreDetail.Index = 2;
            this.albumMenu_MoreDetail.RadioCheck = true;
            this.albumMenu_MoreDetail.Text = "More Detail";
            this.albumMenu_MoreDetail.Click += new System.EventHandler(this.albumMenu_MoreDetail_Click);
            // 
            // albumMenu_TableView
            // 
            this.albumMenu_TableView.Index = 3;
            this.albumMenu_TableView.RadioCheck = true;
            this.albumMenu_TableView.Text = "Table View";
            this.albumMenu_TableView.Click += new System.EventHandler(this.albumMenu_TableView_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Index = 2;
            this.menuSeparator2.Text = "-";
            // 
            // viewMenu_SetWallpaper
            // 
            this.viewMenu_SetWallpaper.Index = 3;
            this.viewMenu_SetWallpaper.Text = "Set Photo as &Desktop Wallpaper...";
            this.viewMenu_SetWallpaper.Click += new System.EventHandler(this.viewMenu_SetWallpaper_Click);
            // 
            // viewMenu_Separator2
            // 
            this.viewMenu_Separator2.Index = 4;
            this.viewMenu_Separator2.Text = "-";
            // 
            // viewMenu_SlideShow
            // 
            this.viewMenu_SlideShow.Index = 5;
            this.viewMenu_SlideShow.Text = "S&lide Show...";
            this.viewMenu_SlideShow.Click += new System.EventHandler(this.viewMenu_SlideShow_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.Index = 5;
            this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.helpMenu_Contents,
                                                                                     this.helpMenu_Index,
                                                                                     this.helpMenu_Search,
                                                                                     this.helpMenu_Tutorial,
                                                                                     this.helpMenu_Separator1,
                                                                                     this.helpMenu_Upgrade,
                                                                                     this.helpMenu_Separator2,
                                                                                     this.helpMenu_About});
            this.helpMenu.Text = " &Help ";
            this.helpMenu.Popup += new System.EventHandler(this.topMenuItem_Popup);
            // 
            // helpMenu_Contents
            // 
            this.helpMenu_Contents.Enabled = true;
            this.helpMenu_Contents.Index = 0;
            this.helpMenu_Contents.Text = "&Contents...";
            this.helpMenu_Contents.Click += new System.EventHandler(this.helpMenu_Contents_Click);
            // 
            // helpMenu_Index
            // 
            this.helpMenu_Index.Enabled = true;
            this.helpMenu_Index.Index = 1;
            this.helpMenu_Index.Text = "&Index...";
            this.helpMenu_Index.Click += new System.EventHandler(this.helpMenu_Index_Click);
            this.helpMenu_Index.Shortcut = System.Windows.Forms.Shortcut.F1;
            // 
            // helpMenu_Search
            // 
            this.helpMenu_Search.Enabled = true;
            this.helpMenu_Search.Index = 2;
            this.helpMenu_Search.Text = "&Search...";
            this.helpMenu_Search.Click += new System.EventHandler(this.helpMenu_Search_Click);
            this.helpMenu_Search.Shortcut = System.Windows.Forms.Shortcut.F2;
            // 
            // helpMenu_Tutorial
            // 
            this.helpMenu_Tutorial.Enabled = true;
            this.helpMenu_Tutorial.Index = 3;
            this.helpMenu_Tutorial.Text = "&Tutorial...";
            this.helpMenu_Tutorial.Click += new System.EventHandler(this.helpMenu_Tutorial_Click);
            this.helpMenu_Tutorial.Shortcut = System.Windows.Forms.Shortcut.F3;
            // 
            // helpMenu_Separator1
            // 
            this.helpMenu_Separator1.Index = 4;
            this.helpMenu_Separator1.Text = "-";
            // 
            // helpMenu_Upgrade
            // 
            this.helpMenu_Upgrade.Index = 5;
            this.helpMenu_Upgrade.Text = "&Check for updates...";
            this.helpMenu_Upgrade.Click += new System.EventHandler(this.CheckForUpdates_Click);
            // 
            // helpMenu_Separator2
            // 
            this.helpMenu_Separator2.Index = 6;
            this.helpMenu_Separator2.Text = "-";
            // 
            // helpMenu_About
            // 
            this.helpMenu_About.Index = 7;
            this.helpMenu_About.Text = "&About...";
            this.helpMenu_About.Click += new System.EventHandler(this.helpMenu_About_Click);
            // 
            // viewerTextPanel
            // 
            this.viewerTextPanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.viewerTextPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainBackgroundTexture.Image")));
            this.viewerTextPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.zoom1to1,
                                                                                          this.zoomFit,
                                                                                          this.zoomOut,
                                                                                          this.zoomIn,
                                                                                          this.zoomLabel,
                                                                                          this.viewerText});
            this.viewerTextPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.viewerTextPanel.Location = new System.Drawing.Point(0, 344);
            this.viewerTextPanel.Name = "viewerTextPanel";
            this.viewerTextPanel.Size = new System.Drawing.Size(520, 29);
            this.viewerTextPanel.TabIndex = 6;
            // 
            // zoom1to1
            // 
            this.zoom1to1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoom1to1.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.zoom1to1.Glyph = null;
            this.zoom1to1.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoom1to1.Image")));
            this.zoom1to1.Location = new System.Drawing.Point(482, 4);
            this.zoom1to1.Name = "zoom1to1";
            this.zoom1to1.Size = new System.Drawing.Size(31, 21);
            this.zoom1to1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.zoom1to1.TabIndex = 26;
            this.zoom1to1.TabStop = false;
            this.zoom1to1.Text = null;
            this.zoom1to1.Click += new System.EventHandler(this.zoom1to1_Click);
            // 
            // zoomFit
            // 
            this.zoomFit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoomFit.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.zoomFit.Glyph = null;
            this.zoomFit.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoomFit.Image")));
            this.zoomFit.Location = new System.Drawing.Point(447, 4);
            this.zoomFit.Name = "zoomFit";
            this.zoomFit.Size = new System.Drawing.Size(31, 21);
            this.zoomFit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.zoomFit.TabIndex = 25;
            this.zoomFit.TabStop = false;
            this.zoomFit.Text = null;
            this.zoomFit.Click += new System.EventHandler(this.zoomFit_Click);
            // 
            // zoomOut
            // 
            this.zoomOut.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoomOut.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.zoomOut.Glyph = null;
            this.zoomOut.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoomOut.Image")));
            this.zoomOut.Location = new System.Drawing.Point(415, 4);
            this.zoomOut.Name = "zoomOut";
            this.zoomOut.Size = new System.Drawing.Size(23, 21);
            this.zoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.zoomOut.TabIndex = 24;
            this.zoomOut.TabStop = false;
            this.zoomOut.Text = null;
            this.zoomOut.Click += new System.EventHandler(this.zoomOut_Click);
            // 
            // zoomIn
            // 
            this.zoomIn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoomIn.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.zoomIn.Glyph = null;
            this.zoomIn.Image = ((System.Drawing.Bitmap)(resources.GetObject("zoomIn.Image")));
            this.zoomIn.Location = new System.Drawing.Point(388, 4);
            this.zoomIn.Name = "zoomIn";
            this.zoomIn.Size = new System.Drawing.Size(23, 21);
            this.zoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.zoomIn.TabIndex = 23;
            this.zoomIn.TabStop = false;
            this.zoomIn.Text = null;
            this.zoomIn.Click += new System.EventHandler(this.zoomIn_Click);
            // 
            // zoomLabel
            // 
            this.zoomLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoomLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.zoomLabel.Location = new System.Drawing.Point(349, 8);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(46, 16);
            this.zoomLabel.TabIndex = 22;
            this.zoomLabel.Text = "Zoom:";
            // 
            // viewerText
            // 
            this.viewerText.AutoSize = false;
            this.viewerText.BackColor = System.Drawing.Color.White;
            this.viewerText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viewerText.Location = new System.Drawing.Point(6, 5);
            this.viewerText.Name = "viewerText";
            this.viewerText.Size = new System.Drawing.Size(330, 18);
            this.viewerText.TabIndex = 27;
            this.viewerText.Text = "";
            this.viewerText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.White;
            this.viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viewer.Location = new System.Drawing.Point(6, 6);
            this.viewer.Name = "viewer";
            this.viewer.RedrawEnabled = true;
            this.viewer.Size = new System.Drawing.Size(506, 330);
            this.viewer.TabIndex = 8;
            this.viewer.Zoom = 1605;
            this.viewer.ZoomMode = PhotoFinaleCore.ViewerZoomMode.Fit;
            this.viewer.StatusInfoChanged += new PhotoFinaleCore.Viewer.StatusInfoChangedEventHandler(this.StatusInfoChanged);
            this.viewer.ZoomChanged += new PhotoFinaleCore.Viewer.ZoomChangedEventHandler(this.viewer_ZoomChanged);
            this.viewer.RightClick += new PhotoFinaleCore.Viewer.RightClickEventHandler(this.viewer_RightClick);
            this.viewer.DragDrop += new System.Windows.Forms.DragEventHandler(this.viewer_DragDrop);
            this.viewer.AllowDrop = true;
            // 
            // viewerPanel
            // 
            this.viewerPanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.viewerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainBackgroundTexture.Image")));
            this.viewerPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.viewer,
                                                                                      this.viewerTextPanel});
            this.viewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerPanel.Location = new System.Drawing.Point(170, 0);
            this.viewerPanel.Name = "viewerPanel";
            this.viewerPanel.Size = new System.Drawing.Size(520, 373);
            this.viewerPanel.TabIndex = 7;
            // 
            // ThumbContextMenu_WebPage_NoItemsSelected
            // 
            this.ThumbContextMenu_WebPage_NoItemsSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                                     this.ThumbContextMenu_WebPage_PhotoProperties,
                                                                                                                     this.ThumbContextMenu_WebPage_NoItemsSelected_Separator1,
                                                                                                                     this.ThumbContextMenu_WebPage_CopyThumb,
                                                                                                                     this.menuSeparator13,
                                                                                                                     this.ThumbContextMenu_WebPage_RemovePhotoFromPage});
            // 
            // ThumbContextMenu_WebPage_CopyThumb
            // 
            this.ThumbContextMenu_WebPage_CopyThumb.Index = 0;
            this.ThumbContextMenu_WebPage_CopyThumb.Text = "Copy &Thumbnail";
            this.ThumbContextMenu_WebPage_CopyThumb.Click += new System.EventHandler(this.ThumbContextMenu_WebPage_CopyThumb_Click);
            // 
            // menuSeparator13
            // 
            this.menuSeparator13.Index = 1;
            this.menuSeparator13.Text = "-";
            // 
            // ThumbContextMenu_WebPage_RemovePhotoFromPage
            // 
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage.Index = 2;
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage.Text = "&Remove from Web Page";
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage.Click += new System.EventHandler(this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Click);
            // 
            // ThumbContextMenu_WebPage_NoItemsSelected_Separator1
            // 
            this.ThumbContextMenu_WebPage_NoItemsSelected_Separator1.Index = 3;
            this.ThumbContextMenu_WebPage_NoItemsSelected_Separator1.Text = "-";
            // 
            // ThumbContextMenu_WebPage_PhotoProperties
            // 
            this.ThumbContextMenu_WebPage_PhotoProperties.Index = 4;
            this.ThumbContextMenu_WebPage_PhotoProperties.Text = "&Properties";
            this.ThumbContextMenu_WebPage_PhotoProperties.Click += new System.EventHandler(this.ThumbContextMenu_WebPage_PhotoProperties_Click);
            // 
            // webPagesListContextMenu
            // 
            this.webPagesListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                     this.webPagesListContextMenu_PageProperties,
                                                                                                     this.webPagesListContextMenu_ViewInBrowser,
                                                                                                     this.menuSeparator1,
                                                                                                     this.webPagesListContextMenu_DeletePage});
            // 
            // webPagesListContextMenu_PageProperties
            // 
            this.webPagesListContextMenu_PageProperties.Index = 0;
            this.webPagesListContextMenu_PageProperties.Text = "&Web Page Properties...";
            this.webPagesListContextMenu_PageProperties.Click += new System.EventHandler(this.menuWebPageProperties_Click);
            // 
            // webPagesListContextMenu_ViewInBrowser
            // 
            this.webPagesListContextMenu_ViewInBrowser.Index = 1;
            this.webPagesListContextMenu_ViewInBrowser.Text = "&View in Browser...";
            this.webPagesListContextMenu_ViewInBrowser.Click += new System.EventHandler(this.webPagesListContextMenu_ViewInBrowser_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Index = 2;
            this.menuSeparator1.Text = "-";
            // 
            // webPagesListContextMenu_DeletePage
            // 
            this.webPagesListContextMenu_DeletePage.Index = 3;
            this.webPagesListContextMenu_DeletePage.Text = "&Delete Web Page";
            this.webPagesListContextMenu_DeletePage.Click += new System.EventHandler(this.menuWebPageDelete_Click);
            // 
            // toolPanelContainer
            // 
            this.toolPanelContainer.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.toolPanelContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                             this.mainToolPanel,
                                                                                             this.redeyePanel,
                                                                                             this.cropPanel,
                                                                                             this.printPanel});
            this.toolPanelContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolPanelContainer.Location = new System.Drawing.Point(690, 0);
            this.toolPanelContainer.Name = "toolPanelContainer";
            this.toolPanelContainer.Size = new System.Drawing.Size(114, 556);
            this.toolPanelContainer.TabIndex = PhotoTitleMargin;
            // 
            // mainToolPanel
            // 
            this.mainToolPanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.mainToolPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainBackgroundTexture.Image")));
            this.mainToolPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.thumbZoomIn,
                                                                                         this.thumbZoomOut,
                                                                                         this.rotateLeft,
                                                                                         this.printButton,
                                                                                         this.buyPrintsButton,
                                                                                         this.smartFix,
                                                                                         this.slideShowButton,
                                                                                         this.previousButton,
                                                                                         this.nextButton,
                                                                                         this.rotateRight,
                                                                                         this.cropButton,
                                                                                         this.fixredeyeButton,
                                                                                         this.detailDisplayed,
                                                                                         this.total,
                                                                                         this.of,
                                                                                         this.range,
                                                                                         this.detailDisplayedLabel,
                                                                                         this.thumbZoom_trackBar});
            this.mainToolPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mainToolPanel.Name = "mainToolPanel";
            this.mainToolPanel.Size = new System.Drawing.Size(ToolPanelWidth, 556);
            this.mainToolPanel.TabIndex = 36;
            this.mainToolPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // 
            // rotateLeft
            // 
            this.rotateLeft.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.rotateLeft.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton4RotateLeft.png" );
            this.rotateLeft.Location = new System.Drawing.Point(58, 136);
            this.rotateLeft.Name = "rotateLeft";
            this.rotateLeft.Size = new System.Drawing.Size(48, 34);
            this.rotateLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.rotateLeft.TabIndex = 17;
            this.rotateLeft.TabStop = false;
            this.rotateLeft.Click += new System.EventHandler(this.rotateLeft_Click);
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.printButton.Glyph = null;
            this.printButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.printButton.Location = new System.Drawing.Point(4, 323);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(100, 32);
            this.printButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.printButton.TabIndex = 15;
            this.printButton.TabStop = false;
            this.printButton.Text = "Print";
            this.printButton.MaxTextLength = ToolButtonMaxText;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // buyPrintsButton
            // 
            this.buyPrintsButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.buyPrintsButton.Glyph = null;
            this.buyPrintsButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.buyPrintsButton.Location = new System.Drawing.Point(4, 360);
            this.buyPrintsButton.Name = "buyPrintsButton";
            this.buyPrintsButton.Size = new System.Drawing.Size(100, 32);
            this.buyPrintsButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.buyPrintsButton.TabIndex = 15;
            this.buyPrintsButton.TabStop = false;
            this.buyPrintsButton.Text = "Buy Prints";
            this.buyPrintsButton.MaxTextLength = ToolButtonMaxText;
            this.buyPrintsButton.Click += new System.EventHandler(this.buyPrints_Click);
            // 
            // smartFix
            // 
            this.smartFix.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.smartFix.Glyph = null;
            this.smartFix.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.smartFix.Location = new System.Drawing.Point(4, 11);
            this.smartFix.Name = "smartFix";
            this.smartFix.Size = new System.Drawing.Size(100, 32);
            this.smartFix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.smartFix.TabIndex = 14;
            this.smartFix.TabStop = false;
            this.smartFix.Text = "Auto Light";
            this.smartFix.MaxTextLength = ToolButtonMaxText;
            this.smartFix.Click += new System.EventHandler(this.smartFix_Click);
            // 
            // slideShowButton
            // 
            this.slideShowButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.slideShowButton.Glyph = null;
            this.slideShowButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.slideShowButton.Location = new System.Drawing.Point(4, 273);
            this.slideShowButton.Name = "slideShowButton";
            this.slideShowButton.Size = new System.Drawing.Size(100, 32);
            this.slideShowButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.slideShowButton.TabIndex = 13;
            this.slideShowButton.TabStop = false;
            this.slideShowButton.Text = "Slide Show";
            this.slideShowButton.MaxTextLength = ToolButtonMaxText;
            this.slideShowButton.Click += new System.EventHandler(this.slideShowButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.previousButton.Glyph = null;
            this.previousButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.previousButton.Location = new System.Drawing.Point(4, 223);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(100, 32);
            this.previousButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.previousButton.TabIndex = 12;
            this.previousButton.TabStop = false;
            this.previousButton.Text = "< Previous";
            this.previousButton.MaxTextLength = ToolButtonMaxText;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.nextButton.Glyph = null;
            this.nextButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.nextButton.Location = new System.Drawing.Point(4, 186);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(100, 32);
            this.nextButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.nextButton.TabIndex = 11;
            this.nextButton.TabStop = false;
            this.nextButton.Text = "Next >";
            this.nextButton.MaxTextLength = ToolButtonMaxText;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // rotateRight
            // 
            this.rotateRight.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.rotateRight.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton4RotateRight.png" );
            this.rotateRight.Location = new System.Drawing.Point(4, 136);
            this.rotateRight.Name = "rotateRight";
            this.rotateRight.Size = new System.Drawing.Size(48, 34);
            this.rotateRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.rotateRight.TabIndex = PhotoTitleMargin;
            this.rotateRight.TabStop = false;
            this.rotateRight.Click += new System.EventHandler(this.rotateRight_Click);
            // 
            // cropButton
            // 
            this.cropButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.cropButton.Glyph = null;
            this.cropButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.cropButton.Location = new System.Drawing.Point(4, 99);
            this.cropButton.Name = "cropButton";
            this.cropButton.Size = new System.Drawing.Size(100, 32);
            this.cropButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.cropButton.TabIndex = 9;
            this.cropButton.TabStop = false;
            this.cropButton.Text = "Crop";
            this.cropButton.MaxTextLength = ToolButtonMaxText;
            this.cropButton.Click += new System.EventHandler(this.cropButton_Click);
            // 
            // fixredeyeButton
            // 
            this.fixredeyeButton.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.fixredeyeButton.Glyph = null;
            this.fixredeyeButton.Image = PhotoFinaleCore.Utility.GetAssemblyBitmap( System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.GreenButton9.png" );
            this.fixredeyeButton.Location = new System.Drawing.Point(4, 49);
            this.fixredeyeButton.Name = "fixredeyeButton";
            this.fixredeyeButton.Size = new System.Drawing.Size(100, 32);
            this.fixredeyeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.fixredeyeButton.TabIndex = 8;
            this.fixredeyeButton.TabStop = false;
            this.fixredeyeButton.Text = "Red Eye";
            this.fixredeyeButton.MaxTextLength = ToolButtonMaxText;
            this.fixredeyeButton.Click += new System.EventHandler(this.fixredeyeButton_Click);
            // 
            // redeyePanel
            // 
            this.redeyePanel.Visible = false;
            this.redeyePanel.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.redeyePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.redeyePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.redeyeDarkeningSlider,
                                                                                       this.redeyeStrengthSlider,
                                                                                       this.redeyeStrengthValue,
                                                                                       this.redeyeDarkeningValue,
                                                                                       this.redeyeDarkeningLabel,
                                                                                       this.redeyePanelIcon,
                                                                                       this.redeyeTitle3,
                                                                                       this.redeyeTitle2,
                                                                                       this.redeyeStrengthLabel,
                                                                                       this.redeyeTitle1,
                                                                                       this.redeyeInstructions,
                                                                                       this.redEyeDone,
                                                                                       this.blendingBrushLabel,
                                                                                       this.undoBrushLabel});
            this.redeyePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.redeyePanel.Name = "redeyePanel";
            this.redeyePanel.Size = new System.Drawing.Size(114, 556);
            this.redeyePanel.TabIndex = 37;
            // 
            // redeyeStrengthSlider
            // 
            this.redeyeStrengthSlider.AutoSize = true;
            this.redeyeStrengthSlider.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.redeyeStrengthSlider.LargeChange = 2;
            this.redeyeStrengthSlider.Location = new System.Drawing.Point(7, 450);
            this.redeyeStrengthSlider.Name = "redeyeStrengthSlider";
            this.redeyeStrengthSlider.Size = new System.Drawing.Size(98, 45);
            this.redeyeStrengthSlider.TabIndex = 24;
            this.redeyeStrengthSlider.TabStop = false;
            this.redeyeStrengthSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.redeyeStrengthSlider.Value = 4;
            this.redeyeStrengthSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.redeyeStrengthSlider_MouseDown);
            this.redeyeStrengthSlider.Scroll += new System.EventHandler(this.redeyeStrengthSlider_Scroll);
            // 
            // redeyeDarkeningLabel
            // 
            this.redeyeDarkeningLabel.AutoSize = true;
            this.redeyeDarkeningLabel.BackColor = System.Drawing.Color.Transparent;
            this.redeyeDarkeningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeDarkeningLabel.Location = new System.Drawing.Point(12, 375);
            this.redeyeDarkeningLabel.Name = "redeyeDarkeningLabel";
            this.redeyeDarkeningLabel.Size = new System.Drawing.Size(95, 15);
            this.redeyeDarkeningLabel.TabIndex = 29;
            this.redeyeDarkeningLabel.Text = "Darkness:";
            // 
            // redeyeDarkeningValue
            // 
            this.redeyeDarkeningValue.BackColor = System.Drawing.Color.Transparent;
            this.redeyeDarkeningValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeDarkeningValue.Location = new System.Drawing.Point(73, 375);
            this.redeyeDarkeningValue.Name = "redeyeDarkeningValue";
            this.redeyeDarkeningValue.Size = new System.Drawing.Size(LargeTrackBar, 14);
            this.redeyeDarkeningValue.TabIndex = 31;
            this.redeyeDarkeningValue.Text = "4";
            // 
            // redeyeDarkeningSlider
            // 
            this.redeyeDarkeningSlider.AutoSize = false;
            this.redeyeDarkeningSlider.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.redeyeDarkeningSlider.LargeChange = 2;
            this.redeyeDarkeningSlider.Location = new System.Drawing.Point(7, 390);
            this.redeyeDarkeningSlider.Name = "redeyeDarkeningSlider";
            this.redeyeDarkeningSlider.Size = new System.Drawing.Size(98, LargeTrackBar);
            this.redeyeDarkeningSlider.TabIndex = 24;
            this.redeyeDarkeningSlider.TabStop = false;
            this.redeyeDarkeningSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.redeyeDarkeningSlider.Value = 4;
            this.redeyeDarkeningSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.redeyeDarkeningSlider_MouseDown);
            this.redeyeDarkeningSlider.Scroll += new System.EventHandler(this.redeyeDarkeningSlider_Scroll);
            // 
            // redeyeInstructions
            // 
            this.redeyeInstructions.BackColor = System.Drawing.Color.Transparent;
            this.redeyeInstructions.Location = new System.Drawing.Point(13, 127);
            this.redeyeInstructions.Name = "redeyeInstructions";
            this.redeyeInstructions.Size = new System.Drawing.Size(94, 100);
            this.redeyeInstructions.TabIndex = 14;
            this.redeyeInstructions.Text = "Zoom in very closely on the eyes, and brush away red coloring";
            // 
            // redeyePanelIcon
            // 
            this.redeyePanelIcon.Image = ((System.Drawing.Image)(resources.GetObject("redeyePanelIcon.Image")));
            this.redeyePanelIcon.Location = new System.Drawing.Point(59, 54);
            this.redeyePanelIcon.Name = "redeyePanelIcon";
            this.redeyePanelIcon.Size = new System.Drawing.Size(44, 38);
            this.redeyePanelIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.redeyePanelIcon.TabIndex = 16;
            this.redeyePanelIcon.TabStop = false;
            // 
            // redeyeTitle1
            // 
            this.redeyeTitle1.BackColor = System.Drawing.Color.Transparent;
            this.redeyeTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeTitle1.Location = new System.Drawing.Point(PhotoTitleMargin, 35);
            this.redeyeTitle1.Name = "redeyeTitle1";
            this.redeyeTitle1.Size = new System.Drawing.Size(90, 25);
            this.redeyeTitle1.TabIndex = 13;
            this.redeyeTitle1.Text = "Remove";
            // 
            // redeyeTitle2
            // 
            this.redeyeTitle2.BackColor = System.Drawing.Color.Transparent;
            this.redeyeTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeTitle2.Location = new System.Drawing.Point(PhotoTitleMargin, 57);
            this.redeyeTitle2.Name = "redeyeTitle2";
            this.redeyeTitle2.Size = new System.Drawing.Size(46, 25);
            this.redeyeTitle2.TabIndex = 20;
            this.redeyeTitle2.Text = "Red";
            // 
            // redeyeTitle3
            // 
            this.redeyeTitle3.BackColor = System.Drawing.Color.Transparent;
            this.redeyeTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeTitle3.Location = new System.Drawing.Point(PhotoTitleMargin, 79);
            this.redeyeTitle3.Name = "redeyeTitle3";
            this.redeyeTitle3.Size = new System.Drawing.Size(46, 25);
            this.redeyeTitle3.TabIndex = 109;
            this.redeyeTitle3.Text = "Eye";
            // 
            // redeyeStrengthLabel
            // 
            this.redeyeStrengthLabel.BackColor = System.Drawing.Color.Transparent;
            this.redeyeStrengthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeStrengthLabel.Location = new System.Drawing.Point(12, 435);
            this.redeyeStrengthLabel.Name = "redeyeStrengthLabel";
            this.redeyeStrengthLabel.Size = new System.Drawing.Size(95, 15);
            this.redeyeStrengthLabel.TabIndex = 19;
            this.redeyeStrengthLabel.Text = "Fill strength:";
            // 
            // redeyeStrengthValue
            // 
            this.redeyeStrengthValue.BackColor = System.Drawing.Color.Transparent;
            this.redeyeStrengthValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redeyeStrengthValue.Location = new System.Drawing.Point(80, 435);
            this.redeyeStrengthValue.Name = "redeyeStrengthValue";
            this.redeyeStrengthValue.Size = new System.Drawing.Size(SmallTrackBar, 14);
            this.redeyeStrengthValue.TabIndex = 21;
            this.redeyeStrengthValue.Text = "4";
            // 
            // redEyeDone
            // 
            this.redEyeDone.BackColor = System.Drawing.SystemColors.Control;
            this.redEyeDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.redEyeDone.Location = new System.Drawing.Point(16, 226);
            this.redEyeDone.Name = "redEyeDone";
            this.redEyeDone.Size = new System.Drawing.Size(75, 24);
            this.redEyeDone.TabIndex = 15;
            this.redEyeDone.TabStop = false;
            this.redEyeDone.Text = "Done";
            this.redEyeDone.Click += new System.EventHandler(this.redEyeDone_Click);
            // 
            // blendingBrushLabel
            // 
            this.blendingBrushLabel.BackColor = System.Drawing.Color.Transparent;
            this.blendingBrushLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.blendingBrushLabel.Location = new System.Drawing.Point(PhotoTitleMargin, 518);
            this.blendingBrushLabel.Name = "blendingBrushLabel";
            this.blendingBrushLabel.Size = new System.Drawing.Size(105, 13);
            this.blendingBrushLabel.TabIndex = 14;
            this.blendingBrushLabel.Text = "Shift - Blending Brush";
            // 
            // undoBrushLabel
            // 
            this.undoBrushLabel.BackColor = System.Drawing.Color.Transparent;
            this.undoBrushLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.undoBrushLabel.Location = new System.Drawing.Point(PhotoTitleMargin, 535);
            this.undoBrushLabel.Name = "undoBrushLabel";
            this.undoBrushLabel.Size = new System.Drawing.Size(105, 13);
            this.undoBrushLabel.TabIndex = 14;
            this.undoBrushLabel.Text = "Ctrl - Undo Brush";
            // 
            // cropPanel
            // 
            this.cropPanel.Visible = false;
            this.cropPanel.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.cropPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cropPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.cropSizeList,
                                                                                     this.cropApply,
                                                                                     this.cropCancel,
                                                                                     this.cropIcon,
                                                                                     this.cropTitleLabel,
                                                                                     this.cropSizeListLabel,
                                                                                     this.cropDescriptionLabel});
            this.cropPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.cropPanel.Name = "cropPanel";
            this.cropPanel.Size = new System.Drawing.Size(114, 556);
            this.cropPanel.TabIndex = 35;
            // 
            // cropSizeList
            // 
            this.cropSizeList.AutoArrange = false;
            this.cropSizeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                            this.columnHeader5});
            this.cropSizeList.FullRowSelect = true;
            this.cropSizeList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.cropSizeList.HideSelection = false;
            this.cropSizeList.Location = new System.Drawing.Point(6, 293);
            this.cropSizeList.MultiSelect = false;
            this.cropSizeList.Name = "cropSizeList";
            this.cropSizeList.Scrollable = false;
            this.cropSizeList.Size = new System.Drawing.Size(95, 230);
            this.cropSizeList.TabIndex = 15;
            this.cropSizeList.View = System.Windows.Forms.View.Details;
            this.cropSizeList.SelectedIndexChanged += new System.EventHandler(this.cropSizeList_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 300;
            // 
            // cropApply
            // 
            this.cropApply.BackColor = System.Drawing.SystemColors.Control;
            this.cropApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.cropApply.Location = new System.Drawing.Point(PhotoTitleMargin, 175);
            this.cropApply.Name = "cropApply";
            this.cropApply.Size = new System.Drawing.Size(75, 24);
            this.cropApply.TabIndex = 14;
            this.cropApply.Text = "Apply";
            this.cropApply.Click += new System.EventHandler(this.cropApply_Click);
            // 
            // cropCancel
            // 
            this.cropCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cropCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.cropCancel.Location = new System.Drawing.Point(PhotoTitleMargin, 207);
            this.cropCancel.Name = "cropCancel";
            this.cropCancel.Size = new System.Drawing.Size(75, 24);
            this.cropCancel.TabIndex = 13;
            this.cropCancel.Text = "Cancel";
            this.cropCancel.Click += new System.EventHandler(this.cropCancel_Click);
            // 
            // cropIcon
            // 
            this.cropIcon.BackColor = System.Drawing.Color.Transparent;
            this.cropIcon.Image = ((System.Drawing.Image)(resources.GetObject("cropIcon.Image")));
            this.cropIcon.Location = new System.Drawing.Point(60, 36);
            this.cropIcon.Name = "cropIcon";
            this.cropIcon.Size = new System.Drawing.Size(44, 35);
            this.cropIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cropIcon.TabIndex = 12;
            this.cropIcon.TabStop = false;
            // 
            // cropTitleLabel
            // 
            this.cropTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.cropTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.cropTitleLabel.Location = new System.Drawing.Point(8, 43);
            this.cropTitleLabel.Name = "cropTitleLabel";
            this.cropTitleLabel.Size = new System.Drawing.Size(70, 28);
            this.cropTitleLabel.TabIndex = 9;
            this.cropTitleLabel.Text = "Crop";
            // 
            // cropSizeListLabel
            // 
            this.cropSizeListLabel.BackColor = System.Drawing.Color.Transparent;
            this.cropSizeListLabel.Location = new System.Drawing.Point(8, 275);
            this.cropSizeListLabel.Name = "cropSizeListLabel";
            this.cropSizeListLabel.Size = new System.Drawing.Size(93, 16);
            this.cropSizeListLabel.TabIndex = PhotoTitleMargin;
            this.cropSizeListLabel.Text = "Photo Size:";
            // 
            // cropDescriptionLabel
            // 
            this.cropDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.cropDescriptionLabel.Location = new System.Drawing.Point(8, 75);
            this.cropDescriptionLabel.Name = "cropDescriptionLabel";
            this.cropDescriptionLabel.Size = new System.Drawing.Size(97, 72);
            this.cropDescriptionLabel.TabIndex = 11;
            this.cropDescriptionLabel.Text = "Adjust the cropping rectangle to select the area of the photo to keep";
            // 
            // printPanel
            // 
            this.printPanel.Visible = false;
            this.printPanel.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.printPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.printPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.printIcon,
                                                                                     this.printPanelPrintButton,
                                                                                     this.printSizeCategory,
                                                                                     this.printSizeCatLabel,
                                                                                     this.printLabel,
                                                                                     this.printSizeList,
                                                                                     this.printLandscape,
                                                                                     this.printPortrait,
                                                                                     this.printSameForAll,
                                                                                     this.printSizeLabel,
                                                                                     this.printLongLabel,
                                                                                     this.printPanelCancel});
            this.printPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.printPanel.Name = "printPanel";
            this.printPanel.Size = new System.Drawing.Size(130, 556);
            this.printPanel.TabIndex = 36;
            // 
            // printIcon
            // 
            this.printIcon.BackColor = System.Drawing.Color.Transparent;
            this.printIcon.Image = ((System.Drawing.Image)(resources.GetObject("printIcon.Image")));
            this.printIcon.Location = new System.Drawing.Point(61, 19);
            this.printIcon.Name = "printIcon";
            this.printIcon.Size = new System.Drawing.Size(33, 37);
            this.printIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.printIcon.TabIndex = 11;
            this.printIcon.TabStop = false;
            // 
            // printLongLabel
            // 
            this.printLongLabel.BackColor = System.Drawing.Color.Transparent;
            this.printLongLabel.Location = new System.Drawing.Point(9, 62);
            this.printLongLabel.Name = "printLongLabel";
            this.printLongLabel.Size = new System.Drawing.Size(116, 55);
            this.printLongLabel.TabIndex = 8;
            this.printLongLabel.Text = "Select a photo size, then drag photos on to the page";
            // 
            // printPanelPrintButton
            // 
            this.printPanelPrintButton.BackColor = System.Drawing.SystemColors.Control;
            this.printPanelPrintButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.printPanelPrintButton.Location = new System.Drawing.Point(9, 132);
            this.printPanelPrintButton.Name = "printPanelPrintButton";
            this.printPanelPrintButton.Size = new System.Drawing.Size(75, 24);
            this.printPanelPrintButton.TabIndex = 9;
            this.printPanelPrintButton.Text = "Print...";
            this.printPanelPrintButton.Click += new System.EventHandler(this.printPanelPrintButton_Click);
            // 
            // printLabel
            // 
            this.printLabel.BackColor = System.Drawing.Color.Transparent;
            this.printLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.printLabel.Location = new System.Drawing.Point(4, SmallTrackBar);
            this.printLabel.Name = "printLabel";
            this.printLabel.Size = new System.Drawing.Size(60, 24);
            this.printLabel.TabIndex = 7;
            this.printLabel.Text = "Print";
            // 
            // printSizeCatLabel
            // 
            this.printSizeCatLabel.Location = new System.Drawing.Point(9, 220);
            this.printSizeCatLabel.Name = "printSizeCatLabel";
            this.printSizeCatLabel.Size = new System.Drawing.Size(92, 13);
            this.printSizeCatLabel.TabIndex = 2;
            this.printSizeCatLabel.Text = "Paper:";
            // 
            // printSizeCategory
            // 
            this.printSizeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printSizeCategory.DropDownWidth = 120;
            this.printSizeCategory.Location = new System.Drawing.Point(9, 236);
            this.printSizeCategory.MaxDropDownItems = 17;
            this.printSizeCategory.Name = "printSizeCategory";
            this.printSizeCategory.Size = new System.Drawing.Size(116, 21);
            this.printSizeCategory.TabIndex = 1;
            this.printSizeCategory.SelectedIndexChanged += new System.EventHandler(this.printSizeCategory_SelectedIndexChanged);
            // 
            // printSizeLabel
            // 
            this.printSizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.printSizeLabel.Location = new System.Drawing.Point(9, 260);
            this.printSizeLabel.Name = "printSizeLabel";
            this.printSizeLabel.Size = new System.Drawing.Size(92, 13);
            this.printSizeLabel.TabIndex = 6;
            this.printSizeLabel.Text = "Photo Size:";
            // 
            // printSizeList
            // 
            this.printSizeList.AutoArrange = false;
            this.printSizeList.FullRowSelect = true;
            this.printSizeList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.printSizeList.HideSelection = false;
            this.printSizeList.Location = new System.Drawing.Point(9, 276);
            this.printSizeList.MultiSelect = false;
            this.printSizeList.Name = "printSizeList";
            this.printSizeList.Scrollable = true;
            this.printSizeList.Size = new System.Drawing.Size(116, 200);
            this.printSizeList.TabIndex = 5;
            this.printSizeList.View = System.Windows.Forms.View.Details;
            this.printSizeList.SelectedIndexChanged += new System.EventHandler(this.printSizeList_SelectedIndexChanged);
            // 
            // printPortrait
            // 
            this.printPortrait.Name = "printPortrait";
            this.printPortrait.TabIndex = 99;
            this.printPortrait.Checked = false;
            this.printPortrait.Location = new System.Drawing.Point(9, 500);
            this.printPortrait.Size = new System.Drawing.Size(92, 20);
            this.printPortrait.Text = "Portrait";
            this.printPortrait.CheckedChanged += new System.EventHandler(this.PrintOrientation_CheckedChanged);
            // 
            // printLandscape
            // 
            this.printLandscape.Name = "printLandscape";
            this.printLandscape.TabIndex = 100;
            this.printLandscape.Checked = true;
            this.printLandscape.Location = new System.Drawing.Point(9, 522);
            this.printLandscape.Size = new System.Drawing.Size(92, 20);
            this.printLandscape.Text = "Landscape";
            // 
            // printSameForAll
            // 
            this.printSameForAll.Name = "printSameForAll";
            this.printSameForAll.TabIndex = 99;
            this.printSameForAll.Checked = false;
            this.printSameForAll.Location = new System.Drawing.Point(9, 567);
            this.printSameForAll.Size = new System.Drawing.Size(108, 35);
            this.printSameForAll.Text = "Same Photo For Entire Page";
            this.printSameForAll.CheckedChanged += new System.EventHandler(this.PrintSameForAll_CheckedChanged);
            // 
            // printPanelCancel
            // 
            this.printPanelCancel.BackColor = System.Drawing.SystemColors.Control;
            this.printPanelCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.printPanelCancel.Location = new System.Drawing.Point(9, 165);
            this.printPanelCancel.Name = "printPanelCancel";
            this.printPanelCancel.Size = new System.Drawing.Size(75, 24);
            this.printPanelCancel.TabIndex = PhotoTitleMargin;
            this.printPanelCancel.Text = "Close";
            this.printPanelCancel.Click += new System.EventHandler(this.printPanelCancel_Click);
            // 
            // photoFoldersListContextMenu_NoSelection
            // 
            this.photoFoldersListContextMenu_NoSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                                    this.photoFoldersListContextMenu_AddFolder_NoSelection});
            // 
            // photoFoldersListContextMenu_AddFolder_NoSelection
            // 
            this.photoFoldersListContextMenu_AddFolder_NoSelection.Index = 0;
            this.photoFoldersListContextMenu_AddFolder_NoSelection.Text = "Add Photo Folder...";
            this.photoFoldersListContextMenu_AddFolder_NoSelection.Click += new System.EventHandler(this.photoFoldersListContextMenu_AddFolder_Click);
            // 
            // photoFoldersListContextMenu
            // 
            this.photoFoldersListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                        this.photoFoldersListContextMenu_AddFolder,
                                                                                                        this.photoFoldersListContextMenu_Rename,
                                                                                                        this.photoFoldersListContextMenu_Delete,
                                                                                                        this.photoFoldersListContextMenu_Separator1,
                                                                                                        this.photoFoldersListContextMenu_RenameMultiple,
                                                                                                        this.photoFoldersListContextMenu_Separator2,
                                                                                                        this.photoFoldersListContextMenu_FolderProperties});
            // 
            // photoFoldersListContextMenu_AddFolder
            // 
            this.photoFoldersListContextMenu_AddFolder.Index = 0;
            this.photoFoldersListContextMenu_AddFolder.Text = "Add Photo Folder...";
            this.photoFoldersListContextMenu_AddFolder.Click += new System.EventHandler(this.photoFoldersListContextMenu_AddFolder_Click);
            // 
            // photoFoldersListContextMenu_Rename
            // 
            this.photoFoldersListContextMenu_Rename.Index = 1;
            this.photoFoldersListContextMenu_Rename.Text = "&Rename...";
            this.photoFoldersListContextMenu_Rename.Click += new System.EventHandler(this.photoFoldersListContextMenu_Rename_Click);
            // 
            // photoFoldersListContextMenu_Delete
            // 
            this.photoFoldersListContextMenu_Delete.Index = 2;
            this.photoFoldersListContextMenu_Delete.Text = "&Remove";
            this.photoFoldersListContextMenu_Delete.Click += new System.EventHandler(this.photoFoldersListContextMenu_Delete_Click);
            // 
            // photoFoldersListContextMenu_Separator1
            // 
            this.photoFoldersListContextMenu_Separator1.Index = 3;
            this.photoFoldersListContextMenu_Separator1.Text = "-";
            // 
            // photoFoldersListContextMenu_RenameMultiple
            // 
            this.photoFoldersListContextMenu_RenameMultiple.Index = 4;
            this.photoFoldersListContextMenu_RenameMultiple.Text = "&Rename Multiple Photos...";
            this.photoFoldersListContextMenu_RenameMultiple.Click += new System.EventHandler(this.photoFoldersListContextMenu_RenameMultiple_Click);
            // 
            // photoFoldersListContextMenu_Separator2
            // 
            this.photoFoldersListContextMenu_Separator2.Index = 5;
            this.photoFoldersListContextMenu_Separator2.Text = "-";
            // 
            // photoFoldersListContextMenu_FolderProperties
            // 
            this.photoFoldersListContextMenu_FolderProperties.Index = 6;
            this.photoFoldersListContextMenu_FolderProperties.Text = "&Properties...";
            this.photoFoldersListContextMenu_FolderProperties.Click += new System.EventHandler(this.photoFoldersListContextMenu_FolderProperties_Click);
            // 
            // ThumbContextMenu_Folders_ItemsSelected
            // 
            this.ThumbContextMenu_Folders_ItemsSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                                   this.ThumbContextMenu_Folders_DeletePhotos_Selected,
                                                                                                                   this.ThumbContextMenu_Folders_RenameMultiple_Selected});
            // 
            // ThumbContextMenu_Folders_DeletePhotos_Selected
            // 
            this.ThumbContextMenu_Folders_DeletePhotos_Selected.Index = 0;
            this.ThumbContextMenu_Folders_DeletePhotos_Selected.Text = "&Delete Selected Photos";
            this.ThumbContextMenu_Folders_DeletePhotos_Selected.Click += new System.EventHandler(this.ThumbContextMenu_Folders_DeletePhotos_Selected_Click);
            // 
            // ThumbContextMenu_Folders_RenameMultiple_Selected
            // 
            this.ThumbContextMenu_Folders_RenameMultiple_Selected.Index = 1;
            this.ThumbContextMenu_Folders_RenameMultiple_Selected.Text = "&Rename Multiple Photos...";
            this.ThumbContextMenu_Folders_RenameMultiple_Selected.Click += new System.EventHandler(this.ThumbContextMenu_Folders_RenameMultiple_Selected_Click);
            // 
            // ThumbContextMenu_WebPage_ItemsSelected
            // 
            this.ThumbContextMenu_WebPage_ItemsSelected.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                                   this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected});
            // 
            // ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected
            // 
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected.Index = 0;
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected.Text = "&Remove selected items from Web Page";
            this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected.Click += new System.EventHandler(this.ThumbContextMenu_WebPage_RemovePhotoFromPage_Selected_Click);
            // 
            // MainForm
            // 
            this.AutoScale = false;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(804, 578);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.printPreview, 
                                                                          this.viewerPanel,
                                                                          this.horizontalSplitter,
                                                                          this.thumbOuterPanel,
                                                                          this.verticalSplitter,
                                                                          this.toolPanelContainer,
                                                                          this.folderPanel,
                                                                          this.statusBar});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.Text = "Photo Finale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MouseWheel_Event);
            this.folderPanel.ResumeLayout(false);
            this.thumbOuterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thumbZoom_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusbarImagePanel)).EndInit();
            this.viewerTextPanel.ResumeLayout(false);
            this.viewerPanel.ResumeLayout(false);
            this.toolPanelContainer.ResumeLayout(false);
            this.mainToolPanel.ResumeLayout(false);
            this.redeyePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.redeyeDarkeningSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redeyeStrengthSlider)).EndInit();
            this.cropPanel.ResumeLayout(false);
            this.printPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
