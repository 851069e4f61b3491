using System;
using System.Web;
using System.Web.UI;

namespace SymeZa.WebControls
{
	internal class JaltaTorUtil
	{
		/// <summary>
		/// The tree on the page whose ClientID is the given one, or null.
		/// </summary>
		internal static JaltaTor FindTreeViewInPage(string clientId, Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				JaltaTor tree = control as JaltaTor;
				if (tree != null)
				{
					if (tree.ClientID == clientId)
					{
						return tree;
					}
				}
				else if (control.HasControls())
				{
					tree = FindTreeViewInPage(clientId, control);
					if (tree != null)
					{
						return tree;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Sends the text as the whole response and ends the request.
		/// </summary>
		internal static void WriteAndFlushResponse(string response, HttpContext context)
		{
			context.Response.Clear();
			context.Response.Write(response);
			context.Response.Flush();
			context.Response.End();
		}
	}

	/// <summary>
	/// Holds the NodeTemplate instantiated for one node.
	/// </summary>
	public class JaltaTorTemplatedNode : Control, INamingContainer
	{
		private RadTreeNode _dataItem;

		public RadTreeNode DataItem
		{
			get { return _dataItem; }
			set { _dataItem = value; }
		}
	}
}
