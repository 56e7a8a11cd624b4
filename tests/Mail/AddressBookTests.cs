using System;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Mail
{
	[Collection("PhotoSystem")]
	public class AddressBookTests
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

		private static ListView Addresses(AddressBook book)
		{
			ListView list = (ListView)typeof(AddressBook).GetField("addressList", Members).GetValue(book);
			// a list's selection counts once its window exists, as when the dialog is shown
			IntPtr window = list.Handle;
			return list;
		}

		private static ListViewItem Find(ListView list, string name)
		{
			foreach (ListViewItem item in list.Items)
			{
				if (item.SubItems[0].Text == name)
					return item;
			}
			return null;
		}

		[Fact]
		public void TheAddressBookListsTheSavedAddressesAndARemovalIsSavedForTheNextTime()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			string id = Guid.NewGuid().ToString("N").Substring(0, 6);
			string keep = "Ann " + id, remove = "Bob " + id;
			AddressBookStore store = new AddressBookStore();
			store.Add(keep, "ann@example.com");
			store.Add(remove, "bob@example.org");
			store.Save();

			AddressBook book = new AddressBook();
			ListView list = Addresses(book);
			Assert.Equal("ann@example.com", Find(list, keep).SubItems[1].Text);
			list.SelectedItems.Clear();
			Find(list, remove).Selected = true;
			typeof(AddressBook).GetMethod("removeAddress_Click", Members).Invoke(book, new object[] { book, EventArgs.Empty });

			AddressBook reopened = new AddressBook();
			Assert.NotNull(Find(Addresses(reopened), keep));
			Assert.Null(Find(Addresses(reopened), remove));
			store = new AddressBookStore();
			Assert.True(store.Exists(keep, "ann@example.com"));
			Assert.False(store.Exists(remove, "bob@example.org"));
			store.Remove(keep, "ann@example.com");
			store.Save();
		}
	}
}
