/*
 * Event handlers for the BuyPrints order wizard. Each page's Load handler fills that page, and
 * each NextButtonClick handler validates its inputs and sets e.Cancel to keep the wizard on the
 * page when a check fails. Customer and shipping details that pass validation are stored through
 * Config.SetValue. The summary page runs submission through a PhotoUpload object on a separate
 * thread, while the UI thread pumps messages and polls PhotoOrder.OrderID; that ID is set by the
 * submission, by the worker to 'Error', or by a cancel to 'Cancel'. UploadPhotosProgress stores
 * the progress values the polling loop displays, and it returns false once a cancel has cleared
 * continueUpload.
 */
namespace PhotoFinale
{
	using Microsoft.Win32;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Threading;
	using System.Web.Services;
	using ActiproSoftware.Wizard;
	using PhotoFinaleCore;
	using BrinoVik;

	public partial class BuyPrints : System.Windows.Forms.Form
	{
		#region Wizard Control event procedures
		/// <summary>
		/// Blocks leaving the selection page while pictureList is empty; the dealer's name from
		/// orderService is the message box caption.
		/// </summary>
		private void wizardPhotoSelectionPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			if (pictureList.Items.Count < 1)
			{
				MessageBox.Show("No photos have been selected.  Please click the 'Select Photos' button to choose photos for your order.", this.orderService.DealerProfile.Name);
				e.Cancel = true;
			}
		}

