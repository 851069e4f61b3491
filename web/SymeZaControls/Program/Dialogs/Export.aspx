<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Export" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // A site chosen in the tree: the page shows the folder it is exported to.
        function iucTreeClick()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null || fields[0] == iucField('hdnIDSito').value) return;
            iucField('hdnIDSito').value = fields[0];
            iucField('hdnSiteName').value = fields[2];
            iucField('form1').submit();
        }
        // An export folder of the same name is overwritten only if the user agrees.
        function iucExport()
        {
            if (iucField('hdnIDSito').value == '') return;
            var name = iucField('hdnSiteName').value;
            var existing = iucField('hdnAllExported').value.split(String.fromCharCode(3));
            for (var i = 0; i < existing.length; i++)
                if (existing[i] == name && !confirm("<%= HttpUtility.JavaScriptStringEncode(strExistingName) %>".replace('<***>', name))) return;
            iucField('hndOkClicked').value = '1';
            iucField('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnIDSito" runat="server" />
        <input type="hidden" id="hndOkClicked" runat="server" />
        <input type="hidden" id="hdnmessageok" runat="server" />
        <input type="hidden" id="hdnmessageko" runat="server" />
        <input type="hidden" id="hdnPath" runat="server" />
        <input type="hidden" id="hdnAllExported" runat="server" />
        <input type="hidden" id="hdnSiteName" runat="server" />
        <asp:Label ID="LabelImpExp" runat="server" />
        <div onclick="iucTreeClick()"><symeza:JaltaTor ID="IucTreeSite" runat="server" /></div>
        <asp:Label ID="ExportTo" runat="server" /> <input type="text" id="TextBoxSiteName" runat="server" readonly="readonly" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucExport()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
</body>
</html>
