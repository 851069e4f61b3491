<%@ Page Language="C#" AutoEventWireup="true" Inherits="WindowOpenSite" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="SymeZaControls/Program/Dialogs/TreeSelection.js"></script>
    <script type="text/javascript">
        // The chosen site (or the site of the chosen page) opens in the editor, in the window that opened this dialog.
        function iucOpenSite()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null) { alert('<%= strerrNoSito.Replace("'", "\\'") %>'); return; }
            var page = fields[1] == 'SITE' ? (fields.length > 3 ? fields[3] : '') : fields[1];
            (window.parent || window).location.href = 'Page/Editor.aspx?IDSito=' + fields[0] + '&IDPagina=' + page;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenNomeSitoValue" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnSelectedNodeName" runat="server" />
        <input type="hidden" id="ArraySiteList" runat="server" />
        <div><%= LabelSiteList %></div>
        <symeza:JaltaTor ID="IucTreeSite" runat="server" />
        <asp:Label ID="LabelSiteName" runat="server" />
        <input type="text" id="TextBoxSiteName" runat="server" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucOpenSite()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
</body>
</html>
