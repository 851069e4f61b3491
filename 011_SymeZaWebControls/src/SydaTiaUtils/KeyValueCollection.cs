/*
 * Stores an ordered list of string key/value items in which duplicate keys are allowed. Lookups by
 * key scan linearly and act on the first match. OnValidate restricts list operations to
 * KeyValueItem objects.
 */
using System;
using System.Collections;

namespace SymeZa.WebControls.SydaTiaUtils
{
	[Serializable]
	public class KeyValueCollection : CollectionBase
	{
		public KeyValueCollection()
		{
		}

		public KeyValueCollection(KeyValueCollection coll)
		{
			// The new collection holds the same item objects, so changing a value in one
			// collection shows in the other; InnerList also skips OnValidate.
			this.InnerList.AddRange(coll);
		}

		public class KeyValueItem : IComparable
		{
			private string _key;
			private string _value;

			public string Key
			{
				get { return _key; }
				set { _key = value; }
			}
			public string Value
			{
				get { return _value; }
				set { _value = value; }
			}

			public KeyValueItem() {}

			public KeyValueItem(string key, string value)
			{
				_key = key;
				_value = value;
			}

			/// <summary>
			/// Orders items by key, then by value when keys are equal; if a key or value needed for
			/// the comparison on this item is null, it throws NullReferenceException.
			/// </summary>
			public int CompareTo(object obj)
			{
				if(!(obj is KeyValueItem))
				{
					throw new ArgumentException("Can compare only to objects of type KeyValueItem");
				}

				KeyValueItem item = obj as KeyValueItem;

				if(this.Key == item.Key)
				{
					return this.Value.CompareTo(item.Value);
				}

				return this.Key.CompareTo(item.Key);
			}
		}

		public KeyValueItem this[int index]
		{
			get
			{
				return (KeyValueItem)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public string this[string key]
		{
			get
			{
				KeyValueItem item = FindItem(key);
				if(item != null)
				{
					return item.Value;
				}
				return null;
			}
			// Updates the first item with a matching key, or appends a new item when there is
			// none.
			set
			{
				KeyValueItem item = FindItem(key);
				if(item != null)
				{
					item.Value = value;
				}
				else
				{
					Add(key, value);
				}
			}
		}

		public virtual void Add(string key, string value)
		{
			List.Add(new KeyValueItem(key,value));
		}

		public virtual void Add(KeyValueItem item)
		{
			List.Add(item);
		}

		public virtual void Remove(string key)
		{
			// A missing key makes IndexOf return -1, and RemoveAt then throws
			// ArgumentOutOfRangeException.
			List.RemoveAt(IndexOf(key));
		}

		public virtual void Remove(KeyValueItem item)
		{
			List.Remove(item);
		}

		public bool Contains(string key)
		{
			return(null != FindItem(key));
		}

		public bool Contains(KeyValueItem item)
		{
			return List.Contains(item);
		}

		public int IndexOf(string key)
		{
			for(int i=0; i< Count; i++)
			{
				// The match uses culture-sensitive CompareTo, and an item with a null key throws
				// here.
				if(this[i].Key.CompareTo(key) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public KeyValueItem FindItem(string key)
		{
			int i = IndexOf(key);

			// IndexOf only returns -1 or a valid index, so this check effectively tests for "not
			// found".
			if((0 <= i) && (i < this.Count))
			{
				return this[i];
			}
			else
			{
				return null;
			}
		}
		protected override void OnValidate(object item)
		{
			// This runs for operations through List, so adding null or any other type throws
			// ArgumentException.
			base.OnValidate (item);
			if(!(item is KeyValueItem))
			{
				throw new ArgumentException("Collection only supports KeyValueItem objects.");
			}
		}
	}
}
