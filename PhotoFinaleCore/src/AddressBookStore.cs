/*
 * Keeps the address book in memory as a SortedList of Address objects keyed by name plus e-mail,
 * and loads and saves it as a text file in the application data directory. The constructor calls
 * Parse, which replaces the list with the file's records. Callers then edit the list through Add,
 * Set and Remove, and call Save to write everything back. Save writes a temporary file first and
 * moves it over the data file only once it is fully written. Find, Remove, Parse and Save log
 * errors instead of throwing them.
 */
using System;
using System.IO;
using System.Collections;

/*

Notes:
	This class does NOT handle duplicates.

	The Key in the sortedList is is the concatenatation of the persons name & email.
*/

namespace PhotoFinaleCore
{
	public class AddressBookStore
	{
		public AddressBookStore()
		{
			Parse();
		}

		/// <summary>
		/// Sorted by key with the default comparer, so entries are ordered by the name followed by
		/// the e-mail, and indexes used by Find and Set follow that order.
		/// </summary>
		SortedList addressList = new SortedList();

		public SortedList Items { get { return addressList; } }

		static string DataFile { get { return PhotoSystem.ApplicationDataDirectory + "\\AddressBook.txt"; } }
		static string TempDataFile { get { return PhotoSystem.ApplicationDataDirectory + "\\AddressBookTemp.txt"; } }
		static char CommentChar { get { return '\'';} }

		/// <summary>
		/// SortedList.Add throws ArgumentException when the same name and e-mail pair is already
		/// present, and this method does not catch it.
		/// </summary>
		public void Add(string name, string email)
		{
			Address address = new Address(name, email);			
			addressList.Add(address.Key, address);
		}

		/// <summary>
		/// The replacement is re-inserted by key, so it usually ends up at a different index than
		/// the one removed.
		/// </summary>
		public void Set(int index, string name, string email)
		{
			addressList.RemoveAt(index);
			Add(name, email);
		}

		/// <summary>
		/// A linear scan comparing both fields exactly, returning the sorted index of the first
		/// match or -1 when nothing matches.
		/// </summary>
		public int Find(string name, string email)
		{
			try
			{
				for(int i=0;i<addressList.Count;i++)
				{
					Address address = (Address)addressList.GetByIndex(i);		
					if (address.Name == name && address.EMail == email)
					{
						return i;
					}
				}
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
			}

			return -1;
		}

		public bool Exists(string name, string email)
		{
			if (Find(name, email) >= 0)
				return true;

			return false;
		}

		public void Remove(string name, string email)
		{
			try
			{
				for(int i=0;i<addressList.Count;i++)
				{
					Address address = (Address)addressList.GetByIndex(i);
					if (address.Name == name && address.EMail == email)
					{
						addressList.RemoveAt(i);
					}
				}
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
			}
		}

		/// <summary>
		/// A record starts with a "Name:" line and is stored when its "E-Mail:" line follows. An
		/// "E-Mail:" line with no pending Name is ignored, and so are lines without a colon.
		/// Attribute names must match exactly, including case. A missing file or a duplicate key
		/// ends parsing, and the exception is logged. The list was reset before the file was
		/// opened, so it then keeps only the records read so far.
		/// </summary>
		public void Parse()
		{
			TextReader tr = null;

			try
			{
				int pos;
				string line;
				string attribute;
				string data;
				Address address = null;

				addressList = new SortedList();

				tr = File.OpenText(DataFile);

				while ((line = tr.ReadLine()) != null)
				{
					if (line.Length == 0 || line[0] == CommentChar) continue;

					if ((pos = line.IndexOf((char)':', 0)) != -1)
					{
						attribute = line.Substring(0, pos);
						data = line.Substring(pos+1).Trim();

						if (attribute == "Name")
						{
							address = new Address();
							address.Name = data;
						}
						else if (attribute == "E-Mail" && address != null)
						{
							address.EMail = data;
							addressList.Add(address.Key, address);
							address = null;
						}
					}
				}
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
			}
			finally
			{
				if (tr != null)
				{
					tr.Close();
				}
			}
		}

		/// <summary>
		/// The header lines begin with the comment character, so Parse skips them, including the
		/// sample record.
		/// </summary>
		public void Save()
		{
			TextWriter tw = null;

			try
			{
				tw = new StreamWriter(TempDataFile, false);

				tw.WriteLine("'--------------------------------------------------------------");
				tw.WriteLine("' Photo Finale Address Book");
				tw.WriteLine("' Copyright 2002 Normero, Ltd.");
				tw.WriteLine("'");
				tw.WriteLine("'  Each record contains 1 line for Name and 1 entry for E-Mail");
				tw.WriteLine("'  An example record is:");
				tw.WriteLine("'");
				tw.WriteLine("'    Name: John Smith");
				tw.WriteLine("'    E-Mail: john@mail.example");
				tw.WriteLine("'--------------------------------------------------------------");
				tw.WriteLine(tw.NewLine);

				for(int i=0;i<addressList.Count;i++)
				{
					Address address = (Address)addressList.GetByIndex(i);		
					tw.WriteLine("Name: " + address.Name);
					tw.WriteLine("E-Mail: " + address.EMail);
					tw.WriteLine(tw.NewLine);
				}

				// The writer is cleared after closing so the finally block does not close it a
				// second time.
				tw.Close();
				tw = null;

				File.Delete(DataFile);
				File.Move(TempDataFile, DataFile);			
			}
			catch (Exception exp)
			{
				Log.Exception(exp);
			}
			finally
			{
				if (tw != null)
				{
					tw.Close();
				}
			}

	}


	}
}
