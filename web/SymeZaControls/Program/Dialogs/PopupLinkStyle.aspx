<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_PopupLinkStyle" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<!-- #include file="ComboValues.inc" -->
<html>
<head>
    <title><%= strStileLink %></title>
    <script type="text/javascript" src="StyleDialogs.js"></script>
    <script type="text/javascript">
        // The values of the link state go back to the style dialog that opened the picker.
        function iucOk()
        {
            parent.iucLinkStyle(iucGet('hdnTipoLink').value, { Cursore: iucGet('hdnTipoCursore').value, Colore: iucGet('txtColore').value, Carattere: iucGet('hdnTipoCarattereCollegamento').value,
                Dimensione: iucGet('hdnDimensioneCarattere').value, Tipografico: iucGet('hdnCarattereTipografico').value, Allineamento: iucGet('hdnAllineamentoCarattere').value, Effetti: iucGet('hdnEffettiCarattere').value });
            parent.DaldaVexClose(window);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnTipoLink" runat="server" />
        <asp:HiddenField ID="hdnCaricaCursore" runat="server" />
        <asp:HiddenField ID="hdnCaricaColore" runat="server" />
        <asp:HiddenField ID="hdnCaricaCarattere" runat="server" />
        <asp:HiddenField ID="hdnCaricaDimensione" runat="server" />
        <asp:HiddenField ID="hdnCaricaTipografico" runat="server" />
        <asp:HiddenField ID="hdnCaricaAllineamento" runat="server" />
        <asp:HiddenField ID="hdnCaricaEffetti" runat="server" />
        <asp:HiddenField ID="hdnTipoCursore" runat="server" />
        <asp:HiddenField ID="hdnTipoCarattereCollegamento" runat="server" />
        <asp:HiddenField ID="hdnDimensioneCarattere" runat="server" />
        <asp:HiddenField ID="hdnCarattereTipografico" runat="server" />
        <asp:HiddenField ID="hdnAllineamentoCarattere" runat="server" />
        <asp:HiddenField ID="hdnEffettiCarattere" runat="server" />
        <div><%= testoTipoCollegamento %></div>
        <asp:Label ID="lblTipoCursore" runat="server" /> <span data-h="hdnTipoCursore" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboTipoCursore" runat="server"></symeza:SolviNex></span>
        <asp:Label ID="lblColore" runat="server" /> <input type="text" id="txtColore" value="<%= hdnCaricaColore.Value %>" />
        <asp:Label ID="lblTipoCarattereCollegamento" runat="server" /> <span data-h="hdnTipoCarattereCollegamento" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboCarattereCollegamento" runat="server"><!-- #include file="FontItems.inc" --></symeza:SolviNex></span>
        <asp:Label ID="lblDimensioneCarattereCollegamento" runat="server" /> <span data-h="hdnDimensioneCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboDimensioneCarattere" runat="server"><!-- #include file="SizeItems.inc" --></symeza:SolviNex></span>
        <asp:Label ID="lblCarattereTipograficoCarattereCollegamento" runat="server" /> <span data-h="hdnCarattereTipografico" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboCarettereTipografico" runat="server"></symeza:SolviNex></span>
        <asp:Label ID="lblAllineamentoCarattereCollegamento" runat="server" /> <span data-h="hdnAllineamentoCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboAllineamentoCarattere" runat="server"></symeza:SolviNex></span>
        <asp:Label ID="lblEffettiCarattereCollegamento" runat="server" /> <span data-h="hdnEffettiCarattere" onchange="iucChange(this, event)"><symeza:SolviNex ID="cboEffetti" runat="server"></symeza:SolviNex></span>
        <button type="button" onclick="iucOk()"><%= strBtnOK %></button>
        <button type="button" onclick="parent.DaldaVexClose(window)"><%= btnAnnul %></button>
        <script type="text/javascript">
<%= IucValues(cboTipoCursore, cboCarattereCollegamento, cboDimensioneCarattere, cboCarettereTipografico, cboAllineamentoCarattere, cboEffetti) %>
        </script>
    </form>
</body>
</html>
