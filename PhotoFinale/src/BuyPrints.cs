namespace PhotoFinale
{
	//using relationships
	using System.Windows.Forms;

	/// <summary>
	/// This is the main window that allows the user to order photos prints
	/// </summary>
	public partial class BuyPrints:System.Windows.Forms.Form
	{
		// This is the add button
		private void addPhotos_Click(object sender, System.EventArgs e)
		{
			// Opens the file dialog and adds the chosen photos to the order list; duplicates are
			// skipped.
			AddPhotos();
		}

		/// <summary>
		/// This property determines whether or not the window allows
		/// the user to make changes to the list of print orders.
		/// </summary>
		private bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				// Store our state
				readOnly = value;
				// Only the true case changes anything, so setting this back to false leaves every
				// control disabled.
				if ( readOnly )
				{
					// Turn off the ability to change the contents
					// of the order
					addPhotos.Enabled = false;
					remove.Enabled = false;
					selectLabel.Enabled = false;
					wizardQuickOrderPage.Enabled = false;
					wizardSpecialInstructionsPage.Enabled = false;
					wizardCustomerInformationPage.Enabled = false;
					wizardDeliveryPage.Enabled = false;
					// quantityList must already exist, so this setter has to run after
					// InitializeQuantityPage.
					for ( int x=0; x<quantityList.Length; x++ )
					{
						quantityList[x].Enabled = false;
					}
					// Turn off the cancel button
					for ( int x=0; x<wizard.Controls.Count; x++ )
					{
						// The wizard's Cancel button is found by its caption and hidden by giving
						// it zero width.
						if ( wizard.Controls[x].Text == "Cancel" )
						{
							wizard.Controls[x].Width = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Display the file dialog and invoke the loading function to populate
		/// the photo order data grid and associated objects
		/// </summary>
		public void AddPhotos()
		{
			DialogResult result = DialogResult.OK;
			ProgressCommandDialog progress = null;

			// Display the dialog box the user types in.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Add Photos - Hold down Shift or Control keys to select multiple photos";
			openFileDialog.ValidateNames = true;
			openFileDialog.AddExtension = true;
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.Multiselect = true;

			// Get the last directory the user chose
			openFileDialog.Filter = PhotoFinaleCore.Utility.FileTypeFilterReadWrite;
			// The starting folder is the one saved at the end of the last successful load.
			openFileDialog.InitialDirectory = (string)PhotoFinaleCore.Config.GetValue( "Photo Order Selection Directory" );

			result = openFileDialog.ShowDialog( this );
			if ( result == DialogResult.OK )
			{
				try
				{
					// Display a waiting message while the photos load
					progress = new ProgressCommandDialog( "Loading Photo",  false );
					progress.Show();
					// Lets the progress window paint before the loading loop blocks the UI thread.
					Application.DoEvents();

					PhotoFinaleCore.PhotoInfo photoInfo = null;

					// Iterate through the chosen files
					foreach ( string inputFile in openFileDialog.FileNames )
					{
						// Filter the file types, and only take the file types listed below
						string ext = System.IO.Path.GetExtension( inputFile ).ToLower();
						// The extension is lowercased first, so ".JPG" and ".jpg" both pass. Other
						// types are skipped without any message, even if the dialog filter allowed
						// them.
						if ( ( ext == ".jpg" ) ||
							( ext == ".bmp" ) ||
							( ext == ".tif" ) ||
							( ext == ".png" ) )
						{
							photoInfo = new PhotoFinaleCore.PhotoInfo( inputFile );

							// Check to see if the photo that was selected already exists
							// in the order list
							// If the file already exists in the order list ... skip it
							bool ignorePhoto = false;
							// Duplicates are matched on the full path, so the same file name in
							// two folders counts as two photos.
							for ( int photoIndex=0; photoIndex<pictureList.Items.Count; photoIndex++ )
							{
								PhotoFinaleCore.PhotoInfo compare = (PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( photoIndex );
								if ( photoInfo.FileInfo.FullName == compare.FileInfo.FullName )
								{
									ignorePhoto = true;
								}
							}
							if ( !ignorePhoto )
							{
								// Add the file to the list
								ListViewItem lvi = new ListViewItem();
								lvi.Text = photoInfo.FileName;
								lvi.ImageIndex = 0;
								pictureList.AddUserDataItem( lvi, photoInfo );
							}
						}
					}
					if ( pictureList.Items.Count > 0 )
					{
						pictureList.SelectedItems.Clear();
						// Selects the newest item so the preview follows what was just added.
						pictureList.Items[pictureList.Items.Count-1].Selected = true;
					}

					// Make sure the UI is valid
					ValidateUI();

					// Update the order totals
					UpdateTotals();

					// Set the load directory
					if ( photoInfo != null )
					{
						// photoInfo holds the last accepted file, so its folder is stored for the
						// next dialog. If every file was filtered out, the saved folder stays
						// unchanged.
						PhotoFinaleCore.Config.SetValue( "Photo Order Selection Directory", photoInfo.FileInfo.DirectoryName );
					}
				}
				catch ( System.Exception exc )
				{
					// A failure is only logged. Photos added before the failure stay in the list.
					PhotoFinaleCore.Log.Exception( exc );
				}
				finally
				{
					// Remove the waiting display
					if ( progress != null )
					{
						// Runs whether loading succeeded or not, so the progress window is always
						// closed.
						progress.Close();
					}
				}
			}
		}

		private void wizard_AfterPageSelect(object sender, System.EventArgs e)
		{
			// When the quantity page is first opened, update the list
			// and summary dialogs
			if ( wizard.SelectedPage == wizardQuantityPage )
			{
				// Initialize the photo selection (make a copy of the
				// dialog's photo list box), the UI should use the
				// copy (pictureList2) rather than the widget from the
				// photo selection page
				pictureList2.ClearAll();

				// pictureList2 is rebuilt from pictureList every time this page is entered, so
				// adds and removals made on the selection page are picked up.
				foreach ( ListViewItem listViewItem in pictureList.Items )
				{
					PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( listViewItem );

					// Add the file to the list
					ListViewItem lvi = new ListViewItem();
					lvi.Text = photoInfo.FileName;
					lvi.ImageIndex = 0;
					pictureList2.AddUserDataItem( lvi, photoInfo );
				}
				if ( pictureList2.Items.Count > 0 )
				{
					// Selecting the first photo raises SelectedIndexChanged, which fills the
					// preview and the quantity grid.
					pictureList2.Items[0].Selected = true;
				}
			}

			// When the customer page is first opened, update the list
			// and summary dialogs
			if ( wizard.SelectedPage == wizardCustomerInformationPage )
			{
				// The card fields are shown when the rule is RequiredAlways, when it is
				// RequiredOnlyForShippedOrders while ship is checked, or when it is
				// RequiredOnlyForPickupOrders while ship is not checked. In every other case they are hidden.
				if ( orderService.DealerProfile.OrderingOptions.CreditCardRule == PhotoFinaleCore.CreditCardRule.RequiredAlways ||
					 ( orderService.DealerProfile.OrderingOptions.CreditCardRule == PhotoFinaleCore.CreditCardRule.RequiredOnlyForShippedOrders && ship.Checked ) ||
					 ( orderService.DealerProfile.OrderingOptions.CreditCardRule == PhotoFinaleCore.CreditCardRule.RequiredOnlyForPickupOrders && !ship.Checked ) )
				{
					paymentTypeLabel.Visible = true;
					paymentType.Visible = true;
					creditCardNumberLabel.Visible = true;
					creditCardNumber.Visible = true;
					expirationLabel.Visible = true;
					expirationMonth.Visible = true;
					expirationYear.Visible = true;
					ccv.Visible = true;
					ccvHelp.Visible = true;
					ccvLabel.Visible = true;
				}
				else
				{
					paymentTypeLabel.Visible = false;
					paymentType.Visible = false;
					creditCardNumberLabel.Visible = false;
					creditCardNumber.Visible = false;
					expirationLabel.Visible = false;
					expirationMonth.Visible = false;
					expirationYear.Visible = false;
					ccv.Visible = false;
					ccvHelp.Visible = false;
					ccvLabel.Visible = false;
				}
			}

			// When the summary page is opened
			if ( wizard.SelectedPage == wizardSummaryPage )
			{
				UpdateSummaryPage();
			}

			// When the complete page is opened
			if ( wizard.SelectedPage == wizardCompletePage )
			{
				// Close without saying anything if no order was submitted, most likely because
				// the user canceled out of the payment screen
				if ( orderID == null )
				{
					// A null orderID means nothing was submitted, so the window closes instead of
					// showing a confirmation.
					Close();
					return;
				}	
	
				submitLabel.Text = "Your order has been successfully submitted to " + PhotoFinaleCore.CoBrand.Name + " for processing.";
				completeImage.Image = introductionImage.Image;
				orderNumberLabel.Text = orderID;
			}
		}

		private void InitializeSummaryPage()
		{
			summary.Columns.Add( "Photo name", 1, HorizontalAlignment.Left );
			summary.Columns.Add( "Description", 1, HorizontalAlignment.Left );
			summary.Columns.Add( "Qty", 1, HorizontalAlignment.Right );
			summary.Columns.Add( "Each", 1, HorizontalAlignment.Right );
			summary.Columns.Add( "Total", 1, HorizontalAlignment.Right );
			// The widths are fractions of the list width: 0.24 + 0.41 + 0.08 + 0.12 + 0.16 = 1.01.
			summary.SetColumnWidth( 0, 0.24f );
			summary.SetColumnWidth( 1, 0.41f );
			summary.SetColumnWidth( 2, 0.08f );
			summary.SetColumnWidth( 3, 0.12f );
			summary.SetColumnWidth( 4, 0.16f );
		}

		/// <summary>
		/// This method inspects the PhotoOrder and updates
		/// the grid list of quantities
		/// </summary>
		private void UpdateGridValues()
		{
			// Update the totals display and the shipping cost
			UpdateTotals();

			// This will prevent the OnValueChanged event from firing
			updateNotifyDisabled = true;

			// Clear all of the values in the grid
			for ( int i=0; i<quantityControlCount; i++ )
			{
				// updateNotifyDisabled is already set here, so zeroing the spinners does not reach
				// the order through ValueChanged.
				quantityList[i].Value = 0;
				// Row i shows product i + catalogScroll.Value. With 12 products and 9 rows, the
				// scroll bar stops at 3, so the last row shows product 11.
				productList[i].Text = orderService.DealerProfile.PhotoProducts[i+catalogScroll.Value].DisplayName;
				priceList[i].Text = "";
				symbolList[i].Text = "";
			}

			// Exit if no picture is selected in the UI
			if ( pictureList2.SelectedItems.Count < 1 )
			{
				return;
			}

			// Get the photo that is represented by this set of quantities
			int listIndex = pictureList2.SelectedIndices[0];
			PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList2.GetUserData( listIndex );

			// Iterate through the PhotoOrder and update the display with
			// photos that have been picked
			bool asteriskNeeded = false;
			int itemCount = orderService.PhotoOrder.Items.Count;
			for ( int index=0; index<itemCount; index++ )
			{
				PhotoFinaleCore.PhotoOrderItem orderItem = (PhotoFinaleCore.PhotoOrderItem)orderService.PhotoOrder.Items[index];
				// Items with a null Photo apply to the whole order, such as the CD, so they appear
				// in the grid for every photo.
				if ( orderItem.Photo == photoInfo.FileInfo.FullName || orderItem.Photo == null )
				{
					// Get the quantity object
					int quantityIndex = GetProductQuantityIndex( orderItem.Name );
					if ( quantityIndex != -1 )
					{
						// The quantity is added rather than assigned, so several order items for
						// the same product sum into one row.
						quantityList[quantityIndex].Value += orderItem.Quantity;
						if ( quantityList[quantityIndex].Value > 0 )
						{
							// Is the picture too small for the product?
							if ( orderService.IsLowResPhoto( orderItem ) )
							{
								asteriskNeeded = true;
								symbolList[quantityIndex].Text = "*";
								symbolList[quantityIndex].ForeColor = System.Drawing.Color.FromArgb( 64, 0, 0 );
							}
						}
						if ( orderItem.ItemPrice > 0 )
						{
							// A zero or negative price shows as a blank cell instead of "0.00".
							priceList[quantityIndex].Text = orderItem.ItemPrice.ToString( "#####0.00" );
						}
						else
						{
							priceList[quantityIndex].Text = "";
						}
					}
				}
			}

			// Turn off the in circuit guard
			updateNotifyDisabled = false;

			// Print a warning if a picture is needed
			if ( asteriskNeeded )
			{
				sizeWarningLabel.Visible = true;
			}
			else
			{
				sizeWarningLabel.Visible = false;
			}
		}

		/// <summary>
		/// Maps a product name to its visible grid row, or returns -1 when the product is scrolled
		/// out of view. With the scroll at 3 and 9 rows, product index 7 maps to row 4, and index
		/// 12 gives -1.
		/// </summary>
		private int GetProductQuantityIndex( string productName )
		{
			// This function searches for a product
			for ( int index=catalogScroll.Value; index<orderService.DealerProfile.PhotoProducts.Length; index++ )
			{
				if ( productName == orderService.DealerProfile.PhotoProducts[index].Name )
				{
					if ( ( index - catalogScroll.Value ) < quantityControlCount )
					{
						return index - catalogScroll.Value;
					}
				}
			}
			return -1;
		}

		// Invoked when the user selects a new photo
		private void pictureList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Exit if nothing is selected
			if ( pictureList2.SelectedItems.Count < 1 )
			{
				return;
			}

			// Get the photo at the selected index, and use its file
			// name to load the image
			int listIndex = pictureList2.SelectedIndices[0];
			PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList2.GetUserData( listIndex );
			// The image is fetched at the preview's current size.
			preview2.Image = PhotoFinaleCore.ImageCache.GetPhoto( photoInfo, preview2.Size );

			// Extract the first part of the file name from the
			// photoOrder object to be displayed on the interface
			selectedPhoto.Text = photoInfo.Name;

			// Update the maximum photo size based on the selected photo
			maxPrintSize.Text = orderService.LargestRecommendedPhoto( photoInfo.Width, photoInfo.Height );

			// Update the rest of the UI
			UpdateGridValues();
		}

		private void catalogScroll_ValueChanged( object sender, System.EventArgs e )
		{
			// Scrolling changes which products the rows stand for, so the whole grid is refilled.
			UpdateGridValues();
		}

		private void ValidateUI()
		{
			// Anything in the list box for deletion/selection?
			if ( pictureList.Items.Count > 0 )
			{
				remove.Enabled = true;
			}
			else
			{
				// No more photos, remove the delete button and clear the image
				remove.Enabled = false;
				// The preview is cleared only when the list becomes empty.
				preview.Image = null;
			}
		}

		/// <summary>
		/// Event handler for the button labeled 'Remove'
		/// </summary>
		private void remove_Click(object sender, System.EventArgs e)
		{
			RemoveSelected();
		}

		private void RemoveSelected()
		{
			// Both the empty list and the empty selection are treated as nothing to do.
			if ( pictureList.Items.Count <= 0 )
			{
				return;
			}
			if ( pictureList.SelectedItems.Count <= 0 )
			{
				return;
			}

			// Remove the order items of the selected photos
			foreach ( ListViewItem listViewItem in pictureList.SelectedItems )
			{
				PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( listViewItem );
				foreach ( PhotoFinaleCore.PhotoProduct photoProduct in orderService.DealerProfile.PhotoProducts )
				{
					orderService.PhotoOrder.RemoveItem( photoProduct, photoInfo );
				}
			}

			// Remove selected items from the UI list
			pictureList.RemoveSelectedItems();

			// Update the UI, and the display values
			ValidateUI();
			// Totals are recalculated because the order may have changed.
			UpdateTotals();
		}

		// Handle the keyboard handler
		private void pictureList_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Delete )
			{
				RemoveSelected();
			}
		}

		private void InitializeDeliveryPage()
		{
			// Initialize the shipping page
			if ( orderService.DealerProfile.IsShippingAvailable )
			{
				// Add all of the shipping methods
				for ( int i=0; i<orderService.DealerProfile.ShippingMethods.Length; i++ )
				{
					shippingMethod.AddUserDataItem( orderService.DealerProfile.ShippingMethods[i].DisplayName, orderService.DealerProfile.ShippingMethods[i] );
				}
			
				// Default the display to ship
				ship.Checked = true;
				if ( shippingMethod.Items.Count > 0 )
				{
					shippingMethod.SelectedIndex = 0;
				}

				// Copy the ship to address from the last customer
				shippingFirstName.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping First Name");
				shippingLastName.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping Last Name");
				shippingAddress.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping Address");
				shippingCity.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping City");
				shippingState.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping State");
				shippingZip.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping Zip");
				shippingPhone.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping Phone");
				shippingCompany.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping Company");
				shippingEMail.Text = (string)PhotoFinaleCore.Config.GetValue( "Shipping EMail");
			}
			else
			{
				// Remove the controls for shipping
				ship.Visible = false;
			}

			// Init the pickup page
			if ( orderService.DealerProfile.IsPickupAvailable )
			{
				// Add the pickup locations in reverse order
				for ( int i=orderService.DealerProfile.Locations.Length-1; i>=0; i-- )
				{
					pickupLocation.AddUserDataItem( orderService.DealerProfile.Locations[i].DisplayName, orderService.DealerProfile.Locations[i] );
				}

				// Default the display to pickup
				pickup.Checked = true;
				if ( pickupLocation.Items.Count > 0 )
				{
					pickupLocation.SelectedIndex = 0;
				}
			}
			else
			{
				// Remove the pickup controls
				pickup.Visible = false;
			}
		}

		private void InitializeCustomerInformationPage()
		{
			// Add all of the payment methods
			if ( orderService.DealerProfile.PaymentMethods != null )
			{
				for ( int i=0; i<orderService.DealerProfile.PaymentMethods.Length; i++ )
				{
					paymentType.AddUserDataItem( orderService.DealerProfile.PaymentMethods[i].DisplayName, orderService.DealerProfile.PaymentMethods[i] );
				}
				if ( orderService.DealerProfile.PaymentMethods.Length > 0 )
				{
					paymentType.SelectedIndex = 0;
				}
			}

			// Load in the old customer information data
			billingEMail.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing EMail");
			billingPhone.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing Phone");
			billingFirstName.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing FirstName");
			billingLastName.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing LastName");
			billingAddress.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing Address");
			billingCity.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing City");
			billingState.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing State");
			billingZip.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing Zip");
			billingCompany.Text = (string)PhotoFinaleCore.Config.GetValue( "Billing Company");
		}

		private void InitializeQuantityPage()
		{
			// Get metric from the UI
			int symbolWidth = 13;
			int quantityLeft = 14;
			int quantityWidth = 45;
			int productLeft = 65;
			int productWidth = 295;
			int priceLeft = 317;
			int priceWidth = 58;

			// Prepare for photo display
			pictureList2.Columns.Add( "Photos", 600, HorizontalAlignment.Left );

			// At most 9 rows are created. Larger catalogs are reached with catalogScroll.
			if ( orderService.DealerProfile.PhotoProducts.Length >= 9 )
			{
				quantityControlCount = 9;
			}
			else
			{
				quantityControlCount = orderService.DealerProfile.PhotoProducts.Length;
			}
			quantityList = new NumericUpDown[quantityControlCount];
			productList = new Label[quantityControlCount];
			priceList = new Label[quantityControlCount];
			symbolList = new Label[quantityControlCount];
			System.Drawing.Font editFont = new System.Drawing.Font( "Arial", 9.5f );

			// Dynamically create all of the numeric controls
			for ( int i=0; i<quantityControlCount; i++ )
			{
				// Rows are 23 pixels apart starting at 31, so row 8 sits at 215.
				int top = 31 + ( i * 23 );

				// Dynamically create an asterisk control
				symbolList[i] = new Label();
				symbolList[i].Location = new System.Drawing.Point( 0, top+5 );
				symbolList[i].Name = "symbol"+i;
				symbolList[i].Font = editFont;
				symbolList[i].Size = new System.Drawing.Size( symbolWidth, quantityTextHeight );
				symbolList[i].Text = "";
				symbolList[i].TextAlign = System.Drawing.ContentAlignment.TopCenter;
				quantityPanel.Controls.Add( symbolList[i] );
				symbolList[i].BringToFront();

				// Dynamically create a numeric updown control
				quantityList[i] = new NumericUpDown();
				quantityList[i].Location = new System.Drawing.Point( quantityLeft, top );
				quantityList[i].Maximum = 999;
				quantityList[i].Name = "quantity"+i;
				quantityList[i].Size = new System.Drawing.Size( quantityWidth, 20 );
				quantityList[i].Font = editFont;
				// Tab order starts at 3 and follows the rows.
				quantityList[i].TabIndex = 3+i;
				quantityList[i].ValueChanged += new System.EventHandler( this.numericUpDown_ValueChanged );
				quantityList[i].Enter += new System.EventHandler( this.numericUpDown_Enter );
				// Leave uses the same handler, so a value typed but not yet committed is written
				// to the order when focus moves away.
				quantityList[i].Leave += new System.EventHandler( this.numericUpDown_ValueChanged );
				quantityPanel.Controls.Add( quantityList[i] );
				quantityList[i].BringToFront();

				// Now create the product display
				productList[i] = new Label();
				productList[i].Location = new System.Drawing.Point( productLeft, top+4 );
				productList[i].Font = editFont;
				productList[i].Name = "product"+i;
				productList[i].Size = new System.Drawing.Size( productWidth, quantityTextHeight );
				productList[i].Text = orderService.DealerProfile.PhotoProducts[i].DisplayName;
				quantityPanel.Controls.Add( productList[i] );
				productList[i].BringToFront();

				// Now create the price display
				priceList[i] = new Label();
				priceList[i].Location = new System.Drawing.Point( priceLeft, top+4 );
				priceList[i].Name = "price"+i;
				priceList[i].Font = editFont;
				priceList[i].Size = new System.Drawing.Size( priceWidth, quantityTextHeight );
				priceList[i].Text = "";
				priceList[i].TextAlign = System.Drawing.ContentAlignment.TopRight;
				quantityPanel.Controls.Add( priceList[i] );
				priceList[i].BringToFront();
			}

			// Initialize the catalog scroll bar
			catalogScroll.Maximum = orderService.DealerProfile.PhotoProducts.Length-1;
			catalogScroll.SmallChange = 1;
			catalogScroll.LargeChange = quantityControlCount;
			catalogScroll.Value = 0;
		}

		private void RemoveOptionalPages()
		{
			// Remove the special instructions page if necessary
			if ( orderService.DealerProfile.OrderingOptions.AskForSpecialInstructions == false )
			{
				wizard.Pages.Remove(this.wizardSpecialInstructionsPage);
			}
			// The quick order page is dropped only when the dealer has neither a CD product nor an
			// express print product.
			if ( orderService.DealerProfile.CDProduct == null &&
				orderService.DealerProfile.GetProduct( orderService.DealerProfile.ExpressOrderProduct ) == null )
			{
				// Disable the quick order page if the dealer's catalog has no CD and no prints
				wizard.Pages.Remove(this.wizardQuickOrderPage);
			}
		}

		private void InitializeEntryPage()
		{
			// Set the formal name of the program
			this.Text = PhotoFinaleCore.CoBrand.Name;

			// Display the Co-Brand name and images
			topHeader.Text = PhotoFinaleCore.CoBrand.Name;
		}

		private void InitializeQuickOrderPage()
		{
			PhotoFinaleCore.PhotoProduct printProduct = orderService.DealerProfile.GetProduct( orderService.DealerProfile.ExpressOrderProduct );
			if ( printProduct != null )
			{
				singlePrints.Text = "Single " + printProduct.DisplayName + " of each photo";
				doublePrints.Text = "Double " + printProduct.DisplayName + " of each photo";
			}
			else
			{
				singlePrints.Visible = false;
				doublePrints.Visible = false;
				noPrints.Visible = false;
				// The CD option moves up 50 pixels into the space left by the hidden print
				// choices.
				expressCD.Top = expressCD.Top - 50;
				expressCDPrice.Top = expressCDPrice.Top - 50;
			}

			if ( orderService.DealerProfile.CDProduct != null )
			{
				PhotoFinaleCore.PhotoProduct CDProduct = orderService.DealerProfile.GetProduct( orderService.DealerProfile.CDProduct );
				// Uses the CD product's first price, so that product needs at least one price.
				expressCDPrice.Text = "($" + CDProduct.Prices[0].Value.ToString( "#####0.00" ) + ")";
			}
			else
			{
				// Turn off the express CD price info
				expressCD.Visible = false;
				expressCDPrice.Visible = false;
			}
		}

		private void InitializePhotoSelectionPage( System.Collections.Hashtable selectedPhotos )
		{
			// Prepare for photo display
			pictureList.Columns.Add( "Photos", 600, HorizontalAlignment.Left );

			// Load all of the selected photos into the ListView
			foreach ( System.Collections.DictionaryEntry photoEntry in selectedPhotos )
			{
				PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)photoEntry.Key;

				// Add the file to the list
				ListViewItem lvi = new ListViewItem();
				lvi.Text = photoInfo.FileName;
				lvi.ImageIndex = 0;
				pictureList.AddUserDataItem( lvi, photoInfo );
			}
			if ( pictureList.Items.Count > 0 )
			{
				pictureList.Items[0].Selected = true;
			}

			// Update the remove photo button
			ValidateUI();
		}

		private void InitializeCoBranding()
		{
			try
			{
				if ( PhotoFinaleCore.CoBrand.Initialized )
				{
					introductionImage.Image = PhotoFinaleCore.CoBrand.LogoLargeImage;
					wizard.HeaderImage = PhotoFinaleCore.CoBrand.LogoSmallImage;
				}
			}
			catch ( System.Exception exc )
			{
				PhotoFinaleCore.Log.Exception( exc );
			}
		}

		/// <summary>
		/// Applies the quick order choices (prints of each photo and
		/// the CD) to the photo order.
		/// </summary>
		private void wizardQuickOrderPage_NextButtonClick( object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e )
		{
			// Do not change the PhotoOrder if the user doesn't have the right
			// to alter it
			if ( ReadOnly )
			{
				return;
			}

			int intPrintQty = 0;

			// What quantity of prints does the user want?
			if ( singlePrints.Checked == true )
			{
				intPrintQty = 1;
			}
			// If both boxes are checked, the double setting wins. If neither is checked, the
			// quantity stays 0 and no prints are added.
			if ( doublePrints.Checked == true )
			{
				intPrintQty = 2;
			}

			PhotoFinaleCore.PhotoProduct printProduct = orderService.DealerProfile.GetProduct( orderService.DealerProfile.ExpressOrderProduct );
			PhotoFinaleCore.PhotoProduct CDProduct = orderService.DealerProfile.GetProduct( orderService.DealerProfile.CDProduct );

			// If either printProduct or CDProduct are known, remove them from the order
			if ( printProduct != null )
			{
				// Existing items for the express and CD products are removed first, then rebuilt
				// from the current choices. Passing through this page again therefore does not
				// stack quantities.
				orderService.PhotoOrder.RemoveItem( printProduct, null );
			}
			if ( CDProduct != null )
			{
				orderService.PhotoOrder.RemoveItem( CDProduct, null );
			}

			// Add the prints to the order
			if ( printProduct != null )
			{
				if ( intPrintQty > 0 )
				{
					PhotoFinaleCore.PhotoInfo photoInfo = null;

					// For each photo in the collection, add an order item
					foreach ( ListViewItem photoItem in pictureList.Items )
					{
						photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( photoItem );
						// Prints are added for every photo in pictureList, one item per photo at
						// the chosen quantity.
						orderService.PhotoOrder.AddItem( printProduct, photoInfo, intPrintQty );
					}
				}
			}

			// Determine whether the user wants to add the CD
			if ( ( expressCD.Checked ) && ( CDProduct != null ) )
			{
				// The CD is added once for the whole order, with no photo.
				orderService.PhotoOrder.AddItem( CDProduct, null, 1 );
			}
		}

		// Handler fired when the user changes the quantity number up-down controls
		private void numericUpDown_ValueChanged( object sender, System.EventArgs e )
		{
			// Do not allow the OnValueChanged event to fire if updateNotifyDisabled == true
			if ( updateNotifyDisabled == true )
			{
				return;
			}

			// Get the photo at the selected index, and use its file
			// name to load the image
			if ( pictureList2.SelectedItems.Count < 1 )
			{
				return;
			}
			int listIndex = pictureList2.SelectedIndices[0];
			PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList2.GetUserData( listIndex );

			// Figure out which control generated this change
			int quantityIndex = 0;
			NumericUpDown control = (NumericUpDown)sender;
			// Finds the row from the sender's name. If no name matches, the index ends at
			// quantityControlCount.
			for ( quantityIndex=0; quantityIndex<quantityControlCount; quantityIndex++ )
			{
				if ( control.Name == quantityList[quantityIndex].Name )
				{
					break;
				}
			}

			// Update the order based on the new value of this widget
			PhotoFinaleCore.PhotoProduct photoProduct = orderService.DealerProfile.PhotoProducts[quantityIndex+catalogScroll.Value];

			// This will prevent another OnValueChanged event from firing
			updateNotifyDisabled = true;

			// Remove any existing items
			if ( orderService.DealerProfile.CDProduct != photoProduct.Name )
			{
				orderService.PhotoOrder.RemoveItem( photoProduct, photoInfo );

				// Initialize the photo order to contain all requested items
				orderService.PhotoOrder.AddItem( photoProduct, photoInfo, (int)control.Value );
			}
			else
			{
				orderService.PhotoOrder.RemoveItem( photoProduct, null );

				// Initialize the photo order to contain all requested items
				orderService.PhotoOrder.AddItem( photoProduct, null, (int)control.Value );
			}

			// This will once again allow the OnValueChanged event to fire
			updateNotifyDisabled = false;

			// Update the UI
			UpdateGridValues();
		}

		private void numericUpDown_Enter( object sender, System.EventArgs e )
		{
			NumericUpDown control = (NumericUpDown)sender;
			// Selects the first four characters, which covers "999", so typing replaces the old
			// value.
			control.Select( 0, 4 );
		}

		private void pickup_CheckedChanged( object sender, System.EventArgs e )
		{
			ShowPanel();
		}

		private void ship_CheckedChanged( object sender, System.EventArgs e )
		{
			// Save the current customer shipping information
			TransferFormDataToOrder();

			// Update the totals on the screen
			UpdateTotals();

			// Display the proper panel
			ShowPanel();
		}

		/// <summary>
		/// This function makes sure the proper shipping control panel is displayed
		/// </summary>
		private void ShowPanel()
		{
			// Exactly one of the two panels is visible at any time.
			if ( pickup.Checked )
			{
				pickupPanel.Visible = true;
				shipPanel.Visible = false;
			}
			else
			{
				pickupPanel.Visible = false;
				shipPanel.Visible = true;
			}			
		}

		/// <summary>
		/// This function shows or hides the ShipTo Address panel
		/// based on the Ship To Billing Address checkbox state
		/// </summary>
		private void shipToBillingAddress_CheckedChanged( object sender, System.EventArgs e )
		{
			if ( shipToBillingAddress.Checked )
			{
				shipAddressPanel.Visible = false;
			}
			else
			{
				shipAddressPanel.Visible = true;
			}
		}
	}
}
