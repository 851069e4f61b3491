<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageStileCSS" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<!-- #include file="ComboValues.inc" -->
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="StyleDialogs.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnNameCSS" runat="server" /> <asp:HiddenField ID="hdnIDCSS" runat="server" /> <asp:HiddenField ID="hdnIDCSSCond" runat="server" />
        <asp:HiddenField ID="hdnSaveCSS" runat="server" /> <asp:HiddenField ID="hdnSecondTime" runat="server" /> <asp:HiddenField ID="hdnSovrascriviCSSSito" runat="server" />
        <asp:HiddenField ID="hdnSovrascriviCSSCondivisi" runat="server" /> <asp:HiddenField ID="hdnCSSIDDaCaricare" runat="server" /> <asp:HiddenField ID="hdnCSSDaModificare" runat="server" />
        <asp:HiddenField ID="hdnTabHolder0" runat="server" /> <asp:HiddenField ID="hdnTabHolder1" runat="server" /> <asp:HiddenField ID="hdnTabHolder2" runat="server" />
        <asp:HiddenField ID="hdnTabHolder3" runat="server" /> <asp:HiddenField ID="hdnTabellaCopiaCss" runat="server" Value="tabJOI_ProprietaCSS_CSS" /> <asp:HiddenField ID="hdnNuovoCss" runat="server" />
        <asp:HiddenField ID="hdnDeleteCss" runat="server" /> <asp:HiddenField ID="hdnSelectedCss" runat="server" /> <asp:HiddenField ID="hdnTipoStileCss" runat="server" Value="Pagina" />
        <asp:HiddenField ID="hdnIdSito" runat="server" /> <asp:HiddenField ID="hdnColoreSuperficie" runat="server" /> <asp:HiddenField ID="hdnColoreContornoIlluminato" runat="server" />
        <asp:HiddenField ID="hdnColoreContornoOmbra" runat="server" /> <asp:HiddenField ID="hdnColoreFiancoIlluminato" runat="server" /> <asp:HiddenField ID="hdnColoreFiancoInOmbra" runat="server" />
        <asp:HiddenField ID="hdnColoreGuida" runat="server" /> <asp:HiddenField ID="hdnColoreFreccia" runat="server" /> <asp:HiddenField ID="hdnColoreSfondoStilePagina" runat="server" />
        <asp:HiddenField ID="hdnPosizioneSfondoStilePagina" runat="server" /> <asp:HiddenField ID="hdnScorrimentoImmagineStilePagina" runat="server" />
        <asp:HiddenField ID="hdnNomiCSSCondivisiStilePagina" runat="server" /> <asp:HiddenField ID="hdnModificato" runat="server" /> <asp:HiddenField ID="hdnSettaValoriDefault" runat="server" />
        <span onchange="var i = iucGet('cboSelezionaStilePagina').selectedIndex; if (i > 0) { iucGet('hdnIDCSS').value = iucValues['cboSelezionaStilePagina'][i]; iucPost('hdnCSSDaModificare', iucGet('hdnIDCSS').value); }"><symeza:SolviNex ID="cboSelezionaStilePagina" runat="server" /></span>
        <button type="button" onclick="DaldaVexOpen('DaldaVex2', 'CreateNewStile.aspx?Stile=Pagina&IDSito=<%= hdnIdSito.Value %>')"><%= strAltNewStyle %></button>
        <button type="button" onclick="if (iucGet('hdnIDCSS').value != '' && confirm('<%= HttpUtility.JavaScriptStringEncode(strSeiSicuro) %>')) iucPost('hdnDeleteCss', '1')"><%= strAltdeleteIcon %></button>
        <input type="text" data-h="hdnNameCSS" onchange="iucChange(this)" value="<%= HttpUtility.HtmlAttributeEncode(hdnNameCSS.Value) %>" />
        <button type="button" onclick="iucSave('<%= HttpUtility.JavaScriptStringEncode(strErrorInsertCSSName) %>')"><%= btnAggiorna %></button>
        <table><tr id="StilePagina" runat="server"><td>
            <fieldset><legend><asp:Label ID="lblLegendBarreScorrimento" runat="server" /></legend>
                <asp:Label ID="lblSuperficie" runat="server" /> <input type="text" data-h="hdnColoreSuperficie" onchange="iucChange(this)" value="<%= hdnColoreSuperficie.Value %>" />
                <asp:Label ID="lblContornoIlluminato" runat="server" /> <input type="text" data-h="hdnColoreContornoIlluminato" onchange="iucChange(this)" value="<%= hdnColoreContornoIlluminato.Value %>" />
                <asp:Label ID="lblContornoInOmbra" runat="server" /> <input type="text" data-h="hdnColoreContornoOmbra" onchange="iucChange(this)" value="<%= hdnColoreContornoOmbra.Value %>" />
                <asp:Label ID="lblFiancoIlluminato" runat="server" /> <input type="text" data-h="hdnColoreFiancoIlluminato" onchange="iucChange(this)" value="<%= hdnColoreFiancoIlluminato.Value %>" />
                <asp:Label ID="lblFiancoInOmbra" runat="server" /> <input type="text" data-h="hdnColoreFiancoInOmbra" onchange="iucChange(this)" value="<%= hdnColoreFiancoInOmbra.Value %>" />
                <asp:Label ID="lblGuida" runat="server" /> <input type="text" data-h="hdnColoreGuida" onchange="iucChange(this)" value="<%= hdnColoreGuida.Value %>" />
                <asp:Label ID="lblFreccia" runat="server" /> <input type="text" data-h="hdnColoreFreccia" onchange="iucChange(this)" value="<%= hdnColoreFreccia.Value %>" />
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendSfondoStileContenuto" runat="server" /></legend>
                <asp:Label ID="lblColoreSfondoStileContenuto" runat="server" /> <input type="text" data-h="hdnColoreSfondoStilePagina" onchange="iucChange(this)" value="<%= hdnColoreSfondoStilePagina.Value %>" />
                <asp:Label ID="lblImmagineSelezStileCont" runat="server" /> <input type="text" id="txtPathImageStilePagina" runat="server" />
                <asp:Label ID="lblPosizioneSfondoStileCont" runat="server" /> <span data-h="hdnPosizioneSfondoStilePagina" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboPosizioneSfondoStilePag" runat="server" /></span>
                <asp:Label ID="lblBackgoundAttachment" runat="server" /> <span data-h="hdnScorrimentoImmagineStilePagina" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboBackgroundAttachmentStilePag" runat="server" /></span>
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendMarginiStileContenuto" runat="server" /></legend>
                <asp:Label ID="lblMargineSuperiore" runat="server" /> <input type="text" id="txtMargineSuperiore" runat="server" />
                <asp:Label ID="lblMargineInferiore" runat="server" /> <input type="text" id="txtMargineInferiore" runat="server" />
                <asp:Label ID="lblMargineDestro" runat="server" /> <input type="text" id="txtMargineDestro" runat="server" />
                <asp:Label ID="lblMargineSinistro" runat="server" /> <input type="text" id="txtMargineSinistro" runat="server" />
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendRendiDisponibileAltriContenuto" runat="server" /></legend>
                <input type="checkbox" id="chkRendiDisponibileStilePagina" runat="server" /><asp:Label ID="lblRendiDispContenuto" runat="server" />
                <asp:Label ID="lblNomeStileCont" runat="server" /> <asp:TextBox ID="txtStileCondividereStilePagina" runat="server" />
            </fieldset>
        </td></tr></table>
        <symeza:DaldaVexManager ID="DaldaVexManager2" runat="server">
            <Windows><symeza:DaldaVex ID="DaldaVex2" runat="server" /></Windows>
        </symeza:DaldaVexManager>
        <script type="text/javascript">
<%= IucValues(cboSelezionaStilePagina, cboPosizioneSfondoStilePag, cboBackgroundAttachmentStilePag) %>
        </script>
    </form>
</body>
</html>
