namespace PhotoFinale
{
	public partial class BuyPrints : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BuyPrints));
			this.wizard = new ActiproSoftware.Wizard.Wizard();
			this.photocount = new System.Windows.Forms.Label();
			this.cancel = new System.Windows.Forms.Button();
			this.label66 = new System.Windows.Forms.Label();
			this.wizardEntryPage = new ActiproSoftware.Wizard.WizardPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.introductionImage = new System.Windows.Forms.PictureBox();
			this.header = new System.Windows.Forms.Label();
			this.topHeader = new System.Windows.Forms.Label();
			this.wizardPhotoSelectionPage = new ActiproSoftware.Wizard.WizardPage();
			this.addPhotos = new System.Windows.Forms.Button();
			this.pictureList = new BrinoVik.DataListView();
			this.label23 = new System.Windows.Forms.Label();
			this.preview = new System.Windows.Forms.PictureBox();
			this.label24 = new System.Windows.Forms.Label();
			this.remove = new System.Windows.Forms.Button();
			this.selectLabel = new System.Windows.Forms.Label();
			this.wizardQuickOrderPage = new ActiproSoftware.Wizard.WizardPage();
			this.expressCDPrice = new System.Windows.Forms.Label();
			this.expressCD = new System.Windows.Forms.CheckBox();
			this.singlePrints = new System.Windows.Forms.RadioButton();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.doublePrints = new System.Windows.Forms.RadioButton();
			this.noPrints = new System.Windows.Forms.RadioButton();
			this.wizardQuantityPage = new ActiproSoftware.Wizard.WizardPage();
			this.quantityPageSubtotal = new System.Windows.Forms.Label();
			this.selectedPhoto = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.maxPrintSize = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.catalogScroll = new System.Windows.Forms.VScrollBar();
			this.pictureList2 = new BrinoVik.DataListView();
			this.panel6 = new System.Windows.Forms.Panel();
			this.photoLabel = new System.Windows.Forms.Label();
			this.preview2 = new System.Windows.Forms.PictureBox();
			this.preview2Label = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.quantityPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.sizeWarningLabel = new System.Windows.Forms.Label();
			this.wizardDeliveryPage = new ActiproSoftware.Wizard.WizardPage();
			this.pickupPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label15 = new System.Windows.Forms.Label();
			this.pickupLocation = new BrinoVik.DataComboBox();
			this.locationAddress = new System.Windows.Forms.Label();
			this.locationCity = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.locationPhone = new System.Windows.Forms.Label();
			this.locationEMail = new System.Windows.Forms.Label();
			this.locationName = new System.Windows.Forms.Label();
			this.storeHours = new System.Windows.Forms.Label();
			this.locationState = new System.Windows.Forms.Label();
			this.locationZip = new System.Windows.Forms.Label();
			this.shipPanel = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.shipAddressPanel = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.shippingPhone = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.shippingEMail = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.shippingFirstName = new System.Windows.Forms.TextBox();
			this.shippingLastName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.shippingAddress = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.shippingCity = new System.Windows.Forms.TextBox();
			this.shippingState = new System.Windows.Forms.TextBox();
			this.shippingZip = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.shippingCompany = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.shipToBillingAddress = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.shippingMethod = new BrinoVik.DataComboBox();
			this.shippingCost = new System.Windows.Forms.Label();
			this.pickup = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.ship = new System.Windows.Forms.RadioButton();
			this.wizardCustomerInformationPage = new ActiproSoftware.Wizard.WizardPage();
			this.expirationYear = new System.Windows.Forms.NumericUpDown();
			this.creditCardNumber = new System.Windows.Forms.TextBox();
			this.creditCardNumberLabel = new System.Windows.Forms.Label();
			this.expirationLabel = new System.Windows.Forms.Label();
			this.paymentType = new BrinoVik.DataComboBox();
			this.paymentTypeLabel = new System.Windows.Forms.Label();
			this.billingEMail = new System.Windows.Forms.TextBox();
			this.billingPhone = new System.Windows.Forms.TextBox();
			this.billingFirstName = new System.Windows.Forms.TextBox();
			this.billingLastName = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.billingAddress = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.billingCity = new System.Windows.Forms.TextBox();
			this.billingState = new System.Windows.Forms.TextBox();
			this.billingZip = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.billingCompany = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.expirationMonth = new System.Windows.Forms.NumericUpDown();
			this.ccvLabel = new System.Windows.Forms.Label();
			this.ccv = new System.Windows.Forms.TextBox();
			this.ccvHelp = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.wizardSpecialInstructionsPage = new ActiproSoftware.Wizard.WizardPage();
			this.matteSurface = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.specialInstructions = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.wizardSummaryPage = new ActiproSoftware.Wizard.WizardPage();
			this.summaryName = new System.Windows.Forms.Label();
			this.summaryInfo1 = new System.Windows.Forms.Label();
			this.summaryPageSubtotal = new System.Windows.Forms.Label();
			this.subtotalLabel = new System.Windows.Forms.Label();
			this.summary = new BrinoVik.DataListView();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.shipSummary = new System.Windows.Forms.Label();
			this.taxLabel = new System.Windows.Forms.Label();
			this.totalLabel = new System.Windows.Forms.Label();
			this.shipTotal = new System.Windows.Forms.Label();
			this.taxTotal = new System.Windows.Forms.Label();
			this.total = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.deliveryLabel = new System.Windows.Forms.Label();
			this.summaryCityStateZip = new System.Windows.Forms.Label();
			this.summaryAddress = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.summaryPhone = new System.Windows.Forms.Label();
			this.summaryEMail = new System.Windows.Forms.Label();
			this.summaryInfo5 = new System.Windows.Forms.Label();
			this.summaryInfo2 = new System.Windows.Forms.Label();
			this.summaryInfo3 = new System.Windows.Forms.Label();
			this.summaryInfo4 = new System.Windows.Forms.Label();
			this.wizardCompletePage = new ActiproSoftware.Wizard.WizardPage();
			this.printOrder = new System.Windows.Forms.Button();
			this.completeImage = new System.Windows.Forms.PictureBox();
			this.orderNumberLabel = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.submitLabel = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.wizard.SuspendLayout();
			this.wizardEntryPage.SuspendLayout();
			this.wizardPhotoSelectionPage.SuspendLayout();
			this.wizardQuickOrderPage.SuspendLayout();
			this.wizardQuantityPage.SuspendLayout();
			this.quantityPanel.SuspendLayout();
			this.wizardDeliveryPage.SuspendLayout();
			this.pickupPanel.SuspendLayout();
			this.shipPanel.SuspendLayout();
			this.shipAddressPanel.SuspendLayout();
			this.wizardCustomerInformationPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expirationYear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationMonth)).BeginInit();
			this.wizardSpecialInstructionsPage.SuspendLayout();
			this.wizardSummaryPage.SuspendLayout();
			this.wizardCompletePage.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard
			// 
			this.wizard.ButtonFlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wizard.CausesValidation = false;
			this.wizard.Controls.Add(this.photocount);
			this.wizard.Controls.Add(this.cancel);
			this.wizard.Controls.Add(this.label66);
			this.wizard.Controls.Add(this.wizardEntryPage);
			this.wizard.Controls.Add(this.wizardPhotoSelectionPage);
			this.wizard.Controls.Add(this.wizardQuickOrderPage);
			this.wizard.Controls.Add(this.wizardQuantityPage);
			this.wizard.Controls.Add(this.wizardDeliveryPage);
			this.wizard.Controls.Add(this.wizardCustomerInformationPage);
			this.wizard.Controls.Add(this.wizardSpecialInstructionsPage);
			this.wizard.Controls.Add(this.wizardSummaryPage);
			this.wizard.Controls.Add(this.wizardCompletePage);
			this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard.HeaderImage = null;
			this.wizard.HelpButtonWidth = 0;
			this.wizard.Location = new System.Drawing.Point(0, 0);
			this.wizard.Name = "wizard";
			this.wizard.PageCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizard.PageDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
			this.wizard.Pages.AddRange(new ActiproSoftware.Wizard.WizardPage[] {
																													   this.wizardEntryPage,
																													   this.wizardPhotoSelectionPage,
																													   this.wizardQuickOrderPage,
																													   this.wizardQuantityPage,
																													   this.wizardDeliveryPage,
																													   this.wizardCustomerInformationPage,
																													   this.wizardSpecialInstructionsPage,
																													   this.wizardSummaryPage,
																													   this.wizardCompletePage});
			this.wizard.Size = new System.Drawing.Size(631, 428);
			this.wizard.TabIndex = 0;
			this.wizard.AfterPageSelect += new System.EventHandler(this.wizard_AfterPageSelect);
			this.wizard.CancelButtonClick += new System.EventHandler(this.wizard_CancelButtonClick);
			this.wizard.FinishButtonClick += new System.EventHandler(this.wizard_FinishButtonClick);
			// 
			// photocount
			// 
			this.photocount.BackColor = System.Drawing.SystemColors.Control;
			this.photocount.Location = new System.Drawing.Point(155, 407);
			this.photocount.Name = "photocount";
			this.photocount.Size = new System.Drawing.Size(69, 18);
			this.photocount.TabIndex = 2;
			this.photocount.Text = "0";
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(281, 500);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(50, 22);
			this.cancel.TabIndex = 55;
			this.cancel.Text = "cancel";
			// 
			// label66
			// 
			this.label66.BackColor = System.Drawing.SystemColors.Control;
			this.label66.Location = new System.Drawing.Point(20, 407);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(143, 18);
			this.label66.TabIndex = 1;
			this.label66.Text = "Prints in this order:";
			// 
			// wizardEntryPage
			// 
			this.wizardEntryPage.Controls.Add(this.groupBox1);
			this.wizardEntryPage.Controls.Add(this.pictureBox2);
			this.wizardEntryPage.Controls.Add(this.introductionImage);
			this.wizardEntryPage.Controls.Add(this.header);
			this.wizardEntryPage.Controls.Add(this.topHeader);
			this.wizardEntryPage.Location = new System.Drawing.Point(17, 76);
			this.wizardEntryPage.Name = "wizardEntryPage";
			this.wizardEntryPage.PageCaption = "Buy Prints";
			this.wizardEntryPage.PageDescription = "Order prints made from your digital photos";
			this.wizardEntryPage.PageTitleBarText = "Print ordering service provided by Lakeside Imaging";
			this.wizardEntryPage.Size = new System.Drawing.Size(597, 297);
			this.wizardEntryPage.TabIndex = 20;
			this.wizardEntryPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardEntryPage_NextButtonClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(277, 162);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(294, 3);
			this.groupBox1.TabIndex = 45;
			this.groupBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(9, 8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(207, 24);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 44;
			this.pictureBox2.TabStop = false;
			// 
			// introductionImage
			// 
			this.introductionImage.Image = ((System.Drawing.Image)(resources.GetObject("introductionImage.Image")));
			this.introductionImage.Location = new System.Drawing.Point(6, 35);
			this.introductionImage.Name = "introductionImage";
			this.introductionImage.Size = new System.Drawing.Size(256, 260);
			this.introductionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.introductionImage.TabIndex = 43;
			this.introductionImage.TabStop = false;
			// 
			// header
			// 
			this.header.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.header.ForeColor = System.Drawing.Color.Black;
			this.header.Location = new System.Drawing.Point(275, 211);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(298, 49);
			this.header.TabIndex = 41;
			this.header.Text = "Click \'Next\' to begin placing an order";
			// 
			// topHeader
			// 
			this.topHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.topHeader.Location = new System.Drawing.Point(275, 87);
			this.topHeader.Name = "topHeader";
			this.topHeader.Size = new System.Drawing.Size(319, 65);
			this.topHeader.TabIndex = 41;
			this.topHeader.Text = "Photo Finale Prints";
			// 
			// wizardPhotoSelectionPage
			// 
			this.wizardPhotoSelectionPage.Controls.Add(this.addPhotos);
			this.wizardPhotoSelectionPage.Controls.Add(this.pictureList);
			this.wizardPhotoSelectionPage.Controls.Add(this.label23);
			this.wizardPhotoSelectionPage.Controls.Add(this.preview);
			this.wizardPhotoSelectionPage.Controls.Add(this.label24);
			this.wizardPhotoSelectionPage.Controls.Add(this.remove);
			this.wizardPhotoSelectionPage.Controls.Add(this.selectLabel);
			this.wizardPhotoSelectionPage.Location = new System.Drawing.Point(17, 76);
			this.wizardPhotoSelectionPage.Name = "wizardPhotoSelectionPage";
			this.wizardPhotoSelectionPage.PageCaption = "Step 1  -  Select Photos to Order";
			this.wizardPhotoSelectionPage.PageDescription = "Click the \'Select Photos\' button to choose photos for your order";
			this.wizardPhotoSelectionPage.Size = new System.Drawing.Size(597, 297);
			this.wizardPhotoSelectionPage.TabIndex = 1;
			this.wizardPhotoSelectionPage.Load += new System.EventHandler(this.wizardPhotoSelectionPage_Load);
			this.wizardPhotoSelectionPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardPhotoSelectionPage_NextButtonClick);
			// 
			// addPhotos
			// 
			this.addPhotos.BackColor = System.Drawing.SystemColors.Control;
			this.addPhotos.Location = new System.Drawing.Point(18, 132);
			this.addPhotos.Name = "addPhotos";
			this.addPhotos.Size = new System.Drawing.Size(84, 25);
			this.addPhotos.TabIndex = 0;
			this.addPhotos.Text = "Select...";
			this.addPhotos.Click += new System.EventHandler(this.addPhotos_Click);
			// 
			// pictureList
			// 
			this.pictureList.FullRowSelect = true;
			this.pictureList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.pictureList.HideSelection = false;
			this.pictureList.Location = new System.Drawing.Point(140, 35);
			this.pictureList.Name = "pictureList";
			this.pictureList.Size = new System.Drawing.Size(162, 216);
			this.pictureList.TabIndex = 2;
			this.pictureList.View = System.Windows.Forms.View.Details;
			this.pictureList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pictureList_KeyDown);
			this.pictureList.SelectedIndexChanged += new System.EventHandler(this.pictureList_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(140, 15);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(137, 16);
			this.label23.TabIndex = 3;
			this.label23.Text = "Photos available:";
			// 
			// preview
			// 
			this.preview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.preview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.preview.Location = new System.Drawing.Point(334, 35);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(243, 216);
			this.preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.preview.TabIndex = 19;
			this.preview.TabStop = false;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(336, 15);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(87, 16);
			this.label24.TabIndex = 4;
			this.label24.Text = "Preview:";
			// 
			// remove
			// 
			this.remove.BackColor = System.Drawing.SystemColors.Control;
			this.remove.Enabled = false;
			this.remove.Location = new System.Drawing.Point(17, 173);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(84, 25);
			this.remove.TabIndex = 1;
			this.remove.Text = "Remove";
			this.remove.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.remove.Click += new System.EventHandler(this.remove_Click);
			// 
			// selectLabel
			// 
			this.selectLabel.Location = new System.Drawing.Point(15, 53);
			this.selectLabel.Name = "selectLabel";
			this.selectLabel.Size = new System.Drawing.Size(114, 70);
			this.selectLabel.TabIndex = 3;
			this.selectLabel.Text = "Click \'Select\' to add more photos to this order";
			// 
			// wizardQuickOrderPage
			// 
			this.wizardQuickOrderPage.Controls.Add(this.expressCDPrice);
			this.wizardQuickOrderPage.Controls.Add(this.expressCD);
			this.wizardQuickOrderPage.Controls.Add(this.singlePrints);
			this.wizardQuickOrderPage.Controls.Add(this.label28);
			this.wizardQuickOrderPage.Controls.Add(this.label29);
			this.wizardQuickOrderPage.Controls.Add(this.doublePrints);
			this.wizardQuickOrderPage.Controls.Add(this.noPrints);
			this.wizardQuickOrderPage.Location = new System.Drawing.Point(17, 76);
			this.wizardQuickOrderPage.Name = "wizardQuickOrderPage";
			this.wizardQuickOrderPage.PageCaption = "Step 2  -  Express Ordering";
			this.wizardQuickOrderPage.PageDescription = "Select express order options";
			this.wizardQuickOrderPage.Size = new System.Drawing.Size(597, 297);
			this.wizardQuickOrderPage.TabIndex = 0;
			this.wizardQuickOrderPage.Load += new System.EventHandler(this.wizardQuickOrderPage_Load);
			this.wizardQuickOrderPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardQuickOrderPage_NextButtonClick);
			// 
			// expressCDPrice
			// 
			this.expressCDPrice.Location = new System.Drawing.Point(340, 215);
			this.expressCDPrice.Name = "expressCDPrice";
			this.expressCDPrice.Size = new System.Drawing.Size(60, 25);
			this.expressCDPrice.TabIndex = 6;
			this.expressCDPrice.Text = "($5.95)";
			// 
			// expressCD
			// 
			this.expressCD.Checked = true;
			this.expressCD.CheckState = System.Windows.Forms.CheckState.Checked;
			this.expressCD.Location = new System.Drawing.Point(107, 211);
			this.expressCD.Name = "expressCD";
			this.expressCD.Size = new System.Drawing.Size(229, 25);
			this.expressCD.TabIndex = 5;
			this.expressCD.Text = "Order a CD with all selected photos";
			// 
			// singlePrints
			// 
			this.singlePrints.Location = new System.Drawing.Point(107, 60);
			this.singlePrints.Name = "singlePrints";
			this.singlePrints.Size = new System.Drawing.Size(471, 24);
			this.singlePrints.TabIndex = 1;
			this.singlePrints.Text = "Single 4x6 print of each photo";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(71, 18);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(175, 25);
			this.label28.TabIndex = 0;
			this.label28.Text = "Express Ordering";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(123, 144);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(392, 48);
			this.label29.TabIndex = 4;
			this.label29.Text = "You will still have a chance to choose additional photo sizes and quantities on t" +
				"he next page.";
			// 
			// doublePrints
			// 
			this.doublePrints.Checked = true;
			this.doublePrints.Location = new System.Drawing.Point(107, 84);
			this.doublePrints.Name = "doublePrints";
			this.doublePrints.Size = new System.Drawing.Size(469, 24);
			this.doublePrints.TabIndex = 2;
			this.doublePrints.TabStop = true;
			this.doublePrints.Text = "Double 4x6 prints of each photo";
			// 
			// noPrints
			// 
			this.noPrints.Location = new System.Drawing.Point(107, 108);
			this.noPrints.Name = "noPrints";
			this.noPrints.Size = new System.Drawing.Size(462, 24);
			this.noPrints.TabIndex = 3;
			this.noPrints.Text = "No, thank you";
			// 
			// wizardQuantityPage
			// 
			this.wizardQuantityPage.Controls.Add(this.quantityPageSubtotal);
			this.wizardQuantityPage.Controls.Add(this.selectedPhoto);
			this.wizardQuantityPage.Controls.Add(this.label65);
			this.wizardQuantityPage.Controls.Add(this.maxPrintSize);
			this.wizardQuantityPage.Controls.Add(this.label20);
			this.wizardQuantityPage.Controls.Add(this.catalogScroll);
			this.wizardQuantityPage.Controls.Add(this.pictureList2);
			this.wizardQuantityPage.Controls.Add(this.panel6);
			this.wizardQuantityPage.Controls.Add(this.photoLabel);
			this.wizardQuantityPage.Controls.Add(this.preview2);
			this.wizardQuantityPage.Controls.Add(this.preview2Label);
			this.wizardQuantityPage.Controls.Add(this.label67);
			this.wizardQuantityPage.Controls.Add(this.quantityPanel);
			this.wizardQuantityPage.Controls.Add(this.sizeWarningLabel);
			this.wizardQuantityPage.Location = new System.Drawing.Point(17, 76);
			this.wizardQuantityPage.Name = "wizardQuantityPage";
			this.wizardQuantityPage.PageCaption = "Step 3  -  Choose size and quantity";
			this.wizardQuantityPage.PageDescription = "Click on a photo from the list, then adjust the quantity for each size";
			this.wizardQuantityPage.Size = new System.Drawing.Size(597, 297);
			this.wizardQuantityPage.TabIndex = 0;
			this.wizardQuantityPage.Load += new System.EventHandler(this.wizardQuantityPage_Load);
			this.wizardQuantityPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardQuantityPage_NextButtonClick);
			// 
			// quantityPageSubtotal
			// 
			this.quantityPageSubtotal.BackColor = System.Drawing.Color.Transparent;
			this.quantityPageSubtotal.Location = new System.Drawing.Point(480, 261);
			this.quantityPageSubtotal.Name = "quantityPageSubtotal";
			this.quantityPageSubtotal.Size = new System.Drawing.Size(88, 20);
			this.quantityPageSubtotal.TabIndex = 53;
			this.quantityPageSubtotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// selectedPhoto
			// 
			this.selectedPhoto.BackColor = System.Drawing.SystemColors.Control;
			this.selectedPhoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.selectedPhoto.Location = new System.Drawing.Point(238, 21);
			this.selectedPhoto.Name = "selectedPhoto";
			this.selectedPhoto.Size = new System.Drawing.Size(123, 17);
			this.selectedPhoto.TabIndex = 51;
			this.selectedPhoto.Text = "MyPhoto";
			// 
			// label65
			// 
			this.label65.BackColor = System.Drawing.Color.Transparent;
			this.label65.Location = new System.Drawing.Point(358, 261);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(115, 17);
			this.label65.TabIndex = 50;
			this.label65.Text = "Order subtotal:";
			// 
			// maxPrintSize
			// 
			this.maxPrintSize.BackColor = System.Drawing.SystemColors.Control;
			this.maxPrintSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.maxPrintSize.Location = new System.Drawing.Point(537, 21);
			this.maxPrintSize.Name = "maxPrintSize";
			this.maxPrintSize.Size = new System.Drawing.Size(53, 14);
			this.maxPrintSize.TabIndex = 51;
			this.maxPrintSize.Text = "12x18";
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.SystemColors.Control;
			this.label20.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(371, 21);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(171, 17);
			this.label20.TabIndex = 51;
			this.label20.Text = "Largest recommended size:";
			// 
			// catalogScroll
			// 
			this.catalogScroll.Location = new System.Drawing.Point(573, 41);
			this.catalogScroll.Name = "catalogScroll";
			this.catalogScroll.Size = new System.Drawing.Size(17, 217);
			this.catalogScroll.TabIndex = 55;
			this.catalogScroll.ValueChanged += new System.EventHandler(this.catalogScroll_ValueChanged);
			// 
			// pictureList2
			// 
			this.pictureList2.FullRowSelect = true;
			this.pictureList2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.pictureList2.HideSelection = false;
			this.pictureList2.Location = new System.Drawing.Point(5, 19);
			this.pictureList2.Name = "pictureList2";
			this.pictureList2.Size = new System.Drawing.Size(162, 131);
			this.pictureList2.TabIndex = 1;
			this.pictureList2.View = System.Windows.Forms.View.Details;
			this.pictureList2.SelectedIndexChanged += new System.EventHandler(this.pictureList2_SelectedIndexChanged);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Location = new System.Drawing.Point(194, 40);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(393, 1);
			this.panel6.TabIndex = 54;
			// 
			// photoLabel
			// 
			this.photoLabel.Location = new System.Drawing.Point(4, -1);
			this.photoLabel.Name = "photoLabel";
			this.photoLabel.Size = new System.Drawing.Size(68, 16);
			this.photoLabel.TabIndex = 0;
			this.photoLabel.Text = "Photos:";
			// 
			// preview2
			// 
			this.preview2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.preview2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.preview2.Location = new System.Drawing.Point(5, 175);
			this.preview2.Name = "preview2";
			this.preview2.Size = new System.Drawing.Size(166, 121);
			this.preview2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.preview2.TabIndex = 46;
			this.preview2.TabStop = false;
			// 
			// preview2Label
			// 
			this.preview2Label.Location = new System.Drawing.Point(4, 154);
			this.preview2Label.Name = "preview2Label";
			this.preview2Label.Size = new System.Drawing.Size(86, 16);
			this.preview2Label.TabIndex = 2;
			this.preview2Label.Text = "Preview:";
			// 
			// label67
			// 
			this.label67.BackColor = System.Drawing.SystemColors.Control;
			this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label67.Location = new System.Drawing.Point(196, 21);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(54, 15);
			this.label67.TabIndex = 51;
			this.label67.Text = "Photo:";
			// 
			// quantityPanel
			// 
			this.quantityPanel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.quantityPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.quantityPanel.Controls.Add(this.panel2);
			this.quantityPanel.Location = new System.Drawing.Point(192, 13);
			this.quantityPanel.Name = "quantityPanel";
			this.quantityPanel.Size = new System.Drawing.Size(400, 247);
			this.quantityPanel.TabIndex = 56;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(450, 26);
			this.panel2.TabIndex = 57;
			// 
			// sizeWarningLabel
			// 
			this.sizeWarningLabel.BackColor = System.Drawing.Color.Transparent;
			this.sizeWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sizeWarningLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.sizeWarningLabel.Location = new System.Drawing.Point(190, 280);
			this.sizeWarningLabel.Name = "sizeWarningLabel";
			this.sizeWarningLabel.Size = new System.Drawing.Size(334, 25);
			this.sizeWarningLabel.TabIndex = 50;
			this.sizeWarningLabel.Text = "* Not recommended to print at this size";
			this.sizeWarningLabel.Visible = false;
			// 
			// wizardDeliveryPage
			// 
			this.wizardDeliveryPage.Controls.Add(this.pickupPanel);
			this.wizardDeliveryPage.Controls.Add(this.shipPanel);
			this.wizardDeliveryPage.Controls.Add(this.pickup);
			this.wizardDeliveryPage.Controls.Add(this.label2);
			this.wizardDeliveryPage.Controls.Add(this.ship);
			this.wizardDeliveryPage.Location = new System.Drawing.Point(17, 76);
			this.wizardDeliveryPage.Name = "wizardDeliveryPage";
			this.wizardDeliveryPage.PageCaption = "Step 4  -  Delivery";
			this.wizardDeliveryPage.PageDescription = "Choose where you would like your order to be delivered";
			this.wizardDeliveryPage.Size = new System.Drawing.Size(597, 297);
			this.wizardDeliveryPage.TabIndex = 0;
			this.wizardDeliveryPage.Load += new System.EventHandler(this.wizardDeliveryPage_Load);
			this.wizardDeliveryPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardDeliveryPage_NextButtonClick);
			// 
			// pickupPanel
			// 
			this.pickupPanel.Controls.Add(this.panel1);
			this.pickupPanel.Controls.Add(this.label15);
			this.pickupPanel.Controls.Add(this.pickupLocation);
			this.pickupPanel.Controls.Add(this.locationAddress);
			this.pickupPanel.Controls.Add(this.locationCity);
			this.pickupPanel.Controls.Add(this.label3);
			this.pickupPanel.Controls.Add(this.locationPhone);
			this.pickupPanel.Controls.Add(this.locationEMail);
			this.pickupPanel.Controls.Add(this.locationName);
			this.pickupPanel.Controls.Add(this.storeHours);
			this.pickupPanel.Controls.Add(this.locationState);
			this.pickupPanel.Controls.Add(this.locationZip);
			this.pickupPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pickupPanel.Location = new System.Drawing.Point(10, 82);
			this.pickupPanel.Name = "pickupPanel";
			this.pickupPanel.Size = new System.Drawing.Size(588, 221);
			this.pickupPanel.TabIndex = 29;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(236, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(250, 1);
			this.panel1.TabIndex = 35;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(234, 19);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(262, 20);
			this.label15.TabIndex = 28;
			this.label15.Text = "Location information:";
			// 
			// pickupLocation
			// 
			this.pickupLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pickupLocation.DropDownWidth = 400;
			this.pickupLocation.Location = new System.Drawing.Point(16, 40);
			this.pickupLocation.MaxDropDownItems = 16;
			this.pickupLocation.Name = "pickupLocation";
			this.pickupLocation.Size = new System.Drawing.Size(189, 28);
			this.pickupLocation.TabIndex = 1;
			this.pickupLocation.SelectedIndexChanged += new System.EventHandler(this.pickupLocation_SelectedIndexChanged);
			// 
			// locationAddress
			// 
			this.locationAddress.Location = new System.Drawing.Point(235, 81);
			this.locationAddress.Name = "locationAddress";
			this.locationAddress.Size = new System.Drawing.Size(324, 20);
			this.locationAddress.TabIndex = 32;
			// 
			// locationCity
			// 
			this.locationCity.Location = new System.Drawing.Point(235, 106);
			this.locationCity.Name = "locationCity";
			this.locationCity.Size = new System.Drawing.Size(100, 20);
			this.locationCity.TabIndex = 34;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 19);
			this.label3.TabIndex = 0;
			this.label3.Text = "Pickup location:";
			// 
			// locationPhone
			// 
			this.locationPhone.Location = new System.Drawing.Point(235, 127);
			this.locationPhone.Name = "locationPhone";
			this.locationPhone.Size = new System.Drawing.Size(232, 20);
			this.locationPhone.TabIndex = 34;
			// 
			// locationEMail
			// 
			this.locationEMail.Location = new System.Drawing.Point(235, 150);
			this.locationEMail.Name = "locationEMail";
			this.locationEMail.Size = new System.Drawing.Size(235, 20);
			this.locationEMail.TabIndex = 34;
			// 
			// locationName
			// 
			this.locationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.locationName.Location = new System.Drawing.Point(235, 57);
			this.locationName.Name = "locationName";
			this.locationName.Size = new System.Drawing.Size(349, 20);
			this.locationName.TabIndex = 32;
			// 
			// storeHours
			// 
			this.storeHours.Location = new System.Drawing.Point(14, 80);
			this.storeHours.Name = "storeHours";
			this.storeHours.Size = new System.Drawing.Size(181, 90);
			this.storeHours.TabIndex = 34;
			// 
			// locationState
			// 
			this.locationState.Location = new System.Drawing.Point(350, 106);
			this.locationState.Name = "locationState";
			this.locationState.Size = new System.Drawing.Size(33, 20);
			this.locationState.TabIndex = 34;
			// 
			// locationZip
			// 
			this.locationZip.Location = new System.Drawing.Point(399, 106);
			this.locationZip.Name = "locationZip";
			this.locationZip.Size = new System.Drawing.Size(61, 20);
			this.locationZip.TabIndex = 34;
			// 
			// shipPanel
			// 
			this.shipPanel.Controls.Add(this.label5);
			this.shipPanel.Controls.Add(this.shipAddressPanel);
			this.shipPanel.Controls.Add(this.shipToBillingAddress);
			this.shipPanel.Controls.Add(this.label4);
			this.shipPanel.Controls.Add(this.shippingMethod);
			this.shipPanel.Controls.Add(this.shippingCost);
			this.shipPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shipPanel.Location = new System.Drawing.Point(10, 82);
			this.shipPanel.Name = "shipPanel";
			this.shipPanel.Size = new System.Drawing.Size(587, 220);
			this.shipPanel.TabIndex = 0;
			this.shipPanel.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(30, 138);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(202, 30);
			this.label5.TabIndex = 4;
			this.label5.Text = "(entered on the next page)";
			// 
			// shipAddressPanel
			// 
			this.shipAddressPanel.Controls.Add(this.label6);
			this.shipAddressPanel.Controls.Add(this.shippingPhone);
			this.shipAddressPanel.Controls.Add(this.label18);
			this.shipAddressPanel.Controls.Add(this.shippingEMail);
			this.shipAddressPanel.Controls.Add(this.label14);
			this.shipAddressPanel.Controls.Add(this.shippingFirstName);
			this.shipAddressPanel.Controls.Add(this.shippingLastName);
			this.shipAddressPanel.Controls.Add(this.label7);
			this.shipAddressPanel.Controls.Add(this.shippingAddress);
			this.shipAddressPanel.Controls.Add(this.label8);
			this.shipAddressPanel.Controls.Add(this.shippingCity);
			this.shipAddressPanel.Controls.Add(this.shippingState);
			this.shipAddressPanel.Controls.Add(this.shippingZip);
			this.shipAddressPanel.Controls.Add(this.label9);
			this.shipAddressPanel.Controls.Add(this.label10);
			this.shipAddressPanel.Controls.Add(this.label11);
			this.shipAddressPanel.Controls.Add(this.shippingCompany);
			this.shipAddressPanel.Controls.Add(this.label19);
			this.shipAddressPanel.Location = new System.Drawing.Point(247, 2);
			this.shipAddressPanel.Name = "shipAddressPanel";
			this.shipAddressPanel.Size = new System.Drawing.Size(328, 220);
			this.shipAddressPanel.TabIndex = 5;
			this.shipAddressPanel.Visible = false;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(14, -3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 15);
			this.label6.TabIndex = 0;
			this.label6.Text = "First name:";
			// 
			// shippingPhone
			// 
			this.shippingPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingPhone.Location = new System.Drawing.Point(14, 188);
			this.shippingPhone.MaxLength = 18;
			this.shippingPhone.Name = "shippingPhone";
			this.shippingPhone.Size = new System.Drawing.Size(110, 24);
			this.shippingPhone.TabIndex = 15;
			this.shippingPhone.Text = "";
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(14, 170);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(75, 15);
			this.label18.TabIndex = 14;
			this.label18.Text = "Phone:";
			// 
			// shippingEMail
			// 
			this.shippingEMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingEMail.Location = new System.Drawing.Point(138, 188);
			this.shippingEMail.MaxLength = 128;
			this.shippingEMail.Name = "shippingEMail";
			this.shippingEMail.Size = new System.Drawing.Size(152, 24);
			this.shippingEMail.TabIndex = 17;
			this.shippingEMail.Text = "";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(138, 170);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(75, 17);
			this.label14.TabIndex = 16;
			this.label14.Text = "E-Mail:";
			// 
			// shippingFirstName
			// 
			this.shippingFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingFirstName.Location = new System.Drawing.Point(14, 15);
			this.shippingFirstName.MaxLength = 32;
			this.shippingFirstName.Name = "shippingFirstName";
			this.shippingFirstName.Size = new System.Drawing.Size(83, 24);
			this.shippingFirstName.TabIndex = 1;
			this.shippingFirstName.Text = "";
			// 
			// shippingLastName
			// 
			this.shippingLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingLastName.Location = new System.Drawing.Point(109, 15);
			this.shippingLastName.MaxLength = 32;
			this.shippingLastName.Name = "shippingLastName";
			this.shippingLastName.Size = new System.Drawing.Size(183, 24);
			this.shippingLastName.TabIndex = 3;
			this.shippingLastName.Text = "";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(109, -3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(114, 15);
			this.label7.TabIndex = 2;
			this.label7.Text = "Last name:";
			// 
			// shippingAddress
			// 
			this.shippingAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingAddress.Location = new System.Drawing.Point(14, 102);
			this.shippingAddress.MaxLength = 255;
			this.shippingAddress.Name = "shippingAddress";
			this.shippingAddress.Size = new System.Drawing.Size(277, 24);
			this.shippingAddress.TabIndex = 7;
			this.shippingAddress.Text = "";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(14, 85);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(86, 16);
			this.label8.TabIndex = 6;
			this.label8.Text = "Address:";
			// 
			// shippingCity
			// 
			this.shippingCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingCity.Location = new System.Drawing.Point(14, 145);
			this.shippingCity.MaxLength = 64;
			this.shippingCity.Name = "shippingCity";
			this.shippingCity.Size = new System.Drawing.Size(136, 24);
			this.shippingCity.TabIndex = 9;
			this.shippingCity.Text = "";
			// 
			// shippingState
			// 
			this.shippingState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.shippingState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingState.Location = new System.Drawing.Point(173, 145);
			this.shippingState.MaxLength = 2;
			this.shippingState.Name = "shippingState";
			this.shippingState.Size = new System.Drawing.Size(36, 24);
			this.shippingState.TabIndex = 11;
			this.shippingState.Text = "";
			// 
			// shippingZip
			// 
			this.shippingZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingZip.Location = new System.Drawing.Point(226, 146);
			this.shippingZip.MaxLength = 10;
			this.shippingZip.Name = "shippingZip";
			this.shippingZip.Size = new System.Drawing.Size(64, 24);
			this.shippingZip.TabIndex = 13;
			this.shippingZip.Text = "";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(226, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(75, 16);
			this.label9.TabIndex = 12;
			this.label9.Text = "Zip:";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(14, 128);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(75, 20);
			this.label10.TabIndex = 8;
			this.label10.Text = "City:";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(172, 128);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(55, 16);
			this.label11.TabIndex = 10;
			this.label11.Text = "State:";
			// 
			// shippingCompany
			// 
			this.shippingCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingCompany.Location = new System.Drawing.Point(14, 59);
			this.shippingCompany.MaxLength = 32;
			this.shippingCompany.Name = "shippingCompany";
			this.shippingCompany.Size = new System.Drawing.Size(154, 24);
			this.shippingCompany.TabIndex = 5;
			this.shippingCompany.Text = "";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.Location = new System.Drawing.Point(12, 41);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(96, 20);
			this.label19.TabIndex = 4;
			this.label19.Text = "Company:";
			// 
			// shipToBillingAddress
			// 
			this.shipToBillingAddress.Checked = true;
			this.shipToBillingAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.shipToBillingAddress.Location = new System.Drawing.Point(16, 111);	
			this.shipToBillingAddress.Name = "shipToBillingAddress";
			this.shipToBillingAddress.Size = new System.Drawing.Size(215, 35);
			this.shipToBillingAddress.TabIndex = 3;
			this.shipToBillingAddress.Text = "Ship to my billing address";
			this.shipToBillingAddress.CheckedChanged += new System.EventHandler(this.shipToBillingAddress_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(154, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Shipping method:";
			// 
			// shippingMethod
			// 
			this.shippingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shippingMethod.DropDownWidth = 201;
			this.shippingMethod.Location = new System.Drawing.Point(16, 37);
			this.shippingMethod.Name = "shippingMethod";
			this.shippingMethod.Size = new System.Drawing.Size(187, 28);
			this.shippingMethod.TabIndex = 1;
			this.shippingMethod.SelectedIndexChanged += new System.EventHandler(this.shippingMethod_SelectedIndexChanged);
			// 
			// shippingCost
			// 
			this.shippingCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shippingCost.Location = new System.Drawing.Point(16, 70);
			this.shippingCost.Name = "shippingCost";
			this.shippingCost.Size = new System.Drawing.Size(176, 18);
			this.shippingCost.TabIndex = 2;
			this.shippingCost.Text = "Estimated shipping cost: 0.00";
			// 
			// pickup
			// 
			this.pickup.Checked = true;
			this.pickup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
			this.pickup.Location = new System.Drawing.Point(27, 50);
			this.pickup.Name = "pickup";
			this.pickup.Size = new System.Drawing.Size(313, 25);
			this.pickup.TabIndex = 2;
			this.pickup.Text = "Pick up my order at a store location";
			this.pickup.TabStop = true;
			this.pickup.CheckedChanged += new System.EventHandler(this.pickup_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
			this.label2.Location = new System.Drawing.Point(9, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(220, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Delivery options:";
			// 
			// ship
			// 
			this.ship.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ship.Location = new System.Drawing.Point(27, 25);
			this.ship.Name = "ship";
			this.ship.Size = new System.Drawing.Size(294, 25);
			this.ship.TabIndex = 1;
			this.ship.Text = "Have the order shipped";
			this.ship.CheckedChanged += new System.EventHandler(this.ship_CheckedChanged);
			// 
			// wizardCustomerInformationPage
			// 
			this.wizardCustomerInformationPage.Controls.Add(this.expirationYear);
			this.wizardCustomerInformationPage.Controls.Add(this.creditCardNumber);
			this.wizardCustomerInformationPage.Controls.Add(this.creditCardNumberLabel);
			this.wizardCustomerInformationPage.Controls.Add(this.expirationLabel);
			this.wizardCustomerInformationPage.Controls.Add(this.paymentType);
			this.wizardCustomerInformationPage.Controls.Add(this.paymentTypeLabel);
			this.wizardCustomerInformationPage.Controls.Add(this.billingEMail);
			this.wizardCustomerInformationPage.Controls.Add(this.billingPhone);
			this.wizardCustomerInformationPage.Controls.Add(this.billingFirstName);
			this.wizardCustomerInformationPage.Controls.Add(this.billingLastName);
			this.wizardCustomerInformationPage.Controls.Add(this.label33);
			this.wizardCustomerInformationPage.Controls.Add(this.label34);
			this.wizardCustomerInformationPage.Controls.Add(this.billingAddress);
			this.wizardCustomerInformationPage.Controls.Add(this.label35);
			this.wizardCustomerInformationPage.Controls.Add(this.billingCity);
			this.wizardCustomerInformationPage.Controls.Add(this.billingState);
			this.wizardCustomerInformationPage.Controls.Add(this.billingZip);
			this.wizardCustomerInformationPage.Controls.Add(this.label38);
			this.wizardCustomerInformationPage.Controls.Add(this.label39);
			this.wizardCustomerInformationPage.Controls.Add(this.label1);
			this.wizardCustomerInformationPage.Controls.Add(this.label37);
			this.wizardCustomerInformationPage.Controls.Add(this.label40);
			this.wizardCustomerInformationPage.Controls.Add(this.billingCompany);
			this.wizardCustomerInformationPage.Controls.Add(this.label12);
			this.wizardCustomerInformationPage.Controls.Add(this.expirationMonth);
			this.wizardCustomerInformationPage.Controls.Add(this.ccvLabel);
			this.wizardCustomerInformationPage.Controls.Add(this.ccv);
			this.wizardCustomerInformationPage.Controls.Add(this.ccvHelp);
			this.wizardCustomerInformationPage.Controls.Add(this.label22);
			this.wizardCustomerInformationPage.Location = new System.Drawing.Point(17, 76);
			this.wizardCustomerInformationPage.Name = "wizardCustomerInformationPage";
			this.wizardCustomerInformationPage.PageCaption = "Step 5   -   Customer  Information";
			this.wizardCustomerInformationPage.PageDescription = "Please enter the information below";
			this.wizardCustomerInformationPage.Size = new System.Drawing.Size(597, 297);
			this.wizardCustomerInformationPage.TabIndex = 0;
			this.wizardCustomerInformationPage.Load += new System.EventHandler(this.wizardCustomerInformationPage_Load);
			this.wizardCustomerInformationPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardCustomerInformationPage_NextButtonClick);
			// 
			// expirationYear
			// 
			this.expirationYear.Location = new System.Drawing.Point(354, 231);
			this.expirationYear.Maximum = new System.Decimal(new int[] {
																		   2008,
																		   0,
																		   0,
																		   0});
			this.expirationYear.Minimum = new System.Decimal(new int[] {
																		   2003,
																		   0,
																		   0,
																		   0});
			this.expirationYear.Name = "expirationYear";
			this.expirationYear.Size = new System.Drawing.Size(57, 25);
			this.expirationYear.TabIndex = 24;
			this.expirationYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.expirationYear.Value = new System.Decimal(new int[] {
																		 2003,
																		 0,
																		 0,
																		 0});
			// 
			// creditCardNumber
			// 
			this.creditCardNumber.Location = new System.Drawing.Point(312, 182);
			this.creditCardNumber.MaxLength = 19;
			this.creditCardNumber.Name = "creditCardNumber";
			this.creditCardNumber.Size = new System.Drawing.Size(160, 25);
			this.creditCardNumber.TabIndex = 21;
			this.creditCardNumber.Text = "";
			// 
			// creditCardNumberLabel
			// 
			this.creditCardNumberLabel.Location = new System.Drawing.Point(312, 163);
			this.creditCardNumberLabel.Name = "creditCardNumberLabel";
			this.creditCardNumberLabel.Size = new System.Drawing.Size(176, 20);
			this.creditCardNumberLabel.TabIndex = 20;
			this.creditCardNumberLabel.Text = "*Credit Card Number:";
			// 
			// expirationLabel
			// 
			this.expirationLabel.Location = new System.Drawing.Point(312, 211);
			this.expirationLabel.Name = "expirationLabel";
			this.expirationLabel.Size = new System.Drawing.Size(99, 20);
			this.expirationLabel.TabIndex = 22;
			this.expirationLabel.Text = "*Expiration:";
			// 
			// paymentType
			// 
			this.paymentType.Location = new System.Drawing.Point(312, 131);
			this.paymentType.Name = "paymentType";
			this.paymentType.Size = new System.Drawing.Size(161, 28);
			this.paymentType.TabIndex = 19;
			this.paymentType.SelectedIndexChanged += new System.EventHandler(this.paymentType_SelectedIndexChanged);
			// 
			// paymentTypeLabel
			// 
			this.paymentTypeLabel.Location = new System.Drawing.Point(312, 112);
			this.paymentTypeLabel.Name = "paymentTypeLabel";
			this.paymentTypeLabel.Size = new System.Drawing.Size(94, 20);
			this.paymentTypeLabel.TabIndex = 18;
			this.paymentTypeLabel.Text = "*Card Type:";
			// 
			// billingEMail
			// 
			this.billingEMail.Location = new System.Drawing.Point(312, 81);
			this.billingEMail.MaxLength = 128;
			this.billingEMail.Name = "billingEMail";
			this.billingEMail.Size = new System.Drawing.Size(260, 25);
			this.billingEMail.TabIndex = 17;
			this.billingEMail.Text = "";
			// 
			// billingPhone
			// 
			this.billingPhone.Location = new System.Drawing.Point(312, 32);
			this.billingPhone.MaxLength = 18;
			this.billingPhone.Name = "billingPhone";
			this.billingPhone.Size = new System.Drawing.Size(160, 25);
			this.billingPhone.TabIndex = 15;
			this.billingPhone.Text = "";
			// 
			// billingFirstName
			// 
			this.billingFirstName.Location = new System.Drawing.Point(21, 32);
			this.billingFirstName.MaxLength = 32;
			this.billingFirstName.Name = "billingFirstName";
			this.billingFirstName.Size = new System.Drawing.Size(98, 25);
			this.billingFirstName.TabIndex = 2;
			this.billingFirstName.Text = "";
			// 
			// billingLastName
			// 
			this.billingLastName.Location = new System.Drawing.Point(126, 32);
			this.billingLastName.MaxLength = 32;
			this.billingLastName.Name = "billingLastName";
			this.billingLastName.Size = new System.Drawing.Size(155, 25);
			this.billingLastName.TabIndex = 3;
			this.billingLastName.Text = "";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(21, 13);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(98, 16);
			this.label33.TabIndex = 0;
			this.label33.Text = "*First name:";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(126, 13);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(107, 16);
			this.label34.TabIndex = 1;
			this.label34.Text = "*Last name:";
			// 
			// billingAddress
			// 
			this.billingAddress.Location = new System.Drawing.Point(21, 130);
			this.billingAddress.MaxLength = 255;
			this.billingAddress.Name = "billingAddress";
			this.billingAddress.Size = new System.Drawing.Size(260, 25);
			this.billingAddress.TabIndex = 7;
			this.billingAddress.Text = "";
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(21, 111);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(97, 20);
			this.label35.TabIndex = 6;
			this.label35.Text = "*Address:";
			// 
			// billingCity
			// 
			this.billingCity.Location = new System.Drawing.Point(21, 180);
			this.billingCity.MaxLength = 64;
			this.billingCity.Name = "billingCity";
			this.billingCity.Size = new System.Drawing.Size(173, 25);
			this.billingCity.TabIndex = 9;
			this.billingCity.Text = "";
			// 
			// billingState
			// 
			this.billingState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.billingState.Location = new System.Drawing.Point(213, 181);
			this.billingState.MaxLength = 2;
			this.billingState.Name = "billingState";
			this.billingState.Size = new System.Drawing.Size(44, 25);
			this.billingState.TabIndex = 11;
			this.billingState.Text = "";
			// 
			// billingZip
			// 
			this.billingZip.Location = new System.Drawing.Point(21, 231);
			this.billingZip.MaxLength = 10;
			this.billingZip.Name = "billingZip";
			this.billingZip.Size = new System.Drawing.Size(112, 25);
			this.billingZip.TabIndex = 13;
			this.billingZip.Text = "";
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(21, 211);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(75, 20);
			this.label38.TabIndex = 12;
			this.label38.Text = "*Zip:";
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(312, 13);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(75, 16);
			this.label39.TabIndex = 14;
			this.label39.Text = "*Phone:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(21, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 20);
			this.label1.TabIndex = 8;
			this.label1.Text = "*City:";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(212, 162);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(59, 20);
			this.label37.TabIndex = 10;
			this.label37.Text = "*State:";
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(312, 61);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(75, 20);
			this.label40.TabIndex = 16;
			this.label40.Text = "*E-Mail:";
			// 
			// billingCompany
			// 
			this.billingCompany.Location = new System.Drawing.Point(21, 81);
			this.billingCompany.MaxLength = 64;
			this.billingCompany.Name = "billingCompany";
			this.billingCompany.Size = new System.Drawing.Size(260, 25);
			this.billingCompany.TabIndex = 5;
			this.billingCompany.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(21, 61);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(101, 20);
			this.label12.TabIndex = 4;
			this.label12.Text = "Company:";
			// 
			// expirationMonth
			// 
			this.expirationMonth.Location = new System.Drawing.Point(312, 231);
			this.expirationMonth.Maximum = new System.Decimal(new int[] {
																			12,
																			0,
																			0,
																			0});
			this.expirationMonth.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.expirationMonth.Name = "expirationMonth";
			this.expirationMonth.Size = new System.Drawing.Size(39, 25);
			this.expirationMonth.TabIndex = 23;
			this.expirationMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.expirationMonth.Value = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			// 
			// ccvLabel
			// 
			this.ccvLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.ccvLabel.Location = new System.Drawing.Point(426, 212);
			this.ccvLabel.Name = "ccvLabel";
			this.ccvLabel.Size = new System.Drawing.Size(192, 16);
			this.ccvLabel.TabIndex = 25;
			this.ccvLabel.Text = "*CC Verification code:";
			// 
			// ccv
			// 
			this.ccv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ccv.Location = new System.Drawing.Point(426, 231);
			this.ccv.MaxLength = 4;
			this.ccv.Name = "ccv";
			this.ccv.Size = new System.Drawing.Size(44, 25);
			this.ccv.TabIndex = 26;
			this.ccv.Text = "";
			// 
			// ccvHelp
			// 
			this.ccvHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Underline);
			this.ccvHelp.ForeColor = System.Drawing.Color.DarkBlue;
			this.ccvHelp.Location = new System.Drawing.Point(488, 236);
			this.ccvHelp.Name = "ccvHelp";
			this.ccvHelp.Size = new System.Drawing.Size(83, 16);
			this.ccvHelp.TabIndex = 27;
			this.ccvHelp.Text = "What\'s this?";
			this.ccvHelp.Click += new System.EventHandler(this.ccvHelp_Click);
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.label22.Location = new System.Drawing.Point(22, 275);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(192, 16);
			this.label22.TabIndex = 25;
			this.label22.Text = "*required field";
			// 
			// wizardSpecialInstructionsPage
			// 
			this.wizardSpecialInstructionsPage.Controls.Add(this.matteSurface);
			this.wizardSpecialInstructionsPage.Controls.Add(this.label16);
			this.wizardSpecialInstructionsPage.Controls.Add(this.specialInstructions);
			this.wizardSpecialInstructionsPage.Controls.Add(this.label21);
			this.wizardSpecialInstructionsPage.Location = new System.Drawing.Point(17, 76);
			this.wizardSpecialInstructionsPage.Name = "wizardSpecialInstructionsPage";
			this.wizardSpecialInstructionsPage.PageCaption = "Step 6  -  Special Instructions";
			this.wizardSpecialInstructionsPage.PageDescription = "If you have any special requirements for your order please let us know";
			this.wizardSpecialInstructionsPage.PageTitleBarText = "";
			this.wizardSpecialInstructionsPage.Size = new System.Drawing.Size(597, 297);
			this.wizardSpecialInstructionsPage.TabIndex = 56;
			// 
			// matteSurface
			// 
			this.matteSurface.Location = new System.Drawing.Point(68, 214);
			this.matteSurface.Name = "matteSurface";
			this.matteSurface.Size = new System.Drawing.Size(430, 24);
			this.matteSurface.TabIndex = 2;
			this.matteSurface.Text = "Matte Surface";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(58, 44);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(359, 20);
			this.label16.TabIndex = 1;
			this.label16.Text = "Special instructions:";
			// 
			// specialInstructions
			// 
			this.specialInstructions.Location = new System.Drawing.Point(59, 66);
			this.specialInstructions.Multiline = true;
			this.specialInstructions.Name = "specialInstructions";
			this.specialInstructions.Size = new System.Drawing.Size(477, 106);
			this.specialInstructions.TabIndex = 0;
			this.specialInstructions.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(57, 193);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(359, 20);
			this.label21.TabIndex = 1;
			this.label21.Text = "Options:";
			// 
			// wizardSummaryPage
			// 
			this.wizardSummaryPage.Controls.Add(this.summaryName);
			this.wizardSummaryPage.Controls.Add(this.summaryInfo1);
			this.wizardSummaryPage.Controls.Add(this.summaryPageSubtotal);
			this.wizardSummaryPage.Controls.Add(this.subtotalLabel);
			this.wizardSummaryPage.Controls.Add(this.summary);
			this.wizardSummaryPage.Controls.Add(this.label49);
			this.wizardSummaryPage.Controls.Add(this.label50);
			this.wizardSummaryPage.Controls.Add(this.shipSummary);
			this.wizardSummaryPage.Controls.Add(this.taxLabel);
			this.wizardSummaryPage.Controls.Add(this.totalLabel);
			this.wizardSummaryPage.Controls.Add(this.shipTotal);
			this.wizardSummaryPage.Controls.Add(this.taxTotal);
			this.wizardSummaryPage.Controls.Add(this.total);
			this.wizardSummaryPage.Controls.Add(this.label17);
			this.wizardSummaryPage.Controls.Add(this.deliveryLabel);
			this.wizardSummaryPage.Controls.Add(this.summaryCityStateZip);
			this.wizardSummaryPage.Controls.Add(this.summaryAddress);
			this.wizardSummaryPage.Controls.Add(this.label42);
			this.wizardSummaryPage.Controls.Add(this.summaryPhone);
			this.wizardSummaryPage.Controls.Add(this.summaryEMail);
			this.wizardSummaryPage.Controls.Add(this.summaryInfo5);
			this.wizardSummaryPage.Controls.Add(this.summaryInfo2);
			this.wizardSummaryPage.Controls.Add(this.summaryInfo3);
			this.wizardSummaryPage.Controls.Add(this.summaryInfo4);
			this.wizardSummaryPage.Location = new System.Drawing.Point(17, 76);
			this.wizardSummaryPage.Name = "wizardSummaryPage";
			this.wizardSummaryPage.PageCaption = "Order Summary";
			this.wizardSummaryPage.PageDescription = "Please review your order and confirm that it is correct";
			this.wizardSummaryPage.Size = new System.Drawing.Size(597, 297);
			this.wizardSummaryPage.TabIndex = 17;
			this.wizardSummaryPage.Load += new System.EventHandler(this.wizardSummaryPage_Load);
			this.wizardSummaryPage.NextButtonClick += new ActiproSoftware.Wizard.WizardPageCancelEventHandler(this.wizardSummaryPage_NextButtonClick);
			// 
			// summaryName
			// 
			this.summaryName.BackColor = System.Drawing.Color.Transparent;
			this.summaryName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryName.Location = new System.Drawing.Point(-1, 186);
			this.summaryName.Name = "summaryName";
			this.summaryName.Size = new System.Drawing.Size(138, 19);
			this.summaryName.TabIndex = 70;
			// 
			// summaryInfo1
			// 
			this.summaryInfo1.BackColor = System.Drawing.Color.Transparent;
			this.summaryInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryInfo1.Location = new System.Drawing.Point(150, 186);
			this.summaryInfo1.Name = "summaryInfo1";
			this.summaryInfo1.Size = new System.Drawing.Size(199, 19);
			this.summaryInfo1.TabIndex = 70;
			// 
			// summaryPageSubtotal
			// 
			this.summaryPageSubtotal.BackColor = System.Drawing.Color.Transparent;
			this.summaryPageSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryPageSubtotal.Location = new System.Drawing.Point(405, 176);
			this.summaryPageSubtotal.Name = "summaryPageSubtotal";
			this.summaryPageSubtotal.Size = new System.Drawing.Size(65, 15);
			this.summaryPageSubtotal.TabIndex = 55;
			this.summaryPageSubtotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// subtotalLabel
			// 
			this.subtotalLabel.BackColor = System.Drawing.Color.Transparent;
			this.subtotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.subtotalLabel.Location = new System.Drawing.Point(343, 176);
			this.subtotalLabel.Name = "subtotalLabel";
			this.subtotalLabel.Size = new System.Drawing.Size(65, 15);
			this.subtotalLabel.TabIndex = 54;
			this.subtotalLabel.Text = "Subtotal:";
			this.subtotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// summary
			// 
			this.summary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summary.FullRowSelect = true;
			this.summary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.summary.HideSelection = false;
			this.summary.Location = new System.Drawing.Point(-1, 18);
			this.summary.Name = "summary";
			this.summary.Size = new System.Drawing.Size(500, 137);
			this.summary.TabIndex = 51;
			this.summary.View = System.Windows.Forms.View.Details;
			// 
			// label49
			// 
			this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label49.Location = new System.Drawing.Point(-2, -1);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(144, 20);
			this.label49.TabIndex = 50;
			this.label49.Text = "Order Summary:";
			// 
			// label50
			// 
			this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label50.Location = new System.Drawing.Point(507, 15);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(85, 74);
			this.label50.TabIndex = 0;
			this.label50.Text = "If your order is correct, click next to send it now.";
			// 
			// shipSummary
			// 
			this.shipSummary.BackColor = System.Drawing.Color.Transparent;
			this.shipSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shipSummary.Location = new System.Drawing.Point(307, 207);
			this.shipSummary.Name = "shipSummary";
			this.shipSummary.Size = new System.Drawing.Size(101, 15);
			this.shipSummary.TabIndex = 54;
			this.shipSummary.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// taxLabel
			// 
			this.taxLabel.BackColor = System.Drawing.Color.Transparent;
			this.taxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.taxLabel.Location = new System.Drawing.Point(312, 227);
			this.taxLabel.Name = "taxLabel";
			this.taxLabel.Size = new System.Drawing.Size(96, 15);
			this.taxLabel.TabIndex = 66;
			this.taxLabel.Text = "Tax:";
			this.taxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// totalLabel
			// 
			this.totalLabel.BackColor = System.Drawing.Color.Transparent;
			this.totalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.totalLabel.Location = new System.Drawing.Point(312, 246);
			this.totalLabel.Name = "totalLabel";
			this.totalLabel.Size = new System.Drawing.Size(96, 15);
			this.totalLabel.TabIndex = 67;
			this.totalLabel.Text = "Total:";
			this.totalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// shipTotal
			// 
			this.shipTotal.BackColor = System.Drawing.Color.Transparent;
			this.shipTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.shipTotal.Location = new System.Drawing.Point(405, 207);
			this.shipTotal.Name = "shipTotal";
			this.shipTotal.Size = new System.Drawing.Size(65, 15);
			this.shipTotal.TabIndex = 68;
			this.shipTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// taxTotal
			// 
			this.taxTotal.BackColor = System.Drawing.Color.Transparent;
			this.taxTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.taxTotal.Location = new System.Drawing.Point(405, 227);
			this.taxTotal.Name = "taxTotal";
			this.taxTotal.Size = new System.Drawing.Size(65, 15);
			this.taxTotal.TabIndex = 69;
			this.taxTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// total
			// 
			this.total.BackColor = System.Drawing.Color.Transparent;
			this.total.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.total.Location = new System.Drawing.Point(398, 246);
			this.total.Name = "total";
			this.total.Size = new System.Drawing.Size(72, 15);
			this.total.TabIndex = 70;
			this.total.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(-1, 169);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(149, 17);
			this.label17.TabIndex = 70;
			this.label17.Text = "Customer Information:";
			// 
			// deliveryLabel
			// 
			this.deliveryLabel.BackColor = System.Drawing.Color.Transparent;
			this.deliveryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.deliveryLabel.Location = new System.Drawing.Point(150, 169);
			this.deliveryLabel.Name = "deliveryLabel";
			this.deliveryLabel.Size = new System.Drawing.Size(144, 17);
			this.deliveryLabel.TabIndex = 70;
			this.deliveryLabel.Text = "Delivery Information:";
			// 
			// summaryCityStateZip
			// 
			this.summaryCityStateZip.BackColor = System.Drawing.Color.Transparent;
			this.summaryCityStateZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryCityStateZip.Location = new System.Drawing.Point(-1, 235);
			this.summaryCityStateZip.Name = "summaryCityStateZip";
			this.summaryCityStateZip.Size = new System.Drawing.Size(138, 19);
			this.summaryCityStateZip.TabIndex = 70;
			// 
			// summaryAddress
			// 
			this.summaryAddress.BackColor = System.Drawing.Color.Transparent;
			this.summaryAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryAddress.Location = new System.Drawing.Point(-1, 205);
			this.summaryAddress.Name = "summaryAddress";
			this.summaryAddress.Size = new System.Drawing.Size(138, 30);
			this.summaryAddress.TabIndex = 70;
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.label42.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label42.Location = new System.Drawing.Point(507, 97);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(85, 66);
			this.label42.TabIndex = 0;
			this.label42.Text = "If you need to make changes click back.";
			// 
			// summaryPhone
			// 
			this.summaryPhone.BackColor = System.Drawing.Color.Transparent;
			this.summaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryPhone.Location = new System.Drawing.Point(-1, 254);
			this.summaryPhone.Name = "summaryPhone";
			this.summaryPhone.Size = new System.Drawing.Size(138, 19);
			this.summaryPhone.TabIndex = 70;
			// 
			// summaryEMail
			// 
			this.summaryEMail.BackColor = System.Drawing.Color.Transparent;
			this.summaryEMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryEMail.Location = new System.Drawing.Point(-1, 273);
			this.summaryEMail.Name = "summaryEMail";
			this.summaryEMail.Size = new System.Drawing.Size(138, 20);
			this.summaryEMail.TabIndex = 70;
			// 
			// summaryInfo5
			// 
			this.summaryInfo5.BackColor = System.Drawing.Color.Transparent;
			this.summaryInfo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryInfo5.Location = new System.Drawing.Point(150, 273);
			this.summaryInfo5.Name = "summaryInfo5";
			this.summaryInfo5.Size = new System.Drawing.Size(138, 20);
			this.summaryInfo5.TabIndex = 70;
			// 
			// summaryInfo2
			// 
			this.summaryInfo2.BackColor = System.Drawing.Color.Transparent;
			this.summaryInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryInfo2.Location = new System.Drawing.Point(150, 205);
			this.summaryInfo2.Name = "summaryInfo2";
			this.summaryInfo2.Size = new System.Drawing.Size(138, 30);
			this.summaryInfo2.TabIndex = 70;
			// 
			// summaryInfo3
			// 
			this.summaryInfo3.BackColor = System.Drawing.Color.Transparent;
			this.summaryInfo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryInfo3.Location = new System.Drawing.Point(150, 235);
			this.summaryInfo3.Name = "summaryInfo3";
			this.summaryInfo3.Size = new System.Drawing.Size(138, 19);
			this.summaryInfo3.TabIndex = 70;
			// 
			// summaryInfo4
			// 
			this.summaryInfo4.BackColor = System.Drawing.Color.Transparent;
			this.summaryInfo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.summaryInfo4.Location = new System.Drawing.Point(150, 254);
			this.summaryInfo4.Name = "summaryInfo4";
			this.summaryInfo4.Size = new System.Drawing.Size(138, 19);
			this.summaryInfo4.TabIndex = 70;
			// 
			// wizardCompletePage
			// 
			this.wizardCompletePage.Controls.Add(this.printOrder);
			this.wizardCompletePage.Controls.Add(this.completeImage);
			this.wizardCompletePage.Controls.Add(this.orderNumberLabel);
			this.wizardCompletePage.Controls.Add(this.panel3);
			this.wizardCompletePage.Controls.Add(this.label47);
			this.wizardCompletePage.Controls.Add(this.label46);
			this.wizardCompletePage.Controls.Add(this.submitLabel);
			this.wizardCompletePage.Controls.Add(this.label25);
			this.wizardCompletePage.Controls.Add(this.label13);
			this.wizardCompletePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizardCompletePage.Location = new System.Drawing.Point(17, 76);
			this.wizardCompletePage.Name = "wizardCompletePage";
			this.wizardCompletePage.PageCaption = "Order Complete";
			this.wizardCompletePage.PageDescription = "Your order has been submitted";
			this.wizardCompletePage.Size = new System.Drawing.Size(597, 297);
			this.wizardCompletePage.TabIndex = 19;
			// 
			// printOrder
			// 
			this.printOrder.BackColor = System.Drawing.SystemColors.Control;
			this.printOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.printOrder.Location = new System.Drawing.Point(15, 266);
			this.printOrder.Name = "printOrder";
			this.printOrder.Size = new System.Drawing.Size(160, 23);
			this.printOrder.TabIndex = 100;
			this.printOrder.Text = "Print Order Summary";
			this.printOrder.Click += new System.EventHandler(this.printOrder_Click);
			// 
			// completeImage
			// 
			this.completeImage.Location = new System.Drawing.Point(307, 17);
			this.completeImage.Name = "completeImage";
			this.completeImage.Size = new System.Drawing.Size(256, 260);
			this.completeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.completeImage.TabIndex = 5;
			this.completeImage.TabStop = false;
			// 
			// orderNumberLabel
			// 
			this.orderNumberLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.orderNumberLabel.Location = new System.Drawing.Point(15, 181);
			this.orderNumberLabel.Name = "orderNumberLabel";
			this.orderNumberLabel.Size = new System.Drawing.Size(127, 26);
			this.orderNumberLabel.TabIndex = 99;
			this.orderNumberLabel.TabStop = false;
			this.orderNumberLabel.Text = "324092";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panel3.Location = new System.Drawing.Point(12, 142);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(265, 1);
			this.panel3.TabIndex = 3;
			// 
			// label47
			// 
			this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label47.Location = new System.Drawing.Point(12, 94);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(275, 40);
			this.label47.TabIndex = 2;
			this.label47.Text = "An e-mail notification will be sent to confirm your order.";
			// 
			// label46
			// 
			this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label46.Location = new System.Drawing.Point(12, 9);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(260, 25);
			this.label46.TabIndex = 1;
			this.label46.Text = "Thank you!";
			// 
			// submitLabel
			// 
			this.submitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.submitLabel.Location = new System.Drawing.Point(12, 42);
			this.submitLabel.Name = "submitLabel";
			this.submitLabel.Size = new System.Drawing.Size(290, 48);
			this.submitLabel.TabIndex = 0;
			this.submitLabel.Text = "Your order has been successfully submitted to Company with a Really Long Name for" +
				" processing.";
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label25.Location = new System.Drawing.Point(12, 160);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(280, 20);
			this.label25.TabIndex = 2;
			this.label25.Text = "Confirmation number: ";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(12, 219);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(280, 38);
			this.label13.TabIndex = 2;
			this.label13.Text = "You may click the \'Back\' button to see the order details again.";
			// 
			// BuyPrints
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(631, 428);
			this.Controls.Add(this.wizard);
			this.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuyPrints";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.wizard.ResumeLayout(false);
			this.wizardEntryPage.ResumeLayout(false);
			this.wizardPhotoSelectionPage.ResumeLayout(false);
			this.wizardQuickOrderPage.ResumeLayout(false);
			this.wizardQuantityPage.ResumeLayout(false);
			this.quantityPanel.ResumeLayout(false);
			this.wizardDeliveryPage.ResumeLayout(false);
			this.pickupPanel.ResumeLayout(false);
			this.shipPanel.ResumeLayout(false);
			this.shipAddressPanel.ResumeLayout(false);
			this.wizardCustomerInformationPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expirationYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationMonth)).EndInit();
			this.wizardSpecialInstructionsPage.ResumeLayout(false);
			this.wizardSummaryPage.ResumeLayout(false);
			this.wizardCompletePage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