		private void wizardEntryPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			// When initializeSuccess is false, the move past the entry page is cancelled and the
			// whole form closes instead of advancing.
			if (!initializeSuccess)
			{
				e.Cancel = true;
				this.Close();
			}
		}
		#endregion Wizard Control event procedures

		#region Control event procedures
		private void pickupLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedIndex = this.pickupLocation.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, so the lookup is skipped then.
			if (selectedIndex >= 0)
			{
				// Each list entry carries its DealerLocation as user data. A null field leaves
				// that label's current text unchanged rather than clearing it.
				PhotoFinaleCore.DealerLocation location = (PhotoFinaleCore.DealerLocation)pickupLocation.GetUserData(selectedIndex);
				this.locationName.Text = location.DisplayName;
				if (location.Address != null)
					this.locationAddress.Text = location.Address;
				if (location.City != null)
					this.locationCity.Text = location.City;
				if (location.State != null)
					this.locationState.Text = location.State;
				if (location.Zip != null)
					this.locationZip.Text = location.Zip;
				if (location.Phone != null)
					this.locationPhone.Text = location.Phone;
				if (location.EMail != null)
					this.locationEMail.Text = location.EMail;
				// Hours is the only field shown with a prefix.
				if (location.Hours != null)
					this.storeHours.Text = "Hours:  " + location.Hours;
			}
		}
		#endregion	//	Control event procedures

		#region wizard Event functions

		private void wizardCustomerInformationPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			// After submission ReadOnly is true, and the page is passed through without validating
			// or saving anything.
			if (this.ReadOnly == true)
				return;
			// Checks run in a fixed order and stop at the first failure: show a message, focus and
			// select the offending field, then cancel the page change. Only one problem is
			// reported per click.
			if (!Utility.IsValidName(billingFirstName.Text))
			{
				MessageBox.Show("Please enter your first name before completing this order.", "First Name Incomplete");
				billingFirstName.Focus();
				billingFirstName.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidName(billingLastName.Text))
			{
				MessageBox.Show("Please enter your last name before completing this order.", "Last Name Incomplete");
				billingLastName.Focus();
				billingLastName.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidAddress(billingAddress.Text))
			{
				MessageBox.Show("Please enter your address before completing this order.", "Address Information Incomplete");
				billingAddress.Focus();
				billingAddress.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidCity(billingCity.Text))
			{
				MessageBox.Show("Please enter your city before completing this order.", "City Information Incomplete");
				billingCity.Focus();
				billingCity.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidState(billingState.Text))
			{
				MessageBox.Show("Please enter a valid two letter state abbreviation before completing this order.", "State Information Incomplete");
				billingState.Focus();
				billingState.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidEMail(billingEMail.Text))
			{
				MessageBox.Show("Please enter a valid e-mail address.", "Invalid E-Mail Address");
				billingEMail.Focus();
				billingEMail.SelectAll();
				e.Cancel = true;
				return;
			}
			// The zip check also takes the state text, and it runs after the state has already
			// passed its own check.
			if (!Utility.IsValidZip(billingZip.Text, this.billingState.Text))
			{
				MessageBox.Show("Please enter your zip code before completing this order.", "Zip Code Information Incomplete");
				billingZip.Focus();
				billingZip.SelectAll();
				e.Cancel = true;
				return;
			}
			if (!Utility.IsValidPhoneNumber(billingPhone.Text))
			{
				MessageBox.Show("Please enter your phone number with area code before completing this order.", "Phone Number Incomplete");
				billingPhone.Focus();
				billingPhone.SelectAll();
				e.Cancel = true;
				return;
			}
			// The card number, expiry and code are checked only while the card field is visible;
			// the code only where the payment method asks for one (its box is shown).
			if (this.creditCardNumber.Visible)
			{
				if (!Utility.IsValidCreditCardNumber(creditCardNumber.Text))
				{
					MessageBox.Show("Please enter a valid credit card number before completing this order.", "Credit Card Information Incomplete");
					creditCardNumber.Focus();
					creditCardNumber.SelectAll();
					e.Cancel = true;
					return;
				}
				else
				{
					if (DateTime.Now.Year >= 2003)
					{
						// Expiry is taken as the 28th of the chosen month, a day every month has,
						// so the date can be built for any month. For example, month 2 and year
						// 2025 give 28 Feb 2025, which is rejected once the current time is later
						// than that.
						DateTime expirationDate = new DateTime((int)expirationYear.Value, (int)expirationMonth.Value, 28);
						if (expirationDate < DateTime.Now)
						{
							MessageBox.Show("Please enter a credit card date that is not expired.", "Credit Card Invalid");
							expirationMonth.Focus();
							e.Cancel = true;
							return;
						}
					}

				}
				// Visibility of the code box is switched in paymentType_SelectedIndexChanged from
				// the selected PaymentMethod's Ccv flag.
				if (this.ccv.Visible && !Utility.IsValidCcv(this.ccv.Text))
				{
					MessageBox.Show("Please enter your credit card verification code before completing this order.  For help understanding what this is, click 'What's this?'.",
						"Verification Code Incomplete");
					ccv.Focus();
					ccv.SelectAll();
					e.Cancel = true;
					return;
				}
			}
			if (!Utility.IsValidPhoneNumber(billingPhone.Text))
			{
				MessageBox.Show("Please enter your phone number with area code before completing this order.", "Phone Number Incomplete");
				billingPhone.Focus();
				billingPhone.SelectAll();
				e.Cancel = true;
				return;
			}
			// Billing values are stored only after every check passes; card number, expiry and
			// code are not written to Config here.
			Config.SetValue("Billing EMail", this.billingEMail.Text);
			Config.SetValue("Billing Phone", this.billingPhone.Text);
			Config.SetValue("Billing FirstName", this.billingFirstName.Text);
			Config.SetValue("Billing LastName", this.billingLastName.Text);
			Config.SetValue("Billing Address", this.billingAddress.Text);
			Config.SetValue("Billing City", this.billingCity.Text);
			Config.SetValue("Billing State", this.billingState.Text);
			Config.SetValue("Billing Zip", this.billingZip.Text);
			Config.SetValue("Billing Company", this.billingCompany.Text);
		}

		/// <summary>
		/// Each page's Load handler delegates to its Initialize method; selectedPhotos is passed in
		/// to seed the photo list.
		/// </summary>
		private void wizardPhotoSelectionPage_Load(object sender, System.EventArgs e)
		{
			InitializePhotoSelectionPage(this.selectedPhotos);
		}

		private void wizardQuickOrderPage_Load(object sender, System.EventArgs e)
		{
			this.InitializeQuickOrderPage();
		}

		private void wizardQuantityPage_Load(object sender, System.EventArgs e)
		{
			InitializeQuantityPage();
		}

		private void wizardCustomerInformationPage_Load(object sender, System.EventArgs e)
		{
			InitializeCustomerInformationPage();
		}

		private void wizardDeliveryPage_Load(object sender, System.EventArgs e)
		{
			InitializeDeliveryPage();
		}

		private void wizardSummaryPage_Load(object sender, System.EventArgs e)
		{
			InitializeSummaryPage();
		}

		/// <summary>
		/// Skipped once ReadOnly is set after submission.
		/// </summary>
		private void wizardDeliveryPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			if (this.ReadOnly == true)
				return;
			// A pickup with no locations to choose from is rejected before any address checks run.
			if (pickup.Checked == true && this.pickupLocation.Items.Count  == 0)
			{
				MessageBox.Show("You have selected the pickup option but there are no pickup locations available.  Please choose another delivery method.", "Order Delivery");
				e.Cancel = true;
				return;
			}
			// Recipient fields are validated only when shipping to a separate address; with
			// shipToBillingAddress checked, nothing on this page is validated.
			if (ship.Checked == true && shipToBillingAddress.Checked == false)
			{
				if (!Utility.IsValidName(shippingFirstName.Text))
				{
					MessageBox.Show("Please enter the recipient's first name before completing this order.", "Recipient's First Name Incomplete");
					shippingFirstName.Focus();
					shippingFirstName.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidName(shippingLastName.Text))
				{
					MessageBox.Show("Please enter the recipient's last name before completing this order.", "Recipient's Last Name Incomplete");
					shippingLastName.Focus();
					shippingLastName.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidPhoneNumber(shippingPhone.Text))
				{
					MessageBox.Show("Please enter your phone number with area code before completing this order.", "Phone Number Incomplete");
					shippingPhone.Focus();
					shippingPhone.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidAddress(shippingAddress.Text))
				{
					MessageBox.Show("Please enter the recipient's address before completing this order.", "Recipient's Shipping Address Incomplete");
					shippingAddress.Focus();
					shippingAddress.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidCity(shippingCity.Text))
				{
					MessageBox.Show("Please enter the recipient's city before completing this order.", "Recipient's City Information Incomplete");
					shippingCity.Focus();
					shippingCity.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidState(shippingState.Text))
				{
					MessageBox.Show("Please enter the recipient's two letter state abbreviation before completing this order.", "Recipient's State Information Incomplete");
					shippingState.Focus();
					shippingState.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidEMail(this.shippingEMail.Text))
				{
					MessageBox.Show("Please enter a valid e-mail address.", "Invalid E-Mail Address");
					this.shippingEMail.Focus();
					this.shippingEMail.SelectAll();
					e.Cancel = true;
					return;
				}
				if (!Utility.IsValidZip(shippingZip.Text, shippingState.Text))
				{
					MessageBox.Show("Please enter the recipient's zip code before completing this order.", "Recipient's Zip Code Incomplete");
					shippingZip.Focus();
					shippingZip.SelectAll();
					e.Cancel = true;
					return;
				}
				// Recipient details are stored and SaveSettings persists them; this sits inside
				// the ship branch, so pickup orders save nothing here.
				Config.SetValue("Shipping First Name", shippingFirstName.Text);
				Config.SetValue("Shipping Last Name", shippingLastName.Text);
				Config.SetValue("Shipping Address", shippingAddress.Text);
				Config.SetValue("Shipping City", shippingCity.Text);
				Config.SetValue("Shipping State", shippingState.Text);
				Config.SetValue("Shipping Zip", shippingZip.Text);
				Config.SetValue("Shipping Phone", shippingPhone.Text);
				Config.SetValue("Shipping Company", shippingCompany.Text);
				Config.SetValue("Shipping EMail", this.shippingEMail.Text);
				PhotoFinaleCore.Config.SaveSettings();
			}
		}

		private void wizardQuantityPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			// Zero prints in the order blocks advancing past the quantity page.
			if (this.orderService.PhotoOrder.PrintCount < 1)
			{
				MessageBox.Show("No photos have been ordered.  Please enter the number of photos to order for each print size.", this.orderService.DealerProfile.Name);
				e.Cancel = true;
			}
		}
		#endregion wizard event handler functions

		private void ccvHelp_Click(object sender, System.EventArgs e)
		{
			Ccv helpCcv = new Ccv();
			helpCcv.ShowDialog();
		}

		private void paymentType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Without payment methods there is no PaymentMethod user data to read, so the handler
			// returns early.
			if (this.orderService.DealerProfile.PaymentMethods == null)
				return;
			int index = this.paymentType.SelectedIndex;
			// The selected entry's Ccv flag shows or hides the code box, help link and label
			// together, which also decides whether the customer page validates the code.
			PhotoFinaleCore.PaymentMethod method = (PhotoFinaleCore.PaymentMethod)this.paymentType.GetUserData(index);
			if (method.Ccv == true)
			{
				this.ccv.Visible = true;
				this.ccvHelp.Visible = true;
				this.ccvLabel.Visible = true;
			}
			else
			{
				this.ccv.Visible = false;
				this.ccvHelp.Visible = false;
				this.ccvLabel.Visible = false;
			}
		}

		private void wizardSummaryPage_NextButtonClick(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
		{
			// orderID is set on the first submission, so pressing Next on the summary again does
			// not resubmit.
			if (this.orderID != null)
			{
				return;
			}
			try
			{
				// Form values are copied into the order before the worker starts, because
				// SubmitOrder works from orderService on the other thread.
				TransferFormDataToOrder();
				// UploadPhotosProgress is subscribed to progress; it only stores values in fields
				// that the loop below reads.
				orderService.UploadStatus += new PhotoFinaleCore.OrderService.UploadStatusEventHandler(this.UploadPhotosProgress);
				progressDialog = new ProgressDialog("Preparing to upload photos...");
				progressDialog.LeftAlign = true;
				progressDialog.Text = "Submitting Your Order";
				progressDialog.Show();
				// DoEvents lets the dialog paint before the work begins.
				Application.DoEvents();
				PhotoUpload uploader = new PhotoUpload();
				uploader.orderService = this.orderService;
				// PhotoUpload.Start runs SubmitOrder off the UI thread at below-normal priority in
				// a single-threaded apartment; the UI thread stays in this method polling.
				Thread thread = new Thread(new ThreadStart(uploader.Start));
				thread.Priority = ThreadPriority.BelowNormal;
				thread.ApartmentState = System.Threading.ApartmentState.STA;
				thread.Start();

				// Each outer pass resets the message and appends up to ten '>' marks, and each
				// mark waits 15 × 25 ms, about 375 ms, while pumping messages, so a full row takes
				// roughly 3.75 seconds. The loop ends as soon as OrderID is non-null.
				do
				{
					progressDialog.Message = "Uploading photos ";
					for (int r = 0; r < 10; r++)	//	Process a bunch of messages and make sure the GUI has a chance to repaint
					{
						progressDialog.Message += ">";
						progressDialog.Progress = percentComplete;
						if (this.orderService.PhotoOrder.OrderID != null)
							break;
						for (int i = 0; i < 15; i++)
						{
							Application.DoEvents();
							Thread.Sleep(25);
							// Aborting the progress dialog marks the order 'Cancel' and clears
							// continueUpload, which makes UploadPhotosProgress return false.
							if (progressDialog.DialogResult == DialogResult.Abort)
							{
								this.orderService.PhotoOrder.OrderID = "Cancel";
								continueUpload = false;
							}
						}
					}
				} while (this.orderService.PhotoOrder.OrderID == null);

				orderID = this.orderService.PhotoOrder.OrderID;
				// ReadOnly makes the customer and delivery pages skip validation from now on,
				// including after an error or cancel.
				ReadOnly = true;
				// 'Error' and 'Cancel' are sentinel IDs: each reports, cancels the page change and
				// closes the form. Any other ID lets the wizard advance.
				if (orderID == "Error")
				{
					MessageBox.Show(orderService.Error, this.orderService.DealerProfile.Name);
					e.Cancel = true;
					this.Close();
				}
				if (orderID == "Cancel")
				{
					MessageBox.Show("The photo order has been cancelled", this.orderService.DealerProfile.Name);
					e.Cancel = true;
					this.Close();
				}
			}
			catch
			{
				// Any exception in this sequence closes the form without a message.
				e.Cancel = true;
				this.Close();
			}
			finally
			{
				// The dialog is closed and cleared on every path, including the ones that close
				// the form.
				if (this.progressDialog != null)
				{
					this.progressDialog.Close();
					this.progressDialog = null;
				}
			}
		}

		/// <summary>
		/// percentComplete is copied to progressDialog.Progress on each pass of the polling loop.
		/// </summary>
		public bool UploadPhotosProgress(float percentComplete, int currentPhoto, int totalPhotos)
		{
			this.percentComplete = percentComplete;
			this.currentPhoto = currentPhoto;
			this.totalPhotos = totalPhotos;
			if (continueUpload == false)
				return false;
			return true;
		}

		private void printOrder_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			System.Drawing.Printing.PrintDocument pd = null;
			try
			{
				pd = new System.Drawing.Printing.PrintDocument();
				// PrintJob.FixPrinterSettings adjusts the default settings before IsValid is
				// checked, so the check applies to the adjusted settings.
				PrintJob.FixPrinterSettings(pd.PrinterSettings);
				if (pd.PrinterSettings.IsValid == false)
				{
					MessageBox.Show("Cannot find a printer connected to this computer.", "Printer Error");
					pd.Dispose();
					return;
				}
				// On non-NT platforms a StandardPrintController replaces the default WinForms
				// controller, so printing runs without the status dialog.
				if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				{
					pd.PrintController = new StandardPrintController();
				}
			}
			catch (Exception exception)
			{
				Log.Exception(exception);
				MessageBox.Show(this, "A printer error has occurred.  Make sure your printer is on-line and properly configured.", Application.ProductName);
				return;
			}
			try
			{
				PrintDialog pdlg = new PrintDialog();
				pd.DocumentName = "Print Order Summary";
				pdlg.Document = pd;
				pdlg.ShowNetwork = false;
				result = pdlg.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					// Paging state is reset for PrintPageEvent, which is attached only after OK,
					// so a cancelled dialog leaves no handler; the printer chosen in the dialog
					// replaces the defaults.
					this.printPage = 1;
					this.printItemStart = 0;
					pd.PrinterSettings = pdlg.PrinterSettings;
					pd.PrintPage += new PrintPageEventHandler(PrintPageEvent);
					pd.Print();
				}
				else
				{
					pd.Dispose();
				}
			}
			catch (Exception exception)
			{
				Log.Exception(exception);
				MessageBox.Show(this, "A printer error has occurred.  Make sure your printer is on-line and properly configured.", Application.ProductName);
			}
		}

		/// <summary>
		/// Right-aligns text by subtracting its measured width from x, so x is the right edge; a
		/// string 40 units wide at x = 500 is drawn starting at 460.
		/// </summary>
		protected void RightText(System.Drawing.Graphics g, string text, System.Drawing.Font font, float x, float y)
		{
			SizeF size = g.MeasureString(text, font);
			g.DrawString(text, font, Brushes.Black, x - size.Width, y);
		}
		#region Control event procedures

		/// <summary>
		/// Form data is copied into the order first so that UpdateTotals prices the newly chosen
		/// method.
		/// </summary>
		private void shippingMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			TransferFormDataToOrder();
			UpdateTotals();
		}
		#endregion Control event procedures

		/// <summary>
		/// Cancel and Finish both only close the form.
		/// </summary>
		private void wizard_CancelButtonClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void wizard_FinishButtonClick(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
	/// <summary>
	/// Worker for the upload thread; orderService must be assigned before Start runs.
	/// </summary>
	public class PhotoUpload
	{
		public PhotoFinaleCore.OrderService orderService = null;

		public PhotoUpload()
		{
		}

		public void Start()
		{
			try
			{
				// Exceptions are caught on the worker thread and turned into the 'Error' ID plus
				// message, which ends the UI polling loop and is shown to the user there.
				orderService.SubmitOrder();
			}
			catch (Exception exception)
			{
				orderService.PhotoOrder.OrderID = "Error";
				orderService.Error = exception.Message;
				Log.Exception(exception);
			}
		}
	}
}
