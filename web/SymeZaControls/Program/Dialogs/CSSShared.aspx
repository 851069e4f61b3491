<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_CSSShared" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        // The shared style chosen in the tree is deleted by the postback of its id.
        function iucDelete()
        {
            var fields = iucSelectedNodeFields('IucTreeStiliCondivisi');
            if (fields == null || !confirm('<%= HttpUtility.JavaScriptStringEncode(strSeiSicuro) %>')) return;
            document.getElementById('hdnCssCondivisoSelezionato').value = fields[0];
            document.getElementById('hdnDeleteCssCondivisi').value = '1';
            document.getElementById('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeClientID" />
        <asp:HiddenField ID="hdnCssCondivisoSelezionato" runat="server" /> <asp:HiddenField ID="hdnDeleteCssCondivisi" runat="server" /> <asp:HiddenField ID="hdnNameCSS" runat="server" />
        <asp:HiddenField ID="hdnIDCSS" runat="server" /> <asp:HiddenField ID="hdnSecondTime" runat="server" /> <asp:HiddenField ID="hdnNuovoCss" runat="server" /> <asp:HiddenField ID="hdnSelectedCss" runat="server" />
        <asp:HiddenField ID="hdnTabHolder0" runat="server" /> <asp:HiddenField ID="hdnTabHolder1" runat="server" /> <asp:HiddenField ID="hdnTabHolder2" runat="server" /> <asp:HiddenField ID="hdnTabHolder3" runat="server" />
        <asp:HiddenField ID="hdnIdSito" runat="server" /> <asp:HiddenField ID="hdnModificato" runat="server" />
        <table><tr id="StileCondivisi" runat="server"><td>
            <asp:Label ID="lblDescrizione" runat="server" />
            <symeza:JaltaTor ID="IucTreeStiliCondivisi" runat="server" />
            <button type="button" onclick="iucDelete()"><%= strAltdeleteIcon %></button>
        </td></tr></table>
    </form>
</body>
</html>
