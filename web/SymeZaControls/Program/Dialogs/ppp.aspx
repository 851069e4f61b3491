<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ppp" %>
<html>
<head>
    <title><%= strTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="LabelInfo1" runat="server" /><br />
        <asp:Label ID="LabelInfo2" runat="server" /><br />
        <asp:Label ID="LabelInfo3" runat="server" /><br />
        <%= strEdizione %> <asp:Label ID="LabelEdition" runat="server" /><br />
        <asp:Label ID="LicenceNumber" runat="server" /> <asp:Label ID="LicenceNumberActivationKey" runat="server" /><br />
        <asp:Label ID="Registered" runat="server" /><br />
        <%= strDiritti %><br />
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strChiudi %></button>
    </form>
</body>
</html>
