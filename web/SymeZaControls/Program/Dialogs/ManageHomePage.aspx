<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageHomePage" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTab1 %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        function iucPost(field) { iucField(field).value = '1'; iucField('form1').submit(); }
        function iucTab(n) { iucField('HiddenTabPressed').value = 'TabHolder' + n; iucField('form1').submit(); }
        // The chosen edition goes back as its node's value: "IDEdizione§" and each news table followed by "§".
        function iucConfirm()
        {
            var selected = iucField('IucTreeSite_selected') ? iucField('IucTreeSite_selected').value.indexOf('1') : -1;
            if (selected < 0) return;
            iucReturn('GenerateHomePage', iucField('IucTreeSiteDiv').querySelector('[data-i="' + selected + '"]').getAttribute('data-v'));
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenTabPressed" runat="server" />
        <input type="hidden" id="HiddenTabHolder0" runat="server" />
        <input type="hidden" id="HiddenTabHolder1" runat="server" />
        <input type="hidden" id="hdnPath" runat="server" />
        <input type="hidden" id="hdnClearList" runat="server" />
        <input type="hidden" id="hdnAcquisisciClick" runat="server" />
        <input type="hidden" id="hdnMasterHomePage" runat="server" />
        <table>
            <tr>
                <td><a href="#" onclick="iucTab(0); return false;"><%= strTab1 %></a></td>
                <td><a href="#" onclick="iucTab(1); return false;"><%= strTab2 %></a></td>
            </tr>
        </table>
        <asp:Panel ID="Pag1" runat="server">
            <asp:Label ID="lblNome" runat="server" />
            <symeza:JaltaTor ID="IucTreeSite" runat="server" />
            <button type="button" onclick="if (confirm('<%= HttpUtility.JavaScriptStringEncode(strClearList) %>')) iucPost('hdnClearList')"><%= btnClearList %></button>
        </asp:Panel>
        <asp:Panel ID="Pag2" runat="server">
            <asp:Label ID="lblIndirizzo" runat="server" /> <asp:TextBox ID="txtIndirizzo" runat="server" ReadOnly="true" /><br />
            <asp:Label ID="lblIn" runat="server" /> <asp:TextBox ID="txtIn" runat="server" /><br />
            <asp:CheckBox ID="chkSovra" runat="server" /><br />
            <button type="button" onclick="iucPost('hdnAcquisisciClick')"><%= strAcquisisciButton %></button>
            <asp:Label ID="lblError" runat="server" Visible="false" />
        </asp:Panel>
        <button type="button" onclick="iucConfirm()"><%= strOKButton %></button>
        <button type="button" onclick="iucReturn('GenerateHomePage', null)"><%= strAnnullaButton %></button>
    </form>
</body>
</html>
