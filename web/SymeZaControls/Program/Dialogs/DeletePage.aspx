<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_DeletePage" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTitoloFinestra %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        // A chosen site or page is marked deleted by the postback of its IDs.
        function iucDelete()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null) { alert('<%= SelectPageJs.Replace("'", "\\'") %>'); return; }
            document.getElementById('hdnSiteID').value = fields[0];
            if (fields[1] == 'SITE')
            {
                if (!confirm('<%= AreYouSureCancelSiteJs.Replace("'", "\\'") %>')) return;
                document.getElementById('hdnIsSelectedSiteToCancel').value = '1';
            }
            else
            {
                if (!confirm('<%= AreYouSureCancelPageJs.Replace("'", "\\'") %>')) return;
                document.getElementById('hdnIsSelectedPageToCancel').value = '1';
                document.getElementById('hdnPageID').value = fields[1];
            }
            document.getElementById('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnIsSelectedPageToCancel" runat="server" />
        <input type="hidden" id="hdnIsSelectedSiteToCancel" runat="server" />
        <input type="hidden" id="hdnSiteID" runat="server" />
        <input type="hidden" id="hdnPageID" runat="server" />
        <input type="hidden" id="hdnChange" value="<%= strChange %>" />
        <div><%= strTab %></div>
        <symeza:JaltaTor ID="IucTreeSite" runat="server" />
        <button type="button" onclick="iucDelete()"><%= strCancellaButton %></button>
        <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strChiudiButton %></button>
    </form>
</body>
</html>
