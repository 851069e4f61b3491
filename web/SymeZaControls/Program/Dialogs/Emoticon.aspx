<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Emoticon" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // The cells' highlighting is for looks only.
        function MHover(i) {}
        function MOut(i) {}
        function MSelect(i) {}
        // The chosen picture is copied into the site by the postback of its name.
        function iuc_selEmoticon(name)
        {
            iucField('HdnEmoticonSel').value = name;
            iucField('form1').submit();
        }
        // Once copied, the dialog hands back its path (../File/S<site>/Media/<name>).
        window.onload = function ()
        {
            if (iucField('HdnEmoticonOk').value == '1') iucReturn('Emoticon', iucField('HdnPath').value);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSiteID" runat="server" />
        <input type="hidden" id="HdnErrorSel" runat="server" />
        <input type="hidden" id="HdnEmoticonSel" runat="server" />
        <input type="hidden" id="HdnEmoticonOk" runat="server" />
        <input type="hidden" id="HdnPath" runat="server" />
        <div><%= strTabTitle %></div>
        <asp:Literal ID="literalEmoticon" runat="server" />
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('Emoticon', null)"></button>
    </form>
</body>
</html>
