/*
 * A typed list of Link objects built on CollectionBase. It can look links up by name and serialize
 * them either as XML elements or as a JavaScript array literal.
 */
using System;
using System.Collections;
using System.Xml;

namespace SymeZa.WebControls.SydaTiaUtils
{
	[Serializable]
	public class LinkCollection : CollectionBase
	{
		public LinkCollection()
			: base()
		{
		}

		/// <summary>
		/// Copies the references straight into InnerList, so OnValidate is not called for the
		/// copied items.
		/// </summary>
		public LinkCollection(LinkCollection coll)
			: base()
		{
			InnerList.AddRange(coll);
		}

		public Link this[int index]
		{
			get
			{
				return (Link)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Read-only lookup by name that delegates to GetLinkByName.
		/// </summary>
		public Link this[string linkName]
		{
			get
			{
				return GetLinkByName(linkName);
			}
		}

		public virtual void Add(Link link)
		{
			List.Add(link);
		}

		public virtual void Remove(Link link)
		{
			List.Remove(link);
		}

		public bool Contains(Link link)
		{
			return List.Contains(link);
		}

		public int IndexOf(Link link)
		{
			return List.IndexOf(link);
		}

		/// <summary>
		/// CollectionBase calls this on inserts and sets made through List, so any non-Link value
		/// is rejected before it is stored.
		/// </summary>
		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (!(value is Link))
			{
				throw new ArgumentException("Collection only supports Link objects.");
			}
		}

		/// <summary>
		/// Linear scan with case-sensitive string equality; returns the first link whose Name
		/// matches, or null if none does.
		/// </summary>
		public Link GetLinkByName(string linkName)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (linkName == this[i].Name)
					return this[i];
			}
			return null;
		}

		internal void WriteTo(XmlWriter writer)
		{
			for (int i=0; i < Count; i++)
			{
				this[i].WriteTo(writer);
			}
		}

		/// <summary>
		/// Puts a comma before every element except the first, so three links give "[a,b,c]" and an
		/// empty collection gives "[]".
		/// </summary>
		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("[");
			for (int i=0; i < Count; i++)
			{
				if (i > 0)
					writer.Write(",");
				this[i].WriteTo(writer);
			}
			writer.Write("]");
		}
	}
}
