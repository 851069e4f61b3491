using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Xml;
using SymeZa.WebControls.Menu.BaseClasses;

namespace SymeZa.WebControls
{
	/// <summary>
	/// The MenuItem class manages properties of the separate items of the menu. You can assign all properties that are specified in the get and set methods (and are not read-only).
	/// Each item may contain child items that are stored in the child instance of the MenuGroup class (ChildGroup property).
	/// </summary>
	[
		PersistChildren(false),
		DefaultProperty("Text"),
		ToolboxItem(false)]
	[ParseChildren(true)]
	public class MenuItem : Control, ICloneable, IAttributeAccessor
	{
		[DefaultValue(null), Browsable(false)]
		private Control _Container;
		private object _dataItem;
		private PropertyBag _ItemProperties = new PropertyBag();
		private MenuGroup _ChildGroup = new MenuGroup();
		private MenuGroup _ParentGroup;
		private MenuItem _ParentItem;
		private MenuItem _NextItem;
		private MenuItem _PreviousItem;
		private NormeLor _ParentMenu;
		private int _ItemLevel = -1;
		private MenuItemCollection _Items;
		private NameValueCollection _customAttributes = new NameValueCollection();
		private NameValueCollection _inlineStyleAttributes = new NameValueCollection();
		private NameValueCollection _itemImages = new NameValueCollection();

