/*
 * Declares a set of shared grid settings and two adapters for it, one over a GridTableView and one
 * over a LanreVan. Each adapter keeps only the control given to its constructor and passes
 * property reads and writes through to it. Callers create the adapter that fits the control they
 * hold, then work through EditObject alone. Style, column and pager members are get-only and
 * return the control's own objects, so edits go through those objects. DataKeyNames is the one
 * member routed through TypeDescriptor and a TypeConverter to give a string view. The LanreVan
 * adapter refuses AllowMultiColumnSorting.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.ComponentModel;
using System.Web.UI;
using SymeZa;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{
    #region EditObject

    /// <summary>
    /// Common editing surface over a LanreVan grid and a nested GridTableView, so designer code can
    /// read and set the shared grid settings without knowing which of the two it holds. Every
    /// member forwards to the wrapped control.
    /// </summary>
    internal abstract class EditObject
    {
        public abstract bool AllowCustomPaging { get; set; }
        public abstract bool AllowFilteringByColumn { get; set; }
        public abstract bool AllowMultiColumnSorting { get; set; }
        public abstract bool AllowPaging { get; set; }
        public abstract bool AllowSorting { get; set; }
        /// <summary>
        /// Style members have no setter, so callers change appearance by modifying the returned
        /// Style in place.
        /// </summary>
        public abstract System.Web.UI.WebControls.Style AlternatingItemStyle { get; }
        public abstract bool AutoGenerateColumns { get; set; }
        public abstract System.Drawing.Color BorderColor { get; set; }
        public abstract Unit BorderWidth { get; set; }
        public abstract int CellPadding { get; set; }
        public abstract int CellSpacing { get; set; }
        public abstract Style ControlStyle { get; }
        /// <summary>
        /// Columns are edited on the control's own collection. The adapter makes no copy.
        /// </summary>
        public abstract GridColumnCollection Columns { get; }
        /// <summary>
        /// Exposed as a string whatever type the wrapped control declares for it. The adapters
        /// convert in both directions.
        /// </summary>
        public abstract string DataKeyNames { get; set; }
        public abstract string DataMember { get; set; }
        public abstract System.Web.UI.WebControls.Style EditItemStyle { get; }
        public abstract System.Web.UI.WebControls.Style FooterStyle { get; }
        public abstract System.Web.UI.WebControls.Style GroupHeaderItemStyle { get; }
        public abstract System.Web.UI.WebControls.Style HeaderStyle { get; }
        public abstract bool ShowFooter { get; set; }
        public abstract bool ShowHeader { get; set; }
        public abstract GridLines GridLines { get; set; }
        public abstract System.Web.UI.WebControls.Style ItemStyle { get; }
        public abstract GridPagerStyle PagerStyle { get; }
        public abstract int PageSize { get; set; }
        public abstract System.Web.UI.WebControls.Style SelectedItemStyle { get; }
        /// <summary>
        /// Returns the wrapped control itself, for callers that need the concrete instance rather
        /// than the shared settings.
        /// </summary>
        public abstract System.Web.UI.Control Instance { get; }
    }
    internal class EditObjectFromDataView : EditObject
    {
        /// <summary>
        /// Not checked for null. A null here makes each member throw NullReferenceException on
        /// first use.
        /// </summary>
        private GridTableView wrapped;
        public EditObjectFromDataView(GridTableView toWrap)
        {
            this.wrapped = toWrap;
        }

        public override System.Web.UI.Control Instance
        {
            get { return wrapped; }
        }

        public override bool ShowHeader
        {
            get { return wrapped.ShowHeader; }
            set { wrapped.ShowHeader = value; }
        }

        public override bool ShowFooter
        {
            get { return wrapped.ShowFooter; }
            set { wrapped.ShowFooter = value; }
        }

        /// <summary>
        /// No validation is added here. Values reach the table view unchanged, and the same holds
        /// for PageSize, CellPadding and CellSpacing below.
        /// </summary>
        public override bool AllowPaging
        {
            get { return wrapped.AllowPaging; }
            set { wrapped.AllowPaging = value; }
        }
        public override bool AllowSorting
        {
            get { return wrapped.AllowSorting; }
            set { wrapped.AllowSorting = value; }
        }
        /// <summary>
        /// Get-only, so pager settings are changed on the returned GridPagerStyle object.
        /// </summary>
        public override GridPagerStyle PagerStyle
        {
            get { return wrapped.PagerStyle; }
        }
        public override bool AllowCustomPaging
        {
            get { return wrapped.AllowCustomPaging; }
            set { wrapped.AllowCustomPaging = value; }
        }
        public override int PageSize
        {
            get { return wrapped.PageSize; }
            set { wrapped.PageSize = value; }
        }
        public override int CellPadding
        {
            get { return wrapped.CellPadding; }
            set { wrapped.CellPadding = value; }
        }
        public override int CellSpacing
        {
            get { return wrapped.CellSpacing; }
            set { wrapped.CellSpacing = value; }
        }
        public override GridLines GridLines
        {
            get { return wrapped.GridLines; }
            set { wrapped.GridLines = value; }
        }
        public override System.Drawing.Color BorderColor
        {
            get { return wrapped.BorderColor; }
            set { wrapped.BorderColor = value; }
        }
        public override Unit BorderWidth
        {
            get { return wrapped.BorderWidth; }
            set { wrapped.BorderWidth = value; }
        }
        public override bool AutoGenerateColumns
        {
            get { return wrapped.AutoGenerateColumns; }
            set { wrapped.AutoGenerateColumns = value; }
        }
        /// <summary>
        /// The collection is handed out as is, so changes apply straight to the table view.
        /// </summary>
        public override GridColumnCollection Columns
        {
            get { return wrapped.Columns; }
        }
        public override string DataMember
        {
            get { return wrapped.DataMember; }
            set { wrapped.DataMember = value; }
        }
        public override bool AllowFilteringByColumn
        {
            get { return wrapped.AllowFilteringByColumn; }
            set { wrapped.AllowFilteringByColumn = value; }
        }
        public override bool AllowMultiColumnSorting
        {
            get { return wrapped.AllowMultiColumnSorting; }
            set { wrapped.AllowMultiColumnSorting = value; }
        }
        public override string DataKeyNames
        {
            get
            {
                // The property is found by name at run time. If the wrapped type has no
                // DataKeyNames property, pd is null and the access throws NullReferenceException.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(wrapped)["DataKeyNames"];
                // The property's own TypeConverter turns the current value into text, so the
                // result is whatever string form that converter produces.
                return (string)pd.Converter.ConvertTo(pd.GetValue(wrapped), typeof(string));
            }
            set
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(wrapped)["DataKeyNames"];
                // ConvertFrom parses the text back into the property's type. A get followed by a
                // set therefore relies on the converter accepting its own output.
                pd.SetValue(wrapped, pd.Converter.ConvertFrom(value));
            }
        }
        public override Style ControlStyle
        {
            get { return wrapped.ControlStyle; }
        }
        public override Style HeaderStyle
        {
            get { return wrapped.HeaderStyle; }
        }
        public override Style FooterStyle
        {
            get { return wrapped.FooterStyle; }
        }
        public override Style ItemStyle
        {
            get { return wrapped.ItemStyle; }
        }
        public override Style AlternatingItemStyle
        {
            get { return wrapped.AlternatingItemStyle; }
        }
        public override Style SelectedItemStyle
        {
            get { return wrapped.SelectedItemStyle; }
        }
        public override Style EditItemStyle
        {
            get { return wrapped.EditItemStyle; }
        }
        /// <summary>
        /// Like the other styles, this returns the table view's own object for in-place changes.
        /// </summary>
        public override Style GroupHeaderItemStyle
        {
            get { return wrapped.GroupHeaderItemStyle; }
        }
    }
    internal class EditObjectFromLanreVan : EditObject
    {
        /// <summary>
        /// Not checked for null, as in the table-view adapter, so a null wrapped grid fails on
        /// first member use.
        /// </summary>
        private LanreVan wrapped;
        public EditObjectFromLanreVan(LanreVan toWrap)
        {
            this.wrapped = toWrap;
        }

        public override System.Web.UI.Control Instance
        {
            get { return wrapped; }
        }

        public override bool ShowHeader
        {
            get { return wrapped.ShowHeader; }
            set { wrapped.ShowHeader = value; }
        }

        public override bool ShowFooter
        {
            get { return wrapped.ShowFooter; }
            set { wrapped.ShowFooter = value; }
        }

        public override bool AllowSorting
        {
            get { return wrapped.AllowSorting; }
            set { wrapped.AllowSorting = value; }
        }
        public override bool AllowPaging
        {
            get { return wrapped.AllowPaging; }
            set { wrapped.AllowPaging = value; }
        }
        /// <summary>
        /// Returns the LanreVan's own pager style, so changes made to it apply to the grid.
        /// </summary>
        public override GridPagerStyle PagerStyle
        {
            get { return wrapped.PagerStyle; }
        }
        public override bool AllowCustomPaging
        {
            get { return wrapped.AllowCustomPaging; }
            set { wrapped.AllowCustomPaging = value; }
        }
        public override int PageSize
        {
            get { return wrapped.PageSize; }
            set { wrapped.PageSize = value; }
        }
        public override int CellPadding
        {
            get { return wrapped.CellPadding; }
            set { wrapped.CellPadding = value; }
        }
        public override int CellSpacing
        {
            get { return wrapped.CellSpacing; }
            set { wrapped.CellSpacing = value; }
        }
        public override GridLines GridLines
        {
            get { return wrapped.GridLines; }
            set { wrapped.GridLines = value; }
        }
        public override System.Drawing.Color BorderColor
        {
            get { return wrapped.BorderColor; }
            set { wrapped.BorderColor = value; }
        }
        public override Unit BorderWidth
        {
            get { return wrapped.BorderWidth; }
            set { wrapped.BorderWidth = value; }
        }
        public override bool AutoGenerateColumns
        {
            get { return wrapped.AutoGenerateColumns; }
            set { wrapped.AutoGenerateColumns = value; }
        }
        public override GridColumnCollection Columns
        {
            get { return wrapped.Columns; }
        }
        /// <summary>
        /// DataMember is written straight to the grid, with no check against the grid's data
        /// source.
        /// </summary>
        public override string DataMember
        {
            get { return wrapped.DataMember; }
            set { wrapped.DataMember = value; }
        }

        /// <summary>
        /// Passed through normally, unlike AllowMultiColumnSorting just below.
        /// </summary>
        public override bool AllowFilteringByColumn
        {
            get { return wrapped.AllowFilteringByColumn; }
            set { wrapped.AllowFilteringByColumn = value; }
        }
        /// <summary>
        /// Both accessors always throw NotSupportedException, so shared code must not read or set
        /// this through a wrapper that may hold a LanreVan.
        /// </summary>
        public override bool AllowMultiColumnSorting
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public override string DataKeyNames
        {
            get
            {
                // Same lookup as the table view: the property is found by name, then its converter
                // gives the string form. A missing property throws.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(wrapped)["DataKeyNames"];
                return (string)pd.Converter.ConvertTo(pd.GetValue(wrapped), typeof(string));
            }
            set
            {
                // As for the table view: the converter parses the string into the property's type.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(wrapped)["DataKeyNames"];
                pd.SetValue(wrapped, pd.Converter.ConvertFrom(value));
            }
        }
        public override Style ControlStyle
        {
            get { return wrapped.ControlStyle; }
        }
        public override Style HeaderStyle
        {
            get { return wrapped.HeaderStyle; }
        }
        public override Style FooterStyle
        {
            get { return wrapped.FooterStyle; }
        }
        public override Style ItemStyle
        {
            get { return wrapped.ItemStyle; }
        }
        public override Style AlternatingItemStyle
        {
            get { return wrapped.AlternatingItemStyle; }
        }
        public override Style SelectedItemStyle
        {
            get { return wrapped.SelectedItemStyle; }
        }
        public override Style EditItemStyle
        {
            get { return wrapped.EditItemStyle; }
        }
        /// <summary>
        /// The last of the style members. Each one returns the LanreVan's own Style instance.
        /// </summary>
        public override Style GroupHeaderItemStyle
        {
            get { return wrapped.GroupHeaderItemStyle; }
        }
    }
    #endregion
}
