<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_CheckMshtmlDLL" %>
<html>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenField1" runat="server" />
        <asp:Label ID="lblInfo" runat="server" /><br />
        <asp:CheckBox ID="checkShow" runat="server" /><br />
        <button type="button" id="cmdContinue" runat="server" onclick="document.getElementById('HiddenField1').value = '1'; document.getElementById('form1').submit();"></button>
        <button type="button" id="cmdClose" runat="server" onclick="window.close();"></button>
    </form>
</body>
</html>
