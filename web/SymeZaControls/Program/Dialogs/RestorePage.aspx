<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_RestorePage" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTitolo %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // The chosen node's fields (site: id, SITE, site flag; page: site id, page id, site flag,
        // site name) go into the hidden fields with the name of the site and of the page.
        function iucChoose()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null) { alert("<%= HttpUtility.JavaScriptStringEncode(SelectPageJs) %>"); return null; }
            var selected = iucField('IucTreeSite_selected').value.indexOf('1');
            var node = iucField('IucTreeSiteDiv').querySelector('[data-i="' + selected + '"]');
            var text = iucField(node.id + '_t').textContent;
            iucField('hdnSiteID').value = fields[0];
            iucField('hdnSiteFlag').value = fields[2];
            iucField('hdnPageID').value = fields[1] == 'SITE' ? '' : fields[1];
            iucField('hdnNameSiteToRestore').value = fields[1] == 'SITE' ? text : fields[3];
            iucField('hdnNamePageToRestore').value = fields[1] == 'SITE' ? '' : text;
            return fields;
        }
        function iucAction(restore)
        {
            var fields = iucChoose();
            if (fields == null) return;
            if (!restore && !confirm(fields[1] == 'SITE' ? "<%= HttpUtility.JavaScriptStringEncode(AreYouSureCancelSiteJs) %>" : "<%= HttpUtility.JavaScriptStringEncode(AreYouSureCancelPageJs) %>")) return;
            iucField('hdnIsSelected' + (fields[1] == 'SITE' ? 'Site' : 'Page') + (restore ? 'ToRestore' : 'ToCancel')).value = '1';
            iucField('form1').submit();
        }
        function iucCancelAll()
        {
            if (!confirm("<%= HttpUtility.JavaScriptStringEncode(areYouSureCancellAll) %>")) return;
            iucField('hdnCancellAll').value = '1';
            iucField('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnSiteID" runat="server" />
        <input type="hidden" id="hdnPageID" runat="server" />
        <input type="hidden" id="hdnSiteFlag" runat="server" />
        <input type="hidden" id="hdnNameSiteToRestore" runat="server" />
        <input type="hidden" id="hdnNamePageToRestore" runat="server" />
        <input type="hidden" id="hdnIsSelectedSiteToCancel" runat="server" />
        <input type="hidden" id="hdnIsSelectedPageToCancel" runat="server" />
        <input type="hidden" id="hdnIsSelectedSiteToRestore" runat="server" />
        <input type="hidden" id="hdnIsSelectedPageToRestore" runat="server" />
        <input type="hidden" id="hdnCancellAll" runat="server" />
        <input type="hidden" id="hdnChange" value="<%= strChange %>" />
        <asp:Label ID="LabelRestore" runat="server" />
        <symeza:JaltaTor ID="IucTreeSite" runat="server" />
        <button type="button" onclick="iucAction(true)"><%= strBtnRipristina %></button>
        <button type="button" onclick="iucAction(false)"><%= strBtnCancel %></button>
        <button type="button" onclick="iucCancelAll()"><%= btnDeleteAllElement %></button>
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strBtnAnnulla %></button>
    </form>
</body>
</html>
