<%@ Page Language="C#" AutoEventWireup="true" Inherits="Public_Default" %>
<html>
<head>
    <title><%= strTitolo != "" ? strTitolo : GetApplicationTitle %></title><%= strMeta %>
    <%= strLinkCSS %>
    <%= strBGSound %>
    <%= strGlobalJS %>
    <%= strBannerScript0 %>
</head>
<body id="bdy" runat="server">
    <form id="form1" method="post">
        <table id="TableContainer" runat="server" cellpadding="0" cellspacing="0">
            <tr id="trMenu" runat="server"><td runat="server"><table id="TableInserisciMenu" runat="server" visible="false" style="width:100%" cellpadding="0" cellspacing="0"></table></td></tr>
            <tr runat="server"><td id="TDContent" runat="server" valign="top"><%= strContenuto %></td></tr>
        </table>
    </form>
    <%= strGeneralScript %>
    <%= strBannerScript %>
    <%= iuc_str_ss %>
</body>
</html>