		/// <summary>
		/// A constructor for a simple new instance of the MenuItem class used when deserializing an r.a.d.menu instance when loading -> there is no parent group/item, so these properties are set to null.
		/// Sets the ChildGroup ParentItem to this MenuItem instance.
		/// </summary>
		public MenuItem()
		{
			// The new child group points back to this item, so that climbing from a child reaches
			// its owner. Parent links stay null until a group adopts the item.
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// You can create a new instance of the MenuItem class with no items nested.
		/// Sets the ChildGroup ParentItem to this MenuItem instance.
		/// </summary>
		/// <param name="parentGroup">Gets or sets the parent group of this item.</param>
		/// <param name="parentItem">Gets or sets the parent item of this item.</param>
		/// <param name="itemLevel">Gets or sets the item level of this item.</param>
		/// <param name="parentMenu">Gets or sets the parent menu that contains this item.</param>
		public MenuItem(MenuGroup parentGroup, MenuItem parentItem, int itemLevel, NormeLor parentMenu)
		{
			_ParentGroup = parentGroup;
			_ItemLevel = itemLevel;
			_ParentItem = parentItem;
			_ParentMenu = parentMenu;
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// You can create a new instance of the MenuItem class with no items nested.
		/// Sets the ChildGroup ParentItem to this MenuItem instance.
		/// </summary>
		/// <param name="parentGroup">Gets or sets the parent group of this item.</param>
		/// <param name="parentItem">Gets or sets the parent item of this item.</param>
		/// <param name="itemLevel">Gets or sets the item level of this item.</param>
		public MenuItem(MenuGroup parentGroup, MenuItem parentItem, int itemLevel)
		{
			_ParentGroup = parentGroup;
			_ItemLevel = itemLevel;
			_ParentItem = parentItem;
			// The menu is taken from the group, so parentGroup must not be null.
			_ParentMenu = parentGroup.ParentMenu;
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// You can create a new instance of the MenuItem class with no items nested.
		/// Sets the ChildGroup ParentItem to this MenuItem instance.
		/// </summary>
		/// <param name="parentGroup">Gets or sets the parent group of this item.</param>
		/// <param name="parentItem">Gets or sets the parent item of this item.</param>
		/// <param name="previousItem">Gets or sets the previous item of this item.</param>
		/// <param name="nextItem">Gets or sets the next item of this item.</param>
		/// <param name="itemLevel">Gets or sets the item level of this item.</param>
		public MenuItem(MenuGroup parentGroup, MenuItem parentItem, MenuItem previousItem, MenuItem nextItem, int itemLevel)
		{
			_ParentGroup = parentGroup;
			_ItemLevel = itemLevel;
			_ParentItem = parentItem;
			_PreviousItem = previousItem;
			_NextItem = nextItem;
			_ParentMenu = parentGroup.ParentMenu;
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// You can create a new instance of the MenuItem class with no items nested.
		/// Sets the ChildGroup ParentItem to this MenuItem instance.
		/// </summary>
		/// <param name="parentGroup">Gets or sets the parent group of this item.</param>
		/// <param name="parentItem">Gets or sets the parent item of this item.</param>
		/// <param name="previousItem">Gets or sets the previous item of this item.</param>
		/// <param name="nextItem">Gets or sets the next item of this item.</param>
		/// <param name="itemLevel">Gets or sets the item level of this item.</param>
		/// <param name="parentMenu">Gets or sets the parent menu that contains this item.</param>
		public MenuItem(MenuGroup parentGroup, MenuItem parentItem, MenuItem previousItem, MenuItem nextItem, int itemLevel, NormeLor parentMenu)
		{
			_ParentGroup = parentGroup;
			_ItemLevel = itemLevel;
			_ParentItem = parentItem;
			_PreviousItem = previousItem;
			_NextItem = nextItem;
			_ParentMenu = parentMenu;
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// You can create a new instance of the MenuItem class with no items nested.
		/// </summary>
		/// <param name="parentGroup">Gets or sets the parent group of this item.</param>
		public MenuItem(MenuGroup parentGroup)
		{
			_ParentGroup = parentGroup;
			// The level, parent item, neighbours and menu all come from the group, so parentGroup
			// must not be null.
			_ItemLevel = parentGroup.Level;
			_ParentItem = parentGroup.ParentItem;
			_PreviousItem = parentGroup.PreviousItem(this);
			_NextItem = parentGroup.NextItem(this);
			_ParentMenu = parentGroup.ParentMenu;
			_ChildGroup.ParentItem = this;
		}

		/// <summary>
		/// Marks whether the item was created by data binding.
		/// </summary>
		/// <param name="dataBound">True if the item is data bound.</param>
		internal void SetDataBound(bool dataBound)
		{
			// This is kept in the property bag, so the data-bound flag is saved and restored with
			// view state along with the other properties.
			this.Properties[@"DataBound"] = dataBound;
		}

		/// <summary>
		/// Sets the data item the menu item was bound to.
		/// </summary>
		/// <param name="dataItem">The data item.</param>
		internal void SetDataItem(object dataItem)
		{
			_dataItem = dataItem;
		}

		/// <summary>
		/// Gets whether the item was created by data binding.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DataBound
		{
			get
			{
				// A missing entry means the item was never marked, so it reads as not data bound.
				object dataBoundKey = this.Properties[@"DataBound"];
				if (dataBoundKey == null) return false;
				return (bool)dataBoundKey;
			}
		}

		/// <summary>
		/// The container control of the item.
		/// </summary>
		internal Control Container
		{
			get { return _Container; }
			set { _Container = value; }
		}

		/// <summary>
		/// Gets the data item the menu item was bound to.
		/// </summary>
		[
		DefaultValue(null),
		Browsable(false)]
		public object DataItem
		{
			get { return _dataItem; }
		}

		/// <summary>
		/// The property bag holding the values of the item properties.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		internal virtual PropertyBag Properties
		{
			get { return _ItemProperties; }
		}

		internal void LoadViewState(object state)
		{
			// The array is read by the fixed slot positions written by SaveViewState. A null slot
			// leaves the matching member unchanged rather than clearing it.
			object[] array = (object[])state;

			if (array != null)
			{
				if (array[0] != null)
				{
					// The saved collection replaces the current one outright, so entries added
					// before the load are lost, not merged.
					CustomAttributes = (NameValueCollection)array[0];
				}
				if (array[1] != null)
				{
					InlineStyle = (NameValueCollection)array[1];
				}
				if (array[2] != null)
				{
					Properties.LoadViewState(array[2]);
				}
				if (array[3] != null)
				{
					ChildGroup.LoadViewState(array[3]);
				}
			}
		}

		internal object SaveViewState()
		{
			// The slot layout must stay the same as the one LoadViewState reads: 0 holds custom
			// attributes, 1 the inline style, 2 the property bag and 3 the child group.
			object[] state = new object[4];

			// Empty collections are stored as null so that they take no view state. LoadViewState
			// then leaves the current collections in place for those slots.
			if (CustomAttributes.Count > 0)
			{
				state[0] = CustomAttributes;
			}
			if (InlineStyle.Count > 0)
			{
				state[1] = InlineStyle;
			}
			state[2] = Properties.SaveViewState();
			state[3] = ChildGroup.SaveViewState();

			return state;
		}

		// parse an inline style string into the style collection
		private void GetStyleCollection(string collectionString)
		{
			// Each declaration splits on ':', and only the first two parts are used. For example,
			// "color:red;width:10px" gives color=red and width=10px. A declaration with no colon
			// is skipped, and any text after a second colon is not kept.
			string[] styles = collectionString.Split(';');
			char[] delimiters = { ':' };
			string[] values;
			for (int i = 0; i < styles.Length; i++)
			{
				if (styles[i] != string.Empty)
				{
					values = styles[i].Split(delimiters);
					if (values.Length > 1)
						_inlineStyleAttributes.Add(values[0], values[1]);
				}
			}
		}
		/// <summary>
		/// Adds a new MenuGroup to the current item.
		/// </summary>
		/// <returns>A reference to the instance of the MenuGroup class in the current item</returns>
		public MenuGroup AddChildGroup()
		{
			// This always makes a new group, which replaces any existing ChildGroup together with
			// its items. The group is placed one level below this item.
			MenuGroup childGroup = new MenuGroup(this, this.ItemLevelDown);
			childGroup.ParentItem = this;
			this.ChildGroup = childGroup;
			// The cached item collection is pointed at the new group so that it refers to the same
			// items as ChildGroup.Items.
			this._Items = this.ChildGroup.Items;
			return childGroup;
		}

		/// <summary>
		/// The GroupsPath  method returns an ArrayList  containing all Groups that an item belongs to
		/// starting from the specific item and finishing to the top level of the menu.
		/// </summary>
		/// <returns>A reference to the instance of the MenuGroup class in the current item</returns>
		public ArrayList GroupsPathToTop()
		{
			// The path starts with this item's own group. It then climbs through each group's
			// ParentItem.ParentGroup and stops at the first null.
			ArrayList groupsPath = new ArrayList();
			groupsPath.Add(this.ParentGroup);

			MenuGroup groupIterator;
			bool topLevelReached = false;
			groupIterator = this.ParentGroup;
			while (!topLevelReached)
			{
				// This step needs every group on the path to have a ParentItem. It also needs
				// ParentGroup to be non-null, because the first step reads through it.
				if (groupIterator.ParentItem != null && groupIterator.ParentItem.ParentGroup != null)
				{
					groupsPath.Add(groupIterator.ParentItem.ParentGroup);
					groupIterator = groupIterator.ParentItem.ParentGroup;
				}
				else topLevelReached = true;
			}
			return groupsPath;
		}

		/// <summary>
		/// The ItemsPathToTop method returns an ArrayList containing all Items that a specific item belongs to
		/// starting from the specific item and finishing to the top level of the menu.
		/// </summary>
		/// <returns></returns>
		public ArrayList ItemsPathToTop()
		{
			// The list starts with this item and ends with the topmost item, the one whose
			// ParentItem is null.
			ArrayList itemsPath = new ArrayList();// reset
			itemsPath.Add(this);

			MenuItem itemIterator;
			bool topLevelReached = false;
			itemIterator = this;
			while (!topLevelReached)
			{
				if (itemIterator.ParentItem != null)
				{
					itemsPath.Add(itemIterator.ParentItem);
					itemIterator = itemIterator.ParentItem;
				}
				else topLevelReached = true;
			}
			return itemsPath;
		}

		/// <summary>
		/// The FullPathToTop  method returns an ArrayList containing the full hierarchy path
		/// (which contains interchangeable MenuItems and MenuGroups) that an specific item  belongs to
		/// starting from the specific item and finishing to the top level of the menu.
		/// </summary>
		/// <returns></returns>
		public ArrayList FullPathToTop()
		{
			ArrayList fullPath = new ArrayList();// reset
			fullPath.Add(this);

			object parentIterator;
			bool topLevelReached = false;
			parentIterator = this;
			while (!topLevelReached)
			{
				// The types are compared exactly, so the walk alternates between MenuItem and
				// MenuGroup. Each one links to the next through ParentGroup or ParentItem.
				if (parentIterator.GetType() == typeof(MenuGroup))
				{
					if (((MenuGroup)parentIterator).ParentItem != null)
					{
						fullPath.Add(((MenuGroup)parentIterator).ParentItem);
						parentIterator = ((MenuGroup)parentIterator).ParentItem;
					}
					else topLevelReached = true;

				}
				else if (parentIterator.GetType() == typeof(MenuItem))
				{
					if (((MenuItem)parentIterator).ParentGroup != null)
					{
						fullPath.Add(((MenuItem)parentIterator).ParentGroup);
						parentIterator = ((MenuItem)parentIterator).ParentGroup;
					}
					else topLevelReached = true;
				}
			}
			return fullPath;
		}

		/// <summary>
		/// GetClientImages returns an ArrayList containing all the images in the properties collection
		/// that are different from string.Empty and thus can be used to load images on startup in
		/// the JavaScript code.
		/// </summary>
		/// <returns>An ArrayList containing all the images of the MenuItem.</returns>
		public ArrayList GetClientImages()
		{
			ArrayList images = new ArrayList();
			// Only images that are set are listed, and they appear in this fixed order. Unlike the
			// client attribute list, no placeholders are added here.
			if (this.Image != string.Empty)
				images.Add(this.Image);
			if (this.ImageDisabled != string.Empty)
				images.Add(this.ImageDisabled);
			if (this.ImageClicked != string.Empty)
				images.Add(this.ImageClicked);
			if (this.ImageOver != string.Empty)
				images.Add(this.ImageOver);
			if (this.LeftLogo != string.Empty)
				images.Add(this.LeftLogo);
			if (this.LeftLogoOver != string.Empty)
				images.Add(this.LeftLogoOver);
			if (this.LeftLogoDisabled != string.Empty)
				images.Add(this.LeftLogoDisabled);
			if (this.LeftLogoClicked != string.Empty)
				images.Add(this.LeftLogoClicked);
			if (this.RightLogo != string.Empty)
				images.Add(this.RightLogo);
			if (this.RightLogoOver != string.Empty)
				images.Add(this.RightLogoOver);
			if (this.RightLogoDisabled != string.Empty)
				images.Add(this.RightLogoDisabled);
			if (this.RightLogoClicked != string.Empty)
				images.Add(this.RightLogoClicked);
			return images;
		}

		/// <summary>
		/// Returns an ArrayList containing all the properties that needed to build an
		/// item in JavaScript code. This ArrayList is serialized in
		/// JavaScript var-s while the onload-complete event of the page is fired.
		/// </summary>
		/// <returns>An ArrayList containing all the properties that needed to build an item.</returns>
		public ArrayList GetClientItemAttributes()
		{
			// The order of the entries in this list is the contract with the browser-side script,
			// which reads them by position, so a new value may only be appended at the end and
			// none may be moved or dropped. An empty string is sent as the two-character token
			// "\"\"" so that the slot still appears in the emitted script.
			ArrayList itemAttributes = new ArrayList();
			if (this.InternalID != string.Empty)
				itemAttributes.Add(this.InternalID);
			else itemAttributes.Add("\"\"");

			// The internal ID is used here rather than ClientID, so the script can match this item
			// to the group it registered under that same internal value.
			if (this.ParentGroup != null && this.ParentGroup.InternalID != string.Empty)
				itemAttributes.Add(this.ParentGroup.InternalID);//must be internal field not the client one !!!
			else itemAttributes.Add("\"\"");
			itemAttributes.Add(this.Level);
			itemAttributes.Add(this.Width);
			itemAttributes.Add(this.Height);
			if (this.Image != string.Empty)
				itemAttributes.Add(this.Image);
			else itemAttributes.Add("\"\"");
			if (this.ImageDisabled != string.Empty)
				itemAttributes.Add(this.ImageDisabled);
			else itemAttributes.Add("\"\"");
			if (this.ImageClicked != string.Empty)
				itemAttributes.Add(this.ImageClicked);
			else itemAttributes.Add("\"\"");
			if (this.ImageOver != string.Empty)
				itemAttributes.Add(this.ImageOver);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogo != string.Empty)
				itemAttributes.Add(this.LeftLogo);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogoOver != string.Empty)
				itemAttributes.Add(this.LeftLogoOver);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogoDisabled != string.Empty)
				itemAttributes.Add(this.LeftLogoDisabled);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogoClicked != string.Empty)
				itemAttributes.Add(this.LeftLogoClicked);
			else itemAttributes.Add("\"\"");

			if (this.RightLogo != string.Empty)
				itemAttributes.Add(this.RightLogo);
			else itemAttributes.Add("\"\"");
			if (this.RightLogoOver != string.Empty)
				itemAttributes.Add(this.RightLogoOver);
			else itemAttributes.Add("\"\"");
			if (this.RightLogoDisabled != string.Empty)
				itemAttributes.Add(this.RightLogoDisabled);
			else itemAttributes.Add("\"\"");
			if (this.RightLogoClicked != string.Empty)
				itemAttributes.Add(this.RightLogoClicked);
			else itemAttributes.Add("\"\"");

			// The built-in class names are sent as empty placeholders, so only a CSS class that
			// differs from the default reaches the client. For example, CssClass "MenuItem" yields
			// "\"\"", while "TopItem" is sent as is.
			if (this.CssClass != string.Empty && this.CssClass != "MenuItem")
				itemAttributes.Add(this.CssClass);
			else itemAttributes.Add("\"\"");
			if (this.LevelCss != string.Empty && this.LevelCss != "MenuItemLevelCss")
				itemAttributes.Add(this.LevelCss);
			else itemAttributes.Add("\"\"");
			if (this.CssClassOver != string.Empty && this.CssClassOver != "MenuItemOver")
				itemAttributes.Add(this.CssClassOver);
			else itemAttributes.Add("\"\"");
			if (this.CssClassClicked != string.Empty && this.CssClassClicked != "MenuItemClicked")
				itemAttributes.Add(this.CssClassClicked);
			else itemAttributes.Add("\"\"");
			if (this.CssClassDisabled != string.Empty && this.CssClassDisabled != "MenuItemDisabled")
				itemAttributes.Add(this.CssClassDisabled);
			else itemAttributes.Add("\"\"");

			if (this.TextAlign != string.Empty)
				itemAttributes.Add(this.TextAlign);
			else itemAttributes.Add("\"\"");
			if (this.Text != string.Empty)
				itemAttributes.Add(this.Text);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogoWidth != string.Empty)
				itemAttributes.Add(this.LeftLogoWidth);
			else itemAttributes.Add("\"\"");
			if (this.LeftLogoHeight != string.Empty)
				itemAttributes.Add(this.LeftLogoHeight);
			else itemAttributes.Add("\"\"");
			if (this.RightLogoWidth != string.Empty)
				itemAttributes.Add(this.RightLogoWidth);
			else itemAttributes.Add("\"\"");
			if (this.RightLogoHeight != string.Empty)
				itemAttributes.Add(this.RightLogoHeight);
			else itemAttributes.Add("\"\"");
			if (this.Href != string.Empty)
				itemAttributes.Add(this.Href);
			else itemAttributes.Add("\"\"");
			if (this.Target != string.Empty)
				itemAttributes.Add(this.Target);
			else itemAttributes.Add("\"\"");
			if (this.ImageAlt != string.Empty)
				itemAttributes.Add(this.ImageAlt);
			else itemAttributes.Add("\"\"");
			if (this.ImageLongDesc != string.Empty)
				itemAttributes.Add(this.ImageLongDesc);
			else itemAttributes.Add("\"\"");
			if (this.StatusBarTip != string.Empty)
				itemAttributes.Add(this.StatusBarTip);
			else itemAttributes.Add("\"\"");
			if (this.ImageWidth != string.Empty)
				itemAttributes.Add(this.ImageWidth);
			else itemAttributes.Add("\"\"");
			if (this.ImageHeight != string.Empty)
				itemAttributes.Add(this.ImageHeight);
			else itemAttributes.Add("\"\"");
			// The shortcut is matched in upper case against the menu's key table, so "c" and "C"
			// find the same entry. This step needs ParentMenu to be set whenever Key is non-empty.
			if (this.Key != string.Empty)
			{
				if (this.ParentMenu.KeyTranslator.KeyDefinitions.ContainsKey(this.Key.ToUpper()))
				{
					itemAttributes.Add(this.ParentMenu.KeyTranslator.KeyDefinitions[this.Key.ToUpper()]);
				}
				else
				{
					// An unknown key still adds a slot, holding null, so the positions of the
					// values that follow do not shift.
					itemAttributes.Add(null);
				}
			}
			else itemAttributes.Add("\"\"");
			if (this.ToolTip != string.Empty)
				itemAttributes.Add(this.ToolTip);
			else itemAttributes.Add("\"\"");
			if (this.Value != string.Empty)
				itemAttributes.Add(this.Value);
			else itemAttributes.Add("\"\"");
			if (this.ToolTip != string.Empty)
				itemAttributes.Add(this.ToolTip);
			else itemAttributes.Add("\"\"");
			if (this.Category != string.Empty)
				itemAttributes.Add(this.Category);
			else itemAttributes.Add("\"\"");

			// 18 and 17 are the standard browser key codes for Alt and Ctrl. A null in the slot
			// means the modifier is not required.
			if (this.AltKey)
				itemAttributes.Add(18);
			else
				itemAttributes.Add(null);
			if (this.CtrlKey)
				itemAttributes.Add(17);
			else
				itemAttributes.Add(null);

			// The menu-wide AutoPostBack setting overrides a false PostBack on the item, so the
			// client receives 1 when either of them is set.
			if (this.PostBack || this.ParentMenu.AutoPostBack)
				itemAttributes.Add(1);
			else
				itemAttributes.Add(0);
			itemAttributes.Add(this.Enabled ? 1 : 0);
			itemAttributes.Add(this.NoWrap ? 1 : 0);
			itemAttributes.Add(this.Visible ? 1 : 0);
			itemAttributes.Add(this.Selected ? 1 : 0);

			// This literal marker and the two image sizes after it sit at fixed positions that the
			// client script expects. They are not conditional values.
			itemAttributes.Add("PBA");
			itemAttributes.Add(this.ImageWidth);
			itemAttributes.Add(this.ImageHeight);
			if (this.ChildGroup != null && this.ChildGroup.InternalID != string.Empty)
				itemAttributes.Add(this.ChildGroup.InternalID);
			else itemAttributes.Add("\"\"");
			// Unlike the string slots above, an absent template ID or client handler is sent as
			// null rather than as "\"\"".
			if (this.TemplateID != string.Empty)//template id
				itemAttributes.Add(this.TemplateID);
			else itemAttributes.Add(null);
			if (this.OnClientClick != string.Empty)
				itemAttributes.Add(this.OnClientClick);
			else itemAttributes.Add(null);
			if (this.OnClientItemHighlight != string.Empty)
				itemAttributes.Add(this.OnClientItemHighlight);
			else itemAttributes.Add(null);
			if (this.OnClientItemSelect != string.Empty)
				itemAttributes.Add(this.OnClientItemSelect);
			else itemAttributes.Add(null);
			itemAttributes.Add(this.IsSeparator ? 1 : 0);

			// The length of the list depends on the menu. With no parent menu nothing more is
			// added. With accessibility off, one placeholder is added. With accessibility on, two
			// values are added: the access key and the tab index.
			if (_ParentMenu!=null)
			{
				if (_ParentMenu.AccessibilityEnabled == true)
				{
					if (this.AccessKey != string.Empty)
						itemAttributes.Add(this.AccessKey);
					else itemAttributes.Add("\"\"");
					itemAttributes.Add(this.TabIndex);
				}
				else itemAttributes.Add("\"\"");
			}
			return itemAttributes;
		}

