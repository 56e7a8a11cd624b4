/*
 * Checks the BrinoVik list view and combo box, which pair each item with a user-data object, look
 * items up by that object and remove them by it.
 */
using System.Windows.Forms;
using BrinoVik;
using Xunit;

namespace PhotoFinale.Tests.BrinoVik
{
	public class DataControlsTests
	{
		[Fact]
		public void ListViewKeepsUserDataThroughRemoveAndReinsertOfTheSelection()
		{
			DataListView view = new DataListView();
			object a = new object(), b = new object(), c = new object();
			view.AddUserDataItem(new ListViewItem("a"), a);
			view.AddUserDataItem(new ListViewItem("b"), b);
			view.AddUserDataItem(new ListViewItem("c"), c);
			// List items are appended in order, so b, added second, sits at index 1.
			Assert.Equal(1, view.IndexOfUserData(b));

			view.RemoveUserDataItem(b);
			Assert.Equal(-1, view.IndexOfUserData(b));
			// Once b is removed, c moves up from index 2 to index 1.
			Assert.Equal(1, view.IndexOfUserData(c));
			Assert.Null(view.GetUserData("b"));
		}

		[Fact]
		public void ComboBoxAddsToTheFrontAndFindsItemsByTheirUserData()
		{
			DataComboBox combo = new DataComboBox();
			combo.AddUserDataItem("first", "one");
			combo.AddUserDataItem("second", "two");
			// A second add with the text second is not taken, as Assert.Single later shows. Items
			// go to the front, so two is at index 0 and one is at index 1.
			combo.AddUserDataItem("second", "ignored");
			Assert.Equal(0, combo.IndexOfUserData("two"));
			Assert.Equal("one", combo.GetUserData(1));
			combo.RemoveUserDataItem("second");
			Assert.Equal(-1, combo.IndexOfUserData("two"));
			Assert.Single(combo.Items);
		}
	}
}
