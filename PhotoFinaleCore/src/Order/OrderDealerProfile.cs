/*
 * Turns the order service's catalogue XML into a profile. Parse walks the root's direct child
 * elements once, gathers products with their price tiers, shipping methods, pickup locations and
 * payment methods into lists, and converts the lists to arrays at the end. Callers then test
 * availability with the two flags and look up products by name. The array fields default to empty
 * so the flags work on a fresh profile, while PaymentMethods and the two product names stay null
 * unless the XML supplies them.
 */
namespace PhotoFinaleCore
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Xml;

	/// <summary>
	/// The dealer's catalogue as its order service account describes it (the XML that
	/// NormeroOrderService.OrderService.GetService returns): products and prices, shipping
	/// methods, pickup locations, payment methods and ordering options. Not the co-brand
	/// DealerProfile.
	/// </summary>
	public class OrderDealerProfile
	{
		public string Name = "";
		public OrderingOptions OrderingOptions = new OrderingOptions();
		public PhotoProduct[] PhotoProducts = new PhotoProduct[0];
		public ShippingMethod[] ShippingMethods = new ShippingMethod[0];
		public DealerLocation[] Locations = new DealerLocation[0];
		/// <summary>
		/// Stays null rather than empty when the catalogue lists no payment method, so callers must
		/// check for null.
		/// </summary>
		public PaymentMethod[] PaymentMethods = null;
		public string CDProduct = null;
		public string ExpressOrderProduct = null;

		public bool IsShippingAvailable
		{
			get { return ShippingMethods.Length > 0; }
		}

		public bool IsPickupAvailable
		{
			get { return Locations.Length > 0; }
		}

		/// <summary>
		/// The product of that name, or null when the name is null or not in the catalogue.
		/// </summary>
		public PhotoProduct GetProduct( string name )
		{
			if ( name == null )
			{
				return null;
			}
			// A linear, case-sensitive search; if two products share a name, the first one listed
			// wins.
			foreach ( PhotoProduct product in PhotoProducts )
			{
				if ( product.Name == name )
				{
					return product;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the catalogue XML (root element OrderService).
		/// </summary>
		public static OrderDealerProfile Parse( string xml )
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( xml );
			XmlElement root = doc.DocumentElement;
			OrderDealerProfile profile = new OrderDealerProfile();
			ArrayList products = new ArrayList();
			ArrayList shippingMethods = new ArrayList();
			ArrayList locations = new ArrayList();
			ArrayList paymentMethods = new ArrayList();

			// Only direct children of the root are read. Text nodes, comments and unknown element
			// names are skipped, and a repeated Name element overwrites the earlier one.
			foreach ( XmlNode node in root.ChildNodes )
			{
				XmlElement e = node as XmlElement;
				if ( e == null )
				{
					continue;
				}
				switch ( e.LocalName )
				{
					case "Name":
						profile.Name = e.InnerText;
						break;
					case "OrderingOptions":
						profile.OrderingOptions.CreditCardRule = ParseCreditCardRule( e.GetAttribute( "CreditCardRule" ) );
						// GetAttribute returns "" for a missing attribute, so an absent flag means
						// false; "True" in any case counts as true because of ToLower.
						profile.OrderingOptions.AskForSpecialInstructions = e.GetAttribute( "AskForSpecialInstructions" ).ToLower() == "true";
						break;
					case "Product":
						PhotoProduct product = new PhotoProduct();
						product.Name = e.GetAttribute( "Name" );
						// HasAttribute is used, so an explicit empty DisplayName is kept and only
						// a missing one falls back to Name.
						product.DisplayName = e.HasAttribute( "DisplayName" ) ? e.GetAttribute( "DisplayName" ) : product.Name;
						product.Width = ParseFloat( e.GetAttribute( "Width" ) );
						product.Height = ParseFloat( e.GetAttribute( "Height" ) );
						ArrayList prices = new ArrayList();
						// GetElementsByTagName searches all descendants, not only direct children.
						// Quantity defaults to 1, and text that is not a number makes int.Parse
						// throw, which aborts the whole parse.
						foreach ( XmlNode priceNode in e.GetElementsByTagName( "Price" ) )
						{
							XmlElement p = (XmlElement)priceNode;
							ProductPrice price = new ProductPrice();
							price.Quantity = p.HasAttribute( "Quantity" ) ? int.Parse( p.GetAttribute( "Quantity" ), CultureInfo.InvariantCulture ) : 1;
							price.Value = ParseDecimal( p.GetAttribute( "Value" ) );
							prices.Add( price );
						}
						product.Prices = (ProductPrice[])prices.ToArray( typeof(ProductPrice) );
						products.Add( product );
						break;
					case "CDProduct":
						// Whitespace-only or empty text gives null, and otherwise the trimmed text
						// is stored.
						profile.CDProduct = e.InnerText.Trim() != "" ? e.InnerText.Trim() : null;
						break;
					case "ExpressOrderProduct":
						profile.ExpressOrderProduct = e.InnerText.Trim() != "" ? e.InnerText.Trim() : null;
						break;
					case "ShippingMethod":
						ShippingMethod method = new ShippingMethod();
						method.DisplayName = e.GetAttribute( "DisplayName" );
						method.Price = ParseDecimal( e.GetAttribute( "Price" ) );
						shippingMethods.Add( method );
						break;
					case "Location":
						DealerLocation location = new DealerLocation();
						// Unlike shipping and payment methods, a missing location attribute gives
						// null instead of "".
						location.DisplayName = Attribute( e, "DisplayName" );
						location.Address = Attribute( e, "Address" );
						location.City = Attribute( e, "City" );
						location.State = Attribute( e, "State" );
						location.Zip = Attribute( e, "Zip" );
						location.Phone = Attribute( e, "Phone" );
						location.EMail = Attribute( e, "EMail" );
						location.Hours = Attribute( e, "Hours" );
						locations.Add( location );
						break;
					case "PaymentMethod":
						PaymentMethod payment = new PaymentMethod();
						payment.DisplayName = e.GetAttribute( "DisplayName" );
						payment.Ccv = e.GetAttribute( "Ccv" ).ToLower() == "true";
						paymentMethods.Add( payment );
						break;
				}
			}
			profile.PhotoProducts = (PhotoProduct[])products.ToArray( typeof(PhotoProduct) );
			profile.ShippingMethods = (ShippingMethod[])shippingMethods.ToArray( typeof(ShippingMethod) );
			profile.Locations = (DealerLocation[])locations.ToArray( typeof(DealerLocation) );
			// Assigned only when at least one payment method was found, which keeps the field null
			// otherwise.
			if ( paymentMethods.Count > 0 )
			{
				profile.PaymentMethods = (PaymentMethod[])paymentMethods.ToArray( typeof(PaymentMethod) );
			}
			return profile;
		}

		/// <summary>
		/// The catalogue names the rule as BuyPrints' code once did: the card is asked for
		/// "NonShipping" orders when they are shipped, and for "Shipping" orders when they are
		/// picked up.
		/// </summary>
		private static CreditCardRule ParseCreditCardRule( string value )
		{
			// Any other text, including "" from a missing attribute, gives RequiredAlways.
			switch ( value )
			{
				case "NonShipping":
					return CreditCardRule.RequiredOnlyForShippedOrders;
				case "Shipping":
					return CreditCardRule.RequiredOnlyForPickupOrders;
				case "Never":
					return CreditCardRule.RequiredNever;
				default:
					return CreditCardRule.RequiredAlways;
			}
		}

		private static string Attribute( XmlElement e, string name )
		{
			return e.HasAttribute( name ) ? e.GetAttribute( name ) : null;
		}

		private static float ParseFloat( string value )
		{
			// A missing attribute arrives as "" and becomes 0. Any other text is parsed with the
			// invariant culture, so "4.5" means four and a half in every locale, and text that is
			// not a number throws.
			return value == "" ? 0 : float.Parse( value, CultureInfo.InvariantCulture );
		}

		private static decimal ParseDecimal( string value )
		{
			return value == "" ? 0 : decimal.Parse( value, CultureInfo.InvariantCulture );
		}
	}
}