		/// <summary>
		/// Returns an ArrayList containing all the properties that needed to define custom
		/// attributes specified by the user associated with this item. These custom attributes
		/// might be also added to the view state and default skins.
		/// </summary>
		/// <returns>An ArrayList containing all the properties that needed to the Custom attributes.</returns>
		public ArrayList GetClientCustomAttributes()
		{
			ArrayList itemAttributes = new ArrayList();
			// The first entry is the internal ID, followed by the attribute values alone, without
			// their names, in insertion order. With no custom attributes the list is empty.
			if (this._customAttributes.Count > 0)
			{
				itemAttributes.Add(this.InternalID);
				for (int i = 0; i < this._customAttributes.Count; i++)
				{
					itemAttributes.Add(this._customAttributes[i]);
				}
			}
			return itemAttributes;
		}

		/// <summary>
		/// GetInLineStyle returns the InLine style of the item as defined in the style
		/// property of the corresponding XmlAttribute. This  method
		/// is called by the GetElementXml method to actually obtain the inline style string.
		/// </summary>
		/// <returns>A string representing the InLine style of the item.</returns>
		public string GetInlineStyle()
		{
			string inlineStyle = string.Empty;
			string[] keys = _inlineStyleAttributes.AllKeys;
			for (int i = 0; i < _inlineStyleAttributes.Count; i++)
			{
				// Each name is written with its first value, followed by ';'. For example,
				// {color:red, width:10px} gives "color:red;width:10px;". An empty collection gives
				// an empty string.
				inlineStyle = inlineStyle + keys[i] + ':' + _inlineStyleAttributes.GetValues(keys[i])[0] + ';';
			}
			return inlineStyle;
		}

		/// <summary>
		/// The GetServerItemAttributes method can be used to obtain all listed attributes,
		/// in a name-value string collection.
		/// </summary>
		/// <returns>The list of all the attributes listed in the item.</returns>
		public NameValueCollection GetServerItemAttributes()
		{
			// The result lists only the properties that differ from their defaults. GetElementXml
			// turns it into XML attributes, and SetOnlyAttributes uses it to decide which
			// attributes count as known.
			NameValueCollection itemAttributes = new NameValueCollection();
			if (this.ID != string.Empty)
				itemAttributes.Add(@"ID", this.ID);
			if (this.TemplateID != string.Empty)
				itemAttributes.Add(@"TemplateID", this.TemplateID);
			if (this.Width != 0)
				itemAttributes.Add(@"Width", this.Width.ToString());
			if (this.Height != 0)
				itemAttributes.Add(@"Height", this.Height.ToString());
			if (this.Image != string.Empty)
				itemAttributes.Add(@"Image", this.Image);
			if (this.ImageWidth != string.Empty)
				itemAttributes.Add(@"ImageWidth", this.ImageWidth);
			if (this.ImageHeight != string.Empty)
				itemAttributes.Add(@"ImageHeight", this.ImageHeight);
			if (this.ImageDisabled != string.Empty)
				itemAttributes.Add(@"ImageDisabled", this.ImageDisabled);
			if (this.ImageClicked != string.Empty)
				itemAttributes.Add(@"ImageClicked", this.ImageClicked);
			if (this.ImageOver != string.Empty)
				itemAttributes.Add(@"ImageOver", this.ImageOver);
			if (this.LeftLogo != string.Empty)
				itemAttributes.Add(@"LeftLogo", this.LeftLogo);
			if (this.LeftLogoOver != string.Empty)
				itemAttributes.Add(@"LeftLogoOver", this.LeftLogoOver);
			if (this.LeftLogoDisabled != string.Empty)
				itemAttributes.Add(@"LeftLogoDisabled", this.LeftLogoDisabled);
			if (this.LeftLogoClicked != string.Empty)
				itemAttributes.Add(@"LeftLogoClicked", this.LeftLogoClicked);
			// When no right image is set and the item has child items, the parent group's "has
			// children" image is written in its place. In that case this step needs ParentGroup to
			// be non-null.
			if (this.RightLogo != string.Empty)
				itemAttributes.Add(@"RightLogo", this.RightLogo);
			else if (this.ChildGroup != null && this.ChildGroup.Items.Count > 0)
				itemAttributes.Add(@"RightLogo", this.ParentGroup.GroupHasChildrenImage);
			// A right-logo state image is written only when it differs from the menu's image base
			// directory, so a value that holds only that directory is treated as unset. The check
			// also needs a parent menu.
			if (this.RightLogoOver != string.Empty && this.ParentMenu != null && this.RightLogoOver != this.ParentMenu.ImagesBaseDir)
				itemAttributes.Add(@"RightLogoOver", this.RightLogoOver);
			if (this.RightLogoDisabled != string.Empty && this.ParentMenu != null && this.RightLogoDisabled != this.ParentMenu.ImagesBaseDir)
				itemAttributes.Add(@"RightLogoDisabled", this.RightLogoDisabled);
			if (this.RightLogoClicked != string.Empty && this.ParentMenu != null && this.RightLogoClicked != this.ParentMenu.ImagesBaseDir)
				itemAttributes.Add(@"RightLogoClicked", this.RightLogoClicked);
			if (this.CssClass != string.Empty && this.CssClass != "MenuItem")
				itemAttributes.Add(@"CssClass", this.CssClass);
			if (this.LevelCss != string.Empty && this.LevelCss != "MenuItemLevelCss")
				itemAttributes.Add(@"LevelCss", this.LevelCss);
			if (this.CssClassOver != string.Empty && this.CssClassOver != "MenuItemOver")
				itemAttributes.Add(@"CssClassOver", this.CssClassOver);
			if (this.CssClassClicked != string.Empty && this.CssClassClicked != "MenuItemClicked")
				itemAttributes.Add(@"CssClassClicked", this.CssClassClicked);
			if (this.CssClassDisabled != string.Empty && this.CssClassDisabled != "MenuItemDisabled")
				itemAttributes.Add(@"CssClassDisabled", this.CssClassDisabled);
			if (this.TextAlign != string.Empty)
				itemAttributes.Add(@"TextAlign", this.TextAlign);
			if (this.Text != string.Empty)
				itemAttributes.Add(@"Text", this.Text);
			if (this.LeftLogoWidth != string.Empty)
				itemAttributes.Add(@"LeftLogoWidth", this.LeftLogoWidth);
			if (this.LeftLogoHeight != string.Empty)
				itemAttributes.Add(@"LeftLogoHeight", this.LeftLogoHeight);
			if (this.RightLogoWidth != string.Empty)
				itemAttributes.Add(@"RightLogoWidth", this.RightLogoWidth);
			if (this.RightLogoHeight != string.Empty)
				itemAttributes.Add(@"RightLogoHeight", this.RightLogoHeight);
			if (this.Href != string.Empty)
				itemAttributes.Add(@"Href", (string)this.Properties[@"Href"]);
			if (this.Target != string.Empty)
				itemAttributes.Add(@"Target", this.Target);
			if (this.ImageAlt != string.Empty)
				itemAttributes.Add(@"ImageAlt", this.ImageAlt);
			if (this.ImageLongDesc != string.Empty)
				itemAttributes.Add(@"ImageLongDesc", this.ImageLongDesc);
			if (this.ImageWidth != string.Empty)
				itemAttributes.Add(@"ImageWidth", this.ImageWidth);
			if (this.ImageHeight != string.Empty)
				itemAttributes.Add(@"ImageHeight", this.ImageHeight);
			if (this.Key != string.Empty)
				itemAttributes.Add(@"Key", this.Key);
			if (this.ToolTip != string.Empty)
				itemAttributes.Add(@"ToolTip", this.ToolTip);
			if (this.Value != string.Empty)
				itemAttributes.Add(@"Value", this.Value);
			if (this.StatusBarTip != string.Empty)
				itemAttributes.Add(@"StatusBarTip", this.StatusBarTip);
			if (this.Category != string.Empty)
				itemAttributes.Add(@"Category", this.Category);
			if (this.AccessKey != string.Empty)
				itemAttributes.Add(@"AccessKey", this.AccessKey);
			if (this.TabIndex != 0)
				itemAttributes.Add(@"TabIndex", this.TabIndex.ToString());
			if (this.AltKey)
				itemAttributes.Add(@"AltKey", this.AltKey.ToString());
			if (this.CtrlKey)
				itemAttributes.Add(@"CtrlKey", this.CtrlKey.ToString());
			if (this.PostBack)
				itemAttributes.Add(@"PostBack", this.PostBack.ToString());
			// Only non-default values are written. That is why Enabled, NoWrap and Visible appear
			// only when they are false, while the other flags appear only when they are true.
			if (!this.Enabled)
				itemAttributes.Add(@"Enabled", this.Enabled.ToString());
			if (!this.NoWrap)
				itemAttributes.Add(@"NoWrap", this.NoWrap.ToString());
			if (!this.Visible)
				itemAttributes.Add(@"Visible", this.Visible.ToString());
			if (this.Selected)
				itemAttributes.Add(@"Selected", this.Selected.ToString());
			if (this.OnClientItemHighlight != string.Empty)
				itemAttributes.Add(@"OnClientItemHighlight", this.OnClientItemHighlight);
			if (this.OnClientClick != string.Empty)
				itemAttributes.Add(@"OnClientClick", this.OnClientClick);
			if (this.OnClientItemSelect != string.Empty)
				itemAttributes.Add(@"OnClientItemSelect", this.OnClientItemSelect);
			if (this.IsSeparator)
				itemAttributes.Add(@"IsSeparator", this.IsSeparator.ToString());
			return itemAttributes;
		}

