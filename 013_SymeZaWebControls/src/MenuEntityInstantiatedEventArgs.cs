using System;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Arguments of the ItemCreated and ItemDataBound events: the item or the group just made,
	/// and the data row or node it was bound from (null when it was not bound).
	/// </summary>
	public class MenuEntityInstantiatedEventArgs : EventArgs
	{
		private MenuItem _Item;
		private MenuGroup _Group;
		private object _DataItem;

		public MenuEntityInstantiatedEventArgs(MenuItem item) : this(item, null) {}

		public MenuEntityInstantiatedEventArgs(MenuGroup group) : this(group, null) {}

		public MenuEntityInstantiatedEventArgs(MenuItem item, object dataItem)
		{
			_Item = item;
			_DataItem = dataItem;
		}

		public MenuEntityInstantiatedEventArgs(MenuGroup group, object dataItem)
		{
			_Group = group;
			_DataItem = dataItem;
		}

		public MenuItem Item
		{
			get { return _Item; }
		}

		public MenuGroup Group
		{
			get { return _Group; }
		}

		public object DataItem
		{
			get { return _DataItem; }
		}
	}
}
