namespace PhotoFinaleCore
{
	using System;

	/// <summary>
	/// The ordering options of a dealer's order service: when a credit card is asked for, and
	/// whether the special instructions page is shown.
	/// </summary>
	public class OrderingOptions
	{
		public CreditCardRule CreditCardRule = CreditCardRule.RequiredAlways;
		public bool AskForSpecialInstructions = false;
	}

	/// <summary>
	/// One price break of a product: the price of each print from Quantity prints on.
	/// </summary>
	public class ProductPrice
	{
		public int Quantity = 1;
		public decimal Value = 0;
	}

	/// <summary>
	/// A product in the dealer's catalogue (a print size, a CD, ...). Width and Height are the
	/// print size in inches; they are 0 for products that are not prints.
	/// </summary>
	public class PhotoProduct
	{
		public string Name;
		public string DisplayName;
		public float Width;
		public float Height;
		public ProductPrice[] Prices = new ProductPrice[0];

		/// <summary>
		/// The price of each item when quantity items are ordered: the break with the largest
		/// Quantity not above quantity (the first break when none is).
		/// </summary>
		public decimal GetPrice( int quantity )
		{
			ProductPrice best = null;
			foreach ( ProductPrice price in Prices )
			{
				if ( price.Quantity <= quantity && ( best == null || price.Quantity > best.Quantity ) )
				{
					best = price;
				}
			}
			if ( best == null && Prices.Length > 0 )
			{
				best = Prices[0];
			}
			return best != null ? best.Value : 0;
		}
	}

	/// <summary>
	/// A way the dealer ships orders, with its price per order.
	/// </summary>
	public class ShippingMethod
	{
		public string DisplayName;
		public decimal Price = 0;
	}

	/// <summary>
	/// A store where orders can be picked up.
	/// </summary>
	public class DealerLocation
	{
		public string DisplayName;
		public string Address;
		public string City;
		public string State;
		public string Zip;
		public string Phone;
		public string EMail;
		public string Hours;
	}

	/// <summary>
	/// A payment method the dealer accepts; Ccv tells whether the card verification code is asked.
	/// </summary>
	public class PaymentMethod
	{
		public string DisplayName;
		public bool Ccv = false;
	}
}
