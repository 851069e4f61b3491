using System;
using System.IO;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Permissions;
using SymeZa.WebControls.Menu.Common;
using System.Collections.Specialized;

using SymeZa.NormeLorUtils;

using SymeZa.WebControls.Menu.BaseClasses;

using SymeZa.WebControls.Ide.Common.NormeLor;

namespace SymeZa.WebControls
{
	/// <summary>
	/// A user-friendly, fullly featured ASP.NET menu control, capable of working in PostBack or in Client-Only modes, supporting most Internet Client devices.
	/// </summary>
	[
	ToolboxData("<{0}:NormeLor runat=\"server\"></{0}:NormeLor>"),
	DefaultEvent("ItemClicked"),
	ParseChildren(true),
	PersistChildren(false),
	ToolboxBitmap(typeof(NormeLor), "MenuResources.NormeLor.bmp"),
	Designer("SymeZa.WebControls.Design.NormeLor.NormeLorDesigner, NormeLor.Net2")
	]
	
	public class NormeLor: SymeZaControl, IPostBackEventHandler, INamingContainer, IWebPart
	{
        #region delegates_and_events
        #region ITemplate_related

        /// <summary>
        /// Static key objects for the inherited Events list. Each event's add and remove accessors
        /// combine or detach delegates under its own key, and the matching On method reads the
        /// combined delegate back by that same key. Keys are compared by reference, so each must
        /// stay a distinct instance shared by all controls of this type.
        /// </summary>
        private static readonly object EventItemCreated	 = new object();
		private static readonly object EventItemDataBound  = new object();

        #endregion

        #region postback_related
        /// <summary>
        /// ItemClicked gets its own key, so postback handlers are kept apart from the ItemCreated
        /// and ItemDataBound handlers, and each On method only ever invokes the delegates of its
        /// own event.
        /// </summary>
        private static readonly object EventItemClicked = new object();

        /// <summary>
        /// Event Handler delegate for delarations of ItemClicked event handling functions.
        /// </summary>
        public delegate void NormeLorItemEventHandler(object sender, ItemEventArgs e);

        /// <summary>
        /// Event handling delegate for delarations of ItemCreated and ItemDataBound event handling functions.
        /// </summary>
        public delegate void NormeLorItemInstantiatedEventHandler(object sender, MenuEntityInstantiatedEventArgs e);

        /// <summary>
        /// A Server Side event raised on every PostBack, caused by item-level controls.
        /// </summary>
        [
        Category("Behavior"),
        Description("NormeLor_OnItemClicked")
        ]
        public event NormeLorItemEventHandler ItemClicked
        {
            // Handlers go into the Events list rather than a delegate field, so a control with no
            // subscribers stores nothing for this event, and adding the same handler twice makes
            // it run twice.
            add
            {
                Events.AddHandler(EventItemClicked, value);
            }
            remove
            {
                Events.RemoveHandler(EventItemClicked, value);
            }
        }

        /// <summary>
        /// A Server Side event raised after the data has been bound to a item. This event allows users to add customized logic right before rendering on the fly depending on the data being bound.
        /// </summary>
        [
        Category("Behavior"),
        Description("NormeLor_OnItemDataBound")
        ]
        public event NormeLorItemInstantiatedEventHandler ItemDataBound
        {
            add
            {
                Events.AddHandler(EventItemDataBound, value);
            }
            remove
            {
                Events.RemoveHandler(EventItemDataBound, value);
            }
        }

        /// <summary>
        /// A Server Side event raised as MenuItem or MenuGroup instance is being created. This event allows users to add customized logic right before rendering on the fly.
        /// </summary>
        [
        Category("Behavior"),
        Description("NormeLor_OnItemCreated")
        ]
        public event NormeLorItemInstantiatedEventHandler ItemCreated
        {
            add
            {
                Events.AddHandler(EventItemCreated, value);
            }
            remove
            {
                Events.RemoveHandler(EventItemCreated, value);
            }
        }

        /// <summary>
        /// A Server Side event raised privately for inheritors, to support event bubling.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemClicked(ItemEventArgs e)
        {
            // The combined delegate is read back by key. When nobody subscribed, the method
            // returns at once, so page validation only happens when there is a handler to see its
            // result.
            NormeLorItemEventHandler i = (NormeLorItemEventHandler) Events[EventItemClicked];
            if (i != null)
            {
                // Page.Validate runs before the handlers, so they can test Page.IsValid. When
                // CausesValidation is false or the control is not on a page, the handlers run
                // without validation.
                if (this.CausesValidation && this.Page != null)
                    Page.Validate();
                i(this, e);
            }
        }

        /// <summary>
        /// A Server Side event raised privately for inheritors, to support event bubling.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemCreated(MenuEntityInstantiatedEventArgs e)
        {
            // ItemCreated handlers receive the group or item wrapped in
            // MenuEntityInstantiatedEventArgs. ProcessXML raises this for each new root group it
            // creates, and the internal Rise methods raise it for entities created elsewhere in
            // the assembly.
            NormeLorItemInstantiatedEventHandler handler = (NormeLorItemInstantiatedEventHandler) Events[EventItemCreated];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// A Server Side event raised privately for inheritors, to support event bubling.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemDataBound(MenuEntityInstantiatedEventArgs e)
        {
            // ItemDataBound is raised by the data loaders for root groups, child groups and items.
            // For items it comes once their text or column values are filled, so handlers can
            // adjust the item before rendering.
            NormeLorItemInstantiatedEventHandler handler = (NormeLorItemInstantiatedEventHandler)Events[EventItemDataBound];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// A Server Side event raised privately for inheritors, to support event bubling.
        /// </summary>
        /// <param name="inputItem"></param>
        internal virtual void RiseMenuEntityCreated(MenuItem inputItem)
        {
            // Wraps the item and raises ItemCreated through the virtual OnItemCreated, so a
            // subclass override sees items created by other classes of the assembly as well.
            OnItemCreated(new MenuEntityInstantiatedEventArgs(inputItem));
        }

        /// <summary>
        /// A Server Side event raised privately for inheritors, to support event bubling.
        /// </summary>
        /// <param name="inputGroup"></param>
        internal virtual void RiseMenuEnttityCreated(MenuGroup inputGroup)
        {
            // Group counterpart of the item method above. It is reached under its own method name,
            // not as an overload of the item method, so callers must use this name to pass a
            // group.
            OnItemCreated(new MenuEntityInstantiatedEventArgs(inputGroup));
        }
        #endregion
        #endregion
        #region fields
        string licenseMessage = String.Empty;

        /// <summary>
        /// Template collection created with the control; the constructor hands it a back-reference
        /// to this menu before any template is added.
        /// </summary>
        MenuItemTemplates _MenuItemTemplates = new MenuItemTemplates();

        /// <summary>
        /// Flat table of items keyed by InternalID, filled by InitLinearCollections and emptied by
        /// SetupContent(true) and the DataSet, DataTable and DataView binding paths. FindItemById
        /// checks it before walking the tree, and InstantiateItemsTemplates and GetSelectedPathItem
        /// enumerate it. Hashtable enumeration order is unspecified, so no code may rely on item
        /// order here.
        /// </summary>
        internal Hashtable _MenuItems = new Hashtable();
        /// <summary>
        /// Groups keyed by InternalID. A group is added only as the parent group of some item, so a
        /// group without items never appears here, and GetMenuInternalHtmlContent, which renders
        /// from this table, never writes it.
        /// </summary>
        internal Hashtable _MenuGroups = new Hashtable();

        string _applicationPath = string.Empty;
        string output = string.Empty;

        /// <summary>
        /// Cached once found. GetSelectedPathItem returns at once while this is set, so the URL
        /// match is made at most once per control instance.
        /// </summary>
        private MenuItem SelectedPathItem;
        /// <summary>
        /// One document shared by the XML loaders and both GetMenuDataAsXML methods. Each Load or
        /// LoadXml replaces its content, while the XML getters use it only to create new elements.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// Held only in a field, not in ViewState, so the data source is gone on the next request
        /// and must be assigned again before each binding.
        /// </summary>
        private object _DataSource;
        /// <summary>
        /// Typed as object and cast to DownLevelBrowserHtmlRenderer at every use. It is created in
        /// OnInit or by SetupRenderer, so anything that touches it, such as AddImageToCache, has no
        /// effect before either has run.
        /// </summary>
        private object _DefaultRenderer;
        /// <summary>
        /// Set by CanUseContentContainer when the ContentContainerID control is found. Render reads
        /// it to write only the root group inline, the other groups having been placed in that
        /// container during PreRender.
        /// </summary>
        private bool MayUseContentContainer;
        /// <summary>
        /// Supplies the table of upper-case key names that GetClientMenuAttributes consults for
        /// ActivationKey.
        /// </summary>
        internal KeyboardSupport KeyTranslator;
        /// <summary>
        /// Replaced with a new builder on each GetMenuJsPrerequisiteRuntime call and filled through
        /// a writer created over it, so only the latest script content is held.
        /// </summary>
        internal StringBuilder JsContent;
        /// <summary>
        /// Set in OnPreRender after the CSS link and script content were appended to the head
        /// container, so Render does not write the same scripts a second time.
        /// </summary>
        private bool MayUseRegContainer;
        /// <summary>
        /// Incremented by the group overload of SetID each time it assigns an ID.
        /// </summary>
        private int GroupCount;
        /// <summary>
        /// Incremented by the item overload of SetID each time it assigns an ID.
        /// </summary>
        private int ItemCount;
        /// <summary>
        /// Root of the menu tree. Loaders, LoadViewState and data binding replace it with a new
        /// group rather than clearing the old one.
        /// </summary>
        internal MenuGroup _RootGroup;
        private bool _IsDesignMode;
        #endregion

        #region constructors
        /// <summary>
        /// Gives the templates their back-reference and creates an empty root bound to this
        /// control, so RootGroup is non-null until a setter or a loader replaces it.
        /// arrSetProperties and KeyTranslator are ready before any property is read.
        /// </summary>
        public NormeLor()
        {
            _MenuItemTemplates.ParentMenu = this;
            arrSetProperties = new ListDictionary();
            KeyTranslator = new KeyboardSupport();
            _RootGroup = new MenuGroup(this);
        }
        #endregion

        #region public_properties
        #region root_group
        #region hidden
        /// <summary>
        /// The first MenuGroup...Default directly (can be used to populate the menu programmatically). 
        /// </summary>
        [
        Category("Structure"),
        Description("The first (root) MenuGroup. Can be used to create a new menu from scratch or iterate through all groups/items."),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)
        ]
		public MenuGroup RootGroup
		{
			get
			{
				return _RootGroup;
			}
			set
            {
                // A value whose runtime type is a subclass of MenuGroup is not stored; the root
                // becomes null instead. Only a plain MenuGroup or null is kept as given.
                if (value != null && value.GetType() != typeof(MenuGroup))
                {
                    _RootGroup = null;
                    return;
                }
                _RootGroup = value;
            }
		}
        #endregion

        #region visible
        /// <summary>
        /// This property is used only at design-time, to generate full control content, WYSIWYG
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public MenuGroup RootGroupPersistable
        {
            // Exposes the same object as RootGroup with inner-property persistence, so markup
            // content fills the existing root group instead of replacing it.
            get
            {
                return _RootGroup;
            }
        }
        #endregion
        #endregion

        #region default_visual_settings
        /// <summary>
        /// The default CSS class applied to all Items. Default value is 'MenuItem'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItem'. 
        /// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue("MenuItem"),
		Description("The default CSS class applied to all Items. Default value is 'MenuItem'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItem'.")
		]
		public string DefaultItemCss
		{
			get
			{
				// Only a missing entry falls back to "MenuItem"; an empty string assigned by the
				// caller is stored and returned as empty. The same rule holds for every string
				// property below that tests for null.
				string css = (string) ViewState["DefaultItemCss"];
				if (css == null)
				{
					return "MenuItem";
				}
				return css;
			}
			set
			{
				// ViewState entries written after tracking starts travel with the page to the next
				// request; values from markup are set before tracking and are reapplied by the
				// parser on every request instead.
				ViewState["DefaultItemCss"] = value;
                SetModified("DefaultItemCss");
			}
		}

        /// <summary>
        /// The default CSS class applied to all items on mouseover. Default value is 'MenuItemOver'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemOver'. 
        /// </summary>
        [
		Bindable(true),
        Category("Appearance"),
        DefaultValue("MenuItemOver"),
		Description("The default CSS class applied to all items on mouseover. Default value is 'MenuItemOver'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemOver'.")
        ]
        public string DefaultItemOverCss
		{
			get
			{
				string css = (string) ViewState["DefaultItemOverCss"];
				if (css == null)
				{
					return "MenuItemOver";
				}
				return css;
			}
			set
			{
				ViewState["DefaultItemOverCss"] = value;
                SetModified("DefaultItemOverCss");
			}
		}

        /// <summary>
        /// The default CSS class applied to all items upon mouse-click. Default value is 'MenuItemClicked'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemClicked'. 
        /// </summary>
        [
		Bindable(true),
        Category("Appearance"),
        DefaultValue("MenuItemClicked"),
		Description("The default CSS class applied to all items upon mouse-click. Default value is 'MenuItemClicked'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemClicked'.")
        ]
        public string DefaultItemClickedCss
		{
			get
			{
				string css = (string) ViewState["DefaultItemClickedCss"];
				if (css == null)
				{
					return "MenuItemClicked";
				}
				return css;
			}
			set
			{
				ViewState["DefaultItemClickedCss"] = value;
                SetModified("DefaultItemClickedCss");
			}
		}

        /// <summary>
        /// The default CSS class applied to disabled items. Default value is 'MenuItemDisabled'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemDisabled'. 
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue("MenuItemDisabled"),
		Description("The default CSS class applied to disabled items. Default value is 'MenuItemDisabled'. Even if you leave this property empty, you still need to define a CSS class named 'MenuItemDisabled'.")
        ]
        public string DefaultItemDisabledCss
		{
			get
			{
				string css = (string) ViewState["DefaultItemDisabledCss"];
				if (css == null)
				{
					return "MenuItemDisabled";
				}
				return css;
			}
			set
			{
				ViewState["DefaultItemDisabledCss"] = value;
                SetModified("DefaultItemDisabledCss");
			}
		}

