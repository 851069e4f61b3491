<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Page_Editor" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SydaTia.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="TorveNo.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="NormeLor.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        // A page of the site's page list (the rotator's frames) opens in the editor.
        function PaginaRotore(idSito, idPagina)
        {
            location.href = 'Editor.aspx?IDSito=' + idSito + '&IDPagina=' + idPagina;
        }
        // The menu row of the licence activation (as on the start page).
        function ActivateSymeZa()
        {
            location.href = '../SymeZaControls/Program/Dialogs/Licence1.aspx';
        }
        function iucField(id) { return document.getElementById(id); }
        function iucEditor() { return SydaTiaEditors['SydaTia1']; }
        // The menu rows (tabSUP_MenuApplicativo.URL) open a window on its dialog with the editor's
        // site and, when there is one, its page, under the names the dialog reads.
        function iucOpen(name, sito, pagina, query)
        {
            var url = DaldaVex_Find(name).settings.navigateUrl + '?' + (query || '');
            if (sito) url += '&' + sito + '=' + iucField('hdnSiteID').value;
            if (pagina && iucField('hdnPageID').value != '') url += '&' + pagina + '=' + iucField('hdnPageID').value;
            DaldaVexOpen(name, url);
        }
        // What a dialog asks for (Dialog.js iucArgument): the editor's HTML to save; the form fields
        // of the content for the mail form ("name" char 3 "type", char 1 between them).
        function iucDialogArgument(name)
        {
            if (name == 'SavePage' || name == 'PageProperties') return iucEditor().GetHtml();
            if (name != 'ManageMailElement') return null;
            var content = document.createElement('div'), fields = [];
            content.innerHTML = iucEditor().GetHtml();
            var elements = content.querySelectorAll('input, select, textarea, button');
            for (var i = 0; i < elements.length; i++)
                if (elements[i].name) fields.push(elements[i].name + String.fromCharCode(3) + elements[i].type);
            return fields.join(String.fromCharCode(1));
        }
        // What a dialog hands back (Dialog.js iucReturn, null when cancelled): the save dialogs'
        // answer ("INS|UPD|site|page|result") is posted back to EditorPage.aspx.cs with the window's
        // name; the other dialogs' HTML or text goes into the editor at the caret.
        function iucDialogReturn(name, value)
        {
            if (value == null) return;
            switch (name)
            {
                case 'SavePage': case 'PageProperties':
                    iucField('hdnWindowName').value = name;
                    iucField('hdnWindowNameRetValue').value = value;
                    iucField('form1').submit();
                    return;
                // A picture's path (GetFilePath: ..\File\S<site>\<folder>\<name>).
                case 'Emoticon': case 'GetFilePath':
                    iucEditor().PasteHtml('<img src="' + value.replace(/\\/g, '/') + '" />');
                    return;
                // "site|page": the public page shows that page in its place.
                case 'InsertIucPage':
                    iucEditor().PasteHtml('<img name="' + value + '_IucWebPage" />');
                    return;
                // "IDEdizione" and the edition's news tables, each followed by the separator.
                case 'GenerateHomePage':
                    iucEditor().PasteHtml(value.substring(value.indexOf('\u00a7') + 1).split('\u00a7').join(''));
                    return;
                // CSS declarations for the selected text.
                case 'FormatoCarattere':
                    iucEditor().Restore();
                    var span = document.createElement('span');
                    span.style.cssText = value;
                    span.appendChild(document.createTextNode(window.getSelection().toString()));
                    iucEditor().PasteHtml(span.outerHTML);
                    return;
                // A colour's code (#RRGGBB).
                case 'ShowColor':
                    iucInsertCharacter(value);
                    return;
                // Iframe, WindowRotator, ManageBanner, WindowInsertJavaScript: their HTML.
                default:
                    iucEditor().PasteHtml(value);
            }
        }
        // The special characters' dialog (Charset.aspx).
        function iucInsertCharacter(text)
        {
            iucEditor().Fire('insertText', text);
        }
        // The spell tool checks in the dictionary the page reads (property 5), which the dictionary
        // dialog changes.
        function iucSpellStarted(checker)
        {
            checker.dictionaryLanguage = iucField('hiddenLinguaDict').value;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectBefore" runat="server" />
        <input type="hidden" id="hdnVersion" runat="server" />
        <input type="hidden" id="errVersioning" runat="server" />
        <input type="hidden" id="hdnFlgReplaceContent" runat="server" />
        <input type="hidden" id="hdnLatestContent" runat="server" />
        <input type="hidden" id="hdnLangHelp" runat="server" />
        <input type="hidden" id="hdnAlignVAlignCell" runat="server" />
        <input type="hidden" id="hiddenPageWidthFromSite" runat="server" />
        <input type="hidden" id="hiddenCSSTableFromSite" runat="server" />
        <input type="hidden" id="hiddenCSSLinkFromSite" runat="server" />
        <input type="hidden" id="hdnAlignVAlignCellFromSite" runat="server" />
        <input type="hidden" id="hdnSitoPagina" runat="server" />
        <input type="hidden" id="hdnContenuto" runat="server" />
        <input type="hidden" id="hdnInnerHTML" runat="server" />
        <input type="hidden" id="hdnInnerHTMLflgMode" runat="server" />
        <asp:HiddenField ID="hiddenPageWidth" runat="server" />
        <asp:HiddenField ID="hiddenCSSTable" runat="server" />
        <asp:HiddenField ID="hiddenCSSLink" runat="server" />
        <asp:HiddenField ID="hiddenLinguaDict" runat="server" />
        <asp:HiddenField ID="hiddenLinguaDictString" runat="server" />
        <asp:HiddenField ID="hiddenEditorWidth" runat="server" />
        <asp:HiddenField ID="hdnPageID" runat="server" />
        <asp:HiddenField ID="hdnSiteID" runat="server" />
        <asp:HiddenField ID="hdnSecondTime" runat="server" />
        <asp:HiddenField ID="hdnIsSaved" runat="server" />
        <asp:HiddenField ID="hdnPageName" runat="server" />
        <asp:HiddenField ID="hdnPageNameEditor" runat="server" />
        <asp:HiddenField ID="hdnChiusuraSito" runat="server" />
        <asp:HiddenField ID="hdnApriPagina" runat="server" />
        <asp:HiddenField ID="RetQryPProp" runat="server" />
        <asp:HiddenField ID="hdnWindowName" runat="server" />
        <asp:HiddenField ID="hdnWindowNameRetValue" runat="server" />
        <asp:HiddenField ID="hdnIsNewPage" runat="server" />
        <asp:HiddenField ID="hdnPageListSelected" runat="server" />
        <asp:HiddenField ID="hdnSalvaDataUltimaApertura" runat="server" />
        <asp:HiddenField ID="hdnStartRotator" runat="server" />
        <asp:HiddenField ID="hdnToolsOnPage" runat="server" />
        <asp:HiddenField ID="hdnToolsOnPageTitle" runat="server" />
        <asp:HiddenField ID="hdnConfirmMessage" runat="server" />
        <symeza:NormeLor ID="NormeLor1" runat="server" />
        <table>
            <tr id="trElencoPagineSito" runat="server">
                <td><asp:Label ID="lblDirectory" runat="server" /></td>
                <td>
                    <button type="button" onclick="TorveNoMove('TorveNoElencoPagineSito', -<%= strPagDaVisualizzare %>)"><img src="<%= strImgActivePrec %>" alt="&lt;" /></button>
                    <symeza:TorveNo ID="TorveNoElencoPagineSito" runat="server" FramesToShow="5">
                        <ItemTemplate><%# Eval("TitoloPagina1") %></ItemTemplate>
                    </symeza:TorveNo>
                    <button type="button" onclick="TorveNoMove('TorveNoElencoPagineSito', <%= strPagDaVisualizzare %>)"><img src="<%= strImgActiveSucc %>" alt="&gt;" /></button>
                </td>
            </tr>
        </table>
        <symeza:SydaTia ID="SydaTia1" runat="server" Editable="True" SaveInFile="False" />
        <script type="text/javascript">TalnoLin.getSpellChecker(iucEditor().config.spell).attachEvent('CheckStarted', 'iucSpellStarted');</script>
        <symeza:DaldaVexManager ID="DaldaVexManager1" runat="server">
            <Windows>
                <symeza:DaldaVex ID="SavePage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/PageProperties.aspx" />
                <symeza:DaldaVex ID="OpenPage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/OpenPage.aspx" />
                <symeza:DaldaVex ID="PageProperties" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/PageProperties.aspx" />
                <symeza:DaldaVex ID="GenerateHomePage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageHomePage.aspx" />
                <symeza:DaldaVex ID="iuc_ManageGallery" runat="server" />
                <symeza:DaldaVex ID="GetFilePath" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/GetFilePath.aspx" />
                <symeza:DaldaVex ID="InsertMenu" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageMenu.aspx" />
                <symeza:DaldaVex ID="ModifyMenu" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageMenu.aspx" />
                <symeza:DaldaVex ID="ManageMenuDump" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageMenu.aspx" />
                <symeza:DaldaVex ID="ManageMenu" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageMenu.aspx" />
                <symeza:DaldaVex ID="LanguageDictionary" runat="server" NavigateUrl="~/Page/WindowLanguageDictionary.aspx" />
                <symeza:DaldaVex ID="ManageLink" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Collegamenti.aspx" />
                <symeza:DaldaVex ID="ManageStileCSS" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageStileCSS.aspx" />
                <symeza:DaldaVex ID="DaldaVexSkinLanguageSettings" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageSkinLanguage.aspx" />
                <symeza:DaldaVex ID="WindowInsertJavaScript" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageJavaScript.aspx" />
                <symeza:DaldaVex ID="SpecialCharacter" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Charset.aspx" />
                <symeza:DaldaVex ID="FormatoCarattere" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/FormatoCarattere.aspx" />
                <symeza:DaldaVex ID="ShowColor" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/VisualizzaColore.aspx" />
                <symeza:DaldaVex ID="WindowRotator" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageRotator.aspx" />
                <symeza:DaldaVex ID="ManageBanner" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageBanner.aspx" />
                <symeza:DaldaVex ID="AboutDialog" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ppp.aspx" />
                <symeza:DaldaVex ID="TechnicalSupport" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/TechnicalSupport.aspx" />
                <symeza:DaldaVex ID="Help" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Help.aspx" />
                <symeza:DaldaVex ID="DBwindowSave" runat="server" NavigateUrl="~/Page/DBwindowSave.aspx" />
                <symeza:DaldaVex ID="WriteCSS" runat="server" NavigateUrl="~/Page/Script/WriteCSS.aspx" />
                <symeza:DaldaVex ID="DaldaVexHelpGuide" runat="server" />
                <symeza:DaldaVex ID="DaldaVexTraining" runat="server" />
                <symeza:DaldaVex ID="Emoticon" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Emoticon.aspx" />
                <symeza:DaldaVex ID="Iframe" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageIframe.aspx" />
                <symeza:DaldaVex ID="InsertIucPage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/InsertIucPage.aspx" />
                <symeza:DaldaVex ID="ManageMailElement" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageMailElement.aspx" />
            </Windows>
        </symeza:DaldaVexManager>
    </form>
</body>
</html>
