<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Import" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // A folder of ~/import chosen in the tree: the page shows its path.
        function iucTreeClick()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null || fields[0] == iucField('hdnIDSito').value) return;
            iucField('hdnIDSito').value = fields[0];
            iucField('HiddenNomeSitoValue').value = fields[0];
            iucField('form1').submit();
        }
        function iucImport()
        {
            if (iucField('hdnIDSito').value == '') return;
            iucField('hndOkClicked').value = '1';
            iucField('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenNomeSitoValue" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnIDSito" runat="server" />
        <input type="hidden" id="hndOkClicked" runat="server" />
        <input type="hidden" id="hdnmessageok" runat="server" />
        <input type="hidden" id="hdnmessageko" runat="server" />
        <input type="hidden" id="hdnPath" runat="server" />
        <asp:Label ID="LabelImpExp" runat="server" />
        <div onclick="iucTreeClick()"><symeza:JaltaTor ID="IucTreeSite" runat="server" /></div>
        <asp:Label ID="ImportFrom" runat="server" /> <input type="text" id="TextBoxSiteName" runat="server" readonly="readonly" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucImport()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
</body>
</html>
