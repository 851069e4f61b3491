<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_PageProperties" EnableEventValidation="false" ValidateRequest="false" %>
<%-- Mono: a RadioButton pair with neither ticked fails event validation on every postback.
     hdnContenuto posts the page's HTML. --%>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitolo %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        var chrNotAllowed = "<%= HttpUtility.JavaScriptStringEncode(strChrNotAllowed) %>";
        var errChrNotAllowed = "<%= HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(errChrNotAllowed)) %>";
        function iucField(id) { return document.getElementById(id); }
        function iucSubmit() { iucField('form1').submit(); }
        function iucTab(n) { iucField('HiddenTabPressed').value = 'TabHolder' + n; iucSubmit(); }
        // The window that opened the dialog (PageProperties or SavePage) gives the page's content and gets the result.
        function iucWindow() { return iucField('WindowCalled').value || 'PageProperties'; }
        // The name is required and may not hold a character of the list (';'-separated);
        // width and transition times must be numbers within their ranges.
        function iucConfirm()
        {
            var name = iucField('txtNome').value;
            if (name.replace(/ /g, '') == '') { alert("<%= HttpUtility.JavaScriptStringEncode(strErrNomePagina) %>"); return; }
            var chars = chrNotAllowed.split(';');
            for (var i = 0; i < chars.length; i++)
                if (chars[i] != '' && name.indexOf(chars[i]) > -1) { alert(errChrNotAllowed); return; }
            if (!iucInRange(iucField('txtLarg'), <%= strLargFrom %>, <%= strLargTo %>)) return;
            if (!iucInRange(iucField('txtTimeEnter'), <%= strTransTimeFrom %>, <%= strTransTimeTo %>)) return;
            if (!iucInRange(iucField('txtTimeExit'), <%= strTransTimeFrom %>, <%= strTransTimeTo %>)) return;
            var content = iucArgument(iucWindow());
            if (content != null) iucField('hdnContenuto').value = content;
            iucField('SalvaPg').value = '1';
            iucSubmit();
        }
        // A field not shown (another tab, or disabled) is not checked; "<**2>"/"<**3>" are the range.
        function iucInRange(field, from, to)
        {
            if (field == null || field.disabled || field.value == '') return true;
            var n = Number(field.value.replace('px', ''));
            if (!isNaN(n) && n >= from && n <= to) return true;
            alert("<%= HttpUtility.JavaScriptStringEncode(strAlfaNumerico) %>".replace('<**2>', from).replace('<**3>', to));
            return false;
        }
        function iucToggle(check, text) { iucField(text).disabled = !iucField(check).checked; }
        // After a save the dialog hands back QryRet ("INS|UPD|site|page|result"). A name of another page
        // of the site (DuplicaPagina 1) is saved over that page once confirmed; the page itself (3) at once.
        window.onload = function ()
        {
            var dup = iucField('DuplicaPagina').value;
            if (dup == '3' || (dup == '1' && confirm("<%= HttpUtility.JavaScriptStringEncode(strerrNomeEsistente) %>"))) { iucField('SalvaPg').value = '1'; iucSubmit(); return; }
            if (dup == '1') iucField('DuplicaPagina').value = '0';
            if (iucField('ClosePage').value == '1') iucReturn(iucWindow(), iucField('QryRet').value);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="WindowCalled" runat="server" />
        <input type="hidden" id="hdnSiteID" runat="server" />
        <input type="hidden" id="hdnPageID" runat="server" />
        <input type="hidden" id="HiddenTabPressed" runat="server" />
        <input type="hidden" id="HiddenTabHolder0" runat="server" />
        <input type="hidden" id="HiddenTabHolder1" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnSelectedNodeName" runat="server" />
        <input type="hidden" id="PageNameChanged" runat="server" />
        <input type="hidden" id="hdnNamePage" runat="server" />
        <input type="hidden" id="ClosePage" runat="server" />
        <input type="hidden" id="SalvaPg" runat="server" />
        <input type="hidden" id="QryRet" runat="server" />
        <input type="hidden" id="DuplicaPagina" runat="server" />
        <input type="hidden" id="hdnAudioPath" runat="server" />
        <input type="hidden" id="hdnAlignVAlignCell" runat="server" />
        <input type="hidden" id="hdnContenuto" runat="server" />
        <table>
            <tr>
                <td><a href="#" onclick="iucTab(0); return false;"><%= strTabPag1 %></a></td>
                <td><a href="#" onclick="iucTab(1); return false;"><%= strTabPag2 %></a></td>
            </tr>
        </table>
        <asp:Label ID="lblSitod" runat="server" /> <asp:Label ID="lblSiteNamed" runat="server" />
        <symeza:JaltaTor ID="IucTreePagine" runat="server" />
        <asp:Panel ID="PGDenominazione" runat="server">
            <asp:Label ID="lblNome" runat="server" /> <input type="text" id="txtNome" runat="server" maxlength="255" onchange="iucField('PageNameChanged').value = this.value" /><br />
            <asp:Label ID="lblLarg" runat="server" /> <input type="text" id="txtLarg" runat="server" /><br />
            <asp:Label ID="lblAlign" runat="server" /> <symeza:SolviNex ID="drpAlign" runat="server" /><br />
            <asp:CheckBox ID="chkPubblica" runat="server" /> <asp:Label ID="lblPubblica" runat="server" /><br />
            <asp:Label ID="lblStatistiche" runat="server" /><br />
            <asp:Label ID="lblDateCreazione" runat="server" /> <asp:Label ID="lblDateCreazioneValue" runat="server" /><br />
            <asp:Label ID="lblModifica" runat="server" /> <asp:Label ID="lblModificaValue" runat="server" /><br />
            <asp:Label ID="lblPrimaPub" runat="server" /> <asp:Label ID="lblPrimaPubValue" runat="server" /><br />
            <asp:Label ID="lblUltimaPub" runat="server" /> <asp:Label ID="lblUltimaPubValue" runat="server" />
        </asp:Panel>
        <asp:Panel ID="PGProprieta" runat="server">
            <asp:Label ID="lblBordoAudio" runat="server" /><br />
            <%-- The page rebuilds the sound list on each load and selects the one in hdnAudioPath. --%>
            <asp:Label ID="lblAudio" runat="server" /> <span onchange="iucField('hdnAudioPath').value = iucField('drpAudio_Input').value"><symeza:SolviNex ID="drpAudio" runat="server" /></span><br />
            <asp:Label ID="lblRipetuto" runat="server" />
            <asp:RadioButton ID="rdoRipetutoSi" runat="server" GroupName="Ripetuto" />
            <asp:RadioButton ID="rdoRipetutoNo" runat="server" GroupName="Ripetuto" /><br />
            <asp:Label ID="lblBordoTransizione" runat="server" /><br />
            <asp:CheckBox ID="chkEnter" runat="server" onclick="iucToggle('chkEnter', 'txtTimeEnter')" /> <asp:Label ID="lblchkEnter" runat="server" />
            <symeza:SolviNex ID="drpModTransazIn" runat="server" />
            <asp:Label ID="lblTimeEnter" runat="server" /> <input type="text" id="txtTimeEnter" runat="server" /><br />
            <asp:CheckBox ID="chkExit" runat="server" onclick="iucToggle('chkExit', 'txtTimeExit')" /> <asp:Label ID="lblchkExit" runat="server" />
            <symeza:SolviNex ID="drpModTransazOut" runat="server" />
            <asp:Label ID="lblTimeExit" runat="server" /> <input type="text" id="txtTimeExit" runat="server" /><br />
            <asp:Label ID="lblStileTabelle" runat="server" /> <symeza:SolviNex ID="drpStileTabelle" runat="server" /><br />
            <asp:Label ID="lblStileScroll" runat="server" /> <symeza:SolviNex ID="drpCssScroll" runat="server" /><br />
            <asp:Label ID="lblCellAlign" runat="server" /><br />
            <asp:Label ID="lblPreimpostate" runat="server" />
            <asp:CheckBox ID="chkRipristina" runat="server" /> <asp:Label ID="lblRipristina" runat="server" />
        </asp:Panel>
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucConfirm()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn(iucWindow(), null)"></button>
    </form>
</body>
</html>
