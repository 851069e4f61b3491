<%@ Page Language="C#" AutoEventWireup="true" Inherits="Public_MenuPreview" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="NormeLor.Net2" %>
<html>
<body>
    <form id="form1" runat="server">
        <symeza:NormeLor ID="menu" runat="server" />
    </form>
</body>
</html>
