using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace BrinoVik
{

	/// <summary>
	/// A ListView with a side table from each item to its user data. Only items added through
	/// AddUserDataItem can be looked up.
	/// </summary>
	public class DataListView : System.Windows.Forms.ListView
	{
		private Hashtable		itemDataList = new Hashtable();

		public DataListView()
		{
		}

		/// <summary>
		/// Clears all items and itemdata joins.
		/// </summary>
		public void ClearAll()
		{
			// Both collections are cleared so the table holds no removed items.
			itemDataList.Clear();
			Items.Clear();
		}

		/// <summary>
		/// Adds a ListViewitem with userdata.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="itemData"></param>
		public void AddUserDataItem(ListViewItem item, object itemData)
		{
			// Hashtable.Add throws on a duplicate key before Items.Add runs, so a duplicate leaves
			// the view unchanged.
			itemDataList.Add(item, itemData);
			Items.Add(item);
		}

		public void AddUserDataItem(string item, object itemData)
		{
			// Here the key is the string, and the view creates its own ListViewItem. That item is
			// found only through GetUserData(string), not by index or ListViewItem.
			itemDataList.Add(item, itemData);
			Items.Add(item);
		}

		/// <summary>
		/// Gets the itemdata connected with a item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public object GetUserData(ListViewItem item)
		{
			// A missing key returns null.
			return itemDataList[item];
		}

		public object GetUserData(string item)
		{
			return itemDataList[item];
		}

		public void SetUserData(ListViewItem item, object userData)
		{
			itemDataList[item] = userData;
		}

		public object GetUserData(int index)
		{
			ListViewItem	item = Items[index];
			return itemDataList[item];
		}

		public void SetUserData(int index, object userData)
		{
			ListViewItem	item = Items[index];
			itemDataList[item] = userData;
		}

		public int IndexOfUserData(object userData)
		{
			for (int i=0; i<Items.Count; i++)
			{
				ListViewItem item = Items[i];
				// The == on object compares references, so equal but separate values (e.g. two
				// boxed ints) do not match.
				if (userData == itemDataList[item])
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Removes the ListViewitem connected with the userdata from the view and the datalist.
		/// </summary>
		/// <param name="userData"></param>
		public void RemoveUserDataItem(object userData)
		{
			// Hashtable keys cannot be null, so a null Key after the loop means nothing matched.
			// Only the first match is removed.
			DictionaryEntry tempObj = new DictionaryEntry(null, null);

			foreach (DictionaryEntry data in itemDataList)
				if (data.Value == userData)
				{
					tempObj = data;
					break;
				}

			if (tempObj.Key != null)
			{
				if (tempObj.Key is ListViewItem)
					Items.Remove((ListViewItem) tempObj.Key);
				else
					foreach (ListViewItem item in Items)
						if (item.Text == (string) tempObj.Key && !itemDataList.Contains(item))
						{
							Items.Remove(item);
							break;
						}
				itemDataList.Remove(tempObj.Key);
			}
		}

		public void RemoveUserDataItem(ListViewItem item)
		{
			if (itemDataList.Contains(item))
			{
				Items.Remove(item);
				itemDataList.Remove(item);
			}
		}


		/// <summary>
		/// Remove selected items and return an array containing the entire selection, so the nodes can be transfered.
		/// </summary>
		/// <returns></returns>
		public ListViewItem[] RemoveSelectedItems()
		{
			// SelectedIndices[0] is always the lowest selected item still present. The array is
			// filled from the end, so it holds the selection in reverse view order. With rows 2
			// and 5 selected, siblings[1] is row 2 and siblings[0] is row 5.
			int	selIndex = 0;
			ListViewItem[]  siblings = new ListViewItem[SelectedIndices.Count];

			for (int c = SelectedIndices.Count-1; c >= 0; c--)
			{
				siblings[c] = (ListViewItem)SelectedItems[0];
				selIndex    = SelectedIndices[0];
				Items.RemoveAt(selIndex);
			}

			// selIndex is where the last removed item sat, so the item that moved into that slot
			// gets selected.
			if (Items.Count > selIndex)
				Items[selIndex].Selected = true;

			return siblings;
		}

		public void AddMultiple(ListViewItem[] items, int index)
		{
			// Inserting every item at the same index reverses the array. This undoes the reversed
			// fill of RemoveSelectedItems and restores the original order.
			for (int c = 0; c<items.Length; c++)
				Items.Insert(index, items[c]);

		}

		public void SetColumnWidth(int column, float percentageWidth)
		{

			int slideWidth = Win32.GetSystemMetrics(10);
			float reduce = .99f;
			// For example, a client width of 400 and a metric of 17 give theWidth =
			// 0.99*(400-16.83) = 379.3. At 0.5 the column becomes 189.
			float theWidth = reduce*(this.ClientSize.Width - slideWidth*reduce);
			int setWidth = (int) (theWidth * percentageWidth);
			
			this.Columns[column].Width = setWidth;
		}
		
		protected override void OnDragLeave(EventArgs e)
		{
			this.Refresh();
			base.OnDragLeave (e);
		}
		
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver  (e);

		
			if (e.Data.GetDataPresent( DataFormats.FileDrop ))
			{
			
				// KeyState bit 1 is the left button and 8 is Ctrl. Only these exact values set an
				// effect, so Ctrl+Shift keeps the previous one. Mono passes 0 while dragging, so
				// then the state is read from the mouse and the keyboard.
				int keyState = e.KeyState != 0 ? e.KeyState : ((MouseButtons & MouseButtons.Left) != 0 ? 1 : 0) + ((ModifierKeys & Keys.Control) != 0 ? 8 : 0);
				if (keyState == 1+8)
					e.Effect  = DragDropEffects.Copy;		// CTRL pressed = COPY
				else if (keyState == 1)
					e.Effect  = DragDropEffects.Move;		// No key pressed = MOVE
				// A drop from another program shows Mono no button or key and allows only the
				// action its source proposed, and Copy; any other effect would refuse it.
				if ((e.Effect & e.AllowedEffect) == 0)
					e.Effect  = e.AllowedEffect & DragDropEffects.Copy;
			}
			else
				e.Effect  = DragDropEffects.None;

			// Paint Droparea

			Rectangle rect = new Rectangle(0,0,10,10);
			ListViewItem item;
			Graphics graphics	= CreateGraphics();

			Pen delPen	 = new Pen(this.BackColor);
			Pen dropPen	 = new Pen(System.Drawing.Color.Chartreuse);

			// Get Cursor position in client space

			Point coord		 = PointToClient(System.Windows.Forms.Cursor.Position);
			// All outlines are first erased in the background colour, then the item under the
			// cursor is outlined. They are drawn straight to the screen and a repaint removes
			// them, which OnDragLeave relies on.
			for(int i=0; i<Items.Count; i++)
			{
				item = Items[i];
				rect = item.Bounds;
				// One pixel less keeps the outline's bottom line inside the item's own bounds.
				rect.Height -= 1;
				graphics.DrawRectangle(delPen, rect);		
			}


			item = GetItemAt(coord.X, coord.Y);
			if (item != null)
			{
				rect = item.Bounds;
				rect.Height -= 1;
				graphics.DrawRectangle(dropPen, rect);		

			}

			dropPen.Dispose();
			delPen.Dispose();
			graphics.Dispose();

		}

		/// <summary>
		/// Moves the currently selected node down, if possible.
		/// </summary>
		public void MoveSelectedItemsDown()
		{
			if (Items.Count <= 0 || SelectedItems.Count <= 0)
				return;

			int	noOfItems = SelectedIndices.Count;
			int	selIndex  = SelectedIndices[0];

			// If the selection is in the bottom, we can't move it down anymore.
			if (selIndex + noOfItems >= Items.Count)
				return;

			// Remove the node from its current location and insert it one step below.
			ListViewItem[] items = RemoveSelectedItems();
			// This drops the selection RemoveSelectedItems put on the neighbour. The moved items
			// are not reselected.
			SelectedItems.Clear();
			AddMultiple(items, selIndex+1);
			
		}
		
		/// <summary>
		/// Moves the currently selected node up, if possible.
		/// </summary>
		public void MoveSelectedItemsUp()
		{
			if (Items.Count <= 0 || SelectedItems.Count <= 0)
				return;

			int	selIndex  = SelectedIndices[0];
			if (selIndex < 1)
				return;

			// Remove the node from its current location and insert it one step above.

			ListViewItem[] items = RemoveSelectedItems();
			SelectedItems.Clear();
			AddMultiple(items, selIndex-1);
		}
	
		/// <summary>
		/// Moves the currently selected node to the top.
		/// </summary>
		public void MoveSelectedItemsTop()
		{
			if (Items.Count <= 0 || SelectedItems.Count <= 0)
				return;

			// Remove the node frm its current loocation and insert it as the first.

			ListViewItem[] items = RemoveSelectedItems();
			SelectedItems.Clear();
			AddMultiple(items, 0);
		}

		/// <summary>
		/// Moves the currently selected node to the bottom.
		/// </summary>
		public void MoveSelectedItemsBottom()
		{
			if (Items.Count <= 0 || SelectedItems.Count <= 0)
				return;

			// Remove the node frm its current loocation and insert it as the last.
			ListViewItem[] items = RemoveSelectedItems();
			SelectedItems.Clear();
			// After the removal, Items.Count is the index just past the last item.
			AddMultiple(items, Items.Count);
		}

	}
}
