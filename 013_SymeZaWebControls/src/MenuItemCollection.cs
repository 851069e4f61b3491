/*
 * A typed list of MenuItem objects built on CollectionBase. Add, Insert and AddNew copy the
 * collection's parent group, parent item and level, plus the menu for Add, onto each item as it
 * enters. The constructors fix the parent item and level, while ParentGroup and ParentMenu can
 * change later and reach only items added afterwards. The indexer routes a MenuItem, an ID string
 * or an integer through IndexOf. Sort, Reverse and Clone work on InnerList directly, so
 * CollectionBase's On* hooks do not run for them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.ComponentModel;

namespace SymeZa.WebControls
{
	public class MenuItemCollection: CollectionBase
	{
		/// <summary>
		/// Level given to items created by AddNew and passed on by Clone; only the three-argument
		/// constructor sets it, otherwise it stays 0.
		/// </summary>
		private int _MenuLevel;
		private MenuGroup _ParentGroup;
		private MenuItem _ParentItem;
		private NormeLor _ParentMenu;

		[Description("Gets or sets a reference to the top containing object in the control tree - the NormeLor instance.")]
		public NormeLor ParentMenu
		{
			get{ return _ParentMenu; }
			set{ _ParentMenu = value; }
		}
		[Description("Gets or sets the parent MenuGroup instance that contains the current MenuItemCollection.")]
		public MenuGroup ParentGroup
		{
			get{ return _ParentGroup; }
			set{ _ParentGroup = value; }
		}
		public MenuItemCollection(MenuGroup inputGroup)
		{
			_ParentGroup = inputGroup;
		}
		public MenuItemCollection()
		{
		}
		public MenuItemCollection(MenuItem inputItem, MenuGroup inputGroup, int inputLevel)
		{
			_ParentGroup = inputGroup;
			_ParentItem = inputItem;
			_MenuLevel = inputLevel;
		}
		public MenuItemCollection(MenuItem inputItem, MenuGroup inputGroup)
		{
			_ParentGroup = inputGroup;
			_ParentItem = inputItem;
		}
		/// <summary>
		/// Creates a blank item, stamps it with this collection's parents and _MenuLevel, and
		/// returns the index List.Add gave it.
		/// </summary>
		internal virtual int AddNew()
		{
			MenuItem MI = new MenuItem();
			MI.ParentGroup = _ParentGroup;	
			MI.ParentItem = _ParentItem;
			MI.Level = _MenuLevel;
			return List.Add(MI);
		}
		public virtual int Add(MenuItem inputItem)
		{
			inputItem.ParentGroup = _ParentGroup;
			// The level comes from the group, not from _MenuLevel as in AddNew; without a group
			// (the parameterless constructor) it is left as it is, as Insert does.
			if (_ParentGroup != null) inputItem.Level = _ParentGroup.Level;
			inputItem.ParentItem = _ParentItem;
			inputItem.ParentMenu = _ParentMenu;
			return List.Add(inputItem);
		}
		/// <summary>
		/// A string is compared with each item's ID in order, so the first match wins and -1 means
		/// none. An integer comes back unchanged with no range check, so the indexer given 5 on a
		/// three-item list, or any -1 result, throws from List.
		/// </summary>
		public virtual int IndexOf(object inputItem)
		{
			if (inputItem is MenuItem) return List.IndexOf(inputItem);
			else if(inputItem is string)
			{
				for (int i = 0; i < List.Count; i = i + 1)
					if (((MenuItem)List[i]).ID == Convert.ToString(inputItem)) return i;
				return -1;
			}
			else if(inputItem is int) return (int)inputItem;
			else throw new ArgumentException("You may use only a MenuItem object, string or an integer as index in the MenuItemCollection.");
		}
		public virtual void Insert(int insertIndex, MenuItem inputItem)
		{
			inputItem.ParentItem = _ParentItem;
			if (_ParentGroup != null)
			{
				inputItem.ParentGroup = _ParentGroup;
				inputItem.Level = _ParentGroup.Level;
			}
			List.Insert(insertIndex, inputItem);
		}
		public virtual void Remove(MenuItem inputItem)
		{
			List.Remove(inputItem);
		}
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}
		public void Clear()
		{
			List.Clear();
		}
		public virtual bool Contains(MenuItem inputItem)
		{
			return List.Contains(inputItem);
		}
		public virtual void CopyTo(MenuItem[] inputArray, int startCopyIndex)
		{
			List.CopyTo(inputArray, startCopyIndex);
		}
		public virtual void CopyTo(MenuItem[] inputArray)
		{
			List.CopyTo(inputArray, 0);
		}
		public virtual ArrayList CloneInner()
		{
			return (ArrayList)InnerList.Clone();
		}
		public virtual MenuItemCollection Clone()
		{
			// Shallow copy: the new collection holds the same item objects, which are not
			// re-stamped because they go straight into InnerList.
			MenuItemCollection mc = new MenuItemCollection(_ParentItem, _ParentGroup, _MenuLevel);
			mc.InnerList.AddRange(InnerList);
			return mc;
		}
		public virtual void Reverse()
		{
			InnerList.Reverse();
		}
		public virtual MenuItem[] ToArray()
		{
			return (MenuItem[])InnerList.ToArray(typeof(MenuItem));
		}
		/// <summary>
		/// Each RemoveAt at startIndex shifts the later items down, so the loop removes a
		/// contiguous run; with start 1 and count 2 on [a,b,c,d] it removes b, then c, leaving
		/// [a,d].
		/// </summary>
		public virtual void RemoveRange(int startIndex, int itemCount)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("index", startIndex, "Argument cannot be negative.");
			}
			if (itemCount < 0)
			{
				throw new ArgumentOutOfRangeException("count", itemCount, "Argument cannot be negative.");
			}
			if (startIndex + itemCount > List.Count)
			{
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			if (itemCount == 0) return;
			for (int i = 0; i < itemCount; i = i + 1)
			{
				List.RemoveAt(startIndex);
			}
		}
		/// <summary>
		/// Items are shared with the source group and appended through List.Add rather than this
		/// Add, so their parent group, item, level and menu stay as they were.
		/// </summary>
		public virtual void AddRange(MenuGroup inputGroup)
		{
			if (inputGroup == null)
			{
				throw new ArgumentNullException("Null object reference");
			}
			MenuItem[] inputItems = inputGroup.Items.ToArray();
			if (inputItems == null)
			{
				throw new ArgumentNullException("Null object reference");
			}
			if (inputItems.Length == 0) return;
			for (int i = 0; i < inputItems.Length; i = i + 1)
			{
				List.Add(inputItems[i]);
			}
		}
		public virtual void AddRange(MenuItem[] inputItems)
		{
			if (inputItems == null)
			{
				throw new ArgumentNullException("Null object reference");
			}
			if (inputItems.Length == 0) return;
			for (int i = 0; i < inputItems.Length; i = i + 1)
			{
				List.Add(inputItems[i]);
			}
		}
		/// <summary>
		/// Uses the items' own IComparable ordering; ArrayList.Sort throws if they cannot be
		/// compared.
		/// </summary>
		public virtual void Sort()
		{
			InnerList.Sort();
		}
		public virtual void Sort(IComparer itemComparer)
		{
			InnerList.Sort(itemComparer);
		}
		/// <summary>
		/// Same bounds rules as RemoveRange; with start 2 and count 3 on four items, 5 &gt; 4
		/// throws, and runs of 0 or 1 item return without sorting.
		/// </summary>
		public virtual void Sort(int startIndex, int itemCount, IComparer itemComparer)
		{
			if (startIndex < 0)
			{
				throw new ArgumentOutOfRangeException("index", startIndex, "Argument cannot be negative.");
			}
			if (itemCount < 0)
			{
				throw new ArgumentOutOfRangeException("count", itemCount, "Argument cannot be negative.");
			}
			if (startIndex + itemCount > Count)
			{
				throw new ArgumentException("Arguments denote invalid range of elements.");
			}
			if (itemCount <= 1) return;
			InnerList.Sort( startIndex, itemCount, itemComparer);
		}
		/// <summary>
		/// The setter stores the new item in the resolved slot as given, without stamping parents
		/// or level on it.
		/// </summary>
		public virtual MenuItem this[object obj]
		{
			get{return (MenuItem)List[IndexOf(obj)];}
			set{List[IndexOf(obj)] = value;}
		}
	}
}
