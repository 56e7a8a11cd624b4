/*
 * Combo box whose entries are strings, each tied through a hash table to an arbitrary data object,
 * so the text is both the shown entry and the lookup key. Adding, finding and removing keep the
 * table and the item list in step.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace BrinoVik
{
	public class DataComboBox : ComboBox
	{
		private Hashtable		itemDataList = new Hashtable();

		public DataComboBox()
		{
		}

		public void AddUserDataItem(string item, object itemData)
		{
			// Without an index the item goes to the top: adding A and then B lists B above A.
			AddUserDataItem(0,item, itemData);
		}
		
		public void AddUserDataItemLast(string item, object itemData)
		{
			AddUserDataItem(Items.Count,item, itemData);
		}

		public void AddUserDataItem(int index,string item, object itemData)
		{
			// A text that is already present is ignored, so its first data object is kept and no
			// second entry appears.
			if (!itemDataList.ContainsKey(item))
			{
				itemDataList.Add(item, itemData);
				Items.Insert(index,item);
			}
			
			
		}

		/// <summary>
		/// Gets the itemdata connected with a item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public object GetUserData(string item)
		{
			return itemDataList[item];
		}

		public object GetUserData(int index)
		{
			string	item = (string)Items[index];
			return itemDataList[item];
		}


		public int IndexOfUserData(object userDataToFind)
		{
			string	key   =  "";
			object	value =  null;

			for (int i=0; i<Items.Count; i++)
			{
				key = (String) Items[i];
				value = itemDataList[key];
				
				// Data are matched by reference, not by Equals, so an equal but distinct object is
				// not found.
				if (userDataToFind == value)
					return i;
			}

			return -1;
		}
		
		public int IndexOfUserData(string userDataToFind)
		{
			string	key   =  "";
			string	value =  "";

			for (int i=0; i<Items.Count; i++)
			{
				key = (String) Items[i];
				value = (String)itemDataList[key];
				
				// Here string equality compares contents.
				if (userDataToFind == value)
					return i;
			}

			return -1;
		}


		/// <summary>
		/// Removes the item connected with the userdata from the list and the datalist.
		/// </summary>
		/// <param name="userData"></param>
		public void RemoveUserDataItem(object userData)
		{
			DictionaryEntry tempObj = new DictionaryEntry(0, 0);

			foreach (DictionaryEntry data in itemDataList)
				if (data.Value == userData)
				{
					tempObj = data;
					break;
				}


			if (tempObj.Key != (object)0)
			{
				itemDataList.Remove(tempObj.Key);
				Items.Remove(tempObj.Key);
			}
		}
	
		public void RemoveUserDataItem(string item)
		{
			if (itemDataList.Contains(item))
			{
				itemDataList.Remove(item);
				Items.Remove(item);
			}
		}


		


	}
}
