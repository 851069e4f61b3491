using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using SymeZa.SolviNexUtils;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Combo box. It renders a select of its items, whose posted value is the chosen item's index,
	/// and the hidden input "&lt;id&gt;_Input" holding the chosen item's text, which the pages read
	/// from the form. Items and selection are kept in the view state.
	/// </summary>
	[ParseChildren(false)]
	public class SolviNex : SymeZaControl, IPostBackDataHandler
	{
		private SolviNexItemCollection _items;

		public SolviNexItemCollection Items
		{
			get
			{
				if (_items == null)
				{
					_items = new SolviNexItemCollection(this);
				}
				return _items;
			}
		}

		#region properties

		/// <summary>
		/// Name of the site style the combo is shown with.
		/// </summary>
		public string Skin
		{
			get { return GetViewStateString("Skin"); }
			set { ViewState["Skin"] = value; }
		}

		public string Title
		{
			get { return GetViewStateString("Title"); }
			set { ViewState["Title"] = value; }
		}

		/// <summary>
		/// When set, choosing another item posts the page back and raises SelectedIndexChanged.
		/// </summary>
		public bool AutoPostBack
		{
			get { return ViewState["AutoPostBack"] != null && (bool)ViewState["AutoPostBack"]; }
			set { ViewState["AutoPostBack"] = value; }
		}

		public string DataTextField
		{
			get { return GetViewStateString("DataTextField"); }
			set { ViewState["DataTextField"] = value; }
		}

		public string DataValueField
		{
			get { return GetViewStateString("DataValueField"); }
			set { ViewState["DataValueField"] = value; }
		}

		private string GetViewStateString(string key)
		{
			string value = (string)ViewState[key];
			return value == null ? String.Empty : value;
		}

		#endregion

		#region selection

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (Items[i].Selected)
					{
						return i;
					}
				}
				// With nothing selected the select shows, and posts, its first item.
				return Items.Count > 0 ? 0 : -1;
			}
			set
			{
				ClearSelection();
				if (value >= 0)
				{
					Items[value].Selected = true;
				}
			}
		}

		public SolviNexItem SelectedItem
		{
			get
			{
				int index = SelectedIndex;
				return index >= 0 ? Items[index] : null;
			}
		}

		/// <summary>
		/// Setting it selects the first item with that value; with none, the selection stays.
		/// </summary>
		public string SelectedValue
		{
			get
			{
				SolviNexItem item = SelectedItem;
				return item != null ? item.Value : String.Empty;
			}
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (Items[i].Value == value)
					{
						SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The combo's text: the selected item's. Setting it selects the item with that text, or
		/// none.
		/// </summary>
		public string Text
		{
			get
			{
				SolviNexItem item = SelectedItem;
				return item != null ? item.Text : String.Empty;
			}
			set
			{
				ClearSelection();
				SolviNexItem item = FindItemByText(value);
				if (item != null)
				{
					item.Selected = true;
				}
			}
		}

		/// <summary>
		/// The first item with exactly this text, or null.
		/// </summary>
		public SolviNexItem FindItemByText(string text)
		{
			foreach (SolviNexItem item in Items)
			{
				if (item.Text == text)
				{
					return item;
				}
			}
			return null;
		}

		internal void ClearSelection()
		{
			foreach (SolviNexItem item in Items)
			{
				item.Selected = false;
			}
		}

		#endregion

		/// <summary>
		/// Items declared in markup; the text between them is dropped.
		/// </summary>
		protected override void AddParsedSubObject(object obj)
		{
			SolviNexItem item = obj as SolviNexItem;
			if (item != null)
			{
				Items.Add(item);
			}
		}

		/// <summary>
		/// Binding replaces the items with one per data row: its DataTextField as text and its
		/// DataValueField as value; with no field set, the row itself as text and value.
		/// </summary>
		protected override void PerformDataBinding(IEnumerable data)
		{
			Items.Clear();
			if (data == null)
			{
				return;
			}
			foreach (object dataItem in data)
			{
				string text = DataTextField.Length > 0 ? DataBinder.GetPropertyValue(dataItem, DataTextField, null) : dataItem.ToString();
				string value = DataValueField.Length > 0 ? DataBinder.GetPropertyValue(dataItem, DataValueField, null) : text;
				Items.Add(true, new SolviNexItem(text, value));
			}
		}

		#region view state

		protected override object SaveViewState()
		{
			string[] texts = new string[Items.Count];
			string[] values = new string[Items.Count];
			for (int i = 0; i < Items.Count; i++)
			{
				texts[i] = Items[i].Text;
				values[i] = Items[i].Value;
			}
			return new object[] { base.SaveViewState(), texts, values, SelectedIndex };
		}

		protected override void LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			base.LoadViewState(state[0]);
			string[] texts = (string[])state[1];
			string[] values = (string[])state[2];
			Items.Clear();
			for (int i = 0; i < texts.Length; i++)
			{
				Items.Add(new SolviNexItem(texts[i], values[i]));
			}
			SelectedIndex = (int)state[3];
		}

		#endregion

		#region postback

		public event SolviNexSelectedIndexChangedEventHandler SelectedIndexChanged;

		protected virtual void OnSelectedIndexChanged(SolviNexSelectedIndexChangedEventArgs e)
		{
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, e);
			}
		}

		/// <summary>
		/// The select posts the chosen item's index; a different one changes the selection.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null || Int32.Parse(posted) == SelectedIndex)
			{
				return false;
			}
			SelectedIndex = Int32.Parse(posted);
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			OnSelectedIndexChanged(new SolviNexSelectedIndexChangedEventArgs(Text));
		}

		#endregion

		protected override void Render(HtmlTextWriter output)
		{
			string errorMessage;
			if (!CheckWorkingConditions(out errorMessage))
			{
				output.Write(errorMessage);
				return;
			}
			// SolviNex.js copies the chosen item's text into the _Input field.
			RenderScriptFile(output, "SolviNexScript", "SolviNex.js");

			string onchange = "SolviNex_Change(this);";
			if (AutoPostBack)
			{
				onchange += GetPostBackEventReference(this, String.Empty);
			}
			output.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			output.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			output.AddAttribute(HtmlTextWriterAttribute.Onchange, onchange);
			if (!IsEnabled)
			{
				output.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			}
			if (Title.Length > 0)
			{
				output.AddAttribute(HtmlTextWriterAttribute.Title, Title);
			}
			output.RenderBeginTag(HtmlTextWriterTag.Select);
			int selectedIndex = SelectedIndex;
			for (int i = 0; i < Items.Count; i++)
			{
				if (i == selectedIndex)
				{
					output.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
				}
				output.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString());
				output.RenderBeginTag(HtmlTextWriterTag.Option);
				output.WriteEncodedText(Items[i].Text);
				output.RenderEndTag();
			}
			output.RenderEndTag();

			output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			output.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Input");
			output.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "_Input");
			output.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			output.RenderBeginTag(HtmlTextWriterTag.Input);
			output.RenderEndTag();
		}
	}
}
