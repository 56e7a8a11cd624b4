namespace PhotoFinaleCore
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// One line of an order: a quantity of one product, for one photo or (Photo null) for the
	/// whole order, such as a CD.
	/// </summary>
	public class PhotoOrderItem
	{
		public PhotoProduct Product;
		public string Name;
		public string Photo;
		public int PhotoWidth;
		public int PhotoHeight;
		public int Quantity;
		public decimal ItemPrice;
	}

	/// <summary>
	/// Name, address and contact of the customer or of the recipient.
	/// </summary>
	public class OrderAddress
	{
		public string FirstName = "";
		public string LastName = "";
		public string Company = "";
		public string Address = "";
		public string City = "";
		public string State = "";
		public string Zip = "";
		public string Phone = "";
		public string EMail = "";

		internal void WriteXml( XmlWriter writer, string element )
		{
			writer.WriteStartElement( element );
			writer.WriteAttributeString( "FirstName", FirstName );
			writer.WriteAttributeString( "LastName", LastName );
			writer.WriteAttributeString( "Company", Company );
			writer.WriteAttributeString( "Address", Address );
			writer.WriteAttributeString( "City", City );
			writer.WriteAttributeString( "State", State );
			writer.WriteAttributeString( "Zip", Zip );
			writer.WriteAttributeString( "Phone", Phone );
			writer.WriteAttributeString( "EMail", EMail );
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// The order being put together in the Buy Prints wizard: its items, the customer, the
	/// delivery and the payment. OrderID stays null until the order is submitted.
	/// </summary>
	public class PhotoOrder
	{
		private ArrayList items = new ArrayList();
		private string orderID = null;

		public OrderAddress Billing = new OrderAddress();
		public OrderAddress ShipTo = new OrderAddress();
		public bool Ship = false;
		public ShippingMethod ShippingMethod = null;
		public DealerLocation PickupLocation = null;
		public PaymentMethod PaymentMethod = null;
		public string CreditCardNumber = "";
		public int ExpirationMonth;
		public int ExpirationYear;
		public string Ccv = "";
		public string SpecialInstructions = "";
		public bool MatteSurface = false;

		public ArrayList Items
		{
			get { return items; }
		}

		/// <summary>
		/// Null until submitted; then the order number, or "Error" / "Cancel".
		/// </summary>
		public string OrderID
		{
			get { return orderID; }
			set { orderID = value; }
		}

		/// <summary>
		/// The number of prints ordered (items for a photo; whole-order items such as a CD are
		/// not prints).
		/// </summary>
		public int PrintCount
		{
			get
			{
				int count = 0;
				foreach ( PhotoOrderItem item in items )
				{
					if ( item.Photo != null )
					{
						count += item.Quantity;
					}
				}
				return count;
			}
		}

		public decimal Subtotal
		{
			get
			{
				decimal subtotal = 0;
				foreach ( PhotoOrderItem item in items )
				{
					subtotal += item.Quantity * item.ItemPrice;
				}
				return subtotal;
			}
		}

		/// <summary>
		/// The price of the chosen shipping method when the order is shipped, else 0.
		/// </summary>
		public decimal ShippingCost
		{
			get { return ( Ship && ShippingMethod != null ) ? ShippingMethod.Price : 0; }
		}

		public decimal Total
		{
			get { return Subtotal + ShippingCost; }
		}

		/// <summary>
		/// Adds quantity of the product for the photo (null: for the whole order). A quantity
		/// below 1 adds nothing.
		/// </summary>
		public void AddItem( PhotoProduct product, PhotoInfo photo, int quantity )
		{
			if ( quantity < 1 )
			{
				return;
			}
			PhotoOrderItem item = new PhotoOrderItem();
			item.Product = product;
			item.Name = product.Name;
			if ( photo != null )
			{
				item.Photo = photo.FileInfo.FullName;
				item.PhotoWidth = photo.Width;
				item.PhotoHeight = photo.Height;
			}
			item.Quantity = quantity;
			item.ItemPrice = product.GetPrice( quantity );
			items.Add( item );
		}

		/// <summary>
		/// Removes the items of the product for the photo (null: all the product's items).
		/// </summary>
		public void RemoveItem( PhotoProduct product, PhotoInfo photo )
		{
			string path = photo != null ? photo.FileInfo.FullName : null;
			for ( int i=items.Count-1; i>=0; i-- )
			{
				PhotoOrderItem item = (PhotoOrderItem)items[i];
				if ( item.Name == product.Name && ( path == null || item.Photo == path ) )
				{
					items.RemoveAt( i );
				}
			}
		}

		/// <summary>
		/// The order as the order service takes it. photoNames maps each item's photo path to the
		/// name its file is uploaded under.
		/// </summary>
		public string ToXml( string account, Hashtable photoNames )
		{
			StringWriter text = new StringWriter( CultureInfo.InvariantCulture );
			XmlTextWriter writer = new XmlTextWriter( text );
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement( "Order" );
			writer.WriteAttributeString( "Account", account );
			Billing.WriteXml( writer, "Customer" );

			writer.WriteStartElement( "Delivery" );
			if ( Ship )
			{
				writer.WriteAttributeString( "Method", "Ship" );
				writer.WriteAttributeString( "ShippingMethod", ShippingMethod != null ? ShippingMethod.DisplayName : "" );
				ShipTo.WriteXml( writer, "ShipTo" );
			}
			else
			{
				writer.WriteAttributeString( "Method", "Pickup" );
				writer.WriteAttributeString( "Location", PickupLocation != null ? PickupLocation.DisplayName : "" );
			}
			writer.WriteEndElement();

			if ( PaymentMethod != null && CreditCardNumber != "" )
			{
				writer.WriteStartElement( "Payment" );
				writer.WriteAttributeString( "Method", PaymentMethod.DisplayName );
				writer.WriteAttributeString( "CardNumber", CreditCardNumber );
				writer.WriteAttributeString( "Expiration", ExpirationMonth.ToString( "00" ) + "/" + ExpirationYear.ToString() );
				writer.WriteAttributeString( "Ccv", Ccv );
				writer.WriteEndElement();
			}

			writer.WriteElementString( "SpecialInstructions", SpecialInstructions );
			writer.WriteElementString( "MatteSurface", MatteSurface ? "true" : "false" );

			foreach ( PhotoOrderItem item in items )
			{
				writer.WriteStartElement( "Item" );
				writer.WriteAttributeString( "Product", item.Name );
				if ( item.Photo != null )
				{
					writer.WriteAttributeString( "Photo", (string)photoNames[item.Photo] );
				}
				writer.WriteAttributeString( "Quantity", item.Quantity.ToString( CultureInfo.InvariantCulture ) );
				writer.WriteAttributeString( "Price", item.ItemPrice.ToString( "0.00", CultureInfo.InvariantCulture ) );
				writer.WriteEndElement();
			}

			writer.WriteElementString( "Subtotal", Subtotal.ToString( "0.00", CultureInfo.InvariantCulture ) );
			writer.WriteElementString( "Shipping", ShippingCost.ToString( "0.00", CultureInfo.InvariantCulture ) );
			writer.WriteElementString( "Total", Total.ToString( "0.00", CultureInfo.InvariantCulture ) );
			writer.WriteEndElement();
			writer.Flush();
			return text.ToString();
		}
	}
}
