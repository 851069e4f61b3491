<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_TechnicalSupport" %>
<html>
<head>
    <title><%= strTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <div><%= strTab %></div>
        <asp:Label ID="strText" runat="server" /><br />
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strAnnullaButton %></button>
    </form>
</body>
</html>
