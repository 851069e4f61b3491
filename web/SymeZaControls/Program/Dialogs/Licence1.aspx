<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Licence1" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // Activation: an empty mail or order code shows its message (hiddenError1 / hiddenError2) and posts nothing.
        function iucAuthorize()
        {
            if (iucField('txtMail').value == '') { alert(iucField('hiddenError1').value); return; }
            if (iucField('txtOrder').value == '') { alert(iucField('hiddenError2').value); return; }
            iucField('hiddenAcquisisci').value = '1';
            iucField('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hiddenAcquisisci" runat="server" />
        <input type="hidden" id="hiddenError1" runat="server" />
        <input type="hidden" id="hiddenError2" runat="server" />
        <table><tr>
            <td id="tableContainer_1" runat="server"></td>
            <td id="tableContainer_2" runat="server"><img id="tableContainer_4" runat="server" alt="" /> <asp:Label ID="lblTitle" runat="server" /></td>
            <td id="tableContainer_3" runat="server"></td>
            <td id="tableContainer_5" runat="server"></td>
        </tr></table>
        <asp:Label ID="lblInfo" runat="server" /><br />
        <asp:Label ID="lblDescription" runat="server" /><br />
        <asp:Label ID="lblMail" runat="server" /> <asp:TextBox ID="txtMail" runat="server" /> <asp:Label ID="lblRequired1" runat="server" /><br />
        <asp:Label ID="lblOrder" runat="server" /> <asp:TextBox ID="txtOrder" runat="server" /> <asp:Label ID="lblRequired2" runat="server" /><br />
        <asp:Label ID="lblErrorMessage" runat="server" /><asp:Label ID="lblDeLSuccess" runat="server" /><br />
        <button type="button" id="cmdAuthorize" runat="server" onclick="iucAuthorize()"></button>
        <button type="button" id="cmdClose" runat="server" onclick="window.close();"></button>
    </form>
</body>
</html>
