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
                    <symeza:TorveNo ID="TorveNoElencoPagineSito" runat="server" FramesToShow="5">
                        <ItemTemplate><%# Eval("TitoloPagina1") %></ItemTemplate>
                    </symeza:TorveNo>
                </td>
            </tr>
        </table>
        <symeza:SydaTia ID="SydaTia1" runat="server" Editable="True" SaveInFile="False" />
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