        /// <summary>
        /// Predefines the height (in pixels) of all menu items. Default value is 5.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
		DefaultValue(0),
		Description("Predefines the height (in pixels) of all menu items. Default value is 5.")
        ]
        public int DefaultItemHeight
		{
			get
			{
                // The stored entry is unboxed with an int cast, so only an int may be put under
                // this key; unset reads as 0.
                object height = ViewState["DefaultItemHeight"];
				if (height == null)
				{
					return 0;
				}
				return (int) height;
			}
			set
			{
				ViewState["DefaultItemHeight"] = value;
                SetModified("DefaultItemHeight");
			}
		}

        /// <summary>
        /// Predefines the width (in pixels) of all menu items. Default value is 5.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(5),
		Description("Predefines the width (in pixels) of all menu items. Default value is 5.")
        ]
        public int DefaultItemWidth
		{
			get
			{
				// Unset reads as 5. Like the height, the value is sent to the client as a plain
				// number in the attribute list.
				object width = ViewState["DefaultItemWidth"];
				if (width == null)
				{
					return 5;
				}
				return (int) width;
			}
			set
			{
				ViewState["DefaultItemWidth"] = value;
                SetModified("DefaultItemWidth");
			}
		}
		#endregion

		#region scrolling
        /// <summary>
        /// By default this property is set automatically when setting MenuGroup's properties ScrollHeight or ScrollWidth. However to do so the group must be in menu structure, which might not be possible in a data binding scenario. If this is the case, and some of the groups are scrollable, the property must be set to true, so that scrolling scripts are emitted to the client.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(false),
		Description("By default this property is set automatically when setting MenuGroup's properties ScrollHeight or ScrollWidth. However to do so the group must be in menu structure, which might not be possible in a data binding scenario. If this is the case, and some of the groups are scrollable, the property must be set to true, so that scrolling scripts are emitted to the client.")
        ]
        public bool Scrollable
		{
			get
			{
				// When true, both script methods add the scroll script, and the client attribute
				// list carries 1 instead of 0.
				object scrolling = ViewState["Scrollable"];
				if (scrolling == null)
				{
					return false;
				}
				return (bool) scrolling;
			}
			set
			{
				ViewState["Scrollable"] = value;
                SetModified("Scrollable");
			}
		}

        /// <summary>
        /// Filename of the image used for scroll up arrow. 
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("topscroll.gif"),
		Description("Filename of the image used for scroll up arrow.")
        ]
        public string ScrollUpImage
		{
			get
			{
				// Image settings are bare file names, not paths. GetClientImages lists them for
				// caching, and GetClientMenuAttributes sends them together with the images folder
				// built from SymeZaControlsDir.
				string scrollupimage = (string) ViewState["ScrollUpImage"];
				if (scrollupimage == null)
				{
					return "topscroll.gif";
				}
				return scrollupimage;
			}
			set
			{
				ViewState["ScrollUpImage"] = value;
                SetModified("ScrollUpImage");
			}
		}

        /// <summary>
        /// Filename of the image used for up scroll up disabled arrow.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("topscrolld.gif"),
		Description("Filename of the image used for up scroll up disabled arrow.")
        ]
        public string ScrollUpDisabledImage
		{
			get
			{
				string scrollupdisabledimage = (string) ViewState["ScrollUpDisabledImage"];
				if (scrollupdisabledimage == null)
				{
					return "topscrolld.gif";
				}
				return scrollupdisabledimage;
			}
			set
			{
				ViewState["ScrollUpDisabledImage"] = value;
                SetModified("ScrollUpDisabledImage");
			}
		}

        /// <summary>
        /// Filename of the image used for scroll down arrow. 
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("bottomscroll.gif"),
		Description("Filename of the image used for scroll down arrow.")
        ]
        public string ScrollDownImage
		{
			get
			{
				string scrolldownimage = (string) ViewState["ScrollDownImage"];
				if (scrolldownimage == null)
				{
					return "bottomscroll.gif";
				}
				return scrolldownimage;
			}
			set
			{
				ViewState["ScrollDownImage"] = value;
                SetModified("ScrollDownImage");
			}
		}

        /// <summary>
        /// Filename of the image used for down scroll disabled arrow.
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("bottomscrolld.gif"),
		Description("Filename of the image used for down scroll disabled arrow.")
        ]
        public string ScrollDownDisabledImage
		{
			get
			{
				string scrolldowndisabledimage = (string) ViewState["ScrollDownDisabledImage"];
				if (scrolldowndisabledimage == null)
				{
					return "bottomscrolld.gif";
				}
				return scrolldowndisabledimage;
			}
			set
			{
				ViewState["ScrollDownDisabledImage"] = value;
                SetModified("ScrollDownDisabledImage");
			}
		}

        /// <summary>
        /// Enables the automatic rendering of right-oriented arrow, for items that have child groups. Images from the default SymeZaControls/Menu/Images directory will be used.
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(false),
		Description("Enables the automatic rendering of right-oriented arrow, for items that have child groups. Images from the default SymeZaControls/Menu/Images directory will be used. Default value is false.")
        ]
        public bool EnableGroupChildrenImage
		{
			get
			{
				object enablechildrenimage = ViewState["EnableGroupChildrenImage"];
				if (enablechildrenimage == null)
				{
					return false;
				}
				return (bool) enablechildrenimage;
			}
			set
			{
				ViewState["EnableGroupChildrenImage"] = value;
                SetModified("EnableGroupChildrenImage");
			}
		}

        /// <summary>
        /// Filename of the image used for showing that a child group is available.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("arrow.gif"),
		Description("Filename of the image used for showing that a child group is available.")
        ]
        public string GroupChildrenImage
		{
			get
			{
				string groupchildrenimage = (string) ViewState["GroupChildrenImage"];
				if (groupchildrenimage == null)
				{
					return "arrow.gif";
				}
				return groupchildrenimage;
			}
			set
			{
				ViewState["GroupChildrenImage"] = value;
                SetModified("GroupChildrenImage");
			}
		}

        /// <summary>
        /// Filename of the image used for left scroll arrow.
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("leftscroll.gif"),
		Description("Filename of the image used for left scroll arrow.")
        ]
        public string ScrollLeftImage
		{
			get
			{
				string scrollleftimage = (string) ViewState["ScrollLeftImage"];
				if (scrollleftimage == null)
				{
					return "leftscroll.gif";
				}
				return scrollleftimage;
			}
			set
			{
				ViewState["ScrollLeftImage"] = value;
                SetModified("ScrollLeftImage");
			}
		}

        /// <summary>
        /// Filename of the image used for left scroll disabled arrow.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("leftscrolld.gif"),
		Description("Filename of the image used for left scroll disabled arrow.")
        ]
        public string ScrollLeftImageDisabled
		{
			get
			{
				string scrollleftimagedisabled = (string)ViewState["ScrollLeftImageDisabled"];
				if (scrollleftimagedisabled == null)
				{
					return "leftscrolld.gif";
				}
				return scrollleftimagedisabled;
			}
			set
			{
				ViewState["ScrollLeftImageDisabled"] = value;
                SetModified("ScrollLeftImageDisabled");
			}
		}

        /// <summary>
        /// Filename of the image used for right scroll arrow.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("rightscroll.gif"),
		Description("Filename of the image used for right scroll arrow.")
        ]
        public string ScrollRightImage
		{
			get
			{
				string scrollrightimage = (string) ViewState["ScrollRightImage"];
				if (scrollrightimage == null)
				{
					return "rightscroll.gif";
				}
				return scrollrightimage;
			}
			set
			{
				ViewState["ScrollRightImage"] = value;
                SetModified("ScrollRightImage");
			}
		}

        /// <summary>
        /// Filename of the image used for right scroll disabled arrow.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("rightscrolld.gif"),
		Description("Filename of the image used for right scroll disabled arrow.")
        ]
        public string ScrollRightImageDisabled
		{
			get
			{
				string scrollrightimagedisabled = (string) ViewState["ScrollRightImageDisabled"];
				if (scrollrightimagedisabled == null)
				{
					return "rightscrolld.gif";
				}
				return scrollrightimagedisabled;
			}
			set
			{
				ViewState["ScrollRightImageDisabled"] = value;
                SetModified("ScrollRightImageDisabled");
			}
		}

        /// <summary>
        /// Css class used to format the scroll arrows.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("MenuScroll"),
		Description("Css class used to format the scroll arrows.")
        ]
        public string ScrollCssClass
		{
			get
			{
				string scrollcssclass = (string) ViewState["ScrollCssClass"];
				if (scrollcssclass == null)
				{
					return "MenuScroll";
				}
				return scrollcssclass;
			}
			set
			{
				ViewState["ScrollCssClass"] = value;
                SetModified("ScrollCssClass");
			}
		}

        /// <summary>
        /// Css class used to format the scroll arrows on mouseover.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("MenuScrollOver"),
		Description("Css class used to format the scroll arrows on mouseover.")
        ]
        public string ScrollOverCssClass
		{
			get
			{
				string scrolloverclass = (string) ViewState["ScrollOverCssClass"];
				if (scrolloverclass == null)
				{
					return "MenuScrollOver";
				}
				return scrolloverclass;
			}
			set
			{
				ViewState["ScrollOverCssClass"] = value;
                SetModified("ScrollOverCssClass");
			}
		}

        /// <summary>
        /// Css class used to format the scroll arrows on mouse click.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("MenuScrollClicked"),
		Description("Css class used to format the scroll arrows on mouse click.")
        ]
        public string ScrollClickedCssClass
		{
			get
			{
				string scrollclickedclass = (string)ViewState["ScrollClickedCssClass"];
				if (scrollclickedclass == null)
				{
					return "MenuScrollClicked";
				}
				return scrollclickedclass;
			}
			set
			{
				ViewState["ScrollClickedCssClass"] = value;
                SetModified("ScrollClickedCssClass");
			}
		}

        /// <summary>
        /// Css class used to format the disabled scroll arrows.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("MenuScrollDisabled"),
		Description("Css class used to format the disabled scroll arrows.")
        ]
        public string ScrollDisabledCssClass
		{
			get
			{
				string scrolldisabledclass = (string) ViewState["ScrollDisabledCssClass"];
				if (scrolldisabledclass == null)
				{
					return "MenuScrollDisabled";
				}
				return scrolldisabledclass;
			}
			set
			{
				ViewState["ScrollDisabledCssClass"] = value;
                SetModified("ScrollDisabledCssClass");
			}
		}

        /// <summary>
        /// Controls the scrolling speed here.
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(6),
		Description("Controls the scrolling speed here.")
        ]
        public int ScrollSpeed
		{
			get
			{
				object scrollspeed = ViewState["ScrollSpeed"];
				if (scrollspeed == null)
				{
					return 6;
				}
				return (int) scrollspeed;
			}
			set
			{
				ViewState["ScrollSpeed"] = value;
                SetModified("ScrollSpeed");
			}
		}

        /// <summary>
        /// Controls the scrolling step here.By default its set to 1 which gives smooth slide at the client, though some times slow due to effects or number of items. Incrementing this property gives faster scrolling.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(1),
		Description("Controls the scrolling step here.By default its set to 1 which gives smooth slide at the client, though some times slow due to effects or number of items. Incrementing this property gives faster scrolling.")
        ]
        public int ScrollStep
		{
			get
			{
				object scrollstep = ViewState["ScrollStep"];
				if (scrollstep == null)
				{
					return 1;
				}
				return (int) scrollstep;
			}
			set
			{
				ViewState["ScrollStep"] = value;
                SetModified("ScrollStep");
			}
		}

        /// <summary>
        /// The time in milliseconds to close the groups after the mouse leaves the particular group.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(500),
		Description("The time in milliseconds to close the groups after the mouse leaves the particular group.")
        ]
        public int GroupHideDelay
		{
			get
			{
				// Milliseconds, stored and sent as given with no range check; unset reads as 500.
				object grphidedelay = ViewState["GroupHideDelay"];
				if (grphidedelay == null)
				{
					return 500;
				}
				return (int) grphidedelay;
			}
			set
			{
				ViewState["GroupHideDelay"] = value;
                SetModified("GroupHideDelay");
			}
		}
		#endregion
		
		#region transparency_and_shadows
        /// <summary>
        /// Set the transparency % of all MenuGroups. 0 is no transparency, 100 is max transparency. IE 5.5+ only.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(100),
		Description("Set the transparency % of all MenuGroups. 0 is no transparency, 100 is max transparency. IE 5.5+ only.")
        ]
        public int Opacity
		{
			get
			{
				// Stored with no range check, so values outside 0 to 100 reach the client
				// unchanged; unset reads as 100.
				object opacity = ViewState["Opacity"];
				if (opacity == null)
				{
					return 100;
				}
				return (int) opacity;
			}
			set
			{
				ViewState["Opacity"] = value;
                SetModified("Opacity");
			}
		}

        /// <summary>
        /// Sets the width of the shadow displayed for each MenuGroup. IE 5.5+ only.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(0),
		Description("Sets the width of the shadow displayed for each MenuGroup. IE 5.5+ only.")
        ]
        public int ShadowWidth
		{
			get
			{
				object shadowwidth = ViewState["ShadowWidth"];
				if (shadowwidth == null)
				{
					return 0;
				}
				return (int) shadowwidth;
			}
			set
			{
				ViewState["ShadowWidth"] = value;
                SetModified("ShadowWidth");
			}
		}

        /// <summary>
        /// Sets the color of the shadow displayed for each MenuGroup. IE 5.5+ only.
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("Black"),
		Description("Sets the color of the shadow displayed for each MenuGroup. IE 5.5+ only.")
        ]
        public string ShadowColor
		{
			get
			{
				string shadowcolor = (string) ViewState["ShadowColor"];
				if (shadowcolor == null)
				{
					return "Black";
				}
				return shadowcolor;
			}
			set
			{
				ViewState["ShadowColor"] = value;
                SetModified("ShadowColor");
			}
		}
		#endregion

		#region groups_common
        /// <summary>
        /// The duration of all ExpandEffects (in ms).
        /// </summary>
        [
        Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue(500),
		Description("The duration of all ExpandEffects (in ms).")
        ]
        public int DefaultExpandEffectDuration
		{
			get
			{
				object effectduration = ViewState["DefaultExpandEffectDuration"];
				if (effectduration == null)
				{
					return 500;
				}
				return (int) effectduration;
			}
			set
			{
				ViewState["DefaultExpandEffectDuration"] = value;
                SetModified("DefaultExpandEffectDuration");
			}
		}

        /// <summary>
        /// The default CSS class applied to MenuGroups (typically used for border settings). Default value is 'MenuGroup'.
        /// </summary>
        [
		Bindable(true),
        Category("Scrolling and child groups"),
        DefaultValue("MenuGroup"),
		Description("The default CSS class applied to MenuGroups (typically used for border settings). Default value is 'MenuGroup'.")
        ]
        public string DefaultGroupCss
		{
			get
			{
				string groupstyle = (string) ViewState["DefaultGroupCss"];
				if (groupstyle == null)
				{
					return "MenuGroup";
				}
				return groupstyle;
			}
			set
			{
				ViewState["DefaultGroupCss"] = value;
                SetModified("DefaultGroupCss");
			}
		}
		
		#endregion
        #region settings
        internal ContainerTag RenderContainerTag
        {
            get
            {
                // Internal setting without a SetModified call. Unset reads as ContainerTag.Table,
                // the same tag OnInit and SetupRenderer pass when creating the renderer.
                object containerTag = ViewState["RenderContainerTag"];
                if (containerTag == null)
                {
                    return ContainerTag.Table;
                }
                return (ContainerTag)containerTag;
            }
            set
            {
                ViewState["RenderContainerTag"] = value;
            }
		}
        #endregion

        /// <summary>
        /// This property provides the Application Path data. Could be used in user scenarios requiring such type of data, like URI building or resources (navigation links and images).
        /// Appends the "/" character at the end of the path automatically.
        /// </summary>
        [
        Description("This property provides the Application Path data. Could be used in user scenarios requiring  such type of data, like URI building or resources (navigation links and images). Appends the \"/\" character at the end of the path automatically."),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(""),
        Category("Behavior"),
        Browsable(false)
        ]
        public string ApplicationPath
        {
            get
            {
                // Computed on first read and kept in the field. The empty test means a helper
                // result of an empty string is computed again on every read.
                if (_applicationPath == null || _applicationPath == String.Empty)
                {
                    _applicationPath = Utility.GetEnhancedApplicationPath();
                }
                return _applicationPath;
            }
        }

        internal Browser CurrentBrowser
        {
            get
            {
                // Internal and kept in ViewState; unset reads as Browser.Ie6.
                object browser = ViewState["CurrentBrowser"];
                if (browser == null)
                {
                    return Browser.Ie6;
                }
                return (Browser)browser;
            }
            set
            {
                ViewState["CurrentBrowser"] = value;
            }
        }

        internal TagVersion CodeGen
		{
			get
			{
				// Internal tag version passed to GetElementXml when the tree is serialized; unset
				// reads as TagVersion.Compat.
				object codegen = ViewState["CodeGen"];
				if (codegen == null)
				{
					return TagVersion.Compat;
				}
				return (TagVersion)codegen;
			}
			set
			{
				ViewState["CodeGen"] = value;
			}
		}

		internal bool RequiresImageCaching
		{
			get
			{
				// Kept under the key "RequiresCaching", separate from EnableImageCaching's
				// "ImageCaching" entry, so the two flags are independent of each other.
				object requiresImageCaching = ViewState["RequiresCaching"];
				if (requiresImageCaching == null)
					return false;

				return (bool)requiresImageCaching;
			}
			set
			{
				ViewState["RequiresCaching"] = value;
			}
		}

		internal bool RequiresKeyboardControl
		{
			get
			{
				// Kept under "RequiresKeyboard", separate from EnableKeyboardControl's
				// "KeyboardControl" entry, so the two flags do not affect each other.
				object requiresKeyboardControl = ViewState["RequiresKeyboard"];
				if (requiresKeyboardControl == null)
					return false;

				return (bool) requiresKeyboardControl;
			}
			set
			{
				ViewState["RequiresKeyboard"] = value;
			}
		}

        /// <summary>
        /// The overridden property of WebControl. Throws exception if null value or empty string are assigned.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Always),
        Browsable(true),
        Description("The overridden property of WebControl. Throws exception if null value or empty string are assigned.")
        ]
        public override string ID
        {
            get
            {
                // When no ID is set, the first read makes one up as "DynamicNormeLor" followed by
                // a random non-negative int, for example "DynamicNormeLor12345", and stores it
                // through base.ID, so later reads return the same value. This getter therefore
                // never returns null or empty.
                object NormeLorID = base.ID;
                if (NormeLorID != null && (String)NormeLorID != String.Empty)
                {
                    return (String)NormeLorID;
                }
                else
                {
                    string normelorIDstr = "DynamicNormeLor";
                    Random rnd = new Random();
                    normelorIDstr += rnd.Next();
                    base.ID = normelorIDstr;
                    return normelorIDstr;
                }
            }
            set
            {
                // The check runs before base.ID is touched, so a rejected assignment leaves the
                // previous ID in place. The message names the runtime type, so a subclass reports
                // its own name.
                if (value == null || value == String.Empty)
                {
                    string msg = "The instance of the @0 class is not allowed to have null value or empty string as an ID.";
                    msg = msg.Replace("@0", this.GetType().Name);
                    throw new Exception(msg);
                }
                base.ID = value;
            }
        }

        /// <summary>
        /// Allows control over the image caching features. One could explicitly disable caching support, despite of the configuration, which minimizes the exported JavaScript also.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("Allows control over the image caching features. One could explicitly disable caching support, despite of the configuration, which minimizes the exported JavaScript also.")
        ]
        public bool EnableImageCaching
        {
            get
            {
                // Defaults to true. When true, both GetMenuJsPrerequisite and
                // GetMenuJsPrerequisiteRuntime add the image cache script.
                object cachee = ViewState["ImageCaching"];
                if (cachee == null)
                {
                    return true;
                }
                return (bool)cachee;
            }
            set
            {
                ViewState["ImageCaching"] = value;
            }
        }

        /// <summary>
        /// Allows control over the keyboard features. One could explicitly disable keyboard support, despite of the configuration, which minimizes the exported JavaScript also.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("Allows control over the keyboard features. One could explicitly disable keyboard support, despite of the configuration, which minimizes the exported JavaScript also.")
        ]
        public bool EnableKeyboardControl
        {
            get
            {
                // Defaults to true. When true, both script methods add the keyboard script.
                object keyboard = ViewState["KeyboardControl"];
                if (keyboard == null)
                {
                    return true;
                }
                return (bool)keyboard;
            }
            set
            {
                ViewState["KeyboardControl"] = value;
            }
        }

        /// <summary>
        /// Enables search support capabilities. Default value is true.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("Enables search support capabilities. Default value is true.")
        ]
        public bool EnableSearchSupport
        {
            get
            {
                object isSearchSupportEnabled = ViewState["SearchSupport"];
                if (isSearchSupportEnabled == null)
                {
                    return true;
                }
                return (bool)isSearchSupportEnabled;
            }
            set
            {
                ViewState["SearchSupport"] = value;
            }
        }

        /// <summary>
        /// Enables explicitly the rendering of IE filters support JavaScript.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("Enables explicitly the rendering of IE filters support JavaScript.")
        ]
        public bool RequiresFilterSupport
        {
            get
            {
                // Unset reads as false. Only GetMenuJsPrerequisiteRuntime consults it; when true,
                // the filters script is written whatever browser made the request.
                object filterSupport = ViewState["FilterSupport"];
                if (filterSupport == null)
                {
                    return false;
                }
                return (bool)filterSupport;
            }
            set
            {
                ViewState["FilterSupport"] = value;
            }
        }

        #region databinding
        #region fields
        /// <summary>
        /// The data source for ASP.NET data binding.
        /// </summary>
        [
        Category("Data"),
        DefaultValue((string)null),
        Description("The data source for ASP.NET data binding.")
        ]
        public object DataSource
        {
            get
            {
                // Read by DataBind, CreateChildControls and CreateControlHierarchy. DataBind
                // returns early while it is null, and CreateControlHierarchy rebuilds the tree
                // only for a DataSet, DataTable, DataView or XmlDocument.
                return _DataSource;
            }
            set
            {
                _DataSource = value;
            }
        }

        /// <summary>
        /// If the assigned DataSource is a DataSet, this property specifies the name of the table from the DataSet.
        /// </summary>
        [
        Category("Data"),
        DefaultValue(""),
        Bindable(true),
        Description("If the assigned DataSource is a DataSet this property specifies the name of table from the DataSet.")
        ]
        public string DataMember
        {
            get
            {
                // Consulted only when the bound DataSet has more than one table; with a single
                // table the first table is used and this name is ignored.
                string dataMember = (string)ViewState["DataMember"];
                if (dataMember != null)
                {
                    return dataMember;
                }
                return string.Empty;
            }
            set
            {
                ViewState["DataMember"] = value;
                SetModified("DataMember");
            }
        }

        /// <summary>
        /// Gets or sets the name of the column that will be used to set the ID property of the MenuItems.
        /// </summary>
        [
        Category("Data"),
        DefaultValue(""),
        Bindable(true),
        Description("Gets or sets the name of the column that will be used to set the ID property of the MenuItems.")
        ]
        public string DataFieldID
        {
            get
            {
                // Must be set and name an existing column before DataSet, DataTable or DataView
                // binding, or CreateControlHierarchy throws. Its values become item IDs, and the
                // column's type decides whether child lookups quote the value or compare it as an
                // integer.
                string dataFieldID = (string)ViewState["DataFieldID"];
                if (dataFieldID != null)
                {
                    return dataFieldID;
                }
                return "";
            }
            set
            {
                ViewState["DataFieldID"] = value;
                SetModified("DataFieldID");
            }
        }

        /// <summary>
        /// Gets or sets the name of the column that will be used to indicate the ID of the parent MenuItem.
        /// </summary>
        [
        Category("Data"),
        DefaultValue(""),
        Bindable(true),
        Description("Gets or sets the name of the column that will be used to indicate the ID of the parent MenuItem.")
        ]
        public string DataFieldParentID
        {
            get
            {
                // Column compared against the parent's ID to find children; it is also the column
                // the root selector filters on.
                string dataFieldParentID = (string)ViewState["DataFieldParentID"];
                if (dataFieldParentID != null)
                {
                    return dataFieldParentID;
                }
                return "";
            }
            set
            {
                ViewState["DataFieldParentID"] = value;
                SetModified("DataFieldParentID");
            }
        }

        /// <summary>
        /// Specifies the value of the ParentID field that will be treated as a "top element/root " value, making the record with this value a root level MenuItem. By default this value is null, which means records with a null value in their ParentID column will be rendered as root level MenuItems.
        /// </summary>
        [
        Category("Data"),
        DefaultValue((string)null),
        Bindable(true),
        Description("Specifies the value of the ParentID field that will be treated as a \"top element/root \" value, making the record with this value a root level MenuItem. By default this value is null, which means records with a null value in their ParentID column will be rendered as root level MenuItems.")
        ]
        public string DataFieldParentRootValue
        {
            get
            {
                // Null selects root rows with "DataFieldParentID IS NULL". Any other value is
                // compared with the parent column: quoted for string, char and Guid columns,
                // parsed as an int otherwise, so "0" on an int column ParentID gives "ParentID =
                // 0".
                object dataFieldParentRootValue = (string)ViewState["DataFieldParentRootValue"];
                if (dataFieldParentRootValue != null)
                {
                    return (string)dataFieldParentRootValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                ViewState["DataFieldParentRootValue"] = value;
                SetModified("DataFieldParentRootValue");
            }
        }
        #endregion

        #region templates
        /// <summary>
        /// Property is used to access the Item Templates collection.
        /// </summary>
        [
        Bindable(false),
        Category("Templates"),
        DefaultValue((string)null),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("Property is used to access the Item Templates collection.")
        ]
        public MenuItemTemplates MenuTemplates
        {
            get
            {
                // The same collection for the life of the control. Templates are matched to items
                // by TemplateID in InstantiateItemsTemplates and CreateTemplatedControls.
                return _MenuItemTemplates;
            }
        }
        #endregion
        #endregion

        #region tags_and_properties
        /// <summary>
        /// Sets the accessibility features of r.a.d.menu. It is required as accessibility generates somewhat HTML and scripting overhead.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("Sets the accessibility features of r.a.d.menu. It is required as accessibility generates somewhat HTML and scripting overhead.")
        ]
		public bool AccessibilityEnabled
		{
			get
			{
				// Sent to the client as 1 or 0 in the attribute list; unset reads as false.
				object accessibility = ViewState["AccessibilityEnabled"];
				if (accessibility == null)
				{
					return false;
				}
				return (bool) accessibility;
			}
			set
			{
				ViewState["AccessibilityEnabled"] = value;
                SetModified("AccessibilityEnabled");
			}
		}

        /// <summary>
        /// Sets the base z-index for the whole menu.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(900),
        Description("Sets the base z-index for the whole menu.")
        ]
		public int BaseZIndex
		{
			get
			{
				// Each rendered group container gets BaseZIndex plus the group's Level, so with
				// 900 a group at level 2 is layered at 902 and deeper groups sit above shallower
				// ones.
				object baseZIndex = ViewState["BaseZIndex"];
				if (baseZIndex == null)
				{
					return 900;
				}
				return (int) baseZIndex;
			}
			set
			{
				ViewState["BaseZIndex"] = value;
                SetModified("BaseZIndex");
			}
		}

		/// <summary>
		/// HrefBaseDir property. Used for pre-pending relatvie path to menu items Href property.
		/// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("Used for pre-pending relative path to menu items Href property.")
        ]
        public string HrefBaseDir
		{
			get
			{
				// The raw value stays in ViewState and is resolved on every read, so the getter
				// returns the resolved path rather than the string that was assigned, and an unset
				// value still goes through the same helpers.
				string hrefdir = (string) ViewState["HrefBaseDir"];
                return Utility.GetEnhancedPath(Utility.ResolveRelativeUrl(hrefdir));
			}
			set
			{
				ViewState["HrefBaseDir"] = value;
                SetModified("HrefBaseDir");
			}
		}

		#region resouces
        /// <summary>
        /// The directory where menu image files used to reside (path relative to application root).
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("The directory where menu image files used to reside (path relative to application root)."),
        Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string ImagesBaseDir
		{
			get
			{
				string imagesdir = (string) ViewState["ImagesBaseDir"];

                // At design time the path is mapped into the project folder on disk: "~/" is
                // replaced with the project folder, the result is turned into a physical path and
                // given a trailing backslash. Unset yields an empty string here.
                if (this.Site != null && this.Site.DesignMode)
                {
                    if (imagesdir != null)
                    {
                        string PhisycalPath = ProjectManagement.GetProjectFolder(this.Site);
                        imagesdir = imagesdir.Replace("~/", PhisycalPath);
                        if (imagesdir != string.Empty && imagesdir.Length > 0)
                        {
                            imagesdir = Utility.ChangeVirtualToPhisycalPath(imagesdir);
                            if (!imagesdir.EndsWith("\\"))
                            {
                                imagesdir += "\\";
                            }
                        }
                    }
                    else
                    {
                        imagesdir = String.Empty;
                    }
                }
                else
                {
                    // At run time the stored value, null included, goes through the same
                    // resolution helpers as HrefBaseDir.
                    imagesdir = Utility.GetEnhancedPath(Utility.ResolveRelativeUrl(imagesdir));
                }
                if (imagesdir != String.Empty)
                    return imagesdir;
                else
                    return "";
			}
			set
			{
				ViewState["ImagesBaseDir"] = value;
                SetModified("ImagesBaseDir");
			}
		}

        /// <summary>
        /// The XML file containing menu data (path relative to application root).
        /// </summary>
        [
        Bindable(true),
        Category("Content Setup"),
        DefaultValue(""),
        Description("The XML file containing menu data (path relative to application root)."),
        Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string ContentFile
		{
			get
			{
				string contentfile = (string) ViewState["ContentFile"];
				// Resolved on each read. OnInit, OnPreRender, LoadViewState and
				// CreateChildControls test the resolved value against null and empty to decide
				// whether the file should be loaded.
				return Utility.ResolveRelativeUrl(contentfile);
			}
			set
			{
                ViewState["ContentFile"] = value;
                SetModified("ContentFile");
			}
		}

        /// <summary>
        /// The CSS file containing css style applied to the menu  (path relative to application root).
        /// </summary>
        [
        Bindable(true),
        Category("Content Setup"),
        DefaultValue(""),
        Description("The CSS file containing css style applied to the menu  (path relative to application root)."),
        Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string CssFile
		{
			get
			{
				string cssfile = (string) ViewState["CssFile"];
				// Resolved on each read. GetMenuCssPrerequisite writes a link only when the
				// resolved value is non-empty.
				return Utility.ResolveRelativeUrl(cssfile);
			}
			set
			{
                ViewState["CssFile"] = value;
                SetModified("CssFile");
			}
		}
		#endregion
		#region behaviour
        #region utility
        /// <summary>
        /// r.a.d.menu can be displayed over IE windowed objects, i.e. HTML select boxes, Flash animations, etc. Set this attribute to True, if you need to display the menu over windowed objects.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("r.a.d.menu can be displayed over IE windowed objects, i.e. HTML select boxes, Flash animations, etc. Set this attribute to True, if you need to display the menu over windowed objects.")
        ]
        public bool Overlay
		{
			get
			{
				object overlay = ViewState["Overlay"];
				if (overlay == null)
				{
					return false;
				}
				return (bool) overlay;
			}
			set
			{
				ViewState["Overlay"] = value;
                SetModified("Overlay");
			}
		}

        /// <summary>
        /// r.a.d.menu can be positioned at an absolute position. Set this boolean property to true if you need absolute positioning.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("r.a.d.menu can be positioned at an absolute position. Set this boolean property to true if you need absolute positioning.")
        ]
        public bool AbsolutePositioning
		{
			get
			{
				object absolutepos = ViewState["AbsolutePositioning"];
				if (absolutepos == null)
				{
					return false;
				}
				return (bool) absolutepos;
			}
			set
			{
				ViewState["AbsolutePositioning"] = value;
                SetModified("AbsolutePositioning");
			}
		}

        /// <summary>
        /// The X coordinate of the menu. Valid only if  AbsolutePositining was enabled.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(0),
        Description("The X coordinate of the menu. Valid only if  AbsolutePositining was enabled.")
        ]
        public int AbsoluteX
		{
			get
			{
				// Sent to the client together with AbsoluteY whatever the AbsolutePositioning flag
				// holds; the flag travels in its own slot as 1 or 0.
				object absolutew = ViewState["AbsoluteX"];
				if (absolutew == null)
				{
					return 0;
				}
				return (int) absolutew;
			}
			set
			{
				ViewState["AbsoluteX"] = value;
                SetModified("AbsoluteX");
			}
		}

        /// <summary>
        /// The Y coordinate of the menu. Valid only if AbsolutePositining was enabled.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(0),
        Description("The Y coordinate of the menu. Valid only if AbsolutePositining was enabled.")
        ]
        public int AbsoluteY
		{
			get
			{
				object absoluteh = ViewState["AbsoluteY"];
				if (absoluteh == null)
				{
					return 0;
				}
				return (int) absoluteh;
			}
			set
			{
				ViewState["AbsoluteY"] = value;
                SetModified("AbsoluteY");
			}
		}

        /// <summary>
        /// A boolean property specifying if the menu is context (menu opens on mouse rightclick).
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("A boolean property specifying if the menu is context (menu opens on mouse rightclick).")
        ]
        public bool IsContext
		{
			get
			{
				object iscontext = ViewState["IsContext"];
				if (iscontext == null)
				{
					return false;
				}
				return (bool) iscontext;
			}
			set
			{
				ViewState["IsContext"] = value;
                SetModified("IsContext");
			}
		}

        /// <summary>
        /// A boolean property specifying if the menu is positioned static at the client.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("A boolean property specifying if the menu is positioned static at the client.")
        ]
        public bool IsStatic
		{
			get
			{
				// Unset reads as false; it is sent to the client as 1 or 0 just before the root
				// group ID.
				object isstatic = ViewState["IsStatic"];
				if (isstatic == null)
				{
					return false;
				}
				return (bool)isstatic;
			}
			set
			{
				ViewState["IsStatic"] = value;
			}
		}

        /// <summary>
        /// If this property is set, the context (right-click) menu will be shown only when the mouse is right-clicked over the Html Element with the specified ID.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("If this property is set, the context (right-click) menu will be shown only when the mouse is right-clicked over the Html Element with the specified ID.")
        ]
        public string ContextHtmlElementID
		{
			get
			{
				string menuID = (string)ViewState["ContextHtmlElementID"];
				if (menuID == null)
				{
					return string.Empty;
				}
				return menuID;
			}
			set
			{
				ViewState["ContextHtmlElementID"] = value;
                SetModified("ContextHtmlElementID");
			}
		}

        /// <summary>
        /// If this property is set, with the ID of an existing item, the menu will find (if possible) the desired item, and automatically open all parent groups and mark properly all parent items on page load. Of course if this option is selected, the ClickToOpen mode will be automatically be set.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("If this property is set, with the ID of an existing item, the menu will find (if possible) the desired item, and automatically open all parent groups and mark properly all parent items on page load. Of course if this option is selected, the ClickToOpen mode will be automatically be set.")
        ]
        public string ExpandToID
		{
			get
			{
				// An empty value is sent to the client as null rather than as an empty string.
				string expandstring = (string)ViewState["ExpandToID"];
				if (expandstring == null)
				{
					return string.Empty;
				}
				return expandstring;
			}
			set
			{
				ViewState["ExpandToID"] = value;
                SetModified("ExpandToID");
			}
		}

        /// <summary>
        /// If set to true, causes all items on the menu to PostBack. However if individual properties are set on a specific MenuItem instance they take precedence.Example: MenuItem.Href, MenuItem.Postback.There is one exclusion to this rule and it is the PostBack=false property on MenuItem level.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("If set to true, causes all items on the menu to PostBack. However if individual properties are set on a specific MenuItem instance they take precedence.Example: MenuItem.Href, MenuItem.Postback.There is one exclusion to this rule and it is the PostBack=false property on MenuItem level.")
        ]
        public bool AutoPostBack
		{
			get
			{
				object postback = ViewState["AutoPostBack"];
				if (postback == null)
				{
					return false;
				}
				return (bool) postback;
			}
			set
			{
				ViewState["AutoPostBack"] = value;
                SetModified("AutoPostBack");
			}
		}

        /// <summary>
        /// Triggers both client and server side validation before posting back and firing user event-handlers
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("Triggers both client and server side validation before posting back and firing user event-handlers")
        ]
        public bool CausesValidation
        {
            get
            {
                // Defaults to true. It gates Page.Validate in OnItemClicked and the client-side
                // validation requested in GetPostBackOptionsClientString.
                object causesval = ViewState["CausesValidation"];
                if (causesval == null)
                {
                    return true;
                }
                return (bool)causesval;
            }
            set
            {
                ViewState["CausesValidation"] = value;
                SetModified("CausesValidation");
            }
        }

        /// <summary>
        /// A boolean property specifying if menu groups should open when the user clicks on their parent Items, rather than just pointing the mouse over them.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("A boolean property specifying if menu groups should open when the user clicks on their parent Items, rather than just pointing the mouse over them.")
        ]
        public bool ClickToOpen
		{
			get
			{
				object clicktoopen = ViewState["ClickToOpen"];
				if (clicktoopen == null)
				{
					return false;
				}
				return (bool) clicktoopen;
			}
			set
			{
				ViewState["ClickToOpen"] = value;
                SetModified("ClickToOpen");
			}
		}

        /// <summary>
        /// A boolean property specifying if the items previously selected (and the path to them) should be displayed in different CSS styles.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("A boolean property specifying if the items previously selected (and the path to them) should be displayed in different CSS styles.")
        ]
        public bool ShowPath
		{
			get
			{
				// When true, ProcessXML and RaisePostBackEvent put the "SelectedPathItemCss" class
				// on the matched item and on every item of its path to the top.
				object clicktoopen = ViewState["ShowPath"];
				if (clicktoopen == null)
				{
					return false;
				}
				return (bool) clicktoopen;
			}
			set
			{
				ViewState["ShowPath"] = value;
                SetModified("ShowPath");
			}
		}

        /// <summary>
        /// Sets the Width of the top/root group of the menu that is default visible.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue("0px"),
        Description("Sets the Width of the top/root group of the menu that is default visible.")
        ]
        public override Unit Width
		{
			get
			{
				// Stored as a bare int and turned back into a Unit by the implicit conversion from
				// int, which always gives pixels; unset reads as 0.
				object width = ViewState["Width"];
				return (width == null) ? 0 : (int) width;
			}
			set
			{
                // Only the number is kept: 50% is stored as 50 and read back as 50px, and 12.7px
                // becomes 12.
                ViewState["Width"] = (int)value.Value;
                SetModified("Width");
			}
		}

        /// <summary>
        /// Sets the Heighth of the top/root group of the menu that is default visible.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue("0px"),
        Description("Sets the Heighth of the top/root group of the menu that is default visible.")
        ]
        public override Unit Height
        {
			get
			{
				// Same int storage as Width, so the unit type of an assigned value is likewise
				// lost.
				object height = ViewState["Height"];
				return (height == null) ? 0 : (int) height;
			}
			set
			{
                ViewState["Height"] = (int)value.Value;
                SetModified("Height");
			}
		}

        /// <summary>
        /// Instructs the menu to override default TD Css definitions.
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("Instructs the menu to override default TD Css definitions.")
        ]
        public bool OverrideDefaultTDCss
		{
			get
			{
				object OverrideDefaultTDCss = ViewState["OverrideDefaultTDCss"];
				if (OverrideDefaultTDCss == null)
				{
					return false;
				}
				return (bool) OverrideDefaultTDCss;
			}
			set
			{
				ViewState["OverrideDefaultTDCss"] = value;
                SetModified("OverrideDefaultTDCss");
			}
		}

        /// <summary>
        /// The name of the Javascript function that will be called upon click on a  MenuItem.
        /// </summary>
        [
        Bindable(true),
        Category("Client-side events"),
        DefaultValue(""),
        Description("The name of the Javascript function that will be called upon click on a  MenuItem.")
        ]
        public string OnClientClick
		{
			get
			{
				// Holds a client function name, not script; it is sent unchanged in the attribute
				// list.
				string OnClientClick = (string) ViewState["OnClientClick"];
				if (OnClientClick == null)
				{
					return string.Empty;
				}
				return OnClientClick;
			}
			set
			{
				ViewState["OnClientClick"] = value;
                SetModified("OnClientClick");
			}
		}

        /// <summary>
        /// The name of the Javascript function that will be called when the user hover a menu items with the mouse.
        /// </summary>
        [
        Bindable(true),
        Category("Client-side events"),
        DefaultValue(""),
        Description("The name of the Javascript function that will be called when the user hover a menu items with the mouse.")
        ]
        public string OnClientItemHighlight
		{
			get
			{
				string onclientitemhighlight = (string) ViewState["OnClientItemHighlight"];
				if (onclientitemhighlight == null)
				{
					return string.Empty;
				}
				return onclientitemhighlight;
			}
			set
			{
				ViewState["OnClientItemHighlight"] = value;
                SetModified("OnClientItemHighlight");
			}
		}

        /// <summary>
        /// Suspends javascript and css output in order to support .NET internal OutputCaching.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(false),
        Description("Suspends javascript and css output in order to support .NET internal OutputCaching.")
        ]
        public bool OutputCacheMode
		{
			get
			{
				// When true, OnPreRender skips the head container and content container work, so
				// Render writes scripts and all groups inline.
				object OutputCacheMode = ViewState["OutputCacheMode"];
				if (OutputCacheMode == null)
				{
					return false;
				}
				return (bool) OutputCacheMode;
			}
			set
            {
                ViewState["OutputCacheMode"] = value;
                SetModified("OutputCacheMode");
            }
        }
		#endregion
        #region relative_paths
        /// <summary>
        /// Specifies the location of the SymeZaControls folder.
        /// </summary>
		[
        Bindable(true),
        Category("Setup"),
        DefaultValue("~/SymeZaControls/"),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("Specifies the location of the SymeZaControls folder.")
		]

		public string SymeZaControlsDir
		{
			get
			{
				string ResoucesLocation = (string) ViewState["SymeZaControlsDir"];
				// An empty value counts as unset, unlike most string properties here. The default
				// "~/SymeZaControls/" is returned unresolved at design time, and also when there
				// is neither a site nor an HTTP context, because resolving needs a request.
				if (ResoucesLocation == null || ResoucesLocation == string.Empty)  
				{
					ResoucesLocation = "~/SymeZaControls/";
                    if (this.Site != null && this.Site.DesignMode)
                    {
                        return ResoucesLocation;
                    }
                    else if (this.Site == null && HttpContext.Current == null)
                    {
                        return ResoucesLocation;
                    }
                    return Utility.GetEnhancedPath(Utility.ResolveRelativeUrl(ResoucesLocation));
				}
                if (this.Site != null && this.Site.DesignMode)
                {
                    return ResoucesLocation;
                }
                return Utility.GetEnhancedPath(Utility.ResolveRelativeUrl(ResoucesLocation));
			}
			set
			{
				ViewState["SymeZaControlsDir"] = value;
                SetModified("SymeZaControlsDir");
			}
		}

        /// <summary>
        /// If the property is set, the menu's javascript and CSS file links are written to the specified container control instead of the default output.
        /// </summary>
		[
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("If the property is set, the rendering engine outputs menu's prerequisites like javascript file links and CSS file links in the specified container element (example: LiteralControl), instead of using Page.RegisterClientScriptBlock Method. A valid server control ID must be provided.")
        ]

        public string HeadContainerID
		{
			get
			{
				// OnPreRender looks this ID up page-wide with FindContainerControl and appends the
				// CSS link and script content to it. The control found must be a Literal, because
				// it is cast to one.
				string containerid = (string) ViewState["HeadContainerID"];
				containerid = (containerid != null) ? containerid : String.Empty;
				return containerid;
			}
			set
			{
				ViewState["HeadContainerID"] = value;
                SetModified("HeadContainerID");
			}
		}

        /// <summary>
        /// If the property is set, the rendering engine outputs menu's HTML content, to a specified container element (example: LiteralControl)instead of using the default provided HtmlWriter. A valid server control ID must be provided.
        /// </summary>
        [
        Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("If the property is set, the rendering engine outputs menu's HTML content, to a specified container element (example: LiteralControl)instead of using the default provided HtmlWriter. A valid server control ID must be provided.")
        ]
        public string ContentContainerID
		{
			get
			{
				// When this control is found in OnPreRender, every group but the root is appended
				// to it as HTML and Render writes only the root group inline. Like the head
				// container, it is cast to Literal.
				string contentContainerId = (string) ViewState["ContentContainerID"];
                return contentContainerId != null ? contentContainerId : String.Empty;
			}
			set
			{
				ViewState["ContentContainerID"] = value;
                SetModified("ContentContainerID");
			}
		}
		#endregion

		#region item_level_oriented
        /// <summary>
        /// The default CSS class applied to Items based on their level . Default value is 'MenuItemLevelCss'. 
        /// </summary>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue("MenuItemLevelCss"),
        Description("The default CSS class applied to Items based on their level . Default value is 'MenuItemLevelCss'.")
        ]
        public string DefaultLevelCss
		{
			get
			{
				string DefaultLevelCss = (string) ViewState["DefaultLevelCss"];
				if (DefaultLevelCss == null)
				{
					return "MenuItemLevelCss";
				}
				return DefaultLevelCss;
			}
			set
			{
				ViewState["DefaultLevelCss"] = value;
                SetModified("DefaultLevelCss");
			}
		}
		#endregion
        #region non_browsable

        /// <summary>
        /// Can be used to determine if the menu component has children nodes.
        /// </summary>
        [
        Bindable(false),
        Category("Behavior"),
        DefaultValue(true),
        Description("Can be used to determine if the menu component has children nodes."),
        Browsable(true),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)
        ]
        public bool IsEmpty
        {
            get
            {
                // Only the root group's direct items count: a null root or a root with no items is
                // empty. Many paths use this as a gate; for example OnPreRender then loads
                // ContentFile and Render writes the empty-menu notice.
                if (this.RootGroup != null && this.RootGroup.Items.Count > 0)
                {
                    return false;
                }
                return true;
            }
        }

        #region keyboard_management
        /// <summary>
        /// The keyboard key (shortcut) that is used in the Activation combination. Activation combination is the key combination (with Alt and/or Ctrl)used to focus and notify the menu that it is active.
        /// </summary>
        [
        Category("Client-side events"),
        DefaultValue(""),
        Description("The keyboard key (shortcut) that is used in the Activation combination. Activation combination is the key combination (with Alt and/or Ctrl)used to focus and notify the menu that it is active.")
        ]
        public string ActivationKey
        {
            get
            {
                // Looked up upper-cased in KeyTranslator.KeyDefinitions, so "f" and "F" give the
                // same entry; a name missing from that table is sent to the client as null.
                string activationKey = (string)ViewState["ActivationKey"];
                if (activationKey == null)
                {
                    return string.Empty;
                }
                return activationKey;
            }
            set
            {
                ViewState["ActivationKey"] = value;
                SetModified("ActivationKey");
            }
        }

        /// <summary>
        /// If set to true, r.a.d.menu will check if the Alt key is down  before checking the ActivationKey attribute.
        /// </summary>
        [
        Category("Client-side events"),
        DefaultValue(false),
        Description("If set to true, r.a.d.menu will check if the Alt key is down  before checking the ActivationKey attribute.")
        ]
        public bool AltKey
        {
            get
            {
                object alt = ViewState["AltKey"];
                if (alt == null)
                {
                    return false;
                }
                return (bool)alt;
            }
            set
            {
                ViewState["AltKey"] = value;
                SetModified("AltKey");
            }
        }

        /// <summary>
        /// If set to true, r.a.d.menu will check if the Ctrl key is down before checking the ActivationKey attribute.
        /// </summary>
        [
        Category("Client-side events"),
        DefaultValue(false),
        Description("If set to true, r.a.d.menu will check if the Ctrl key is down before checking the ActivationKey attribute.")
        ]
        public bool CtrlKey
        {
            get
            {
                object ctrl = ViewState["CtrlKey"];
                if (ctrl == null)
                {
                    return false;
                }
                return (bool)ctrl;
            }
            set
            {
                ViewState["CtrlKey"] = value;
                SetModified("CtrlKey");
            }
        }
        #endregion
        #endregion

        #region browsable_hidden

		#region wcs_properties
        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override Color BorderColor
		{
			get
			{
				// Only the getter is overridden, so an assignment still reaches the inherited
				// setter and is stored there, but every read returns Color.Empty. The other
				// getter-only overrides in this region behave the same way with their fixed
				// values.
				return Color.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.NotSet;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false)
        ]
        public override Unit BorderWidth
		{
			get
			{
                return Unit.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override string CssClass
		{
			get
			{
				return string.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override FontInfo Font
		{
			get
			{
				// Unlike its neighbours, this getter passes the inherited FontInfo through, so
				// font settings remain readable.
				return base.Font;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override Color ForeColor
		{
			get
			{
				return Color.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override string AccessKey
		{
			get
			{
				return string.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override bool Enabled
		{
			get
			{
				// Reads always report true, whatever was assigned through the inherited setter.
				return true;
			}
		}

        /// <summary>
        /// Turns the ViewState collection on and off.
        /// </summary>
        [
        Browsable(true)
        ]
        public override bool EnableViewState
        {
            get
            {
                // Both accessors defer to the base. SaveViewState and LoadViewState test this flag
                // before touching the menu state, and RaisePostBackEvent reloads ContentFile when
                // it is off.
                return base.EnableViewState;
            }
            set
            {
                base.EnableViewState = value;
            }
        }

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override short TabIndex
		{
			get
			{
				return 0;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false)
        ]
        public override string ToolTip
		{
			get
			{
				return string.Empty;
			}
		}

        /// <summary>
        /// Not used
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public override Color BackColor
		{
			get
			{
				return Color.Empty;
			}
		}
		#endregion
		#endregion
		#endregion

        public override string ClientID
        {
            get
            {
                // A base ClientID starting with an underscore gets an "m" prefix, so "_ctl0_Menu1"
                // becomes "m_ctl0_Menu1"; other IDs pass through. IDs built from ClientID, such as
                // the root group's, carry the prefix too.
                if (base.ClientID.StartsWith("_"))
                {
                    return "m" + base.ClientID;
                }
                else
                {
                    return base.ClientID;
                }
            }
        }
            #endregion

        #region tree_setup
        /// <summary>
        /// Looks for an item whose Href ends the current raw URL, both compared in lower case. A
        /// query string prevents a match: "/Site/Products.aspx?x=1" does not end with
        /// "products.aspx". When several items match, the one enumerated last is kept, and
        /// Hashtable order is unspecified.
        /// </summary>
        private void GetSelectedPathItem(MenuGroup group)
        {
            // A path item already found is kept, so the search runs at most once per control
            // instance.
            if (SelectedPathItem != null)
            {
                return;
            }
            IDictionaryEnumerator enumerator = this._MenuItems.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Value != null)
                {
                    string itemKey = (string)enumerator.Key;
                    MenuItem menuItem = (MenuItem)enumerator.Value;
                    // A Page is required for the comparison; without one every item is skipped and
                    // nothing is selected.
                    if (menuItem.Href != null && menuItem.Href != string.Empty && this.Page != null && this.Page.Request.RawUrl.ToLower().EndsWith(menuItem.Href.ToLower()))
                    {
                        SelectedPathItem = menuItem;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the fixed "SelectedPathItemCss" class on every item ItemsPathToTop returns,
        /// overwriting any class those items had.
        /// </summary>
        private void HighlightItemParents(MenuItem inputItem)
        {
            ArrayList pathItems = inputItem.ItemsPathToTop();
            for (int i = 0; i < pathItems.Count; i++)
            {
                ((MenuItem)pathItems[i]).CssClass = "SelectedPathItemCss";
            }
        }

        /// <summary>
        /// Depth-first walk that fills _MenuItems and _MenuGroups. A null argument starts at the
        /// root's items, and each item is added under its InternalID before its children are
        /// visited. Existing keys are left alone, so with duplicate InternalIDs the first item met
        /// keeps the slot and FindItemById returns it.
        /// </summary>
        private void InitLinearCollections(MenuItem inputItem)
        {
            MenuItemCollection childItems = null;
            if (inputItem == null && this.RootGroup != null && this.RootGroup.Items != null)
            {
                childItems = this.RootGroup.Items;
            }
            // Nothing is added while RootGroup is null, even when an item is passed in.
            if (inputItem != null && this.RootGroup != null)
            {
                if (!this._MenuItems.Contains(inputItem.InternalID))
                {
                    this._MenuItems.Add(inputItem.InternalID, inputItem);
                }
                if (inputItem.Items != null)
                {
                    childItems = inputItem.Items;
                }
            }
            // A group enters the table only as some item's parent and only with a non-empty
            // InternalID, so a group with no items is never listed.
            if (inputItem != null && inputItem.ParentGroup != null && inputItem.ParentGroup.InternalID != null && inputItem.ParentGroup.InternalID != string.Empty && !this._MenuGroups.Contains(inputItem.ParentGroup.InternalID))
            {
                this._MenuGroups.Add(inputItem.ParentGroup.InternalID, inputItem.ParentGroup);
            }
            if (childItems != null)
            {
                for (int i = 0; i < childItems.Count; i++)
                {
                    this.InitLinearCollections(childItems[i]);
                }
            }
        }

        /// <summary>
        /// Links every group and item of the given group to its parents and sets their levels.
        /// </summary>
        /// <param name="testGroup"></param>
        public void InitControlTree(MenuGroup testGroup)
        {
            // Whichever loader built the root, it is reset here to belong to this control at level
            // 0 with no parent item.
            if (this.RootGroup != null && testGroup == this.RootGroup)
            {
                this.RootGroup.ParentMenu = this;
                this.RootGroup.ParentItem = null;
                this.RootGroup.Level = 0;
            }
            // Submenus directly under a horizontal root cannot open sideways: Right or Left
            // becomes Down, while Up is left as it is.
            if (testGroup.ParentItem != null && testGroup.ParentItem.ParentGroup == this.RootGroup && this.RootGroup.Flow == PresentationDirection.Horizontal)
            {
                if (testGroup.ExpandDirection == ExpandDirection.Right || testGroup.ExpandDirection == ExpandDirection.Left)
                {
                    testGroup.ExpandDirection = ExpandDirection.Down;
                }
            }
            if (testGroup.Items != null && testGroup.Items.Count > 0)
            {
                for (int i = 0; i < testGroup.Items.Count; i++)
                {
                    // Items take their group's menu, parent item and level. A child group then
                    // gets its parent item's ItemLevelDown before recursion, so levels grow along
                    // each branch from 0 at the root.
                    MenuItem childItem = testGroup.Items[i];
                    childItem.ParentMenu = testGroup.ParentMenu;
                    childItem.ParentGroup = testGroup;
                    childItem.ParentItem = testGroup.ParentItem;
                    childItem.Level = testGroup.Level;
                    if (childItem.ChildGroup != null)
                    {
                        childItem.ChildGroup.ParentItem = childItem;
                        childItem.ChildGroup.ParentMenu = childItem.ParentMenu;
                        childItem.ChildGroup.Level = childItem.ItemLevelDown;
                        this.InitControlTree(childItem.ChildGroup);
                    }
                    if (i > 0 && i < testGroup.Items.Count - 1)
                    {
                        childItem.PreviousItem = testGroup.Items[i - 1];
                        childItem.NextItem = testGroup.Items[i + 1];
                    }
                }
            }
        }

        /// <summary>
        /// Builds a position-based ID: the parent group's InternalID, an underscore and the item's
        /// index, so the third item of group "Menu1_g" gets "Menu1_g_2". An item not yet in its
        /// parent's collection gets the current count, which is the index it would take when
        /// appended.
        /// </summary>
        internal void SetID(MenuItem itemToSet, bool overrideID)
        {
            if (itemToSet == null)
            {
                return;
            }
            // Without overrideID an existing ID is kept, unless it is empty or the placeholder
            // "tmpItemName".
            if (!overrideID && itemToSet.ID != null && itemToSet.ID != string.Empty && itemToSet.ID != "tmpItemName")
            {
                return;
            }
            string newID = string.Empty;
            // Items with no ParentGroup are left untouched, which is why InitControlTree has to
            // set parent links before SetIDs runs.
            if (itemToSet.ParentGroup != null)
            {
                newID = itemToSet.ParentGroup.InternalID + "_";
                if (itemToSet.ParentGroup.Items.Contains(itemToSet))
                {
                    newID += itemToSet.ParentGroup.Items.IndexOf(itemToSet).ToString();
                }
                else
                {
                    newID += itemToSet.ParentGroup.Items.Count.ToString();
                }
                ItemCount++;
                itemToSet.ID = newID;
                itemToSet.Properties.SetItemDefault("ID", newID);
            }
        }

        /// <summary>
        /// A root group gets ClientID plus "_g", any other group its parent item's InternalID plus
        /// "_g". With ClientID "Menu1" the root becomes "Menu1_g", and the group under item
        /// "Menu1_g_0" becomes "Menu1_g_0_g".
        /// </summary>
        internal void SetID(MenuGroup groupToSet, bool overrideID)
        {
            if (groupToSet == null)
            {
                return;
            }
            // Only an empty ID counts as unset here; there is no placeholder check as there is for
            // items.
            if (!overrideID && groupToSet.ID != string.Empty)
            {
                return;
            }
            string newID = string.Empty;
            if (groupToSet.ParentItem != null)
            {
                newID = groupToSet.ParentItem.InternalID + "_g";
            }
            else
            {
                newID = this.ClientID + "_g";
            }
            GroupCount++;
            groupToSet.ID = newID;
            groupToSet.Properties.SetItemDefault("ID", newID);
        }

        /// <summary>
        /// Walks the tree parent first, so each child's ID is built from an ID its parent already
        /// has. A child group with no items is skipped, and so is its own ID.
        /// </summary>
        internal void SetIDs(MenuGroup group, bool overrideID)
        {
            SetID(group, overrideID);
            // An exception anywhere in the walk is swallowed, leaving the rest of the items with
            // whatever IDs they had before.
            try
            {
                foreach (MenuItem childItem in group.Items)
                {
                    SetID(childItem, overrideID);
                    if (childItem.ChildGroup != null && childItem.ChildGroup.Items.Count > 0)
                    {
                        SetIDs(childItem.ChildGroup, overrideID);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the ID attribute of the menu element is applied. It goes through the ID setter, so
        /// an attribute present but empty throws.
        /// </summary>
        private void SetElementFromXml(XmlElement menuElement)
        {
            if (menuElement != null && menuElement.HasAttribute("ID"))
            {
                this.ID = menuElement.GetAttribute("ID");
            }
        }

        /// <summary>
        /// Turns a loaded document into a new tree. The first element child of the document is
        /// taken as the menu element, and its first child node as the root group definition.
        /// </summary>
        private void ProcessXML(XmlDocument contentDocument)
        {
            XmlNode menuNode = contentDocument.FirstChild;
            // Leading non-element nodes, such as the XML declaration or a comment, are stepped
            // over until the first element sibling is reached.
            if (contentDocument.FirstChild.GetType() != typeof(XmlElement))
            {
                while (menuNode.NextSibling != null)
                {
                    menuNode = menuNode.NextSibling;
                    if (menuNode.GetType() == typeof(XmlElement))
                    {
                        break;
                    }
                }
            }
            if (menuNode.GetType() == typeof(XmlElement))
            {
                this.SetElementFromXml((XmlElement)menuNode);
            }
            // A fresh root replaces any previous tree. ItemCreated is raised for it before its
            // content is read, so handlers see an empty group.
            MenuGroup rootGroup = new MenuGroup(null, 0);
            rootGroup.ParentMenu = this;
            this.RootGroup = rootGroup;
            this.OnItemCreated(new MenuEntityInstantiatedEventArgs(this.RootGroup));
            // The ID getter never yields empty, so the root group always takes the control's
            // ClientID. Because that ID is non-empty, SetIDs later keeps it instead of building
            // the "_g" form.
            if (this.ID != null && this.ID != string.Empty)
            {
                this.RootGroup.ID = this.ClientID;
            }
            // Tree setup runs in a fixed order: parents and levels, then IDs that depend on the
            // parent links, then the lookup tables. A menu element with no children leaves an
            // empty root and empty tables.
            if (menuNode.HasChildNodes)
            {
                this.RootGroup.SetElementFromXml((XmlElement)menuNode.ChildNodes[0]);
                this.InitControlTree(this.RootGroup);
                this.SetIDs(this.RootGroup, false);
                this.InitLinearCollections(null);
            }
            // On load, ShowPath marks the item matching the current URL and then every item on its
            // path to the top.
            if (this.ShowPath && this.RootGroup != null)
            {
                this.GetSelectedPathItem(this.RootGroup);
                if (SelectedPathItem != null)
                {
                    SelectedPathItem.CssClass = "SelectedPathItemCss";
                    this.HighlightItemParents(SelectedPathItem);
                }
            }
        }
        #endregion

        #region public_methods
		#region xml_or_html_related
		/// <summary>
		/// This method is used for the raw data menu building
		/// </summary>
		/// <returns></returns>
		public string GetMenuDataAsXML()
		{
			// Builds a new <Menu> element holding the serialized root group and returns its
			// markup; with a null root the result is just "<Menu />". The shared xmlDoc only
			// serves to create the element.
			if (xmlDoc == null)
			{
				xmlDoc = new System.Xml.XmlDocument();
			}
			XmlElement element = null;
            TagVersion codegen = this.CodeGen;
            if (codegen == TagVersion.Compat)
			{
				element = xmlDoc.CreateElement("Menu");
			}
			else
			{
				element = xmlDoc.CreateElement("Menu");
			}

			XmlElement rootGroupElement = null;
			if (this.RootGroup != null)
			{
				rootGroupElement = this.RootGroup.GetElementXml(this.CodeGen, xmlDoc, true);          
				element.AppendChild(rootGroupElement);
			}
			return element.OuterXml;
		}

		/// <summary>
		/// r.a.d.menu can return its data as an XML element.
		/// </summary>
		/// <returns></returns>
		public System.Xml.XmlElement GetMenuDataAsXMLElement()
		{
			// Returns the root group's element without a Menu wrapper, or null when there is no
			// root group.
			if (xmlDoc == null)
			{
				xmlDoc = new System.Xml.XmlDocument();
			}
			XmlElement element = null;
			if (this.RootGroup != null)
			{
				element = this.RootGroup.GetElementXml(this.CodeGen, xmlDoc, true);
			}
			return element;
		}

		/// <summary>
		/// Renders only the root group's container. It serves design-time HTML and the inline part
		/// of Render when the other groups went to a content container. Tables are not cleared
		/// first, and an empty menu gives an empty string.
		/// </summary>
		internal string GetMenuDesignHtmlContent()
		{
            SetupRenderer();

            SetupContent(false);
            if (this.IsEmpty)
            {
                return String.Empty;
            }

			StringBuilder stringBuilder = new StringBuilder(String.Empty);
			// The render cache is reset before each generation, as GetMenuInternalHtmlContent also
			// does.
			HtmlTextWriter outputStream = DownLevelBrowserHtmlRenderer.CreateRenderContext(stringBuilder);
            ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).ResetRenderCache();

            HtmlControl container = ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).GenerateGroupHtmlControl(this.RootGroup, ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).RenderGroupContainer(), BaseZIndex + RootGroup.Level);
            container.RenderControl(outputStream);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Renders the html content of a r.a.d.menu control in a string.
        /// This could be used in a user scenario like building a site-map using r.a.d.menu.
        /// </summary>
        /// <returns></returns>
        public string GetMenuHtmlContent(bool renderRoot)
        {
            // A first request builds on the existing lookup tables; a postback, or a call with no
            // Page, clears and rebuilds them. All groups are then rendered, with or without the
            // root as renderRoot says.
            SetupRenderer();
            if (Page != null && !Page.IsPostBack)
            {
                SetupContent(false);
            }
            else
            {
                SetupContent(true);
            }
            string retval = GetMenuInternalHtmlContent(renderRoot);
            return retval;
        }

        /// <summary>
        /// This method returns the client statement that inserts the menu into the page.
        /// </summary>
        /// <returns></returns>
        public string GetMenuHtmlInsertStatement()
        {
            // GetMenuHtmlContent is called only to run its tree setup and renderer reset; its HTML
            // is discarded and only the insert point markup is returned.
            SetupRenderer();
            GetMenuHtmlContent(true);
            string retVal = String.Empty;
            if (_DefaultRenderer != null)
            {
                retVal = ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).GenerateMenuInsertPoint();
            }
            return retVal;
        }

        /// <summary>
        /// This method returns CSS link that must be placed in HEAD section of the document
        /// </summary>
        /// <returns></returns>
        public string GetMenuCssPrerequisite()
        {
            // Returns an empty string when CssFile resolves to empty or there is no renderer;
            // otherwise the renderer's link markup for that file.
            SetupRenderer();
            string retVal = String.Empty;
            if (this.CssFile != null && this.CssFile != String.Empty && _DefaultRenderer != null)
                retVal = ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).RenderCssFileLink(this.CssFile);
            return retVal;
        }

        /// <summary>
        /// This method returns JavaScript links that must be placed in HEAD section of the document.
        /// </summary>
        /// <returns></returns>
        public string GetMenuJsPrerequisite()
        {
            SetupRenderer();
            // The script folder is SymeZaControlsDir plus "Menu/Scripts/" plus a helper-supplied
            // subfolder. Include order is fixed: utilities, helper, browser, filters when
            // applicable, globals, image cache when enabled, the main script, then keyboard and
            // scroll when enabled.
            string baseDir = this.SymeZaControlsDir + "Menu/Scripts/" + Utility.ConstructJsDirEx();

            // Outside both a web request and a designer host, the URL separators are replaced with
            // the platform directory separator, turning the folder into a file-system style path.
            if (HttpContext.Current == null && this.Site == null)
            {
                baseDir = baseDir.Replace("/", System.IO.Path.DirectorySeparatorChar.ToString());
            }

            string jsRndFile = baseDir + Utility.ConstructJsInsertFile("NormeLor.js");

            JsBuilder jSBuilder = new JsBuilder();
            jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("NormeLor_Utils.js"));
            jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("SymeZaHelper.js"));
            jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("SymeZaBrowser.js"));
            // Filters are included for requests whose browser name contains "IE" with ActiveX and
            // Win32 support, and also when there is no request at all.
            if (HttpContext.Current != null && HttpContext.Current.Request.Browser.Browser.ToUpper().IndexOf("IE") > -1 && HttpContext.Current.Request.Browser.ActiveXControls && HttpContext.Current.Request.Browser.Win32)
            {
                jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("SymeZaFilters.js"));
            }

            else if (HttpContext.Current == null)
            {
                jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("SymeZaFilters.js"));
            }

            jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("NormeLor_Globals.js"));
            if (this.EnableImageCaching)
            {
                jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("SymeZaImageCache.js"));
            }
            jSBuilder.RenderJsInclude(jsRndFile);
            if (this.EnableKeyboardControl)
            {
                jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("NormeLor_Keyboard.js"));
            }
            if (this.Scrollable)
            {
                jSBuilder.RenderJsInclude(baseDir + Utility.ConstructJsInsertFile("NormeLor_Scroll.js"));
            }
            return jSBuilder.InnerJavaScript;
        }

        /// <summary>
        /// Returns raw JavaScript content.
        /// </summary>
        /// <returns></returns>
        public string GetMenuJsPrerequisiteRuntime()
        {
            // Writes script content rather than links, through RenderScriptFile into a fresh
            // JsContent. The order differs from GetMenuJsPrerequisite: browser, helper, utilities,
            // filters, globals, main, keyboard, scroll, then image cache.
            SetupRenderer();
            JsContent = new StringBuilder();
            HtmlTextWriter tw = DownLevelBrowserHtmlRenderer.CreateRenderContext(JsContent);
            RenderScriptFile(tw, "SymeZaBrowser.js", "SymeZaBrowser.js");
            RenderScriptFile(tw, "SymeZaHelper.js", "SymeZaHelper.js");
            RenderScriptFile(tw, "NormeLor_Utils.js", "NormeLor_Utils.js");

            // The filters script is written when RequiresFilterSupport is set, when there is no
            // request, or for an IE browser with ActiveX on Win32.
            if (this.RequiresFilterSupport || HttpContext.Current == null || (HttpContext.Current.Request.Browser.Browser.ToUpper().IndexOf("IE") > -1 && HttpContext.Current.Request.Browser.ActiveXControls && HttpContext.Current.Request.Browser.Win32))
            {
                RenderScriptFile(tw, "SymeZaFilters.js", "SymeZaFilters.js");
            }

            RenderScriptFile(tw, "NormeLor_Globals.js", "NormeLor_Globals.js");
            RenderScriptFile(tw, "NormeLor.js", "NormeLor.js");

            if (this.EnableKeyboardControl)
            {
                RenderScriptFile(tw, "NormeLor_Keyboard.js", "NormeLor_Keyboard.js");
            }
            if (this.Scrollable)
            {
                RenderScriptFile(tw, "NormeLor_Scroll.js", "NormeLor_Scroll.js");
            }
            if (this.EnableImageCaching)
            {
                RenderScriptFile(tw, "SymeZaImageCache.js", "SymeZaImageCache.js");
            }
            return JsContent.ToString();
        }

        /// <summary>
        /// Returns an arraylist - object collection with all settings of r.a.d.Menu that are passed to the client - object model as an array.
        /// </summary>
        /// <returns></returns>
		public System.Collections.ArrayList GetClientMenuAttributes()
		{
			// Builds a positional list of exactly 56 entries. The reader relies on positions, so
			// adding, removing or reordering one shifts every later entry. Flags go as 1 or 0,
			// Width and Height as whole numbers.
			System.Collections.ArrayList ret = new System.Collections.ArrayList();

            ret.Add(this.ClientID);
            ret.Add((this.AccessibilityEnabled ? 1 : 0));
            ret.Add(this.BaseZIndex);
            ret.Add(this.HrefBaseDir);
            ret.Add(this.ImagesBaseDir);
            ret.Add((this.Overlay ? 1 : 0));
            ret.Add((this.AbsolutePositioning ? 1 : 0));
            ret.Add(this.AbsoluteX);
            ret.Add(this.AbsoluteY);
            ret.Add((this.IsContext ? 1 : 0));
            ret.Add(this.ContextHtmlElementID);
            ret.Add((this.AutoPostBack ? 1 : 0));
            ret.Add((this.CausesValidation ? 1 : 0));
            ret.Add((this.ClickToOpen ? 1 : 0));
            ret.Add((this.ShowPath ? 1 : 0));
            int initWidth = Convert.ToInt32(this.Width.Value);
            ret.Add(initWidth);
            int initHeight = Convert.ToInt32(this.Height.Value);
            ret.Add(initHeight);
            ret.Add((this.OverrideDefaultTDCss ? 1 : 0));
            ret.Add(this.OnClientClick);
            ret.Add(this.OnClientItemHighlight);
            ret.Add(this.DefaultLevelCss);
            ret.Add(this.DefaultItemCss);
            ret.Add(this.DefaultItemOverCss);
            ret.Add(this.DefaultItemClickedCss);
            ret.Add(this.DefaultItemDisabledCss);
            ret.Add(this.DefaultItemHeight);
            ret.Add(this.DefaultItemWidth);
            ret.Add((this.Scrollable ? 1 : 0));
            ret.Add(this.ScrollUpImage);
            ret.Add(this.ScrollUpDisabledImage);
            ret.Add(this.ScrollDownImage);
            ret.Add(this.ScrollDownDisabledImage);
            ret.Add(this.GroupChildrenImage);
            ret.Add(this.ScrollLeftImage);
            ret.Add(this.ScrollLeftImageDisabled);
            ret.Add(this.ScrollRightImage);
            ret.Add(this.ScrollRightImageDisabled);
            ret.Add(this.ScrollCssClass);
            ret.Add(this.ScrollOverCssClass);
            ret.Add(this.ScrollClickedCssClass);
            ret.Add(this.ScrollDisabledCssClass);
            ret.Add(this.ScrollSpeed);
            ret.Add(this.ScrollStep);
            ret.Add(this.GroupHideDelay);
            ret.Add(this.Opacity);
            ret.Add(this.ShadowWidth);
            ret.Add(this.ShadowColor);
            ret.Add(this.DefaultExpandEffectDuration);
            ret.Add(this.DefaultGroupCss);
            ret.Add((this.IsStatic ? 1 : 0));
            // The root group's InternalID is preferred; without one, the control's ClientID is
            // sent in this slot.
            if (this.RootGroup != null && this.RootGroup.InternalID != null && this.RootGroup.InternalID != string.Empty)
            {
                ret.Add(this.RootGroup.InternalID);
            }
            else
            {
                ret.Add(this.ClientID);
            }
            // The images folder sent here is always SymeZaControlsDir plus "Menu/Images/",
            // independent of the ImagesBaseDir value sent earlier in the list.
            ret.Add(this.SymeZaControlsDir + "Menu/Images/");
            // From here four optional entries each take one slot. An unset or unknown option adds
            // null, keeping the count at 56; a set AltKey adds 18 and a set CtrlKey adds 17.
            if (this.ActivationKey != string.Empty)
            {
                if (this.KeyTranslator.KeyDefinitions.ContainsKey(this.ActivationKey.ToUpper()))
                {
                    ret.Add(this.KeyTranslator.KeyDefinitions[this.ActivationKey.ToUpper()]);
                }
                else
                {
                    ret.Add(null);
                }
            }
            else
            {
                ret.Add(null);
            }

            if (this.AltKey)
            {
                ret.Add(18);
            }
            else
            {
                ret.Add(null);
            }

            if (this.CtrlKey)
            {
                ret.Add(17);
            }
            else
            {
                ret.Add(null);
            }
            if (this.ExpandToID != string.Empty)
            {
                ret.Add(this.ExpandToID);
            }
            else
            {
                ret.Add(null);
            }
            return ret;
        }

        /// <summary>
        /// Returns an arraylist with all images used in a r.a.d.Menu control
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetClientImages()
        {
            // Nine bare file names. The order here, with GroupChildrenImage first, is its own and
            // does not follow the attribute list.
            System.Collections.ArrayList ret = new System.Collections.ArrayList();
            ret.Add(this.GroupChildrenImage);
            ret.Add(this.ScrollUpImage);
            ret.Add(this.ScrollUpDisabledImage);
            ret.Add(this.ScrollDownImage);
            ret.Add(this.ScrollDownDisabledImage);
            ret.Add(this.ScrollLeftImage);
            ret.Add(this.ScrollLeftImageDisabled);
            ret.Add(this.ScrollRightImage);
            ret.Add(this.ScrollRightImageDisabled);
            return ret;
        }

        /// <summary>
        /// Allows making images to be cached on startup.
        /// </summary>
        /// <param name="cachedImage"></param>
        public void AddImageToCache(string cachedImage)
        {
            // Does nothing until the renderer exists, so images passed before OnInit or another
            // SetupRenderer caller has run are not kept.
            if (_DefaultRenderer != null)
            {
                ((DownLevelBrowserHtmlRenderer)_DefaultRenderer)._MenuImages.AddImageToArray(cachedImage);
            }
        }

        /// <summary>
        /// An overloaded method that adds multiple images to the client images cache.
        /// </summary>
        /// <param name="cachedImages">An array list containing file paths to images that user wants to be downloaded and cached on client's side, to lessen server's load.</param>
        public void AddImagesToCache(System.Collections.ArrayList cachedImages)
        {
            if (_DefaultRenderer != null)
            {
                ((DownLevelBrowserHtmlRenderer)_DefaultRenderer)._MenuImages.AddImagesToArray(cachedImages);
            }
        }

		#endregion

        #region find_item_by_id
        /// <summary>
        /// Depth-first search in item order: each item is tested before its child group, and the
        /// first match wins. Items with an empty InternalID never match, and rootElement must not
        /// be null.
        /// </summary>
        protected MenuItem FindItemByIdInternal(string searchedID, MenuGroup rootElement)
		{
			for (int i = 0; i < rootElement.Items.Count; i++)
			{
				if (rootElement.Items[i].InternalID != string.Empty && rootElement.Items[i].InternalID.Equals(searchedID))
				{
					return rootElement.Items[i];
				}
				else
				{
					if (rootElement.Items[i].ChildGroup != null)
					{
						MenuItem foundItem = this.FindItemByIdInternal(searchedID, rootElement.Items[i].ChildGroup);
						if (foundItem != null)
							return foundItem;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Tests the group itself before descending into its items' child groups, so the root group
        /// can be found by its own ID.
        /// </summary>
        protected MenuGroup FindGroupByIdInternal(string searchedID, MenuGroup rootElement)
		{
            if (rootElement.InternalID != string.Empty && rootElement.InternalID.Equals(searchedID))
            {
                return rootElement;
            }
            else
            {
				for (int i = 0; i < rootElement.Items.Count; i++)
				{
					if (rootElement.Items[i].ChildGroup != null)
					{
                        MenuGroup foundGroup = this.FindGroupByIdInternal(searchedID, rootElement.Items[i].ChildGroup);
                        if (foundGroup != null)
							return foundGroup;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// r.a.d.menu provides friendly direct access to the internal objects using a FindItemById function. Allows programmatic  post-processing of data. The method accepts a string and searches though the internal hierarchical MenuItem - Group structure.
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public MenuItem FindItemById(string itemID)
        {
            // The flat table answers directly when it holds the ID; otherwise the tree is walked,
            // which also finds items added since the table was last filled.
            if (this._MenuItems.Contains(itemID))
            {
                return (MenuItem)this._MenuItems[itemID];
            }
            return this.FindItemByIdInternal(itemID, this.RootGroup);
        }

        /// <summary>
        /// r.a.d.menu provides friendly direct access to the internal objects using a FindGroupById function. Allows programmatic  post-processing of data. The method accepts a string and searches though the internal hierarchical MenuItem - Group structure.
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public MenuGroup FindGroupById(string groupID)
        {
            // Same two-step lookup as FindItemById, first the group table, then the tree walk from
            // the root.
            if (this._MenuGroups.Contains(groupID))
            {
                return (MenuGroup)this._MenuGroups[groupID];
            }
            return this.FindGroupByIdInternal(groupID, this.RootGroup);
        }
		#endregion

        #region search_by_value_text
        /// <summary>
        /// r.a.d.menu provides friendly direct access to the internal objects using a FindItemByValue function. Allows programmatic  post-processing of data. The method accepts a string value and searches though the internal hierarchical MenuItem - Group structure for MenuItems matching the query.
        /// </summary>
        /// <param name="itemValue">Value to search for.</param>
        /// <param name="mildSearch">Boolean indicating whether to perform a mild or strong search.</param>
        /// <returns>ArrayList containing MenuItems matching the criteria.</returns>
        public System.Collections.ArrayList FindItemByValue(string itemValue, bool mildSearch)
        {
            // Collects every match, in depth-first order, into a new list; an empty list means no
            // match.
            System.Collections.ArrayList searchResults = new System.Collections.ArrayList();
            this.FindItemByValueInternal(itemValue, RootGroup, mildSearch, searchResults);
            return searchResults;
        }

        /// <summary>
        /// Internal recursive traversing method   
        /// </summary>
        /// <param name="itemValue"></param>
        /// <param name="rootElement"></param>
        /// <param name="mildSearch"></param>
        /// <param name="SearchResults"></param>
        protected void FindItemByValueInternal(string itemValue, MenuGroup rootElement, bool mildSearch, System.Collections.ArrayList SearchResults)
        {
            for (int i = 0; i < rootElement.Items.Count; i++)
            {
                MenuItem Item = rootElement.Items[i];
                // Items with an empty Value are not tested, but their children still are.
                if (Item.Value != string.Empty)
                {
                    // Strong search is exact, case-sensitive string equality.
                    if (!mildSearch)
                    {
                        if (Item.Value == itemValue)
                        {
                            SearchResults.Add(Item);
                        }
                    }
                    else
                    {
                        // Mild search is a substring test with IndexOf, case-sensitive under the
                        // current culture: "Books" matches "Books/Old", and an empty search string
                        // matches every non-empty Value.
                        if (Item.Value.IndexOf(itemValue) > -1)
                        {
                            SearchResults.Add(Item);
                        }
                    }
                }
                // Recursion into the child group happens whether or not the item itself matched.
                if (Item.ChildGroup != null)
                {
                    this.FindItemByValueInternal(itemValue, Item.ChildGroup, mildSearch, SearchResults);
                }
            }
        }

        /// <summary>
        /// r.a.d.menu provides friendly direct access to the internal objects using a FindItemByText function. Allows programmatic  post-processing of data. The method accepts a string text and searches though the internal hierarchical MenuItem - Group structure for MenuItems matching the query.
        /// </summary>
        /// <param name="itemText">Text value to search for.</param>
        /// <param name="mildSearch">Boolean indicating whether to perform a mild or strong search.</param>
        /// <returns>ArrayList containing MenuItems matching the criteria.</returns>
        public System.Collections.ArrayList FindItemByText(string itemText, bool mildSearch)
        {
            // Mirror of FindItemByValue over Text, with the same skipping of empty text and the
            // same exact or substring matching.
            System.Collections.ArrayList searchResults = new System.Collections.ArrayList();
            this.FindItemByTextInternal(itemText, RootGroup, mildSearch, searchResults);
            return searchResults;
        }

        /// <summary>
        /// Internal recursive traversing method   
        /// </summary>
        /// <param name="itemText"></param>
        /// <param name="rootElement"></param>
        /// <param name="mildSearch"></param>
        /// <param name="SearchResults"></param>
        protected void FindItemByTextInternal(string itemText, MenuGroup rootElement, bool mildSearch, System.Collections.ArrayList SearchResults)
        {
            for (int i = 0; i < rootElement.Items.Count; i++)
            {
                MenuItem Item = rootElement.Items[i];
                if (Item.Text != string.Empty)
                {
                    if (!mildSearch)
                    {
                        if (Item.Text == itemText)
                        {
                            SearchResults.Add(Item);
                        }
                    }
                    else
                    {
                        if (Item.Text.IndexOf(itemText) > -1)
                        {
                            SearchResults.Add(Item);
                        }
                    }
                }
                if (Item.ChildGroup != null)
                {
                    this.FindItemByTextInternal(itemText, Item.ChildGroup, mildSearch, SearchResults);
                }
            }
        }
        #endregion
		#endregion

		#region loaders
        /// <summary>
        /// Called when the component executed a post-back
        /// </summary>
        /// <param name="s"></param>
        public void RaisePostBackEvent(string s)
		{
            // With view state off the tree is not restored, so an empty menu reloads ContentFile
            // before the clicked item can be looked up.
            if (this.IsEmpty && !this.EnableViewState && this.ContentFile != null)
            {
                this.LoadContentFileInternal(this.ContentFile);
            }
            // IDs are assigned without overriding, so items that got generated IDs on the earlier
            // render get the same position-based IDs again for the lookup.
            this.SetIDs(this.RootGroup, false);
            // An unknown ID yields null. ItemClicked still fires with a null item, and the
            // ShowPath branch is then skipped.
            MenuItem selectedItem = this.FindItemById(s);
            // Handlers run before path highlighting, so they see the item with its previous
            // CssClass.
            OnItemClicked(new ItemEventArgs(selectedItem));
            if (this.ShowPath && selectedItem != null)
            {
                selectedItem.CssClass = "SelectedPathItemCss";
                HighlightItemParents(selectedItem);
            }
        }

        /// <summary>
        /// Loads and processes the XML file named by inputName. At design time it returns at once
        /// and leaves the tree unchanged.
        /// </summary>
        internal void LoadContentFileInternal(string inputName)
        {
            if ((this.Site != null && Site.DesignMode))
            {
                return;
            }
            string filePath = String.Empty;
            // "~/" is swapped for ApplicationPath before MapPath, so "~/menu.xml" with path
            // "/App/" becomes "/App/menu.xml". Without a request, filePath stays empty.
            if (HttpContext.Current != null)
                filePath = HttpContext.Current.Request.MapPath(inputName.Replace("~/", this.ApplicationPath));
            if (xmlDoc == null)
            {
                xmlDoc = new System.Xml.XmlDocument();
            }	
            // With XmlResolver set to null, external resources referenced by the file, such as
            // DTDs and external entities, are not fetched during Load.
            xmlDoc.XmlResolver = null;
			xmlDoc.Load(filePath);
            // ProcessXML replaces the root group, so any previous tree is discarded.
            this.ProcessXML(xmlDoc);
        }

        /// <summary>
        /// The most commonly used method. Used to load the content details from an XML file with predefined format.
        /// </summary>
        /// <param name="inputName"></param>
		public void LoadContentFile(string inputName)
		{
            // The public loaders also create template controls for items with a TemplateID, which
            // the internal load leaves out.
            LoadContentFileInternal(inputName);
            this.InstantiateItemsTemplates();
		}

        /// <summary>
        /// Loads the content details from an XML file given by its absolute path.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadContentFileAbsolutePath(string fileName)
        {
            // Takes the path as given, with no "~/" replacement or MapPath, and loads even at
            // design time.
            if (xmlDoc == null)
            {
                xmlDoc = new System.Xml.XmlDocument();
            }
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            this.ProcessXML(xmlDoc);
            this.InstantiateItemsTemplates();
        }

        /// <summary>
        /// Loads the content details from a string holding XML with predefined format.
        /// </summary>
        /// <param name="theString"></param>
		public void LoadXmlString(string theString)
		{	
			// Parses XML text with the same resolver setting and processing as the file loaders.
			// CreateControlHierarchy binds an XmlDocument data source by passing its OuterXml
			// here.
			if (xmlDoc == null)
			{
				xmlDoc = new System.Xml.XmlDocument();
			}
            xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(theString);	
			this.ProcessXML(xmlDoc);
            this.InstantiateItemsTemplates();
		}

        /// <summary>
        /// Builds the menu from the first table of a DataSet, relating rows by their id and parent id columns.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="columnId"></param>
        /// <param name="columnParentId"></param>
        /// <param name="columnText"></param>
        /// <param name="groupImage"></param>
        public void LoadFromDataSet(DataSet ds, string columnId, string columnParentId, string columnText, string groupImage)
        {
            // Builds from the first table by relation. Unlike the DataField bindings it takes the
            // column names as arguments, and the tree setup steps are left to SetupContent later
            // in the request.
            this.GenerateSqlMenu(ds, columnId, columnParentId, columnText, groupImage);
            this.InstantiateItemsTemplates();
        }
        #endregion
        #endregion

        #region protected_methods
        #region private_loaders
        /// <summary>
        /// Returns null with view state off; otherwise a Pair whose First is the base state and
        /// whose Second is the root group's state, the layout LoadViewState expects.
        /// </summary>
        protected override object SaveViewState()
		{
            if (!EnableViewState)
            {
                return null;
            }
            else
            {
                this.EnsureChildControls();
                Object rootProcess = new Object();

				rootProcess = RootGroup.SaveViewState();
				Object TemplatesProcess = base.SaveViewState();
                
                return new Pair(TemplatesProcess, rootProcess);
            }
		}

		/// <summary>
		/// Mirrors SaveViewState: First goes to the base, and a non-null Second rebuilds a fresh
		/// root group from its saved state.
		/// </summary>
		protected override void LoadViewState(Object savedState)
		{
            if (!this.EnableViewState)
            {
                return;
            }
            else
            {
                if (savedState != null)
                {
                    Pair stateContainer = (Pair)savedState;
                    base.LoadViewState(stateContainer.First);

                    if (stateContainer.Second != null)
                    {
                        this.RootGroup = new MenuGroup(null, 0);
                        RootGroup.LoadViewState(stateContainer.Second);
                    }
                }
                else if (this.IsEmpty && this.ContentFile != null && this.ContentFile != string.Empty)
                {
                    // With no saved state at all, an empty menu falls back to ContentFile; the
                    // lookup tables are emptied before the file is loaded.
                    this.RootGroup = new MenuGroup(null, 0);
                    this.SetupContent(true);
                    this.LoadContentFileInternal(this.ContentFile);
                }
                // Runs on both paths, so child controls exist once state has been restored.
                this.EnsureChildControls();
            }
		}
        #endregion

        #region init_behaviour
        /// <summary>
        /// Used for internal initialization.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
		{
			// The renderer is always created here, replacing any made earlier by SetupRenderer.
			base.OnInit(e);
			_DefaultRenderer = new DownLevelBrowserHtmlRenderer(this, ContainerTag.Table, true);
			// Only first requests load ContentFile here. On postback nothing is loaded in OnInit;
			// LoadViewState, RaisePostBackEvent and OnPreRender each refill an empty tree under
			// their own conditions.
			if (this.Page != null && !Page.IsPostBack)
			{
				if (this.ContentFile != null && this.ContentFile != string.Empty)
				{
					// A fresh root first, then SetupContent(true) empties the lookup tables. Its
					// tree steps are skipped because the new root has no items, and ProcessXML
					// does them after loading.
					this.RootGroup = new MenuGroup(null, 0);
					this.SetupContent(true);
					this.LoadContentFileInternal(this.ContentFile);
				}
                // Menus defined inline in markup are finished here as well, without clearing the
                // tables.
                if (RootGroup != null && !this.IsEmpty)
                {
                    SetupContent(false);
                }
				EnsureChildControls();
			}
		}
		#endregion

		#region query_content_control
		
		/// <summary>
		/// Gets a control on the page based the ID attribute provided. This method is useful when enabling the ContentContainerID and/or HeadContainerID Properties (using advanced configurations).
		/// </summary>
		/// <param name="id">Control ID of the server control</param>
		/// <returns>The found control or  null.</returns>
		private Control FindControlRecursive(string controlID, ControlCollection controlsCollection)
        {
            // Depth-first over the given collection, testing each control's ID before its
            // children; a null collection means this control's own Controls. IDs are compared
            // exactly, so a path with naming-container separators never matches.
            ControlCollection controlsList = null;
            if (controlsCollection != null)
            {
                controlsList = controlsCollection;
            }
            else
            {
                controlsList = Controls;
            }
            for (int i = 0; i < controlsList.Count; i++)
            {
                if (controlsList[i].ID == controlID)
                {
                    return controlsList[i];
                }
                else if (controlsList[i].Controls.Count > 0)
                {
                    Control recursiveControl = this.FindControlRecursive(controlID, controlsList[i].Controls);
                    if (recursiveControl != null)
                    {
                        return recursiveControl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Native on control FindControl method override.
        /// </summary>
        /// <param name="id">Control ID of the server control</param>
        /// <returns>This method is useful when enabling the ContentContainerID and/or HeadContainerID Properties (using advanced configurations). Control that is being searched for.</returns>
        public override Control FindControl(string id)
        {
            // Searches only inside this control, unlike the base FindControl, and takes a plain
            // ID. InstantiateItemsTemplates relies on it to skip items whose template container
            // already exists.
            return FindControlRecursive(id, this.Controls);
        }

        /// <summary>
        /// Gets a control on the page based the page ID as an attribute provided. This method is useful when enabling the ContentContainerID and/or HeadContainerID Properties (using advanced configurations).
        /// </summary>
        /// <param name="id">Control ID of the server control</param>
        /// <returns>This method is useful when enabling the ContentContainerID and/or HeadContainerID Properties (using advanced configurations). Control that is being searched for.</returns>
        public Control FindContainerControl(string id)
        {
            // Searches the whole page tree from Page.Controls, which is how HeadContainerID and
            // ContentContainerID controls outside the menu are found; without a Page it returns
            // null.
            if (this.Page != null)
                return FindControlRecursive(id, this.Page.Controls);
            return null;
        }
		#endregion

		#region for_rendering
        internal void SetupRenderer()
        {
            // Creates the renderer only if it is missing, so the public rendering helpers work
            // even when called before OnInit.
            if (_DefaultRenderer == null)
            {
                _DefaultRenderer = new DownLevelBrowserHtmlRenderer(this, ContainerTag.Table, true);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Covers requests where nothing filled the tree earlier, for example a postback with
            // view state off.
            if (this.IsEmpty && this.ContentFile != null && this.ContentFile != string.Empty)
            {
                this.LoadContentFileInternal(this.ContentFile);
            }
            SetupContent(false);
            if (Page != null)
            {
                Page.RegisterRequiresRaiseEvent(this);
            }
            // Prerequisites and container HTML are only produced for a non-empty menu, during a
            // real request and outside output-cache mode.
            if (!this.IsEmpty && !this.OutputCacheMode && HttpContext.Current != null)
            {
                Control container = null;
                // The head container is cast to Literal and its Text appended to, so a control of
                // another type makes the cast throw.
                container = CanUseHeadContainer();
                if (container != null)
                {
                    ((Literal)container).Text += this.GetMenuCssPrerequisite();
                    ((Literal)container).Text += this.GetMenuJsPrerequisiteRuntime();
                    MayUseRegContainer = true;
                }
                // Fills the content container if there is one; this also sets
                // MayUseContentContainer, which Render reads to decide how much HTML to write
                // inline.
                GetMenuPreRenderContent();
            }
        }

        /// <summary>
        /// Returns the page control named by ContentContainerID and records that it was found; the
        /// flag stays set for the rest of the request.
        /// </summary>
        protected Control CanUseContentContainer()
        {
            Control container = null;
            if (this.ContentContainerID != string.Empty && this.Page != null)
            {
                container = FindContainerControl(this.ContentContainerID);
                if (container != null)
                {
                    this.MayUseContentContainer = true;
                    return container;
                }
            }
            return null;
        }

        /// <summary>
        /// Same page-wide lookup for HeadContainerID, but it sets no flag; OnPreRender sets
        /// MayUseRegContainer itself after writing into the container.
        /// </summary>
        protected Control CanUseHeadContainer()
        {
            Control container = null;
            if (this.HeadContainerID != string.Empty && this.Page != null)
            {
                container = FindContainerControl(this.HeadContainerID);
                if (container != null)
                {
                    return container;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes each group of _MenuGroups as its own container, in Hashtable order, with z-index
        /// BaseZIndex plus the group's Level. With renderRoot false the root group is left out, for
        /// the case where it is written elsewhere.
        /// </summary>
        protected string GetMenuInternalHtmlContent(bool renderRoot)
		{
			StringBuilder stringBuilder = new StringBuilder(String.Empty);

			((DownLevelBrowserHtmlRenderer)_DefaultRenderer).ResetRenderCache();

			HtmlTextWriter outputStream = DownLevelBrowserHtmlRenderer.CreateRenderContext(stringBuilder);
			MenuGroup theGroup = null;

			IDictionaryEnumerator enumerator = this._MenuGroups.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Value != null)
				{
					theGroup = (MenuGroup)enumerator.Value;
					if (renderRoot)
					{
                        HtmlControl container = ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).GenerateGroupHtmlControl(theGroup, ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).RenderGroupContainer(), BaseZIndex + theGroup.Level);
                        container.RenderControl(outputStream);
					}
					else
					{
						if (theGroup != this.RootGroup)
						{
                            HtmlControl container = ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).GenerateGroupHtmlControl(theGroup, ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).RenderGroupContainer(), BaseZIndex + theGroup.Level);
                            container.RenderControl(outputStream);
						}
					}
				}
			}
			return stringBuilder.ToString();

		}

        /// <summary>
        /// Appends every non-root group to the content container's Literal text. When no container
        /// is found, nothing is written here and Render later writes all groups inline.
        /// </summary>
        protected void GetMenuPreRenderContent()
        {
            if (!this.IsEmpty)
            {
                Control container = null;
                container = CanUseContentContainer();
                if (container != null)
                {
                    ((Literal)container).Text += GetMenuInternalHtmlContent(false);
                }
            }
        }

		/// <summary>
		/// renderComplete true writes all groups; false writes only the root group through
		/// GetMenuDesignHtmlContent, the other groups having gone into the content container.
		/// </summary>
		protected void GetMenuRenderContent(HtmlTextWriter outputStream, bool renderComplete)
		{
            if (!this.IsEmpty)
            {
                if (renderComplete)
                {
                    outputStream.Write(GetMenuInternalHtmlContent(renderComplete));
                }
                else
                {
                    outputStream.Write(GetMenuDesignHtmlContent());
                }
            }
		}

        /// <summary>
        /// Passing true empties both lookup tables first, so items removed since the last build do
        /// not linger; false only adds to them. The tree steps are skipped for a null or empty
        /// root, leaving the tables as they are.
        /// </summary>
        internal void SetupContent(bool clearCollections)
        {
            if (clearCollections)
            {
                this._MenuGroups.Clear();
                this._MenuItems.Clear();
            }

            if (this.RootGroup != null && !this.IsEmpty)
            {
                InitControlTree(this.RootGroup);
                SetIDs(this.RootGroup, false);
                InitLinearCollections(null);
            }
        }
        #region render_override
		protected override void Render(HtmlTextWriter htmlOutput)
		{
            string result;
            // CheckWorkingConditions can return text to write even when it allows rendering; when
            // it refuses, only that text is written.
            bool workingConditionsFulfilled = this.CheckWorkingConditions(out result);
            
            if (string.Empty != result)
            {
                htmlOutput.Write(result);
            }
            if (!workingConditionsFulfilled)
            {
                return;
            }
            // The tables are rebuilt from scratch, so changes made to the tree after PreRender are
            // reflected in the lookups used while rendering.
            SetupContent(true);
            if (!this.IsEmpty)
            {
                // Scripts are written inline unless OnPreRender already placed them in the head
                // container.
                if (!this.MayUseRegContainer)
                {
                    htmlOutput.Write(GetMenuJsPrerequisiteRuntime());
                }
                ((DownLevelBrowserHtmlRenderer)_DefaultRenderer).WriteCssContent(htmlOutput, true);
                // With a content container in use, only the root group is written inline;
                // otherwise every group is.
                GetMenuRenderContent(htmlOutput, (! MayUseContentContainer));
                htmlOutput.Write(((DownLevelBrowserHtmlRenderer)_DefaultRenderer).GenerateMenuInsertPoint());
            }
            else
            {
                if (HttpContext.Current != null)
                {
                    // The empty-menu notice is written without any server path.
                    htmlOutput.Write("<table><tr><td style=\"color:white;background-color:black;font-family:Tahoma; font-size:11px; font-weight: bold;\">r.a.d.<b>menu</b> is empty. Please, specify correct XML data file in the ContentFile property, populate the menu at run-time or define menu structure inline.</td></tr></table>");
                }
                else
                {
                    htmlOutput.Write("<table><tr><td style=\"color:white;background-color:black;font-family:Tahoma; font-size:11px; font-weight: bold;\">r.a.d.<b>menu</b> is empty. Please, specify correct XML data file in the ContentFile property, populate the menu at run-time or define menu structure inline.</td></tr></table>");
                }
            }
		}
		#endregion
		#endregion
		#endregion

		#region private_methods
		#region databind_behaviour
		/// <summary>
		/// Child controls are ensured before the DataBinding event is raised, so handlers and
		/// binding expressions find the template containers already in place.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			this.EnsureChildControls();
			base.OnDataBinding(e);
		}

        /// <summary>
        /// This method is used to bind the buttons of the menu.
        /// </summary>
		public override void DataBind()
		{
			// base.DataBind runs first; everything after it happens only when DataSource is set.
			base.DataBind();
			base.OnDataBinding(EventArgs.Empty);
			if (DataSource == null)
				return;

			// Old child controls and their saved child state are dropped before the hierarchy is
			// rebuilt from DataSource, so template containers are not duplicated or fed stale
			// state.
			this.Controls.Clear();

			if (this.HasChildViewState)
			{
				this.ClearChildViewState();
			}
			this.CreateControlHierarchy(true);

			// Marking children as created stops a later EnsureChildControls from calling
			// CreateChildControls and building the tree again.
			this.ChildControlsCreated = true;

			// Tracking starts if it is not on yet, so the rebuilt state is recorded for the next
			// request.
			if (!this.IsTrackingViewState)
				this.TrackViewState();

			// Each new child is bound on its own, which binds the template content to its item.
			for (int i = 0; i < this.Controls.Count; i++)
			{
				this.Controls[i].DataBind();
			}
		}

        /// <summary>
        /// Creates the child controls of the menu, from the bound data, the content file or the previous state.
        /// </summary>
		protected override void CreateChildControls()
		{
			// When binding is pending and there is a DataSourceID or DataSource, binding builds
			// the tree and templates, and nothing else happens here.
			if (this.RequiresDataBinding)
			{
                if (!String.IsNullOrEmpty(this.DataSourceID) || this.DataSource != null)
				{
					this.Controls.Clear();					
					this.EnsureDataBound();
					this.ClearChildViewState();
                    this.CreateItemsTemplatesHierarchy(false);

                    return;
				}
			}

            // First request: template controls first, then, for an empty menu with ContentFile,
            // the file is loaded and templates are created for its items. Postback: the hierarchy
            // is rebuilt from the current tree or DataSource.
            if (!this.Page.IsPostBack)
            {
                this.CreateItemsTemplatesHierarchy(false);
                if (this.IsEmpty && this.ContentFile != null  && this.ContentFile != String.Empty)
                {
                    this.LoadContentFileInternal(this.ContentFile);
                    this.InstantiateItemsTemplates();
                }
            }
            else
            {
                this.CreateControlHierarchy(false);
            }
		}
        #endregion
        #region fake_templates
        /// <summary>
        /// The method is called ONLY in complex scenarios wnere templated menu instantiating is NOT possible in CreateControlTreeFunction (i.e. Data Bind)
        /// </summary>
        private void InstantiateItemsTemplates()
        {
            // For each listed item whose TemplateID names an existing template, the template is
            // instantiated into a TemplateContainer whose control ID is the item's InternalID, and
            // added to Controls. An item that already has such a container is skipped, so repeated
            // calls add nothing twice.
            if (this._MenuItems != null && this._MenuItems.Count > 0)
            {
                IDictionaryEnumerator enumerator = this._MenuItems.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Value != null)
                    {
                        string gKey = (string)enumerator.Key;
                        MenuItem gItem = (MenuItem)enumerator.Value;
                        string gTemplate = gItem.TemplateID;
                        bool foundTemplate = false;
                        for (int i = 0; i < this.MenuTemplates.Count; i++)
                        {
                            if (gTemplate == MenuTemplates[i].ID)
                            {
                                foundTemplate = true;
                                break;
                            }
                        }
                        // An empty TemplateID never instantiates, even when some template has an
                        // empty ID.
                        if (gTemplate != string.Empty)
                        {
                            if (foundTemplate && this.FindControl(gItem.InternalID) == null)
                            {
                                MenuTemplate itemTemplate = MenuTemplates[gTemplate];
                                TemplateContainer container = new TemplateContainer(gItem);
                                container.ID = gItem.InternalID;
                                itemTemplate.Content.InstantiateIn(container);
                                this.Controls.Add(container);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region take_data
        /// <summary>
        /// Relates rows of the first table by columnId and columnParentId, then turns each row with
        /// a null parent into a top item and grows its subtree through the relation.
        /// </summary>
        private void GenerateSqlMenu(DataSet ds, string columnId, string columnParentId, string columnText, string groupImage)
        {
            // The relation named "MenuItemRelation" stays on the DataSet, so loading the same
            // DataSet twice fails on the duplicate name. This overload also adds constraints, so
            // ids must be unique and each non-null parent id must match an existing id, or Add
            // throws.
            ds.Relations.Add("MenuItemRelation", ds.Tables[0].Columns[columnId], ds.Tables[0].Columns[columnParentId]);

            MenuGroup rootGroup = new MenuGroup(this);
            this.RootGroup = rootGroup;
            // The new root is announced through ItemDataBound, not ItemCreated.
            this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(RootGroup));
            
            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                if (dataRow.IsNull(columnParentId))
                {
                    MenuItem newItem = new MenuItem();
                    newItem.Text = dataRow[columnText].ToString();
                    // Handlers see the item with its Text set, but before it joins the root group.
                    OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, dataRow));
                    rootGroup.AddItem(newItem);
                    RecursivelyPopulate(dataRow, newItem, columnText, groupImage);
                }
            }
        }

        /// <summary>
        /// useDataSource decides what makes the enumerator non-null: the DataSource itself, or a
        /// VirtualDataSource sized by the current item count. Either way the DataSource type then
        /// decides whether the tree is rebuilt from data; with no matching type the existing tree
        /// only goes through the setup steps and templates.
        /// </summary>
        private void CreateControlHierarchy(bool useDataSource)
        {
            object enumerator = null;
            int count = -1;
            if (!useDataSource)
            {
                if (this._MenuItems != null)
                    count = this._MenuItems.Count;
                else
                    count = 0;
                if (count != -1)
                {
                    enumerator = new Utility.VirtualDataSource(count);
                }
            }
            else
            {
                enumerator = DataSource;
            }
            if (enumerator != null)
            {
                // DataSet and DataTable share one path: a single-table DataSet uses that table, a
                // multi-table one the table named by DataMember.
                if (DataSource is DataSet || DataSource is DataTable)
                {
                    DataSet dataSet = null;
                    DataTable dataTable = null;

                    if (DataSource is DataSet)
                    {
                        dataSet = (DataSet)DataSource;

                        if (dataSet.Tables.Count <= 0)
                        {
                            throw new Exception("Cannot databind r.a.d.menu - the DataSet defined in DataSource has no tables.");
                        }

                        if (dataSet.Tables.Count > 1)
                        {
                            if (DataMember != string.Empty)
                                dataTable = dataSet.Tables[DataMember];
                        }
                        else
                            dataTable = dataSet.Tables[0];
                    }
                    else
                        dataTable = (DataTable)DataSource;

                    // Both field names must be set and present as columns, otherwise a plain
                    // Exception ends binding before the tree is touched.
                    if (string.Empty == DataFieldID || string.Empty == DataFieldParentID)
                    {
                        throw new Exception("Cannot databind r.a.d.menu - the DataFieldID and DataFieldParentID properties must be correctly set.");
                    }
                    if (!dataTable.Columns.Contains(DataFieldID) || !dataTable.Columns.Contains(DataFieldParentID))
                    {
                        throw new Exception("Cannot databind r.a.d.menu - the columns specified in the DataFieldID or DataFieldParentID don't exist in the dataset.");
                    }

                    // The tree and both lookup tables are replaced only after the checks pass.
                    this.RootGroup = new MenuGroup(null, 0);
                    this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(RootGroup));
                    this._MenuGroups.Clear();
                    this._MenuItems.Clear();
                    string selector = DataFieldParentID;
                    // Root selection with DataFieldParentID "ParentID": a null root value gives
                    // "ParentID IS NULL", "top" on a string column gives "ParentID= 'top'", and
                    // "0" on an int column gives "ParentID = 0". Single quotes in the value are
                    // doubled.
                    if (DataFieldParentRootValue == null)
                    {
                        selector += " IS NULL";
                    }
                    else
                    {
                        Type direType = dataTable.Columns[DataFieldParentID].DataType;
                        if (direType == typeof(string) || direType == typeof(char))
                        {
                            selector = selector + "= '" + DataFieldParentRootValue.Replace("'", "''") + "'";
                        }
                        else
                        {
                            try
                            {
                                // A Guid column is compared with the quoted root value. Other
                                // types are parsed as int.
                                if (direType == typeof(Guid))
                                {
                                    selector = selector + " = '" + DataFieldParentRootValue.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    // Columns that are not string, char or Guid are compared as
                                    // Int32. Text that is not an integer becomes a FormatException
                                    // with its own message, while a number outside the Int32 range
                                    // raises OverflowException, which passes through.
                                    int i = Int32.Parse(DataFieldParentRootValue);
                                    selector = selector + " = " + i;
                                }
                            }
                            catch (FormatException fx)
                            {
                                string msg = "Column " + DataFieldID + "is of type " + direType.ToString() + ".";
                                msg += " r.a.d.menu does not support this type for binding.";
                                throw new FormatException(msg, fx);
                            }
                        }
                    }
                    // Each root row starts a recursive build that finds its children with
                    // Table.Select.
                    DataRow[] parentRows = dataTable.Select(selector);

                    for (int i = 0; i < parentRows.Length; i++)
                    {
                        this.RecursivelyPopulate(this.RootGroup, parentRows[i]);
                    }
                }
                else if (DataSource is DataView)
                {
                    // Same checks and root selection as the table path, but rows are taken through
                    // the view's RowFilter.
                    DataView dataView = (DataView)DataSource;

                    if (string.Empty == DataFieldID || string.Empty == DataFieldParentID)
                    {
                        throw new Exception("Cannot databind r.a.d.menu - the DataFieldID and DataFieldParentID properties must be correctly set.");
                    }

                    if (!dataView.Table.Columns.Contains(DataFieldID) || !dataView.Table.Columns.Contains(DataFieldParentID))
                    {
                        throw new Exception("Cannot databind r.a.d.menu - the columns specified in the DataFieldID or DataFieldParentID don't exist in the dataset.");
                    }

                    this.RootGroup = new MenuGroup(null, 0);
                    this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(RootGroup));
                    this._MenuGroups.Clear();
                    this._MenuItems.Clear();
                    // The caller's RowFilter is saved and put back after the build, since the root
                    // filter and every recursive child filter overwrite it.
                    string originalRowFilterExpression = ((DataView)DataSource).RowFilter;
                    string rowFilterExpression = DataFieldParentID;
                    if (DataFieldParentRootValue == null)
                    {
                        rowFilterExpression = DataFieldParentID + " IS NULL";
                    }
                    else
                    {
                        Type direType = dataView.Table.Columns[DataFieldParentID].DataType;
                        if (direType == typeof(string) || direType == typeof(char))
                        {
                            rowFilterExpression = rowFilterExpression + "= '" + DataFieldParentRootValue.Replace("'", "''") + "'";
                        }
                        else
                        {
                            try
                            {
                                if (direType == typeof(Guid))
                                {
                                    rowFilterExpression = rowFilterExpression + " = '" + DataFieldParentRootValue.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    int i = Int32.Parse(DataFieldParentRootValue);
                                    rowFilterExpression = rowFilterExpression + " = " + i;
                                }
                            }
                            catch (FormatException fx)
                            {
                                string msg = "Column " + DataFieldID + "is of type " + direType.ToString() + ".";
                                msg += " r.a.d.menu does not support this type for binding.";
                                throw new FormatException(msg, fx);
                            }
                        }
                    }
                    dataView.RowFilter = rowFilterExpression;
                    DataRowView[] dataRows = new DataRowView[dataView.Count];
                    // Rows are copied out first, because each recursive call changes the same
                    // view's filter, which would alter the view while it is being iterated.
                    dataView.CopyTo(dataRows, 0);
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        this.RecursivelyPopulate(this.RootGroup, dataRows[i]);
                    }

                    dataView.RowFilter = originalRowFilterExpression;
                }
                else if (DataSource is XmlDocument)
                {
                    // An XmlDocument source goes through LoadXmlString, which also creates the
                    // template controls.
                    this.LoadXmlString(((XmlDocument)DataSource).OuterXml);
                }
                // Whichever branch ran, including none, the tree is finished the same way: links
                // and levels, IDs without overriding, lookup tables, then template controls.
                this.InitControlTree(RootGroup);
                this.SetIDs(this.RootGroup, false);
                this.InitLinearCollections(null);
                this.InstantiateItemsTemplates();
            }
        }

        /// <summary>
        /// Builds a candidate child group for item from the related rows and attaches it, with
        /// groupImage as the item's RightLogo, only when at least one child was found.
        /// ItemDataBound is raised for the group even when it ends up unused.
        /// </summary>
        private void RecursivelyPopulate(DataRow dbRow, MenuItem item, string columnText, string groupImage)
        {
            MenuGroup newGroup = new MenuGroup(this);
            this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(newGroup));
            foreach (DataRow dataRow in dbRow.GetChildRows("MenuItemRelation"))
            {
                MenuItem newItem = new MenuItem();
                newItem.Text = dataRow[columnText].ToString();
                this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, dataRow));
                newGroup.AddItem(newItem);
                this.RecursivelyPopulate(dataRow, newItem, columnText, groupImage);
            }
            if (newGroup.Items.Count > 0)
            {
                item.RightLogo = groupImage;
                item.ChildGroup = newGroup;
            }
        }

        /// <summary>
        /// Adds one item for the row to group, sets it up from the row's columns, then finds its
        /// children in the same DataView and recurses into each.
        /// </summary>
        private void RecursivelyPopulate(MenuGroup group, DataRowView dataRow)
        {
            DataRow row = dataRow.Row;
            MenuItem newItem = new MenuItem(group);
            if (row.Table.Columns.Contains(DataFieldID) && !row.IsNull(DataFieldID))
            {
                string desiredInternalID = Convert.ToString(dataRow[DataFieldID]);
                // IDs starting with a letter become the InternalID unless they are JavaScript
                // reserved words, which throw. Other IDs are stored as ID with an "i" prefix, so
                // 42 becomes "i42", and SetIDs later keeps it.
                if (Char.IsLetter(desiredInternalID[0]))
                {
                    if (!Utility.CheckIfJSReservedWord(desiredInternalID))
                    {
                        newItem.InternalID = desiredInternalID;
                    }
                    else
                    {
                        throw new Exception("The ID: '" + desiredInternalID + "' is not valid because it matches JavaScript reserved word.");
                    }
                }
                else
                {
                    newItem.ID = "i" + desiredInternalID;
                }
            }
            ItemDataSetup(group, newItem, row);
            group.Items.Add(newItem);
            // Raised after the item has its column values and sits in its group.
            OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, row));

            MenuGroup newGroup = null;
            string selector = DataFieldParentID;
            // Children are found by comparing the parent column with this row's ID, formatted by
            // the ID column's type: quoted for string, char and Guid, as in "ParentID= 'abc'",
            // otherwise as Int32, as in "ParentID = 7".
            Type direType = row.Table.Columns[DataFieldID].DataType;
            if (direType == typeof(string) || direType == typeof(char) || direType == typeof(Guid))
            {
                selector = selector + "= '" + Convert.ToString(dataRow[DataFieldID]).Replace("'", "''") + "'";
            }
            else
            {
                try
                {
                    // Convert.ToInt32 rounds fractional values, taking halves to the even
                    // neighbour, so 7.5 and 8.5 both select children of 8.
                    int i = Convert.ToInt32(dataRow[DataFieldID]);
                    selector = selector + " = " + i;
                }
                catch (FormatException fx)
                {
                    string msg = "Column " + DataFieldID + "is of type " + direType.ToString() + ".";
                    msg += " r.a.d.menu does not support this type for binding.";
                    throw new FormatException(msg, fx);
                }
            }
            string originalRowFilterExpression = dataRow.DataView.RowFilter;
            // The filter is replaced for the child lookup and restored before returning, so the
            // caller keeps working from its own snapshot of rows.
            dataRow.DataView.RowFilter = selector;

            DataRowView[] drvChildren = new DataRowView[dataRow.DataView.Count];
            dataRow.DataView.CopyTo(drvChildren, 0);
            // A child group is created only when children exist, so leaf items keep no child
            // group.
            if (drvChildren.Length > 0)
            {
                newGroup = newItem.AddChildGroup();
                OnItemDataBound(new MenuEntityInstantiatedEventArgs(newGroup));
            }
            for (int i = 0; i < drvChildren.Length; i++)
            {
                this.RecursivelyPopulate(newGroup, drvChildren[i]);
            }
            dataRow.DataView.RowFilter = originalRowFilterExpression;
        }

        /// <summary>
        /// Same build as the DataRowView version, but child rows come from Table.Select, so no view
        /// filter is changed or restored.
        /// </summary>
        private void RecursivelyPopulate(MenuGroup group, DataRow dataRow)
        {
            MenuItem newItem = new MenuItem(group);

            if (dataRow.Table.Columns.Contains(DataFieldID) && !dataRow.IsNull(DataFieldID))
            {
                string desiredInternalID = Convert.ToString(dataRow[DataFieldID]);
                if (Char.IsLetter(desiredInternalID[0]))
                {
                    if (!Utility.CheckIfJSReservedWord(desiredInternalID))
                    {
                        newItem.InternalID = desiredInternalID;
                    }
                    else
                    {
                        throw new Exception("The ID: '" + desiredInternalID + "' is not valid because it matches JavaScript reserved word.");
                    }
                }
                else
                {
                    newItem.ID = "i" + desiredInternalID;
                }
            }
            ItemDataSetup(group, newItem, dataRow);
            group.Items.Add(newItem);
            this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, dataRow));

            MenuGroup newGroup = null;
            string selector = DataFieldParentID;
            Type direType = dataRow.Table.Columns[DataFieldID].DataType;
            if (direType == typeof(string) || direType == typeof(char) || direType == typeof(Guid))
            {
                selector = selector + "= '" + Convert.ToString(dataRow[DataFieldID]).Replace("'", "''") + "'";
            }
            else
            {
                try
                {
                    int i = Convert.ToInt32(dataRow[DataFieldID]);
                    selector = selector + " = " + i;
                }
                catch (FormatException fx)
                {
                    string msg = "Column " + DataFieldID + "is of type " + direType.ToString() + ".";
                    msg += " r.a.d.menu does not support this type for binding.";
                    throw new FormatException(msg, fx);
                }
            }
            DataRow[] children = dataRow.Table.Select(selector);
            if (children.Length > 0)
            {
                newGroup = newItem.AddChildGroup();
                OnItemDataBound(new MenuEntityInstantiatedEventArgs(newGroup));
            }
            for (int i = 0; i < children.Length; i++)
            {
                this.RecursivelyPopulate(newGroup, children[i]);
            }
        }

        /// <summary>
        /// Copies optional columns onto the item by exact column name; a missing column or a DBNull
        /// cell leaves that property as it was. Conversions can throw, for example "abc" in a Width
        /// column fails Convert.ToInt32.
        /// </summary>
        private void ItemDataSetup(MenuGroup group, MenuItem menuItem, DataRow dataRow)
        {
            DataColumnCollection col = dataRow.Table.Columns;
            if (col.Contains("TemplateID") && !dataRow.IsNull("TemplateID"))
            {
                menuItem.TemplateID = Convert.ToString(dataRow["TemplateID"]);
            }
            if (col.Contains("Width") && !dataRow.IsNull("Width"))
            {
                menuItem.Width = Convert.ToInt32(dataRow["Width"]);
            }
            if (col.Contains("Height") && !dataRow.IsNull("Height"))
            {
                menuItem.Height = Convert.ToInt32(dataRow["Height"]);
            }
            if (col.Contains("Image") && !dataRow.IsNull("Image"))
            {
                menuItem.Image = Convert.ToString(dataRow["Image"]);
            }
            if (col.Contains("ImageDisabled") && !dataRow.IsNull("ImageDisabled"))
            {
                menuItem.ImageDisabled = Convert.ToString(dataRow["ImageDisabled"]);
            }
            if (col.Contains("ImageClicked") && !dataRow.IsNull("ImageClicked"))
            {
                menuItem.ImageClicked = Convert.ToString(dataRow["ImageClicked"]);
            }
            if (col.Contains("ImageOver") && !dataRow.IsNull("ImageOver"))
            {
                menuItem.ImageOver = Convert.ToString(dataRow["ImageOver"]);
            }
            if (col.Contains("LeftLogo") && !dataRow.IsNull("LeftLogo"))
            {
                menuItem.LeftLogo = Convert.ToString(dataRow["LeftLogo"]);
            }
            if (col.Contains("LeftLogoOver") && !dataRow.IsNull("LeftLogoOver"))
            {
                menuItem.LeftLogoOver = Convert.ToString(dataRow["LeftLogoOver"]);
            }
            if (col.Contains("LeftLogoDisabled") && !dataRow.IsNull("LeftLogoDisabled"))
            {
                menuItem.LeftLogoDisabled = Convert.ToString(dataRow["LeftLogoDisabled"]);
            }
            if (col.Contains("LeftLogoClicked") && !dataRow.IsNull("LeftLogoClicked"))
            {
                menuItem.LeftLogoClicked = Convert.ToString(dataRow["LeftLogoClicked"]);
            }
            if (col.Contains("RightLogo") && !dataRow.IsNull("RightLogo"))
            {
                menuItem.RightLogo = Convert.ToString(dataRow["RightLogo"]);
            }
            if (col.Contains("RightLogoOver") && !dataRow.IsNull("RightLogoOver"))
            {
                menuItem.RightLogoOver = Convert.ToString(dataRow["RightLogoOver"]);
            }
            if (col.Contains("RightLogoDisabled") && !dataRow.IsNull("RightLogoDisabled"))
            {
                menuItem.RightLogoDisabled = Convert.ToString(dataRow["RightLogoDisabled"]);
            }
            if (col.Contains("RightLogoClicked") && !dataRow.IsNull("RightLogoClicked"))
            {
                menuItem.RightLogoClicked = Convert.ToString(dataRow["RightLogoClicked"]);
            }
            if (col.Contains("CssClass") && !dataRow.IsNull("CssClass"))
            {
                menuItem.CssClass = Convert.ToString(dataRow["CssClass"]);
            }
            if (col.Contains("LevelCss") && !dataRow.IsNull("LevelCss"))
            {
                menuItem.LevelCss = Convert.ToString(dataRow["LevelCss"]);
            }
            if (col.Contains("CssClassOver") && !dataRow.IsNull("CssClassOver"))
            {
                menuItem.CssClassOver = Convert.ToString(dataRow["CssClassOver"]);
            }
            if (col.Contains("CssClassClicked") && !dataRow.IsNull("CssClassClicked"))
            {
                menuItem.CssClassClicked = Convert.ToString(dataRow["CssClassClicked"]);
            }
            if (col.Contains("CssClassDisabled") && !dataRow.IsNull("CssClassDisabled"))
            {
                menuItem.CssClassDisabled = Convert.ToString(dataRow["CssClassDisabled"]);
            }
            if (col.Contains("TextAlign") && !dataRow.IsNull("TextAlign"))
            {
                menuItem.TextAlign = Convert.ToString(dataRow["TextAlign"]);
            }
            // Item text comes only from a column literally named "Text" on this path.
            if (col.Contains("Text") && !dataRow.IsNull("Text"))
            {
                menuItem.Text = Convert.ToString(dataRow["Text"]);
            }
            if (col.Contains("LeftLogoWidth") && !dataRow.IsNull("LeftLogoWidth"))
            {
                menuItem.LeftLogoWidth = Convert.ToString(dataRow["LeftLogoWidth"]);
            }
            if (col.Contains("LeftLogoHeight") && !dataRow.IsNull("LeftLogoHeight"))
            {
                menuItem.LeftLogoHeight = Convert.ToString(dataRow["LeftLogoHeight"]);
            }
            if (col.Contains("RightLogoWidth") && !dataRow.IsNull("RightLogoWidth"))
            {
                menuItem.RightLogoWidth = Convert.ToString(dataRow["RightLogoWidth"]);
            }
            if (col.Contains("RightLogoHeight") && !dataRow.IsNull("RightLogoHeight"))
            {
                menuItem.RightLogoHeight = Convert.ToString(dataRow["RightLogoHeight"]);
            }
            if (col.Contains("Href") && !dataRow.IsNull("Href"))
            {
                menuItem.Href = Convert.ToString(dataRow["Href"]);
            }
            if (col.Contains("Target") && !dataRow.IsNull("Target"))
            {
                menuItem.Target = Convert.ToString(dataRow["Target"]);
            }
            if (col.Contains("ImageAlt") && !dataRow.IsNull("ImageAlt"))
            {
                menuItem.ImageAlt = Convert.ToString(dataRow["ImageAlt"]);
            }
            if (col.Contains("ImageLongDesc") && !dataRow.IsNull("ImageLongDesc"))
            {
                menuItem.ImageLongDesc = Convert.ToString(dataRow["ImageLongDesc"]);
            }
            if (col.Contains("ImageWidth") && !dataRow.IsNull("ImageWidth"))
            {
                menuItem.ImageWidth = Convert.ToString(dataRow["ImageWidth"]);
            }
            if (col.Contains("ImageHeight") && !dataRow.IsNull("ImageHeight"))
            {
                menuItem.ImageHeight = Convert.ToString(dataRow["ImageHeight"]);
            }
            if (col.Contains("Key") && !dataRow.IsNull("Key"))
            {
                menuItem.Key = Convert.ToString(dataRow["Key"]);
            }
            if (col.Contains("ToolTip") && !dataRow.IsNull("ToolTip"))
            {
                menuItem.ToolTip = Convert.ToString(dataRow["ToolTip"]);
            }
            if (col.Contains("Value") && !dataRow.IsNull("Value"))
            {
                menuItem.Value = Convert.ToString(dataRow["Value"]);
            }
            if (col.Contains("StatusBarTip") && !dataRow.IsNull("StatusBarTip"))
            {
                menuItem.StatusBarTip = Convert.ToString(dataRow["StatusBarTip"]);
            }
            if (col.Contains("Category") && !dataRow.IsNull("Category"))
            {
                menuItem.Category = Convert.ToString(dataRow["Category"]);
            }
            if (col.Contains("AccessKey") && !dataRow.IsNull("AccessKey"))
            {
                menuItem.AccessKey = Convert.ToString(dataRow["AccessKey"]);
            }
            if (col.Contains("TabIndex") && !dataRow.IsNull("TabIndex"))
            {
                menuItem.TabIndex = Convert.ToInt32(dataRow["TabIndex"]);
            }
            // Boolean columns go through Convert.ToBoolean: true and false values, the strings
            // "True" and "False" in any case, or numbers where any nonzero value means true.
            if (col.Contains("AltKey") && !dataRow.IsNull("AltKey"))
            {
                menuItem.AltKey = Convert.ToBoolean(dataRow["AltKey"]);
            }
            if (col.Contains("CtrlKey") && !dataRow.IsNull("CtrlKey"))
            {
                menuItem.CtrlKey = Convert.ToBoolean(dataRow["CtrlKey"]);
            }
            if (col.Contains("PostBack") && !dataRow.IsNull("PostBack"))
            {
                menuItem.PostBack = Convert.ToBoolean(dataRow["PostBack"]);
            }
            if (col.Contains("Enabled") && !dataRow.IsNull("Enabled"))
            {
                menuItem.Enabled = Convert.ToBoolean(dataRow["Enabled"]);
            }
            if (col.Contains("NoWrap") && !dataRow.IsNull("NoWrap"))
            {
                menuItem.NoWrap = Convert.ToBoolean(dataRow["NoWrap"]);
            }
            if (col.Contains("Visible") && !dataRow.IsNull("Visible"))
            {
                menuItem.Visible = Convert.ToBoolean(dataRow["Visible"]);
            }
            if (col.Contains("Selected") && !dataRow.IsNull("Selected"))
            {
                menuItem.Selected = Convert.ToBoolean(dataRow["Selected"]);
            }
            if (col.Contains("OnClientClick") && !dataRow.IsNull("OnClientClick"))
            {
                menuItem.OnClientClick = Convert.ToString(dataRow["OnClientClick"]);
            }
        }
        #endregion

        /// <summary>
        /// Exposes the protected DesignMode flag to other classes in the assembly.
        /// </summary>
        internal bool IsDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        #endregion
        [
        DefaultValue(""),
        Category("Behavior"),
        Description("Gets or sets the name of the validation group to which this validation control belongs."),
        Bindable(true)
        ]
        public string ValidationGroup
        {
            get
            {
                // Used by GetPostBackOptionsClientString to choose which validators run on the
                // client before posting back.
                object validationGroup = ViewState["ValidationGroup"];
                if (validationGroup != null)
                {
                    return (string)validationGroup;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["ValidationGroup"] = value;
            }
        }

        [
        DefaultValue(""),
        Category("Behavior"),
        UrlProperty("*.aspx"),
        Editor("System.Web.UI.Design.UrlEditor", typeof(System.Drawing.Design.UITypeEditor)),
        Themeable(false)
        ]

        public virtual string PostBackUrl
        {
            get
            {
                // When set, GetPostBackOptionsClientString makes the postback target this page
                // through the options' ActionUrl.
                string postBackUrl = (string)ViewState["PostBackUrl"];
                if (postBackUrl != null)
                {
                    return postBackUrl;
                }
                return string.Empty;
            }
            set
            {
                ViewState["PostBackUrl"] = value;
            }
        }

        /// <summary>
        /// Builds the client call that posts back to this control with the item's client ID as
        /// argument; RaisePostBackEvent receives that argument and looks the item up with
        /// FindItemById.
        /// </summary>
        internal virtual string GetPostBackOptionsClientString(string menuItemClientID)
        {
            PostBackOptions postbackOptions = new PostBackOptions(this);
            postbackOptions.ClientSubmit = true;
            if (Page != null)
            {
                // Client validation is requested only when CausesValidation is on and the group
                // has at least one validator.
                if (CausesValidation && Page.GetValidators(this.ValidationGroup).Count > 0)
                {
                    postbackOptions.PerformValidation = true;
                    postbackOptions.ValidationGroup = this.ValidationGroup;
                }
                if (!String.IsNullOrEmpty(this.PostBackUrl))
                {
                    // The URL is resolved against this control and path-encoded before use as the
                    // post target.
                    postbackOptions.ActionUrl = HttpUtility.UrlPathEncode(ResolveClientUrl(PostBackUrl));
                }
            }
            postbackOptions.Argument = menuItemClientID;
            return this.Page.ClientScript.GetPostBackEventReference(postbackOptions);
        }

        private void SetModified(string PropName)
        {
        }

        internal ListDictionary arrSetProperties;
        #region iwebpart

        /// <summary>
        /// After the base check, binds each child control once; the flag is shared with
        /// PerformDataBinding, so children are not bound twice in one pass.
        /// </summary>
        protected override void EnsureDataBound()
		{
			base.EnsureDataBound();
		    if (!this._subControlsDataBound)
		    {
		        foreach (Control control in this.Controls)
		        {
		            control.DataBind();
		        }
		        this._subControlsDataBound = true;
		    }
		}

		/// <summary>
		/// Binds the hierarchical data first, then picks one of three cases: a control bound
		/// earlier that has since lost its source clears its children; a control with a source
		/// rebuilds template controls with binding; otherwise the existing children are bound once.
		/// </summary>
		protected override void PerformDataBinding()
		{ 	
		    base.PerformDataBinding();
		    this.DataBindItemsRecursive();
		    if (!this.DesignMode && this._dataBound && string.IsNullOrEmpty(this.DataSourceID) && DataSource == null)
		    {
		        this.Controls.Clear();
		        this.ClearChildViewState();
		        this.TrackViewState();
                this.ChildControlsCreated = true;
                return;
		    }
            else if( !string.IsNullOrEmpty(this.DataSourceID) || DataSource != null)
            {
				this.Controls.Clear();					
				this.ClearChildState();
	            this.TrackViewState();
				this.CreateItemsTemplatesHierarchy(true);
				this.ChildControlsCreated = true;
				this._dataBound = true;                
		    }
		    else if (!this._subControlsDataBound)
		    {
		        foreach (Control control in this.Controls)
		        {
		            control.DataBind();
		        }
		    }
		    this._subControlsDataBound = true;
		}

		/// <summary>
		/// Reads the hierarchical view for DataPath, which is always empty, and walks it from the
		/// root; having a source but no view throws InvalidOperationException.
		/// </summary>
		private void DataBindItemsRecursive()
		{
            System.Web.UI.HierarchicalDataSourceView dataSourceView = this.GetData(this.DataPath);
            if (this.IsBoundUsingDataSourceID || (DataSource != null))
			{
                if (dataSourceView == null)
                {
                    string id = this.ID;

                    throw new InvalidOperationException("Null DataSource");
                }

                System.Web.UI.IHierarchicalEnumerable hierarchicalEnumerable = dataSourceView.Select();

                if (hierarchicalEnumerable != null)
				{
                    if (this.IsBoundUsingDataSourceID)
                    {
                        object ds = GetDataSource();
                        System.Web.UI.WebControls.SiteMapDataSource siteMapDS = ds as System.Web.UI.WebControls.SiteMapDataSource;
                        if (siteMapDS != null)
                        {
                            System.Web.SiteMapNode currentNode = siteMapDS.Provider.CurrentNode;
                            string currentURL = string.Empty;
                            if (currentNode != null)
                            {
                                currentURL = currentNode.Url;
                            }
                        }
                    }
                    this.DataBindRecursive(hierarchicalEnumerable, null, 0);
					
				}
			}
		}

        /// <summary>
        /// Chooses the group to fill: the root for the top call or while the root has no items, the
        /// given group, or the given item's ChildGroup. One item is then added per data object.
        /// </summary>
        private void DataBindRecursive(System.Web.UI.IHierarchicalEnumerable enumerable, object parentItem, int level)
		{
			MenuGroup rootGroup = null;
            if (((parentItem == null) && (level == 0)) || this.RootGroup.Items.Count < 1)
			{
                rootGroup = this.RootGroup;
			}
			else if (parentItem is MenuGroup)
			{
                rootGroup = (MenuGroup)parentItem;
			}
			else if (parentItem is MenuItem)
			{
				rootGroup = ((MenuItem)parentItem).ChildGroup;
                rootGroup.ParentItem = (MenuItem)parentItem;
			}

            rootGroup.ParentMenu = this;
			
			
			foreach (object obj in enumerable)
			{
                System.Web.UI.IHierarchyData hierarchyData = enumerable.GetHierarchyData(obj);
				string name = null;
				string value = null;
				string navigateUrl = string.Empty;
				bool enabled = true;
				string toolTip = string.Empty;
				string type = string.Empty;
				type = hierarchyData.Type;
				if (hierarchyData.Item is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)hierarchyData.Item;
					// XML data: a Menu element applies its ID and restarts at the root, a Group
					// element copies attributes onto the current group, and an Item element
					// appends an item and recurses into it; any other element type throws.
					if (type == "Menu")
					{
						this.SetElementFromXml(xmlElement);
						if (hierarchyData.HasChildren)
						{
                            System.Web.UI.IHierarchicalEnumerable newEnumerator = hierarchyData.GetChildren();
							if (newEnumerator != null)
							{
								this.DataBindRecursive(newEnumerator, null, 0);
							}
						}
					}
					else if (type == "Group")
					{

						rootGroup.SetOnlyAttributes(xmlElement);
						this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(rootGroup, hierarchyData.Item));
						if (hierarchyData.HasChildren)
						{
                            System.Web.UI.IHierarchicalEnumerable newEnumerator = hierarchyData.GetChildren();
							if (newEnumerator != null)
							{
								this.DataBindRecursive(newEnumerator, rootGroup, level);
							}
						}
					}
					else if (type == "Item")
					{
						MenuItem newItem = null;
						newItem = rootGroup.AddItem();
                        newItem.SetOnlyAttributes(xmlElement);
						this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, hierarchyData.Item));
						if (hierarchyData.HasChildren)
						{
                            System.Web.UI.IHierarchicalEnumerable newEnumerator = hierarchyData.GetChildren();
							if (newEnumerator != null)
							{
                                this.DataBindRecursive(newEnumerator, newItem, level++);
							}
						}

					}
					else
					{
						throw new Exception("Type { " + type + " } used in the content file is not allowed!");
					}
				}
                else if (obj is System.Web.UI.INavigateUIData)
				{
                    // Navigation data such as site map nodes: Name becomes the Text, falling back
                    // to ToString, NavigateUrl the Href, Value the Value, and Description the
                    // ToolTip.
                    System.Web.UI.INavigateUIData nav = (System.Web.UI.INavigateUIData)obj;
					name = nav.Name;
					value = nav.Value;
					navigateUrl = nav.NavigateUrl;
					toolTip = nav.Description;

					if (name == null)
					{
						name = obj.ToString();
					}
					MenuItem newItem = null;
					if (name != null)
					{
						newItem = rootGroup.AddItem();
						newItem.Text = name;
						newItem.Href = navigateUrl;
						newItem.Value = value;
						newItem.ToolTip = toolTip;
						newItem.Level = level;
					}
					
						
					if (newItem != null)
					{
						newItem.Enabled = enabled;
						// The data item is attached only while ItemDataBound runs, so handlers can
						// read it, and is cleared afterwards.
						newItem.SetDataBound(true);
						newItem.SetDataItem(hierarchyData.Item);
                        this.OnItemDataBound(new MenuEntityInstantiatedEventArgs(newItem, hierarchyData.Item));
						newItem.SetDataItem(null);

						if (hierarchyData.HasChildren)
						{
                            System.Web.UI.IHierarchicalEnumerable newEnumerator = hierarchyData.GetChildren();
							if (newEnumerator != null)
							{
                                this.DataBindRecursive(newEnumerator, newItem, level++);
							}
						}
					}					
				}
			}
		}

		/// <summary>
		/// Skipped entirely when there are no templates; otherwise the walk starts at the root's
		/// items with this control as parent.
		/// </summary>
		private void CreateItemsTemplatesHierarchy(bool dataBinding)
		{
            if (this.MenuTemplates.Count > 0)
			{
                this.CreateTemplatedControls(null, this, dataBinding);
			}
		}

        /// <summary>
        /// Uses reflection to construct the configured writer type from a TextWriter, falling back
        /// to a plain HtmlTextWriter when that type has no such constructor.
        /// </summary>
        private HtmlTextWriter GetDesignTimeWriter(StringWriter stringWriter)
        {
            Type[] ctorParams = new Type[] { typeof(TextWriter) };
            ConstructorInfo ctor = _designTimeTextWriterType.GetConstructor(ctorParams);
            if (ctor == null)
            {
                return new HtmlTextWriter(stringWriter);
            }
            object[] args = new object[] { stringWriter };
            return (HtmlTextWriter)ctor.Invoke(args);
        }

		/// <summary>
		/// Recursive. A templated item gets a TemplateContainer named by its InternalID, added
		/// under the current parent and bound when dataBinding is true; the containers of its
		/// descendants nest inside it, while non-templated items pass their parent down unchanged.
		/// </summary>
		private void CreateTemplatedControls(MenuItem item, Control parent, bool dataBinding)
		{
			Control itemParent = parent;
			MenuItemCollection SubGroup = null;
			MenuTemplate itemTemplate = null;

			if (item != null)
			{				
				string itemTemplateID = item.TemplateID;
                if (itemTemplateID != null && itemTemplateID != string.Empty && this.MenuTemplates[itemTemplateID] != null)
				{
                    itemTemplate = MenuTemplates[itemTemplateID];
					itemParent = new TemplateContainer(item);
					itemParent.ID = item.InternalID;
					itemTemplate.Content.InstantiateIn(itemParent);
					parent.Controls.Add(itemParent);
					if (dataBinding)
					{
						itemParent.DataBind();
					}
				}
				SubGroup = item.ChildGroup.Items;
			}
			else
			{
				SubGroup = this.RootGroup.Items;
			}
			foreach (MenuItem childItem in SubGroup)
			{
				if (itemParent == null)
				{
					itemParent = parent;
				}
				CreateTemplatedControls(childItem, itemParent, dataBinding);
			}
		}
		#endregion

		#region not_used_iwebpart_members
		/// <summary>
		/// Gets or sets the description of the Web Server Control.
		/// </summary>
		public string Description
		{
			get
			{
				// IWebPart members kept in ViewState; each unset string reads as empty.
				object desc = ViewState["Description"];
				if (desc == null)
				{
					return string.Empty;
				}
				return (string) desc;
			}
			set
			{
				ViewState["Description"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the title of the Web Server Control.
		/// </summary>
		public string Title
		{
			get
			{
				object title = ViewState["Title"];
				if (title == null)
				{
					return string.Empty;
				}
				return (string) title;
			}
			set
			{
				ViewState["Title"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Web Server Control associated subtitle.
		/// </summary>
		public string Subtitle
		{
			get 
			{
				// Read-only; unset gives the literal "My Subtitle".
				object subt = ViewState["Subtitle"];
				if (subt == null)
				{
					return "My Subtitle";
				}
				return (string) subt;
			}
		}

		/// <summary>
		/// Gets or sets the Web Server Control associated title icon image url.
		/// </summary>
		public string TitleIconImageUrl
		{
			get
			{
				object titleiconimageurl = ViewState["TitleIconImageUrl"];
				if (titleiconimageurl == null)
				{
					return string.Empty;
				}
				return (string) titleiconimageurl;
			}
			set
			{
				ViewState["TitleIconImageUrl"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Web Server Control title hyperlink url.
		/// </summary>
		public string TitleUrl
		{
			get
			{
				object titleurl = ViewState["TitleUrl"];
				if (titleurl == null)
				{
					return string.Empty;
				}
				return (string) titleurl;
			}
			set
			{
				ViewState["TitleUrl"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Web Server Control title icon image url.
		/// </summary>
		public string CatalogIconImageUrl
		{
			get
			{
				object catalogiconimageurl = ViewState["CatalogIconImageUrl"];
				if (catalogiconimageurl == null)
				{
					return string.Empty;
				}
				return (string) catalogiconimageurl;
			}
			set
			{
				ViewState["CatalogIconImageUrl"] = value;
			}
		}
        #endregion
        #region child_controls
        public override ControlCollection Controls
        {
            get
            {
                // Every read of Controls first ensures child controls exist, so even FindControl
                // or counting children can trigger CreateChildControls.
                EnsureChildControls();
                return base.Controls;
            }
        }
        #endregion
        #region iData

        /// <summary>
        /// Set by a source-driven PerformDataBinding. PerformDataBinding uses it to spot a control
        /// whose source has since gone, and GetDesignModeState resets it.
        /// </summary>
        bool _dataBound;
        /// <summary>
        /// Shared by EnsureDataBound and PerformDataBinding so child controls are bound only once.
        /// </summary>
        bool _subControlsDataBound;
        /// <summary>
        /// Writer type GetDesignTimeWriter constructs through reflection.
        /// </summary>
        Type _designTimeTextWriterType;

        private SymeZa.WebControls.Menu.BaseClasses.NormeLorItemBindingCollection _bindings;

        /// <summary>
        /// Gets or sets the data binding data sources or data controls to which a server control is bound.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Editor("System.Web.UI.Design.WebControls.MenuBindingsEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        MergableProperty(false),
        DefaultValue((string)null),
        Browsable(false)
        ]
        public SymeZa.WebControls.Menu.BaseClasses.NormeLorItemBindingCollection DataBindings
        {
            get
            {
                // Created on first read. If view state is already being tracked, the new
                // collection starts tracking at once so its later changes are saved.
                if (_bindings == null)
                {
                    _bindings = new WebControls.Menu.BaseClasses.NormeLorItemBindingCollection(this);
                    if (IsTrackingViewState)
                    {
                        ((IStateManager)_bindings).TrackViewState();
                    }
                }
                return _bindings;
            }
        }

        public string DataPath
        {
            get
            {
                // Always empty and ignores assignments, so GetData is always asked for the root
                // view.
                return string.Empty;
            }
            set
            {
            }
        }
		#endregion

        #region stylesheets
        private void RegisterStyles()
        {
        }
        
        /// <summary>
        /// Registers the style with the page header's stylesheet only when SupportsStyleSheets is
        /// true.
        /// </summary>
        private void RegisterStyle(Style style)
        {
            if (Page != null && this.SupportsStyleSheets)
            {
                Page.Header.StyleSheet.RegisterStyle(style, this);
            }
        }

        /// <summary>
        /// Throws when the page has no server-side head, because styles can only be registered
        /// through Page.Header.
        /// </summary>
        internal void EnsureRenderSettings()
        {
            if (this.Page != null)
            {
                if (this.Page.Header == null)
                {
                    throw new InvalidOperationException("The component needs a valid Header object. Please check if the <head runat=\"server\"> section of your page has the runat=\"Server\" attribute");
                }
                if (this.SupportsStyleSheets)
                {
                    this.RegisterStyles();
                }
            }
        }

        /// <summary>
        /// Returns True if page exists and Page.Header exists and Page.Header.StyleSheet exists and Page.Request.Browser.SupportsCss is true and Page.Page.IsCallback|IsCallBack is false.
        /// </summary>
        [
        DefaultValue(false)
        ]
        internal bool SupportsStyleSheets
        {
            get
            {
                // True only when the header has a stylesheet, the request's browser supports CSS
                // and the page is not handling a callback.
                if (Page.Header != null && Page.Header.StyleSheet != null && Page.Request != null && Page.Request.Browser != null && Page.Request.Browser.SupportsCss && !Page.Page.IsCallback)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion
        #region design_time
        [
        SecurityPermission(SecurityAction.Demand, Unrestricted = true)
        ]
        protected override IDictionary GetDesignModeState()
        {
            IDictionary dictionary = base.GetDesignModeState();

            // Children are built and bound so the design HTML includes template content.
            CreateChildControls();
            foreach (Control control in Controls)
            {
                control.DataBind();
            }

            // The HTML is captured before the placeholders below are added, so an empty menu
            // stores an empty string.
            dictionary["GetDesignTimeHtml"] = GetMenuDesignHtmlContent();

            // An empty menu gets five default items on its root and _dataBound is reset, so the
            // menu is no longer empty afterwards.
            if (this.IsEmpty)
            {
                this._dataBound = false;
                for (int i = 0; i < 5; i++)
                {
                    RootGroup.AddItem();
                }
            }

            return dictionary;
        }
        #endregion
	}
}
