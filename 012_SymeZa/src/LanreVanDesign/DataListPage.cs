/*
 * Supplies the grid's property-editor pages: a base page that finds the selected grid and its
 * designer, wrappers for named data sources, and the Columns page. SetComponent on the base page
 * stores the component and caches whether it is a LanreVan. The Columns page then builds its UI,
 * hosting one GridColumnsPageControl as Controls[0], and passes LoadComponent and SaveComponent on
 * to it. Each DataSourceItem wraps a named source and caches its field descriptors on first use.
 * The list-source and unknown-component variants change which object supplies the members, the
 * fields and the modifier check.
 */
using System.ComponentModel.Design;
using System;
using System.CodeDom;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.Design;
using System.Security.Permissions;
using System.Web.UI;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign {
    /// <summary>
    /// Base for the grid's property-editor pages. It finds the selected grid and its designer, and
    /// remembers whether the selection is a LanreVan.
    /// </summary>
    internal abstract class GridBaseDataListPage : ComponentEditorPage
    {
        /// <summary>
        /// Set by SetComponent. It stays false until a component is set, and for any selection that
        /// is not a LanreVan.
        /// </summary>
        private bool dataGridMode = false;

        public GridBaseDataListPage()
        {
        }

        public GridBaseDataList GetBaseControl()
        {
            // The direct cast throws InvalidCastException when the selection is not a
            // GridBaseDataList. A null selection passes through as null.
            IComponent comp = base.GetSelectedComponent();
            return (GridBaseDataList)comp;
        }

        public GridDesigner GetBaseDesigner()
        {
            GridDesigner baseDesigner = null;
            IComponent comp = base.GetSelectedComponent();
            // Site is used without a check, so the selected component must be sited. If there is
            // no IDesignerHost the method returns null. If the host's designer is not a
            // GridDesigner, the cast throws.
            IDesignerHost host = (IDesignerHost)comp.Site.GetService(typeof(IDesignerHost));
            if(host != null)
            {
                IDesigner designer = host.GetDesigner(comp);
                baseDesigner = (GridDesigner) designer;
            }
            return baseDesigner;
        }

        public override void SetComponent(IComponent component) 
        {
            // The base call must come first, so that GetBaseControl sees the new component and not
            // the previous one.
            base.SetComponent(component);
            dataGridMode = GetBaseControl() is LanreVan;
        }

        public override void ShowHelp()
        {
            IComponent comp = base.GetSelectedComponent();
            // The help service is looked up through the site on each call. When the site offers no
            // IHelpService nothing happens, even though SupportsHelp reports true.
            IHelpService hs = (IHelpService)comp.Site.GetService(typeof(IHelpService));
            if(hs != null)
            {
                hs.ShowHelpFromKeyword(HelpKeyword);
            }
        }

        public override bool SupportsHelp()
        {
            return true;
        }

        protected abstract string HelpKeyword {get;}

        /// <summary>
        /// Wraps a named data source. ToString returns the name, Fields lists the source's columns,
        /// and IsSelectable vets the source. Derived items change which objects back
        /// RuntimeComponent and RuntimeDataSource.
        /// </summary>
        internal class DataSourceItem 
        {
            private PropertyDescriptorCollection dataFields;
            private string dataSourceName;
            private IEnumerable runtimeDataSource;

            public DataSourceItem(string dataSourceName, IEnumerable runtimeDataSource)
            {
                this.runtimeDataSource = runtimeDataSource;
                this.dataSourceName = dataSourceName;
            }

            protected void ClearFields()
            {
                // Dropping the cache makes the next read of Fields recompute from
                // RuntimeDataSource.
                dataFields = null;
            }

            public bool IsSelectable()
            {
                object runtimeDS = RuntimeComponent;
                MemberAttributes accessModifiers = 0;
                // "Modifiers" is found by name through TypeDescriptor. When it is absent,
                // accessModifiers stays 0, which is not MemberAttributes.Private, so the item
                // counts as selectable.
                PropertyDescriptor memberAttributes = TypeDescriptor.GetProperties(runtimeDS)["Modifiers"];
                if (memberAttributes != null)
                {
                    accessModifiers = (MemberAttributes)memberAttributes.GetValue(runtimeDS);
                }

                // AccessMask keeps only the access bits, so a value such as Private combined with
                // Static still matches Private.
                if ((accessModifiers & MemberAttributes.AccessMask) == MemberAttributes.Private)
                {
                    string text1 = string.Format("'{0}' is marked as a private member.\nThe DataSource's modifier must be changed to public before it can be selected.", dataSourceName);
                    string text2 = "DataSource Selection Error";
                    // A rejected item shows a modal message box before false is returned.
                    MessageBox.Show(text1, text2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }

            public override string ToString()
            {
                return Name;
            }

            public PropertyDescriptorCollection Fields
            {
                get
                {
                    // The result is cached after the first read. ClearFields is the only way to
                    // force a recompute.
                    if (dataFields == null)
                    {
                        IEnumerable ds = RuntimeDataSource;
                        if (ds != null)
                        {
                            dataFields = DesignTimeData.GetDataFields(ds);
                        }
                    }
                    // A null source, or a null result from GetDataFields, becomes an empty
                    // collection, so callers never get null. That empty collection is cached too.
                    if (dataFields == null)
                    {
                        dataFields = new PropertyDescriptorCollection(null);
                    }
                    return dataFields;
                }
            }

            public virtual string[] DataMembers
            {
                get
                {
                    return new string[0];
                }
            }

            public virtual bool HasDataMembers
            {
                get
                {
                    return false;
                }
            }

            public string Name
            {
                get
                {
                    return dataSourceName;
                }
            }

            protected virtual object RuntimeComponent
            {
                get
                {
                    return runtimeDataSource;
                }
            }

            protected virtual IEnumerable RuntimeDataSource
            {
                get
                {
                    return runtimeDataSource;
                }
            }

            public virtual bool AllowDataMemberNotInList
            {
                get
                {
                    return false;
                }
            }

            public virtual string CurrentDataMember
            {
                get
                {
                    return String.Empty;
                }
                // The base item has no data member, so the getter returns an empty string and the
                // setter discards the value.
                set
                {
                    // must be handled by the derived class
                }
            }
        }

        internal class ListSourceDataSourceItem : DataSourceItem
        {
            /// <summary>
            /// Starts as null, so RuntimeDataSource asks for a null member until a caller sets
            /// CurrentDataMember.
            /// </summary>
            private string currentDataMember = null;
            private string[] dataMembers = null;    // lazy inited by DataMembers prop
            private IListSource runtimeListSource;
            
            /// <summary>
            /// The base gets a null enumerable. Every member that would read it is overridden here
            /// to use runtimeListSource.
            /// </summary>
            public ListSourceDataSourceItem(string dataSourceName, IListSource runtimeListSource) : 
                    base(dataSourceName, null)
            {
                this.runtimeListSource = runtimeListSource;
            }

            public override string CurrentDataMember
            {
                get
                {
                    return currentDataMember;
                }
                set
                {
                    currentDataMember = value;
                    // The cleared field cache makes Fields describe the newly chosen member. The
                    // cached DataMembers list is kept because it does not depend on the current
                    // member.
                    ClearFields();
                }
            }

            public override string[] DataMembers
            {
                get
                {
                    if (dataMembers == null)
                    {
                        if (HasDataMembers)
                        {
                            dataMembers = DesignTimeData.GetDataMembers(runtimeListSource);
                        }
                        else
                        {
                            dataMembers = new string[0];
                        }
                    }
                    return dataMembers;
                }
            }

            public override bool HasDataMembers
            {
                get
                {
                    return runtimeListSource.ContainsListCollection;
                }
            }

            protected override object RuntimeComponent
            {
                get
                {
                    return runtimeListSource;
                }
            }

            protected override IEnumerable RuntimeDataSource
            {
                get
                {
                    // When the source holds several lists, the fields come from the list named by
                    // currentDataMember. Otherwise they come from the single list returned by
                    // GetList.
                    if (HasDataMembers)
                    {
                        return DesignTimeData.GetDataMember(runtimeListSource, currentDataMember);
                    }
                    return runtimeListSource.GetList();
                }
            }
        }

        /// <summary>
        /// Stands for a component with no usable list. It claims to have data members but lists
        /// none, and it accepts a typed-in member that is not in the list.
        /// </summary>
        internal class UnknownDataSourceItem : DataSourceItem
        {
            private IComponent runtimeDataSource;
            
            public UnknownDataSourceItem(string dataSourceName, IComponent runtimeDataSource) : 
                    base(dataSourceName, null)
            {
                this.runtimeDataSource = runtimeDataSource;
            }

            public override bool AllowDataMemberNotInList
            {
                get
                {
                    return true;
                }
            }

            public override bool HasDataMembers
            {
                get
                {
                    return true;
                }
            }

            public override string[] DataMembers
            {
                get
                {
                    return new string[0];
                }
            }

            protected override object RuntimeComponent
            {
                get
                {
                    return runtimeDataSource;
                }
            }

            protected override IEnumerable RuntimeDataSource
            {
                get
                {
                    // A new empty array, so Fields is computed from an empty sequence.
                    return new object[0];
                }
            }
        }

        internal bool IsDataGridMode
        {
            get
            {
                return dataGridMode;
            }
        }
    
        /// <summary>
        /// These expose ComponentEditorPage's protected loading and dirty members to code that
        /// holds a page reference.
        /// </summary>
        public void EnterLoadingMode()
        {
            base.EnterLoadingMode();
        }

        public void ExitLoadingMode()
        {
            base.ExitLoadingMode();
        }

        public bool IsLoading()
        {
            return base.IsLoading();
        }

        public void SetDirty()
        {
            base.SetDirty();
        }
    }

    internal sealed class GridColumnsPage : GridBaseDataListPage
    {

        private const int ILI_ALL = 2;
        private const int ILI_BOUND = 1;
        private const int ILI_BUTTON = 4;
        private const int ILI_CUSTOM = 3;
        private const int ILI_DATASOURCE = 0;
        private const int ILI_DELETEBUTTON = 7;
        private const int ILI_EDITBUTTON = 6;
        private const int ILI_HYPERLINK = 8;
        private const int ILI_SELECTBUTTON = 5;
        private const int ILI_TEMPLATE = 9;

        public GridColumnsPage()
        {
        }

        /// <summary>
        /// Valid only after InitForm has run. Before that, Controls is empty and indexing it
        /// throws.
        /// </summary>
        private GridColumnsPageControl editorControl 
        {
            get
            {
                return (GridColumnsPageControl)Controls[0];
            }
        }

        private void InitForm()
        {
            Icon = System.Drawing.SystemIcons.Application;
            Text = "Columns";
            // Clearing first stops a repeated SetComponent from adding a second editor, so
            // Controls[0] stays the only child.
            Controls.Clear();

            System.Windows.Forms.Control editorControl = new GridColumnsPageControl();
            Controls.Add(editorControl);
            this.Size = new System.Drawing.Size(464, 432);

            // When set, the editor applies this page's changes when the page is deactivated.
            CommitOnDeactivate = true;
        }

        protected override string HelpKeyword
        {
            get
            {
                return "net.Asp.DataGridProperties.Columns";
            }
        }

        protected override void LoadComponent()
        {
            editorControl.LoadComponent();
        }

        protected override void SaveComponent()
        {
            editorControl.SaveComponent();
        }

        public override void SetComponent(IComponent component)
        {
            // The base call stores the component and sets IsDataGridMode before InitForm creates
            // the editor control.
            base.SetComponent(component);
            InitForm();
        }

        /// <summary>
        /// These internal new members hide the public wrappers inherited from the base page. Each
        /// one calls straight through to the base.
        /// </summary>
        internal new void EnterLoadingMode()
        {
            base.EnterLoadingMode();
        }

        internal new void ExitLoadingMode()
        {
            base.ExitLoadingMode();
        }

        internal new GridBaseDataList GetBaseControl()
        {
            return base.GetBaseControl();
        }

        internal new bool IsLoading()
        {
            return base.IsLoading();
        }

        internal new void SetDirty()
        {
            base.SetDirty();
        }

    }

}
