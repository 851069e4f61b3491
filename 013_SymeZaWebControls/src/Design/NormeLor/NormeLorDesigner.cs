/*
 * Design-time support for the NormeLor web control. Initialize resolves the control's ContentFile
 * and CssFile through the web project, loading the XML items into the control and reading the
 * stylesheet. GetDesignTimeHtml repeats this work on every render: it loads the content file into
 * the control, asks the control for its design markup, inserts the stylesheet as a style block,
 * and then clears the loaded items again. The designer also provides smart-tag actions for editing
 * items or bindings, a transacted templates dialog, template groups built from the control's
 * MenuTemplates, and a flat field schema for the binding editor. RadUIServiceHelper routes dialogs
 * and messages through the host's IUIService, and NormeLorItemCollectionEditor opens the item
 * editor from the property grid through this designer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text.RegularExpressions;


namespace SymeZa.WebControls.Design.NormeLor
{
    /// <summary>
    /// Provides design-time support for the <see cref="SymeZa.WebControls.NormeLor"/> control.
    /// </summary>
    public class NormeLorDesigner : HierarchicalDataBoundControlDesigner,IDataBindingSchemaProvider
    {
        #region Private Constants
        private const string _getDesignTimeDynamicHtml = "GetDesignTimeDynamicHtml";
        private const string _getDesignTimeStaticHtml = "GetDesignTimeStaticHtml";
        private const int _maxDesignDepth = 10;
        
        #endregion

        #region Private Fields
        private bool ItemsLoadedFromXml = false;
        private MenuTemplate ConfiguredTemplate = null;

        private ViewType _currentView;
        /// <summary>
        /// The control being designed, cast and stored by Initialize. Most members dereference it
        /// without a null check, so they require Initialize to have run first.
        /// </summary>
        private SymeZa.WebControls.NormeLor _menu;
        /// <summary>
        /// Template groups built once from the control's MenuTemplates on the first TemplateGroups
        /// access and reused by every later access.
        /// </summary>
        private TemplateGroupCollection _templateGroups;
        /// <summary>
        /// Holds the value given to the CssFile setter only when the web project resolves it to an
        /// item; otherwise it keeps its earlier value.
        /// </summary>
        private string _CssFile = string.Empty;
        /// <summary>
        /// Text of the resolved stylesheet, wrapped in a style element by SetCssStylesFromFile.
        /// </summary>
        private string _CssFileContent = string.Empty;
        private string _ContentFile = string.Empty;
        /// <summary>
        /// Raw text of the content file, line breaks included, passed whole to the control's
        /// LoadXmlString.
        /// </summary>
        private string _ContentFileContent = string.Empty;
        private static readonly string[] _templateNames;

        #endregion

        #region Static Block
        static NormeLorDesigner()
        {
            _templateNames = new string[] { "StaticItemTemplate", "DynamicItemTemplate" };
        }
        #endregion

        #region Construction

        /// <summary>
        /// Constructs a new <see cref="NormeLorDesigner"/> object.
        /// </summary>
        public NormeLorDesigner()
        {
        }

        #endregion

      #region Implemented Interface Members
      /// <summary>
      /// Forwards to the protected RefreshSchema, so the binding editor and subclasses reach the
      /// same code.
      /// </summary>
      void IDataBindingSchemaProvider.RefreshSchema(bool preferSilent)
      {
        this.RefreshSchema(preferSilent);
      }
      #endregion 

        #region Protected Methods: Data-Bind Schema
      /// <summary>
      /// Forces the designer to render its schema.
      /// </summary>
      /// <param name="preferSilent">A <see cref="Boolean"/> indicating whether the designer should display warnings.</param>
      protected void RefreshSchema(bool preferSilent)
      {
      }

        #endregion
        #region Public Methods: General

        #region Utility Methods

        /// <summary>
        /// Initializes the designer and links it to the component.
        /// </summary>
        /// <param name="component">The component that this designer works with.</param>
        /// <exception cref="ArgumentException">component is not an <see cref="SymeZa.WebControls.NormeLor"/>.</exception>
        public override void Initialize(IComponent component)
        {
            // The type test runs before base.Initialize, so a component of the wrong type is
            // rejected before the designer is attached to it.
            if (!typeof(SymeZa.WebControls.NormeLor).IsInstanceOfType(component))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Argument Must Be Of Type ", new object[] { typeof(SymeZa.WebControls.NormeLor).FullName }), "component");
            }

            // This must run before the assignments below, because the ContentFile and CssFile
            // setters read Component.Site, which the base class provides once initialized.
            base.Initialize(component);

            // Turns on template editing so the design surface can offer the groups returned by
            // TemplateGroups.
            this.SetViewFlags(ViewFlags.TemplateEditing, true);

            _menu = (SymeZa.WebControls.NormeLor)component;

            // Assigning through the setters resolves each configured path against the web project.
            // The ContentFile setter loads that file's XML into the control immediately, and the
            // CssFile setter reads the stylesheet. Exceptions from either file read are not caught
            // here and leave Initialize.
            ContentFile = _menu.ContentFile;
            CssFile = _menu.CssFile;
        }

        #endregion

        #region Editors

        private void EditBindings()
        {
          // The DataBindings descriptor is passed to the transaction so the change is recorded
          // against that property.
          PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(Component)["DataBindings"];
          InvokeTransactedChange(Component, new TransactedChangeCallback(EditBindingsChangeCallback), null, "MenuDesigner_EditBindingsTransactionDescription", propertyDescriptor);
        }


        private bool EditBindingsChangeCallback(object context)
        {
          return true;
        }

        
        private void EditMenuItems()
        {
          // Opens the item editor directly on the component, outside any designer transaction.
          NormeLorEditor frmItemEditor = new NormeLorEditor();
          frmItemEditor.EditComponent(Component);
        }

        private bool EditMenuItemsChangeCallback(object context)
		{
      NormeLorEditor frmItemEditor = new NormeLorEditor();
      return frmItemEditor.EditComponent(Component);
		}

        private void EditMenuTemplates()
        {
            // The MenuTemplates descriptor names the property changed by the transaction.
            // OnComponentChanged reacts to that same name by refreshing the type descriptor.
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(Component)["MenuTemplates"];
            InvokeTransactedChange(Component, new TransactedChangeCallback(EditTemplatesChangeCallback), null, "Edit Templates", propertyDescriptor);
        }

        private bool EditTemplatesChangeCallback(object context)
        {
            // The control's Site is the service provider. When it carries an IUIService, the
            // dialog is shown through the host; otherwise it is shown as a plain modal form.
            IServiceProvider serviceProvider = _menu.Site;
            NormeLorTemplatesEditorDialog dialog = new NormeLorTemplatesEditorDialog(_menu, this);
            RadUIServiceHelper.ShowDialog(serviceProvider, dialog);

            // Returns true whatever the dialog result, so the surrounding transaction is
            // committed.
            return true;
        }

        internal void InvokeMenuBindingsEditor()
        {
            EditBindings();
        }

        /// <summary>
        /// Called by NormeLorItemCollectionEditor.EditValue when the item collection is edited from
        /// the property grid.
        /// </summary>
        internal void InvokeMenuItemCollectionEditor()
        {
          EditMenuItems();
        }


        internal void InvokeMenuTempolatesCollectionEditor()
        {
          EditMenuTemplates();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Lets the designer know that the provided component has changed in some fashion.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Arguments for the component-changed event.</param>
        public override void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // e.Member is null when the change concerns the whole component rather than one
            // property, so such changes only reach the base handler.
            if (e.Member != null)
            {
                string memberName = e.Member.Name;
                if (memberName.Equals("MenuTemplates"))
                {
                    // Refreshing the type descriptor makes the property grid re-read the
                    // component's properties after the template list changes.
                    TypeDescriptor.Refresh(Component);
                }
            }
            base.OnComponentChanged(sender, e);
        }

        private void OnViewEvent(object sender, ViewEventArgs e)
        {
            if (e.EventType == ViewEvent.TemplateModeChanged)
            {
                TypeDescriptor.Refresh(Component);
            }
        }

        #endregion

        #region Html generating methods

        /// <summary>
        /// Builds the designer markup in four stages: find the project folder, read the stylesheet
        /// into a style block, load the content file's XML into the control, then ask the control
        /// for its design HTML. The stylesheet is inserted before the final closing div. When the
        /// control has no root items, the placeholder from GetEmptyDesignTimeHtml is returned
        /// instead.
        /// </summary>
        public override string GetDesignTimeHtml()
        {
            string css = string.Empty;
            string path;
            bool shouldReturnEmpty = true;
            string line;
            StringBuilder sb = new StringBuilder();
            string designStylesPath = string.Empty;
            string designContentPath = string.Empty;
            bool isExplicitXMLContent = false;

            #region Get a project folder
            // Any failure while finding the project folder leaves designContentPath empty, which
            // skips both file reads below.
            try
            {
                // The folder is looked up with the control's Site as service provider. A null
                // result is turned into an empty string so the comparisons below hold.
                designContentPath = Ide.Common.NormeLor.ProjectManagement.GetProjectFolder(ServiceProvider);
                if (designContentPath == null)
                    designContentPath = string.Empty;

                if (designContentPath != null &&
                    designContentPath != string.Empty &&
                    designContentPath.Length > 0)
                {
                    // Adds a trailing separator so that '~/' can be replaced directly by the
                    // folder; for example, C:\Site becomes C:\Site\.
                    if (designContentPath.EndsWith("\\") == false &&
                        designContentPath.EndsWith("/") == false)
                        designContentPath += "\\";
                }

            }
            catch (Exception ex) 
            {
                if (designContentPath == null)
                    designContentPath = string.Empty;
            }
            #endregion

            // The stylesheet is read only when both the control's CssFile and the project folder
            // are non-empty. Any error in this block leaves css empty, and the markup is then
            // rendered without styles.
            if (_menu.CssFile != string.Empty && designContentPath != string.Empty)
                try
                {
                    // Example: a CssFile of ~/styles/menu.css with the folder C:\Site\ gives
                    // C:\Site\styles/menu.css, which is then passed through
                    // ChangeVirtualToPhisycalPath. An empty result skips the read.
                    path = _menu.CssFile.Replace("~/",designContentPath);
                    path = Menu.Common.Utility.ChangeVirtualToPhisycalPath(path);

                    if (path != string.Empty)
                    {
                        // FileShare.ReadWrite lets the file be read while another process still
                        // holds it open for writing.
                        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        StreamReader streamReader = new StreamReader(fileStream);
                        css = streamReader.ReadToEnd();
                        streamReader.Close();
                        fileStream.Close();

                        // Wrapped in a style element so it can be embedded in the rendered div.
                        css = "\n<style type=\"text/css\">\n" + css + "\n</style>\n";
                    }
                }
                catch (Exception exc)
                {
                }

            try
            {
                // designContentPath is reused here to hold the content file path. This block must
                // therefore come after the stylesheet block, which still needs the bare project
                // folder.
                if (_menu.ContentFile != string.Empty && designContentPath != string.Empty)
                {
                    designContentPath = _menu.ContentFile.Replace("~/", designContentPath);
                    designContentPath = Menu.Common.Utility.ChangeVirtualToPhisycalPath(designContentPath);

                    if (designContentPath != string.Empty)
                    {
                        using (StreamReader streamReader = new StreamReader(designContentPath))
                        {
                            // Lines are appended with no separator, so line breaks are dropped:
                            // <a> and <b/> on two lines become <a><b/>. SetContentFromFile, by
                            // contrast, passes the text with its line breaks.
                            while ((line = streamReader.ReadLine()) != null)
                            {
                                sb.Append(line);
                            }
                        }

                        // The flag is set before LoadXmlString, so if loading throws, the reset
                        // after rendering still runs.
                        isExplicitXMLContent = true;
                        _menu.LoadXmlString(sb.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // content not loaded!                    
            }

            string html = string.Empty;
            try
            {
                // The control renders its own design markup from the items it currently holds,
                // including those just loaded from the content file. A rendering exception is
                // shown through GetErrorDesignTimeHtml.
                html = _menu.GetMenuDesignHtmlContent();
            }
            catch (Exception ex)
            {
                return this.GetErrorDesignTimeHtml(ex);
            }

            // Emptiness is judged before the reset below. The control counts as having content
            // when its root group has at least one item.
            if (_menu.RootGroup != null &&
              _menu.RootGroup.Items.Count > 0)
                shouldReturnEmpty = false;

            if (isExplicitXMLContent)
            {
                // Items loaded from the content file serve only this render. The root group is
                // replaced by a new MenuGroup(null, 0) and both internal collections are cleared,
                // so the next call starts from an empty control and reads the file again.
                _menu.RootGroup = new MenuGroup(null, 0);
                _menu._MenuGroups.Clear();
                _menu._MenuItems.Clear();
            }

            string result;
            if (shouldReturnEmpty == false)
            {
                // The $ anchor matches a closing div only at the end of the markup. For example,
                // <div>x</div> becomes <div>x followed by the style block and then </div>. Markup
                // that does not end in </div> comes back unchanged and without the styles.
                result = Regex.Replace(html, "</div>$", css + "</div>");
                return result;
            }
            else
                return GetEmptyDesignTimeHtml();
        }

        /// <summary>
        /// Gets the html markup to be displayed in the designer when the control has no content.
        /// </summary>
        /// <returns>An html markup string.</returns>
        protected override string GetEmptyDesignTimeHtml()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Sizes the placeholder div from the control's ClientID, inline style, Width and
            // Height so it covers the control's area. The inner bordered table fills it at 100%.
            sb.AppendFormat("<div id='{0}' style='{1};width:{2};height:{3};'>", _menu.ClientID, _menu.Style.Value, _menu.Width, _menu.Height);
            sb.Append("<table cellspacing=0 cellpadding=3 style=\"border: 1px solid black; font-family: MS Sans Serif; font-size: 8pt;width:100%;height:100%;\"><tr><td>\n");
            sb.Append("<b>W</b>eb menu v" + 3 + "." + 6 + " control.");
            sb.Append("</td></tr></table>");
            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Gets the html markup to be displayed in the designer when there is an error.
        /// </summary>
        /// <param name="e">The exception that has occurred.</param>
        /// <returns>An html markup string.</returns>
        protected override string GetErrorDesignTimeHtml(Exception e)
        {
            // The exception message is placed in a red div, which the base
            // CreatePlaceHolderDesignTimeHtml then wraps.
            return CreatePlaceHolderDesignTimeHtml("<div style=\"font-family: MS Sans Serif; font-size: 8pt; color: red\">Error rendering the control: " + e.Message + "</div>");
        }


        #endregion

        #endregion

      #region Implemented Interface Members, IDataBindingSchemaProvider
      /// <summary>
      /// Both explicit members forward to the protected CanRefreshSchema and Schema properties.
      /// </summary>
      bool IDataBindingSchemaProvider.CanRefreshSchema
      {
        get
        {
          return this.CanRefreshSchema;
        }
      }

      IDataSourceViewSchema IDataBindingSchemaProvider.Schema
      {
        get
        {
          return this.Schema;
        }
      }
      #endregion 

        #region Protected Properties: Data-Bind Schema
      /// <summary>
      /// Gets the designer's <see cref="IDataSourceViewSchema"/>.
      /// </summary>
      /// <value></value>
      /// <remarks>At design-time, this designer cannot infer the schema of the data source the control is bound to.
      /// Therefore, schema is represented with the following known items:
      ///  * All fields listed in the <see cref="MenuItem"/> type.
      /// </remarks>
      protected IDataSourceViewSchema Schema
      {
        get
        {
          // A new schema object is returned on each call, but all instances share the same static
          // field array.
          return new NormeLorItemSchema();
        }
      }

      /// <summary>
      /// Gets a value indicating whether the designer can refresh its schema.
      /// </summary>
      /// <remarks>
      /// This designer always returns false from this property.
      /// </remarks>
      protected bool CanRefreshSchema
      {
        get
        {
          return false;
        }
      }
        #endregion

        #region Public Properties: General

        /// <summary>
        /// Gets the list of action lists supported by this designer.
        /// </summary>
        /// <value>
        /// <para>The base action lists followed by the menu designer action list.</para>
        /// </value>
        /// <seealso cref="ControlDesigner.ActionLists"/>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // A new collection is built on every call: the base lists come first, then one
                // NormeLorDesignerActionList bound to this designer.
                DesignerActionListCollection lists = new DesignerActionListCollection();
                lists.AddRange(base.ActionLists);

                lists.Add(new NormeLorDesignerActionList(this));
                return lists;
            }
        }

        /// <summary>
        /// Gets the collection of template groups, containing template definitions, supported by this designer.
        /// </summary>
        public override TemplateGroupCollection TemplateGroups
        {
            get
            {
                // base.TemplateGroups is fetched on every call, and the cached groups are appended
                // to it.
                TemplateGroupCollection groups  = base.TemplateGroups;
                // The cache is filled only on the first access; later calls reuse it without
                // re-reading MenuTemplates.
                if (_templateGroups == null)
                {
                    _templateGroups = new TemplateGroupCollection();
                    System.Web.UI.Design.TemplateGroup groupItemTemplates = new TemplateGroup("Item Templates");
                    for (int i = 0; i < _menu.MenuTemplates.Count; i++)
                    {
                        // Each template becomes a definition named by its ID and edited through
                        // its Content property.
                        groupItemTemplates.AddTemplateDefinition(
                            new TemplateDefinition(
                                this,
                                _menu.MenuTemplates[i].ID,
                                _menu.MenuTemplates[i],
                                "Content"));
                    }

                    _templateGroups.Add(groupItemTemplates);
                }

                groups.AddRange(_templateGroups);
                return groups;
            }
        }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        /// <value>The service provider.</value>
        protected IServiceProvider ServiceProvider
        { 
            get
            {
                // Null when there is no control yet or the control is not sited.
                if (_menu != null &&
                    _menu.Site != null)
                    return _menu.Site;
                else
                    return null;
            }
        }


        protected string CssFile
        {
            get
            {
                return _CssFile;
            }
            // Only a value that the web project resolves to an item is stored. The stored value is
            // the one given, not the ~/-prefixed form used for the lookup.
            set
            {
                string path = string.Empty;
                string virtualPath = value;


                // An empty value skips resolution and passes an empty path on, which
                // SetCssStylesFromFile ignores. The value must not be null, because its Length is
                // read.
                if (virtualPath.Length > 0)
                {
                    // Relative values are made app-relative: styles/menu.css is looked up as
                    // ~/styles/menu.css.
                    if (virtualPath.StartsWith("~/") == false)
                        virtualPath = "~/" + virtualPath;

                    // The component must be sited, since Site is dereferenced here. Without an
                    // IWebApplication service, nothing is resolved and the stored value stays as
                    // it was.
                    IWebApplication iWebApplication = ((IWebApplication)Component.Site.GetService(typeof(IWebApplication)));
                    if (iWebApplication != null)
                    {
                        IProjectItem item = iWebApplication.GetProjectItemFromUrl(virtualPath);

                        if (item != null)
                        {
                            _CssFile = value;
                            path = item.PhysicalPath;
                        }
                    }
                }
                SetCssStylesFromFile(path);
            }
        }

        protected string ContentFile
        {
            get
            {
                return _ContentFile;
            }
            // Resolves the value the same way as the CssFile setter. A value found in the project
            // is stored, and its physical file is read and loaded into the control's items.
            set
            {
                WebFormsReferenceManager referenceManager = base.RootDesigner.ReferenceManager;
                string path = string.Empty;
                string virtualPath = value;

                if (virtualPath.Length > 0)
                {
                    if (virtualPath.StartsWith("~/") == false)
                        virtualPath = "~/" + virtualPath;

                    IWebApplication iWebApplication = ((IWebApplication)Component.Site.GetService(typeof(IWebApplication)));
                    if (iWebApplication != null)
                    {
                        IProjectItem item = iWebApplication.GetProjectItemFromUrl(virtualPath);

                        if (item != null)
                        {
                            _ContentFile = value;
                            path = item.PhysicalPath;
                        }
                    }
                }
                // Runs even when resolution failed; the empty path then makes SetContentFromFile
                // return without touching the control.
                SetContentFromFile(path);
            }
        }
        #endregion

        #region Private Methods: Data-Bind Schema

        /// <summary>
        /// Reads the whole stylesheet into _CssFileContent and wraps it in a style element. An
        /// empty path or a missing component returns with nothing changed.
        /// </summary>
        private void SetCssStylesFromFile(string path)
        {
            if (path == null ||
                path == string.Empty ||
                Component == null)
                return;

            WebControl menu = (System.Web.UI.WebControls.WebControl)Component;

            if (menu == null)
                return;

            // Exceptions from opening or reading the file are not caught here and reach the
            // caller, which for the property setters is Initialize.
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader streamReader = new StreamReader(fileStream);
            _CssFileContent = streamReader.ReadToEnd();
            streamReader.Close();
            fileStream.Close();

            _CssFileContent = "\n<style type=\"text/css\">\n" + _CssFileContent + "\n</style>\n";
        }

        /// <summary>
        /// Reads the content file and hands its full text, line breaks included, to the control's
        /// LoadXmlString, then marks ItemsLoadedFromXml. The same guards as in SetCssStylesFromFile
        /// apply.
        /// </summary>
        private void SetContentFromFile(string path)
        {
            if (path == null ||
                path == string.Empty ||
                Component == null)
                return;

            WebControl menu = (System.Web.UI.WebControls.WebControl)Component;

            if (menu == null)
                return;

            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader streamReader = new StreamReader(fileStream);
            _ContentFileContent = streamReader.ReadToEnd();
            streamReader.Close();
            fileStream.Close();

            ItemsLoadedFromXml = true;

            _menu.LoadXmlString(_ContentFileContent);
        }

        #endregion

        #region Child Classes

        /// <summary>
        /// The menu designer action list.
        /// </summary>
        private class NormeLorDesignerActionList : DesignerActionList
        {
            #region Private Fields
            /// <summary>
            /// The owning designer; the action methods and the View property delegate to it.
            /// </summary>
            private NormeLorDesigner _parent;
            #endregion

            /// <summary>
            /// base(parent.Component) ties this list to the same component, so it appears in that
            /// control's smart tag.
            /// </summary>
            public NormeLorDesignerActionList(NormeLorDesigner parent)
                : base(parent.Component)
            {
                this._parent = parent;
            }

            public void EditBindings()
            {
                _parent.EditBindings();
            }

            public void EditMenuItems()
            {
                _parent.EditMenuItems();
            }

            public void EditTemplate()
            { 
            }

            /// <summary>
            /// Exactly one action is offered, under a single group name: item editing when no
            /// DataSourceID is set, and binding editing otherwise.
            /// </summary>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = new DesignerActionItemCollection();

                string DataActionGroup = "MenuDesigner_DataActionGroup";

                if (string.IsNullOrEmpty(this._parent.DataSourceID))
                {
                    // DesignerActionMethodItem finds its method by name, so the strings
                    // EditMenuItems and EditBindings must match the public method names of this
                    // class.
                    items.Add(new DesignerActionMethodItem(this, "EditMenuItems", "Edit Menu Items", DataActionGroup, "Visually create menu inline definition", true));
                }
                else
                {
                    items.Add(new DesignerActionMethodItem(this, "EditBindings", "Edit Bindings", DataActionGroup, "Visually create properties to datafields mappings", true));
                }

                return items;
            }


            /// <summary>
            /// Always true, so the smart tag panel opens automatically. Assignments to this
            /// property are ignored.
            /// </summary>
            public override bool AutoShow
            {
                get
                {
                    return true;
                }
                set
                {
                }
            }

            #region Public Properties: SmartTag Display Representations

            /// <summary>
            /// Method for setting the SmartTag Menu.
            /// </summary>
            /// <value>Method name.</value>
            [
            TypeConverterAttribute((typeof(NormeLorViewTypeConverter)))
            ]
            public string View
            {
                get
                {
                    // Always empty, so the drop-down shows no current selection.
                    return String.Empty;
                }
                set
                {
                    // An exact, case-sensitive comparison against the two values supplied by
                    // NormeLorViewTypeConverter. Any other value leaves the view unchanged but
                    // still refreshes the markup.
                    if (String.Compare(value, "Menu_StaticView", false, CultureInfo.InvariantCulture) == 0)
                    {
                        _parent._currentView = ViewType.Static;
                    }
                    else if (String.Compare(value, "Menu_DynamicView", false, CultureInfo.InvariantCulture) == 0)
                    { 
                        _parent._currentView = ViewType.Dynamic;
                    }

                    //Refresh the design-time markup
                    TypeDescriptor.Refresh(_parent.Component);

                    _parent.UpdateDesignTimeHtml();
                }
            }

            #endregion


            private class NormeLorViewTypeConverter : TypeConverter
            {
                /// <summary>
                /// Supplies the two view names for the View drop-down. The list is exclusive, so
                /// only these two can be chosen.
                /// </summary>
                public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
                {
                    string[] viewValues = new string[] { "Menu_StaticView", "Menu_DynamicView" };
                    return new TypeConverter.StandardValuesCollection(viewValues);
                }

                public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
                {
                    return true;
                }

                public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
                {
                    return true;
                }
            }

            private class TempleteListTypeConverter : TypeConverter
            {
                public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
                {
                    ArrayList StringArrayList = new ArrayList();

                    NormeLorDesignerActionList actions = (NormeLorDesignerActionList)context.Instance;
                    for (int i = 0; i < actions._parent._menu.MenuTemplates.Count; i++)
                    {
                        StringArrayList.Add(actions._parent._menu.MenuTemplates[i].ID);
                    }

                    return new TypeConverter.StandardValuesCollection(StringArrayList);
                }

                public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
                {
                    return false;
                }

                public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
                {
                    return true;
                }
            }

        }

        /// <summary>
        /// Schema built for use in the data-bind editor.
        /// </summary>
        private class NormeLorItemSchema : IDataSourceViewSchema
        {
            #region Private Fields
            /// <summary>
            /// Built once in the static constructor and shared by every schema instance.
            /// </summary>
            private static IDataSourceFieldSchema[] _fieldSchema;
            #endregion

            #region Static Block
            static NormeLorItemSchema()
            {
                // Fields are taken from MenuItem's property descriptors by name, fourteen in all;
                // together they form the set of fields the binding editor can map.
                PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(typeof(MenuItem));
                _fieldSchema = new IDataSourceFieldSchema[] 
        { 
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["DataPath"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Depth"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Enabled"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["ImageUrl"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["NavigateUrl"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["PopOutImageUrl"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Selectable"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Selected"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["SeparatorImageUrl"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Target"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Text"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["ToolTip"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["Value"]),
            new BaseClasses.NormeLor.TypeFieldSchema(propertyCollection["ValuePath"])
        };
            }
            #endregion

            #region Construction
            /// <summary>
            /// Constructs a new <see cref="NormeLorItemSchema"/> object.
            /// </summary>
            public NormeLorItemSchema()
            {
            }
            #endregion

            #region Implemented Interface Members, IDataSourceViewSchema
            /// <summary>
            /// No child views: the schema is flat, exposing the same fields for items at every
            /// depth.
            /// </summary>
            IDataSourceViewSchema[] IDataSourceViewSchema.GetChildren()
            {
                return new IDataSourceViewSchema[0];
            }

            IDataSourceFieldSchema[] IDataSourceViewSchema.GetFields()
            {
                // Returns the shared array itself, so every caller sees the same instance.
                return _fieldSchema;
            }

            string IDataSourceViewSchema.Name
            {
                get
                {
                    return "MenuItem";
                }
            }
            #endregion
        }

        /// <summary>
        /// Sample design-time data.
        /// </summary>
        private class NormeLorSampleData : IHierarchicalEnumerable
        {
            #region Private Fields
            private ArrayList _list;
            private SymeZa.WebControls.NormeLor _menu;
            #endregion

            #region Construction
            /// <summary>
            /// Constructs a new <see cref="NormeLorSampleData"/> object.
            /// </summary>
            /// <param name="menu">A <see cref="SymeZa.WebControls.NormeLor"/> that is the designer-bound control.</param>
            /// <param name="depth">The current depth of this this node inside its parent.</param>
            /// <param name="path">The full path of this node.</param>
            public NormeLorSampleData(SymeZa.WebControls.NormeLor menu, int depth, string path)
            {
                // Every level holds five nodes, all named SampleRootItem at the given depth. Only
                // the second node uses the four-argument constructor, which passes hasChildren as
                // true.
                _list = new ArrayList();
                _menu = menu;

                _list.Add(new NormeLorSampleDataNode(_menu, "SampleRootItem", depth, path, false));
                _list.Add(new NormeLorSampleDataNode(_menu, "SampleRootItem", depth, path));
                _list.Add(new NormeLorSampleDataNode(_menu, "SampleRootItem", depth, path, false));
                _list.Add(new NormeLorSampleDataNode(_menu, "SampleRootItem", depth, path, false));
                _list.Add(new NormeLorSampleDataNode(_menu, "SampleRootItem", depth, path, false));
            }

            #endregion

            #region Implemented Interface Members, IHierarchicalEnumerable
            /// <summary>
            /// Gets an enumerator for this object.
            /// </summary>
            /// <returns>An <see cref="IEnumerable"/> that represents this object.</returns>
            public IEnumerator GetEnumerator()
            {
                return _list.GetEnumerator();
            }

            /// <summary>
            /// Gets an <see cref="IHierarchyData"/> for an item in this object.
            /// </summary>
            /// <param name="enumeratedItem">The item to get data for.</param>
            /// <returns>An <see cref="IHierarchyData"/> for the specified object.</returns>
            public IHierarchyData GetHierarchyData(object enumeratedItem)
            {
                // The enumerated items are the nodes themselves, which implement IHierarchyData,
                // so the cast holds for anything yielded by this enumerator.
                return ((IHierarchyData)enumeratedItem);
            }
            #endregion
        }

        /// <summary>
        /// A sample node, which is part of <see cref="NormeLorSampleData"/> collections.
        /// </summary>
        private class NormeLorSampleDataNode : IHierarchyData
        {
            #region Private Fields
            private int _depth;
            private bool _hasChildren;
            private SymeZa.WebControls.NormeLor _menu;
            private string _path;
            private string _text;
            #endregion

            #region Construction

            /// <summary>
            /// Constructs a new <see cref="NormeLorSampleDataNode"/> object.
            /// </summary>
            /// <param name="menu">The <see cref="SymeZa.WebControls.NormeLor"/> that is the designer-bound control.</param>
            /// <param name="text">The display text of this node.</param>
            /// <param name="depth">The current depth of this this node inside its parent.</param>
            /// <param name="path">The full path of this node.</param>
            public NormeLorSampleDataNode(SymeZa.WebControls.NormeLor menu, string text, int depth, string path)
                : this(menu, text, depth, path, true)
            {
            }

            public NormeLorSampleDataNode(SymeZa.WebControls.NormeLor menu, string text, int depth, string path, bool hasChildren)
            {
                _text = text;
                _depth = depth;
                // The path joins the parent path and the text with a backslash. A root path of ""
                // gives \SampleRootItem, and that node's child gets
                // \SampleRootItem\SampleRootItem.
                _path = path + '\\' + text;
                _menu = menu;
                _hasChildren = hasChildren;
            }

            #endregion

            #region Implemented Interface Memebrs, IHierarchyData
            /// <summary>
            /// Gets the <see cref="IHierarchicalEnumerable"/> in this object.
            /// </summary>
            /// <returns>An <see cref="IHierarchicalEnumerable"/> that is the children collection of this object.</returns>
            public IHierarchicalEnumerable GetChildren()
            {
                // Children are created on demand with depth + 1 and this node's path, so each call
                // builds a fresh five-node level.
                return new NormeLorSampleData(_menu, _depth + 1, _path);
            }

            /// <summary>
            /// Gets the parent of this object.
            /// </summary>
            /// <returns>An <see cref="IEnumerable"/> that signifies no parent.</returns>
            public IHierarchyData GetParent()
            {
                // No parent link is kept; a node knows only its own path.
                return null;
            }

            /// <summary>
            /// Gets the local display text of this object.
            /// </summary>
            /// <returns>The <see cref="String.ToString()"/> representation of this object. 
            /// NOTE: This is not the fully qualified path.  An SmartTag to that level would be too verbose.</returns>
            public override string ToString()
            {
                return _text;
            }
            #endregion

            #region Implemented Properties, IHierarchyData
            public bool HasChildren
            {
                get
                {
                    return false;
                }
            }

            public object Item
            {
                get
                {
                    // The node serves as its own data item.
                    return this;
                }
            }

            public string Path
            {
                get
                {
                    return _path;
                }
            }

            public string Type
            {
                get
                {
                    return "SampleData";
                }
            }
            #endregion
        }

        #endregion
    
        private enum ViewType
        {
            Dynamic = 1,
            Static = 0,           
        }
    }

    /// <summary>
    /// Shows dialogs and messages through the host's IUIService when the provider supplies one, so
    /// they belong to the design environment. Without it, most methods fall back to plain Windows
    /// Forms calls.
    /// </summary>
    internal static class RadUIServiceHelper
    {
        public static DialogResult ShowDialog(IServiceProvider serviceProvider, Form form)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    return uiService.ShowDialog(form);
                }
            }
            // Fallback when there is no provider or no IUIService: a standalone modal form.
            return form.ShowDialog();
        }


        /// <summary>
        /// Opens a component editor for the object. Unlike the form overload, it has no fallback:
        /// without an IUIService it returns false.
        /// </summary>
        public static bool ShowDialog(IServiceProvider serviceProvider, object component)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    IWin32Window owner = uiService.GetDialogOwnerWindow();
                    return uiService.ShowComponentEditor(component, owner);
                }
            }
            return false;
        }
        public static void ShowError(IServiceProvider serviceProvider, string message)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    uiService.ShowError(message);
                    return;
                }
            }
            MessageBox.Show(null, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
        }

        public static void ShowError(IServiceProvider serviceProvider, Exception ex, string message)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    uiService.ShowError(ex, message);
                    return;
                }
            }
            // Without an IUIService, the exception text is appended after a blank line. For
            // example, Save failed plus an exception message of Access denied shows Save failed, a
            // blank line, then Access denied.
            if (ex != null)
            {
                message = ((message + Environment.NewLine) + Environment.NewLine) + ex.Message;
            }
            MessageBox.Show(null, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
        }

        public static void ShowMessage(IServiceProvider serviceProvider, string message)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    uiService.ShowMessage(message);
                    return;
                }
            }
            // The fallback uses an information icon and an empty caption.
            MessageBox.Show(null, message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
        }

        public static DialogResult ShowMessage(IServiceProvider serviceProvider, string message, string caption, MessageBoxButtons buttons)
        {
            if (serviceProvider != null)
            {
                IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
                if (uiService != null)
                {
                    return uiService.ShowMessage(message, caption, buttons);
                }
            }
            return MessageBox.Show(null, message, caption, buttons, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
        }
    }

    /// <summary>
    /// UITypeEditor for input MenuItem collection in the designer - this class is public for easier testing
    /// </summary>
    public class NormeLorItemCollectionEditor : UITypeEditor
    {

        public NormeLorItemCollectionEditor() : base()
        {
        }

        public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // This assumes a designer host and a NormeLor instance in the context. Any other
            // instance makes the casts throw.
            IDesignerHost host = (IDesignerHost) context.GetService(typeof(IDesignerHost));
            SymeZa.WebControls.NormeLor source = (SymeZa.WebControls.NormeLor) context.Instance;

            // The designer registered for this control is taken from the host. It opens the item
            // editor, which works on the control directly.
            NormeLorDesigner srcDesigner = (NormeLorDesigner)host.GetDesigner ((IComponent) source);
            srcDesigner.InvokeMenuItemCollectionEditor();
                        		
            // The original value is returned as is, so the property grid gets back the same object
            // it passed in.
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{
            // Modal style gives the property an ellipsis button in the grid that calls EditValue.
            return UITypeEditorEditStyle.Modal;
		}

	}
}
