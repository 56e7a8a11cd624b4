/*
 * Holds one address book entry, a name and e-mail, keyed by their concatenation.
 */
namespace PhotoFinaleCore
{
	public class Address
	{
		public string Name = null;
		public string EMail = null;
		
		public Address()
		{
		}

		public Address(string name, string email)
		{
			Name = name;
			EMail = email;
		}

		public string Key { get { return Name + EMail; } }
	}
}
