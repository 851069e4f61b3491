<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_CSSContent" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<!-- #include file="ComboValues.inc" -->
<script runat="server">
    // Loading a style, Page_Load puts "null" in the link font and align fields of what the style does not store,
    // leaves out a stored normal weight, and sets the border fields but
    // not the border combo and width: the dialog shows the style, and saves it again, as it was saved.
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        if (hdnFontStyle.Value != "" && hdnFontWeight.Value == "")
            hdnFontWeight.Value = "normal";
        foreach (HiddenField[] link in new[] { new[] { hdnDaVisitareFontStyle, hdnDaVisitareFontWeight, hdnDaVisitareTipografico },
            new[] { hdnVisitatoeFontStyle, hdnVisitatoFontWeight, hdnVisitatoTipografico }, new[] { hdnMouseOverFontStyle, hdnMouseOverFontWeight, hdnMouseOverTipografico } })
            if (link[0].Value == "null")
                link[0].Value = link[1].Value = link[2].Value = "";
        if (hdnAlign.Value == "null")
            hdnAlign.Value = "";
        cboStileBordi.SelectedIndex = SearchComboIndexElement(cboStileBordi, hdnBorderTopStyle.Value);
        txtStileSpessore.Value = hdnBorderTopWidth.Value;
    }
</script>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript" src="StyleDialogs.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnBorderTopColor" runat="server" /> <asp:HiddenField ID="hdnBorderTopStyle" runat="server" /> <asp:HiddenField ID="hdnBorderTopWidth" runat="server" />
        <asp:HiddenField ID="hdnBorderBottomColor" runat="server" /> <asp:HiddenField ID="hdnBorderBottomStyle" runat="server" /> <asp:HiddenField ID="hdnBorderBottomWidth" runat="server" />
        <asp:HiddenField ID="hdnBorderLeftColor" runat="server" /> <asp:HiddenField ID="hdnBorderLeftStyle" runat="server" /> <asp:HiddenField ID="hdnBorderLeftWidth" runat="server" />
        <asp:HiddenField ID="hdnBorderRightColor" runat="server" /> <asp:HiddenField ID="hdnBorderRightStyle" runat="server" /> <asp:HiddenField ID="hdnBorderRightWidth" runat="server" />
        <asp:HiddenField ID="hdnMargineInterno" runat="server" /> <asp:HiddenField ID="hdnMargineEsterno" runat="server" /> <asp:HiddenField ID="hdnBorderCollapse" runat="server" />
        <asp:HiddenField ID="hdnAlign" runat="server" /> <asp:HiddenField ID="hdnVAlign" runat="server" /> <asp:HiddenField ID="hdnBackGroungColor" runat="server" />
        <asp:HiddenField ID="hdnPosizioneImmagine" runat="server" /> <asp:HiddenField ID="hdnScorrimentoImmagine" runat="server" /> <asp:HiddenField ID="hdnColoreCarattere" runat="server" />
        <asp:HiddenField ID="hdnTipoCarattere" runat="server" /> <asp:HiddenField ID="hdnDimensioneCarattere" runat="server" /> <asp:HiddenField ID="hdnFontStyle" runat="server" />
        <asp:HiddenField ID="hdnFontWeight" runat="server" /> <asp:HiddenField ID="hdnAllineamentoCarattere" runat="server" /> <asp:HiddenField ID="hdnEffettoCarattere" runat="server" />
        <asp:HiddenField ID="hdnRientroCarattere" runat="server" /> <asp:HiddenField ID="hdnDaVisitareCursore" runat="server" /> <asp:HiddenField ID="hdnDaVisitareCarattere" runat="server" />
        <asp:HiddenField ID="hdnDaVisitareColore" runat="server" /> <asp:HiddenField ID="hdnDaVisitareDimensione" runat="server" /> <asp:HiddenField ID="hdnDaVisitareTipografico" runat="server" />
        <asp:HiddenField ID="hdnDaVisitareFontStyle" runat="server" /> <asp:HiddenField ID="hdnDaVisitareFontWeight" runat="server" /> <asp:HiddenField ID="hdnDaVisitareAllineamento" runat="server" />
        <asp:HiddenField ID="hdnDaVisitareEffetti" runat="server" /> <asp:HiddenField ID="hdnDaVisitareBackgroundColor" runat="server" />
        <asp:HiddenField ID="hdnDaVisitareImmagineBackground" runat="server" /> <asp:HiddenField ID="hdnDaVisitarePosizioneImmagine" runat="server" />
        <asp:HiddenField ID="hdnDaVisitareScorrimentoImmagine" runat="server" /> <asp:HiddenField ID="hdnVisitatoCursore" runat="server" /> <asp:HiddenField ID="hdnVisitatoCarattere" runat="server" />
        <asp:HiddenField ID="hdnVisitatoColore" runat="server" /> <asp:HiddenField ID="hdnVisitatoDimensione" runat="server" /> <asp:HiddenField ID="hdnVisitatoTipografico" runat="server" />
        <asp:HiddenField ID="hdnVisitatoeFontStyle" runat="server" /> <asp:HiddenField ID="hdnVisitatoFontWeight" runat="server" /> <asp:HiddenField ID="hdnVisitatoAllineamento" runat="server" />
        <asp:HiddenField ID="hdnVisitatoEffetti" runat="server" /> <asp:HiddenField ID="hdnVisitatoBackgroundColor" runat="server" /> <asp:HiddenField ID="hdnVisitatoImmagineBackground" runat="server" />
        <asp:HiddenField ID="hdnVisitatoPosizioneImmagine" runat="server" /> <asp:HiddenField ID="hdnVisitatoScorrimentoImmagine" runat="server" /> <asp:HiddenField ID="hdnMouseOverCursore" runat="server" />
        <asp:HiddenField ID="hdnMouseOverCarattere" runat="server" /> <asp:HiddenField ID="hdnMouseOverColore" runat="server" /> <asp:HiddenField ID="hdnMouseOverDimensione" runat="server" />
        <asp:HiddenField ID="hdnMouseOverTipografico" runat="server" /> <asp:HiddenField ID="hdnMouseOverFontStyle" runat="server" /> <asp:HiddenField ID="hdnMouseOverFontWeight" runat="server" />
        <asp:HiddenField ID="hdnMouseOverAllineamento" runat="server" /> <asp:HiddenField ID="hdnMouseOverEffetti" runat="server" /> <asp:HiddenField ID="hdnMouseOverBackgroundColor" runat="server" />
        <asp:HiddenField ID="hdnMouseOverImmagineBackground" runat="server" /> <asp:HiddenField ID="hdnMouseOverPosizioneImmagine" runat="server" />
        <asp:HiddenField ID="hdnMouseOverScorrimentoImmagine" runat="server" /> <asp:HiddenField ID="hdnNameCSS" runat="server" /> <asp:HiddenField ID="hdnIDCSS" runat="server" />
        <asp:HiddenField ID="hdnIDCSSCond" runat="server" /> <asp:HiddenField ID="hdnSaveCSS" runat="server" /> <asp:HiddenField ID="hdnNomiCSSCondivisi" runat="server" />
        <asp:HiddenField ID="hdnSecondTime" runat="server" /> <asp:HiddenField ID="hdnSovrascriviCSSSito" runat="server" /> <asp:HiddenField ID="hdnSovrascriviCSSCondivisi" runat="server" />
        <asp:HiddenField ID="hdnCSSIDDaCaricare" runat="server" /> <asp:HiddenField ID="hdnCSSDaModificare" runat="server" /> <asp:HiddenField ID="hdnTabHolder0" runat="server" />
        <asp:HiddenField ID="hdnTabHolder1" runat="server" /> <asp:HiddenField ID="hdnTabHolder2" runat="server" /> <asp:HiddenField ID="hdnTabHolder3" runat="server" />
        <asp:HiddenField ID="hdnTabellaCopiaCss" runat="server" Value="tabJOI_ProprietaCSS_CSS" /> <asp:HiddenField ID="hdnNuovoCss" runat="server" /> <asp:HiddenField ID="hdnDeleteCss" runat="server" />
        <asp:HiddenField ID="hdnSelectedCss" runat="server" /> <asp:HiddenField ID="hdnTipoStileCss" runat="server" Value="Contenuto" /> <asp:HiddenField ID="hdnIdSito" runat="server" />
        <asp:HiddenField ID="hdnCssCondivisoSelezionato" runat="server" /> <asp:HiddenField ID="hdnDeleteCssCondivisi" runat="server" /> <asp:HiddenField ID="hdnModificato" runat="server" />
        <asp:HiddenField ID="hdnSettaValoriDefault" runat="server" />
        <span onchange="var i = iucGet('drpStiliDisponibili').selectedIndex; if (i > 0) { iucGet('hdnIDCSS').value = iucValues['drpStiliDisponibili'][i]; iucPost('hdnCSSDaModificare', iucGet('hdnIDCSS').value); }"><symeza:SolviNex ID="drpStiliDisponibili" runat="server" /></span>
        <button type="button" onclick="DaldaVexOpen('DaldaVex1', 'CreateNewStile.aspx?Stile=Contenuto&IDSito=<%= hdnIdSito.Value %>')"><%= strAltNewStyle %></button>
        <button type="button" onclick="if (iucGet('hdnIDCSS').value != '' && confirm('<%= HttpUtility.JavaScriptStringEncode(strSeiSicuro) %>')) iucPost('hdnDeleteCss', '1')"><%= strAltdeleteIcon %></button>
        <input type="text" data-h="hdnNameCSS" onchange="iucChange(this)" value="<%= HttpUtility.HtmlAttributeEncode(hdnNameCSS.Value) %>" />
        <button type="button" onclick="iucSave('<%= HttpUtility.JavaScriptStringEncode(strErrorInsertCSSName) %>')"><%= btnAggiorna %></button>
        <fieldset><legend><asp:Label ID="lblLegendTipoDiStile" runat="server" /></legend>
            <input type="radio" id="RadioStileTesto" name="TipoStile" value="RadioStileTesto" runat="server" /><asp:Label ID="lblStileTesto" runat="server" />
            <input type="radio" id="RadioStileTabella" name="TipoStile" value="RadioStileTabella" runat="server" /><asp:Label ID="lblStileTabella" runat="server" />
            <input type="radio" id="RadioStileCollegamento" name="TipoStile" value="RadioStileCollegamento" runat="server" /><asp:Label ID="lblStileCollegamento" runat="server" />
        </fieldset>
        <fieldset><legend><asp:Label ID="lblBordoTesto" runat="server" /></legend>
            <asp:Label ID="lblColore" runat="server" /> <input type="text" data-h="hdnBorderTopColor hdnBorderBottomColor hdnBorderLeftColor hdnBorderRightColor" onchange="iucChange(this)" value="<%= hdnBorderTopColor.Value %>" />
            <asp:Label ID="lblStile" runat="server" /> <span data-h="hdnBorderTopStyle hdnBorderBottomStyle hdnBorderLeftStyle hdnBorderRightStyle" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboStileBordi" runat="server"></symeza:SolviNex></span>
            <asp:Label ID="lblSpessore" runat="server" /> <input type="text" id="txtStileSpessore" runat="server" data-h="hdnBorderTopWidth hdnBorderBottomWidth hdnBorderLeftWidth hdnBorderRightWidth" onchange="iucChange(this)" />
            <asp:Label ID="lblCollassamento" runat="server" /> <span data-h="hdnBorderCollapse" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboStileCollassamento" runat="server"></symeza:SolviNex></span>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendMargini" runat="server" /></legend>
            <asp:Label ID="lblMargineInterno" runat="server" /> <input type="text" id="txtMargineInterno" runat="server" />
            <asp:Label ID="lblMargineEsterno" runat="server" /> <input type="text" id="txtMargineEsterno" runat="server" />
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendAllineamento" runat="server" /></legend>
            <input type="text" data-h="hdnAlign" onchange="iucChange(this)" value="<%= hdnAlign.Value %>" /> <input type="text" data-h="hdnVAlign" onchange="iucChange(this)" value="<%= hdnVAlign.Value %>" />
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendSfondo" runat="server" /></legend>
            <asp:Label ID="lblColoreSfondo" runat="server" /> <input type="text" data-h="hdnBackGroungColor" onchange="iucChange(this)" value="<%= hdnBackGroungColor.Value %>" />
            <asp:Label ID="lblImmagineImpostazione" runat="server" /> <input type="text" id="txtImmagineBackground" runat="server" />
            <asp:Label ID="lblPosizioneSfondo" runat="server" /> <span data-h="hdnPosizioneImmagine" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboPosizioneSfondo" runat="server"></symeza:SolviNex></span>
            <asp:Label ID="lblBackgoundAttachment" runat="server" /> <span data-h="hdnScorrimentoImmagine" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboBackgroundAttachment" runat="server"></symeza:SolviNex></span>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendCarattere" runat="server" /></legend>
            <asp:Label ID="lblColoreCarattere" runat="server" /> <input type="text" data-h="hdnColoreCarattere" onchange="iucChange(this)" value="<%= hdnColoreCarattere.Value %>" />
            <asp:CheckBox ID="chkDisabilitaCampoAutomatico" runat="server" /><asp:Label ID="lblDisabilitaCampoAutomatico" runat="server" />
            <asp:Label ID="lblTipoCarattere" runat="server" /> <span data-h="hdnTipoCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboTipoCarettere" runat="server"><!-- #include file="FontItems.inc" --></symeza:SolviNex></span>
            <asp:Label ID="lblDimensioneCarattere" runat="server" /> <span data-h="hdnDimensioneCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboDimensioneCarattere" runat="server"><!-- #include file="SizeItems.inc" --></symeza:SolviNex></span>
            <asp:Label ID="lblAllineamentoCarattere" runat="server" /> <span data-h="hdnAllineamentoCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboAllineamentoCarattere" runat="server"></symeza:SolviNex></span>
            <asp:Label ID="lblRientro" runat="server" /> <input type="text" id="txtRientro" runat="server" data-h="hdnRientroCarattere" onchange="iucChange(this)" /><asp:Label ID="lblpxRientro" runat="server" />
            <asp:Label ID="lblCarettereTipografico" runat="server" /> <span data-h="hdnFontStyle hdnFontWeight" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboCarettereTipografico" runat="server"></symeza:SolviNex></span>
            <asp:Label ID="lblEffetti" runat="server" /> <span data-h="hdnEffettoCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboEffetti" runat="server"></symeza:SolviNex></span>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendCollegamento" runat="server" /></legend>
            <button type="button" onclick="iucLinkDialog('CollegamentoDaVisitare', 1, 'hdnDaVisitare')"><%= lblCollegamentoDaVisitare %></button>
            <button type="button" onclick="iucLinkDialog('CollegamentoVisitato', 2, 'hdnVisitato')"><%= lblCollegamentoVisitato %></button>
            <button type="button" onclick="iucLinkDialog('CollegamentoMouseOver', 3, 'hdnMouseOver')"><%= lblMouseOver %></button>
        </fieldset>
        <fieldset><legend><asp:Label ID="lblLegendCondivisioneStile" runat="server" /></legend>
            <input type="checkbox" id="chkRendiDisponibile" runat="server" /><asp:Label ID="lblRendiDisponibile" runat="server" />
            <asp:Label ID="lblNomeStileRendereDisponibile" runat="server" /> <asp:TextBox ID="txtStileCondividere" runat="server" />
        </fieldset>
        <symeza:DaldaVexManager ID="DaldaVexManager1" runat="server">
            <Windows>
                <symeza:DaldaVex ID="DaldaVex1" runat="server" />
                <symeza:DaldaVex ID="CollegamentoDaVisitare" runat="server" />
                <symeza:DaldaVex ID="CollegamentoVisitato" runat="server" />
                <symeza:DaldaVex ID="CollegamentoMouseOver" runat="server" />
            </Windows>
        </symeza:DaldaVexManager>
        <script type="text/javascript">
<%= IucValues(drpStiliDisponibili, cboStileBordi, cboStileCollassamento, cboPosizioneSfondo, cboBackgroundAttachment, cboTipoCarettere, cboDimensioneCarattere, cboAllineamentoCarattere, cboCarettereTipografico, cboEffetti) %>
        </script>
    </form>
</body>
</html>
