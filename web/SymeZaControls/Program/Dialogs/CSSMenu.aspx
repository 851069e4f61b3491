<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_CSSMenu" %>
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
        <input type="hidden" name="__EVENTTARGET" id="__EVENTTARGET" value="" />
        <input type="hidden" name="__src" id="__src" value="" />
        <asp:HiddenField ID="hdnNameCSS" runat="server" /> <asp:HiddenField ID="hdnIDCSS" runat="server" /> <asp:HiddenField ID="hdnIDCSSCond" runat="server" />
        <asp:HiddenField ID="hdnSaveCSS" runat="server" /> <asp:HiddenField ID="hdnSecondTime" runat="server" /> <asp:HiddenField ID="hdnSovrascriviCSSSito" runat="server" />
        <asp:HiddenField ID="hdnSovrascriviCSSCondivisi" runat="server" /> <asp:HiddenField ID="hdnCSSIDDaCaricare" runat="server" /> <asp:HiddenField ID="hdnCSSDaModificare" runat="server" />
        <asp:HiddenField ID="hdnTabHolder0" runat="server" /> <asp:HiddenField ID="hdnTabHolder1" runat="server" /> <asp:HiddenField ID="hdnTabHolder2" runat="server" />
        <asp:HiddenField ID="hdnTabHolder3" runat="server" /> <asp:HiddenField ID="hdnTabellaCopiaCss" runat="server" Value="tabJOI_ProprietaCSS_CSS" /> <asp:HiddenField ID="hdnNuovoCss" runat="server" />
        <asp:HiddenField ID="hdnDeleteCss" runat="server" /> <asp:HiddenField ID="hdnSelectedCss" runat="server" /> <asp:HiddenField ID="hdnTipoStileCss" runat="server" Value="Menu" />
        <asp:HiddenField ID="hdnIdSito" runat="server" /> <asp:HiddenField ID="hdnColoreSfondoMenuNavigazione" runat="server" /> <asp:HiddenField ID="hdnColoreBordiMenuNavigazione" runat="server" />
        <asp:HiddenField ID="hdnChkComposizioneSemplificata" runat="server" /> <asp:HiddenField ID="hdnRadioCheckato" runat="server" /> <asp:HiddenField ID="hdnRipetizioneImmagineMenu" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoImmagineMenu" runat="server" /> <asp:HiddenField ID="hdnNomiCSSCondivisiStileMenu" runat="server" />
        <asp:HiddenField ID="hdnPrimaVoltaCambioCheck" runat="server" /> <asp:HiddenField ID="hdnTipoLineaBordiMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBordiMenu" runat="server" />
        <asp:HiddenField ID="hdnBorderTopColorMenu" runat="server" /> <asp:HiddenField ID="hdnBorderTopStyleMenu" runat="server" /> <asp:HiddenField ID="hdnBorderTopWidthMenu" runat="server" />
        <asp:HiddenField ID="hdnBorderBottomColorMenu" runat="server" /> <asp:HiddenField ID="hdnBorderBottomStyleMenu" runat="server" /> <asp:HiddenField ID="hdnBorderBottomWidthMenu" runat="server" />
        <asp:HiddenField ID="hdnBorderLeftColorMenu" runat="server" /> <asp:HiddenField ID="hdnBorderLeftStyleMenu" runat="server" /> <asp:HiddenField ID="hdnBorderLeftWidthMenu" runat="server" />
        <asp:HiddenField ID="hdnBorderRightColorMenu" runat="server" /> <asp:HiddenField ID="hdnBorderRightStyleMenu" runat="server" /> <asp:HiddenField ID="hdnBorderRightWidthMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBarraMenuNavigazione" runat="server" /> <asp:HiddenField ID="hdnAltezzaBarraMenuNavigazione" runat="server" />
        <asp:HiddenField ID="hdnLarghezzaBarraMenuNavigazione" runat="server" /> <asp:HiddenField ID="hdnAllineamentoMenuNavigazione" runat="server" />
        <asp:HiddenField ID="hdnColoreTendineMenuNavigazione" runat="server" /> <asp:HiddenField ID="hdnStileLineaTendinaMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreStileLineaMenu" runat="server" /> <asp:HiddenField ID="hdnColoreCarattereMenuNavigazione" runat="server" /> <asp:HiddenField ID="hdnTipoCarattereMenu" runat="server" />
        <asp:HiddenField ID="hdnDimensioneCarattereMenu" runat="server" /> <asp:HiddenField ID="hdnFontWeightMenu" runat="server" /> <asp:HiddenField ID="hdnFontStyleMenu" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoCarattereMenu" runat="server" /> <asp:HiddenField ID="hdnColoreSfondoCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnAltezzaCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnLarghezzaCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoSuperioreCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnBordoInferioreCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnBordoDestroCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnImmagineCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnRipetizioneImmagineCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoImmagineCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroImmagineCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreCarattereCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnTipoCarattereCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnDimensioneCarattereCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnFontWeightCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnFontStyleCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnAllineamentoCarattereCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderTopCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderTopCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderTopCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderBottomCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderBottomCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderBottomCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderLeftCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderLeftCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderLeftCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderRightCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderRightCondizioniNormaliMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderRightCondizioniNormaliMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreSfondoPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnAltezzaPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnLarghezzaPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnBordoSuperiorePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoInferiorePassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoDestroPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnImmaginePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnRipetizioneImmaginePassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnAllineamentoImmaginePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroImmaginePassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreCaratterePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoCaratterePassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnDimensioneCaratterePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnFontWeightPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnFontStylePassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoCaratterePassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderTopPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderTopPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderTopPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderBottomPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderBottomPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderBottomPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderLeftPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderLeftPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderLeftPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderRightPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderRightPassaggioMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderRightPassaggioMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreSfondoClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnAltezzaClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnLarghezzaClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoSuperioreClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnBordoInferioreClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnBordoDestroClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnImmagineClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnRipetizioneImmagineClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoImmagineClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroImmagineClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreCarattereClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnTipoCarattereClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnDimensioneCarattereClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnFontWeightClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnFontStyleClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnAllineamentoCarattereClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderTopClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderTopClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderTopClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderBottomClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderBottomClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderBottomClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderLeftClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnTipoBorderLeftClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderLeftClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnColoreBorderRightClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderRightClickMouseMenu" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderRightClickMouseMenu" runat="server" />
        <asp:HiddenField ID="hdnColoreSfondoCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnAltezzaCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnLarghezzaCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnBordoSuperioreCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoInferioreCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoDestroCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnImmagineCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnRipetizioneImmagineCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnAllineamentoImmagineCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroImmagineCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnColoreCarattereCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoCarattereCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnDimensioneCarattereCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnFontWeightCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnFontStyleCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoCarattereCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderTopCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderTopCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderTopCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderBottomCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderBottomCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderBottomCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderLeftCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderLeftCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderLeftCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderRightCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderRightCondizioniNormaliTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderRightCondizioniNormaliTendina" runat="server" /> <asp:HiddenField ID="hdnColoreSfondoPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnAltezzaPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnLarghezzaPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoSuperiorePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnBordoInferiorePassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnBordoDestroPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnImmaginePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnRipetizioneImmaginePassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoImmaginePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroImmaginePassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreCaratterePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnTipoCaratterePassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnDimensioneCaratterePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnFontWeightPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnFontStylePassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnAllineamentoCaratterePassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderTopPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderTopPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderTopPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderBottomPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderBottomPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderBottomPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderLeftPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderLeftPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderLeftPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderRightPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderRightPassaggioMouseTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderRightPassaggioMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreSfondoClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnAltezzaClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnLarghezzaClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnBordoSuperioreClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoInferioreClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnBordoSinistroClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoDestroClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnImmagineClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnRipetizioneImmagineClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnAllineamentoImmagineClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnBordoSinistroImmagineClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnColoreCarattereClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoCarattereClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnDimensioneCarattereClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnFontWeightClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnFontStyleClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoCarattereClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderTopClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderTopClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderTopClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderBottomClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderBottomClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderBottomClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnColoreBorderLeftClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnTipoBorderLeftClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnSpessoreBorderLeftClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnColoreBorderRightClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnTipoBorderRightClickMouseTendina" runat="server" />
        <asp:HiddenField ID="hdnSpessoreBorderRightClickMouseTendina" runat="server" /> <asp:HiddenField ID="hdnSwitchCss" runat="server" /> <asp:HiddenField ID="hdnCssCondivisoSelezionato" runat="server" />
        <asp:HiddenField ID="hdnDeleteCssCondivisi" runat="server" /> <asp:HiddenField ID="hdnModificato" runat="server" /> <asp:HiddenField ID="hdnSettaValoriDefault" runat="server" />
        <span onchange="var i = iucGet('cboMenuNavigazioneDisponibili').selectedIndex; if (i > 0) { iucGet('hdnIDCSS').value = iucValues['cboMenuNavigazioneDisponibili'][i]; iucPost('hdnCSSDaModificare', iucGet('hdnIDCSS').value); }"><symeza:SolviNex ID="cboMenuNavigazioneDisponibili" runat="server" /></span>
        <button type="button" onclick="DaldaVexOpen('DaldaVex3', 'CreateNewStile.aspx?Stile=Menu&IDSito=<%= hdnIdSito.Value %>')"><%= strAltNewStyle %></button>
        <button type="button" onclick="if (iucGet('hdnIDCSS').value != '' && confirm('<%= HttpUtility.JavaScriptStringEncode(strSeiSicuro) %>')) iucPost('hdnDeleteCss', '1')"><%= strAltdeleteIcon %></button>
        <input type="text" data-h="hdnNameCSS" onchange="iucChange(this)" value="<%= HttpUtility.HtmlAttributeEncode(hdnNameCSS.Value) %>" />
        <button type="button" onclick="iucSave('<%= HttpUtility.JavaScriptStringEncode(strErrorInsertCSSName) %>')"><%= btnAggiorna %></button>
        <div>
            <input type="checkbox" id="chkComposizioneStileSemplificata" runat="server" data-h="hdnChkComposizioneSemplificata" onclick="iucChange(this)" />
            <asp:Label ID="lblComposizioneStileSemplificata" runat="server" />
        </div>
        <fieldset><legend><asp:Label ID="lblLegendBarraMenu" runat="server" /></legend>
            <asp:Label ID="lblColoreBarraMenu" runat="server" /> <input type="text" data-h="hdnColoreBarraMenuNavigazione" onchange="iucChange(this)" value="<%= hdnColoreBarraMenuNavigazione.Value %>" />
            <asp:Label ID="lblAltezzaBarraMenu" runat="server" /> <input type="text" id="txtAltezzaBarraMenu" runat="server" data-h="hdnAltezzaBarraMenuNavigazione" onchange="iucChange(this)" />
            <asp:Label ID="lblLarghezzaBarraMenu" runat="server" /> <input type="text" id="txtLarghezzaBarraMenu" runat="server" data-h="hdnLarghezzaBarraMenuNavigazione" onchange="iucChange(this)" />
            <asp:Label ID="lblAllineamentoStileBarra" runat="server" /> <span data-h="hdnAllineamentoMenuNavigazione" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboAllineamentoStileBarra" runat="server" /></span>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendTendine" runat="server" /></legend>
            <asp:Label ID="lblColoreTendine" runat="server" /> <input type="text" data-h="hdnColoreTendineMenuNavigazione" onchange="iucChange(this)" value="<%= hdnColoreTendineMenuNavigazione.Value %>" />
            <asp:Label ID="lblStileLineaTendine" runat="server" /> <span data-h="hdnStileLineaTendinaMenu" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboStileLineaTendine" runat="server" /></span>
            <asp:Label ID="lblSpessoreTendine" runat="server" /> <input type="text" id="txtSpessoreLineaTendine" runat="server" data-h="hdnSpessoreStileLineaMenu" onchange="iucChange(this)" />
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendDefinizioneStile" runat="server" /></legend>
            <input type="radio" id="rdoCondizioniNormaliBarra" name="rdoStato" value="CondizioniNormaliMenu" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblCondizioniNormaliBarraMenu" runat="server" />
            <input type="radio" id="rdoPassaggioMouseBarra" name="rdoStato" value="PassaggioMouseMenu" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblPassaggioMouseBarraMenu" runat="server" />
            <input type="radio" id="rdoClickMouseBarra" name="rdoStato" value="ClickMouseMenu" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblClickMouseBarraMenu" runat="server" />
            <input type="radio" id="rdoCondizioniNormaliTendina" name="rdoStato" value="CondizioniNormaliTendina" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblCondizioniNormaliTendineMenu" runat="server" />
            <input type="radio" id="rdoPassaggioMouseTendina" name="rdoStato" value="PassaggioMouseTendina" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblPassaggioMouseTendineMenu" runat="server" />
            <input type="radio" id="rdoClickMouseTendina" name="rdoStato" value="ClickMouseTendina" runat="server" onclick="iucSetState(this.value)" /><asp:Label ID="lblClickMouseTendineMenu" runat="server" />
            <div>
                <asp:Label ID="lblColoreSfondoMenu" runat="server" /> <input type="text" data-h="hdnColoreSfondo*" onchange="iucChange(this)" />
                <asp:Label ID="lblAltezzaMenu" runat="server" /> <input type="text" id="txtAltezzaMenu" runat="server" data-h="hdnAltezza*" onchange="iucChange(this)" />
                <asp:Label ID="lblLarghezzaMenu" runat="server" /> <input type="text" id="txtLarghezzaMenu" runat="server" data-h="hdnLarghezza*" onchange="iucChange(this)" />
            </div>
            <fieldset><legend><asp:Label ID="lblLegendCarattereMenu" runat="server" /></legend>
                <asp:Label ID="lblColoreCarattereMenu" runat="server" /> <input type="text" data-h="hdnColoreCarattere* hdnColoreCarattereMenuNavigazione" onchange="iucChange(this)" />
                <asp:Label ID="lblTipoCarattereMenu" runat="server" /> <span data-h="hdnTipoCarattere* hdnTipoCarattereMenu" onchange="iucChange(this, event)"><symeza:SolviNex ID="cobTipoCarattereMenu" runat="server"><!-- #include file="FontItems.inc" --></symeza:SolviNex></span>
                <asp:Label ID="lblDimensioneCarattereMenu" runat="server" /> <span data-h="hdnDimensioneCarattere* hdnDimensioneCarattereMenu" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboDimensioneCarattereMenu" runat="server"><!-- #include file="SizeItems.inc" --></symeza:SolviNex></span>
                <asp:Label ID="lblCarattereTipograficoMenu" runat="server" /> <span data-h="hdnFontStyle* hdnFontWeight* hdnFontStyleMenu hdnFontWeightMenu" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboCarattereTipograficoMenu" runat="server" /></span>
                <asp:Label ID="lblAllineamentoMenu" runat="server" /> <span data-h="hdnAllineamentoCarattere* hdnAllineamentoCarattereMenu" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboAllineamentoCarattereMenu" runat="server" /></span>
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendBordiMenu" runat="server" /></legend>
                <asp:Label ID="lblColoreBordiMenu" runat="server" /> <input type="text" data-h="hdnColoreBorderTop* hdnColoreBorderBottom* hdnColoreBorderLeft* hdnColoreBorderRight*" onchange="iucChange(this)" />
                <asp:Label ID="lblTipoLineaBordiMenu" runat="server" /> <span data-h="hdnTipoBorderTop* hdnTipoBorderBottom* hdnTipoBorderLeft* hdnTipoBorderRight*" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboTipoLineaBordiMenu" runat="server" /></span>
                <asp:Label ID="lblSpessoreBordiMenu" runat="server" /> <input type="text" data-h="hdnSpessoreBorderTop* hdnSpessoreBorderBottom* hdnSpessoreBorderLeft* hdnSpessoreBorderRight*" onchange="iucChange(this)" />
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendMarginiMenu" runat="server" /></legend>
                <asp:Label ID="lblBordoSuperioreMenu" runat="server" /> <input type="text" id="txtBordoSuperioreMenu" runat="server" data-h="hdnBordoSuperiore*" onchange="iucChange(this)" />
                <asp:Label ID="lblBordoInferioreMenu" runat="server" /> <input type="text" id="txtBordoInferioreMenu" runat="server" data-h="hdnBordoInferiore*" onchange="iucChange(this)" />
                <asp:Label ID="lblBordoSinistroMenu" runat="server" /> <input type="text" id="txtBordoSinistroMenu" runat="server" data-h="hdnBordoSinistro*" onchange="iucChange(this)" />
                <asp:Label ID="lblBordoDestroMenu" runat="server" /> <input type="text" id="txtBordoDestroMenu" runat="server" data-h="hdnBordoDestro*" onchange="iucChange(this)" />
            </fieldset>
            <fieldset><legend><asp:Label ID="lblLegendImgMenu" runat="server" /></legend>
                <input type="text" id="txtImmagineSottofondoMenuNavigaz" runat="server" data-h="hdnImmagine*" onchange="iucChange(this)" />
                <asp:Label ID="lblRipetizioneImgMenu" runat="server" /> <span data-h="hdnRipetizioneImmagine*" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboRipetizioneImmagineMenu" runat="server" /></span>
                <asp:Label ID="lblAllineamentoImgMenu" runat="server" /> <span data-h="hdnAllineamentoImmagine*" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboAllineamentoImmagineMenu" runat="server" /></span>
                <asp:Label ID="lblDistanzaBordoSinistroMenu" runat="server" /> <input type="text" id="txtBordoSinistroImmagineMenu" runat="server" data-h="hdnBordoSinistroImmagine*" onchange="iucChange(this)" />
            </fieldset>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendCondivisioneStileMenu" runat="server" /></legend>
            <input type="checkbox" id="chkCondivisiStileMenu" runat="server" /><asp:Label ID="lblCondividiMenu" runat="server" />
            <asp:Label ID="lblNomeMenuCondiviso" runat="server" /> <asp:TextBox ID="txtStileCondivisoStileMenu" runat="server" />
        </fieldset>
        <% if (hdnIDCSS.Value != "") { %>
        <div><asp:Label ID="lblAnteprimaMenu" runat="server" /></div>
        <iframe src="../../../Public/MenuPreview.aspx?mtype=2&amp;CSS=null&amp;CSSId=<%= hdnIDCSS.Value %>"></iframe>
        <% } %>
        <symeza:DaldaVexManager ID="DaldaVexManager3" runat="server">
            <Windows><symeza:DaldaVex ID="DaldaVex3" runat="server" /></Windows>
        </symeza:DaldaVexManager>
        <script type="text/javascript">
<%= IucValues(cboMenuNavigazioneDisponibili, cboAllineamentoStileBarra, cboStileLineaTendine, cobTipoCarattereMenu, cboDimensioneCarattereMenu, cboCarattereTipograficoMenu, cboAllineamentoCarattereMenu, cboTipoLineaBordiMenu, cboRipetizioneImmagineMenu, cboAllineamentoImmagineMenu) %>
            iucSetState(document.querySelector('input[name=rdoStato]:checked').value);
<% if (Request.QueryString["Action"] == "copy" && !IsPostBack) { %>            iucPost('hdnCSSIDDaCaricare', iucGet('hdnIDCSS').value);
<% } %>        </script>
    </form>
</body>
</html>
