/*
 * Builds a print order for the photos handed in, as a wizard backed by an OrderService. If the
 * constructor can't load the dealer's catalogue, orderService stays null; UpdateTotals and
 * TransferFormDataToOrder then return at once. UpdateSummaryPage first copies the form into the
 * order through TransferFormDataToOrder, then fills the summary labels. PrintPageEvent prints
 * those same labels and pages through the item lines with printPage and printItemStart. The
 * volatile fields carry upload progress between the upload thread and the form.
 */
namespace PhotoFinale
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// The declarations of the order wizard's controls and state, its constructor, and the totals,
	/// summary, order transfer and printing of the order summary.
	/// </summary>
	public partial class BuyPrints : System.Windows.Forms.Form
	{
		private ActiproSoftware.Wizard.Wizard wizard;
		private System.Windows.Forms.Label photocount;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label label66;
		private ActiproSoftware.Wizard.WizardPage wizardEntryPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox introductionImage;
		private System.Windows.Forms.Label header;
		private System.Windows.Forms.Label topHeader;
		private ActiproSoftware.Wizard.WizardPage wizardPhotoSelectionPage;
		private System.Windows.Forms.Button addPhotos;
		/// <summary>
		/// Each row's user data is a PhotoInfo; UpdateTotals and pictureList_SelectedIndexChanged
		/// cast it back.
		/// </summary>
		private BrinoVik.DataListView pictureList;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.PictureBox preview;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Button remove;
		private System.Windows.Forms.Label selectLabel;
		private ActiproSoftware.Wizard.WizardPage wizardQuickOrderPage;
		private System.Windows.Forms.Label expressCDPrice;
		private System.Windows.Forms.CheckBox expressCD;
		private System.Windows.Forms.RadioButton singlePrints;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.RadioButton doublePrints;
		private System.Windows.Forms.RadioButton noPrints;
		private ActiproSoftware.Wizard.WizardPage wizardQuantityPage;
		private System.Windows.Forms.Label quantityPageSubtotal;
		private System.Windows.Forms.Label selectedPhoto;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label maxPrintSize;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.VScrollBar catalogScroll;
		private BrinoVik.DataListView pictureList2;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label photoLabel;
		private System.Windows.Forms.PictureBox preview2;
		private System.Windows.Forms.Label preview2Label;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Panel quantityPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label sizeWarningLabel;
		private ActiproSoftware.Wizard.WizardPage wizardDeliveryPage;
		private System.Windows.Forms.Panel pickupPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// User data is a DealerLocation, read by TransferFormDataToOrder.
		/// </summary>
		private BrinoVik.DataComboBox pickupLocation;
		private System.Windows.Forms.Label locationAddress;
		private System.Windows.Forms.Label locationCity;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label locationPhone;
		private System.Windows.Forms.Label locationEMail;
		private System.Windows.Forms.Label locationName;
		private System.Windows.Forms.Label storeHours;
		private System.Windows.Forms.Label locationState;
		private System.Windows.Forms.Label locationZip;
		private System.Windows.Forms.Panel shipPanel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel shipAddressPanel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox shippingPhone;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox shippingEMail;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox shippingFirstName;
		private System.Windows.Forms.TextBox shippingLastName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox shippingAddress;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox shippingCity;
		private System.Windows.Forms.TextBox shippingState;
		private System.Windows.Forms.TextBox shippingZip;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox shippingCompany;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox shipToBillingAddress;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// User data is a ShippingMethod, whose Price UpdateTotals shows.
		/// </summary>
		private BrinoVik.DataComboBox shippingMethod;
		private System.Windows.Forms.Label shippingCost;
		private System.Windows.Forms.RadioButton pickup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton ship;
		private ActiproSoftware.Wizard.WizardPage wizardCustomerInformationPage;
		private System.Windows.Forms.NumericUpDown expirationYear;
		private System.Windows.Forms.TextBox creditCardNumber;
		private System.Windows.Forms.Label creditCardNumberLabel;
		private System.Windows.Forms.Label expirationLabel;
		/// <summary>
		/// User data is a PaymentMethod; its Ccv flag decides whether the CCV entry goes with the
		/// order.
		/// </summary>
		private BrinoVik.DataComboBox paymentType;
		private System.Windows.Forms.Label paymentTypeLabel;
		private System.Windows.Forms.TextBox billingEMail;
		private System.Windows.Forms.TextBox billingPhone;
		private System.Windows.Forms.TextBox billingFirstName;
		private System.Windows.Forms.TextBox billingLastName;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox billingAddress;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox billingCity;
		private System.Windows.Forms.TextBox billingState;
		private System.Windows.Forms.TextBox billingZip;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox billingCompany;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown expirationMonth;
		private System.Windows.Forms.Label ccvLabel;
		private System.Windows.Forms.TextBox ccv;
		private System.Windows.Forms.Label ccvHelp;
		private System.Windows.Forms.Label label22;
		private ActiproSoftware.Wizard.WizardPage wizardSpecialInstructionsPage;
		private System.Windows.Forms.CheckBox matteSurface;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox specialInstructions;
		private System.Windows.Forms.Label label21;
		private ActiproSoftware.Wizard.WizardPage wizardSummaryPage;
		private System.Windows.Forms.Label summaryName;
		private System.Windows.Forms.Label summaryInfo1;
		private System.Windows.Forms.Label summaryPageSubtotal;
		private System.Windows.Forms.Label subtotalLabel;
		/// <summary>
		/// Each row keeps its PhotoOrderItem as user data.
		/// </summary>
		private BrinoVik.DataListView summary;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label shipSummary;
		private System.Windows.Forms.Label taxLabel;
		private System.Windows.Forms.Label totalLabel;
		private System.Windows.Forms.Label shipTotal;
		private System.Windows.Forms.Label taxTotal;
		private System.Windows.Forms.Label total;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label deliveryLabel;
		private System.Windows.Forms.Label summaryCityStateZip;
		private System.Windows.Forms.Label summaryAddress;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label summaryPhone;
		private System.Windows.Forms.Label summaryEMail;
		private System.Windows.Forms.Label summaryInfo5;
		private System.Windows.Forms.Label summaryInfo2;
		private System.Windows.Forms.Label summaryInfo3;
		private System.Windows.Forms.Label summaryInfo4;
		private ActiproSoftware.Wizard.WizardPage wizardCompletePage;
		private System.Windows.Forms.Button printOrder;
		private System.Windows.Forms.PictureBox completeImage;
		private System.Windows.Forms.TextBox orderNumberLabel;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label submitLabel;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label13;

		// The photos MainForm hands over (keys are PhotoInfo)
		private Hashtable selectedPhotos;
		// The dealer's catalogue and the order being built
		private PhotoFinaleCore.OrderService orderService = null;
		/// <summary>
		/// Set only after the OrderService constructor returns without throwing. Only then does the
		/// constructor call RemoveOptionalPages.
		/// </summary>
		private bool initializeSuccess = false;
		private bool readOnly = false;
		// The order number once submitted ("Error" and "Cancel" are sentinels)
		private string orderID = null;

		// The rows of the quantity page, created in InitializeQuantityPage
		private NumericUpDown[] quantityList;
		private Label[] productList;
		private Label[] priceList;
		private Label[] symbolList;
		private int quantityControlCount = 0;
		private const int quantityTextHeight = 17;
		private bool updateNotifyDisabled = false;

		// Upload state, written by the upload thread
		private ProgressDialog progressDialog = null;
		/// <summary>
		/// volatile makes every read fetch the latest value written by the other thread. It does
		/// not make a read-modify-write of these fields atomic.
		/// </summary>
		private volatile float percentComplete = 0;
		private volatile int currentPhoto = 0;
		private volatile int totalPhotos = 0;
		private volatile bool continueUpload = true;

		// Paging of the printed order summary
		private int printPage = 1;
		private int printItemStart = 0;

		public BuyPrints( Hashtable selectedPhotos )
		{
			// Must run first, because the lines below set properties on expirationYear and header.
			InitializeComponent();

			this.selectedPhotos = selectedPhotos;

			// The designer's expiration years (2003-2008) are long past; offer this year and the
			// following ten.
			expirationYear.Maximum = DateTime.Now.Year + 10;
			// Raising Minimum also pulls a Value below it up to the new Minimum, so a year Y gives
			// a range of Y to Y+10 with the default Value at Y or later.
			expirationYear.Minimum = DateTime.Now.Year;

			// Load the dealer's catalogue from its order service account
			try
			{
				// Throws when the account or the service can't be reached. The catch then leaves
				// orderService null and initializeSuccess false.
				orderService = new PhotoFinaleCore.OrderService( PhotoFinaleCore.CoBrand.AccountName );
				initializeSuccess = true;
			}
			catch ( System.Exception exc )
			{
				PhotoFinaleCore.Log.Exception( exc );
				// The entry page shows this text in place of its usual header.
				header.Text = "The order service could not be reached.  Please check your Internet connection and try again later.";
			}

			// These two run even after a failure, so the wizard still opens on its entry page,
			// showing the error.
			InitializeEntryPage();
			InitializeCoBranding();
			if ( initializeSuccess )
			{
				RemoveOptionalPages();
			}
		}

		/// <summary>
		/// Drops the order items of photos no longer in the photo list, then shows the number of
		/// prints, the subtotal and the shipping cost of the selected shipping method.
		/// </summary>
		private void UpdateTotals()
		{
			// Null only when the catalogue failed to load in the constructor.
			if ( orderService == null )
			{
				return;
			}
			PhotoFinaleCore.PhotoOrder order = orderService.PhotoOrder;

			// Photos removed from the list leave the order
			Hashtable listed = new Hashtable();
			// Collects the full paths of the photos still listed, to test each order item against.
			for ( int i=0; i<pictureList.Items.Count; i++ )
			{
				listed[((PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( i )).FileInfo.FullName] = true;
			}
			// Walks backwards so that RemoveAt doesn't shift items not yet visited. With [a,b,c]
			// and b gone, i=2 keeps c, i=1 removes b, and i=0 keeps a; a forward walk would skip
			// c.
			for ( int i=order.Items.Count-1; i>=0; i-- )
			{
				PhotoFinaleCore.PhotoOrderItem item = (PhotoFinaleCore.PhotoOrderItem)order.Items[i];
				// Items without a Photo are always kept. The Hashtable's default comparer matches
				// paths with case-sensitive ordinal equality, so "C:\A.jpg" and "c:\a.jpg" count
				// as different photos.
				if ( item.Photo != null && !listed.Contains( item.Photo ) )
				{
					order.Items.RemoveAt( i );
				}
			}

			decimal shipping = 0;
			// Shipping stays 0 for pickup orders and while no shipping method is chosen.
			if ( ship.Checked && shippingMethod.SelectedIndex >= 0 )
			{
				shipping = ((PhotoFinaleCore.ShippingMethod)shippingMethod.GetUserData( shippingMethod.SelectedIndex )).Price;
			}

			photocount.Text = order.PrintCount.ToString();
			// "#####0.00" always gives two decimals and at least one integer digit, with no group
			// separator: 12.5 shows as "12.50" and 0 as "0.00". The decimal sign follows the
			// current culture.
			quantityPageSubtotal.Text = order.Subtotal.ToString( "#####0.00" );
			// This estimate is only displayed here; it is not added to the subtotal.
			shippingCost.Text = "Estimated shipping cost: " + shipping.ToString( "#####0.00" );
		}

		/// <summary>
		/// Fills the summary page from the order: the item lines, the totals, the customer and
		/// where the order goes.
		/// </summary>
		private void UpdateSummaryPage()
		{
			// Runs first, so the order holds the current entries before any label is read from it.
			TransferFormDataToOrder();
			PhotoFinaleCore.PhotoOrder order = orderService.PhotoOrder;

			// The item lines
			summary.ClearAll();
			foreach ( PhotoFinaleCore.PhotoOrderItem item in order.Items )
			{
				// Shows only the file name without its folder; items without a photo show an empty
				// cell.
				ListViewItem lvi = new ListViewItem( item.Photo != null ? Path.GetFileName( item.Photo ) : "" );
				lvi.SubItems.Add( item.Product.DisplayName );
				lvi.SubItems.Add( item.Quantity.ToString() );
				lvi.SubItems.Add( item.ItemPrice.ToString( "#####0.00" ) );
				// The line total is worked out here: 3 prints at 0.29 show 0.87.
				lvi.SubItems.Add( ( item.Quantity * item.ItemPrice ).ToString( "#####0.00" ) );
				summary.AddUserDataItem( lvi, item );
			}

			// The totals
			summaryPageSubtotal.Text = order.Subtotal.ToString( "#####0.00" );
			// This label is reused by PrintPageEvent in the printed totals.
			shipSummary.Text = order.Ship ? "Shipping:" : "Pickup:";
			shipTotal.Text = order.ShippingCost.ToString( "#####0.00" );
			// The tax line always shows 0.00, whatever the order holds.
			taxTotal.Text = ( 0m ).ToString( "#####0.00" );
			total.Text = order.Total.ToString( "#####0.00" );

			// The customer
			summaryName.Text = order.Billing.FirstName + " " + order.Billing.LastName;
			summaryAddress.Text = order.Billing.Address;
			summaryCityStateZip.Text = order.Billing.City + ", " + order.Billing.State + " " + order.Billing.Zip;
			summaryPhone.Text = order.Billing.Phone;
			summaryEMail.Text = order.Billing.EMail;

			// Where the order goes
			if ( order.Ship )
			{
				// Gives "Ship to (X):" when a method X is chosen, and "Ship to:" otherwise.
				deliveryLabel.Text = "Ship to" + ( order.ShippingMethod != null ? " (" + order.ShippingMethod.DisplayName + ")" : "" ) + ":";
				summaryInfo1.Text = order.ShipTo.FirstName + " " + order.ShipTo.LastName;
				summaryInfo2.Text = order.ShipTo.Address;
				summaryInfo3.Text = order.ShipTo.City + ", " + order.ShipTo.State + " " + order.ShipTo.Zip;
				summaryInfo4.Text = order.ShipTo.Phone;
				summaryInfo5.Text = order.ShipTo.EMail;
			}
			else
			{
				// Null when no pickup location is chosen; every delivery line is then blank.
				PhotoFinaleCore.DealerLocation location = order.PickupLocation;
				deliveryLabel.Text = "Pick up at:";
				summaryInfo1.Text = location != null ? location.DisplayName : "";
				summaryInfo2.Text = location != null ? location.Address : "";
				summaryInfo3.Text = location != null ? location.City + ", " + location.State + " " + location.Zip : "";
				summaryInfo4.Text = location != null ? location.Phone : "";
				// On a pickup order, the fifth line shows the store hours; on a shipped order it
				// shows the e-mail address.
				summaryInfo5.Text = location != null ? location.Hours : "";
			}
		}

		/// <summary>
		/// Copies the customer, delivery and payment entries of the form into the order.
		/// </summary>
		private void TransferFormDataToOrder()
		{
			// Null only when the catalogue failed to load in the constructor.
			if ( orderService == null )
			{
				return;
			}
			PhotoFinaleCore.PhotoOrder order = orderService.PhotoOrder;

			// Entries are copied as typed, without trimming.
			order.Billing.FirstName = billingFirstName.Text;
			order.Billing.LastName = billingLastName.Text;
			order.Billing.Company = billingCompany.Text;
			order.Billing.Address = billingAddress.Text;
			order.Billing.City = billingCity.Text;
			order.Billing.State = billingState.Text;
			order.Billing.Zip = billingZip.Text;
			order.Billing.Phone = billingPhone.Text;
			order.Billing.EMail = billingEMail.Text;

			order.Ship = ship.Checked;
			if ( shipToBillingAddress.Checked )
			{
				// The shipping fields are read only when this box is unticked; otherwise whatever
				// they hold is ignored.
				order.ShipTo = order.Billing;
			}
			else
			{
				order.ShipTo = new PhotoFinaleCore.OrderAddress();
				order.ShipTo.FirstName = shippingFirstName.Text;
				order.ShipTo.LastName = shippingLastName.Text;
				order.ShipTo.Company = shippingCompany.Text;
				order.ShipTo.Address = shippingAddress.Text;
				order.ShipTo.City = shippingCity.Text;
				order.ShipTo.State = shippingState.Text;
				order.ShipTo.Zip = shippingZip.Text;
				order.ShipTo.Phone = shippingPhone.Text;
				order.ShipTo.EMail = shippingEMail.Text;
			}
			// Both choices are stored whichever delivery is chosen; order.Ship decides which one
			// applies.
			order.ShippingMethod = shippingMethod.SelectedIndex >= 0 ? (PhotoFinaleCore.ShippingMethod)shippingMethod.GetUserData( shippingMethod.SelectedIndex ) : null;
			order.PickupLocation = pickupLocation.SelectedIndex >= 0 ? (PhotoFinaleCore.DealerLocation)pickupLocation.GetUserData( pickupLocation.SelectedIndex ) : null;

			// The card goes with the order only when the customer page asks for it
			// (wizard_AfterPageSelect); the page may be hidden now, so the rule is read again.
			PhotoFinaleCore.CreditCardRule rule = orderService.DealerProfile.OrderingOptions.CreditCardRule;
			// With RequiredOnlyForShippedOrders and pickup chosen, cardAsked is false, so any card
			// details typed earlier are cleared from the order.
			bool cardAsked = rule == PhotoFinaleCore.CreditCardRule.RequiredAlways ||
				( rule == PhotoFinaleCore.CreditCardRule.RequiredOnlyForShippedOrders && ship.Checked ) ||
				( rule == PhotoFinaleCore.CreditCardRule.RequiredOnlyForPickupOrders && !ship.Checked );
			// No card details are sent either when no payment type is selected, even if the rule
			// asks for a card.
			if ( cardAsked && paymentType.SelectedIndex >= 0 )
			{
				order.PaymentMethod = (PhotoFinaleCore.PaymentMethod)paymentType.GetUserData( paymentType.SelectedIndex );
				order.CreditCardNumber = creditCardNumber.Text;
				order.ExpirationMonth = (int)expirationMonth.Value;
				order.ExpirationYear = (int)expirationYear.Value;
				// The CCV is sent only for payment methods whose Ccv flag is set; otherwise it is
				// blank.
				order.Ccv = order.PaymentMethod.Ccv ? ccv.Text : "";
			}
			else
			{
				order.PaymentMethod = null;
				order.CreditCardNumber = "";
				order.Ccv = "";
			}

			order.SpecialInstructions = specialInstructions.Text;
			order.MatteSurface = matteSurface.Checked;
		}

		/// <summary>
		/// Prints the order summary: the dealer and order number, the customer and delivery, the
		/// item lines from printItemStart on (as many as fit on the page), and the totals on the
		/// last page.
		/// </summary>
		private void PrintPageEvent( object sender, PrintPageEventArgs e )
		{
			Graphics g = e.Graphics;
			PhotoFinaleCore.PhotoOrder order = orderService.PhotoOrder;
			// Created for each page and disposed in the finally block, even if drawing throws.
			Font titleFont = new Font( "Arial", 14, FontStyle.Bold );
			Font boldFont = new Font( "Arial", 10, FontStyle.Bold );
			Font textFont = new Font( "Arial", 10 );
			// Mono places and measures text on a printer in points whatever the page unit, so the
			// page is drawn in points; the margins come in hundredths of an inch.
			g.PageUnit = GraphicsUnit.Point;
			// A point is 1/72 inch, so hundredths of an inch times 0.72 give points. A left margin
			// of 100 becomes 72 pt.
			float left = e.MarginBounds.Left * 0.72f;
			float right = e.MarginBounds.Right * 0.72f;
			float bottom = e.MarginBounds.Bottom * 0.72f;
			// Each item line is the font height plus a 2 pt gap; the while loop and the totals
			// check measure space in these lines.
			float lineHeight = textFont.GetHeight( g ) + 2;
			float y = e.MarginBounds.Top * 0.72f;

			// Columns: photo, description, quantity, each, total
			float width = right - left;
			// Columns are set as fractions of the printable width. With a width of 468 pt,
			// Description starts at left+140.4, and the Qty and Each columns end at left+336.96
			// and left+402.48.
			float descriptionX = left + width * 0.30f;
			float quantityRight = left + width * 0.72f;
			float eachRight = left + width * 0.86f;

			try
			{
				// The title, page number and confirmation number are printed on every page.
				g.DrawString( orderService.DealerProfile.Name + " - Print Order", titleFont, Brushes.Black, left, y );
				RightText( g, "Page " + printPage, textFont, right, y );
				y += titleFont.GetHeight( g ) + 4;
				g.DrawString( "Confirmation number: " + orderID, boldFont, Brushes.Black, left, y );
				y += lineHeight * 1.5f;

				// Page 1 alone shows the customer and delivery blocks. They are copied from the
				// summary page labels, so UpdateSummaryPage must have run first.
				if ( printPage == 1 )
				{
					// Customer and delivery, side by side
					float column = left + width / 2;
					g.DrawString( "Customer:", boldFont, Brushes.Black, left, y );
					g.DrawString( summaryName.Text + "\n" + summaryAddress.Text + "\n" + summaryCityStateZip.Text + "\n" + summaryPhone.Text + "\n" + summaryEMail.Text,
						textFont, Brushes.Black, left, y + lineHeight );
					g.DrawString( deliveryLabel.Text, boldFont, Brushes.Black, column, y );
					g.DrawString( summaryInfo1.Text + "\n" + summaryInfo2.Text + "\n" + summaryInfo3.Text + "\n" + summaryInfo4.Text + "\n" + summaryInfo5.Text,
						textFont, Brushes.Black, column, y + lineHeight );
					// Seven lines: the heading, five text lines and one line of space.
					y += lineHeight * 7;
				}

				// The heading of the item lines
				g.DrawString( "Photo name", boldFont, Brushes.Black, left, y );
				g.DrawString( "Description", boldFont, Brushes.Black, descriptionX, y );
				RightText( g, "Qty", boldFont, quantityRight, y );
				RightText( g, "Each", boldFont, eachRight, y );
				RightText( g, "Total", boldFont, right, y );
				y += lineHeight;
				g.DrawLine( Pens.Black, left, y, right, y );
				y += 4;

				// The item lines that fit on this page (the totals need five more lines)
				int index = printItemStart;
				// Stops once the next line would pass the bottom margin, leaving the rest for the
				// next page.
				while ( index < order.Items.Count && y + lineHeight <= bottom )
				{
					PhotoFinaleCore.PhotoOrderItem item = (PhotoFinaleCore.PhotoOrderItem)order.Items[index];
					// Drawing into a rectangle wraps and clips long names to the cell. The
					// description cell stops 40 pt short of the Qty column's right edge to leave
					// room for the number.
					RectangleF photoCell = new RectangleF( left, y, descriptionX - left - 4, lineHeight );
					RectangleF descriptionCell = new RectangleF( descriptionX, y, quantityRight - descriptionX - 40, lineHeight );
					g.DrawString( item.Photo != null ? Path.GetFileName( item.Photo ) : "", textFont, Brushes.Black, photoCell );
					g.DrawString( item.Product.DisplayName, textFont, Brushes.Black, descriptionCell );
					RightText( g, item.Quantity.ToString(), textFont, quantityRight, y );
					RightText( g, item.ItemPrice.ToString( "#####0.00" ), textFont, eachRight, y );
					RightText( g, ( item.Quantity * item.ItemPrice ).ToString( "#####0.00" ), textFont, right, y );
					y += lineHeight;
					index++;
				}
				// The next page starts from the first line not yet printed.
				printItemStart = index;

				// The totals, once every line is printed and they fit
				if ( printItemStart >= order.Items.Count && y + lineHeight * 5 <= bottom )
				{
					g.DrawLine( Pens.Black, left, y, right, y );
					y += 4;
					RightText( g, "Subtotal:", textFont, eachRight, y );
					RightText( g, summaryPageSubtotal.Text, textFont, right, y );
					y += lineHeight;
					RightText( g, shipSummary.Text, textFont, eachRight, y );
					RightText( g, shipTotal.Text, textFont, right, y );
					y += lineHeight;
					RightText( g, "Tax:", textFont, eachRight, y );
					RightText( g, taxTotal.Text, textFont, right, y );
					y += lineHeight;
					RightText( g, "Total:", boldFont, eachRight, y );
					RightText( g, total.Text, boldFont, right, y );
					// Ends the print job.
					e.HasMorePages = false;
				}
				else
				{
					e.HasMorePages = true;
					// The next call prints this number in its header.
					printPage++;
				}
			}
			finally
			{
				titleFont.Dispose();
				boldFont.Dispose();
				textFont.Dispose();
			}
		}

		// Invoked when the user selects a photo on the photo selection page
		private void pictureList_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// The handler also runs when the selection is cleared; with nothing selected, the
			// preview keeps its last image.
			if ( pictureList.SelectedItems.Count < 1 )
			{
				return;
			}
			PhotoFinaleCore.PhotoInfo photoInfo = (PhotoFinaleCore.PhotoInfo)pictureList.GetUserData( pictureList.SelectedIndices[0] );
			// Asks ImageCache for the photo at the preview box's size.
			preview.Image = PhotoFinaleCore.ImageCache.GetPhoto( photoInfo, preview.Size );
		}
	}
}
