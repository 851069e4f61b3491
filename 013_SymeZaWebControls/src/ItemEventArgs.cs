using System;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Arguments of the ItemClicked event: the item the postback named.
	/// </summary>
	public class ItemEventArgs : EventArgs
	{
		private MenuItem _Item;

		public ItemEventArgs(MenuItem item)
		{
			_Item = item;
		}

		public MenuItem Item
		{
			get { return _Item; }
		}
	}
}
