<%@ Page Language="C#" AutoEventWireup="false" Inherits="SymeZa.WebControls.Dialogs.Dialog" %>
<html>
<head id="head" runat="server"></head>
<body>
<form id="mainForm" runat="server" enctype="multipart/form-data">
<asp:Literal ID="ltScriptsHolder" runat="server" />
<asp:PlaceHolder ID="plchControl" runat="server" />
</form>
</body>
</html>
