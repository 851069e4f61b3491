<%@ Page Language="C#" AutoEventWireup="true" Inherits="CreateModifySite" EnableEventValidation="false" %>
<%-- Mono: a RadioButton pair with neither ticked fails event validation on every postback. --%>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitolo %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        var chrNotAllowed = "<%= HttpUtility.JavaScriptStringEncode(strChrNotAllowed) %>";
        var errChrNotAllowed = "<%= HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(errChrNotAllowed)) %>";
        function iucField(id) { return document.getElementById(id); }
        function iucSubmit() { iucField('form1').submit(); }
        function iucTab(n) { iucField('HiddenTabPressed').value = 'TabHolder' + n; iucSubmit(); }
        // Modify: a site chosen in the tree (or the site of a chosen page) is loaded.
        function iucTreeClick()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (iucField('WindowCalled').value != 'MOD' || fields == null || fields[0] == iucField('hdnSiteID').value) return;
            iucField('hdnSiteID').value = fields[0];
            iucField('ChangeSiteID').value = '1';
            iucSubmit();
        }
        // The name is required and may not hold a character of the list (';'-separated) nor '"';
        // width and transition times must be numbers within their ranges.
        function iucConfirm()
        {
            var name = iucField('txtNomed').value;
            if (name.replace(/ /g, '') == '') { alert("<%= HttpUtility.JavaScriptStringEncode(strErrNomeSito) %>"); return; }
            var chars = (chrNotAllowed + ';"').split(';');
            for (var i = 0; i < chars.length; i++)
                if (chars[i] != '' && name.indexOf(chars[i]) > -1) { alert(errChrNotAllowed); return; }
            var sites = iucField('ArraySiteList').value.split(String.fromCharCode(1));
            for (var i = 0; i < sites.length; i++)
            {
                var site = sites[i].split(String.fromCharCode(2));
                if (site[0] == name && site[1] != iucField('hdnSiteID').value) { alert("<%= HttpUtility.JavaScriptStringEncode(strerrNomeEsistente) %>"); return; }
            }
            if (!iucInRange(iucField('txtLarg'), <%= strLargFrom %>, <%= strLargTo %>, "<%= HttpUtility.JavaScriptStringEncode(strerrLargh) %>")) return;
            if (!iucInRange(iucField('txtTimeEnter'), <%= strTransTimeFrom %>, <%= strTransTimeTo %>, "<%= HttpUtility.JavaScriptStringEncode(strerrValoreTempo) %>")) return;
            if (!iucInRange(iucField('txtTimeExit'), <%= strTransTimeFrom %>, <%= strTransTimeTo %>, "<%= HttpUtility.JavaScriptStringEncode(strerrValoreTempo) %>")) return;
            iucField('SalvaPg').value = '1';
            iucSubmit();
        }
        // A field not shown (another tab, or disabled) is not checked; "<**2>"/"<**3>" are the range.
        function iucInRange(field, from, to, message)
        {
            if (field == null || field.disabled || field.value == '') return true;
            var n = Number(field.value.replace('px', ''));
            if (!isNaN(n) && n >= from && n <= to) return true;
            alert(message.replace('<**2>', from).replace('<**3>', to));
            return false;
        }
        // A transition's time is entered only while the transition is ticked.
        function iucToggle(check, text) { iucField(text).disabled = !iucField(check).checked; }
        // Cancel: the folders made for a new site are removed.
        function iucCancel()
        {
            if (iucField('NuovoSito').value != '1') { iucReturn('CreateModifySite', null); return; }
            iucField('DeletePath').value = '1';
            iucField('ClosePage').value = '1';
            iucSubmit();
        }
        // After a save the dialog hands back the site's id; after a cancel (the site is not in the list), nothing.
        window.onload = function ()
        {
            if (iucField('ClosePage').value != '1') return;
            var id = iucField('hdnSiteID').value, one = String.fromCharCode(1);
            var saved = (iucField('ArraySiteList').value + one).indexOf(String.fromCharCode(2) + id + one) > -1;
            iucReturn('CreateModifySite', saved ? id : null);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="ArraySiteList" runat="server" />
        <input type="hidden" id="ChangeSiteID" runat="server" />
        <input type="hidden" id="ClosePage" runat="server" />
        <input type="hidden" id="DeletePath" runat="server" />
        <input type="hidden" id="HiddenTabHolder0" runat="server" />
        <input type="hidden" id="HiddenTabHolder1" runat="server" />
        <input type="hidden" id="HiddenTabHolder2" runat="server" />
        <input type="hidden" id="HiddenTabPressed" runat="server" />
        <input type="hidden" id="NuovoSito" runat="server" />
        <input type="hidden" id="SalvaPg" runat="server" />
        <input type="hidden" id="WindowCalled" runat="server" />
        <input type="hidden" id="hdnAlignVAlignCell" runat="server" />
        <input type="hidden" id="hdnAudioPath" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnSelectedNodeName" runat="server" />
        <input type="hidden" id="hdnSiteID" runat="server" />
        <input type="hidden" id="hdnVersion" runat="server" />
        <input type="hidden" id="lblSiteNamed" runat="server" />
        <table>
            <tr>
                <td><a href="#" onclick="iucTab(0); return false;"><%= strTabPag1 %></a></td>
                <td><a href="#" onclick="iucTab(1); return false;"><%= strTabPag2 %></a></td>
                <td id="tdTAG" runat="server" visible="false"><a href="#" onclick="iucTab(2); return false;"><%= strTabPag3 %></a></td>
            </tr>
        </table>
        <asp:Label ID="lblSitod" runat="server" />
        <div onclick="iucTreeClick()"><symeza:JaltaTor ID="IucTreeSite" runat="server" /></div>
        <asp:Panel ID="PGDenominazione" runat="server">
            <asp:Label ID="lblNomed" runat="server" /> <input type="text" id="txtNomed" runat="server" maxlength="255" /><br />
            <asp:Label ID="lblLarg" runat="server" /> <input type="text" id="txtLarg" runat="server" /><br />
            <asp:Label ID="lblAlign" runat="server" /> <symeza:SolviNex ID="drpAlign" runat="server" /><br />
            <asp:Label ID="lblHomePage" runat="server" /> <symeza:SolviNex ID="drpHomePage" runat="server" /><br />
            <asp:Label ID="lblStatistiche" runat="server" /><br />
            <asp:Label ID="lblDateCreazione" runat="server" /> <asp:Label ID="lblDateCreazioneValue" runat="server" /><br />
            <asp:Label ID="lblModifica" runat="server" /> <asp:Label ID="lblModificaValue" runat="server" /><br />
            <asp:Label ID="lblPrimaPub" runat="server" /> <asp:Label ID="lblPrimaPubValue" runat="server" /><br />
            <asp:Label ID="lblUltimaPub" runat="server" /> <asp:Label ID="lblUltimaPubValue" runat="server" /><br />
            <asp:Label ID="lblPagAttive" runat="server" /> <asp:Label ID="lblPagAttiveValue" runat="server" /><br />
            <asp:Label ID="lblPagInattive" runat="server" /> <asp:Label ID="lblPagInattiveValue" runat="server" /><br />
            <asp:Label ID="lblPagTot" runat="server" /> <asp:Label ID="lblPagTotValue" runat="server" />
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
        <asp:Panel ID="PGChiavi" runat="server">
            <asp:Label ID="lblDescrizione" runat="server" /> <input type="text" id="txtlblDescrizione" runat="server" maxlength="255" /><br />
            <asp:Label ID="lblParoleChiave" runat="server" /> <asp:Label ID="lblInfoPChiave" runat="server" /><br />
            <textarea id="txtInfoPChiave" runat="server"></textarea><br />
            <asp:Label ID="lblMail" runat="server" /> <input type="text" id="txtlblMail" runat="server" maxlength="255" /><br />
            <asp:Label ID="lblAutore" runat="server" /> <input type="text" id="txtlblAutore" runat="server" maxlength="255" /><br />
            <asp:Label ID="lblGenerator" runat="server" /> <input type="text" id="txtGenerator" runat="server" maxlength="255" />
        </asp:Panel>
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucConfirm()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucCancel()"></button>
    </form>
</body>
</html>
