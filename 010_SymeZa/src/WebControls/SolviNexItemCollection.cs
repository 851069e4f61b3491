/*
 * A list of SolviNexItem objects that ties each added item to its owning SolviNex and can write
 * the whole list out as comma-separated JavaScript. Add, Insert and the internal Add all set the
 * item's _SolviNex back-reference before storing it.
 */
using System;
using System.Collections;
using System.Text;

namespace SymeZa.WebControls
{
	public class SolviNexItemCollection : CollectionBase
	{
		private SolviNex owner = null;

		public SolviNexItemCollection(SolviNex owner)
		{
			this.owner = owner;
		}

		public virtual void Add(SolviNexItem item)
		{
			// The public Add refuses an item that already has an owner; the internal Add and
			// Insert overwrite any existing owner.
			if (item._SolviNex != null)
			{
				throw new Exception("This item has already been added to a combobox instance. Use another instance instead.");
			}
			item._SolviNex = owner;
			List.Add(item);
		}

		public void Clear()
		{
			// Clear also empties the owner's child controls, not just this list.
			owner.Controls.Clear();
			List.Clear();
		}

		internal void Add(bool dataBind, SolviNexItem item)
		{
			item._SolviNex = owner;
			List.Add(item);
		}

		public void Insert(int index, SolviNexItem value)
		{
			value._SolviNex = owner;
			List.Insert(index, value);
		}

		public void Sort() 
		{
			// The default ArrayList sort requires the items to be comparable and throws if they
			// are not.
			InnerList.Sort();
		}
	
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}
		
		public int IndexOf(SolviNexItem item)
		{
			return List.IndexOf(item);
		}

		public virtual SolviNexItem this[int index]
		{
			get { return (SolviNexItem)List[index]; }
		}

		//serialization -- begin
		private void SerializeToJavascriptHelper(StringBuilder sb, SolviNexItemCollection collection)
		{
			foreach (SolviNexItem item in collection)
			{
				// A comma is written before an item only once the builder holds more than one
				// character.
				sb.AppendFormat("{0}{1}",
					sb.Length > 1 ? "," : string.Empty,
					item.SerializeToJavascript());
			}
		}

		internal string SerializeToJavascript()
		{
			StringBuilder sb = new StringBuilder();
			SerializeToJavascriptHelper(sb, this);
			return sb.ToString();
		}
		//serialization -- end
	}
}
