/*
 * A typed list of Parameter objects built on CollectionBase. It writes its items either as
 * consecutive XML elements or as a comma-separated JavaScript array, which Module embeds in its
 * own output.
 */
using System;
using System.Xml;
using System.Collections;
using SymeZa.WebControls.EditorControls;

namespace SymeZa.WebControls.SydaTiaUtils
{
	[Serializable]
	public class ParameterCollection : CollectionBase
	{
		public ParameterCollection()
			: base()
		{
		}

		public ParameterCollection(ParameterCollection coll)
			: base()
		{
			// The copied items go straight into InnerList, so OnValidate does not check them.
			InnerList.AddRange(coll);
		}

		public Parameter this[int index]
		{
			get
			{
				return (Parameter)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public virtual void Add(Parameter parameter)
		{
			List.Add(parameter);
		}

		public virtual void Remove(Parameter parameter)
		{
			List.Remove(parameter);
		}

		public bool Contains(Parameter parameter)
		{
			return List.Contains(parameter);
		}

		public int IndexOf(Parameter parameter)
		{
			return List.IndexOf(parameter);
		}

		/// <summary>
		/// CollectionBase runs this before inserts and sets made through List, so only Parameter
		/// instances can enter that way.
		/// </summary>
		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (!(value is Parameter))
			{
				throw new ArgumentException("Collection only supports Parameter objects.");
			}
		}

		internal void WriteTo(XmlWriter writer)
		{
			for (int i = 0; i < Count; ++i)
			{
				this[i].WriteTo(writer);
			}
		}

		/// <summary>
		/// needsComma turns true after the first item, so the separators fall between the items:
		/// for two parameters, "[p1,p2]". No items give "[]".
		/// </summary>
		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("[");
			bool needsComma=false;
			for (int i = 0; i < Count; ++i)
			{
				if (needsComma)
					writer.Write(",");
				this[i].WriteTo(writer);
				needsComma=true;
			}
			writer.Write("]");
		}
	}
}
