<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageJavaScript" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // The chosen snippet's name goes back to the page, which answers its placeholder in hdnScript.
        function iucConfirm()
        {
            var selected = iucField('IucTreeSite_selected').value.indexOf('1');
            if (selected < 0) { alert(iucField('hdnNoItemSelected').value); return; }
            var node = iucField('IucTreeSiteDiv').querySelector('[data-i="' + selected + '"]');
            iucField('hdnNodoSelezionato').value = iucField(node.id + '_t').textContent;
            iucField('hdnInsertJS').value = '1';
            iucField('hdnHtml').value = '1';
            iucField('form1').submit();
        }
        window.onload = function ()
        {
            if (iucField('hdnScript').value != '') iucReturn('WindowInsertJavaScript', iucField('hdnScript').value);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenTabPressed" runat="server" />
        <input type="hidden" id="HiddenTabHolder0" runat="server" />
        <input type="hidden" id="HiddenTabHolder1" runat="server" />
        <input type="hidden" id="hdnNoItemSelected" runat="server" />
        <input type="hidden" id="hdnError" runat="server" />
        <input type="hidden" id="hdnInsertJS" runat="server" />
        <input type="hidden" id="hdnHtml" runat="server" />
        <input type="hidden" id="hdnNodoSelezionato" runat="server" />
        <input type="hidden" id="hdnScript" runat="server" />
        <div><%= strTab1 %></div>
        <asp:Panel ID="Pag1" runat="server">
            <symeza:JaltaTor ID="IucTreeSite" runat="server" />
        </asp:Panel>
        <asp:Panel ID="Pag2" runat="server">
            <asp:Label ID="lblIn" runat="server" /> <asp:CheckBox ID="chkSovra" runat="server" />
            <asp:Label ID="lblError" runat="server" />
        </asp:Panel>
        <button type="button" onclick="iucConfirm()"><%= strOKButton %></button>
        <button type="button" onclick="iucReturn('WindowInsertJavaScript', null)"><%= strAnnullaButton %></button>
    </form>
</body>
</html>
