<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_CreateNewStile" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<!-- #include file="ComboValues.inc" -->
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="StyleDialogs.js"></script>
    <script type="text/javascript">
        // The name (required, without spaces, not taken by a style of the site) and the style to copy
        // go back to the style dialog that opened this one.
        function iucCrea()
        {
            var name = iucGet('txtNome').value;
            if (name == '') { alert('<%= HttpUtility.JavaScriptStringEncode(InserireNome) %>'); return; }
            if (name.indexOf(' ') > -1) { alert('<%= HttpUtility.JavaScriptStringEncode(AttenzioneSpazio) %>'); return; }
            if (('+' + iucGet('hdnExistedName').value).indexOf('+' + name + '+') > -1) { alert('<%= HttpUtility.JavaScriptStringEncode(EsisteGia) %>'); return; }
            var copia = document.querySelector('input[name=copia]:checked').value, combo = copia == 'sito' ? 'drpStiliCssSito' : 'drpCssCondivisi';
            var id = copia == '' ? '' : iucValues[combo][iucGet(combo).selectedIndex];
            parent.iucNewStyle(name, id, copia == 'sito' ? 'tabJOI_ProprietaCSS_CSS' : 'tabJOI_ProprietaCSS_CSSCondivisi');
            parent.DaldaVexClose(window);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnCssToExclude" runat="server" />
        <asp:HiddenField ID="hdnExistedName" runat="server" />
        <asp:HiddenField ID="hdnTipoStile" runat="server" />
        <asp:Label ID="lblNome" runat="server" /> <input type="text" id="txtNome" />
        <div><input type="radio" name="copia" value="" checked="checked" /><asp:Label ID="lblResetCampi" runat="server" /></div>
        <div><input type="radio" name="copia" value="sito" /><asp:Label ID="lblCopiaCSSSito" runat="server" /> <symeza:SolviNex ID="drpStiliCssSito" runat="server" /></div>
        <div><input type="radio" name="copia" value="condivisi" /><asp:Label ID="lblCopiaCssCondivisi" runat="server" /> <symeza:SolviNex ID="drpCssCondivisi" runat="server" /></div>
        <button type="button" onclick="iucCrea()"><%= strBtnCrea %></button>
        <button type="button" onclick="parent.DaldaVexClose(window)"><%= strBtnAnnulla %></button>
        <script type="text/javascript">
<%= IucValues(drpStiliCssSito, drpCssCondivisi) %>
        </script>
    </form>
</body>
</html>
