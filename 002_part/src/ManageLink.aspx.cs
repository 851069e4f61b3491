/*
 * Lets a user edit a tree of named links that is stored as nested link elements, each with name
 * and href attributes, under the first links element of ToolsFile.xml. Page_Load first reads this
 * page's texts for the current language from tabSUP_Testo. When hdnSave is "1", it writes the tree
 * into the file with WriteXML. It then loads the file into a Link hierarchy with LoadXML and
 * rebuilds the tree with PopulateTree and LinkProcess. The tree event handlers add, rename, delete
 * and move nodes in the tree only. The file is written only in Page_Load, on a request where
 * hdnSave is "1".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Xml;
using System.Resources;

using SymeZa.WebControls;
using SymeZa.WebControls.JaltaTorContextMenu;
using SymeZa.WebControls.SydaTiaUtils;

using System.Data.OleDb;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;
using Resources;


public partial class SymeZaControls_Program_Dialogs_Collegamenti : System.Web.UI.Page
{
    /// <summary>
    /// Gets the physical application root in Page_Load, and its ConnectionString is copied to
    /// objDatabase before the connection is opened.
    /// </summary>
    private ManageApplication objApplication = new ManageApplication(Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    public string GetSiteStyle = string.Empty;
    public string strOKButton = string.Empty;
    public string strAnnullaButton = string.Empty;
    public string strTab = string.Empty;
    /// <summary>
    /// Default text given to every node created by the first context menu item.
    /// </summary>
    private string strNomeColleg = string.Empty;
    public string strAggiorna = string.Empty;
    /// <summary>
    /// Text of the root tree node; the root's value is always "Root", which the delete handler
    /// checks so the root is never removed.
    /// </summary>
    string strRootTreeView = string.Empty;
    ArrayList contextMenu = new ArrayList();
    /// <summary>
    /// Replaced by a fresh menu on the first request, so this initial instance is only a
    /// placeholder until then.
    /// </summary>
    SymeZa.WebControls.JaltaTorContextMenu.ContextMenu cm = new SymeZa.WebControls.JaltaTorContextMenu.ContextMenu();
    /// <summary>
    /// Filled with the "ContextMenu" texts in reader order: index 0 is the add item, 1 the rename
    /// item and 2 the delete item, both when building the menu and when matching clicks.
    /// </summary>
    private ArrayList ObjContextVoci = new ArrayList();
    public string PathIcon;
    public string PathIconMan;
    public string Modifica;
    public string msg;
    public string EsisteGia;
    public string InserireNome;
    public string strErrNode;
    public string strRinomina;
    public string strWindowName;
    public string strRefresh;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();
        StringBuilder strQuery = new StringBuilder();
        string lang = objDatabase.GetLanguageValue();
        // The text column is named "L" plus the language value, so a value "X" selects column "LX"
        // in the query below.
        string LLang = "L" + lang;

        // The same file is read on every load and rewritten on save requests.
        string path = HttpContext.Current.Server.MapPath("~") + "\\SymeZaControls\\Editor\\ToolsFile.xml";
        strQuery.Append("SELECT NomeControllo,");
        strQuery.Append(LLang);
        strQuery.Append(" FROM tabSUP_Testo WHERE WebForm='ManageLink.aspx'");
        strQuery.Append("AND NomeControllo IS NOT NULL AND ");
        strQuery.Append(LLang);
        strQuery.Append(" IS NOT NULL");
        OleDbDataReader dr = null;
        try
        {
            dr = objDatabase.ExecuteQuery(strQuery.ToString());
            while (dr.Read())
            {
                string nomeControllo = dr.GetString(0);
                // Each known control name stores its text; unknown names are ignored, and a
                // repeated name overwrites the earlier value, except "ContextMenu", which appends.
                switch (nomeControllo)
                {
                    case "btnOK":
                        strOKButton = dr.GetString(1);
                        break;
                    case "btnAnnulla":
                        strAnnullaButton = dr.GetString(1);
                        break;
                    case "lblUrl":
                        lblUrl.Text = dr.GetString(1);
                        break;
                    case "lblNome":
                        lblNome.Text = dr.GetString(1);
                        break;
                    case "Tab":
                        strTab = dr.GetString(1);
                        break;
                    case "ContextMenu":
                        ObjContextVoci.Add(dr.GetString(1));
                        break;
                    case "EsisteGia":
                        EsisteGia = dr.GetString(1);
                        break;
                    case "InserireNome":
                        InserireNome = dr.GetString(1);
                        break;
                    case "strWindowName":
                        strWindowName = dr.GetString(1);
                        break;
                    case "CarattereRiservato":
                        strErrNode = dr.GetString(1);
                        break;
                    case "CarattereRiservato2":
                        // Goes into a hidden field, so this second reserved-character message
                        // reaches the client-side page.
                        hdnErrMsg.Value = dr.GetString(1);
                        break;
                    case "strRefresh":
                        strRefresh = dr.GetString(1);
                        break;
                    case "strRootTreeView":
                        strRootTreeView = dr.GetString(1);
                        break;
                    case "strAggiorna":
                        strAggiorna = dr.GetString(1);
                        break;
                    case "lblNomeColleg":
                        strNomeColleg = dr.GetString(1);
                        break;
                }
            }

            dr.Close();
            dr.Dispose();

            GetSiteStyle = objDatabase.GetSiteStyle;
            PathIconMan = GetSiteStyle;

            // Reading index 1 throws when fewer than two ContextMenu rows exist; the outer catch
            // then shows the error and the rest of the load is skipped.
            Modifica = ObjContextVoci[1].ToString();

            // The save branch must run before the file is loaded below, so that the reload reads
            // the content just written.
            if (hdnSave.Value == "1")
            {
                XmlDocument docSave = new XmlDocument();
                docSave.Load(path);
                XmlNodeList linkListSave = docSave.GetElementsByTagName("links");
                foreach (XmlNode nodeSave in linkListSave)
                {
                    // RemoveAll drops all children and attributes of each links element; the new
                    // link elements are then appended to the first one only.
                    nodeSave.RemoveAll();
                }

                // Only the root's direct children become top-level links; the root node itself is
                // never written.
                for (int n = 0; n < IucTreeSite.Nodes[0].Nodes.Count; n++)
                {
                    XmlElement linkSave = docSave.CreateElement("link");

                    XmlAttribute nameSave = docSave.CreateAttribute("name");
                    XmlAttribute hrefSave = docSave.CreateAttribute("href");

                    nameSave.Value = IucTreeSite.Nodes[0].Nodes[n].Text;

                    // For the selected node, txtURL replaces the stored href unless hiddenNodeName
                    // equals txtURL; the same rule is applied at every depth in WriteXML.
                    if (IucTreeSite.Nodes[0].Nodes[n].Selected && hiddenNodeName.Value != txtURL.Value)
                    {
                        hrefSave.Value = txtURL.Value;
                    }
                    else
                    {
                        hrefSave.Value = IucTreeSite.Nodes[0].Nodes[n].Value;
                    }

                    // Runs once per top-level child, so it has effect only when the root has at
                    // least one child; txtURL then takes the root's value.
                    if (IucTreeSite.Nodes[0].Selected)
                    {
                        txtURL.Value = IucTreeSite.Nodes[0].Value;
                    }

                    linkSave.SetAttributeNode(nameSave);
                    linkSave.SetAttributeNode(hrefSave);
                    // Inserting after LastChild appends in order; on an empty parent LastChild is
                    // null, and InsertAfter then puts the element first, which is the same result.
                    XmlNode linkSaved = linkListSave[0].InsertAfter(linkSave, linkListSave[0].LastChild);
                    WriteXML(IucTreeSite.Nodes[0].Nodes[n].Nodes, linkSaved, docSave);
                }
                docSave.Save(path);
            }
            
            Link objLinkXml = new Link();
            XmlDocument docLoad = new XmlDocument();
            docLoad.Load(path);
            XmlNodeList linkList = docLoad.GetElementsByTagName("links");

            // Each child of the first links element must have name and href attributes, or reading
            // Value throws and the outer catch reports it.
            foreach (XmlNode node in linkList[0].ChildNodes)
            {
                XmlAttribute attrName = node.Attributes["name"];
                XmlAttribute attrHref = node.Attributes["href"];
                Link objLinkTreeView = objLinkXml.Add(attrName.Value, attrHref.Value);
                LoadXML(node, objLinkTreeView);
            }

            if (hdnSave.Value == "1")
            {

                IucTreeSite.Nodes.Clear();
                RadTreeNode objTreeNodeProgram = new RadTreeNode(strRootTreeView, "Root");
                IucTreeSite.Nodes.Add(objTreeNodeProgram);

                for (int i = 0; i < objLinkXml.ChildLinks.Count; i++)
                {
                    RadTreeNode linkNodeProgram = new RadTreeNode(objLinkXml.ChildLinks[i].Name, objLinkXml.ChildLinks[i].HRef);
                    objTreeNodeProgram.Nodes.Add(linkNodeProgram);
                    if (objLinkXml.ChildLinks[i].ChildLinks.Count > 0)
                    {
                        LinkProcess(objLinkXml.ChildLinks[i], linkNodeProgram);
                    }
                }

                ArrayList objAllNodes = IucTreeSite.GetAllNodes();
                for (int u = 0; u < objAllNodes.Count; u++)
                {
                    ((RadTreeNode)objAllNodes[u]).ContextMenuName = "ManageMenuContext";
                }

                // PopulateTree clears the tree and builds it again from objLinkXml, so the tree
                // ends up matching the saved file.
                PopulateTree(objLinkXml);
                IucTreeSite.ExpandAllNodes();
                // If the root has no children, indexing Nodes[0] throws and the empty catch lets
                // the load continue.
                try
                {
                    IucTreeSite.Nodes[0].Nodes[0].ExpandParentNodes();
                    IucTreeSite.Nodes[0].Nodes[0].ExpandChildNodes();
                }
                catch
                {
                }

                // Clearing the flag stops later postbacks from writing the file again unless the
                // client sets it to "1" once more.
                hdnSave.Value = "";
            }
            strRinomina = ObjContextVoci[1].ToString();
            // The menu is built and the tree filled from the file only on the first request; on
            // other postbacks the tree is left as posted back unless the save branch rebuilt it.
            if (!IsPostBack)
            {
                IucTreeSite.Skin = GetSiteStyle;
                
                 ArrayList objListCM = new ArrayList();
                 cm = new SymeZa.WebControls.JaltaTorContextMenu.ContextMenu();

                 // This name matches the ContextMenuName that PopulateTree and the add handler
                 // give to every node, which ties each node to this one menu.
                 cm.Name = "ManageMenuContext";
                 objListCM.Add(cm);

                SymeZa.WebControls.JaltaTorContextMenu.ContextMenuItem objContextmenuitem = new ContextMenuItem(ObjContextVoci[0].ToString());
                SymeZa.WebControls.JaltaTorContextMenu.ContextMenuItem objContextmenuitem1 = new ContextMenuItem(ObjContextVoci[1].ToString());
                SymeZa.WebControls.JaltaTorContextMenu.ContextMenuItem objContextmenuitem2 = new ContextMenuItem(ObjContextVoci[2].ToString());

                objContextmenuitem.Image = "../../../SymeZaControls/Editor/Schemes/" + GetSiteStyle + "/Buttons/CustomLinksNew.gif";
                objContextmenuitem1.Image = "../../../SymeZaControls/Editor/Schemes/" + GetSiteStyle + "/Buttons/RenameMenuItem.gif";
                objContextmenuitem2.Image = "../../../SymeZaControls/Editor/Schemes/" + GetSiteStyle + "/Buttons/DeleteMenuItem.gif";

                // The add and delete items post back and are handled in
                // IucTreeSite_NodeContextClick; the rename item does not post back.
                objContextmenuitem.PostBack = true;
                objContextmenuitem1.PostBack = false;
                objContextmenuitem2.PostBack = true;

                cm.Items.Add(objContextmenuitem);
                cm.Items.Add(objContextmenuitem1);
                cm.Items.Add(objContextmenuitem2);

                IucTreeSite.ContextMenus = objListCM;

                PopulateTree(objLinkXml);
                IucTreeSite.CollapseAllNodes();
                try
                {
                    IucTreeSite.Nodes[0].Nodes[0].ExpandParentNodes();
                    IucTreeSite.Nodes[0].Nodes[0].ExpandChildNodes();
                }
                catch
                {
                }
            }
            objLinkXml.Clear();
        }
        catch (Exception objErr)
        {
            // JavaScriptStringEncode escapes quotes and line breaks, so an exception message
            // cannot break out of the alert's string literal.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(objErr.Message) + "\");</script>");
        }
        // Reached whether or not the try body threw.
        objDatabase.CloseConnection();
    }

    #region Add node
    /// <summary>
    /// Blank or whitespace-only text is ignored. Otherwise the text is cut to 255 characters and
    /// then checked, so a 300-character name keeps its first 255 characters. A name such as "a.b"
    /// is rejected for its "."; "Link 1" is accepted.
    /// </summary>
    protected void IucTreeSite_NodeEdit(object sender, RadTreeNodeEventArgs NodeEvents)
    {
        if (NodeEvents.NewText.Trim() != "")
        {
            //controllo per evitare overflow in inserimento di testo all'interno del database
            if (NodeEvents.NewText.Length > 255)
            {
                NodeEvents.NewText = NodeEvents.NewText.Substring(0, 255);
            }
            //controllo dei caratteri che non permettono di salvare il nome in xml
            if (!NodeEvents.NewText.Contains("<") && !NodeEvents.NewText.Contains(">") && !NodeEvents.NewText.Contains("$") && !NodeEvents.NewText.Contains("'") && !NodeEvents.NewText.Contains("|") && !NodeEvents.NewText.Contains("?") && !NodeEvents.NewText.Contains("*") && !NodeEvents.NewText.Contains("/") && !NodeEvents.NewText.Contains("\\") && !NodeEvents.NewText.Contains(":") && !NodeEvents.NewText.Contains(".") && !NodeEvents.NewText.Contains("+") && !NodeEvents.NewText.Contains("\xA7") && !NodeEvents.NewText.Contains("\""))//\xA7 simbolo del paragrafo   
            {
                NodeEvents.NodeEdited.Text = NodeEvents.NewText;
                // txtNome mirrors the accepted name so that the page holds it as well as the node.
                txtNome.Value = NodeEvents.NewText;
            }
            else
            {
                // The node keeps its old text, and msg carries an alert script with strErrNode for
                // the page to emit.
                msg = "<script type=\"text/javascript\">alert(\" " + strErrNode + " \");</script>";
            }
        }
    }
    #endregion

    #region Populate Tree
    /// <summary>
    /// Builds link elements depth-first under objLink. The node whose text equals hiddenNodeName
    /// takes its name and href from txtNome and txtURL, and the tree node is updated to match. Each
    /// element's children are added before the element is appended to its parent.
    /// </summary>
    private void addLink(RadTreeNodeCollection Nodi, XmlElement objLink, XmlDocument doc)
    {
        if (Nodi != null)
        {
            foreach (RadTreeNode objTreeNodeDett in Nodi)
            {
                string strName = string.Empty;
                string strHref = string.Empty;
                if (hiddenNodeName.Value != objTreeNodeDett.Text)
                {
                    strName = objTreeNodeDett.Text;
                    strHref = objTreeNodeDett.Value;
                }
                else
                {
                    strName = txtNome.Value;
                    objTreeNodeDett.Text = txtNome.Value;
                    strHref = txtURL.Value;
                    objTreeNodeDett.Value = txtURL.Value;
                }

                XmlElement objLinkDett = doc.CreateElement("link");
                objLinkDett.SetAttribute("name", strName);
                objLinkDett.SetAttribute("href", strHref);

                if (objTreeNodeDett.Nodes.Count != 0)
                {
                    RadTreeNodeCollection objNodesDett = objTreeNodeDett.Nodes;
                    addLink(objNodesDett, objLinkDett, doc);
                }
                // Aggiunta del XML Node
                objLink.InsertAfter(objLinkDett, objLink.LastChild);
            }
        }
    }
    /// <summary>
    /// Copies a Link's descendants depth-first into tree nodes, using Name as the node text and
    /// HRef as the node value.
    /// </summary>
    private void LinkProcess(Link objLink, RadTreeNode objNode)
    {
        for (int i = 0; i < objLink.ChildLinks.Count; i++)
        {
            RadTreeNode linkNode = new RadTreeNode(objLink.ChildLinks[i].Name, objLink.ChildLinks[i].HRef);
            objNode.Nodes.Add(linkNode);
            if (objLink.ChildLinks[i].ChildLinks.Count > 0)
            {
                LinkProcess(objLink.ChildLinks[i], linkNode);
            }
        }
    }
    #endregion

    #region Menu
    protected void IucTreeSite_NodeContextClick(object o, RadTreeNodeEventArgs e)
    {
        // Clicks are matched by item text against ObjContextVoci, so the add, rename and delete
        // texts must differ.
        if (e.ContextMenuItemText == ObjContextVoci[0].ToString())
        {
            #region NUOVO NODO
            string ctx = hiddenCont.Value;
            RadTreeNode objTreeNodeDett = new RadTreeNode(strNomeColleg);
            
            // The new node has text only and no value, and takes the shared menu name so its own
            // context menu works.
            objTreeNodeDett.ContextMenuName = "ManageMenuContext";

            if (objTreeNodeDett != null)
            {
                e.NodeClicked.AddNode(objTreeNodeDett);
            }

            // hiddenCont must hold an integer string; for example "3" becomes "4".
            int ctxnum = Convert.ToInt32(ctx);
            ctxnum = ctxnum + 1;
            hiddenCont.Value = Convert.ToString(ctxnum);
            e.NodeClicked.Expanded = true;
            #endregion
        }
        else if (e.ContextMenuItemText == ObjContextVoci[2].ToString())
        {
            // The root is recognised by its value "Root"; any other node is removed together with
            // its subtree.
            if (e.NodeClicked.Value != "Root")
            {
                e.NodeClicked.Remove();
            }
        }
    }


    protected void IucTreeSite_NodeClick(object o, RadTreeNodeEventArgs e)
    {
        // The node value is the link's href, so a click shows it in the URL field.
        txtURL.Value = e.NodeClicked.Value;
    }
    #endregion

    #region smistamento xml 
    
    /// <summary>
    /// Mirrors XML children into Link children depth-first; every child element must carry name and
    /// href attributes.
    /// </summary>
    protected void LoadXML(XmlNode node, Link objLink)
    {
        foreach (XmlNode objNode in node.ChildNodes)
        {
            XmlAttribute objAttrName = objNode.Attributes["name"];
            XmlAttribute objAttrHref = objNode.Attributes["href"];
            Link objLinkTreeView = objLink.Add(objAttrName.Value, objAttrHref.Value);
            LoadXML(objNode, objLinkTreeView);
        }
    }
    /// <summary>
    /// Mirrors the tree nodes into link elements depth-first, appending each under nodeParent and
    /// then recursing into the new element.
    /// </summary>
    protected void WriteXML(RadTreeNodeCollection nodeCollection, XmlNode nodeParent, XmlDocument doc)
    {
        for (int i = 0; i < nodeCollection.Count; i++)
        {
            XmlElement linkSave = doc.CreateElement("link");
            XmlAttribute nameSave = doc.CreateAttribute("name");
            XmlAttribute hrefSave = doc.CreateAttribute("href");
            nameSave.Value = nodeCollection[i].Text;
            if (nodeCollection[i].Selected && hiddenNodeName.Value != txtURL.Value)
            {
                hrefSave.Value = txtURL.Value;
            }
            else
            {
                hrefSave.Value = nodeCollection[i].Value;
            }

            linkSave.SetAttributeNode(nameSave);
            linkSave.SetAttributeNode(hrefSave);
            XmlNode linkSaved = nodeParent.InsertAfter(linkSave, nodeParent.LastChild);
            WriteXML(nodeCollection[i].Nodes, linkSaved, doc);
        }
    }
    #endregion

    #region Drop

    protected void IucTree_NodeDrop(object sender, RadTreeNodeEventArgs NodeEvent)
    {
        // Skips the move when the destination's ClientID contains the source's, for example when a
        // node is dropped onto itself. The source is detached first and then added under the
        // destination.
        if (NodeEvent.DestDragNode.ClientID.IndexOf(NodeEvent.SourceDragNode.ClientID) < 0)
        {
           DeleteNodeSource(IucTreeSite.Nodes, NodeEvent.SourceDragNode.ClientID);
           CreateNodeToDest(IucTreeSite.Nodes, NodeEvent.DestDragNode.ClientID, NodeEvent.SourceDragNode);
        }
    }

    #region Elimina Nodo
    /// <summary>
    /// Searches depth-first by ClientID. The return ends only the current level, so outer loops go
    /// on scanning their remaining siblings.
    /// </summary>
    protected void DeleteNodeSource(RadTreeNodeCollection nodeTree, string ClientID)
    {
        for (int i = 0; i < nodeTree.Count; i++)
        {
            if (nodeTree[i].ClientID == ClientID)
            {
                nodeTree[i].Remove();
                return;
            }
            else
            {
                DeleteNodeSource(nodeTree[i].Nodes, ClientID);
            }
        }
    }
    /// <summary>
    /// Uses the same depth-first search and adds the given node object under the first node whose
    /// ClientID matches.
    /// </summary>
    protected void CreateNodeToDest(RadTreeNodeCollection nodeTree, string ClientID, RadTreeNode nodeTreeTest)
    {
        for (int i = 0; i < nodeTree.Count; i++)
        {
            if (nodeTree[i].ClientID == ClientID)
            {
                nodeTree[i].AddNode(nodeTreeTest);
                return;
            }
            else
            {
                CreateNodeToDest(nodeTree[i].Nodes, ClientID, nodeTreeTest);
            }
        }
    }
    #endregion

    #endregion

    #region TREEVIEW POPULATE

    protected void PopulateTree(Link objLink)
    {
        //per non duplicare i nodi di treeview
        IucTreeSite.Nodes.Clear();
        // The root value "Root" is what the delete handler uses to protect the root.
        RadTreeNode objTreeNodeProgram = new RadTreeNode(strRootTreeView, "Root");
        IucTreeSite.Nodes.Add(objTreeNodeProgram);
        for (int i = 0; i < objLink.ChildLinks.Count; i++)
        {
            RadTreeNode linkNodeProgram = new RadTreeNode(objLink.ChildLinks[i].Name, objLink.ChildLinks[i].HRef);
            objTreeNodeProgram.Nodes.Add(linkNodeProgram);
            if (objLink.ChildLinks[i].ChildLinks.Count > 0)
            {
                LinkProcess(objLink.ChildLinks[i], linkNodeProgram);
            }
        }

        // Every node, including the root, gets the shared context menu name after the tree is
        // built.
        ArrayList objAllNodes = IucTreeSite.GetAllNodes();
        for (int u = 0; u < objAllNodes.Count; u++)
        {
            ((RadTreeNode)objAllNodes[u]).ContextMenuName = "ManageMenuContext";
        }
    }
    #endregion
}
