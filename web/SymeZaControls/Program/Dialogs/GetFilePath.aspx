<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_GetFilePath" %>
<html>
<head>
    <title><%= strTitolo %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        function iucWindow() { return iucField('WinCal').value || 'GetFilePath'; }
        function iucConfirm()
        {
            if (iucField('txtFile').value == '') return;
            iucField('SalvaPg').value = '1';
            iucField('form1').submit();
        }
        // After an upload the dialog hands back the file's path (..\File\S<site>\<folder>\<name>).
        window.onload = function ()
        {
            if (iucField('ClosePage').value == '1') iucReturn(iucWindow(), iucField('ReturnPathFile').value);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <input type="hidden" id="WinCal" runat="server" />
        <input type="hidden" id="ClosePage" runat="server" value="0" />
        <input type="hidden" id="SalvaPg" runat="server" />
        <input type="hidden" id="ReturnPathFile" runat="server" />
        <div><%= strTabTitolo %></div>
        <asp:Label ID="lblpath" runat="server" /> <input type="text" id="txtpath" runat="server" readonly="readonly" /><br />
        <asp:Label ID="lblFile" runat="server" /> <input type="file" id="txtFile" runat="server" /><br />
        <asp:Label ID="lblEstensioni" runat="server" /><asp:Label ID="lblEstensioniC" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucConfirm()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn(iucWindow(), null)"></button>
    </form>
</body>
</html>
