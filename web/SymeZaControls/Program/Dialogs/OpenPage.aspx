<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_OpenPage" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTabApri %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        // The chosen page opens in the editor, in the window that opened this dialog.
        function iucOpenPage()
        {
            var fields = iucSelectedNodeFields('IucTreePagine');
            if (fields == null || fields[1] == 'SITE') { alert('<%= SelectPageJs.Replace("'", "\\'") %>'); return; }
            document.getElementById('hdnPageID').value = fields[1];
            (window.parent || window).location.href = '../../../Page/Editor.aspx?IDSito=' + fields[0] + '&IDPagina=' + fields[1];
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeName" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="ArrayPageList" runat="server" />
        <input type="hidden" id="hdnPageID" runat="server" />
        <asp:Label ID="lblSiteName" runat="server" /> <input type="text" id="txtSiteName" runat="server" readonly="readonly" />
        <symeza:JaltaTor ID="IucTreePagine" runat="server" />
        <asp:Label ID="lblPageName" runat="server" /> <input type="text" id="txtPageName" runat="server" />
        <button type="button" onclick="iucOpenPage()"><%= strOKButtonOpen %></button>
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strAnnullaButtonOpen %></button>
    </form>
</body>
</html>
