<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageSkinLanguage" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        // The language and skin chosen are stored by the postback with blUpdateSkin=1.
        function iucConfirm()
        {
            if (document.getElementById('DDLSkin').options.length == 0) { alert("<%= HttpUtility.JavaScriptStringEncode(strErrorSkin) %>"); return; }
            if (!confirm("<%= HttpUtility.JavaScriptStringEncode(strConfirmModify) %>")) return;
            document.getElementById('blUpdateSkin').value = '1';
            document.getElementById('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnVersion" runat="server" />
        <input type="hidden" id="blUpdateSkin" runat="server" />
        <input type="hidden" id="errVersioning" runat="server" />
        <input type="hidden" id="hdnLingua" runat="server" />
        <div><asp:Label ID="LabelSkinLanguageSettings" runat="server" /></div>
        <asp:Label ID="LabelLanguage" runat="server" /> <symeza:SolviNex ID="DDLLanguage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLLanguage_SelectedIndexChanged" /><br />
        <asp:Label ID="LabelSkin" runat="server" /> <symeza:SolviNex ID="DDLSkin" runat="server" /><br />
        <asp:Label ID="lblError" runat="server" Visible="false" /><br />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucConfirm()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
    <% if (blUpdateSkin.Value == "1") { %><script type="text/javascript">if (window.parent != window) window.parent.location.reload();</script><% } %>
</body>
</html>
