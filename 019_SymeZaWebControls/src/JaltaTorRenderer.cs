using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using SymeZa.WebControls.JaltaTorContextMenu;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Writes the tree's HTML for JaltaTor.js. Each shown node is a div with its ClientID and, in
	/// data-i, its place in the hidden state strings (the tree's visible nodes, depth first), in data-v its value:
	/// a toggle span (+/-) when it has children, a check box (CheckBoxes), its image, its text in
	/// the span "ClientID_t" (classes data-c / data-s, context menu data-m) and its children in the
	/// div "ClientID_c", hidden when the node is collapsed.
	/// </summary>
	internal class JaltaTorRenderer
	{
		private JaltaTor tree;

		internal JaltaTorRenderer(JaltaTor tree)
		{
			this.tree = tree;
		}

		internal string RenderAllHtml()
		{
			StringBuilder html = new StringBuilder();
			html.AppendFormat("<div id=\"{0}Div\" data-tree=\"{0}\">", tree.ClientID);
			int index = 0;
			foreach (RadTreeNode node in tree.Nodes)
			{
				RenderNode(html, node, ref index, true);
			}
			html.Append("</div>");

			foreach (ContextMenu menu in tree.ContextMenus)
			{
				html.AppendFormat("<div id=\"{0}_cm_{1}\" data-rtvmenu=\"1\" style=\"display:none;position:absolute;{2}\">",
					tree.ClientID, Attr(menu.Name), menu.Width > 0 ? "width:" + menu.Width + "px" : string.Empty);
				foreach (ContextMenuItem item in menu.Items)
				{
					html.AppendFormat("<div class=\"{0}\" data-t=\"{1}\" data-id=\"{2}\" data-p=\"{3}\">",
						tree.ContextMenuItemCssClass, Attr(item.Text), Attr(item.ID), item.PostBack ? "1" : "0");
					if (item.Image != string.Empty)
					{
						html.AppendFormat("<img src=\"{0}\" alt=\"\" />", Attr(item.Image));
					}
					html.AppendFormat("<span class=\"{0}\">{1}</span></div>", tree.ContextMenuItemCssClassText, HttpUtility.HtmlEncode(item.Text));
				}
				html.Append("</div>");
			}

			html.AppendFormat("<script type=\"text/javascript\">rtvInit({0}, {1}, {{autoPostBack:{2}, autoPostBackOnCheck:{3}, multipleSelect:{4}, allowNodeEditing:{5}, dragAndDrop:{6}, editCss:{7}}});</script>",
				JsString(tree.ClientID), JsString(tree.GetPostBackOptionsClientString()), JsBool(tree.AutoPostBack), JsBool(tree.AutoPostBackOnCheck),
				JsBool(tree.MultipleSelect), JsBool(tree.AllowNodeEditing), JsBool(tree.DragAndDrop), JsString(tree.NodeCssClassEdit));
			return html.ToString();
		}

		/// <summary>
		/// The children of a node loaded on demand, as a client array of
		/// [ClientID, Text, Value, Category] entries.
		/// </summary>
		internal string GetNodeChildrenClientArray(RadTreeNode node)
		{
			StringBuilder array = new StringBuilder("[");
			foreach (RadTreeNode child in node.Nodes)
			{
				if (array.Length > 1)
				{
					array.Append(",");
				}
				array.AppendFormat("[{0},{1},{2},{3}]", JsString(child.ClientID), JsString(child.Text), JsString(child.Value), JsString(child.Category));
			}
			return array.Append("]").ToString();
		}

		/// <summary>
		/// The HTML of the children of a node loaded on demand. They come right after their parent
		/// in the state strings, so their places start after the parent's (parentPos).
		/// </summary>
		internal string BuildContentOnDemand(RadTreeNode node, string parentPos)
		{
			StringBuilder html = new StringBuilder();
			int index = Int32.Parse(parentPos) + 1;
			foreach (RadTreeNode child in node.Nodes)
			{
				RenderNode(html, child, ref index, true);
			}
			return html.ToString();
		}

		/// <summary>
		/// Writes the node and its subtree when show is set. Every visible node takes the next place
		/// in the state strings, even one under a hidden node that is not written.
		/// </summary>
		private void RenderNode(StringBuilder html, RadTreeNode node, ref int index, bool show)
		{
			show = show && node.Visible;
			int place = node.Visible ? index++ : -1;
			if (show)
			{
				string css = node.CssClass != string.Empty ? node.CssClass : tree.NodeCssClass;
				string cssSelect = node.CssClassSelect != string.Empty ? node.CssClassSelect : tree.NodeCssClassSelect;
				html.AppendFormat("<div id=\"{0}\" data-i=\"{1}\" data-v=\"{2}\">", node.ClientID, place, HttpUtility.HtmlAttributeEncode(node.Value));
				if (node.Nodes.Count > 0)
				{
					html.AppendFormat("<span class=\"rtvToggle\">{0}</span>", node.Expanded ? "-" : "+");
				}
				if (tree.CheckBoxes)
				{
					html.AppendFormat("<input type=\"checkbox\"{0} />", node.Checked ? " checked=\"checked\"" : string.Empty);
				}
				if (node.Image != string.Empty)
				{
					html.AppendFormat("<img src=\"{0}\" alt=\"\" />", Attr(tree.ResolveAbsoluteUrl(tree.ImagesBaseDir + node.Image)));
				}
				html.AppendFormat("<span id=\"{0}_t\" class=\"{1}\" data-c=\"{2}\" data-s=\"{3}\" data-m=\"{4}\"{5}>",
					node.ClientID, node.Selected ? cssSelect : css, css, cssSelect, Attr(node.ContextMenuName),
					node.ToolTip != string.Empty ? " title=\"" + Attr(node.ToolTip) + "\"" : string.Empty);
				html.Append(NodeContent(node));
				html.Append("</span>");
				if (node.Nodes.Count > 0)
				{
					html.AppendFormat("<div id=\"{0}_c\" style=\"margin-left:16px{1}\">", node.ClientID, node.Expanded ? string.Empty : ";display:none");
				}
			}
			foreach (RadTreeNode child in node.Nodes)
			{
				RenderNode(html, child, ref index, show);
			}
			if (show)
			{
				html.Append(node.Nodes.Count > 0 ? "</div></div>" : "</div>");
			}
		}

		/// <summary>
		/// The node's template when the tree has a NodeTemplate, else its text (a link with Href).
		/// </summary>
		private string NodeContent(RadTreeNode node)
		{
			if (tree.NodeTemplate != null)
			{
				Control template = tree.FindControl(node.ClientID + "template");
				if (template != null)
				{
					StringWriter writer = new StringWriter();
					template.RenderControl(new HtmlTextWriter(writer));
					return writer.ToString();
				}
			}
			string text = HttpUtility.HtmlEncode(node.Text);
			if (node.Href != string.Empty)
			{
				return "<a href=\"" + Attr(tree.ResolveAbsoluteUrl(node.Href)) + "\">" + text + "</a>";
			}
			return text;
		}

		private static string Attr(string value)
		{
			return HttpUtility.HtmlAttributeEncode(value);
		}

		private static string JsBool(bool value)
		{
			return value ? "true" : "false";
		}

		private static string JsString(string value)
		{
			return "'" + value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/") + "'";
		}
	}
}
