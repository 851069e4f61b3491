/*
 * Implements an ASP.NET server tree control that keeps a RadTreeNodeCollection and renders it
 * through JaltaTorRenderer together with client script. The nodes can come from an XML content
 * file, a DataSet or DataTable, a hierarchical data source, or an on-demand expand request made
 * through the query string. The node structure survives postbacks as XML in view state. The
 * expanded, checked and selected flags and the scroll offset travel in hidden form fields, which
 * LoadPostData reads back by walking the visible nodes in depth-first order. Client actions return
 * as '#'-separated postback strings that RaisePostBackEvent parses, finding nodes by the client
 * IDs that SetInternalIDs derives from tree positions, so IDs are reassigned in
 * CreateChildControls, the on-demand path and OnPreRender.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Xml;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections;
using SymeZa.JaltaTorUtils;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Tree control that handles both raised postback events and posted form data. The designer
	/// attributes make NodeClick the default event and ContentFile the default property, and
	/// register the JaltaTor tag for the toolbox.
	/// </summary>
	[
	DefaultProperty("ContentFile"),
	ToolboxData("<{0}:JaltaTor runat=\"server\"></{0}:JaltaTor>"),
	Designer("SymeZa.WebControls.Design.JaltaTorControlDesigner"),
	DefaultEvent("NodeClick"),
	ToolboxBitmap(typeof(JaltaTor),"JaltaTor.bmp")
	]
	public class JaltaTor : SymeZa.JaltaTorUtils.SymeZaControl, IPostBackEventHandler, IPostBackDataHandler
	{		

		
	#region Declarations and properties

		/// <summary>
		/// Holds only the top-level nodes. Children hang off each node's own Nodes collection, so
		/// every whole-tree walk in this class recurses from here.
		/// </summary>
		private RadTreeNodeCollection _Nodes;
		internal string productVersion = string.Empty;
		internal string productVersionUrl = string.Empty;
		private string licenseMessage = string.Empty;

		/// <summary>
		/// Vertical scroll offset of the tree's scrolling element. It is read from the "_scroll"
		/// hidden field on postback and written back as that field, and also as a startup script
		/// when it is nonzero.
		/// </summary>
		internal int ScrollTop = 0;
		internal JaltaTorXmlParser xmlParser;

		/// <summary>
		/// Scratch result for the recursive GetNodeByClientID search. It is reset to null before
		/// each search, so it only means something right after the public overload returns.
		/// </summary>
		private RadTreeNode _GetNodeByClientIDNode = null;
		/// <summary>
		/// Scratch list filled by AllNodesAlias. GetAllNodes puts a new list here on every call, so
		/// a list a caller already holds is not changed by later calls.
		/// </summary>
		private ArrayList allNodes;
		private bool isCallBack = false;
		private object dataSource = null;
		/// <summary>
		/// Set by OnDataBinding after a DataSet or DataTable bind, so that PerformDataBinding does
		/// not clear the nodes and rebuild them from a hierarchical source.
		/// </summary>
		internal bool dataBindingCompleted = false;
		private ITemplate _nodeTemplate;

		/// <summary>
		/// Client ID of the node named in a "NodeExpand" postback on this request; it stays empty
		/// if none arrived.
		/// </summary>
		internal string ExpandedNodeId = string.Empty;

		// CSS classes
		internal string NodeCssClass = "TreeNode";
		internal string NodeCssClassOver = "TreeNodeOver";
		internal string NodeCssClassSelect = "TreeNodeSelect";
		internal string NodeCssClassDisable = "TreeNodeDisabled";
		internal string NodeCssClassEdit = "TreeNodeEdit";

		internal string ContextMenuItemCssClass = "TreeContextItem";
		internal string ContextMenuItemOverCssClass = "TreeContextItemOver";
		internal string ContextMenuItemCssClassText = "TreeContextItemText";

		/// <summary>
		/// Context menus as filled by the XML parser. LoadContextMenusXmlString puts in a new list
		/// before each load, so menus do not pile up across loads.
		/// </summary>
		ArrayList contextMenus = new ArrayList();

		public JaltaTor()
		{
			productVersion = "5.1.2";
			// Dotted version turned into an underscore form, e.g. "5.1.2" becomes "5_1_2".
			productVersionUrl = productVersion.Replace(".", "_");

			_Nodes = new RadTreeNodeCollection(this);
			// The parser is given this tree so it can fill Nodes and ContextMenus. Saving and
			// loading view state both go through it.
			xmlParser = new JaltaTorXmlParser(this);
		}
		
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("SymeZa.WebControls.Design.JaltaTorEditor", typeof(SymeZa.WebControls.Design.JaltaTorEditor)),
		Browsable(true)]
		public RadTreeNodeCollection Nodes
		{
			get { return _Nodes; }
		}

		/// <summary>
		/// Forces CreateChildControls before the collection is read, so templated node containers
		/// exist whenever other code asks for Controls.
		/// </summary>
		public override ControlCollection Controls
		{
			get
			{
				EnsureChildControls();
				return base.Controls;
			}
		}

		/// <summary>
		/// Marks child controls as stale. The next EnsureChildControls, for example through
		/// ReBuildChildControls or the Controls getter, runs CreateChildControls again.
		/// </summary>
		internal void ResetChildControls()
		{
			this.ChildControlsCreated = false;			
		}

		internal void ReBuildChildControls()
		{
			EnsureChildControls();
		}
	#endregion

	#region Events

		public event JaltaTorEventHandler NodeClick; 
		public event JaltaTorEventHandler NodeDrop;
		public event JaltaTorEventHandler NodeContextClick;
		public event JaltaTorEventHandler NodeBound;
		public event JaltaTorEventHandler NodeCreated;
		public event JaltaTorEventHandler NodeExpand;
		public event JaltaTorEventHandler NodeEdit;
		public event JaltaTorEventHandler NodeCheck;

		
		/// <summary>
		/// Runs on every postback because OnInit calls RegisterRequiresPostBack, even though no
		/// form field is named exactly postDataKey. It reads the hidden fields written by Render,
		/// picking each one by its suffix. A null or empty state string leaves the nodes' flags
		/// unchanged. Returning false tells the page there is no changed-data event, so
		/// RaisePostDataChangedEvent is not called.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
															
			LoadStateString(postCollection[postDataKey + "_expanded"], StateString.Expanded);
			LoadStateString(postCollection[postDataKey + "_selected"], StateString.Selected);
			LoadStateString(postCollection[postDataKey + "_checked"], StateString.Checked);

			// The scroll offset is parsed only when the field has text; otherwise ScrollTop keeps
			// its value.
			string scrollTop = postCollection[postDataKey + "_scroll"];
			if (scrollTop!= null && scrollTop != string.Empty)
			{
				ScrollTop = int.Parse(postCollection[postDataKey + "_scroll"]);
			}
			return false;
		}

		void	IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			
		}

		/// <summary>
		/// Picks a branch by the leading keyword of the client's postback argument. Each branch
		/// builds a RadTreeNodeEventArgs and raises the matching event. Nodes are found by client
		/// ID, so IDs must be assigned the same way as when the page was rendered.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string s)
		{
			if (s.StartsWith("ContextMenuClick"))
			{
				// The part after the first '#' is split on ':'. Pieces 0, 1 and 2 become the
				// node's client ID, the item text and the item ID. The last two pass through
				// UnEscapeParameter, which turns the &ssharp and &scolon tokens back into '#' and
				// ':'.
				string[] splitted = s.Split('#');
				// COntextMenuClick#  CLIENTID  # MENUITEM # MENUTEXT 
				// splitted[1] = CLIENTID : MENUITEM : MENUTEXT
				string [] details = splitted[1].Split(':');
				RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
				e.NodeClicked = this.GetNodeByClientID(details[0]);
				e.ContextMenuItemText = UnEscapeParameter(details[1]);
				e.ContextMenuItemID = UnEscapeParameter(details[2]);
				OnContextClick(e);
			}
			else if (s.StartsWith("NodeExpand"))
			{
				// For "NodeExpand#clientID", the node is marked expanded before handlers run, and
				// its ID is kept in ExpandedNodeId.
				string[] parsedString = s.Split('#');
				ExpandedNodeId = parsedString[1];
				RadTreeNode node = GetNodeByClientID(parsedString[1]);	
				node.Expanded = true;
				RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
				e.NodeClicked = node;
				OnNodeExpand(e);
			}
			else if (s.StartsWith("NodeDrop"))
			{
				JaltaTor source = null;
				JaltaTor destination = null;
				RadTreeNodeEventArgs e = null;

				// Layout is "NodeDrop#sourceTree#sourceNode#destTree#destTarget". Both trees are
				// looked up on the page by the given ids, so a node can be dropped into another
				// tree. When segment 3 is "null", segment 4 is kept as HtmlElementID rather than
				// resolved to a node.
				string[] splittedPostData = s.Split("#".ToCharArray());
		
				e = new RadTreeNodeEventArgs();

				source = JaltaTorUtil.FindTreeViewInPage(splittedPostData[1], Page);
				e.SourceDragNode = source.GetNodeByClientID(splittedPostData[2]);
		
				if (splittedPostData[3] != "null")
				{				
					destination = JaltaTorUtil.FindTreeViewInPage(splittedPostData[3], Page);
				}

				if (destination != null)
				{
					e.DestDragNode = destination.GetNodeByClientID(splittedPostData[4]);
				}
				else
				{
					e.HtmlElementID = splittedPostData[4];
				}
				OnNodeDrop(e);
			}
			else if (s.StartsWith("NodeEdit"))
			{
				// Same layout as a context click, but with two pieces after the ':' split: the
				// edited node's client ID and the new text, which is unescaped.
				string[] parts = s.Split('#');
				// NodeEdit#	CLIENTID	#	NODE TEXT
				// parts[1]=	CLIENTID	:	NODE TEXT
				string[] details = parts[1].Split(':');
				RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
				e.NodeEdited = this.GetNodeByClientID(details[0]);
				e.NewText = UnEscapeParameter(details[1]);
				OnNodeEdit(e);
			}
			else if (s.StartsWith("NodeCheck"))
			{
				// "NodeCheck#clientID" only reports which node was toggled. Its Checked flag was
				// already set from the "_checked" field, because post data is loaded before
				// postback events are raised.
				string[] parsedString = s.Split('#');
				RadTreeNode node = this.GetNodeByClientID(parsedString[1]);	
				RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
				e.NodeChecked = node;
				OnNodeCheck(e);
		
			}
			else if (s.StartsWith("NodeClick"))
			{
				// NodeClick#ClientID		
				string[] parsedString = s.Split("#".ToCharArray() );		   
				RadTreeNode node = GetNodeByClientID(parsedString[1]);
				OnNodeClick(new RadTreeNodeEventArgs(node));
			}	
		}

		/// <summary>
		/// Reverses three escape tokens. For example, "a&amp;ssharpb&amp;scolonc" becomes "a#b:c",
		/// and "&amp;squote" becomes a single quote.
		/// </summary>
		private string UnEscapeParameter(string param)
		{
			string tmp = param.Replace("&squote","\'");
			tmp = tmp.Replace("&ssharp", "#");
			tmp = tmp.Replace("&scolon", ":");
			return tmp;
		}

		/// <summary>
		/// Runs the page validators of ValidationGroup only when CausesValidation is true, so
		/// handlers can then check Page.IsValid.
		/// </summary>
		internal void ValidatePage()
		{
			if (this.CausesValidation)
			{
				this.Page.Validate(this.ValidationGroup);
			}
		}

		/// <summary>
		/// Each On* method for a user action raises its event, and validates the page, only when at
		/// least one handler is attached.
		/// </summary>
		internal void OnNodeClick(RadTreeNodeEventArgs e) 
		{
			if(NodeClick != null) 
			{
				ValidatePage();
				NodeClick(this, e);
			} 	
		}

		internal void OnNodeEdit(RadTreeNodeEventArgs e) 
		{
			if(NodeEdit != null) 
			{
				ValidatePage();
				NodeEdit(this, e);
			} 	
		}

		internal void OnNodeCheck(RadTreeNodeEventArgs e) 
		{
			if(NodeCheck != null) 
			{
				ValidatePage();
				NodeCheck(this, e);
			} 	
		}

		internal void OnNodeExpand(RadTreeNodeEventArgs e)
		{
			if(NodeExpand != null)
			{
				ValidatePage();
				NodeExpand(this, e);
			}
		}

		internal void OnNodeDrop(RadTreeNodeEventArgs e)
		{
			if (NodeDrop != null)
			{
				ValidatePage();
				NodeDrop(this, e);
			}
		}

		internal void OnContextClick(RadTreeNodeEventArgs e)
		{
			if (NodeContextClick != null)
			{
				ValidatePage();
				NodeContextClick(this, e);
			}
		}

		/// <summary>
		/// Raised during data binding for each created node. Unlike the user-action events, it
		/// never validates the page.
		/// </summary>
		internal void OnNodeBound(RadTreeNodeEventArgs e)
		{
			if (NodeBound != null)
			{
				NodeBound(this, e);
			}
		}

		internal void OnNodeCreated(RadTreeNodeEventArgs e)
		{
			if (NodeCreated != null)
			{
				NodeCreated(this, e);
			}
		}


		/// <summary>
		/// Depth-first walk over the whole subtree that does not stop at a match, so if several
		/// nodes share a client ID, the last one visited wins.
		/// </summary>
		private void GetNodeByClientID(string id, RadTreeNodeCollection nodeCollection)
		{
			foreach( RadTreeNode node in nodeCollection)
			{			
				if (node.ClientID == id)
				{ 
					_GetNodeByClientIDNode = node;
				}
				if (node.Nodes.Count > 0)
				{
					GetNodeByClientID(id, node.Nodes);
				}
			}
		}
	
		/// <summary>
		/// Returns null when no node under Nodes carries the ID.
		/// </summary>
		internal RadTreeNode GetNodeByClientID(string id)
		{
			_GetNodeByClientIDNode = null;
			GetNodeByClientID(id, this.Nodes);
			return _GetNodeByClientIDNode;
		}

		
	#endregion
		
	#region CreateChildControls

		/// <summary>
		/// Client IDs and levels are assigned first because CreateItem names each template
		/// container after its node's client ID. Then nodes are sorted, and a container is made per
		/// node when NodeTemplate is set. Because IDs come before sorting, they reflect positions
		/// in the unsorted tree.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Clear any child controls
			Controls.Clear();					
			JaltaTor tree = this;
			
			// Create IDS for all nodes & render
			tree.SetInternalIDs(tree.Nodes, this.ClientID, 0);

			// Sort
			SortNodes(tree.Nodes);
			
			if (NodeTemplate != null)
			{
				CreateTemplates(Nodes);				
			}
		
			// Drops the saved view state of child controls, so the containers just created here do
			// not receive it.
			this.ClearChildViewState();
			this.ChildControlsCreated = true;
		}
	#endregion

	#region ViewState
		public string GetXml()
		{
			return xmlParser.GetXml();
		}

		public string GetContextMenusXml()
		{
			return xmlParser.GetContextMenusXml();
		}
		
		/// <summary>
		/// State is a three-slot array: base state, the node tree as XML, and the context menus as
		/// XML. LoadViewState reads the same slots by position, so both methods must change
		/// together.
		/// </summary>
		protected override object SaveViewState()
		{
			object[] state = new object[3];
			state[0] = base.SaveViewState();	
			state[1] = GetXml();
			state[2] = GetContextMenusXml();			
			return state;
		}

		protected override void LoadViewState(object savedState)	
		{
			if (savedState != null)
			{
				object[] state = (object[])savedState;
				base.LoadViewState(state[0]);
				// The node tree is rebuilt from XML here, replacing whatever Nodes held. This is
				// how the tree returns on postbacks, since OnInit reads ContentFile only on the
				// first request.
				LoadXmlString((string)state[1]);
				string contextMenusXml = (string)state[2];
				// An empty menus string leaves ContextMenus as it is.
				if (contextMenusXml != string.Empty)
				{
					this.LoadContextMenusXmlString(contextMenusXml);
				}
			}
		}

		/// <summary>
		/// Clears before parsing, so the XML replaces the tree rather than adding to it.
		/// </summary>
		public void LoadXmlString(string s)
		{
			Nodes.Clear();
			xmlParser.LoadFromXml(s);
		}

		public void LoadContextMenusXmlString(string s)
		{
			ContextMenus = new ArrayList();
			xmlParser.LoadContextMenuState(this, s);
		}

		/// <summary>
		/// "~/" is replaced with ApplicationPath and the result is mapped to a physical path. With
		/// XmlResolver null, the document is parsed without fetching external resources such as
		/// DTDs. Only the root element's XML is passed to the parser.
		/// </summary>
		public void LoadContentFile(string path)
		{
			Nodes.Clear();
			path = path.Replace("~/",this.ApplicationPath);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(Context.Server.MapPath(path));
			xmlParser.LoadFromXml(doc.DocumentElement.OuterXml);
		}

		/// <summary>
		/// Parent is cleared so the node is added as a top-level node.
		/// </summary>
		public void AddNode( RadTreeNode node)
		{		
			node.Parent = null;	
			Nodes.Add(node);			
		}
		
		/// <summary>
		/// Attaches a node to this tree and marks child controls stale so templates are rebuilt.
		/// Each child is then passed to the node's own EnsureChildNode.
		/// </summary>
		internal void EnsureChildNode(RadTreeNode node)
		{
			node.TreeViewParent = this;
			this.ChildControlsCreated = false;
			foreach( RadTreeNode n in node.Nodes)
			{
				node.EnsureChildNode(n);
			}
		}

	#endregion

	#region SetupInternalIDs

		/// <summary>
		/// Recursively sets a UniqueIndex for each node based on its position in the Tree
		/// </summary>
		internal void SetInternalIDs(RadTreeNodeCollection nodeCollection, string prefix, int level)
		{
			int clientID = 0;
		

			string newClientID;

			foreach( RadTreeNode node in nodeCollection )
			{					
				// Each ID is the parent's ID plus "_" plus the position among siblings. With
				// ClientID "Tree1", the second root becomes "Tree1_1" at level 0, and its third
				// child becomes "Tree1_1_2" at level 1.
				newClientID = prefix + "_" + clientID.ToString();
				node.SetClientID(newClientID);
				node.SetLevel( level );				
				node.TreeViewParent = this;
				
				if (node.Nodes.Count > 0)
				{
					SetInternalIDs(node.Nodes, newClientID, level + 1);
				}		
				clientID ++;
			}
		}

	#endregion	

	#region OnEvents

		/// <summary>
		/// On real requests, it marks an on-demand callback when the rtvID query value equals this
		/// ClientID and registers the control for post data. The content file and the context-menu
		/// file are read only on the first request; on postbacks both come back through view state.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			

			if (!DesignMode)
			{
				string dataBindQS = Context.Request.QueryString["rtvID"];
				if (dataBindQS != null && dataBindQS == this.ClientID)
				{
					this.IsCallBack = true;
				}
				
				Page.RegisterRequiresPostBack(this);
				// Called so the page emits its postback script; the returned reference is
				// discarded.
				Page.GetPostBackEventReference(this);

				if (!Page.IsPostBack && ContentFile != string.Empty)
				{					
					LoadContentFile(ContentFile);
				}

				if (!Page.IsPostBack && ContextMenuContentFile != string.Empty)
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(Context.Server.MapPath(ContextMenuContentFile.Replace("~/", ApplicationPath)));
					LoadContextMenusXmlString(doc.OuterXml);
				}
			} //end if (!DesignMode)		
		}
	
		/// <summary>
		/// Serves the on-demand expand request: when rtvID names this tree, a bare response is
		/// written instead of the page. A root node is rebuilt from the rtn* query values inside a
		/// separate JaltaTor and passed to this control's NodeExpand, so a handler can fill its
		/// Nodes. The children are then marked as client nodes, given IDs under the requested
		/// client ID one level deeper, sorted and rendered.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			
			// Do an on demand request here
			string rtvID = Context.Request.QueryString["rtvID"];
			if (rtvID != null && rtvID == this.ClientID)
			{
				JaltaTor tree = new JaltaTor();
				tree.ShowLineImages = this.ShowLineImages;
				RadTreeNode rootNode = new RadTreeNode();					
				tree.Nodes.Add(rootNode);	
				rootNode.SetClientID(Context.Request.QueryString["rtnClientID"]);								
				rootNode.SetLevel(Int32.Parse(Context.Request.QueryString["rtnLevel"]));
				rootNode.ID = Context.Request.QueryString["rtnID"];
				rootNode.Text = Context.Request.QueryString["rtnText"];
				rootNode.Category = Context.Request.QueryString["rtnCategory"];
				rootNode.Value = Context.Request.QueryString["rtnValue"];
				RadTreeNodeEventArgs e1 = new RadTreeNodeEventArgs();
				e1.NodeClicked = rootNode;
				OnNodeExpand(e1);

				foreach(RadTreeNode child in rootNode.Nodes)
				{
					child.IsClientNode = true;
				}

				this.SetInternalIDs(rootNode.Nodes, rootNode.ClientID, rootNode.Level + 1);
				SortNodes(rootNode.Nodes);
				JaltaTorRenderer r = new JaltaTorRenderer(this);			
				string clientNodes = r.GetNodeChildrenClientArray(rootNode);				
				string content = r.BuildContentOnDemand(rootNode, Context.Request.QueryString["rtnParentPosition"]);
				// The reply is the length of the client array, a comma, the array, then the HTML.
				// A 42-character array gives "42," followed by those 42 characters and then the
				// markup, which lets the client split the two parts.
				string response = clientNodes.Length.ToString() + "," + clientNodes + content;				
				JaltaTorUtil.WriteAndFlushResponse(response, Context);
			}
		}

		/// <summary>
		/// True if any top-level node is visible; an empty tree gives false. The stylesheet and the
		/// scroll script are emitted only when this holds.
		/// </summary>
		internal bool IsRootNodeVisible()
		{
			foreach(RadTreeNode node in this.Nodes)
			{
				if (node.Visible)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks depth-first, parent before children, and calls CreateItem with data binding on for
		/// each node.
		/// </summary>
		private void CreateTemplates( RadTreeNodeCollection nodeCollection)
		{			
			foreach(RadTreeNode node in nodeCollection)
			{				
				CreateItem(true, node);				
				if (node.Nodes.Count > 0)
				{
					CreateTemplates(node.Nodes);
				}
			}

		}

		/// <summary>
		/// Client IDs are reassigned because handlers may have changed the tree after
		/// CreateChildControls. The content file is loaded here if the tree is still empty, and the
		/// context-menu file if no menus exist. Sorting runs last, after all loading.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);

			SetInternalIDs(Nodes, this.ClientID, 0);

			if (IsEmpty && ContentFile != string.Empty)
			{					
				LoadContentFile(ContentFile);
			}

			if (this.ContextMenus.Count == 0 &&  ContextMenuContentFile != string.Empty)
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(Context.Server.MapPath(ContextMenuContentFile.Replace("~/", ApplicationPath)));
				LoadContextMenusXmlString(doc.OuterXml);
			}


			if (!IsEmpty && IsRootNodeVisible() && ScrollTop!=0 && RetainScrollPosition)
			{
				// The script waits 15 ms, then sets scrollTop on the element whose id is ClientID
				// plus "Div". The doubled braces are literal braces in string.Format.
				string script = string.Format("<script type=\"text/javascript\">window.setTimeout( function() {{ document.getElementById('{0}').scrollTop = {1}; }} , 15);</script>", this.ClientID+"Div", ScrollTop);
				Page.RegisterStartupScript(this.ClientID + "scrollTop", script);
			}
			SortNodes(this.Nodes);
		}

	#endregion

	#region Render Methods
		/// <summary>
		/// Writes nothing in design mode, and requires a server form and a non-empty ID. Any
		/// message from CheckWorkingConditions is written, and rendering stops if the check fails.
		/// After that, the client script must exist on disk; the script, the skin stylesheet, the
		/// tree HTML and the hidden state fields are then written in that order.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			if (DesignMode){ return; }

			if (Page != null)
			{
				Page.VerifyRenderingInServerForm(this);
			}
			if (this.ID == null || this.ID == string.Empty)
			{
				throw new Exception("You need to set an ID for SymeZa TreeView");
			}
		
			// Conditions checks
			string message = string.Empty;
			bool success = this.CheckWorkingConditions(out message);

			if(message != string.Empty)
			{
				output.Write(message);
			}

			if(!success)
			{
				return;
			}

			// CSS StyleSheet
			string styleUrl = string.Empty;

			styleUrl = SymeZaControlsDir.Replace("~/", ApplicationPath);
			// With the default Skin, the URL ends in "TreeView/Schemes/Classic/style.css" under
			// the controls folder.
			styleUrl = styleUrl +  "TreeView/Schemes/" + Skin + "/style.css";
		
			// JavaScripts
			string scriptFile = "JaltaTor.js";

			string scriptFilePath = string.Format("{0}{1}", this.ScriptsUrl, scriptFile);
			// The script path is mapped to disk and checked before any tree output; a missing file
			// throws.
			if (!(File.Exists(Context.Server.MapPath(scriptFilePath))))
			{
				throw new Exception("You need to copy the SymeZaControls folder to the root of your web application. SymeZa TreeView requires the client-script file " + scriptFilePath);
			}

			// Write client script			
			this.RenderScriptFile(output, "JaltaTorScript", scriptFile);
		
			if (!IsEmpty && IsRootNodeVisible())
			{
				output.Write( string.Format("<span id=\"{0}StyleSheetHolder\" style=\"display:none\"></span>",this.ClientID));
				output.Write( string.Format("<script type=\"text/javascript\">rtvAppendStyleSheet('{0}', '{1}');</script>", this.ClientID, styleUrl));
			}

			JaltaTorRenderer tr = new JaltaTorRenderer(this);
			output.Write( tr.RenderAllHtml() );

			// Field names use UniqueID, which is the postDataKey that LoadPostData receives, while
			// ids use ClientID for client script. Each state string has one '0' or '1' per visible
			// node in GetAllNodes order.
			string template = "<input type=\"hidden\" name=\"{0}\" id=\"{1}\" value=\"{2}\" />";
			output.Write( string.Format(template, this.UniqueID + "_expanded", this.ClientID + "_expanded", this.GetStateString(StateString.Expanded)));
			output.Write( string.Format(template, this.UniqueID + "_checked", this.ClientID + "_checked", this.GetStateString(StateString.Checked)));
			output.Write( string.Format(template, this.UniqueID + "_selected", this.ClientID + "_selected", this.GetStateString(StateString.Selected)));
			output.Write( string.Format(template, this.UniqueID + "_scroll", this.ClientID + "_scroll", this.ScrollTop.ToString()));
			output.Write( string.Format(template, this.UniqueID + "_viewstate", this.ClientID + "_viewstate", this.ScrollTop.ToString()));

		}

		/// <summary>
		/// Wraps the body in a CDATA section hidden inside JavaScript comments. XHTML parsers then
		/// read the body as text, and script engines ignore the markers.
		/// </summary>
		static void RenderScriptBlock(HtmlTextWriter writer, string body)
		{
			writer.WriteBeginTag("script");
			writer.WriteAttribute("type", "text/javascript");
			writer.Write('>');
			writer.Write("/*<![CDATA[*/");
			writer.Write(body);
			writer.Write("/*]]>*/");
			writer.WriteEndTag("script");
		}

	#endregion

		/// <summary>
		/// Does nothing when Sort is None. Otherwise it sorts this collection with the collection's
		/// own Sort and recurses into every node that has children.
		/// </summary>
		private void SortNodes(RadTreeNodeCollection collection)
		{
			if (Sort != JaltaTorSort.None)
			{
				collection.Sort();
				foreach(RadTreeNode node in collection)
				{
					if (node.Nodes.Count > 0)
					{
					SortNodes(node.Nodes);
				}
				}
			}
		}

		#region Additional methods

		/// <summary>
		/// Linear scan in GetAllNodes order that returns the first node whose ID matches, or null.
		/// FindNodeByValue and FindNodeByText scan the same way, using ordinal string equality.
		/// </summary>
		public RadTreeNode FindNodeById(string id)
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				if (node.ID == id)
				{
					return node;
				}
			}
			return null;
		}

		public RadTreeNode FindNodeByValue(string valueField)
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				if (node.Value == valueField)
				{
					return node;
				}
			}
			return null;
		}

		public RadTreeNode FindNodeByText(string text)
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				if (node.Text == text)
				{
					return node;
				}
			}
			return null;
		}
				
		/// <summary>
		/// This method and the three after it change every node, whether visible or not.
		/// </summary>
		public void ClearSelectedNodes()
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				node.Selected = false;
			}
		}

		public void ClearCheckedNodes()
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				node.Checked = false;
			}
		}

		public void ExpandAllNodes()
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				node.Expanded = true;
			}
		}

		public void CollapseAllNodes()
		{
			ArrayList allNodes = GetAllNodes();
			foreach (RadTreeNode node in allNodes)
			{
				node.Expanded = false;
			}
		}
		#endregion

		internal virtual string GetPostBackOptionsClientString()
		{

			PostBackOptions options = new PostBackOptions(this);
			options.ClientSubmit = true;
			if (Page != null)
			{
				if (CausesValidation && Page.GetValidators(ValidationGroup).Count > 0)
				{
					options.PerformValidation = true;
					options.ValidationGroup = ValidationGroup;
				}
				if (!String.IsNullOrEmpty(PostBackUrl))
				{
					options.ActionUrl =  System.Web.HttpUtility.UrlPathEncode(ResolveClientUrl(PostBackUrl));
				}
			}
			options.Argument = "@@arguments@@";
			return this.Page.ClientScript.GetPostBackEventReference(options);			
		}

		#region Other properties

		/// <summary>
		/// Computed on each read by a full walk. The list is new each time, so changing it does not
		/// change the tree.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList CheckedNodes
		{
			get
			{
				ArrayList allNodes = GetAllNodes();
				ArrayList selectedNodes = new ArrayList();
				foreach (RadTreeNode node in allNodes)
				{
					if (node.Checked)
					{
						selectedNodes.Add(node);
					}
				}
				return selectedNodes;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList SelectedNodes
		{
			get
			{
				ArrayList allNodes = GetAllNodes();
				ArrayList selectedNodes = new ArrayList();
				foreach (RadTreeNode node in allNodes)
				{
					if (node.Selected)
					{
						selectedNodes.Add(node);
					}
				}
				return selectedNodes;
			}
		}

		/// <summary>
		/// First selected node in depth-first order, or null if none is selected.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RadTreeNode SelectedNode
		{
			get
			{
				ArrayList selectedNodes = SelectedNodes;
				if (selectedNodes.Count > 0)
				{
					return (RadTreeNode)selectedNodes[0];
				}
				else
				{
					return null;
				}
			}
		}
		
		/// <summary>
		/// Builds one character per visible node in GetAllNodes order, '1' when the chosen flag is
		/// set. Visible nodes A (expanded), B and C (expanded) give "101". Invisible nodes add no
		/// character.
		/// </summary>
		private string GetStateString(StateString stateMode)
		{
			string stateStr = string.Empty;
			ArrayList allNodes = GetAllNodes();

			foreach (RadTreeNode node in allNodes)
			{
				if (node.Visible)
				{
					bool state = false;
					switch (stateMode)
					{
						case StateString.Expanded: 
							state = node.Expanded;
							break;
						case StateString.Checked: 
							state = node.Checked;
							break;
						case StateString.Selected: 
							state = node.Selected;
							break;
					}
					char tmp = state ? '1':'0';
					stateStr += tmp;
				}
			}
			return stateStr;
		}
		
		/// <summary>
		/// Reverse of GetStateString: the n-th character goes to the n-th visible node, so the
		/// visible nodes must be the same, in the same order, as when the string was written. Only
		/// '1' counts as set. A null or empty string changes nothing.
		/// </summary>
		private void LoadStateString(string s, StateString stateMode)
		{
			if (s!= null && s != string.Empty)
			{
				int counter = 0;
				ArrayList allNodes = GetAllNodes();
			
				foreach(RadTreeNode node in allNodes )
				{
					if (node.Visible)
					{
						bool state = ( s[counter] == '1');
						switch (stateMode)
						{
							case StateString.Expanded: 
								node.Expanded = state;
								break;
							case StateString.Checked: 
								node.Checked = state;
								break;
							case StateString.Selected: 
								node.Selected = state;
								break;
						}
						counter++;
					}
				}			
			}
		}
				
		/// <summary>
		/// True only when there are no top-level nodes, whatever their visibility.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsEmpty
		{
			get
			{
				if (Nodes.Count > 0)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Appends in preorder into the allNodes field. For A with children B and C, followed by D,
		/// the list is A, B, C, D.
		/// </summary>
		private void AllNodesAlias(RadTreeNodeCollection nodeCollection)
		{
			foreach(RadTreeNode node in nodeCollection)
			{
				allNodes.Add(node);
				if (node.Nodes.Count > 0)
				{
					AllNodesAlias(node.Nodes);
				}
			}
		}

		public ArrayList GetAllNodes()
		{
			allNodes = new ArrayList();
			AllNodesAlias(Nodes);
			return allNodes;
		}

		#endregion

	#region databindings
	
		/// <summary>
		/// Set in OnInit when the rtvID query value equals this ClientID.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsCallBack
		{
			get { return isCallBack; }
			set { 
				isCallBack = value;
			}
		}

		/// <summary>
		/// DataSet and DataTable implement IListSource, and any other non-null value is rejected.
		/// LoadDataSource then limits the value to those two types.
		/// </summary>
		[ Category("Data"), Bindable(true), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				if (value != null && !(value is IListSource))
				{
					throw new ArgumentException("Invalid DataSource type.");
				}
				this.dataSource = value;
			}
		}


		[ Category("Data"), DefaultValue("") ]
		public virtual string DataMember
		{
			get
			{
				object o = ViewState["DataMember"];
				if (o != null)
				{
					return (string)o;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				ViewState["DataMember"] = value;
			}
		}

		[ Category("Data"), Bindable(false), DefaultValue("") ]
		public virtual string DataTextField
		{
			get
			{
				object o = ViewState["DataTextField"];
				if (o != null)
				{
					return (string)o;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				ViewState["DataTextField"] = value;
			}
		}

		[ Category("Data"), Bindable(false), DefaultValue("") ]
		public virtual string DataValueField
		{
			get
			{
				object o = ViewState["DataValueField"];
				if (o != null)
				{
					return (string)o;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				ViewState["DataValueField"] = value;
			}
		}

		/// <summary>
		/// Column holding each row's own key. LoadDataSource uses it as the parent side of the
		/// key-to-parent relation.
		/// </summary>
		[ Category("Data"), DefaultValue("") ]
		public virtual string DataFieldID
		{
			get
			{
				object o = ViewState["DataFieldID"];
				if (o != null)
				{
					return (string)o;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				ViewState["DataFieldID"] = value;
			}
		}

		/// <summary>
		/// Column holding the parent row's key. Rows with null here become top-level nodes.
		/// </summary>
		[ Category("Data"), DefaultValue("") ]
		public virtual string DataFieldParentID
		{
			get
			{
				object o = ViewState["DataFieldParentID"];
				if (o != null)
				{
					return (string)o;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				ViewState["DataFieldParentID"] = value;
			}
		}

		
		/// <summary>
		/// When DataSource is set, rebuilds Nodes from the DataSet or DataTable and creates child
		/// controls at once. Setting dataBindingCompleted keeps PerformDataBinding from clearing
		/// the result. With a null DataSource, nothing is rebuilt here.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			dataBindingCompleted = false;
			base.OnDataBinding(e);
			if ( this.DataSource != null)
			{
				this.Controls.Clear();
				this.ClearChildViewState();

				LoadDataSource();

				this.EnsureChildControls();
				this.ChildControlsCreated = true;
				this.dataBindingCompleted = true;				
			}
		}		

		/// <summary>
		/// Only the first table of a DataSet is used. A DataTable without a DataSet is put into a
		/// new one, because relations live in DataSet.Relations. It throws for other types, for a
		/// DataSet with no tables, and when either key field name is empty.
		/// </summary>
		private void LoadDataSource()
		{
			DataTable dataTable = null;
			DataSet dataSet = null;
			
			if (this.DataSource is DataSet)
			{
				dataSet = (DataSet)this.DataSource;
				if (dataSet.Tables.Count < 1)
				{
					throw new Exception("Cannot databind SymeZa TreeView - DataSet defined in DataSource has no tables assigned.");
				}
			
				dataTable = ((DataSet)(this.DataSource)).Tables[0];

			}
			else if (this.DataSource is DataTable)
			{				
				dataTable = (DataTable)this.DataSource;
				dataSet = dataTable.DataSet;
				if (dataSet == null)
				{
					dataSet = new DataSet();
					dataSet.Tables.Add(dataTable);
				}
			}
			else
			{
				throw new Exception("Cannot databind SymeZa TreeView - DataSource supports only DataTable / DataSet.");
			}

			if (DataFieldID == string.Empty || DataFieldParentID == string.Empty)
			{
				throw new Exception("You must set both DataFieldID and DataFieldParentID so that SymeZa TreeView can map id->parentid columns in the DataTable / DataSet");
			}

			DataColumn parent = dataTable.Columns[this.DataFieldID];				
			DataColumn child = dataTable.Columns[this.DataFieldParentID];
		
			// Any earlier "NodeRelation" is removed first, so binding twice does not fail on a
			// duplicate name. The relation is created without constraints.
			if (dataSet.Relations["NodeRelation"] != null)
			{
				dataSet.Relations.Remove("NodeRelation");
			}
			dataSet.Relations.Add("NodeRelation", parent, child, false);
			
			Nodes.Clear();
			// Only rows with a null parent key start a branch, and every descendant is reached
			// through the relation. Rows (1,null), (2,1) and (3,9) give node 1 with child 2; row 3
			// matches no key and never becomes a node.
			foreach(DataRow row in dataTable.Rows)
			{

				if (row.IsNull(this.DataFieldParentID))
				{
					this.CreateDataBoundNode(Nodes, row);
				}
			}
		}

		private void RecursivelyPopulate(DataRow dbRow, RadTreeNode node)
		{
			DataRow[] childRows = dbRow.GetChildRows("NodeRelation");
			foreach( DataRow row in childRows)
			{
				CreateDataBoundNode(node.Nodes, row);
			}
		}

		/// <summary>
		/// Adds the node to its collection and raises NodeBound with the row before descending, so
		/// a handler sees the node in place but without its children yet.
		/// </summary>
		private void CreateDataBoundNode(RadTreeNodeCollection nodeCollection, DataRow dbRow)
		{
			RadTreeNode node = new RadTreeNode();
			SetTextValueOnDataBinding(node, dbRow);
			nodeCollection.Add(node);
			RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
			e.NodeBound = node;
			e.NodeBoundDataRow = dbRow;
			OnNodeBound(e);
			RecursivelyPopulate(dbRow, node);
		}

		/// <summary>
		/// Text and Value each come from their field when that field name is set; when only one is
		/// named, the other property is left alone. If both are empty, both take the row's
		/// ToString() result.
		/// </summary>
		private void SetTextValueOnDataBinding(RadTreeNode node, DataRow dbRow)
		{
			if (DataTextField != string.Empty || DataValueField != string.Empty)
			{
				if (this.DataTextField.Length > 0) {
					node.Text =  Convert.ToString(dbRow[this.DataTextField]);					
				}
				if (this.DataValueField.Length > 0) {
					node.Value = Convert.ToString(dbRow[this.DataValueField]);
				}
			}
			else
			{
				node.Text = dbRow.ToString();
				node.Value = dbRow.ToString();
			}
		}

		/// <summary>
		/// Opens the connection if it is not open, picks an OleDb or SqlClient adapter by the
		/// connection's type, fills a new DataSet and binds it, which reaches LoadDataSource
		/// through OnDataBinding. The connection is not closed here.
		/// </summary>
		public void Populate(string sql, IDbConnection conn)
		{
			if (conn.State != ConnectionState.Open)
			{
				conn.Open();
			}
			IDbDataAdapter adapter;
			if (conn is System.Data.OleDb.OleDbConnection)
			{
				adapter = new System.Data.OleDb.OleDbDataAdapter(sql, (System.Data.OleDb.OleDbConnection)conn);
			}
			else if (conn is System.Data.SqlClient.SqlConnection)
			{
				adapter = new System.Data.SqlClient.SqlDataAdapter(sql, (System.Data.SqlClient.SqlConnection)conn);
			}
			else
			{			
				throw new Exception("Only OldDbConnection and SqlConnection are supported.");
			}

			DataSet dSet = new DataSet();
			adapter.Fill(dSet);
			this.DataSource = dSet;
			this.DataBind();
		}

		/// <summary>
		/// Does nothing without a NodeTemplate. Otherwise it instantiates the template into a
		/// JaltaTorTemplatedNode named with the node's client ID plus "template". The container is
		/// added only if FindControl finds no control with that ID, and it is data-bound when
		/// dataBind is true.
		/// </summary>
		internal void CreateItem(bool dataBind, RadTreeNode dataItem)
		{
			if (this.NodeTemplate != null)
			{
				JaltaTorTemplatedNode node1 = new JaltaTorTemplatedNode();				
				node1.DataItem = dataItem;

				this.NodeTemplate.InstantiateIn(node1);
				if (dataBind)
				{
					node1.DataItem = dataItem;
				}
				node1.ID = dataItem.ClientID + "template";
				if (this.FindControl(node1.ID) == null)
				{
					this.Controls.Add(node1);
				}
				if (dataBind)
				{
					node1.DataBind();
				}
			}
		}
	#endregion

	#region JaltaTor Properties
		
		//variables for the LoadingMessage properties
		[
		Category("Setup"),
		Description("Specifies "),
		DefaultValue("(loading ...)"),
		]
		public string LoadingMessage
		{
			get
			{
				string val = (string)ViewState["LoadingMessage"];
				if (val != null)
				{
					return val;
				}
				return "(loading ...)";
			}
			set
			{
				ViewState["LoadingMessage"] = value;
			}
		}

		[
		Category("Setup"),
		Description("Specifies the location of the SymeZaControls folder"),DefaultValue("LoadingMessage")]
		public string LoadingMessageCssClass
		{
			get
			{
				string val = (string)ViewState["LoadingMessageCssClass"];
				if (val != null)
				{
					return val;
				}
				return "LoadingMessage";
			}
			set
			{
				ViewState["LoadingMessageCssClass"] = value;
			}
		}

		[
		DefaultValue(LoadingMessagePosition.None),
		Category("Functionality"),
		Description("Loading message position.")
		]
		public LoadingMessagePosition LoadingMessagePosition
		{
			// When never set, the getter gives BeforeNodeText.
			get
			{
				if (ViewState["LoadingMessagePosition"] == null)
				{
					return LoadingMessagePosition.BeforeNodeText;
				}
				return (LoadingMessagePosition)ViewState["LoadingMessagePosition"];
			}
			set
			{
				ViewState["LoadingMessagePosition"] = value;
			}
		}

		[
		DefaultValue(JaltaTorSort.None),
		Category("Functionality"),
		Description("Automatically sorts nodes alphabetically (based on the Text property) in ascending or descending order")
		]
		public JaltaTorSort Sort
		{
			get
			{
				if (ViewState["Sort"] == null)
				{
					return JaltaTorSort.None;
				}
				return (JaltaTorSort)ViewState["Sort"];
			}
			set
			{
				ViewState["Sort"] = value;
			}
		}

		[
		Description("Allow node editing client-side (pressing F2 on a selected node or clicking an already selected node."),
		DefaultValue(false),Category("Functionality")]
		public bool AllowNodeEditing
		{
			get
			{
				if (ViewState["AllowNodeEditing"] == null)
				{
					return false;
				}
				return (bool)ViewState["AllowNodeEditing"];
			}
			set
			{
				ViewState["AllowNodeEditing"] = value;
			}
		}

		[
		Category("Functionality"),
		Description("The transition delay when a treenode is toggled."),
		DefaultValue(2)]
		public int ExpandDelay
		{
			get
			{
				if (ViewState["ExpandDelay"] == null)
				{
					return 2;
				}
				return (int)ViewState["ExpandDelay"];
			}
			set
			{
				ViewState["ExpandDelay"] = value;
			}
		}

		[Category("Functionality"),	Description("Shows / Hides the treeview control line images."),DefaultValue(true)]
		public bool ShowLineImages
		{
			get
			{
				// Booleans like this are stored in view state as "True"/"False" strings and parsed
				// with Convert.ToBoolean, while AllowNodeEditing and ExpandDelay store typed
				// values. Each getter's cast must match its setter.
				string val = (string)ViewState["ShowLineImages"];	
				if (val == null)
				{
					return true;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["ShowLineImages"] = value.ToString();
			}
		}
		
		[Description("When set to true, automatically collapses all nodes that are not part of the last expanded node path."),DefaultValue(false),Category("Functionality")]
		public bool SingleExpandPath
		{
			get
			{
				string val = (string)ViewState["SingleExpandPath"];	
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["SingleExpandPath"] = value.ToString();
			}
		}

		
		[
		Category("Setup"),
		Description("The Skin you wish to use."),
		DefaultValue("Classic")
		]
		public string Skin
		{
			get
			{
				string val = (string)ViewState["Skin"];
				if (val == null)
				{
					return "Classic";
				}
				return val;
			}
			set
			{
				ViewState["Skin"] = value;
			}
		}

		/// <summary>
		/// Read in OnInit on the first request, and in OnPreRender whenever the tree is empty.
		/// </summary>
		[Description("The full location (path + filename) of the XML content file used to populate the menu."),Category("Setup"),DefaultValue("")]
		public string ContentFile
		{
			get
			{
				string val = (string)ViewState["ContentFile"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["ContentFile"] = value;
			}
		}

		/// <summary>
		/// Loaded as the whole document's XML, whereas ContentFile passes only the root element.
		/// </summary>
		[Description("The full location (path + filename) of the XML content file used to populate the menu."),Category("Setup"),DefaultValue("")]
		public string ContextMenuContentFile
		{
			get
			{
				string val = (string)ViewState["ContextMenuContentFile"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["ContextMenuContentFile"] = value;
			}
		}

		[
		Category("Setup"),
		Description("The directory where image files used in the menu reside (path relative to application root)."),
		DefaultValue("")
		]
		public string ImagesBaseDir
		{
			get
			{
				string val = (string)ViewState["ImagesBaseDir"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				// A trailing "/" is added unless the value already ends in a slash or backslash.
				// "images" becomes "images/"; "images\" and an empty value stay as given.
				if (value != null &&
					value != string.Empty &&
					!value.EndsWith("/") &&
					!value.EndsWith("\\"))
				{
					value = value + "/";
				}
				ViewState["ImagesBaseDir"] = value;
			}
		}

		[Description("When set to true all treenodes automatically generate server-event (postback)."),Category("Functionality"),DefaultValue(false)]
		public bool AutoPostBack
		{
			get
			{
				string val = (string)ViewState["AutoPostBack"];	
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["AutoPostBack"] = value.ToString();
			}
		}

		[
		Description("When set to true all the checkboxes generate server-event (postback) upon click."),
		DefaultValue(false),
		Category("Functionality"),
		Browsable(true),
		Bindable(false)
		]
		public bool AutoPostBackOnCheck
		{
			get
			{
				string val = (string)ViewState["AutoPostBackOnCheck"];
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["AutoPostBackOnCheck"] = value.ToString();
			}
		}

		[Description("When set to true displays a checkbox next to each treenode."),Category("Functionality"),DefaultValue(false)]
		public bool CheckBoxes
		{
			get
			{
				string val = (string)ViewState["CheckBoxes"];	
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["CheckBoxes"] = value.ToString();
			}
		}

		[
		Description("When set to true the treeview allows multiple node selection (by holding down ctrl key while selecting nodes)"),
		Category("Functionality"),DefaultValue(false)]
		public bool MultipleSelect
		{
			get
			{
				string val = (string)ViewState["MultipleSelect"];	
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["MultipleSelect"] = value.ToString();
			}
		}

		[Description("When set to true enables drag-and-drop functionality"),Category("Functionality"),DefaultValue(false)]
		public bool DragAndDrop
		{
			get
			{
				string val = (string)ViewState["DragAndDrop"];
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["DragAndDrop"] = value.ToString();
			}
		}

		[
		Category("Functionality"),
		Description("Triggers both client and server side validation before posting back and firing user event-handlers"),
		DefaultValue(false)
		]
		public bool CausesValidation
		{
			get
			{
				string val = (string)ViewState["CausesValidation"];
				if (val == null)
				{
					return false;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["CausesValidation"] = value.ToString();
			}
		}
	#endregion

	#region Client-side events	

		[
		Category("Client-side events"),
		Description("The name of the Javascript function the will be called upon focus on the treeview"),
		DefaultValue("")]
		public string AfterClientFocus
		{
			get
			{
				string val = (string)ViewState["AfterClientFocus"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["AfterClientFocus"] = value;
			}
		}
		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be just prior to opening a context menu."),
		DefaultValue("")]
		public string BeforeClientContextMenu
		{
			get
			{
				string val = (string)ViewState["BeforeClientContextMenu"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientContextMenu"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called upon click on a treenode."),
		DefaultValue("")]
		public string BeforeClientClick
		{
			get
			{
				string val = (string)ViewState["BeforeClientClick"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientClick"] = value;
			}
		}

		[Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the user highlights a treenode."),
		DefaultValue("")]
		public string BeforeClientHighlight
		{
			get
			{
				string val = (string)ViewState["BeforeClientHighlight"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientHighlight"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the user highlights a treenode."),
		DefaultValue("")]
		public string AfterClientHighlight
		{
			get
			{
				string val = (string)ViewState["AfterClientHighlight"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["AfterClientHighlight"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the user toggles (expand/collapse) a treenode."),
		DefaultValue("")]
		public string BeforeClientToggle
		{
			get
			{
				string val = (string)ViewState["BeforeClientToggle"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientToggle"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the user toggles (expand/collapse) a treenode."),
		DefaultValue("")]
		public string AfterClientToggle
		{
			get
			{
				string val = (string)ViewState["AfterClientToggle"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["AfterClientToggle"] = value;
			}
		}


		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the user drops a node onto another node."),
		DefaultValue("")]
		public string BeforeClientDrop
		{
			get
			{
				string val = (string)ViewState["BeforeClientDrop"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientDrop"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called before the user starts dragging a node."),
		DefaultValue("")]
		public string BeforeClientDrag
		{
			get
			{
				string val = (string)ViewState["BeforeClientDrag"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientDrag"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the before the user clicks on a context menu item."),
		DefaultValue("")]
		public string BeforeClientContextClick
		{
			get
			{
				string val = (string)ViewState["BeforeClientContextClick"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientContextClick"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the before the user checks (checkbox) a treenode."),
		DefaultValue("")]
		public string BeforeClientCheck
		{
			get
			{
				string val = (string)ViewState["BeforeClientCheck"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["BeforeClientCheck"] = value;
			}
		}


		[
		Category("Client-side events"),
		Description("The name of the Javascript function that will be called when the after the user checks (checkbox) a treenode."),
		DefaultValue("")]
		public string AfterClientCheck
		{
			get
			{
				string val = (string)ViewState["AfterClientCheck"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["AfterClientCheck"] = value;
			}
		}

		[
		Category("Client-side events"),
		Description(""),
		DefaultValue("")]
		public string AfterClientMove
		{
			get
			{
				string val = (string)ViewState["AfterClientMove"];
				if (val == null)
				{
					return string.Empty;
				}
				return val;
			}
			set
			{
				ViewState["AfterClientMove"] = value;
			}
		}
	#endregion

		/// <summary>
		/// OnPreRender emits the scroll script only when this is true, ScrollTop is nonzero and a
		/// root node is visible.
		/// </summary>
		[
		Description("Instructs the treeview to auto-scroll to the selected node after postback"),
		DefaultValue(true),
		Category("Functionality")]
		public bool RetainScrollPosition
		{
			get
			{
				string val = (string)ViewState["RetainScrollPosition"];	
				if (val == null)
				{
					return true;
				}
				return Convert.ToBoolean(val);
			}
			set
			{
				ViewState["RetainScrollPosition"] = value.ToString();
			}
		}

		[
		DefaultValue(null),
			Browsable(false),
			DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
			PersistenceMode(PersistenceMode.InnerProperty),
			Bindable(false),
			TemplateContainer(typeof(JaltaTorTemplatedNode))
			]	
		public virtual ITemplate NodeTemplate
		{
			get
			{
				return this._nodeTemplate;
			}
			set
			{
				this._nodeTemplate = value;
			}
		}

		/// <summary>
		/// Overridden only to hide it from editors; it keeps the base behavior.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool EnableViewState
		{
			get
			{
				return base.EnableViewState;
			}
			set
			{
				base.EnableViewState = value;
			}
		}

		[
		Category("Behavior"),
		DefaultValue(""),
		Description("Gets or sets the name of the validation group to which this validation control belongs."),
		Bindable(true)
		]		
		public string ValidationGroup
		{
			get
			{
				object obj1 = this.ViewState["ValidationGroup"];
				if (obj1 != null)
				{
					return (string)obj1;
				}
				return "";
			}
			set
			{
				this.ViewState["ValidationGroup"] = value;
			}
		}

		[
		DefaultValue(""),
			Editor("System.Web.UI.Design.UrlEditor", typeof(UITypeEditor)),
			Themeable(false),
			Category("Behavior"),
			UrlProperty("*.aspx")
			]
		public virtual string PostBackUrl
		{
			get
			{
				string obj1 = (string)this.ViewState["PostBackUrl"];
				if (obj1 != null)
				{
					return (string)obj1;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["PostBackUrl"] = value;
			}
		}

		/// <summary>
		/// Not stored in view state by itself; SaveViewState saves the menus as XML through the
		/// parser.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList ContextMenus
		{
			get
			{
				return this.contextMenus;
			}
			set
			{
				this.contextMenus = value;
			}
		}

		/// <summary>
		/// Reads always give Color.Empty no matter what is assigned; the setter is the base
		/// class's. The border style and width overrides below work the same way.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public override Color BorderColor
		{
			get
			{
				return Color.Empty;
			}			
		}

		[EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.NotSet;
			}			
		}

		[EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public override Unit BorderWidth
		{
			get
			{
				return Unit.Empty;
			}			
		}

		/// <summary>
		/// Reads always give an empty string; CssClass and ToolTip cannot be read back after being
		/// set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override string CssClass
		{
			get
			{
				return string.Empty;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override string ToolTip
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Hidden from designers only; it still returns the base font.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return Color.Empty;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override Color BackColor
		{
			get
			{
				return Color.Empty;
			}
		}

		/// <summary>
		/// Binds data from a source that yields IHierarchicalEnumerable items. It is skipped when
		/// OnDataBinding has already built the nodes from a DataSet or DataTable. Otherwise it
		/// clears nodes and controls, and throws if the control is bound but GetData returns no
		/// view.
		/// </summary>
		protected override void PerformDataBinding()
		{			
			if (!(this.dataBindingCompleted))
			{
				base.PerformDataBinding();				
				Nodes.Clear();
				Controls.Clear();
				HierarchicalDataSourceView view = this.GetData(string.Empty);
				if (this.IsBoundUsingDataSourceID || (this.DataSource != null))
				{
					if (view == null)
					{
						throw new InvalidOperationException("Null DataSource");
					}
					IHierarchicalEnumerable enumerable = view.Select();
					if (enumerable != null)
					{
						this.DataBindRecursive(enumerable, (RadTreeNodeCollection)this.Nodes, 0);
					}
				}
			}			
		}

		/// <summary>
		/// XmlElement items go to BindXmlElement and INavigateUIData items go to
		/// BindSiteMapElement. Any other item is skipped along with its children.
		/// </summary>
		private void DataBindRecursive(IHierarchicalEnumerable enumerable, RadTreeNodeCollection nodeCollection, int level)
		{
			foreach (object obj1 in enumerable)
			{
				IHierarchyData data = enumerable.GetHierarchyData(obj1);
				if (data.Item is XmlElement)
				{
					this.BindXmlElement(data, nodeCollection, level);
				}
				else if (obj1 is INavigateUIData)
				{					
					this.BindSiteMapElement(data, obj1, nodeCollection, level);
				}
			}
		}
	
		/// <summary>
		/// An item of type "Nodes" binds its children into the tree's top-level collection. A
		/// "Node" becomes a node whose XML attributes are applied one by one through the parser,
		/// with NodeBound raised before its children are bound. Any other type throws.
		/// </summary>
		private void BindXmlElement(IHierarchyData nodeData, RadTreeNodeCollection nodeCollection, int level)
		{	
			XmlElement element = (XmlElement)nodeData.Item;
			if (nodeData.Type == "Nodes")
			{
				this.BindChildElements(nodeData, this.Nodes, level);
			}
			else if (nodeData.Type == "Node")
			{
				RadTreeNode node = new RadTreeNode();
				node.SetLevel(level);
				nodeCollection.Add(node);
				foreach (XmlAttribute attr in element.Attributes)
				{
					this.xmlParser.SetNodeAttribute(node, attr);
				}
				FireNodeBound(node);
				this.BindChildElements(nodeData, node.Nodes,level++);
			}
			else
			{
				throw new Exception("Type { " + nodeData.Type + " } used in the datasource is not allowed!");
			}						
		}

		/// <summary>
		/// Items with a null Name are skipped with their descendants. ApplicationPath in the URL is
		/// replaced by "~/"; with an application path of "/app/", "/app/a.aspx" becomes "~/a.aspx".
		/// </summary>
		private void BindSiteMapElement(IHierarchyData nodeData, object obj1, RadTreeNodeCollection nodeCollection, int level)
		{
			INavigateUIData data = (INavigateUIData)obj1;
			if (data.Name != null)
			{				
				RadTreeNode newNode = new RadTreeNode(data.Name, data.Value);
				if (data.NavigateUrl != null)
				{
					newNode.Href = data.NavigateUrl.Replace(this.ApplicationPath, "~/");
				}
				newNode.ToolTip = data.Description;
				newNode.SetLevel(level);
				nodeCollection.Add(newNode);
				FireNodeBound(newNode);
				this.BindChildElements(nodeData, newNode.Nodes,level++);
			}
		}

		private void FireNodeBound(RadTreeNode node)
		{
			RadTreeNodeEventArgs e = new RadTreeNodeEventArgs();
			e.NodeBound = node;
			this.OnNodeBound(e);
		}

		/// <summary>
		/// Descends only when the item reports children.
		/// </summary>
		private void BindChildElements(IHierarchyData nodeData, RadTreeNodeCollection nodeCollection, int level)
		{
			if (nodeData.HasChildren)
			{
				IHierarchicalEnumerable enumerable = nodeData.GetChildren();
				this.DataBindRecursive(enumerable, nodeCollection, level++);
			}
		}


		#region Type - Events 
		/// <summary>
		/// Handler signature shared by every event this control raises.
		/// </summary>
		public delegate void JaltaTorEventHandler(object o, SymeZa.WebControls.RadTreeNodeEventArgs e);
		#endregion
	}
}
