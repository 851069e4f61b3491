/*
 * Builds the down-level HTML for one NormeLor menu. Each group becomes an HTML table of item
 * tables, wrapped in a container control, and non-scrolling groups are rendered into one shared
 * StringBuilder through a single HtmlTextWriter. While groups and items are generated, their
 * client attributes and images are pushed into per-menu caches. GenerateMenuInsertPoint later
 * reads those caches to write the client script arrays and the client menu object declaration.
 * Items flow from GenerateGroupHtmlControl to GenerateItemHtmlControl and then to the
 * table-building helpers, and groups that scroll are wrapped by GenerateGroupScroller.
 */
namespace SymeZa.WebControls 
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using SymeZa.WebControls.Menu.Common;

	/// <summary>
	/// Renderer bound to one NormeLor instance. It owns the output buffer, the writer over it, the
	/// container tag chosen for each role and the client data caches that group and item generation
	/// fill.
	/// </summary>
	class DownLevelBrowserHtmlRenderer
	{
		#region fields
		string _ImagePath = string.Empty;

		string _HrefPath = string.Empty;

		string _RenderStream = string.Empty;

		/// <summary>
		/// Items are built as HtmlTable and groups and the menu as div. GenerateItemHtmlControl
		/// casts the container according to _RenderItemContainerTag, so this tag must match the
		/// control that RenderItemContainer creates from it.
		/// </summary>
		ContainerTag _RenderItemContainerTag = ContainerTag.Table;
		ContainerTag _RenderGroupContainerTag = ContainerTag.Div;
		ContainerTag _RenderMenuContainerTag = ContainerTag.Div;

		/// <summary>
		/// Default render units
		/// </summary>
		RenderUnits defaultRenderUnits = RenderUnits.Px;

		/// <summary>
		/// The menu being rendered; client IDs, CSS defaults, images and feature switches are read
		/// from it throughout.
		/// </summary>
		private NormeLor _RenderMenu;
		/// <summary>
		/// Captured from the menu at construction; GetItemClientPostBack returns an empty string
		/// while this is null.
		/// </summary>
		private Page _RenderPage;

		/// <summary>
		/// Writer over RenderStream. Every non-scrolling group container rendered by
		/// GenerateGroupHtmlControl is appended through it, so output from successive groups
		/// accumulates in one buffer.
		/// </summary>
		private HtmlTextWriter HtmlRenderWriter;

		private string output = string.Empty;

		/// <summary>
		/// Each cache is named from the menu ClientID plus a suffix. These names become client
		/// variable names in GenerateMenuInsertPoint, so two menus on a page get distinct arrays,
		/// for example Menu1ItemData and Menu2ItemData.
		/// </summary>
		internal MenuDataCache _NormeLorDefaultAttributes;
		internal MenuDataCache _MenuItemsDefaultAttributes;
		internal MenuDataCache _MenuItemsCustomAttributes;
		internal MenuDataCache _GroupItemsDefaultAttributes;
		internal MenuAlternateRenderCache _SemanticPresentation;
		internal MenuImagesRenderCache _MenuImages;

		/// <summary>
		/// Backing buffer for HtmlRenderWriter and for any writer made by the instance
		/// CreateRenderContext. Field initializers run before the constructor body, so it exists by
		/// the time the constructor creates the writer.
		/// </summary>
		private StringBuilder RenderStream = new StringBuilder();
		#endregion

		#region constructors
		public DownLevelBrowserHtmlRenderer(NormeLor inputMenu, ContainerTag tagType, bool altPresentationType)
		{
			// initialize render context
			_RenderMenu = inputMenu;  
			// Reads Page from the menu, so a null inputMenu throws NullReferenceException here
			// before anything else is set up.
			_RenderPage = inputMenu.Page;

			// The alternate-presentation flag only configures the semantic presentation cache;
			// GenerateMenuInsertPoint appends that cache's text when search support is on.
			_SemanticPresentation = new MenuAlternateRenderCache(altPresentationType);
			_MenuImages = new MenuImagesRenderCache(_RenderMenu.ClientID + "ImagesData");
			// Menu-level images are seeded before any group or item adds its own through
			// AddItemImagesToArray.
			_MenuImages.AddImagesToArray(_RenderMenu.GetClientImages());
			_NormeLorDefaultAttributes = new MenuDataCache(_RenderMenu.ClientID + "MenuData");
			_MenuItemsDefaultAttributes = new MenuDataCache(_RenderMenu.ClientID + "ItemData");
			_MenuItemsCustomAttributes = new MenuDataCache(_RenderMenu.ClientID + "ItemCustomData");
			_GroupItemsDefaultAttributes = new MenuDataCache(_RenderMenu.ClientID + "GroupData");
			// Created last so the writer wraps the already-initialised RenderStream.
			HtmlRenderWriter = this.CreateRenderContext();
		}
		#endregion

		/// <summary>
		/// Clears the image cache and the four attribute caches. It does not touch
		/// _SemanticPresentation or RenderStream, so previously rendered HTML stays in the buffer.
		/// </summary>
		internal void ResetRenderCache()
		{
			_MenuImages.ResetCache();
			_NormeLorDefaultAttributes.ResetCache();
			_MenuItemsDefaultAttributes.ResetCache();
			_MenuItemsCustomAttributes.ResetCache();
			_GroupItemsDefaultAttributes.ResetCache();
		}

		/// <summary>
		/// Each call wraps the shared RenderStream in a new writer, so anything written through the
		/// result lands in the same buffer as HtmlRenderWriter.
		/// </summary>
		internal HtmlTextWriter CreateRenderContext()
		{
			StringWriter stringWriter = new StringWriter(RenderStream);
			HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
			return htmlTextWriter;
		}

		/// <summary>
		/// Static overload that writes into a caller-supplied buffer. Templates are rendered
		/// through it so their HTML can be captured separately instead of landing in RenderStream.
		/// </summary>
		internal static HtmlTextWriter CreateRenderContext(System.Text.StringBuilder tempStream)
		{
			StringWriter stringWriter = new StringWriter(tempStream);
			HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
			return htmlTextWriter;
		}
		/// <summary>
		/// Returns the menu's client postback options string for the item's ClientID, or an empty
		/// string when no page was available at construction.
		/// </summary>
		internal string GetItemClientPostBack(MenuItem postbackItem)
		{
			if (_RenderPage == null)
			{
				return string.Empty;
			}	
			else
				return _RenderMenu.GetPostBackOptionsClientString(postbackItem.ClientID);
		}
		
		/// <summary>
		/// Returns the css file content as linked content
		/// </summary>
		/// <param name="isXhtmlCompliant">The method is invoked in context of resolving xhtml compliance</param>
		/// <returns>Html content of css file</returns>
		public virtual string GetCssContent(bool isXhtmlCompliant)
		{
			// The CSS path is resolved against the application through
			// Utility.ResolveApplicationPath. In XHTML mode a hidden placeholder span is written,
			// followed by a script call that asks the client namespace to append the style sheet;
			// otherwise a plain link tag with a trailing CRLF is returned.
			StringBuilder output = new StringBuilder();
			string file = string.Empty;

			file = Utility.ResolveApplicationPath(_RenderMenu.CssFile, _RenderMenu);

			if (isXhtmlCompliant)
			{
				string id = _RenderMenu.ClientID;
				output.Append(String.Format("<span id=\"{0}StyleSheetHolder\" style=\"display:none\"></span>", id));

				bool isPartialPostback = false;
				// HttpContext.Current is checked first because there may be no current request.
				// Otherwise the request indexer looks up "httprequest" across query string, form,
				// cookies and server variables, and only the exact value "true" marks a partial
				// postback.
				if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request["httprequest"] == "true")
					isPartialPostback = true;

				// bool.ToString yields "True" or "False", and ToLower turns it into a valid
				// JavaScript literal. A partial postback for client ID Menu1 therefore produces
				// NormeLorNamespace.NormeLorAppendStyleSheet(true, 'Menu1', 'file').
				output.Append(String.Format("<script type=\"text/javascript\">{0}.NormeLorAppendStyleSheet({1}, '{2}', '{3}');</script>",
					"NormeLorNamespace",
					isPartialPostback.ToString().ToLower(),
					id,
					file));
			}
			else
			{
				output.Append(@"<" + "link" + " rel=\"" + "stylesheet" + "\" type=\"" + "text/css" + "\" href=\"" + file + "\" " + " />\r\n");
			}
			return output.ToString();
		}

		/// <summary>
		/// Writes the html for the css as linked content on the parameter writer
		/// </summary>
		/// <param name="writer">Where the html content of the css is written</param>
		/// <param name="isXhtmlCompliant">The method is invoked in context of resolving xhtml compliance</param>
		public virtual void WriteCssContent(HtmlTextWriter writer, bool isXhtmlCompliant)
		{
			// Writes exactly the string GetCssContent returns, so both methods stay in step.
			writer.Write(this.GetCssContent(isXhtmlCompliant));
		}
		/// <summary>
		/// Assembles the same stylesheet link tag from enum member names lowercased, for example
		/// HtmlTags.Link gives "link" and Htmlattributes.Href gives "href", and ends it with "
		/// /&gt;" and CRLF.
		/// </summary>
		internal string RenderCssFileLink(string fileName)
		{
			StringBuilder output = new StringBuilder();
			output.Append('<');
			output.Append(HtmlTags.Link.ToString().ToLower());
			output.Append(' ');
			output.Append(Htmlattributes.Rel.ToString().ToLower());
			output.Append("=\"");
			output.Append(@"stylesheet");
			output.Append('"');
			output.Append(' ');
			output.Append(Htmlattributes.Type.ToString().ToLower());
			output.Append("=\"");
			output.Append(@"text/css");
			output.Append('"');
			output.Append(' ');
			output.Append(Htmlattributes.Href.ToString().ToLower());
			// With neither a current HTTP context nor a component Site, forward slashes in the
			// file name are replaced by the platform directory separator, so css/menu.css becomes
			// css\menu.css on Windows; otherwise the name is used unchanged.
			output.Append("=\"");
			// check how the file was initialized...
			if (System.Web.HttpContext.Current == null && _RenderMenu.Site == null)
				output.Append(fileName.Replace("/", System.IO.Path.DirectorySeparatorChar.ToString()));
			else
				output.Append(fileName);
			output.Append('"');
			output.Append(' ');
			output.Append(@" />");
			output.Append("\r\n");
			return output.ToString();
		}

		/// <summary>
		/// Registers the item's images in the image cache and adds the item to the semantic list
		/// presentation; GenerateItemHtmlControl calls it once per rendered item.
		/// </summary>
		internal void SetItemHelperData(MenuItem inputItem)
		{
			_MenuImages.AddItemImagesToArray(inputItem);
			_SemanticPresentation.AddItemSemanticListPresentation(inputItem, true);
		}
		/// <summary>
		/// The three wrappers map a role (group, menu or item) to the tag configured in the fields
		/// and return object, so callers cast the result to the control type they expect.
		/// </summary>
		internal object RenderGroupContainer()
		{
			return RenderHtmlContainer(_RenderGroupContainerTag);
		}
		internal object RenderMenuContainer()
		{
			return RenderHtmlContainer(_RenderMenuContainerTag);
		}
		internal object RenderItemContainer()
		{
			return RenderHtmlContainer(_RenderItemContainerTag);
		}
		/// <summary>
		/// Maps a tag to a new server control: Div and Span become HtmlGenericControl with the
		/// lowercase tag name, and Table, Tr and Td become the matching HtmlTable classes. Default
		/// returns null, so any caller that sets properties on the result needs a concrete tag.
		/// </summary>
		internal object RenderHtmlContainer(ContainerTag renderTag)
		{
			object outputObject = null;
			switch (renderTag)
			{
				case (ContainerTag.Div):
					outputObject = new HtmlGenericControl(HtmlTags.Div.ToString().ToLower());
					break;
				case (ContainerTag.Span):
					outputObject = new HtmlGenericControl(HtmlTags.Span.ToString().ToLower());
					break;
				case (ContainerTag.Table):
					outputObject = new HtmlTable();
					break;
				case (ContainerTag.Tr):
					outputObject = new HtmlTableRow();
					break;
				case (ContainerTag.Td):
					outputObject = new HtmlTableCell();
					break;
				case (ContainerTag.Default):
					break;
			}
			return outputObject;
		}

		/// <summary>
		/// Builds the client script block. It writes the image array and the menu, group, item and
		/// custom attribute arrays, declares the client menu object from those array names, and
		/// optionally creates an image cache. The attribute caches are filled during group
		/// rendering, so this is meaningful only after the groups have been generated.
		/// </summary>
		internal string GenerateMenuInsertPoint()
		{
			JsBuilder sw_initialOutput = new JsBuilder();

			// The CDATA markers are wrapped in JavaScript comments so the block parses as script
			// and stays valid in XHTML pages.
			sw_initialOutput.WriteJs("/* " + "<![CDATA[" + "\n */" ); // was Opening CDATA Comment
			sw_initialOutput.WriteJs(_MenuImages.ClientArrayScript);

			// The menu's own client attributes are pushed into their cache here, immediately
			// before that cache's array script is written.
			_NormeLorDefaultAttributes.AddItemDataToArray(_RenderMenu.GetClientMenuAttributes());
			sw_initialOutput.WriteJs(_NormeLorDefaultAttributes.ClientArrayScript);
			sw_initialOutput.WriteJs(_GroupItemsDefaultAttributes.ClientArrayScript);
			sw_initialOutput.WriteJs(_MenuItemsDefaultAttributes.ClientArrayScript);
			sw_initialOutput.WriteJs(_MenuItemsCustomAttributes.ClientArrayScript);

			// The object is named after the menu ClientID and receives the array names in the
			// order menu, group, item, custom. For ClientID Menu1 the list is
			// Menu1MenuData,Menu1GroupData,Menu1ItemData,Menu1ItemCustomData.
			sw_initialOutput.DeclareJsObjectVariable(_RenderMenu.ClientID, "NormeLor",
				_NormeLorDefaultAttributes.Name + "," + _GroupItemsDefaultAttributes.Name + "," +
				_MenuItemsDefaultAttributes.Name + "," + _MenuItemsCustomAttributes.Name);

			sw_initialOutput.WriteJsLine(string.Empty);

			// Only when at least one image was collected and image caching is enabled. For
			// ClientID Menu1 the pieces form var icMenu1 = new ImageCache(Menu1ImagesData,
			// function(){Menu1.ImagePreload();}); so preloading runs as the callback.
			if (_MenuImages.Count > 0 && _RenderMenu.EnableImageCaching)
			{
				sw_initialOutput.WriteJs(String.Format("var ic{0} = new ImageCache({1}", _RenderMenu.ClientID, _MenuImages.Name));
				sw_initialOutput.WriteJs(", function(){");
				sw_initialOutput.WriteJs(String.Format("{0}.ImagePreload();", _RenderMenu.ClientID));
				sw_initialOutput.WriteJs("});");
				sw_initialOutput.WriteJsLine(string.Empty);
			}

			sw_initialOutput.WriteJs("/* " + "]]>" + "\n */"); //was js Closing CDATA Comment

			// The semantic presentation text is appended after the script only when search support
			// is enabled.
			if (_RenderMenu.EnableSearchSupport)
				return sw_initialOutput.OuterJavaScript + _SemanticPresentation.Cache;
			else
				return sw_initialOutput.OuterJavaScript;
		}

		/// <summary>
		/// Prepares one item container: it assigns the item's InternalID as the ID, records helper,
		/// custom and client attribute data, and sets class, title, style and accessibility
		/// attributes. It then fills the body according to the item container tag.
		/// </summary>
		private HtmlControl GenerateItemHtmlControl(MenuItem itemToBeRendered, HtmlControl itemContainer)
		{
			// The container ID is the item's InternalID, so this is the ID that FindControl
			// searches for when an item uses a template.
			itemContainer.ID = itemToBeRendered.InternalID;

			// attach Mouse event Handlers
			MouseEventBuilder ItemMouseOverCall = new MouseEventBuilder(Htmlattributes.Onmouseover);
			MouseEventBuilder ItemMouseDownCall = new MouseEventBuilder(Htmlattributes.Onmousedown);
			MouseEventBuilder ItemMouseUpCall = new MouseEventBuilder(Htmlattributes.Onmouseup);

			ItemMouseDownCall.AddJsCall("{0}.MouseDown(this, event)", _RenderMenu.ClientID);
			ItemMouseUpCall.AddJsCall("{0}.MouseUp(this, event)", _RenderMenu.ClientID);
			if (itemToBeRendered.ChildGroup != null)
			{
				ItemMouseOverCall.AddJsCall("{0}.ProcItem(this,'{1}')", _RenderMenu.ClientID, itemToBeRendered.ChildGroup.InternalID);
			}
			else
			{
				ItemMouseOverCall.AddJsCall("{0}.ProcItem(this,'{1}')", _RenderMenu.ClientID, string.Empty);
			}

			// Image and semantic data are recorded before the attribute arrays, once per visible
			// item that the group loop passes in.
			SetItemHelperData(itemToBeRendered);

			_MenuItemsCustomAttributes.AddItemDataToArray(itemToBeRendered.GetClientCustomAttributes());
			ArrayList al = itemToBeRendered.GetClientItemAttributes();
			// The client attribute list must contain a "PBA" entry; otherwise IndexOf returns -1
			// and the assignment below throws ArgumentOutOfRangeException. That slot receives the
			// postback script or null.
			int pbaIndex = al.IndexOf("PBA");
			// A postback script is stored only when the item or the whole menu posts back and the
			// item has no Href. For example, AutoPostBack true with Href empty gives the script,
			// while Href "page.aspx" gives null.
			if ((itemToBeRendered.PostBack || _RenderMenu.AutoPostBack) && (itemToBeRendered.Href == null || itemToBeRendered.Href == string.Empty))
			{
				al[pbaIndex] = GetItemClientPostBack(itemToBeRendered);
			}
			else
			{
				al[pbaIndex] = null;
			}
			
			_MenuItemsDefaultAttributes.AddItemDataToArray(al);

			// Define The Item AttributeCollection
			if (itemToBeRendered.Enabled)
			{
				// Enabled items use their CssClass, or the menu's DefaultItemCss when CssClass is
				// empty. This class is later read back from the table when OverrideDefaultTDCss
				// copies it onto the cells.
				itemContainer.Attributes.Add(Htmlattributes.Class.ToString().ToLower(), itemToBeRendered.CssClass != string.Empty ? itemToBeRendered.CssClass : _RenderMenu.DefaultItemCss);
			}
			else
			{
				// Disabled items use the disabled class pair instead, falling back to
				// DefaultItemDisabledCss when CssClassDisabled is empty.
				itemContainer.Attributes.Add(Htmlattributes.Class.ToString().ToLower(), itemToBeRendered.CssClassDisabled != string.Empty ? itemToBeRendered.CssClassDisabled : _RenderMenu.DefaultItemDisabledCss);
			}

			if (itemToBeRendered.ToolTip != null && itemToBeRendered.ToolTip != string.Empty)
			{
				itemContainer.Attributes.Add(Htmlattributes.Title.ToString().ToLower(), itemToBeRendered.ToolTip);
			}

			// sets one time inline style define at item property level
			if (itemToBeRendered.InlineStyle.Count > 0)
			{
				// Inline style is written only when the item has at least one style entry.
				itemContainer.Attributes.Add(Htmlattributes.Style.ToString().ToLower(), itemToBeRendered.GetInlineStyle());
			}

			// set Accessibility information
			if (_RenderMenu.AccessibilityEnabled)
			{
				// A tab index of 0 is treated as unset and is not written; an empty access key is
				// skipped the same way.
				if (itemToBeRendered.TabIndex != 0)
				{
					itemContainer.Attributes.Add(Htmlattributes.Tabindex.ToString().ToLower(), itemToBeRendered.TabIndex.ToString());
				}
				if (itemToBeRendered.AccessKey != string.Empty)
				{
					itemContainer.Attributes.Add(Htmlattributes.Accesskey.ToString().ToLower(), itemToBeRendered.AccessKey);
				}
			}
			// The cast follows the configured item tag: Div and Span go to the generic overload,
			// Table and Default go to the table builder, and Tr and Td leave the container without
			// a body.
			switch (this._RenderItemContainerTag)
			{
				case (ContainerTag.Div):
				case (ContainerTag.Span):
					this.GenerateItemSpecifficHTML(itemToBeRendered, (HtmlGenericControl)itemContainer);
					break;
				case (ContainerTag.Table):
					this.GenerateItemSpecifficHTML(itemToBeRendered, (HtmlTable)itemContainer);
					break;
				case (ContainerTag.Tr):
				case (ContainerTag.Td):
					break;
				case (ContainerTag.Default):
				default:
					this.GenerateItemSpecifficHTML(itemToBeRendered, (HtmlTable)itemContainer);
					break;
			}

			return itemContainer;
		}

		/// <summary>
		/// Builds a borderless img literal. The alt text falls back from ImageAlt to ToolTip to
		/// Text and finally to empty; for example, with ImageAlt and ToolTip empty and Text "Home"
		/// the result is alt="Home". Width and height are copied as given strings only when they
		/// are non-empty.
		/// </summary>
		private LiteralControl GenerateItemImage(MenuItem itemToBeRendered, string itemImage)
		{
			StringBuilder output = new StringBuilder();
			output.Append(@"<" + "img" + " style=\"border:none;\" " + Htmlattributes.Src.ToString().ToLower() + "=\"" + itemImage +  "\" ");
			if (itemToBeRendered.ImageAlt != string.Empty)
				output.Append(Htmlattributes.Alt.ToString().ToLower() + "=\"" + itemToBeRendered.ImageAlt + "\" ");
			else if (itemToBeRendered.ToolTip != string.Empty)
				output.Append(Htmlattributes.Alt.ToString().ToLower() + "=\"" + itemToBeRendered.ToolTip + "\" ");
			else if (itemToBeRendered.Text != string.Empty)
				output.Append(Htmlattributes.Alt.ToString().ToLower() + "=\"" + itemToBeRendered.Text + "\" ");
			else
				output.Append(Htmlattributes.Alt.ToString().ToLower() + "=\"\" ");
			if (itemToBeRendered.ImageLongDesc != string.Empty)
				output.Append(Htmlattributes.Longdesc.ToString().ToLower() + "=\"" + itemToBeRendered.ImageLongDesc + "\" ");
			if (itemToBeRendered.ImageWidth != string.Empty)
				output.Append(Htmlattributes.Width .ToString().ToLower() + "=\"" + itemToBeRendered.ImageWidth + "\" ");
			if (itemToBeRendered.ImageHeight != string.Empty)
				output.Append(Htmlattributes.Height.ToString().ToLower() + "=\"" + itemToBeRendered.ImageHeight + "\" ");
			output.Append(@" />");

			LiteralControl itemImageControl = new LiteralControl(output.ToString());
			return itemImageControl;
		}

		/// <summary>
		/// Logo images always get an empty alt. Width and height are written only when they are
		/// greater than 0, so a size that is unset or failed to parse leaves the image at its
		/// natural size.
		/// </summary>
		private LiteralControl GenerateItemLogo(MenuItem itemToBeRendered, string itemImage, int ImageWidth, int ImageHeigh)
		{
			StringBuilder output = new StringBuilder();
			output.Append(@"<" + "img" + " style=\"border:none;\" " + Htmlattributes.Src.ToString().ToLower() + "=\"" + itemImage + "\" ");
			output.Append(Htmlattributes.Alt.ToString().ToLower() + "=\"\" ");
			if (ImageWidth > 0)
				output.Append(Htmlattributes.Width.ToString().ToLower() + "=\"" + ImageWidth.ToString() + "\" ");
			if (ImageHeigh > 0)
				output.Append(Htmlattributes.Height.ToString().ToLower() + "=\"" + ImageHeigh.ToString() + "\" ");
			output.Append(@" />");

			LiteralControl itemImageControl = new LiteralControl(output.ToString());
			return itemImageControl;
		}

		/// <summary>
		/// The caller adds only the content cell before calling, so Cells[0] is that cell. Disabled
		/// items show ImageDisabled instead of Image, and the path is resolved through
		/// Utility.GetImageFullPath.
		/// </summary>
		private HtmlTableRow GenerateImageItemRowHTML(MenuItem itemToBeRendered, HtmlTableRow ContentRow)
		{
			if (ContentRow.Cells[0] != null)
			{
				string itemImage = string.Empty;
				if (itemToBeRendered.Enabled)
				{
					itemImage = itemToBeRendered.Image;
				}
				else
				{
					itemImage = itemToBeRendered.ImageDisabled;
				}
				ContentRow.Cells[0].Controls.Add(GenerateItemImage(itemToBeRendered, Utility.GetImageFullPath(_RenderMenu, itemImage)));
			}

			return ContentRow;
		}

		/// <summary>
		/// Fills a three-cell row: left logo or a non-breaking space in cell 0, the item text in
		/// cell 1, and the right logo, the children arrow or a space in cell 2.
		/// </summary>
		private HtmlTableRow GenerateItemRowHTML(MenuItem itemToBeRendered, HtmlTableRow ContentRow)
		{
			int defWidth = 0;
			int defHeigh = 0;

			//controller logo
			if ((itemToBeRendered.LeftLogo != null) && (itemToBeRendered.LeftLogo != string.Empty))
			{
				//define logo looking for define specific logo width, if empty item image, if empty parent group default image
				if ((itemToBeRendered.LeftLogoWidth != null) && (itemToBeRendered.LeftLogoWidth != string.Empty)) 
				{
					// The left logo size comes from LeftLogoWidth, or from ImageWidth when that is
					// empty, and any value that Convert.ToInt32 rejects becomes 0. For example,
					// LeftLogoWidth "" with ImageWidth "16" gives 16, and "abc" gives 0. Height
					// follows the same order.
					try
					{
						defWidth = Convert.ToInt32(itemToBeRendered.LeftLogoWidth);
					}
					catch(Exception)
					{
						defWidth = 0;
					}
				}
				else if ((itemToBeRendered.ImageWidth != null) && (itemToBeRendered.ImageWidth != string.Empty))
				{
					try
					{
						defWidth = Convert.ToInt32(itemToBeRendered.ImageWidth);
					}
					catch(Exception)
					{
						defWidth = 0;
					}
				}

				if ((itemToBeRendered.LeftLogoHeight != null) && (itemToBeRendered.LeftLogoHeight != string.Empty))
				{
					try
					{
						defHeigh = Convert.ToInt32(itemToBeRendered.LeftLogoHeight);
					}
					catch(Exception)
					{
						defHeigh = 0;
					}
				}
				else if ((itemToBeRendered.ImageHeight != null) && (itemToBeRendered.ImageHeight != string.Empty))
				{
					try
					{
						defHeigh = Convert.ToInt32(itemToBeRendered.ImageHeight);
					}
					catch(Exception)
					{
						defHeigh = 0;
					}

				}

				if (ContentRow.Cells[0] != null)
				{
					string itemImage = string.Empty;
					if (itemToBeRendered.Enabled)
					{
						itemImage = Utility.GetImageFullPath(_RenderMenu, itemToBeRendered.LeftLogo);
					}
					else
					{
						itemImage = Utility.GetImageFullPath(_RenderMenu, itemToBeRendered.LeftLogoDisabled);
					}
					ContentRow.Cells[0].Controls.Add(GenerateItemLogo(itemToBeRendered, itemImage, defWidth, defHeigh));
				}
			} 
			// just define spaces
			else if (ContentRow.Cells[0] != null)
			{
				// The non-breaking space keeps the empty cell from collapsing.
				ContentRow.Cells[0].Controls.Add(new LiteralControl("&#160;"));
			}

			//right logo
			if ((itemToBeRendered.RightLogo != null) && (itemToBeRendered.RightLogo != string.Empty))
			{
				//definir logo buscando primero  definir logo con ancho el particular si no imagen si no default
				if ((itemToBeRendered.RightLogoWidth != null) && (itemToBeRendered.RightLogoWidth != string.Empty))
				{
					// The right logo uses the same size order with RightLogoWidth and
					// RightLogoHeight, and disabled items use RightLogoDisabled.
					try
					{
						defWidth = Convert.ToInt32(itemToBeRendered.RightLogoWidth);
					}
					catch(Exception)
					{
						defWidth = 0;
					}
				}
				else if ((itemToBeRendered.ImageWidth != null) && (itemToBeRendered.ImageWidth != string.Empty))
				{
					try
					{
						defWidth = Convert.ToInt32(itemToBeRendered.ImageWidth);
					}
					catch(Exception)
					{
						defWidth = 0;
					}
				}

				if ((itemToBeRendered.RightLogoHeight != null) && (itemToBeRendered.RightLogoHeight != string.Empty))
				{
					try
					{
						defHeigh = Convert.ToInt32(itemToBeRendered.RightLogoHeight);
					}
					catch(Exception)
					{
						defHeigh = 0;
					}
				}
				else if ((itemToBeRendered.ImageHeight != null) && (itemToBeRendered.ImageHeight != string.Empty))
				{
					try
					{
						defHeigh = Convert.ToInt32(itemToBeRendered.ImageHeight);
					}
					catch(Exception)
					{
						defHeigh = 0;
					}

				}

				if (ContentRow.Cells[2] != null)
				{
					string itemImage = string.Empty;
					if (itemToBeRendered.Enabled)
					{
						itemImage = Utility.GetImageFullPath(_RenderMenu, itemToBeRendered.RightLogo);
					}
					else
					{
						itemImage = Utility.GetImageFullPath(_RenderMenu, itemToBeRendered.RightLogoDisabled);
					}
					ContentRow.Cells[2].Controls.Add(GenerateItemLogo(itemToBeRendered, itemImage, defWidth, defHeigh));
				}
			} 
			else if (itemToBeRendered.ChildGroup != null && itemToBeRendered.ChildGroup.Items != null && itemToBeRendered.ChildGroup.Items.Count > 0 
				&& ContentRow.Cells[2] != null && itemToBeRendered.ParentGroup.Flow != PresentationDirection.Horizontal && _RenderMenu.EnableGroupChildrenImage)
			{
				// The children arrow appears only for items whose child group has items, inside a
				// non-horizontal parent group, with EnableGroupChildrenImage on. The parent
				// group's own image is used first; if the menu image is still "arrow.gif" it
				// resolves through the default image path, otherwise through the full path.
				if (itemToBeRendered.ParentGroup.GroupHasChildrenImage != string.Empty)
				{
					//renderer image configured in the parent group of item.
					ContentRow.Cells[2].Controls.Add(GenerateItemLogo(itemToBeRendered, Utility.GetImageFullPath(_RenderMenu, itemToBeRendered.ParentGroup.GroupHasChildrenImage), 0,0));
				}
				else if (_RenderMenu.GroupChildrenImage == "arrow.gif")
				{
					ContentRow.Cells[2].Controls.Add(GenerateItemLogo(itemToBeRendered, Utility.GetImageDefaultPath(_RenderMenu, _RenderMenu.GroupChildrenImage), 0,0));
				}
				else
				{
					ContentRow.Cells[2].Controls.Add(GenerateItemLogo(itemToBeRendered, Utility.GetImageFullPath(_RenderMenu, _RenderMenu.GroupChildrenImage), 0,0));
				}
			}
			// just define spaces
			else if (ContentRow.Cells[2] != null)
			{
                ContentRow.Cells[2].Controls.Add(new LiteralControl("&#160;"));
			}

			// Text goes in as InnerHtml, so markup in Text is emitted as HTML rather than encoded.
			if (ContentRow.Cells[1] != null)
			{
				if (itemToBeRendered.NoWrap)
				{
					ContentRow.Cells[1].Style.Add("white-space", "nowrap");
				}
				ContentRow.Cells[1].InnerHtml = itemToBeRendered.Text;
				if (itemToBeRendered.TextAlign != null && itemToBeRendered.TextAlign != string.Empty)
				{
					// Alignment is lowercased, so "Center" becomes align="center".
					ContentRow.Cells[1].Align = itemToBeRendered.TextAlign.ToLower();
				}
			}
			return ContentRow;
		}

		private HtmlControl GenerateItemSpecifficHTML(MenuItem itemToBeRendered, HtmlTable ContainerTable)
		{
			// Zero padding and spacing on the item table so the three cells sit flush against each
			// other.
			ContainerTable.CellPadding = 0;
			ContainerTable.CellSpacing = 0;

			if (_RenderMenu.AccessibilityEnabled)
			{
				string val = "menu root group"; 
				if (itemToBeRendered.Text != string.Empty)
				{
					if ((itemToBeRendered.Text.IndexOf("<") == -1) && (itemToBeRendered.Text.IndexOf(">") == -1))
					{
					}
				}
				else if (itemToBeRendered.ToolTip != string.Empty)
				{
					val = itemToBeRendered.ToolTip;
				}
				else
				{
					val = "";
				}
				ContainerTable.Attributes["summary"] = val;
			}

			// embedded sizes define at item property level
			if (itemToBeRendered.Width > 0)
			{
				// With defaultRenderUnits Px, Width 120 becomes style width:120px. Height 30 is
				// written as the height attribute "30px". With no item height, DefaultItemHeight
				// 22 becomes style height:22px.
				ContainerTable.Style["width"] = itemToBeRendered.Width.ToString() + defaultRenderUnits.ToString().ToLower();
			}
			if (itemToBeRendered.Height > 0)
			{
				ContainerTable.Height = itemToBeRendered.Height.ToString() + defaultRenderUnits.ToString().ToLower();
			}
			else if (_RenderMenu.DefaultItemHeight > 0)
			{
				ContainerTable.Style["height"] = _RenderMenu.DefaultItemHeight.ToString() + defaultRenderUnits.ToString().ToLower();
			}

			HtmlTableRow tabr_ContainerRow = new HtmlTableRow();
			HtmlTableCell td_LeftColumn = new HtmlTableCell();
			HtmlTableCell td_ContentColumn = new HtmlTableCell();
			HtmlTableCell td_RightColumn = new HtmlTableCell();


			string itemCss;

			// Reads the class that GenerateItemHtmlControl already added to this same table and
			// copies it to all three cells. That method has to set the class before this one runs,
			// or the cells would get null.
			if (_RenderMenu.OverrideDefaultTDCss)
			{
				itemCss = string.Empty;
				itemCss = ContainerTable.Attributes[Htmlattributes.Class.ToString().ToLower()];
				td_RightColumn.Attributes[Htmlattributes.Class.ToString().ToLower()] = itemCss;
				td_ContentColumn.Attributes[Htmlattributes.Class.ToString().ToLower()] = itemCss;
				td_LeftColumn.Attributes[Htmlattributes.Class.ToString().ToLower()] = itemCss;
			}

			// Template items search MenuTemplates linearly by ID, then look up the instantiated
			// control by the item's InternalID. A text literal describing the outcome is added
			// when the template ID is not in the collection, when no control was instantiated, or
			// when the template rendered nothing.
			if (itemToBeRendered.TemplateID != string.Empty)
			{
				// Has Template Identification and will try to render it
				tabr_ContainerRow.Controls.Add(td_ContentColumn);
				LiteralControl ltrl_control = new LiteralControl();

				bool templateIdIsInCollection = false;
				for (int i = 0; i < _RenderMenu.MenuTemplates.Count; i++)
				{
					if (itemToBeRendered.TemplateID == _RenderMenu.MenuTemplates[i].ID)
					{
						templateIdIsInCollection = true;
						break;
					}
				}

				if (templateIdIsInCollection)
				{
					//Has Template Specified and a template was found for the item...
					System.Web.UI.Control instantiatedTemplate = null;
					instantiatedTemplate = (System.Web.UI.Control)_RenderMenu.FindControl(itemToBeRendered.InternalID);
					if (instantiatedTemplate != null)
					{
						// If The Control Was found, render it...
						StringBuilder temporalRender = new StringBuilder(String.Empty);
						// The template is rendered into its own temporary buffer through the
						// static CreateRenderContext, so its HTML goes into this cell and not into
						// RenderStream.
						instantiatedTemplate.RenderControl(CreateRenderContext(temporalRender));

						// and ... If there is something defined in the container do not populate literal control
						if (temporalRender.Length > 0)
						{
							td_ContentColumn.InnerHtml = temporalRender.ToString();
						}
						else
						{
							ltrl_control.Text = "item defined and has template, but template has no content";
						}
					}
					else
					{
						// If there is nothing at least return an empty literal control
						ltrl_control.Text = "item defines template, but no template was instantiated";
					}
				}
				else
				{
					//Has Template Specified and but no template was found for the item...
					ltrl_control.Text = "item defines but has no template";
				}

				td_ContentColumn.Controls.Add(ltrl_control);
			}
			else if (itemToBeRendered.Image != null && itemToBeRendered.Image != string.Empty)
			{
				// Image items use a single content cell, which GenerateImageItemRowHTML fills.
				tabr_ContainerRow.Controls.Add(td_ContentColumn);
				ContainerTable.Controls.Add(GenerateImageItemRowHTML(itemToBeRendered, tabr_ContainerRow));
			}
			else if (itemToBeRendered.Text != null && itemToBeRendered.Text != string.Empty)
			{
				// Text items use all three cells. Their side widths come from the parent group's
				// LeftCellWidth and RightCellWidth plus "px", so ParentGroup must be set.
				tabr_ContainerRow.Controls.Add(td_LeftColumn);
				tabr_ContainerRow.Controls.Add(td_ContentColumn);
				tabr_ContainerRow.Controls.Add(td_RightColumn);

				td_LeftColumn.Align = System.Web.UI.WebControls.HorizontalAlign.Left.ToString().ToLower();
				td_LeftColumn.Style["width"] = itemToBeRendered.ParentGroup.LeftCellWidth + defaultRenderUnits.ToString().ToLower();
				td_RightColumn.Align = System.Web.UI.WebControls.HorizontalAlign.Right.ToString().ToLower();
				td_RightColumn.Style["width"] = itemToBeRendered.ParentGroup.RightCellWidth + defaultRenderUnits.ToString().ToLower();

				ContainerTable.Controls.Add(GenerateItemRowHTML(itemToBeRendered, tabr_ContainerRow));
			}
			else
			{
				LiteralControl ltrl_control = new LiteralControl();
				ltrl_control.Text = "item is not defined";
				td_ContentColumn.Controls.Add(ltrl_control);
			}
			ContainerTable.Controls.Add(tabr_ContainerRow);

			return ContainerTable;
		}

		private HtmlControl GenerateItemSpecifficHTML(MenuItem itemToBeRendered, HtmlGenericControl ContainerTable)
		{
			return null;
		}

		internal void ApplyMenuStyleToGroup(MenuGroup processedGroup)
		{

		}

		/// <summary>
		/// Registers the group's client attributes and images, then builds a layout table with one
		/// cell per visible item in a single row for horizontal flow, or one row per item
		/// otherwise. Scrolling groups are wrapped in the scroller table. Non-scrolling containers
		/// are rendered into HtmlRenderWriter here, and both paths return the container.
		/// </summary>
		internal HtmlControl GenerateGroupHtmlControl(MenuGroup groupToBeRendered, object itemContainer, int zIndex)
		{
			#region First time: client attributes, images path and marked the item group as group
			_GroupItemsDefaultAttributes.AddItemDataToArray(groupToBeRendered.GetClientGroupAttributes());
			_MenuImages.AddItemImagesToArray(groupToBeRendered);
			// A group with an expand effect but duration 0 takes the menu's
			// DefaultExpandEffectDuration. The group property is changed before the group
			// attributes already recorded above.
			if (groupToBeRendered.ExpandEffect != IeTransitions.None && groupToBeRendered.ExpandEffectDuration == 0)
				groupToBeRendered.ExpandEffectDuration = _RenderMenu.DefaultExpandEffectDuration;
			#endregion

			((HtmlControl)itemContainer).ID = groupToBeRendered.InternalID;

			MouseEventBuilder GroupMouseOutCall = new MouseEventBuilder(Htmlattributes.Onmouseout);
			GroupMouseOutCall.AddJsCall("{0}.GroupStatus(this, event)", _RenderMenu.ClientID);

			// The casts to object force a reference comparison. Only the root group receives the
			// menu's own style entries, copied key by key onto its container.
			if ((object)groupToBeRendered == (object)_RenderMenu.RootGroup && _RenderMenu.Style.Count > 0)
			{
				System.Collections.IEnumerator ienum = _RenderMenu.Style.Keys.GetEnumerator();
				while (ienum.MoveNext())
				{
					string key = (string)ienum.Current;
					((HtmlControl)itemContainer).Style.Add(key, _RenderMenu.Style[key]);
				}
			}

			// start of rendering
			HtmlTable ContainerTable = new HtmlTable();

			// set group accessibilitySupport for root and child groups...
			if (_RenderMenu.AccessibilityEnabled)
			{
				string attrValue = "menu root group";
				if (groupToBeRendered.ParentItem != null)
				{
					attrValue = "item child group";
				}
				ContainerTable.Attributes["summary"] = attrValue;
			}

			//setting style properties to layout table
			HtmlTableRow ContainerRow = new HtmlTableRow();
			// The class goes on the inner table only when the group does not scroll in its flow
			// direction. For a vertical group with ScrollHeight 200, the class goes on the
			// scroller table from GenerateGroupScroller instead.
			if ((groupToBeRendered.ScrollHeight <= 0 || groupToBeRendered.Flow != PresentationDirection.Vertical) && (groupToBeRendered.ScrollWidth <= 0 || groupToBeRendered.Flow != PresentationDirection.Horizontal))
			{
				if (groupToBeRendered.CssClass != null && groupToBeRendered.CssClass != string.Empty)
				{
                    ContainerTable.Attributes["class"] = groupToBeRendered.CssClass;
				}
				else
				{
					ContainerTable.Attributes["class"] = _RenderMenu.DefaultGroupCss;
				}
			}
			ContainerTable.CellPadding = 0;
			ContainerTable.CellSpacing = 0;
			// A non-zero group width becomes a px width on the table.
			if (groupToBeRendered.Width != 0)
			{
				ContainerTable.Style.Add(Htmlattributes.Width.ToString().ToLower(), groupToBeRendered.Width.ToString() + defaultRenderUnits.ToString().ToLower());
			}
			// Invisible items are skipped entirely, so they add no HTML and record no client data.
			// Each visible item gets a fresh container from RenderItemContainer, which is a table
			// by default.
			for (int i = 0; i < groupToBeRendered.Items.Count; i++)
			{
				MenuItem item = groupToBeRendered.Items[i];

				//if item is visible
				if (item.Visible)
				{
					// Horizontal groups collect item cells in ContainerRow, which is added to the
					// table only after the loop; vertical groups add one row per item immediately.
					if (groupToBeRendered.Flow == PresentationDirection.Horizontal)
					{
						HtmlTableCell ItemCell = new HtmlTableCell();
						ItemCell.Controls.Add(GenerateItemHtmlControl(item, (HtmlControl)RenderItemContainer()));
						ContainerRow.Controls.Add(ItemCell);
					}
					else
					{
						HtmlTableRow ItemRow = new HtmlTableRow();
						HtmlTableCell ItemCell = new HtmlTableCell();
						ItemCell.Controls.Add(GenerateItemHtmlControl(item, (HtmlControl)RenderItemContainer()));
						ItemRow.Controls.Add(ItemCell);
						ContainerTable.Controls.Add(ItemRow);
					}
				}
			}

			// when dealing with horizontal groups
			if (groupToBeRendered.Flow == PresentationDirection.Horizontal)
			{
				ContainerTable.Controls.Add(ContainerRow);
			}

			// process a group with a scroller container
			if ((groupToBeRendered.ScrollHeight > 0 && groupToBeRendered.Flow == PresentationDirection.Vertical) ||
				(groupToBeRendered.ScrollWidth > 0 && groupToBeRendered.Flow == PresentationDirection.Horizontal))
			{
				((HtmlControl)itemContainer).Controls.Add(GenerateGroupScroller(groupToBeRendered, ContainerTable));
				// Root detection compares the container ID with the root group's InternalID.
				// Non-root scrolling groups are parked off-screen at -500px and -2000px with zero
				// size and hidden visibility. Scrolling containers, root included, get z-index
				// zIndex-1, so zIndex 100 gives 99.
				if (((HtmlControl)itemContainer).ID != _RenderMenu.RootGroup.InternalID)
				{
					((HtmlControl)itemContainer).Style.Add("position", "absolute");
					((HtmlControl)itemContainer).Style.Add("left", "-500px");
					((HtmlControl)itemContainer).Style.Add("top", "-2000px");
					((HtmlControl)itemContainer).Style.Add("width", "0px");
					((HtmlControl)itemContainer).Style.Add("height", "0px");
					((HtmlControl)itemContainer).Style.Add("visibility", "hidden");
				}
				((HtmlControl)itemContainer).Style.Add("z-index", (zIndex - 1).ToString());
			}
			else
			{
				// Non-scrolling child groups are parked off-screen and hidden the same way, but
				// keep z-index equal to zIndex.
				if (((HtmlControl)itemContainer).ID != _RenderMenu.RootGroup.InternalID)
				{
					((HtmlControl)itemContainer).Style.Add("position", "absolute");
					((HtmlControl)itemContainer).Style.Add("left", "-500px");
					((HtmlControl)itemContainer).Style.Add("top", "-2000px");
					((HtmlControl)itemContainer).Style.Add("width", "0px");
					((HtmlControl)itemContainer).Style.Add("height", "0px");
					((HtmlControl)itemContainer).Style.Add("visibility", "hidden");
					((HtmlControl)itemContainer).Style.Add("z-index", zIndex.ToString());
				}
				else
				{
					// A context menu hides its root group like a child group.
					if (_RenderMenu.IsContext)
					{
						((HtmlControl)itemContainer).Style.Add("position", "absolute");
						((HtmlControl)itemContainer).Style.Add("left", "-500px");
						((HtmlControl)itemContainer).Style.Add("top", "-2000px");
						((HtmlControl)itemContainer).Style.Add("width", "0px");
						((HtmlControl)itemContainer).Style.Add("height", "0px");
						((HtmlControl)itemContainer).Style.Add("visibility", "hidden");
						((HtmlControl)itemContainer).Style.Add("z-index", zIndex.ToString());
					}

					// Indexer assignment overwrites any position, left or top already set, so
					// absolute positioning with AbsoluteX 10 moves a hidden context root to
					// left:10px while it stays hidden.
					if (_RenderMenu.AbsolutePositioning)
					{
						((HtmlControl)itemContainer).Style["position"] = "absolute";
						((HtmlControl)itemContainer).Style["left"] = _RenderMenu.AbsoluteX.ToString() + "px";
						((HtmlControl)itemContainer).Style["top"] = _RenderMenu.AbsoluteY.ToString() + "px";
					}
					// Menu Width and Height are applied to the root table only when set;
					// Unit.ToString gives values like "300px".
					if (_RenderMenu.Width != System.Web.UI.WebControls.Unit.Empty)
					{
						ContainerTable.Style.Add("width", _RenderMenu.Width.ToString());
					}
					if (_RenderMenu.Height != System.Web.UI.WebControls.Unit.Empty)
					{
						ContainerTable.Style.Add("height", _RenderMenu.Height.ToString());
					}
				}
				((HtmlControl)itemContainer).Controls.Add(ContainerTable);
				((HtmlControl)itemContainer).RenderControl(this.HtmlRenderWriter);
			}
			return (HtmlControl)itemContainer;
		}
		#region Group Scroller
		/// <summary>
		/// The outer div is the fixed scroll window: ScrollWidth by ScrollHeight in px with
		/// overflow hidden. For example, 150 and 200 give width:150px and height:200px, and its ID
		/// is "outerScroller" plus the group's InternalID.
		/// </summary>
		private HtmlGenericControl GenerateOuterScrollHTML(MenuGroup processedGroup)
		{
			HtmlGenericControl ScrollingOuterArea = new HtmlGenericControl(@"div");

			// Relative positioning with hidden overflow clips the inner div to the window size.
			ScrollingOuterArea.Style.Add("position", "relative");
			ScrollingOuterArea.Style.Add("width", processedGroup.ScrollWidth.ToString() + RenderUnits.Px.ToString().ToLower());
			ScrollingOuterArea.Style.Add("height", processedGroup.ScrollHeight.ToString() + RenderUnits.Px.ToString().ToLower());
			ScrollingOuterArea.Style.Add("overflow", "hidden");
			ScrollingOuterArea.ID = "outerScroller" + processedGroup.InternalID;
			return ScrollingOuterArea;
		}

		/// <summary>
		/// The inner div starts at left 0 and top 0, and its ID is "innerScroller" plus the group's
		/// InternalID, so both scroller IDs derive from the same InternalID that is passed to the
		/// client scroll calls.
		/// </summary>
		private HtmlGenericControl GenerateInnerScrollHTML(MenuGroup processedGroup)
		{
			HtmlGenericControl ScrollingInner = new HtmlGenericControl(@"div");

			ScrollingInner.Style.Add("position", "relative");
			ScrollingInner.Style.Add("left", "0px");
			ScrollingInner.Style.Add("top", "0px");
			ScrollingInner.ID = "innerScroller" + processedGroup.InternalID;

			return ScrollingInner;
		}

		/// <summary>
		/// Wraps the group table in inner and outer scroll divs inside one cell, flanked by two
		/// arrow cells. Horizontal flow places them left to right in one row, vertical flow stacks
		/// them in three rows, and any other flow yields a table with no rows.
		/// </summary>
		private HtmlTable GenerateGroupScroller(MenuGroup processedGroup, HtmlTable processedGroupContainer)
		{
			string scrollClassName = string.Empty;
			string clientId = _RenderMenu.ClientID;
			HtmlTable ScrollController = new HtmlTable();

			if (_RenderMenu.AccessibilityEnabled)
			{
				ScrollController.Attributes["summary"] = @"group scroller";
			}

			ScrollController.ID = "scrltbl" + processedGroup.InternalID;
			if (processedGroup.CssClass != null && processedGroup.CssClass != string.Empty)
			{
				ScrollController.Attributes["class"] = processedGroup.CssClass;
			}
			else
			{
				ScrollController.Attributes["class"] = _RenderMenu.DefaultGroupCss;
			}
			// The scroller table keeps a padding of 2 around the arrows, unlike the zero padding
			// on the item tables.
			ScrollController.CellPadding = 2;
			ScrollController.CellSpacing = 0;
			ScrollController.Border = 0;
			// The group's ScrollCss is used first, falling back to the menu's ScrollCssClass, and
			// both arrow cells share that class.
			if (processedGroup.ScrollCss != string.Empty)
			{
				scrollClassName = processedGroup.ScrollCss;
			}
			else
			{
				scrollClassName = _RenderMenu.ScrollCssClass;
			}
			HtmlTableCell CellSO = new HtmlTableCell();
			CellSO.VAlign = "top";

			// Nesting order is cell, outer window, inner div, group table.
			HtmlGenericControl controlO = GenerateOuterScrollHTML(processedGroup);
			HtmlGenericControl controlI = GenerateInnerScrollHTML(processedGroup);

			controlI.Controls.Add(processedGroupContainer);

			controlO.Controls.Add(controlI);
			CellSO.Controls.Add(controlO);

			// The arrow cells are CellP and CellN, placed before and after the content cell.
			if (processedGroup.Flow == PresentationDirection.Horizontal)
			{
				HtmlTableRow ControllerRow = new HtmlTableRow();
				HtmlTableCell CellP = new HtmlTableCell();
				CellP.Attributes["class"] = scrollClassName;
				CellP.VAlign = "middle";

				HtmlTableCell CellN = new HtmlTableCell();
				CellN.VAlign = "middle";
				CellN.Attributes["class"] = scrollClassName;

				ControllerRow.Controls.Add(CellP);
				ControllerRow.Controls.Add(CellSO);
				ControllerRow.Controls.Add(CellN);
				ScrollController.Controls.Add(ControllerRow);

				string scrollLeftImage = "";
				// The group's own arrow image is used first. If the menu image is still
				// "leftscroll.gif" it resolves through the default image path, otherwise through
				// the full path; the other three arrows follow the same pattern.
				if (processedGroup.ScrollImageLeft != string.Empty)
				{
					scrollLeftImage = Utility.GetImageFullPath(_RenderMenu, processedGroup.ScrollImageLeft);
				}
				else if (_RenderMenu.ScrollLeftImage == "leftscroll.gif")
				{
					scrollLeftImage = Utility.GetImageDefaultPath(_RenderMenu, _RenderMenu.ScrollLeftImage);
				}
				else
				{
					scrollLeftImage = Utility.GetImageFullPath(_RenderMenu, _RenderMenu.ScrollLeftImage);
				}
				string scrollRightImage = "";
				if (processedGroup.ScrollImageRight != string.Empty)
				{
					scrollRightImage = Utility.GetImageFullPath(_RenderMenu, processedGroup.ScrollImageRight);
				}
				else if (_RenderMenu.ScrollRightImage == "rightscroll.gif")
				{
					scrollRightImage = Utility.GetImageDefaultPath(_RenderMenu, _RenderMenu.ScrollRightImage);
				}
				else
				{
					scrollRightImage = Utility.GetImageFullPath(_RenderMenu, _RenderMenu.ScrollRightImage);
				}
				// create image scroller links
				CellP.InnerHtml = string.Format("<a href=\"#\"><img src=\"{0}\" style=\"border:none;\" alt=\"\" /></a>", scrollLeftImage);
				CellN.InnerHtml = string.Format("<a href=\"#\"><img src=\"{0}\" style=\"border:none;\" alt=\"\" /></a>", scrollRightImage);

				// Hovering starts a client scroll call and leaving clears its timer. For ClientID
				// Menu1 and InternalID g2 this gives Menu1.ScrollLeft('g2') and
				// clearTimeout(Menu1.ScrollLeftTime).
				CellP.Attributes["onmouseover"] = clientId + ".ScrollLeft('" + processedGroup.InternalID + "')";
				CellP.Attributes["onmouseout"] = "clearTimeout(" + clientId + ".ScrollLeftTime)";
				CellN.Attributes["onmouseover"] = clientId + ".ScrollRight('" + processedGroup.InternalID + "')";
				CellN.Attributes["onmouseout"] = "clearTimeout(" + clientId + ".ScrollRightTime)";
			}
			else if (processedGroup.Flow == PresentationDirection.Vertical)
			{
				// Vertical flow uses three rows: up arrow, content, down arrow.
				HtmlTableRow ControllerRow = new HtmlTableRow();
				HtmlTableRow ControllerRow2 = new HtmlTableRow();
				HtmlTableRow ControllerRow3 = new HtmlTableRow();

				HtmlTableCell CellP = new HtmlTableCell();
				CellP.Attributes["class"] = scrollClassName;
				CellP.VAlign = "middle";

				HtmlTableCell CellN = new HtmlTableCell();
				CellN.Attributes["class"] = scrollClassName;
				CellN.VAlign = "middle";

				ControllerRow.Controls.Add(CellP);
				ControllerRow2.Controls.Add(CellSO);
				ControllerRow3.Controls.Add(CellN);

				ScrollController.Controls.Add(ControllerRow);
				ScrollController.Controls.Add(ControllerRow2);
				ScrollController.Controls.Add(ControllerRow3);

				string scrollUpImage = "";
				if (processedGroup.ScrollImageTop != string.Empty)
				{
					scrollUpImage = Utility.GetImageFullPath(_RenderMenu, processedGroup.ScrollImageTop);
				}
				else if (_RenderMenu.ScrollUpImage == "topscroll.gif")
				{
					scrollUpImage = Utility.GetImageDefaultPath(_RenderMenu, _RenderMenu.ScrollUpImage);
				}
				else
				{
					scrollUpImage = Utility.GetImageFullPath(_RenderMenu, _RenderMenu.ScrollUpImage);
				}
				string scrollBottomImage = "";
				if (processedGroup.ScrollImageBottom != string.Empty)
				{
					scrollBottomImage = Utility.GetImageFullPath(_RenderMenu, processedGroup.ScrollImageBottom);
				}
				else if (_RenderMenu.ScrollDownImage == "bottomscroll.gif")
				{
					scrollBottomImage = Utility.GetImageDefaultPath(_RenderMenu, _RenderMenu.ScrollDownImage);
				}
				else
				{
					scrollBottomImage = Utility.GetImageFullPath(_RenderMenu, _RenderMenu.ScrollDownImage);
				}
				// create image scroller links
				CellP.InnerHtml = string.Format("<a href=\"#\"><img src=\"{0}\" style=\"border:none;\" alt=\"\" /></a>", scrollUpImage);
				CellN.InnerHtml = string.Format("<a href=\"#\"><img src=\"{0}\" style=\"border:none;\" alt=\"\" /></a>", scrollBottomImage);

				// The up and down cells call ScrollUp and ScrollDown with the group's InternalID,
				// and leaving them clears ScrollUpTime and ScrollDownTime.
				CellP.Attributes["onmouseover"] = clientId + ".ScrollUp('" + processedGroup.InternalID + "')";
				CellP.Attributes["onmouseout"] = "clearTimeout(" + clientId + ".ScrollUpTime)";

				CellN.Attributes["onmouseover"] = clientId + ".ScrollDown('" + processedGroup.InternalID + "')";
				CellN.Attributes["onmouseout"] = "clearTimeout(" + clientId + ".ScrollDownTime)";
			}

			return ScrollController;
		}

		/// <summary>
		/// Builds a div with ID InternalID plus "_top" holding a one-cell table, with colspan 3 and
		/// a centered up image. Hovering calls Scroll with 'up' and swaps the client class to
		/// ScrollOverCssClass; leaving calls StopScroll and restores ScrollCssClass.
		/// </summary>
		private HtmlGenericControl GenerateTopScrollHTML(MenuGroup Group)
		{

			HtmlGenericControl ScrollObj_Container = new HtmlGenericControl("DIV");
			ScrollObj_Container.ID = Group.InternalID + "_top";

			HtmlTable ScrollObj_Table = new HtmlTable();
			HtmlTableRow ScrollObj_Row = new HtmlTableRow();
			HtmlTableCell ScrollObj_Cell = new HtmlTableCell();
			ScrollObj_Table.Controls.Add(ScrollObj_Row);
			ScrollObj_Row.Controls.Add(ScrollObj_Cell);

			ScrollObj_Container.Controls.Add(ScrollObj_Table);

			#region ScrollObj_Table Events
			// The client-side className swap replaces the class attribute set on the server below.
			ScrollObj_Table.Attributes["onmouseover"] = _RenderMenu.ClientID + ".Scroll('" + Group.InternalID + "','up'); this.className='" + _RenderMenu.ScrollOverCssClass + "';";
			ScrollObj_Table.Attributes["onmouseout"] = _RenderMenu.ClientID + ".StopScroll('" + Group.InternalID + "'); this.className='" + _RenderMenu.ScrollCssClass + "';";
			#endregion

			ScrollObj_Table.Attributes.Add("class", Group.CssClass != null ? Group.CssClass : _RenderMenu.DefaultGroupCss);
			ScrollObj_Table.Style.Add("border-bottom", "none");

			ScrollObj_Cell.ColSpan = 3;
			ScrollObj_Cell.Align = System.Web.UI.WebControls.HorizontalAlign.Center.ToString();
			HtmlImage ScrollObj_ImageUP = new HtmlImage();
			// The image source is ImagesBaseDir concatenated directly with ScrollUpImage, without
			// going through the Utility path resolution used elsewhere.
			ScrollObj_ImageUP.Src = _RenderMenu.ImagesBaseDir + _RenderMenu.ScrollUpImage;
			ScrollObj_Cell.Controls.Add(ScrollObj_ImageUP);

			return ScrollObj_Container;
		}

		/// <summary>
		/// Mirror of the top scroller: the ID ends in "_bottom", Scroll is called with 'down', the
		/// top border is removed instead of the bottom, and ScrollDownImage is used.
		/// </summary>
		private HtmlGenericControl GenerateBottomScrollHTML(MenuGroup Group)
		{

			HtmlGenericControl ScrollObj_Container = new HtmlGenericControl("DIV");
			ScrollObj_Container.ID = Group.InternalID + "_bottom";

			HtmlTable ScrollObj_Table = new HtmlTable();
			HtmlTableRow ScrollObj_Row = new HtmlTableRow();
			HtmlTableCell ScrollObj_Cell = new HtmlTableCell();
			ScrollObj_Table.Controls.Add(ScrollObj_Row);
			ScrollObj_Row.Controls.Add(ScrollObj_Cell);
			ScrollObj_Container.Controls.Add(ScrollObj_Table);

				#region ScrollObj_Table Events
				ScrollObj_Table.Attributes["onmouseover"] = _RenderMenu.ClientID + ".Scroll('" + Group.InternalID + "','down'); this.className='" + _RenderMenu.ScrollOverCssClass + "';";
				ScrollObj_Table.Attributes["onmouseout"] = _RenderMenu.ClientID + ".StopScroll('" + Group.InternalID + "'); this.className='" + _RenderMenu.ScrollCssClass + "';";
				#endregion

				ScrollObj_Table.Attributes.Add("class", Group.CssClass != null ? Group.CssClass : _RenderMenu.DefaultGroupCss);
			ScrollObj_Table.Style.Add("border-top", "none");
			ScrollObj_Cell.ColSpan = 3;
			ScrollObj_Cell.Align = System.Web.UI.WebControls.HorizontalAlign.Center.ToString();
			
			HtmlImage ScrollObj_ImageDown = new HtmlImage();
			ScrollObj_ImageDown.Src = _RenderMenu.ImagesBaseDir + _RenderMenu.ScrollDownImage;
			ScrollObj_Cell.Controls.Add(ScrollObj_ImageDown);
			return ScrollObj_Container;
		}
		#endregion
		
	}
}
