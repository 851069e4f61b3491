/*
 * Declares, without implementing, grid settings a designer reads and writes: header and footer
 * display, sorting, paging, cell layout, borders, columns, data binding and styles, all supplied
 * by a derived class.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Drawing;
using System.Windows.Forms;
using SymeZa.WebControls;

namespace SymeZa.LanreVanDesign
{
	internal abstract class EditObject
	{
		
		/// <summary>
		/// Read-only, so the control behind these settings is fixed by the derived class and can't
		/// be swapped through this type.
		/// </summary>
		public abstract System.Web.UI.Control Instance
		{
			get;
		}

		public abstract bool ShowHeader
		{
			get; set;
		}

		public abstract bool ShowFooter
		{
			get; set;
		}

		public abstract bool AllowSorting
		{
			get; set;
		}

		public abstract bool AllowPaging
		{
			get; set;
		}
			

		/// <summary>
		/// Only a getter, so pager settings are changed through the returned object, not by
		/// assigning a new one.
		/// </summary>
		public abstract GridPagerStyle PagerStyle
		{
			get;
		}

		
		public abstract bool AllowCustomPaging
		{
			get; set;
		}
		
		public abstract int PageSize
		{
			get; set;
		}
		
		public abstract int CellPadding
		{
			get; set;
		}
		
		public abstract int CellSpacing
		{
			get; set;
		}
		
		public abstract GridLines GridLines
		{
			get; set;
		}
		
		public abstract Color BorderColor
		{
			get; set;
		}			

		public abstract Unit BorderWidth
		{
			get; set;
		}

		/// <summary>
		/// No setter: columns are edited in place through the returned collection.
		/// </summary>
		public abstract GridColumnCollection Columns
		{
			get;
		}

		public abstract bool AutoGenerateColumns
		{
			get; set;
		}

		public abstract string DataMember
		{
			get; set;
		}

		public abstract string DataKeyNames
		{
			get; set;
		}

		public abstract bool AllowFilteringByColumn
		{
			get; set;
		}

		public abstract bool AllowMultiColumnSorting
		{
			get; set;
		}
			
		/// <summary>
		/// Each style here is get-only, so callers adjust the returned Style instead of replacing
		/// it.
		/// </summary>
		public abstract System.Web.UI.WebControls.Style ControlStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style HeaderStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style FooterStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style ItemStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style AlternatingItemStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style SelectedItemStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style EditItemStyle
		{
			get;
		}

		public abstract System.Web.UI.WebControls.Style GroupHeaderItemStyle
		{
			get;
		}
	
	}
}