		/// <summary>
		/// The GetElementXmlString returns an XmlElement  containing the item definition.
		/// It is used to serialize the component on save. This method serializes all listed attributes.
		/// This mode is useful if you need to embed a menu in a menu (sub-menu).
		/// </summary>
		/// <returns>A string representing the XmlElement containing the item definition.</returns>
		public string GetElementXmlString(TagVersion tagMode, XmlDocument masterDocument, bool includeChildren)
		{
			XmlElement itemElement = null; //this will be our return value
			itemElement = this.GetElementXml(tagMode, masterDocument, includeChildren);
			return itemElement.OuterXml;
		}

		/// <summary>
		/// The GetElementXml returns an XmlElement containing the item definition.
		/// It is used to serialize the component on save. This method serializes all listed attributes.
		/// This mode is useful if you need to embed a menu in a menu (sub-menu).
		/// </summary>
		/// <returns>A string representing the XmlElement containing the item definition.</returns>
		public XmlElement GetElementXml(TagVersion tagMode, XmlDocument masterDocument, bool includeChildren)
		{
			XmlDocument xmlDoc = masterDocument; //we use this document to call
			//the document a.k.a factory methods
			XmlElement itemElement = null; //this will be our return value
			// With no master document, elements are created in a new document of their own. The
			// result then belongs to that document and must be imported before it is inserted
			// elsewhere.
			if (xmlDoc == null)
				xmlDoc = new XmlDocument();
			// Compat writes the tag "Item", Short writes "MenuItem" and Long writes "i". Any other
			// value falls back to "MenuItem". The reader of this XML must accept the same names.
			switch (tagMode)
			{
				case TagVersion.Compat:
					itemElement = xmlDoc.CreateElement("Item");
					break;
				case TagVersion.Short:
					itemElement = xmlDoc.CreateElement("MenuItem");
					break;
				case TagVersion.Long:
					itemElement = xmlDoc.CreateElement("i");
					break;
				default:
					itemElement = xmlDoc.CreateElement("MenuItem");
					break;

			}
			NameValueCollection itemAttributes = GetServerItemAttributes();
			string[] keys = itemAttributes.AllKeys;
			for (int i = 0; i < itemAttributes.Count; i++)
			{
				XmlAttribute itemAttribute = xmlDoc.CreateAttribute(keys[i]);
				itemAttribute.Value = (string)itemAttributes.GetValues(keys[i]).GetValue(0);
				itemElement.Attributes.Append(itemAttribute);
			}
			// Custom attributes are written after the known ones. If one has the same name as a
			// known attribute, Append replaces the earlier attribute.
			string[] customKeys = this.CustomAttributes.AllKeys;
			for (int i = 0; i < this.CustomAttributes.Count; i++)
			{
				XmlAttribute itemAttribute = xmlDoc.CreateAttribute(customKeys[i]);
				itemAttribute.Value = (string)this.CustomAttributes.GetValues(customKeys[i]).GetValue(0);
				itemElement.Attributes.Append(itemAttribute);
			}

			// build the inline style attribute
			if (InlineStyle.Count > 0)
			{
				XmlAttribute itemInlineStyle = xmlDoc.CreateAttribute(@"Style");
				itemInlineStyle.Value = this.GetInlineStyle();
				itemElement.Attributes.Append(itemInlineStyle);
			}

			//recursively build the child elements

			if (includeChildren && this.ChildGroup != null)
			{
				// The child group is serialized with the same tag mode and the same document, so
				// the whole subtree uses one tag scheme.
				itemElement.AppendChild(this.ChildGroup.GetElementXml(tagMode, xmlDoc, includeChildren));
			}

			return itemElement;
		}

		/// <summary>
		/// The SetOnlyAttributes  method deserializes all attributes generated by the serialization.
		/// </summary>
		/// <param name="ItemElement">An XmlElement containing the item definition.</param>
		internal void SetOnlyAttributes(XmlElement ItemElement)
		{
			//change all settings of the component to correspond to the information defined in the XmlItemElement.
			
			if (ItemElement.HasAttribute(@"ID"))
			{
				this.ID = ItemElement.GetAttribute(@"ID");
			}
			else if (ItemElement.HasAttribute("id"))
			{
				this.ID= ItemElement.GetAttribute(@"id");
			}
			else if (ItemElement.HasAttribute("Id"))
			{
				this.ID= ItemElement.GetAttribute(@"Id");
			}
			if (ItemElement.HasAttribute(@"TemplateID"))
				this.TemplateID = ItemElement.GetAttribute(@"TemplateID");
			// Convert.ToInt32 and Convert.ToBoolean throw a FormatException on text that is not
			// numeric or boolean, and that stops the rest of this element from being applied.
			if (ItemElement.HasAttribute(@"Width"))
				this.Width = System.Convert.ToInt32(ItemElement.GetAttribute(@"Width"));
			if (ItemElement.HasAttribute(@"Height"))
				this.Height = System.Convert.ToInt32(ItemElement.GetAttribute(@"Height"));
			if (ItemElement.HasAttribute(@"Width"))
				this.Width = System.Convert.ToInt32(ItemElement.GetAttribute(@"Width"));
			if (ItemElement.HasAttribute(@"Image"))
				this.Image = ItemElement.GetAttribute(@"Image");
			if (ItemElement.HasAttribute(@"ImageWidth"))
				this.ImageWidth = ItemElement.GetAttribute(@"ImageWidth");
			if (ItemElement.HasAttribute(@"ImageHeight"))
				this.ImageHeight = ItemElement.GetAttribute(@"ImageHeight");
			if (ItemElement.HasAttribute(@"ImageDisabled"))
				this.ImageDisabled = ItemElement.GetAttribute(@"ImageDisabled");
			if (ItemElement.HasAttribute(@"ImageClicked"))
				this.ImageClicked = ItemElement.GetAttribute(@"ImageClicked");
			if (ItemElement.HasAttribute(@"ImageOver"))
				this.ImageOver = ItemElement.GetAttribute(@"ImageOver");
			if (ItemElement.HasAttribute(@"LeftLogo"))
				this.LeftLogo = ItemElement.GetAttribute(@"LeftLogo");
			if (ItemElement.HasAttribute(@"LeftLogoOver"))
				this.LeftLogoOver = ItemElement.GetAttribute(@"LeftLogoOver");
			if (ItemElement.HasAttribute(@"LeftLogoDisabled"))
				this.LeftLogoDisabled = ItemElement.GetAttribute(@"LeftLogoDisabled");
			if (ItemElement.HasAttribute(@"LeftLogoClicked"))
				this.LeftLogoClicked = ItemElement.GetAttribute(@"LeftLogoClicked");
			if (ItemElement.HasAttribute(@"RightLogo"))
				this.RightLogo = ItemElement.GetAttribute(@"RightLogo");
			if (ItemElement.HasAttribute(@"RightLogoOver"))
				this.RightLogoOver = ItemElement.GetAttribute(@"RightLogoOver");
			if (ItemElement.HasAttribute(@"RightLogoDisabled"))
				this.RightLogoDisabled = ItemElement.GetAttribute(@"RightLogoDisabled");
			if (ItemElement.HasAttribute(@"RightLogoClicked"))
				this.RightLogoClicked = ItemElement.GetAttribute(@"RightLogoClicked");
			if (ItemElement.HasAttribute(@"CssClass"))
				this.CssClass = ItemElement.GetAttribute(@"CssClass");
			if (ItemElement.HasAttribute(@"LevelCss"))
				this.LevelCss = ItemElement.GetAttribute(@"LevelCss");
			if (ItemElement.HasAttribute(@"CssClassOver"))
				this.CssClassOver = ItemElement.GetAttribute(@"CssClassOver");
			if (ItemElement.HasAttribute(@"CssClassClicked"))
				this.CssClassClicked = ItemElement.GetAttribute(@"CssClassClicked");
			if (ItemElement.HasAttribute(@"CssClassDisabled"))
				this.CssClassDisabled = ItemElement.GetAttribute(@"CssClassDisabled");
			if (ItemElement.HasAttribute(@"TextAlign"))
				this.TextAlign = ItemElement.GetAttribute(@"TextAlign");
			if (ItemElement.HasAttribute(@"Text"))
				this.Text = ItemElement.GetAttribute(@"Text");
			if (ItemElement.HasAttribute(@"LeftLogoWidth"))
				this.LeftLogoWidth = ItemElement.GetAttribute(@"LeftLogoWidth");
			if (ItemElement.HasAttribute(@"LeftLogoHeight"))
				this.LeftLogoHeight = ItemElement.GetAttribute(@"LeftLogoHeight");
			if (ItemElement.HasAttribute(@"RightLogoWidth"))
				this.RightLogoWidth = ItemElement.GetAttribute(@"RightLogoWidth");
			if (ItemElement.HasAttribute(@"RightLogoHeight"))
				this.RightLogoHeight = ItemElement.GetAttribute(@"RightLogoHeight");
			if (ItemElement.HasAttribute(@"Href"))
				this.Href = ItemElement.GetAttribute(@"Href");
			if (ItemElement.HasAttribute(@"Target"))
				this.Target = ItemElement.GetAttribute(@"Target");
			if (ItemElement.HasAttribute(@"ImageAlt"))
				this.ImageAlt = ItemElement.GetAttribute(@"ImageAlt");
			if (ItemElement.HasAttribute(@"ImageLongDesc"))
				this.ImageLongDesc = ItemElement.GetAttribute(@"ImageLongDesc");
			if (ItemElement.HasAttribute(@"ImageWidth"))
				this.ImageWidth = ItemElement.GetAttribute(@"ImageWidth");
			if (ItemElement.HasAttribute(@"ImageHeight"))
				this.ImageHeight = ItemElement.GetAttribute(@"ImageHeight");
			if (ItemElement.HasAttribute(@"Key"))
				this.Key = ItemElement.GetAttribute(@"Key");
			if (ItemElement.HasAttribute(@"ToolTip"))
				this.ToolTip = ItemElement.GetAttribute(@"ToolTip");
			if (ItemElement.HasAttribute(@"Value"))
				this.Value = ItemElement.GetAttribute(@"Value");
			if (ItemElement.HasAttribute(@"StatusBarTip"))
				this.StatusBarTip = ItemElement.GetAttribute(@"StatusBarTip");
			if (ItemElement.HasAttribute(@"Category"))
				this.Category = ItemElement.GetAttribute(@"Category");
			if (ItemElement.HasAttribute(@"AccessKey"))
				this.AccessKey = ItemElement.GetAttribute(@"AccessKey");
			if (ItemElement.HasAttribute(@"TabIndex"))
				this.TabIndex = System.Convert.ToInt32(ItemElement.GetAttribute(@"TabIndex"));
			if (ItemElement.HasAttribute(@"AltKey"))
				this.AltKey = System.Convert.ToBoolean(ItemElement.GetAttribute(@"AltKey"));
			if (ItemElement.HasAttribute(@"CtrlKey"))
				this.CtrlKey = System.Convert.ToBoolean(ItemElement.GetAttribute(@"CtrlKey"));
			if (ItemElement.HasAttribute(@"PostBack"))
				this.PostBack = System.Convert.ToBoolean(ItemElement.GetAttribute(@"PostBack"));
			if (ItemElement.HasAttribute(@"Enabled"))
				this.Enabled = System.Convert.ToBoolean(ItemElement.GetAttribute(@"Enabled"));
			if (ItemElement.HasAttribute(@"NoWrap"))
				this.NoWrap = System.Convert.ToBoolean(ItemElement.GetAttribute(@"NoWrap"));
			if (ItemElement.HasAttribute(@"Visible"))
				this.Visible = System.Convert.ToBoolean(ItemElement.GetAttribute(@"Visible"));
			if (ItemElement.HasAttribute(@"Selected"))
				this.Selected = System.Convert.ToBoolean(ItemElement.GetAttribute(@"Selected"));

			if (ItemElement.HasAttribute(@"OnClientClick"))
				this.OnClientClick = ItemElement.GetAttribute(@"OnClientClick");
			if (ItemElement.HasAttribute(@"OnClientItemHighlight"))
				this.OnClientItemHighlight = ItemElement.GetAttribute(@"OnClientItemHighlight");
			if (ItemElement.HasAttribute(@"OnClientItemSelect"))
				this.OnClientItemSelect = ItemElement.GetAttribute(@"OnClientItemSelect");

			if (ItemElement.HasAttribute(@"IsSeparator"))
				this.IsSeparator = System.Convert.ToBoolean(ItemElement.GetAttribute(@"IsSeparator"));

			//Hack fix for inline styles
			string inlineToUpper = string.Empty;
			// The lower-case "style" is checked before "Style". When both are present, only the
			// lower-case one is used.
			if (ItemElement.HasAttribute("Style".ToLower()))
				inlineToUpper = ItemElement.GetAttribute("Style".ToLower());
			else if (ItemElement.HasAttribute("Style"))
				inlineToUpper = ItemElement.GetAttribute("Style");
			if (inlineToUpper != string.Empty)
			{
				// The parsed declarations are added to the existing inline style rather than
				// replacing it.
				GetStyleCollection(inlineToUpper);
			}

			//get custom attributes
			NameValueCollection knownAttributes = GetServerItemAttributes();
			for (int i = 0; i < ItemElement.Attributes.Count; i++)
			{
				XmlAttribute itemAttribute = ItemElement.Attributes[i];
				// Attribute names are compared by case, so only the exact name "Style" is kept out
				// of the custom attributes here.
				if (knownAttributes.Get(itemAttribute.Name) == null && itemAttribute.Name != "Style")
				{
					this.CustomAttributes.Add(itemAttribute.Name, itemAttribute.Value);
				}
			}
		}

