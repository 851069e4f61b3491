<%@ Page Language="C#" AutoEventWireup="true" Inherits="Page_browser" %>
<html>
<body>
    <img id="img1" runat="server" /><img id="img2" runat="server" />
    <div id="txt" runat="server"></div>
    <img id="img3" runat="server" /><img id="img4" runat="server" />
</body>
</html>
