/*
 * Holds one menu level: a list of MenuItem children plus display settings kept in a property bag
 * under short keys, where each getter falls back to a fixed default when its key is unset. Every
 * constructor points the item collection's ParentGroup back at this group, and a group links
 * upward to its parent item and to the top NormeLor menu. Its state moves through three formats:
 * view state as a Pair of bag state and item states, XML attributes written by
 * GetServerGroupAttributes and read back by SetOnlyAttributes, and a positional list from
 * GetClientGroupAttributes. SetElementFromXml applies the attributes before it builds the child
 * items.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Xml;
using SymeZa.WebControls.Menu.Editor;

namespace SymeZa.WebControls {
	/// <summary>
	/// Markup inside the tag is parsed into the Items property rather than added as child controls,
	/// and the control is hidden from the toolbox.
	/// </summary>
	[ParseChildren(true, "Items")]
	[ToolboxItem(false)]
	[PersistChildren(false)]
	public class MenuGroup : Control {

		#region Private Fields
		/// <summary>
		/// The item whose submenu this group is; it stays null for groups created without one, such
		/// as through the parameterless constructor.
		/// </summary>
		private MenuItem _ParentItem;
		/// <summary>
		/// The top menu, used for the Scrollable flag, the root-group check and item-created
		/// notifications; every use checks it for null first.
		/// </summary>
		private NormeLor _ParentMenu;
		/// <summary>
		/// Backing store for most public properties. A missing key makes the getter return its
		/// default, and that default must match the one GetServerGroupAttributes compares against,
		/// or the value is dropped when the group is written out.
		/// </summary>
		private SymeZa.WebControls.Menu.BaseClasses.PropertyBag _GroupProperties = new SymeZa.WebControls.Menu.BaseClasses.PropertyBag();
		private MenuItemCollection _Items = new MenuItemCollection();
		/// <summary>
		/// Stays -1 until a constructor or the Level setter assigns it; items added through AddItem
		/// or SetElementFromXml copy whatever value it holds at that moment.
		/// </summary>
		private int _GroupLevel = -1;
		#endregion

		#region Constructor

		/// <summary>
		/// Used by the markup parser. Wiring ParentGroup here means that items added straight
		/// through Items still know their group.
		/// </summary>
		public MenuGroup() {
			_Items.ParentGroup = this;
		}

		/// <summary>
		/// Level stays -1 and ParentItem stays null, so this form suits a group created directly
		/// under the menu.
		/// </summary>
		public MenuGroup(NormeLor parentMenu) {
			ParentMenu=parentMenu;
			_Items.ParentGroup=this;
		}

		/// <summary>
		/// The level comes from the parent's ItemLevelDown. With a null parentItem, both ParentMenu
		/// and the level keep their unset values.
		/// </summary>
		public MenuGroup(MenuItem parentItem) {
			_ParentItem = parentItem;
			if (parentItem != null) {
				_GroupLevel = parentItem.ItemLevelDown;
				_ParentMenu = parentItem.ParentMenu;
			}
			_Items.ParentGroup = this;
		}

		/// <summary>
		/// The explicit level replaces ItemLevelDown, while ParentMenu is still copied from the
		/// item when one is given.
		/// </summary>
		public MenuGroup(MenuItem parentItem, int defaultLevel) {
			_ParentItem = parentItem;
			if (parentItem != null) {
				_ParentMenu = parentItem.ParentMenu;
			}
			_Items.ParentGroup = this;
			_GroupLevel = defaultLevel;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Internal and hidden from the designer, so that view state and serialization reach the
		/// settings only through the bag.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal virtual SymeZa.WebControls.Menu.BaseClasses.PropertyBag Properties
		{
			get
			{
				return this._GroupProperties;
			}
		}

		[Category("Runtime")]
		[DefaultValue(null),Description("Gets or sets a reference to the top containing object in the control tree - the NormeLor instance."),Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NormeLor ParentMenu {
			get {
				return this._ParentMenu;
			}
			set {
				this._ParentMenu=value;
			}
		}

		[DefaultValue(-1),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Category("Runtime"),Description("Contains integer value, representing the current level in the control tree of the group instance.")]
		public int Level {
			get {
				return _GroupLevel;
			}
			set {
				_GroupLevel = value;
			}
		}

		[PersistenceMode(PersistenceMode.InnerDefaultProperty),Category("Runtime"),Description("An MenuItemCollection collection of all the Items in a particular MenuGroup."),Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItemCollection Items
		{
			get
			{
				return _Items;
			}
		}

		[Category("Runtime"),Description("Gets or sets a reference to the immediate parent in the control tree, contianing the MenuItem instance."),DefaultValue(null),Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuItem ParentItem {
			get {
				return _ParentItem;
			}
			set {
				_ParentItem=value;
			}
		}

		[DefaultValue(""),Category("Client-side events"),Description("The name of the Javascript function that will be called upon group visual expand."),Bindable(true)]
		public string OnClientGroupExpand {
			get
			{
				// A stored null and an unset key both come back as an empty string, which the
				// serializers read as "no handler".
				object objOnClientGroupExpand = Properties["CGE"];
				if (objOnClientGroupExpand == null)
				{
					return string.Empty;
				}
				else {
					return (string)objOnClientGroupExpand;
				}
			}
			set
			{
				Properties["CGE"] = value;
			}
		}

		/// <summary>
		/// Shares the "ID" key with ID, so setting either one changes both. Unlike ID, this getter
		/// does not check IsItemDefault and returns whatever value is stored.
		/// </summary>
		[Browsable(false),DefaultValue("")]
		internal string InternalID {
			get 
			{
				object objInternalID = Properties["ID"];
				if (objInternalID == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objInternalID;
				}
			}
			set
			{
				Properties["ID"] = (string)value;
			}
		}

		[Category("Behavior"),Description("The ID used to obtain a reference pointing to the MenuGroup at runtime."),DefaultValue("")]
		public  override string ID {
			get {
				object objID = Properties["ID"];
				// When the bag reports the entry as default, the getter returns empty even if a
				// value is stored.
				if (Properties.IsItemDefault("ID"))
				{
					return string.Empty;
				}
				else {
					if (objID == null)
					{
						return string.Empty;
					}
					else
					{
						return (string)objID;
					}
				}
			}
			set {
				Properties["ID"] = (string)value;
			}
		}

		/// <summary>
		/// The default of 5 also appears in DefaultValue and in GetServerGroupAttributes. All three
		/// must stay equal, or a non-default width could be left out of the XML.
		/// </summary>
		[DefaultValue(5),Category("Appearance"),Description("Specifies the width of the left cell of the MenuGroup (in pixels). Needed for correctly setting left offset for menus that use MenuItem.LeftLogo.")]
		public int LeftCellWidth {
			get {
				object objLeftCellWidth = Properties["LW"];
				if (objLeftCellWidth == null)
				{
					return 5;
				}
				else {
					// The cast requires a boxed int under "LW". The setter only ever stores ints;
					// any other stored type throws InvalidCastException.
					return (int)objLeftCellWidth;
				}
			}
			set {
				Properties["LW"] = (int)value;
			}
		}


		[DefaultValue(5),Category("Appearance"),Description("")]
		public int RightCellWidth {
			get {
				object objRightCellWidth = Properties["RW"];
				if (objRightCellWidth == null)
				{
					return 5;
				}
				else {
					return (int)objRightCellWidth;
				}
			}
			set {
				Properties["RW"] = (int)value;
			}
		}

		/// <summary>
		/// A width of 0 counts as unset: GetServerGroupAttributes leaves it out of the XML, while
		/// the client list still sends the 0.
		/// </summary>
		[DefaultValue(0),Category("Appearance"),Description("The width in pixels of the MenuGroup.")]
		public int Width {
			get {
				object objWidth = Properties["W"];
				if (objWidth == null)
				{
					return 0;
				}
				else {
					return (int)objWidth;
				}
			}
			set {
				Properties["W"] = (int)value;
			}
		}

		[Category("Appearance"),DefaultValue(ExpandDirection.Right),Description("The MenuGroup can expand Up,Down,Left or Right relative to its MenuItem parent. r.a.d.menu authomatically adjusts ExpandDirection according to the Flow attribute of the MenuGroup, however you may override that by setting the ExpandDirection manually.")]
		public ExpandDirection ExpandDirection {
			get {
				object objExpandDirection = Properties["ED"];
				if ( objExpandDirection == null)
				{
					return ExpandDirection.Right;
				}
				else
				{
					return (ExpandDirection)objExpandDirection;
				}
			}
			set
			{
				Properties["ED"] = (ExpandDirection)value;
			}
		}

		[Category("Appearance"),DefaultValue(PresentationDirection.Vertical),Description("The Flow of items in the MenuGroup, can be either Horizontal or Vertical")]
		public PresentationDirection Flow {
			get {
				object objFlow = Properties["Flow"];
				if ( objFlow == null)
				{
					return PresentationDirection.Vertical;
				}
				else
				{
					return (PresentationDirection)objFlow;
				}
			}
			set
			{
				Properties["Flow"] = (PresentationDirection)value;
			}
		}

		[DefaultValue(0),Category("Appearance"),Description("You may adjust the X coordinate using this property (the value of OffsetX is added to the calculated X coordinate). When the MenuGroup is shown, its X and Y coordinates are determined using the MenuItem parent of the group and the corresponding ExpandDirection of the group.")]
		public int OffsetX {
			get {
				object objOffsetX = Properties["OffsetX"];
				if (objOffsetX == null)
				{
					return 0;
				}
				else
				{
					return (int)objOffsetX;
				}
			}
			set
			{
				Properties["OffsetX"] = (int)value;
			}
		}

		[DefaultValue(0),Category("Appearance"),Description("")]
		public int OffsetY {
			get {
				object objOffsetY = Properties["OffsetY"];
				if (objOffsetY == null)
				{
					return 0;
				}
				else
				{
					return (int)objOffsetY;
				}
			}
			set
			{
				Properties["OffsetY"] = (int)value;
			}
		}

		[Category("Design"),Description("The CSS class applied to the MenuGroup."),DefaultValue("")]
		public string CssClass {
			get {
				object objCssClass = Properties["C"];
				if (objCssClass == null)
				{
					return string.Empty;
				}
				else 
				{
					return (string)objCssClass;
				}
			}
			set
			{
				Properties["C"] = value;
			}
		}

		[Category("Design"),Description("The CSS class applied on a level basis.Reserved for future use."),DefaultValue("")]
		public string LevelCss {
			get {
				object objLevelCss = Properties["CL"];
				if (objLevelCss == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objLevelCss;
				}
			}
			set
			{
				Properties["CL"] = value;
			}
		}
		
		[DefaultValue(IeTransitions.None),Category("Design"),Description("Transition filters applied to the MenuGroup upon showing (IE 5.5+ only)")]
		public IeTransitions ExpandEffect {
			get {
				object objExpandEffect = Properties["ET"];
				if (objExpandEffect == null)
				{
					return IeTransitions.None;
				}
				else
				{
					return (IeTransitions)objExpandEffect;
				}
			}
			set
			{
				Properties["ET"] = (IeTransitions)value;
			}
		}

		[Description("The duration of the ExpandEffect (if set) in ms."),Category("Design"),DefaultValue(0)]		
		public int ExpandEffectDuration {
			get {
				object objExpandEffectDuration = Properties["EED"];
				if (objExpandEffectDuration == null)
				{
					return 0;
				}
				else
				{
					return (int)objExpandEffectDuration;
				}
			}
			set
			{
				Properties["EED"] = (int)value;
			}
		}

		[DefaultValue(""),Category("Design"),Description("Filename of the image used for showing that a child group is available.")]
		public string GroupHasChildrenImage {
			get {
				object objGroupHasChildrenImage = Properties["GroupHasChildrenImage"];
				// A stored empty string and an unset key both come back as empty, so
				// GetClientImages skips both.
				if ((objGroupHasChildrenImage != null) && ((string)objGroupHasChildrenImage)!=string.Empty)
				{
					return (string)objGroupHasChildrenImage;
				}
				return string.Empty;
			}
			set
			{
				Properties["GroupHasChildrenImage"] = value;
			}
		}
		
		[Description("If there are too many MenuItems in a particular MenuGroup, you may set this property (in pixels) to show only the first ScrollHeight pixels of the MenuGroup, the rest of the group being scrollable with up and down arrows. You also need to adjust the various Scroll related properties of NormeLor in order to use this features."),DefaultValue(0),Category("Scroll properties")]
		public int ScrollHeight {
			get {
				object objScrollHeight = Properties["ScrollHeight"];
				if (objScrollHeight == null)
				{
					return 0;
				}
				else
				{
					return (int)objScrollHeight;
				}
			}
			set
			{
				Properties["ScrollHeight"] = (int)value;
				if (this.ParentMenu !=null)
				{
					// This only turns the flag on; nothing in this class turns it off again.
					this.ParentMenu.Scrollable = true;
				}
			}
		}

		[DefaultValue(0),Description("If there are too many MenuItems in a particular MenuGroup, you may set this property (in pixels) to show only the first ScrollHeight pixels of the MenuGroup, the rest of the group being scrollable with up and down arrows. You also need to adjust the various Scroll related properties of NormeLor in order to use this features."),Category("Scroll properties")]
		public int ScrollWidth {
			get {
				object objScrollWidth = Properties["ScrollWidth"];
				if (objScrollWidth == null)
				{
					return 0;
				}
				else
				{
					return (int)objScrollWidth;
				}
			}
			set
			{
				Properties["ScrollWidth"] = (int)value;
				if (this.ParentMenu !=null)
				{
					this.ParentMenu.Scrollable = true;
				}
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageTop {
			get {
				object objScrollImageTop = Properties["ScrollImageTop"];
				if ((objScrollImageTop != null) && ((string)objScrollImageTop)!=string.Empty)
				{
					return (string)objScrollImageTop;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageTop"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageBottom {
			get {
				object objScrollImageBottom = Properties["ScrollImageBottom"];
				if ((objScrollImageBottom != null) && ((string)objScrollImageBottom)!=string.Empty)
				{
					return (string)objScrollImageBottom;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageBottom"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageTopDisabled {
			get {
				object objScrollImageTopDisabled = Properties["ScrollImageTopDisabled"];
				if ((objScrollImageTopDisabled != null) && ((string)objScrollImageTopDisabled)!=string.Empty)
				{
					return (string)objScrollImageTopDisabled;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageTopDisabled"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageBottomDisabled {
			get {
				object objScrollImageBottomDisabled = Properties["ScrollImageBottomDisabled"];
				if ((objScrollImageBottomDisabled != null) && ((string)objScrollImageBottomDisabled)!=string.Empty)
				{
					return (string)objScrollImageBottomDisabled;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageBottomDisabled"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageLeft {
			get {
				object objScrollImageLeft = Properties["ScrollImageLeft"];
				if ((objScrollImageLeft != null) && ((string)objScrollImageLeft)!=string.Empty)
				{
					return (string)objScrollImageLeft;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageLeft"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageRight {
			get {
				object objScrollImageRight = Properties["ScrollImageRight"];
				if ((objScrollImageRight != null) && ((string)objScrollImageRight)!=string.Empty)
				{
					return (string)objScrollImageRight;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageRight"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageLeftDisabled {
			get {
				object objScrollImageLeftDisabled = Properties["ScrollImageLeftDisabled"];
				if ((objScrollImageLeftDisabled != null) && ((string)objScrollImageLeftDisabled)!=string.Empty)
				{
					return (string)objScrollImageLeftDisabled;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageLeftDisabled"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollImageRightDisabled {
			get {
				object objScrollImageRightDisabled = Properties["ScrollImageRightDisabled"];
				if ((objScrollImageRightDisabled != null) && ((string)objScrollImageRightDisabled)!=string.Empty)
				{
					return (string)objScrollImageRightDisabled;
				}
				return string.Empty;
			}
			set
			{
				Properties["ScrollImageRightDisabled"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollCss {
			get {
				object objScrollCss = Properties["ScrollCss"];
				if (objScrollCss == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objScrollCss;
				}
			}
			set
			{
				Properties["ScrollCss"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollOverCss {
			get {
				object objScrollOverCss = Properties["ScrollOverCss"];
				if (objScrollOverCss == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objScrollOverCss;
				}
			}
			set
			{
				Properties["ScrollOverCss"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollDisabledCss {
			get {
				object objScrollDisabledCss = Properties["ScrollDisabledCss"];
				if (objScrollDisabledCss == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objScrollDisabledCss;
				}
			}
			set
			{
				Properties["ScrollDisabledCss"] = value;
			}
		}

		[DefaultValue(""),Description(""),Category("Scroll properties")]
		public string ScrollClickedCss {
			get {
				object objScrollClickedCss = Properties["ScrollClickedCss"];
				if (objScrollClickedCss == null)
				{
					return string.Empty;
				}
				else
				{
					return (string)objScrollClickedCss;
				}
			}
			set
			{
				Properties["ScrollClickedCss"] = value;
			}
		}


		#endregion

		#region View state and item navigation methods

		/// <summary>
		/// Expects the Pair built by SaveViewState: First holds the bag state, and Second holds one
		/// state per item or is null when there were none. Restored items are appended to Items, so
		/// calling this on a group that already has items adds to them.
		/// </summary>
		internal void LoadViewState(Object state) {
			Pair p=(Pair)state;
			this.Properties.LoadViewState(p.First);
			if (p.Second !=null) {
				object[] ItemState = (object[])p.Second;
				for (int i=0;i<ItemState.Length;i++) {
					// Each item is rebuilt with only this group as its parent. Its other links
					// come from the item's own view state.
					MenuItem item =new MenuItem(this);
					item.LoadViewState(ItemState[i]);
					this.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Second is left null for an empty group, which is the case LoadViewState checks before
		/// casting.
		/// </summary>
		internal object SaveViewState() {
			Pair p;
			p = new Pair();
			p.First=this.Properties.SaveViewState();
			if (this.Items.Count>0) {
				// Item states keep collection order, so LoadViewState rebuilds the items at the
				// same indexes.
				object[] ItemState = new object[this.Items.Count];
				for (int i=0;i<this.Items.Count;i++) {
					ItemState[i]=this.Items[i].SaveViewState();
				} 
				p.Second=ItemState;
			}
			return p;
		}

		/// <summary>
		/// The new item gets this group, the group's parent item and the group's level. For
		/// example, a group at level 1 produces a level-1 item.
		/// </summary>
		public MenuItem AddItem() {
			MenuItem item = new MenuItem(this,this._ParentItem,this._GroupLevel);
			this.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Overwrites the item's ParentGroup, ParentItem and Level with this group's values. It
		/// does not take the item out of another group's Items.
		/// </summary>
		public void AddItem(MenuItem Item) {
			Item.ParentGroup = this;
			Item.ParentItem = this._ParentItem;
			Item.Level = this._GroupLevel;
			this.Items.Add(Item);
		}

		public void RemoveItem(MenuItem Item) {
			this.Items.Remove(Item);
		}

		/// <summary>
		/// Returns null when the item is not in this group or is the last one. With three items,
		/// the item at index 2 gives i = 3, which is not below Count, so the result is null.
		/// </summary>
		public MenuItem NextItem(MenuItem Item) {
			if (this.Items.Contains(Item)) {
				int i = this.Items.IndexOf(Item) +1;
				if(i< this.Items.Count) {
					return this.Items[i];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// An index outside 0 to Count-1 returns null, and so does the last index. For example,
		/// index 1 of three items returns the item at index 2.
		/// </summary>
		public MenuItem NextItem(int itemIndex) {
			if ((itemIndex >= 0) && (itemIndex<this.Items.Count)) {
				int i = itemIndex + 1;
				if(i< this.Items.Count) {
					return this.Items[i];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns null for an item that is not in the group or is the first one. An item at index
		/// 2 returns the item at index 1.
		/// </summary>
		public MenuItem PreviousItem(MenuItem Item) {
			if (this.Items.Contains(Item)) {
				int i=this.Items.IndexOf(Item) - 1;
				if (i>=0) {
					return this.Items[i];
				}
				return null;
			}
			return null;
		}

		public MenuItem PreviousItem(int itemIndex) {
			// Index 0 fails this range test and returns null, so the inner check only ever sees
			// indexes of 1 or more. For example, index 2 gives index 1.
			if ((itemIndex > 0) && (itemIndex<this.Items.Count)) {
				int i = itemIndex - 1;
				if(i>=0) {
					return this.Items[i];
				}
				return null;
			}
			return null;
		}

		#endregion

		#region Serialization methods

		/// <summary>
		/// Lists each nonempty image name in a fixed order: the children image first, then the
		/// eight scroll images. Names are not de-duplicated, so the same file set on two properties
		/// appears twice.
		/// </summary>
		public ArrayList GetClientImages() {
			ArrayList result = new ArrayList();
			if (this.GroupHasChildrenImage!=string.Empty) {
				result.Add(this.GroupHasChildrenImage);
			}
			if (this.ScrollImageTop!=string.Empty) {
				result.Add(this.ScrollImageTop);
			}
			if (this.ScrollImageBottom!=string.Empty) {
				result.Add(this.ScrollImageBottom);
			}
			if (this.ScrollImageTopDisabled!=string.Empty) {
				result.Add(this.ScrollImageTopDisabled);
			}
			if (this.ScrollImageBottomDisabled!=string.Empty) {
				result.Add(this.ScrollImageBottomDisabled);
			}
			if (this.ScrollImageLeft!=string.Empty) {
				result.Add(this.ScrollImageLeft);
			}
			if (this.ScrollImageRight!=string.Empty) {
				result.Add(this.ScrollImageRight);
			}
			if (this.ScrollImageLeftDisabled!=string.Empty) {
				result.Add(this.ScrollImageLeftDisabled);
			}
			if (this.ScrollImageRightDisabled!=string.Empty) {
				result.Add(this.ScrollImageRightDisabled);
			}
			return result;
		}

		/// <summary>
		/// Builds a positional list whose order is the contract with the client. Empty strings and
		/// default enum values become the literal two-quote text "\"\"" so that later entries keep
		/// their positions, while the numeric widths, level and offsets are always sent as they
		/// are.
		/// </summary>
		public ArrayList GetClientGroupAttributes() {
			ArrayList result = new ArrayList();
			if (this.InternalID!=string.Empty) {
				result.Add(this.InternalID);
			} else {
				result.Add("\"\"");
			}

			// ClientID comes from Control and depends on where the group sits in the control tree.
			if (this.ClientID!=string.Empty) {
				result.Add(this.ClientID);
			} else {
				result.Add("\"\"");
			}
			
			// A missing parent item and a parent with an empty InternalID both produce the
			// placeholder.
			if (this.ParentItem!=null && this.ParentItem.InternalID != string.Empty) {
				result.Add(this.ParentItem.InternalID);
			} else {
				result.Add("\"\"");
			}

			// Sent even at their defaults. A level of -1 reaches the client unchanged when none
			// was assigned.
			result.Add(this.LeftCellWidth);
			result.Add(this.RightCellWidth);
			result.Add(this.Level);
			result.Add(this.Width);

			if (this.CssClass != string.Empty) {
				result.Add(this.CssClass);
			} else {
				result.Add("\"\"");
			}
			if (this.LevelCss != string.Empty) {
				result.Add(this.LevelCss);
			} else {
				result.Add("\"\"");
			}
			if (this.ExpandDirection!=SymeZa.WebControls.ExpandDirection.Right) {
				result.Add(Convert.ToInt32(this.ExpandDirection));
			} else {
				result.Add("\"\"");
			}

			if (this.ExpandEffect != IeTransitions.None) {
				result.Add(this.ExpandEffect.ToString());
			} else {
				result.Add("\"\"");
			}
			if (this.ExpandEffectDuration != 0) {
				result.Add(this.ExpandEffectDuration);
			} else {
				result.Add("\"\"");
			}

			if (this.Flow!=PresentationDirection.Vertical) {
				result.Add(Convert.ToInt32(this.Flow));
			} else {
				result.Add("\"\"");
			}

			result.Add(this.OffsetX);
			result.Add(this.OffsetY);
			// Unlike the fields before it, an empty image is sent as an empty string rather than
			// the placeholder.
			result.Add(this.GroupHasChildrenImage);
			if (this.OnClientGroupExpand != string.Empty) {
				result.Add(this.OnClientGroupExpand);
			} else {
				// An unset handler is sent as null, not as the placeholder string.
				result.Add(null);
			}
			// Scrolling is sent only when the scroll size along the flow is positive. For example,
			// Flow Vertical with ScrollHeight 200 adds the block, while Flow Horizontal with only
			// ScrollHeight 200 does not. The block is the flag 1 followed by 14 values.
			if ((this.ScrollHeight>0 && this.Flow==PresentationDirection.Vertical) ||
				(this.ScrollWidth>0 && this.Flow==PresentationDirection.Horizontal)) {
				result.Add(1);
				result.Add(this.ScrollHeight);
				result.Add(this.ScrollWidth);

				result.Add(this.ScrollImageTop);
				result.Add(this.ScrollImageBottom);
				result.Add(this.ScrollImageTopDisabled);
				result.Add(this.ScrollImageBottomDisabled);
				result.Add(this.ScrollImageLeft);
				result.Add(this.ScrollImageRight);
				result.Add(this.ScrollImageLeftDisabled);
				result.Add(this.ScrollImageRightDisabled);
				result.Add(this.ScrollCss);
				result.Add(this.ScrollOverCss);
				result.Add(this.ScrollDisabledCss);
				result.Add(this.ScrollClickedCss);
			}
			return result;
		}
		
		/// <summary>
		/// Returns named string attributes and leaves out values equal to the getters' defaults. On
		/// reading, those defaults come back through the getter fallback because SetOnlyAttributes
		/// leaves absent attributes alone.
		/// </summary>
		public NameValueCollection GetServerGroupAttributes() {
			NameValueCollection result = new NameValueCollection();
			if (this.ID != string.Empty) {
				result.Add("ID",this.ID);
			}

			if (this.LeftCellWidth != 5) {
				result.Add("LeftCellWidth",this.LeftCellWidth.ToString());
			}
			
			if (this.RightCellWidth != 5) {
				result.Add("RightCellWidth",this.RightCellWidth.ToString());
			}
			
			if (this.Width != 0) {
				result.Add("Width",this.Width.ToString());
			}
			
			if (this.CssClass != string.Empty) {
				result.Add("CssClass",this.CssClass);
			}
			if (this.LevelCss != string.Empty) {
				result.Add("LevelCss",this.LevelCss);
			}
			if (this.ExpandDirection!=SymeZa.WebControls.ExpandDirection.Right) {
				// Enums are written by name, which is the form the case-insensitive Enum.Parse in
				// SetOnlyAttributes reads back.
				result.Add("ExpandDirection", this.ExpandDirection.ToString());
			}

			if (this.ExpandEffect != IeTransitions.None) {
				result.Add("ExpandEffect", this.ExpandEffect.ToString());
			}
			if (this.ExpandEffectDuration != 0) {
				result.Add("ExpandEffectDuration", this.ExpandEffectDuration.ToString());
			}

			// Flow is always written, even when it is Vertical. SetOnlyAttributes forces
			// Horizontal on the root group when Flow is missing, so leaving it out would turn a
			// vertical root group horizontal on reload.
			result.Add("Flow", this.Flow.ToString());

			if (this.OffsetX != 0) {
				result.Add("OffsetX",this.OffsetX.ToString());
			}
			
			if (this.OffsetY != 0) {
				result.Add("OffsetY",this.OffsetY.ToString());
			}
			
			if (this.GroupHasChildrenImage != string.Empty) {
				result.Add("GroupHasChildrenImage",this.GroupHasChildrenImage);
			}
			if (this.OnClientGroupExpand != string.Empty) {
				result.Add("OnClientGroupExpand",this.OnClientGroupExpand);
			}
			// The test is for nonzero, so negative sizes are written too.
			if (this.ScrollHeight != 0) {
				result.Add("ScrollHeight",this.ScrollHeight.ToString());
			}

			if (this.ScrollWidth != 0) {
				result.Add("ScrollWidth",this.ScrollWidth.ToString());
			}

			if (this.ScrollImageTop != string.Empty) {
				result.Add("ScrollImageTop",this.ScrollImageTop);
			}

			if (this.ScrollImageBottom != string.Empty) {
				result.Add("ScrollImageBottom",this.ScrollImageBottom);
			}

			if (this.ScrollImageTopDisabled != string.Empty) {
				result.Add("ScrollImageTopDisabled",this.ScrollImageTopDisabled);
			}

			if (this.ScrollImageBottomDisabled != string.Empty) {
				result.Add("ScrollImageBottomDisabled",this.ScrollImageBottomDisabled);
			}

			if (this.ScrollImageLeft != string.Empty) {
				result.Add("ScrollImageLeft",this.ScrollImageLeft);
			}

			if (this.ScrollImageRight != string.Empty) {
				result.Add("ScrollImageRight",this.ScrollImageRight);
			}

			if (this.ScrollImageLeftDisabled != string.Empty) {
				result.Add("ScrollImageLeftDisabled",this.ScrollImageLeftDisabled);
			}

			if (this.ScrollImageRightDisabled != string.Empty) {
				result.Add("ScrollImageRightDisabled",this.ScrollImageRightDisabled);
			}

			if (this.ScrollCss != string.Empty) {
				result.Add("ScrollCss",this.ScrollCss);
			}

			if (this.ScrollOverCss != string.Empty) {
				result.Add("ScrollOverCss",this.ScrollOverCss);
			}

			if (this.ScrollDisabledCss != string.Empty) {
				result.Add("ScrollDisabledCss",this.ScrollDisabledCss);
			}

			if (this.ScrollClickedCss != string.Empty) {
				result.Add("ScrollClickedCss",this.ScrollClickedCss);
			}
			return result;
		}

		/// <summary>
		/// Returns the outer XML of the element built by GetElementXml, including the items when
		/// includeChildren is true.
		/// </summary>
		public string GetElementXmlString(TagVersion tagMode, XmlDocument masterDocument, bool includeChildren) {
			XmlElement groupElement = null;
			groupElement = this.GetElementXml(tagMode, masterDocument, includeChildren);
			return groupElement.OuterXml;
		}

		/// <summary>
		/// When masterDocument is null, a new XmlDocument is created to own the nodes. The returned
		/// element belongs to that document but is not appended to it, so the caller has to place
		/// it.
		/// </summary>
		public XmlElement GetElementXml(TagVersion tagMode, XmlDocument masterDocument, bool includeChildren) {
			XmlDocument parentDocument = masterDocument;
			XmlElement groupElement = null;
			if (parentDocument ==null) {
				parentDocument = new XmlDocument();
			}

			//create appropriate name based on desired mode
			switch (tagMode) {
				// Compat gives "Group", Short and any unlisted value give "MenuGroup", and Long
				// gives "g". The same tagMode is passed on to the items.
				case TagVersion.Compat:
					groupElement=parentDocument.CreateElement("Group");
					break;
				case TagVersion.Short:
					groupElement=parentDocument.CreateElement("MenuGroup");
					break;
				case TagVersion.Long:
					groupElement=parentDocument.CreateElement("g");
					break;
				default:
					groupElement=parentDocument.CreateElement("MenuGroup");
					break;
			}
			NameValueCollection attributeCollection = this.GetServerGroupAttributes();
			string[] attribList =  attributeCollection.AllKeys;
			// Each key was added only once in GetServerGroupAttributes, so taking value 0 reads
			// its only value.
			for (int i=0; i<attributeCollection.Count;i++)
			{
				XmlAttribute attr = parentDocument.CreateAttribute(attribList[i]);
				attr.Value = (string)attributeCollection.GetValues(attribList[i]).GetValue(0);
				groupElement.Attributes.Append(attr);
			}
			if (includeChildren == true) {
				if (this.Items.Count>0) {
					for (int ptr=0; ptr<this.Items.Count; ptr++) 
					{
						// Items are built in the same document so that AppendChild accepts their
						// nodes; a node from another document would throw ArgumentException.
						groupElement.AppendChild((XmlNode)this.Items[ptr].GetElementXml(tagMode, parentDocument,includeChildren));
					}
				}
			}
			return groupElement;
		}

		/// <summary>
		/// Applies only the attributes present on the element; absent ones keep their current
		/// values. Convert.ToInt32 throws FormatException for non-numeric text, and Enum.Parse,
		/// which ignores case, throws ArgumentException for unknown names.
		/// </summary>
		internal void SetOnlyAttributes(XmlElement GroupElement) {
			if (GroupElement.HasAttribute("ID"))  {
				// Goes through the ID setter, so InternalID changes too.
				this.ID = GroupElement.GetAttribute("ID");
			}
			
			if (GroupElement.HasAttribute("LeftCellWidth")) {
				this.LeftCellWidth = Convert.ToInt32(GroupElement.GetAttribute("LeftCellWidth"));
			}

			if (GroupElement.HasAttribute("RightCellWidth")) {
				this.RightCellWidth = Convert.ToInt32(GroupElement.GetAttribute("RightCellWidth"));
			}

			if (GroupElement.HasAttribute("Width")) {
				this.Width = Convert.ToInt32(GroupElement.GetAttribute("Width"));
			}

			if (GroupElement.HasAttribute("CssClass")) {
				this.CssClass = GroupElement.GetAttribute("CssClass");
			}

			if (GroupElement.HasAttribute("LevelCss")) {
				this.LevelCss = GroupElement.GetAttribute("LevelCss");
			}

			if (GroupElement.HasAttribute("ExpandDirection")) {
				this.ExpandDirection = (ExpandDirection)Enum.Parse(typeof(ExpandDirection),GroupElement.GetAttribute("ExpandDirection"),true);
			}

			if (GroupElement.HasAttribute("ExpandEffect")) {
				this.ExpandEffect = (IeTransitions)Enum.Parse(typeof(IeTransitions),GroupElement.GetAttribute("ExpandEffect"),true);
			}

			if (GroupElement.HasAttribute("ExpandEffectDuration")) {
				this.ExpandEffectDuration = Convert.ToInt32(GroupElement.GetAttribute("ExpandEffectDuration"));
			}

			if (GroupElement.HasAttribute("Flow")) {
				this.Flow = (PresentationDirection)Enum.Parse(typeof(PresentationDirection),GroupElement.GetAttribute("Flow"),true);
			} else {
				//root group?
				if (this.ParentMenu != null && this.ParentMenu.RootGroup == this) {
					this.Flow = PresentationDirection.Horizontal;
				}
			} 
			
			if (GroupElement.HasAttribute("OffsetX")) {
				this.OffsetX = Convert.ToInt32(GroupElement.GetAttribute("OffsetX"));
			}
			
			if (GroupElement.HasAttribute("OffsetY")) {
				this.OffsetY = Convert.ToInt32(GroupElement.GetAttribute("OffsetY"));
			}
			
			if (GroupElement.HasAttribute("GroupHasChildrenImage")) {
				this.GroupHasChildrenImage = GroupElement.GetAttribute("GroupHasChildrenImage");
			}
			
			if (GroupElement.HasAttribute("OnClientGroupExpand")) {
				this.OnClientGroupExpand = GroupElement.GetAttribute("OnClientGroupExpand");
			}

			if (GroupElement.HasAttribute("ScrollHeight")) {
				// Assigning through the property also sets Scrollable on the attached menu.
				this.ScrollHeight = Convert.ToInt32(GroupElement.GetAttribute("ScrollHeight"));
			}
			
			if (GroupElement.HasAttribute("ScrollWidth")) {
				this.ScrollWidth = Convert.ToInt32(GroupElement.GetAttribute("ScrollWidth"));
			}
			if (GroupElement.HasAttribute("ScrollImageTop")) {
				this.ScrollImageTop = GroupElement.GetAttribute("ScrollImageTop");
			}
			if (GroupElement.HasAttribute("ScrollImageBottom")) {
				this.ScrollImageBottom = GroupElement.GetAttribute("ScrollImageBottom");
			}
			
			if (GroupElement.HasAttribute("ScrollImageTopDisabled")) {
				this.ScrollImageTopDisabled = GroupElement.GetAttribute("ScrollImageTopDisabled");
			}
			
			if (GroupElement.HasAttribute("ScrollImageBottomDisabled")) {
				this.ScrollImageBottomDisabled = GroupElement.GetAttribute("ScrollImageBottomDisabled");
			}
			
			if (GroupElement.HasAttribute("ScrollImageLeft")) {
				this.ScrollImageLeft = GroupElement.GetAttribute("ScrollImageLeft");
			}
			
			if (GroupElement.HasAttribute("ScrollImageRight")) {
				this.ScrollImageRight = GroupElement.GetAttribute("ScrollImageRight");
			}
			
			if (GroupElement.HasAttribute("ScrollImageLeftDisabled")) {
				this.ScrollImageLeftDisabled = GroupElement.GetAttribute("ScrollImageLeftDisabled");
			}
			
			if (GroupElement.HasAttribute("ScrollImageRightDisabled")) {
				this.ScrollImageRightDisabled = GroupElement.GetAttribute("ScrollImageRightDisabled");
			}
			
			if (GroupElement.HasAttribute("ScrollCss")) {
				this.ScrollCss = GroupElement.GetAttribute("ScrollCss");
			}
			
			if (GroupElement.HasAttribute("ScrollOverCss")) {
				this.ScrollOverCss = GroupElement.GetAttribute("ScrollOverCss");
			}
			
			if (GroupElement.HasAttribute("ScrollDisabledCss")) {
				this.ScrollDisabledCss = GroupElement.GetAttribute("ScrollDisabledCss");
			}
			
			if (GroupElement.HasAttribute("ScrollClickedCss")) {
				this.ScrollClickedCss = GroupElement.GetAttribute("ScrollClickedCss");
			}
		}

		/// <summary>
		/// Attributes are applied first. Each element child then becomes a MenuItem, while text,
		/// whitespace and comment nodes are skipped; the element's name is not checked. Items are
		/// appended after any already in Items.
		/// </summary>
		public void SetElementFromXml(XmlElement GroupElement) {
			this.SetOnlyAttributes(GroupElement);

			if (GroupElement.HasChildNodes) {
				for (int i=0; i < GroupElement.ChildNodes.Count; i++) {
					if (GroupElement.ChildNodes[i].NodeType==XmlNodeType.Element) {
						// Level is not among the XML attributes, so new items take the level
						// assigned when the group was constructed or through the Level setter.
						MenuItem item = new MenuItem(this,this.ParentItem,this.Level);
						item.SetElementFromXml((XmlElement)GroupElement.ChildNodes[i]);
						if (this.ParentMenu!=null) {
							// The menu is notified after the item has read its XML and before it
							// is added to Items, so a handler sees a filled item that is not yet
							// in the collection.
							this.ParentMenu.RiseMenuEntityCreated(item);
						}
						this.Items.Add(item);
					}
				}
			}
		}
		#endregion
	}
}
