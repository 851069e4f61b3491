using System.Web.UI;

namespace SymeZa.WebControls
{
	/// <summary>
	/// The control a MenuTemplate is instantiated in, one per templated item; its ID is the
	/// item's InternalID, so the renderer finds it again. Bindings in the template read the item
	/// through Container.Item.
	/// </summary>
	public class TemplateContainer : Control, INamingContainer
	{
		private MenuItem _Item;

		public TemplateContainer(MenuItem item)
		{
			_Item = item;
		}

		public MenuItem Item
		{
			get { return _Item; }
		}
	}
}
