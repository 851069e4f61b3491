/*
 * Checks the tree control's rules without a web server: its XML save and reload, how it parses
 * postback event arguments, how it reads posted hidden fields, and how it sorts. PostedTree builds
 * a tree whose nodes carry fixed ClientID values. The event and hidden-field tests rely on those
 * ids to name nodes. Each test builds its own tree, so no state is shared between them.
 */
using System.Collections.Specialized;
using System.Web.UI;
using SymeZa.WebControls;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The tree view's own rules (019): its XML round trip, the postbacks it parses, sort.</summary>
    public class JaltaTorTests
    {
        /// <summary>A tree "T" on a page, loaded as a postback loads it from ViewState.</summary>
        private static JaltaTor PostedTree()
        {
            JaltaTor tree = new JaltaTor();
            tree.ID = "T";
            // The tree goes onto a new Page before loading, as a control does on a postback.
            new Page().Controls.Add(tree);
            // The XML gives explicit ClientIDs: T_0 with child T_0_0, then T_1. Depth-first order
            // is T_0, T_0_0, T_1, which the hidden-field test depends on.
            tree.LoadXmlString("<Nodes><Node Text=\"Sito\" Value=\"1\" ClientID=\"T_0\"><Node Text=\"Pagina\" Value=\"11\" ClientID=\"T_0_0\" Level=\"1\" /></Node>"
                + "<Node Text=\"Altro\" Value=\"2\" ClientID=\"T_1\" /></Nodes>");
            return tree;
        }

        [Fact]
        public void XmlRoundTripKeepsNodesValuesAndState()
        {
            JaltaTor tree = new JaltaTor();
            // A value containing control characters checks that they come back unchanged after the
            // XML round trip.
            RadTreeNode site = new RadTreeNode("Sito", "1\u0003SITE\u00031");
            tree.Nodes.Add(site);
            // Text with <, >, & and quotes checks that it is escaped on write and restored on
            // load.
            site.Nodes.Add(new RadTreeNode("Pagina <1> & \"2\"", "11"));
            tree.Nodes.Add(new RadTreeNode("Altro", "2"));
            site.Expanded = true;
            site.Nodes[0].Selected = true;
            site.Nodes[0].CssClass = "TreeNodePubbl";

            JaltaTor copy = new JaltaTor();
            copy.LoadXmlString(tree.GetXml());

            // Writing the reloaded tree must give the same string as the source tree, so the
            // serialised form is stable across a round trip.
            Assert.Equal(tree.GetXml(), copy.GetXml());
            Assert.Equal(2, copy.Nodes.Count);
            Assert.Equal("1\u0003SITE\u00031", copy.Nodes[0].Value);
            Assert.True(copy.Nodes[0].Expanded);
            RadTreeNode page = copy.Nodes[0].Nodes[0];
            Assert.Equal("Pagina <1> & \"2\"", page.Text);
            Assert.True(page.Selected);
            Assert.False(copy.Nodes[1].Selected);
            // Parent is rebuilt on load, so the child points at the loaded root node.
            Assert.Same(copy.Nodes[0], page.Parent);
        }

        [Fact]
        public void PostBackEventsFindTheirNodeAndUnescapeText()
        {
            JaltaTor tree = PostedTree();
            // All four events share one variable. Each raise overwrites it, so every assertion
            // reads only the latest event.
            RadTreeNodeEventArgs args = null;
            tree.NodeClick += (o, e) => args = e;
            tree.NodeEdit += (o, e) => args = e;
            tree.NodeContextClick += (o, e) => args = e;
            tree.NodeDrop += (o, e) => args = e;
            IPostBackEventHandler handler = tree;

            // The argument is the event name, '#', then the ClientID of the clicked node.
            handler.RaisePostBackEvent("NodeClick#T_0_0");
            Assert.Equal("11", args.NodeClicked.Value);

            // After the ClientID, a colon starts the new text. Inside it, &scolon, &ssharp and
            // &squote stand for ':', '#' and a quote, so "Sito&scolon B&ssharp1 l&squotealtro"
            // becomes "Sito: B#1 l'altro".
            handler.RaisePostBackEvent("NodeEdit#T_1:Sito&scolon B&ssharp1 l&squotealtro");
            Assert.Same(tree.Nodes[1], args.NodeEdited);
            Assert.Equal("Sito: B#1 l'altro", args.NewText);

            // The parts are ClientID, item text (escaped the same way) and item ID, separated by
            // colons.
            handler.RaisePostBackEvent("ContextMenuClick#T_0:Nuovo&scolon x:new");
            Assert.Same(tree.Nodes[0], args.NodeClicked);
            Assert.Equal("Nuovo: x", args.ContextMenuItemText);
            Assert.Equal("new", args.ContextMenuItemID);

            // The parts are source tree id, source ClientID, destination tree id and destination
            // ClientID, separated by '#'.
            handler.RaisePostBackEvent("NodeDrop#T#T_1#T#T_0_0");
            Assert.Same(tree.Nodes[1], args.SourceDragNode);
            Assert.Same(tree.Nodes[0].Nodes[0], args.DestDragNode);

            // With "null" as the destination tree, no node is looked up and the last part is kept
            // as the HTML element id.
            handler.RaisePostBackEvent("NodeDrop#T#T_1#null#cestino");
            Assert.Null(args.DestDragNode);
            Assert.Equal("cestino", args.HtmlElementID);
        }

        [Fact]
        public void HiddenFieldsSetTheStateOfVisibleNodesDepthFirst()
        {
            JaltaTor tree = PostedTree();
            // A hidden node gets no character in the hidden fields, so each two-character value
            // covers only T_0 and T_1.
            tree.Nodes[0].Nodes[0].Visible = false;
            NameValueCollection post = new NameValueCollection();
            // One character per visible node in depth-first order, with '1' meaning set. "10"
            // expands T_0 only, selected "01" picks T_1, and checked "11" checks both roots while
            // the hidden child stays unchecked.
            post["T_expanded"] = "10";
            post["T_selected"] = "01";
            post["T_checked"] = "11";
            ((IPostBackDataHandler)tree).LoadPostData("T", post);

            Assert.True(tree.Nodes[0].Expanded);
            Assert.True(tree.Nodes[1].Selected);
            Assert.False(tree.Nodes[0].Selected);
            Assert.True(tree.Nodes[1].Checked);
            Assert.False(tree.Nodes[0].Nodes[0].Checked);
        }

        [Fact]
        public void SortOrdersNodesByTextInTheTreesDirection()
        {
            JaltaTor tree = new JaltaTor();
            foreach (string text in new string[] { "Beta", "Gamma", "Alfa" })
                tree.Nodes.Add(new RadTreeNode(text));

            // Nodes.Sort reads the tree's Sort property at call time, so changing it between calls
            // reverses the order of the input Beta, Gamma, Alfa.
            tree.Sort = JaltaTorSort.Ascending;
            tree.Nodes.Sort();
            Assert.Equal(new[] { "Alfa", "Beta", "Gamma" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text, tree.Nodes[2].Text });

            tree.Sort = JaltaTorSort.Descending;
            tree.Nodes.Sort();
            Assert.Equal(new[] { "Gamma", "Beta", "Alfa" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text, tree.Nodes[2].Text });
        }
    }
}
