<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_InsertIucPage" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        // The values of the page combo's items ("site|page"), in the combo's order.
        var pages = [<% foreach (SolviNexItem item in cboPgName.Items) { %>"<%= HttpUtility.JavaScriptStringEncode(item.Value) %>",<% } %>];
        function iucInsertPage()
        {
            var combo = document.getElementById('cboPgName');
            if (combo.selectedIndex < 0) return;
            iucReturn('InsertIucPage', pages[combo.selectedIndex]);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div><%= strTab %></div>
        <asp:Label ID="lblPage" runat="server" /> <symeza:SolviNex ID="cboPgName" runat="server" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucInsertPage()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('InsertIucPage', null)"></button>
    </form>
</body>
</html>