		/// <summary>
		/// The SetElementFromXml is used to completely deserialize/reconstruct the menu item respective
		/// children in items from an XmlElement. After this method is called, the item is fully reconstructed
		/// using the XmlElement node object.
		/// </summary>
		/// <param name="ItemElement">An XmlElement containing the item definition.</param>
		public void SetElementFromXml(XmlElement ItemElement)
		{
			//change all settings of the component to correspond to the information defined in the XmlItemElement.
			this.SetOnlyAttributes(ItemElement);

			
			//work on the child nodes recursively, by calling their own SetElementFromXml methods.

			if (ItemElement.HasChildNodes)
			{
				// Each element child is treated as a group. Every new group replaces ChildGroup,
				// so if there are several, only the last one stays attached.
				for (int i = 0; i < ItemElement.ChildNodes.Count; i++)
				{
					if (ItemElement.ChildNodes[i].NodeType == XmlNodeType.Element)
					{
						//Into the menu item container can be embedded only menu group element.
						MenuGroup childGroup = new MenuGroup(this, this.ItemLevelDown);
						childGroup.SetElementFromXml((XmlElement)ItemElement.ChildNodes[i]);
                        // The creation event is raised after the group is fully read but before it
                        // is attached to this item.
                        if (this.ParentMenu != null)
                        {
                            ParentMenu.RiseMenuEnttityCreated(childGroup);
                        }
                        this.ChildGroup = childGroup;
					}
				}
			}
		}
		#region Properties

		/// <summary>
		/// Gets or sets the internal ID of the item as stored in the property bag.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(@"")]
		internal string InternalID
		{
			get
			{
				// This uses the same bag entry as ID and ClientID, so setting one changes all
				// three.
				return ((string)this.Properties[@"ID"]) ?? string.Empty;
			}
			set { this.Properties[@"ID"] = value; }
		}

		/// <summary>
		/// ID property is used to obtain a reference pointing to the MenuItem at runtime.
		/// </summary>
		[
		Category(@"Identity"),
		Description("Each item may have an ID which can be later used to obtain a reference to the item at run-time."),
		DefaultValue(@"")]
		public override string ID
		{
			get
			{
				// A value that the property bag still marks as default reads as empty here.
				// InternalID and ClientID return the stored value without this check.
				if (this.Properties.IsItemDefault(@"ID"))
					return string.Empty;

				return ((string)this.Properties[@"ID"]) ?? string.Empty;
			}
			set { this.Properties[@"ID"] = value; }
		}

		/// <summary>
		/// The Id used to obtain a reference pointing to the MenuItem at runtime.
		/// </summary>
		[
		Category(@"Identity"),
			Browsable(false),
		DefaultValue(@""),
		Description("The Id used to obtain a reference pointing to the MenuGroup at runtime.")
		]
		public override string ClientID
		{
			get
			{
				return ((string)this.Properties[@"ID"]) ?? string.Empty;
			}
		}

		/// <summary>
		/// TemplateID property is used to set the property that sets the template associated with the item.
		/// </summary>
		[
		Category(@"Content"),
		Description("Sets the property that is used to set the associated item template."),
		DefaultValue(@"")
		]
		public string TemplateID
		{
			get
			{
				return (string)this.Properties[@"TemplateID"] ?? string.Empty;
			}
			set { this.Properties[@"TemplateID"] = value; }
		}

		/// <summary>
		/// Specifies the text (caption) displayed for that particular menu item.
		/// </summary>
		[
		Category(@"Content"),
		Description("Specifies the text (caption) displayed for that particular menu item."),
		DefaultValue(@"")]
		public string Text
		{
			get
			{
				object textKey = this.Properties[@"Text"];
				if (textKey == null) return string.Empty;
				return (string)textKey;
			}
			set { this.Properties[@"Text"] = value; }
		}
		/// <summary>
		/// Shows a hint in the status bar when the mouse hovers upon the item.
		/// </summary>
		[
		Category(@"Content"),
		Description("Shows a hint in the status bar when the mouse hovers upon the item."),
		DefaultValue(@"")]
		public string StatusBarTip
		{
			get
			{
				object statusBarTipKey = this.Properties[@"StatusBarTip"];
				if (statusBarTipKey == null) return string.Empty;
				return (string)statusBarTipKey;
			}
			set { this.Properties[@"StatusBarTip"] = value; }
		}

		/// <summary>
		/// ToolTip property is used to get or sets a tooltip text which appears (in browsers that support this feature) when hovering
		/// over the item.
		/// </summary>
		[
		Category(@"Content"),
		Description("The tooltip appears after the users holds the mouse over the item for 1 second"),
		DefaultValue(@"")]
		public string ToolTip
		{
			get
			{
				object toolTipKey = this.Properties[@"ToolTip"];
				if (toolTipKey == null) return string.Empty;
				return (string)toolTipKey;
			}
			set { this.Properties[@"ToolTip"] = value; }
		}

		/// <summary>
		/// The Value of the respective MenuItem. Can be used both on server and client-side.
		/// </summary>
		[
		Category(@"Content"),
		Description("The Value of the respective MenuItem. Can be used both on server and client-side."),
		DefaultValue(@"")
		]
		public string Value
		{
			get
			{
				object valueKey = this.Properties[@"Value"];
				if (valueKey == null) return string.Empty;
				return (string)valueKey;
			}
			set { this.Properties[@"Value"] = value; }
		}

		/// <summary>
		/// The category of the respective MenuItem. Can be used both on server and client-side.
		/// </summary>
		[
		Category(@"Content"),
		Description("Custom category of the item. Can be used both on client and server side."),
		DefaultValue(@"")]
		public string Category
		{
			get
			{
				object valueKey = this.Properties[@"Category"];
				if (valueKey == null) return string.Empty;
				return (string)valueKey;
			}
			set { this.Properties[@"Category"] = value; }
		}

		/// <summary>
		/// With Href you can specify the URL the browser is directed to when a user clicks the item.
		/// </summary>
		[
		Category(@"Actions"),
		Description("The URL the browser is directed to when a user clicks the item."),
		DefaultValue(@"")]
		public string Href
		{
			get
			{
				// The menu's HrefBaseDir is put in front of the stored value each time it is read.
				// For example, a base of "/app/" and a stored "page.aspx" give "/app/page.aspx".
				// Everything that reads Href, the client list included, sees the prefixed form.
				// The XML keeps the stored value.
				object hrefKey = this.Properties[@"Href"];
				if (hrefKey != null)
				{
					if (ParentMenu != null && ParentMenu.HrefBaseDir != string.Empty)
						return ParentMenu.HrefBaseDir + (string)hrefKey;
					return (string)hrefKey;

				}
				return string.Empty;
			}
			set { this.Properties[@"Href"] = value; }
		}

		/// <summary>
		/// Instructs r.a.d.menu to open the URL specified in Href in a frame. Simply specify the name of the target frame in this property. If you set Target to "_blank" a new window will be opened.
		/// </summary>
		[
		Category(@"Actions"),
		Description(@"Instructs r.a.d.menu to open the URL specified in Href in a frame. Simply specify the name of the target frame in this property. If you set Target to ""_blank"" a new window will be opened."),
		DefaultValue(@"")]
		public string Target
		{
			get
			{
				object targetKey = this.Properties[@"Target"];
				if (targetKey == null) return string.Empty;
				return (string)targetKey;
			}
			set { this.Properties[@"Target"] = value; }
		}

