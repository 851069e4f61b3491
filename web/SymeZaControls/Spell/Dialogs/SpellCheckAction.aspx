<%@ Page Language="C#" AutoEventWireup="false" Inherits="SymeZa.WebControls.Dialogs.SpellCheckAction" %>
<html>
<body id="actionBody" runat="server">
<form id="actionForm" runat="server">
<input type="hidden" id="text" runat="server" />
<input type="hidden" id="customWord" runat="server" />
<div id="errorMessage" runat="server"></div>
</form>
</body>
</html>
