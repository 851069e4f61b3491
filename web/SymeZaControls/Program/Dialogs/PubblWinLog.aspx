<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_PubblWinLog" %>
<html>
<body>
    <form id="form1" runat="server">
        <table><tr><td id="txtlog" runat="server"></td></tr></table>
    </form>
</body>
</html>
