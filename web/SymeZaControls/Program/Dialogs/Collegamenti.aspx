<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Collegamenti" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTab %></title>
</head>
<body>
    <%= msg %>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSave" runat="server" />
        <input type="hidden" id="hdnErrMsg" runat="server" />
        <input type="hidden" id="hiddenNodeName" runat="server" />
        <input type="hidden" id="hiddenCont" runat="server" value="0" />
        <symeza:JaltaTor ID="IucTreeSite" runat="server" AllowNodeEditing="true" DragAndDrop="true" AutoPostBack="true" OnNodeClick="IucTreeSite_NodeClick"
            OnNodeEdit="IucTreeSite_NodeEdit" OnNodeContextClick="IucTreeSite_NodeContextClick" OnNodeDrop="IucTree_NodeDrop" />
        <asp:Label ID="lblNome" runat="server" /> <input type="text" id="txtNome" runat="server" />
        <asp:Label ID="lblUrl" runat="server" /> <input type="text" id="txtURL" runat="server" />
        <button type="button" onclick="document.getElementById('hdnSave').value = '1'; document.getElementById('form1').submit();"><%= strOKButton %></button>
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strAnnullaButton %></button>
    </form>
</body>
</html>