		/// <summary>
		/// Specifies the server event to be raised when the user clicks an item. See Server-side events with r.a.d.menu. When PostBack is true the use of MenuItem.Href is discouraged because the both processes might interfere and will not take place.
		/// </summary>
		[
		Category(@"Actions"),
		Description("You can raise server-side events (known as PostBack in .NET framework) so that a .NET code (C#/VB.NET etc.) can process the event. Your code must hook the NormeLor event handler and handle the event accordingly."),
		DefaultValue(false)]
		public bool PostBack
		{
			get
			{
				object postBackKey = this.Properties[@"PostBack"];
				if (postBackKey == null) return false;
				return (bool)postBackKey;
			}
			set { this.Properties[@"PostBack"] = value; }
		}

		/// <summary>
		/// Enabled property defines whether the item is initially enabled on the client-side when rendered. By default Enabled is true on startup.
		/// </summary>
		[
		Category(@"Behavior"),
		Description("If the item is enabled. If the item is disabled it is rendered with a different CSS style."),
		DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				object enabledKey = this.Properties[@"Enabled"];
				if (enabledKey == null) return true;
				return (bool)enabledKey;
			}
			set { this.Properties[@"Enabled"] = value; }
		}

		/// <summary>
		/// Sets/gets whether the item is a separator. It also represents a logical state of the item.
		/// </summary>
		[
		Category(@"Behavior"),
		Description("Sets/gets that the item is separator. It also represents a logical state of the item. Might be used in some applications like keyboard navigation to omit processing of items that are marked like separators."),
		DefaultValue(false)]
		public bool IsSeparator
		{
			get
			{
				object key = this.Properties[@"IsSeparator"];
				if (key == null) return false;
				return (bool)key;
			}
			set { this.Properties[@"IsSeparator"] = value; }
		}

		/// <summary>
		/// Selected property defines whether the item is initially selected on the client-side when rendered. By default Selected is false on startup.
		/// </summary>
		[
		Category(@"Behavior"),
		Description("If the item is selected. If the item is selected it might be rendered with a different CSS style. It also represents a logical state of the item."),
		DefaultValue(false)]
		public bool Selected
		{
			get
			{
				object selectedKey = this.Properties[@"Selected"];
				if (selectedKey == null) return false;
				return (bool)selectedKey;
			}
			set { this.Properties[@"Selected"] = value; }
		}

		/// <summary>
		/// Visible property sets the item to be visible or not. If the item is not visible it is not rendered in the Html at all prior to client-side code execution.
		/// </summary>
		[
		Category(@"Behavior"),
		Description("If the item is visible. If the item is not visible it is not rendered (if the item has a child group, the group is not rendered as well"),
		DefaultValue(true)]
		public override bool Visible
		{
			get
			{
				object visibleKey = this.Properties[@"Visible"];
				if (visibleKey == null) return true;
				return (bool)visibleKey;
			}
			set { this.Properties[@"Visible"] = value; }
		}

		/// <summary>
		/// NoWrap property defines whether the text of the MenuItem can be wrapped onto a different line. Default is true, a useful when using large images (logos) with no text
		/// </summary>
		[
		Category(@"Behavior"),
		Description("Whether or not to Wrap the text of the MenuItem (NoWrap=True means all text is on a single line)"),
		DefaultValue(true)]
		public bool NoWrap
		{
			get
			{
				object nowrapKey = this.Properties[@"NoWrap"];
				if (nowrapKey == null) return true;
				return (bool)nowrapKey;
			}
			set { this.Properties[@"NoWrap"] = value; }
		}

		/// <summary>
		/// ParentGroup property manages the ParentGroup of a particular MenuItem instance which is the parent of that MenuItem instance.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Gets or sets the ParentGroup of the current MenuItem to a particular MenuGroup instance which is the parent of the current MenuItem."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(null)]
		public MenuGroup ParentGroup
		{
			get { return _ParentGroup; }
			set
			{
				// Setting the parent group also takes that group's level, so Level stays in step
				// with the group. Setting null leaves the level as it was.
				_ParentGroup = value;
				if (_ParentGroup != null)
					_ItemLevel = _ParentGroup.Level;
			}
		}

