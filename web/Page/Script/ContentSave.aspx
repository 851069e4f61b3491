<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" EnableEventValidation="false" Inherits="Page_Script_ContentSave" %>
<html>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnType" runat="server" />
        <input type="hidden" id="hdnIDSito" runat="server" />
        <input type="hidden" id="hdnIDPagina" runat="server" />
        <input type="hidden" id="hdnContenuto" runat="server" />
        <input type="hidden" id="hdnRetToCaller" runat="server" />
    </form>
</body>
</html>
