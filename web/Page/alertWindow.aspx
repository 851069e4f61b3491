<%@ Page Language="C#" AutoEventWireup="true" Inherits="Page_alertWindow" %>
<html>
<body>
    <form id="alertWindow" runat="server">
        <asp:Button ID="btn" runat="server" OnClick="btn_Click" />
    </form>
</body>
</html>