		/// <summary>
		/// ChildGroup property manages the ChildGroup of a particular MenuItem instance which is the parent of that MenuItem instance.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Sets the ChildGroup of the current MenuItem to a particular MenuGroup instance which is the parent of the current MenuItem."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(null)
		]
		public MenuGroup ChildGroup
		{
			get { return _ChildGroup; }
			set { _ChildGroup = value; }
		}

		/// <summary>
		/// ChildGrouprPersistable property manages the ChildGroup of a particular MenuItem instance which is the parent of that MenuItem instance for serialization purposes.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		EditorBrowsable(EditorBrowsableState.Never),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		public MenuGroup ChildGroupPersistable
		{
			// This exposes the same group as ChildGroup as a read-only inner property, so the page
			// markup persists the child items.
			get { return _ChildGroup; }
		}

		/// <summary>
		/// ParentItem property manages the ParentItem of a particular ParentItem instance.
		/// Used for shortcutting the Group container which is synthetic.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Manages the PreviousItem of a particular ParentItem instance.Used for shortcutting the Group container which is synthetic."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(null)
		]
		public MenuItem ParentItem
		{
			get { return _ParentItem; }
			set { _ParentItem = value; }
		}

		/// <summary>
		/// ParentMenu holds the reference to the parent r.a.d.menu. This property is not accesible for designer or Xml
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Contains reference to the parent r.a.d.menu instance."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(null)]
		public NormeLor ParentMenu
		{
			get { return _ParentMenu; }
			set { _ParentMenu = value; }
		}

		/// <summary>
		/// NextItem property manages the NextItem of a particular Item instance which is the next Item of that Item instance.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Sets the NextItem to a particular Item instance. This property allows easy browsing of the current level/group items in the menu."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(null)
		]
		public MenuItem NextItem
		{
			get { return _NextItem; }
			set { _NextItem = value; }
		}

		/// <summary>
		/// PreviousItem property manages the PreviousItem of a particular Item instance which is the previous Item of that Item instance.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Manages the PreviousItem of a particular Item instance. This property allows easy browsing of the current level/group items in the menu."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		DefaultValue(null)]
		public MenuItem PreviousItem
		{
			get { return _PreviousItem; }
			set { _PreviousItem = value; }
		}

		/// <summary>
		/// Level property manages the ItemLevel  of a particular Item instance which is used for defining the level the item belongs to.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Manages the Item Level of a particular Item instance.This property allows easy implementation/separation of the menu items in levels."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(-1)]
		public int Level
		{
			get { return _ItemLevel; }
			set { _ItemLevel = value; }
		}

		/// <summary>
		/// ItemLevelDown property manages the ItemLevelDown  of a particular Item instance which is used for defining the next level the item belongs to.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Manages the ItemLevelDown of a particular Item instance. This property provides the next level down the control tree."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(0)]
		public int ItemLevelDown
		{
			// This is always Level + 1. For example, the default level of -1 gives 0.
			get { return _ItemLevel + 1; }
		}

		/// <summary>
		/// ItemLevelUp property manages the ItemLevelUp  of a particular Item instance which is used for defining the previous level the item belongs to.
		/// </summary>
		[
		Category(@"(9) Navigation hierarchy properties"),
		Description("Manages the ItemLevelUp of a particular Item instance. This property provides the next level up the control tree."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(-2)]
		public int ItemLevelUp
		{
			// This is always Level - 1. For example, level 0 gives -1.
			get { return _ItemLevel - 1; }
		}

		/// <summary>
		/// Items property manages the Items  of a particular ChildGroup instance which is used for contaning the items that reside in that ChildGroup
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(null),
		Browsable(false)
		]
		public MenuItemCollection Items
		{
			//Hack code if user passes ChildGroup =null -> the template will not work -> the items will not render !!!!!!!
			get { return this._ChildGroup != null ? this._ChildGroup.Items : null; }
		}

		/// <summary>
		/// The item custom attributes that can be used to define HTML4.0/HTML5 attributes
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public NameValueCollection CustomAttributes
		{
			get { return _customAttributes; }
			set { _customAttributes = value; }
		}

		/// <summary>
		/// The item Inline styles as a string
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public NameValueCollection InlineStyle
		{
			get { return _inlineStyleAttributes; }
			set { _inlineStyleAttributes = value; }
		}

		#region Appearance

		/// <summary>
		/// ImageAlt contains the text alternative definition for the image.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("The text alternative definition for the image."),
		DefaultValue(@"")]
		public string ImageAlt
		{
			get
			{
				object imageAlt = this.Properties[@"ImageAlt"];
				if (imageAlt == null) return string.Empty;
				return (string)imageAlt;
			}
			set { this.Properties[@"ImageAlt"] = value; }
		}
		/// <summary>
		/// ImageLongDesc contains the long text description for the image.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("The long text description for the image."),
		DefaultValue(@"")]
		public string ImageLongDesc
		{
			get
			{
				object imageLongDesc = this.Properties[@"ImageLongDesc"];
				if (imageLongDesc == null) return string.Empty;
				return (string)imageLongDesc;
			}
			set { this.Properties[@"ImageLongDesc"] = value; }
		}
		/// <summary>
		/// Image property contains a String value that can be used to specify an Image for that particular MenuItem.
		/// It also cancels the Text attribute and the LeftLogo/RightLogo related attributes.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description(@"You can use images for your MenuItems (instead of text labels).mage specifies the filename of the image displayed for that particular item. The image file must be located in the image dir of your application, as specified in the ImagesBasedDir property of NormeLor. The Image cancels  all Label and Label-related properties (LeftLogo, RightLogo, etc)  that is only an image is displayed."),
		DefaultValue(@"")]
		public string Image
		{
			get
			{
				object imageKey = this.Properties[@"Image"];
				// A stored empty string and a missing entry both read as string.Empty, so callers
				// test for emptiness only.
				if (imageKey != null && (string)imageKey != string.Empty)
					return (string)imageKey;
				return string.Empty;
			}
			set { this.Properties[@"Image"] = value; }
		}

		/// <summary>
		/// ImageDisabled contains a String value that can be used to specify a special image for that particular menu item.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("The image that is displayed when item is disabled. Works only if Image was specified."),
		DefaultValue(@"")]
		public string ImageDisabled
		{
			get
			{
				object imageDisabledKey = this.Properties[@"ImageDisabled"];
				if (imageDisabledKey != null && (string)imageDisabledKey != string.Empty)
					return (string)imageDisabledKey;
				return string.Empty;
			}
			set { this.Properties[@"ImageDisabled"] = value; }
		}

		/// <summary>
		/// ImageClicked property contains a String  value that can be used to specify a special image for that particular menu item.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("The image that is displayed when item is clicked/selected. Works only if Image was specified."),
		DefaultValue(@"")]
		public string ImageClicked
		{
			get
			{
				object imageClickedKey = this.Properties[@"ImageClicked"];
				if (imageClickedKey != null && (string)imageClickedKey != string.Empty)
					return (string)imageClickedKey;
				return string.Empty;
			}
			set { this.Properties[@"ImageClicked"] = value; }
		}

		/// <summary>
		/// ImageOver property contains a String value that can be used to specify a special image for that particular menu item.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("The image that is displayed when the mouse pointer is over the item. Works only if Image was specified."),
		DefaultValue(@"")]
		public string ImageOver
		{
			get
			{
				object imageOverKey = this.Properties[@"ImageOver"];
				if (imageOverKey != null && (string)imageOverKey != string.Empty)
					return (string)imageOverKey;
				return string.Empty;
			}
			set { this.Properties[@"ImageOver"] = value; }
		}

		/// <summary>
		/// ImageWidth property contains a String value that can be used to specify a special image width for that particular menu item. If not specified r.a.d.menu will read the width from the size property of the image.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("Width of the image. If not specified, the default image width is used."),
		DefaultValue("")]
		public string ImageWidth
		{
			get
			{
				object imageWidthKey = this.Properties[@"ImageWidth"];
				if (imageWidthKey == null) return string.Empty;
				return (string)imageWidthKey;
			}
			set { this.Properties[@"ImageWidth"] = value; }
		}

		/// <summary>
		/// ImageHeight property contains a String value that can be used to specify a special image height for that particular menu item. If not specified r.a.d.menu will read the height from the size property of the image.
		/// </summary>
		[
		Category(@"Image based Menu"),
		Description("Height of the image. If not specified, the default image height is used."),
		DefaultValue("")]
		public string ImageHeight
		{
			get
			{
				object imageHeightKey = this.Properties[@"ImageHeight"];
				if (imageHeightKey == null) return string.Empty;
				return (string)imageHeightKey;
			}
			set { this.Properties[@"ImageHeight"] = value; }
		}

		/// <summary>
		/// Gets or sets the CSS class associated with the item when it is not disabled and not on it.
		/// </summary>
		[
		Category(@"Css based Menu"),
		Description(@"Specifies the CSS class name that is used to render that particular menu item. If not specified, the default item CSS class is used as defined in DefaultItemCss property of NormeLor."),
		DefaultValue("")]
		public string CssClass
		{
			get
			{
				object cssClassKey = this.Properties[@"CssClass"];
				if (cssClassKey == null) return string.Empty;
				return (string)cssClassKey;
			}
			set { this.Properties[@"CssClass"] = value; }
		}

		/// <summary>
		/// Gets or sets the CSS class associated with the item when it is not disabled and the mouse pointer hovers upon it.
		/// </summary>
		[
		Category(@"Css based Menu"),
		Description(@"Specifies the CSS class name which is used to render that particular menu item when the mouse pointer is over it. If not specified, the default item over CSS class is used as defined in DefaultItemOverCss property of NormeLor."),
		DefaultValue("")]
		public string CssClassOver
		{
			get
			{
				object cssClassOverKey = this.Properties[@"CssClassOver"];
				if (cssClassOverKey == null) return string.Empty;
				return (string)cssClassOverKey;
			}
			set { this.Properties[@"CssClassOver"] = value; }
		}

		/// <summary>
		/// Gets or sets the CSS class associated with the item when it is not disabled and the mouse pointer is pressed upon it.
		/// </summary>
		[Category(@"Css based Menu"),
		Description(@"Specifies the CSS class name which is used to render that particular menu item upon mouse-click. If not specified, the default item down CSS class is used as defined in DefaultItemClcikedCss property of NormeLor."),
		DefaultValue("")
		]
		public string CssClassClicked
		{
			get
			{
				object cssClassClickedKey = this.Properties[@"CssClassClicked"];
				if (cssClassClickedKey == null) return string.Empty;
				return (string)cssClassClickedKey;
			}
			set { this.Properties[@"CssClassClicked"] = value; }
		}

		/// <summary>
		/// Gets or sets the CSS class associated with the item when it is disabled.
		/// </summary>
		[
		Category(@"Css based Menu"),
		Description(@"Specifies the CSS class name which is used to render that particular menu item if it is marked as disabled. If not specified, the default item down CSS class is used as defined in DefaultItemClcikedCss property of NormeLor."),
		DefaultValue("")]
		public string CssClassDisabled
		{
			get
			{
				object cssClassDisabledKey = this.Properties[@"CssClassDisabled"];
				if (cssClassDisabledKey == null) return string.Empty;
				return (string)cssClassDisabledKey;
			}
			set { this.Properties[@"CssClassDisabled"] = value; }
		}

		/// <summary>
		/// Gets or sets the CSS class associated with the item according to the item level/depth in the overall menu appearance hierarchy.
		/// </summary>
		[
		Category(@"Css based Menu"),
		Description(@"Specifies the CSS class name which is used to render that particular menu item based on levels. If not specified, the default item down CSS class is used as defined in DefaultLevelCss property of NormeLor."),
		DefaultValue("")]
		public string LevelCss
		{
			get
			{
				object levelCssKey = this.Properties[@"LevelCss"];
				if (levelCssKey == null) return string.Empty;
				return (string)levelCssKey;
			}
			set { this.Properties[@"LevelCss"] = value; }
		}

		/// <summary>
		/// TextAlign property defines the way the text of the item will be aligned horizontally
		/// </summary>
		[
		Category(@"Css based Menu"),
		Description("Horizontal Alignment of the text. Allowed values are: Left, Right, Center, Justified"),
		TypeConverter(typeof(SymeZa.WebControls.Menu.Common.TextAlignTypeConverter)),
		DefaultValue(""),
		]
		public string TextAlign
		{
			get
			{
				object textAlign = this.Properties[@"TextAlign"];
				if (textAlign == null) return string.Empty;
				return (string)textAlign;
			}
			set { this.Properties[@"TextAlign"] = value; }
		}

		#endregion

		#region Dimensions

		/// <summary>
		/// Width property manages the width  of a particular MenuItem instance which can be used for defining the item size in pixels.
		/// </summary>
		[
		Category(@"Item Height / Width"),
		Description("The width of the item in pixels."),
		DefaultValue(0)]
		public int Width
		{
			get
			{
				object widthKey = this.Properties[@"Width"];
				if (widthKey == null) return 0;
				// The bag entry is cast directly, so a value of another type throws
				// InvalidCastException. SetOnlyAttributes converts the text to int before storing
				// it.
				return (int)widthKey;
			}
			set { this.Properties[@"Width"] = value; }
		}

		/// <summary>
		/// Height property contains an integer value that can be used to specify the height of the item in pixels.
		/// </summary>
		[
		Category(@"Item Height / Width"),
		Description("The height of the item in pixels."),
		DefaultValue(0)
		]
		public int Height
		{
			get
			{
				object heightKey = this.Properties[@"Height"];
				if (heightKey == null) return 0;
				return (int)heightKey;
			}
			set { this.Properties[@"Height"] = value; }
		}

		#endregion

		/// <summary>
		/// LeftLogo property contains a String value that can be used to specify an Image displayed to the left of the Text for that particular item. This image
		/// is shown in addition to the Image property if an Image is specified.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The image that is displayed left from the Label of the item. If not specified, no image is displayed."),
		DefaultValue("")
		]
		public string LeftLogo
		{
			get
			{
				object leftLogoKey = this.Properties[@"LeftLogo"];
				if (leftLogoKey != null && (string)leftLogoKey != string.Empty)
					return (string)leftLogoKey;
				return string.Empty;
			}
			set { this.Properties[@"LeftLogo"] = value; }
		}

		/// <summary>
		/// LeftLogoOver property contains a String value that is the image displayed to the left of the label for that item when
		/// the mouse pointer is over it. Works only if LeftLogo is specified.
		/// </summary>

		[
		Category(@"(4) Left Image Settings"),
		Description("The image displayed left from the Text of the item when the mouse pointer is over the item. Works only if LeftLogo is specified. If this property is not specified, the image specified in LeftLogo does not change upon mouseover."),
		DefaultValue("")]
		public string LeftLogoOver
		{
			get
			{
				object leftLogoOverKey = this.Properties[@"LeftLogoOver"];
				if (leftLogoOverKey != null && (string)leftLogoOverKey != string.Empty)
					return (string)leftLogoOverKey;
				return string.Empty;
			}
			set { this.Properties[@"LeftLogoOver"] = value; }
		}

		/// <summary>
		/// LeftLogoDisabled property contains a String value that is the image displayed to the left of the label for that item when
		/// the item is disabled. Works only if LeftLogo is specified.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The image displayed left from the Label of the item when the mouse pointer is over the item. Works only if LeftLogo is specified. If this property is not specified, the image specified in LeftLogo does not change upon mouseover."),
		DefaultValue("")]
		public string LeftLogoDisabled
		{
			get
			{
				object leftLogoDisabledKey = this.Properties[@"LeftLogoDisabled"];
				if (leftLogoDisabledKey != null && (string)leftLogoDisabledKey != string.Empty)
					return (string)leftLogoDisabledKey;
				return string.Empty;
			}
			set { this.Properties[@"LeftLogoDisabled"] = value; }
		}


		/// <summary>
		/// LeftLogoClicked property contains a String value that is the image displayed to the left of the label for that item when
		/// the mouse pressed down over it. Works only if LeftLogo is specified.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The image displayed left from the Label of the item when the mouse pointer is over the item. Works only if LeftLogo is specified. If this property is not specified, the image specified in LeftLogo does not change upon mouseover."),
		DefaultValue("")]
		public string LeftLogoClicked
		{
			get
			{
				object leftLogoDownKey = this.Properties[@"LeftLogoClicked"];
				if (leftLogoDownKey != null && (string)leftLogoDownKey != string.Empty)
					return (string)leftLogoDownKey;
				return string.Empty;
			}
			set { this.Properties[@"LeftLogoClicked"] = value; }
		}

		/// <summary>
		/// LeftLogoWidth property contains a String value that can be used to specify a special image width for that particular menu item. If not specified r.a.d.menu will read the width
		/// from the properties of the image.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The width of the image left from the text label. Works only of LeftLogo is specified. If not specified, the default image width is used."),
		DefaultValue("")]
		public string LeftLogoWidth
		{
			get
			{
				object leftLogoWidthKey = this.Properties[@"LeftLogoWidth"];
				if (leftLogoWidthKey == null) return string.Empty;
				return (string)leftLogoWidthKey;
			}
			set { this.Properties[@"LeftLogoWidth"] = value; }
		}

		/// <summary>
		/// LeftLogoHeight property contains a String value that can be used to specify a special image height for that particular menu item. If not specified r.a.d.menu will read the height
		/// from the size properties of the image.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The height of the image left from the text label. Works only of LeftLogo is specified. If not specified, the default image height is used"),
		DefaultValue("")]
		public string LeftLogoHeight
		{
			get
			{
				object leftLogoHeightKey = this.Properties[@"LeftLogoHeight"];
				if (leftLogoHeightKey == null) return string.Empty;
				return (string)leftLogoHeightKey;
			}
			set { this.Properties[@"LeftLogoHeight"] = value; }
		}

		/// <summary>
		/// RightLogo property contains a String value that can be used to specify an image displayed to the right of the item Text. 
		/// At runtime is filled-in automatically if item has child items.
		/// </summary>
		[
		Category(@"(5) Right Image Settings"),
		Description(""),
		DefaultValue("")]
		public string RightLogo
		{
			get
			{
				object rightLogoKey = this.Properties[@"RightLogo"];
				if (rightLogoKey != null && (string)rightLogoKey != string.Empty)
					return (string)rightLogoKey;
				return string.Empty;
			}
			set { this.Properties[@"RightLogo"] = value; }
		}

		/// <summary>
		/// RightLogoOver property contains a String value that can be used to specify an image displayed to the right of the item text
		/// when the mouse pointer is over the item.
		/// </summary>
		[
		Category(@"(5) Right Image Settings"),
		Description(""),
		DefaultValue("")]
		public string RightLogoOver
		{
			get
			{
				object rightLogoOverKey = this.Properties[@"RightLogoOver"];
				if (rightLogoOverKey != null && (string)rightLogoOverKey != string.Empty)
					return (string)rightLogoOverKey;
				return string.Empty;
			}
			set { this.Properties[@"RightLogoOver"] = value; }
		}

		/// <summary>
		/// RightLogoDisabled property contains a String value that can be used to specify an image displayed to the right of the item text
		/// when the item is disabled
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The image that is displayed left from the Label of the item. If not specified, no image is displayed.")
		, DefaultValue("")]
		public string RightLogoDisabled
		{
			get
			{
				object rightLogoDisabledKey = this.Properties[@"RightLogoDisabled"];
				if (rightLogoDisabledKey != null && (string)rightLogoDisabledKey != string.Empty)
					return (string)rightLogoDisabledKey;
				return string.Empty;
			}
			set { this.Properties[@"RightLogoDisabled"] = value; }
		}

		/// <summary>
		/// RightLogoClicked property contains a String value that can be used to specify an image displayed to the right of the item text
		/// when the mouse pressed down over the item.
		/// </summary>
		[
		Category(@"(4) Left Image Settings"),
		Description("The image that is displayed left from the Label of the item. If not specified, no image is displayed."),
		DefaultValue("")]
		public string RightLogoClicked
		{
			get
			{
				object rightLogoDownKey = this.Properties[@"RightLogoClicked"];
				if (rightLogoDownKey != null && (string)rightLogoDownKey != string.Empty)
					return (string)rightLogoDownKey;
				return string.Empty;
			}
			set { this.Properties[@"RightLogoClicked"] = value; }
		}

		/// <summary>
		/// RightLogoWidth property contains a String value that can be used to specify a special image width for that particular menu item. If not specified r.a.d.menu will read the width from the size properties of the image.
		/// </summary>
		[
		Category(@"(5) Right Image Settings"),
		Description(@"See LeftLogoWidth"),
		DefaultValue("")
		]
		public string RightLogoWidth
		{
			get
			{
				object rightLogoWidthKey = this.Properties[@"RightLogoWidth"];
				if (rightLogoWidthKey == null) return string.Empty;
				return (string)rightLogoWidthKey;
			}
			set { this.Properties[@"RightLogoWidth"] = value; }
		}

		/// <summary>
		/// RightLogoHeight property contains a String value that can be used to specify a special image height for that particular menu item. If not specified r.a.d.menu will read the height from the size properties of the image.
		/// </summary>
		[
		Category(@"(5) Right Image Settings"),
		Description(@"See LeftLogoHeight"),
		DefaultValue("")
		]
		public string RightLogoHeight
		{
			get
			{
				object rightLogoHeightKey = this.Properties[@"RightLogoHeight"];
				if (rightLogoHeightKey == null) return string.Empty;
				return (string)rightLogoHeightKey;
			}
			set { this.Properties[@"RightLogoHeight"] = value; }
		}

		/// <summary>
		/// Key property is used to define a key combination (alphanumeric) which triggers the action wired to the MenuItem on the client side.
		/// The key combination is composed as Alt+KeyName or Ctrl+KeyName (for example Ctrl + C). Valid key names are letters and numbers.
		/// </summary>
		[
		Category(@"Keyboard and Accessibility"),
		Description(@"The keyboard key (shortcut) that fires the action wired to the MenuItem ( Href, ServerEventId (postback), or ClientEvent (javascript)."),
		DefaultValue("")]
		public string Key
		{
			get
			{
				object keyKey = this.Properties[@"Key"];
				if (keyKey == null) return string.Empty;
				return (string)keyKey;
			}
			set { this.Properties[@"Key"] = value; }
		}

		/// <summary>
		/// Set AltKey to true to have r.a.d.menu check if the Alt key is pressed when it checks against the key of the menu item. If AltKey is false, r.a.d.menu will trigger the property wired to the key even if no Alt key is pressed.
		/// </summary>
		[
		Category(@"Keyboard and Accessibility"),
		Description(@"If set to true, r.a.d.menu will check if the Alt key is down before checking the Key attribute."),
		DefaultValue(false)]
		public bool AltKey
		{
			get
			{
				object altKeyKey = this.Properties[@"AltKey"];
				if (altKeyKey == null) return false;
				return (bool)altKeyKey;
			}
			set { this.Properties[@"AltKey"] = value; }
		}

		/// <summary>
		/// Set CtrlKey to true to have r.a.d.menu check if the Ctrl key is pressed when it checks against the key of the menu item. If CtrlKey is false, r.a.d.menu will trigger the property wired to the key even if no Ctrl key is pressed.
		/// </summary>
		[
		Category(@"Keyboard and Accessibility"),
		Description(@"If set to true, r.a.d.menu will check if the Alt key is down before checking the Key attribute."),
		DefaultValue(false)]
		public bool CtrlKey
		{
			get
			{
				object ctrlKyeKey = this.Properties[@"CtrlKey"];
				if (ctrlKyeKey == null) return false;
				return (bool)ctrlKyeKey;
			}
			set { this.Properties[@"CtrlKey"] = value; }
		}

		/// <summary>
		/// Sets the Access key attribute in the HTML rendering of the item.
		/// </summary>
		[
		Category(@"Keyboard and Accessibility"),
		Description(@"Sets the Access key attribute in the HTML rendering of the item."),
		DefaultValue("")]
		public string AccessKey
		{
			get
			{
				object accessKey = this.Properties[@"AccessKey"];
				if (accessKey == null) return string.Empty;
				return (string)accessKey;
			}
			set { this.Properties[@"AccessKey"] = value; }
		}

		/// <summary>
		/// Sets the tab index attribute in the HTML rendering of the item.
		/// </summary>
		[
		Category(@"Keyboard and Accessibility"),
		Description(@"Sets the Tab Index attribute in the HTML rendering of the item."),
		DefaultValue(0)]
		public int TabIndex
		{
			get
			{
				object tabIndex = this.Properties[@"TabIndex"];
				if (tabIndex == null) return 0;
				return (int)tabIndex;
			}
			set { this.Properties[@"TabIndex"] = value; }
		}

		/// <summary>
		/// The name of the Javascript function which gets called upon click on a MenuItem.
		/// </summary>
		[
		Category(@"Client-side events"),
		Description(@"The name of the Javascript function that will be called upon click on a MenuItem."),
		Bindable(true),
		DefaultValue("")
		]
		public string OnClientClick
		{
			get
			{
				object onClientClick = this.Properties[@"OnClientClick"];
				if (onClientClick == null) return string.Empty;
				return (string)onClientClick;
			}
			set { this.Properties[@"OnClientClick"] = value; }
		}

		/// <summary>
		/// The name of the Javascript function which gets called when the user hover a menu items with the mouse.
		/// </summary>
		[
		Category(@"Client-side events"),
		Description(@"The name of the Javascript function that will be called when the user hover a menu items with the mouse."),
		Bindable(true),
		DefaultValue("")
		]
		public string OnClientItemHighlight
		{
			get
			{
				object onClientMouseOver = this.Properties[@"OnClientItemHighlight"];
				if (onClientMouseOver == null) return string.Empty;
				return (string)onClientMouseOver;
			}
			set { this.Properties[@"OnClientItemHighlight"] = value; }
		}

		/// <summary>
		/// The name of the Javascript function which gets called when the user changes the logical
		/// state of a MenuItem (select/Unselect).
		/// </summary>
		[
		Category(@"Client-side events"),
		Description(@"The name of the Javascript function that will be called when the user changes the logical state of a MenuItem (Select/Unselect)."),
		Bindable(true),
		DefaultValue("")
		]
		public string OnClientItemSelect
		{
			get
			{
				object onClientSelect = this.Properties[@"OnClientItemSelect"];
				if (onClientSelect == null) return string.Empty;
				return (string)onClientSelect;
			}
			set { this.Properties[@"OnClientItemSelect"] = value; }
		}

		#endregion

		#region IClonable Impolementation

		/// <summary>
		/// The IClonable Implementation for MenuItem
		/// </summary>
		/// <returns>MenuItem</returns>
		public object Clone()
		{
			// Cloning is handled by the shared utility. Which members it copies is decided there,
			// not in this class.
			return SymeZa.WebControls.Menu.Common.Utility.CloneObject(this);
		}

		#endregion

		#region IAttributeAccessor Impolementation

		/// <summary>
		/// IAttributeAccessor SetAttribute method implementation
		/// </summary>
		/// <param name="key">The key</param>
		/// <param name="value">The value</param>
		public void SetAttribute(string key, string value)
		{
			string inlineToUpper = string.Empty;
			// A key of "style" or "Style" is parsed into the inline style collection instead of
			// being stored as a custom attribute. An empty style value falls through and is stored
			// as a custom attribute.
			if (key == "Style".ToLower())
				inlineToUpper = value;
			else if (key == "Style")
				inlineToUpper = value;
			if (inlineToUpper != string.Empty)
			{
				GetStyleCollection(inlineToUpper);
				return;
			}
			// Add appends, so setting the same key twice keeps both values.
			_customAttributes.Add(key, value);
		}

		/// <summary>
		/// IAttributeAccessor GetAttribute method implementation
		/// </summary>
		/// <param name="key">The key</param>
		/// <returns>The Atribute Value</returns>
		public string GetAttribute(string key)
		{
			bool doStyle = false;
			// "style" and "Style" return the built inline style string. Any other key reads the
			// custom attributes, which give null for an unknown key and the comma-joined values
			// for a key that was added more than once.
			if (key == "Style".ToLower())
				doStyle = true;
			else if (key == "Style")
				doStyle = true;
			if (doStyle)
			{
				return GetInlineStyle();
			}
			return _customAttributes[key];
		}
		#endregion

	}

}
