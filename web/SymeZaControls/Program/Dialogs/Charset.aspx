<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Charset" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript">
        // The character chosen in the grid goes to the editor that opened the dialog.
        var iucCharacter = '';
        function MHover(id) { }
        function MOut(id) { }
        function Select(character, id) { iucCharacter = character; }
        function iucInsert() { if (iucCharacter != '' && parent.iucInsertCharacter) parent.iucInsertCharacter(iucCharacter); parent.DaldaVexClose(window); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="CharterList" runat="server" />
        <button type="button" id="ButtonInsert" runat="server" onclick="iucInsert()" />
        <button type="button" id="ButtonCancel" runat="server" onclick="parent.DaldaVexClose(window)" />
    </form>
</body>
</html>
