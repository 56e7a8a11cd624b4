/*
 * Drives the Buy Prints wizard from code against a local StandIn order server. Each test makes two
 * blank 1200 x 800 JPEGs, opens the wizard on them, and moves between pages by clicking the
 * wizard's own Next and Back buttons, reading and setting private controls by field name. The last
 * test also prints the complete page to PostScript, reads it back through Ghostscript, and asks
 * the order service what it stored.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PhotoFinaleCore;
using PhotoFinale.Tests.Dealer;
using Xunit;

namespace PhotoFinale.Tests.Order
{
	/// <summary>
	/// The Buy Prints wizard against the web-service stand-in (dealer12 of its data file: 4x6 at
	/// 0.25, 8x10 at 2.99, a CD at 4.99; shipping Standard Mail 3.95 and Overnight 14.95; the card
	/// asked for pickup orders only).
	/// </summary>
	[Collection("PhotoSystem")]
	public class BuyPrintsOrderTests : IDisposable
	{
		private readonly StandIn server;
		private readonly string folder;
		private readonly string[] photos;
		private readonly string serviceUrl;

		public BuyPrintsOrderTests()
		{
			// The value is unused; reading Root only makes its getter run before anything else
			// here.
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			folder = Path.Combine(Path.GetTempPath(), "pf-order-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			photos = new string[] { Path.Combine(folder, "beach.jpg"), Path.Combine(folder, "hills.jpg") };
			foreach (string photo in photos)
			{
				using (Bitmap bitmap = new Bitmap(1200, 800))
				{
					bitmap.Save(photo, ImageFormat.Jpeg);
				}
			}

			server = new StandIn(null);
			serviceUrl = server.BaseUrl + "ws/orderservice.asmx";
			// The wizard reaches the order service through this config value, so it must point at
			// the StandIn before OpenWizard runs; dealer12 picks that dealer's prices and rules.
			Config.SetValue("Order Service URL", serviceUrl);
			CoBrand.AccountName = "dealer12";
			CoBrand.Name = "Corner Photo Shop";
		}

		public void Dispose()
		{
			server.Dispose();
			Directory.Delete(folder, true);
		}

		[Fact]
		public void TotalsFollowTheQuickOrderTheQuantitiesAndTheShippingMethod()
		{
			using (BuyPrints form = OpenWizard())
			{
				Next(form);	// photo selection
				Next(form);	// quick order: double 4 x 6 prints of each photo and the CD
				Next(form);	// quantities
				Assert.Equal("4", Get<Label>(form, "photocount").Text);
				// 4 prints at 0.25 make 1.00, and the CD at 4.99 brings the subtotal to 5.99.
				Assert.Equal("5.99", Get<Label>(form, "quantityPageSubtotal").Text);

				// one 8 x 10 of the first photo
				Get<NumericUpDown[]>(form, "quantityList")[2].Value = 1;
				Assert.Equal("5", Get<Label>(form, "photocount").Text);
				// One more print, the 8 x 10 at 2.99: 5.99 + 2.99 = 8.98.
				Assert.Equal("8.98", Get<Label>(form, "quantityPageSubtotal").Text);

				Next(form);	// delivery
				Get<RadioButton>(form, "ship").Checked = true;
				ComboBox method = Get<ComboBox>(form, "shippingMethod");
				method.SelectedItem = "Standard Mail";
				Assert.Equal("Estimated shipping cost: 3.95", Get<Label>(form, "shippingCost").Text);

				Next(form);	// customer
				FillCustomer(form);
				Next(form);	// special instructions
				Next(form);	// summary
				Assert.Equal("8.98", Get<Label>(form, "summaryPageSubtotal").Text);
				Assert.Equal("3.95", Get<Label>(form, "shipTotal").Text);
				// 8.98 + 3.95 shipping = 12.93.
				Assert.Equal("12.93", Get<Label>(form, "total").Text);

				// back to the photos: the first, with the 8 x 10, taken off leaves the order, and the
				// quick order is not added twice
				for (int page = 0; page < 6; page++)
					Back(form);
				// Six Backs from the summary, the seventh page, land on photo selection, the
				// first; only the item at index 0 stays selected, so Remove takes that one photo.
				foreach (ListViewItem item in Get<ListView>(form, "pictureList").Items)
					item.Selected = item.Index == 0;
				Get<Button>(form, "remove").PerformClick();
				Next(form);
				Next(form);
				Assert.Equal("2", Get<Label>(form, "photocount").Text);
				// The remaining photo's two 4 x 6 prints plus the CD: 0.50 + 4.99 = 5.49. A quick
				// order added twice would give a count above 2.
				Assert.Equal("5.49", Get<Label>(form, "quantityPageSubtotal").Text);
			}
		}

		[Fact]
		public void TheCardIsAskedForPickupOrdersOnlyAsTheDealerRuleSays()
		{
			using (BuyPrints form = OpenWizard())
			{
				Next(form);
				Next(form);
				Next(form);
				Next(form);	// delivery: pickup is the default
				Next(form);	// customer
				// Pickup is still selected, so the card field shows; after Back and choosing ship,
				// the same page must hide it.
				Assert.True(Get<TextBox>(form, "creditCardNumber").Visible);

				Back(form);
				Get<RadioButton>(form, "ship").Checked = true;
				Next(form);
				Assert.False(Get<TextBox>(form, "creditCardNumber").Visible);
			}
		}

		[Fact]
		public void TheSubmittedOrderIsRecordedWithItsPhotos()
		{
			string orderNumber;
			using (BuyPrints form = OpenWizard())
			{
				Next(form);
				Next(form);
				Next(form);
				Next(form);
				Get<RadioButton>(form, "ship").Checked = true;
				Next(form);
				FillCustomer(form);
				Next(form);
				Next(form);	// summary
				Next(form);	// submits, then the complete page
				// This number links the printout to the stored order: it selects the Order element
				// by Id and is passed to GetOrderPhotos.
				orderNumber = Get<TextBox>(form, "orderNumberLabel").Text;

				// The complete page's printed summary, to a PostScript file as well
				PrintDocument document = new PrintDocument();
				// StandardPrintController prints without a status dialog, and PrintToFile with
				// PrintFileName sends the output to summary.ps.
				document.PrintController = new StandardPrintController();
				document.PrinterSettings.PrintToFile = true;
				document.PrinterSettings.PrintFileName = Path.Combine(folder, "summary.ps");
				// Binds the form's private PrintPageEvent method by name, so Print() calls it for
				// each page.
				document.PrintPage += (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), form, "PrintPageEvent");
				document.Print();
			}
			// Read back as text by Ghostscript (the PDF printer brings it), which leaves out what is clipped or off the page
			ProcessStartInfo start = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + Path.Combine(folder, "summary.ps") + "\"");
			// txtwrite with output '-' writes the text to standard output, which is read to the
			// end; redirecting it requires UseShellExecute to be false.
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			string printed = Process.Start(start).StandardOutput.ReadToEnd();
			// Columns may be separated by any run of spaces, and each line must end in CR LF.
			// 20.94 is the 5.99 subtotal plus 14.95, the Overnight price, since no shipping method
			// was picked.
			Assert.Matches(@"beach\.jpg +4 x 6 Print +2 +0\.25 +0\.50\r\n", printed);
			Assert.Matches(@"Photo CD +1 +4\.99 +4\.99\r\n", printed);
			Assert.Matches(@"Total: +20\.94\r\n", printed);

			PhotoFinaleCore.NormeroOrderService.OrderService proxy = new PhotoFinaleCore.NormeroOrderService.OrderService();
			proxy.Url = serviceUrl;
			XmlDocument orders = new XmlDocument();
			orders.LoadXml(proxy.GetOrders("dealer12"));
			// The number goes into the XPath in single quotes; the inner Order element under the
			// matching Id holds the Delivery and Item children.
			XmlElement order = (XmlElement)orders.SelectSingleNode("/Orders/Order[@Id='" + orderNumber + "']/Order");
			Assert.NotNull(order);
			Assert.Equal("Ship", ((XmlElement)order.SelectSingleNode("Delivery")).GetAttribute("Method"));
			Assert.Equal(3, order.SelectNodes("Item").Count);	// the 4 x 6 prints of two photos and the CD
			Assert.Equal(new string[] { "beach.jpg", "hills.jpg" }, proxy.GetOrderPhotos(new string[] { orderNumber }));
		}

		private BuyPrints OpenWizard()
		{
			// BuyPrints takes the chosen photos as a Hashtable keyed by PhotoInfo with true
			// values; Show and DoEvents let the first page load before any Next.
			Hashtable selected = new Hashtable();
			foreach (string photo in photos)
			{
				selected[new PhotoInfo(photo)] = true;
			}
			BuyPrints form = new BuyPrints(selected);
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static void FillCustomer(BuyPrints form)
		{
			Get<TextBox>(form, "billingFirstName").Text = "Ann";
			Get<TextBox>(form, "billingLastName").Text = "Smith";
			Get<TextBox>(form, "billingAddress").Text = "1 Elm Street";
			Get<TextBox>(form, "billingCity").Text = "Springfield";
			Get<TextBox>(form, "billingState").Text = "IL";
			Get<TextBox>(form, "billingZip").Text = "62701";
			Get<TextBox>(form, "billingPhone").Text = "217-555-0123";
			Get<TextBox>(form, "billingEMail").Text = "ann@example.com";
		}

		private static void Next(BuyPrints form)
		{
			Click(form, "Next >");
		}

		private static void Back(BuyPrints form)
		{
			Click(form, "< Back");
		}

		private static void Click(BuyPrints form, string text)
		{
			// Searches only the wizard's direct children, by exact button text. DoEvents after
			// PerformClick lets the page change finish before labels are read, and a missing
			// button throws.
			foreach (Control control in Get<Control>(form, "wizard").Controls)
			{
				if (control is Button && control.Text == text)
				{
					((Button)control).PerformClick();
					Application.DoEvents();
					return;
				}
			}
			throw new InvalidOperationException("no button " + text);
		}

		private static T Get<T>(BuyPrints form, string field)
		{
			// Only fields declared on BuyPrints itself are found, not private fields of its base
			// classes.
			return (T)typeof(BuyPrints).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}
	}
}
