<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageMenu" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnIdSito" runat="server" />
        <input type="hidden" id="hdnIDMenu" runat="server" />
        <input type="hidden" id="hdnIsSaved" runat="server" />
        <input type="hidden" id="hdnIsChecked" runat="server" />
        <input type="hidden" id="hdnIsCheckedToolTip" runat="server" />
        <input type="hidden" id="hdnIsCheckedInserisciAutomatic" runat="server" />
        <input type="hidden" id="hdnSelectedCSS" runat="server" />
        <input type="hidden" id="hdnCaricaStileCorrente" runat="server" />
        <div><asp:Label ID="LabelManageMenu" runat="server" /></div>
        <asp:Label ID="lblElencoPag" runat="server" />
        <symeza:JaltaTor ID="IucTreePagine" runat="server" DragAndDrop="true" OnNodeDrop="IucTreeMenu_NodeDrop" />
        <asp:Label ID="lblStrutturaSito" runat="server" />
        <symeza:JaltaTor ID="IucTreeMenu" runat="server" DragAndDrop="true" AllowNodeEditing="true" OnNodeDrop="IucTreeMenu_NodeDrop"
            OnNodeContextClick="IucTreeMenu_NodeContextClick" OnNodeEdit="IucTreeMenu_NodeEdit" />
        <div><asp:Label ID="lblAntemprima" runat="server" /></div>
        <symeza:SolviNex ID="drpTendina" runat="server" /><br />
        <asp:Label ID="lblStileTesto" runat="server" /> <asp:Label ID="lblFoglioStile" runat="server" /> <symeza:SolviNex ID="drpStileTabelle" runat="server" /><br />
        <input type="checkbox" id="chkToolTip" <%= hdnIsCheckedToolTip.Value == "1" ? "checked=\"checked\"" : "" %>
            onclick="document.getElementById('hdnIsCheckedToolTip').value = this.checked ? '1' : '';" /><asp:Label ID="lblVisualizzaTool" runat="server" /><br />
        <input type="checkbox" id="chkInserisciAutomatic" <%= hdnIsCheckedInserisciAutomatic.Value == "1" ? "checked=\"checked\"" : "" %>
            onclick="document.getElementById('hdnIsCheckedInserisciAutomatic').value = this.checked ? '1' : '';" /><asp:Label ID="lblInserisciAutomaticamente" runat="server" /><br />
        <asp:Button ID="btnSalva" runat="server" OnClick="btnSalva_Click" />
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strBtnChiudi %></button>
    </form>
    <script type="text/javascript">
        // The orientation (item values 1-4) and the menu style (the IDCSS values; the first item is
        // "none") go to the hidden fields the save reads; the stored style is chosen at start.
        var styles = [<% foreach (SolviNexItem item in drpStileTabelle.Items) { %>"<%= item.Value %>",<% } %>];
        var drpTendina = document.getElementById('drpTendina'), drpStile = document.getElementById('drpStileTabelle');
        for (var i = 1; i < styles.length; i++)
            if (styles[i] == document.getElementById('hdnCaricaStileCorrente').value) { drpStile.selectedIndex = i; SolviNex_Change(drpStile); }
        drpTendina.addEventListener('change', function () { document.getElementById('hdnIsChecked').value = drpTendina.selectedIndex + 1; });
        drpStile.addEventListener('change', function ()
        {
            document.getElementById('hdnSelectedCSS').value = drpStile.selectedIndex > 0 ? document.getElementById('drpStileTabelle_Input').value : '';
        });
        // The context menu's rename item (no postback) opens the chosen menu item for editing.
        document.addEventListener('click', function (e)
        {
            for (var el = e.target; el && el.getAttribute; el = el.parentNode)
                if (el.getAttribute('data-t') == "<%= HttpUtility.JavaScriptStringEncode(strRinomina) %>")
                {
                    var node = document.getElementById('IucTreeMenuDiv').querySelector('[data-i="' + document.getElementById('IucTreeMenu_selected').value.indexOf('1') + '"]');
                    if (node) rtvEdit(rtvTrees['IucTreeMenu'], node);
                    return;
                }
        });
    </script>
    <%= msg %>
</body>
</html>
