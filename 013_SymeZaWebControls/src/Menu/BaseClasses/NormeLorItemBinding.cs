/*
 * Describes one data binding by a data member name, a fixed text and a text field name. All three
 * are kept in a StateBag that is created only when first needed, so the binding can take part in
 * ASP.NET view state. The IStateManager members pass through to that bag. The tracking flag is
 * recorded even before the bag exists, so a bag created later starts out tracking. Cloning copies
 * the three public properties into a fresh instance, but not the schema value or the tracking
 * state.
 */
namespace SymeZa.WebControls.Menu.BaseClasses {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The class demands at least minimal ASP.NET hosting permission from any code that links to
    /// it.
    /// </summary>
    [
    DefaultProperty("TextField"),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level=AspNetHostingPermissionLevel.Minimal)
    ]
    public sealed class NormeLorItemBinding : IStateManager, ICloneable, IDataSourceViewSchemaAccessor {
#region Base class overweites
        #region Fields

        private bool _isTrackingViewState;
        private StateBag _viewState;

        #endregion

        #region Constructors

        public NormeLorItemBinding() {}

        #endregion

        #region Methods

        /// <summary>
        /// Marks every entry in the bag as dirty so the whole bag is saved. Going through the
        /// ViewState property creates the bag if needed.
        /// </summary>
        internal void SetDirty() {
            ViewState.SetDirty(true);
        }

        /// <summary>
        /// The copy goes through the property setters, so the values land in the clone's own new
        /// bag. The schema value is not copied, and the clone does not start out tracking.
        /// </summary>
        object ICloneable.Clone() {
            NormeLorItemBinding clone = new NormeLorItemBinding();
            clone.DataMember = DataMember;
            clone.Text = Text;
            clone.TextField = TextField;
            return clone;
        }

        void IStateManager.LoadViewState(object state) {
            // A null state returns early without creating a bag.
            if (state != null) {
                ((IStateManager)ViewState).LoadViewState(state);
            }
        }

        /// <summary>
        /// Returns null when no property has ever been read or set, because no bag exists yet.
        /// </summary>
        object IStateManager.SaveViewState() {
            if (_viewState != null) {
                return ((IStateManager)_viewState).SaveViewState();
            }

            return null;
        }

        void IStateManager.TrackViewState() {
            // The flag is set before the bag check so that a bag created later by the ViewState
            // getter starts tracking too.
            _isTrackingViewState = true;
            if (_viewState != null) {
                ((IStateManager)_viewState).TrackViewState();
            }
        }

        /// <summary>
        /// If DataMember is null or empty, a fixed placeholder text is returned.
        /// </summary>
        public override string ToString() {
            if (!String.IsNullOrEmpty(DataMember)) {
                return DataMember;
            }
            
                return "EmptyBindingText";
        }
        #endregion

        #region Properties

        [
        DefaultValue("")
        ]
        public string DataMember {
            get {
                // A missing entry reads as String.Empty, never null.
                object obj = ViewState["DataMember"];
                if (obj == null) {
                    return String.Empty;
                }
                return (string)obj;
            }
            set {
                ViewState["DataMember"] = value;
            }
        }

        /// <summary>
        /// The schema is kept in the same bag under its own key, so it is saved and restored along
        /// with the other values.
        /// </summary>
        object IDataSourceViewSchemaAccessor.DataSourceViewSchema {
            get {
                return ViewState["IDataSourceViewSchemaAccessor.DataSourceViewSchema"];
            }
            set {
                ViewState["IDataSourceViewSchemaAccessor.DataSourceViewSchema"] = value;
            }
        }

        bool IStateManager.IsTrackingViewState {
            get {
                return _isTrackingViewState;
            }
        }

        [
        Localizable(true),
        DefaultValue("")
        ]
        public string Text {
            get {
                object obj = ViewState["Text"];
                if (obj == null) {
                    return String.Empty;
                }
                return (string)obj;
            }
            set {
                ViewState["Text"] = value;
            }
        }

        /// <summary>
        /// The type converter is named by an assembly-qualified string, so the design-time assembly
        /// is loaded only when something asks for the converter.
        /// </summary>
        [
        DefaultValue(""),
        TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, " + "System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
        ]
        public string TextField {
            get {
                object obj = ViewState["TextField"];
                if (obj == null) {
                    return String.Empty;
                }
                return (string)obj;
            }
            set {
                ViewState["TextField"] = value;
            }
        }

        /// <summary>
        /// Creates the bag on first use. If tracking has already started, the new bag is told to
        /// track at once, so later changes count as dirty.
        /// </summary>
        StateBag ViewState {
            get {
                if (_viewState == null) {
                    _viewState = new StateBag();
                    if (_isTrackingViewState) {
                        ((IStateManager)_viewState).TrackViewState();
                    }
                }
                return _viewState;
            }
        }
        #endregion
#endregion
    }
}
