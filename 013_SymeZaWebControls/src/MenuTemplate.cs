/*
 * Carries one ITemplate for a parent control; because ParseChildren(true) maps inner markup to
 * properties, the page parser fills Content, which only stores and returns the template.
 */
using System.ComponentModel;
using System.Web.UI;
namespace SymeZa.WebControls
{
	[ParseChildren(true), ToolboxItem(false), PersistChildren(false)]
	public class MenuTemplate : Control
	{

		#region content
		/// <summary>
		/// Stays null until Content is assigned.
		/// </summary>
		private ITemplate _itemTemplate;

		[Browsable(false),NotifyParentProperty(true),
			Description("Get or sets the template content. the property is of type ITemplate"),
			TemplateContainer(typeof(TemplateContainer)),
			PersistenceMode(PersistenceMode.InnerProperty),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ITemplate Content
		{
			get
			{
				return this._itemTemplate;
			}
			set
			{
				this._itemTemplate = value;
			}
		}

		#endregion


	}
}
