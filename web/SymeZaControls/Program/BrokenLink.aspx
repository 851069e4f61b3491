<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_BrokenLink" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript">
        // The report of the site chosen in the list (pt=NEW) or of the site given by IDSite.
        var sites = [<% foreach (SolviNexItem item in cboSite.Items) { %>"<%= item.Value %>",<% } %>];
        function iucGo()
        {
            var site = "<%= PageType %>" == "NEW" ? sites[document.getElementById('cboSite').selectedIndex] : document.getElementById('hdnIDSite').value;
            if (site) location.href = 'Dialogs/ReportPage.aspx?IDSite=' + site;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnIDSite" runat="server" />
        <div><%= strTitle %></div>
        <span id="lbl" runat="server"><asp:Label ID="lblInfo" runat="server" /></span>
        <span id="cbo" runat="server"><%= strlblSelect %> <symeza:SolviNex ID="cboSite" runat="server" /></span><br />
        <button type="button" id="btnGo" runat="server" onclick="iucGo()"></button>
        <button type="button" id="btnStop" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
</body>
</html>
