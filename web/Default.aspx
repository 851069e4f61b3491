<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<%@ Register TagPrefix="symeza" TagName="TesterMenu" Src="~/TesterMenu.ascx" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        // Scripts of the menu rows (tabSUP_MenuApplicativo.URL): the welcome panel on or off, the licence activation.
        function iucSplash()
        {
            document.getElementById('hdnSplashValue').value = '1';
            document.getElementById('form1').submit();
        }
        function ActivateSymeZa()
        {
            location.href = 'SymeZaControls/Program/Dialogs/Licence1.aspx';
        }
        // Dialog.js's iucReturn: a site made in the new-site window (its id) opens in the editor, as WindowOpenSite opens a chosen one.
        // The dialog's script calls it: a relative address would be taken from the dialog's folder.
        function iucDialogReturn(name, value)
        {
            var w = DaldaVex_Find('WindowCreateNewSite');
            if (name == 'CreateModifySite' && value && w.element && w.element.style.display == '') location.href = '<%= ResolveUrl("~/Page/Editor.aspx") %>?IDSito=' + value + '&IDPagina=';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSplashValue" runat="server" />
        <input type="hidden" id="hdnVersion" runat="server" />
        <input type="hidden" id="errVersioning" runat="server" />
        <input type="hidden" id="hdnLangHelp" runat="server" />
        <symeza:TesterMenu ID="TesterMenu1" runat="server" />
        <table id="ExternalTable" runat="server">
            <tr>
                <td>
                    <asp:Label ID="LabelNewSite" runat="server" /> <a id="HyperLinkNewSite" runat="server" href="#"><%= strHyperLinkNewSite %></a><br />
                    <asp:Label ID="LabelOpenSite" runat="server" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite1" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite2" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite3" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite4" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite5" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite6" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite7" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite8" runat="server" Visible="false" /><br />
                    <asp:HyperLink ID="HyperLinkRecentSite9" runat="server" Visible="false" /><br />
                    <a id="HyperLinkOpen" runat="server" href="#"><%= strHyperLinkOpen %></a>
                </td>
                <td>
                    <asp:Label ID="LabelInfo1" runat="server" /><br />
                    <asp:Label ID="LabelInfo2" runat="server" /><br />
                    <asp:Label ID="LabelInfo3" runat="server" /><br />
                    <asp:Label ID="LabelEdition" runat="server" /><br />
                    <asp:Label ID="LicenceNumber" runat="server" /> <asp:Label ID="LicenceNumberActivationKey" runat="server" /> <asp:Label ID="Registered" runat="server" /><br />
                    <asp:Literal ID="Literal1" runat="server" /><br />
                    <a id="HyperLinkTutorial" runat="server"></a> <a id="HyperLinkPracticeWith" runat="server"></a> <asp:HyperLink ID="HyperLinkFAQ" runat="server" /><br />
                    <asp:CheckBox ID="chbxViewAgain" runat="server" AutoPostBack="true" OnCheckedChanged="ViewAgain_CheckedChanged" /> <asp:Label ID="LabelViewAgain" runat="server" />
                </td>
            </tr>
        </table>
        <asp:Literal ID="Literal2" runat="server" />
        <symeza:DaldaVexManager ID="WindowManagerOpenSite" runat="server">
            <Windows>
                <symeza:DaldaVex ID="WindowOpenSite" runat="server" NavigateUrl="~/WindowOpenSite.aspx" />
                <symeza:DaldaVex ID="WindowCreateNewSite" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/CreateModifySite.aspx?Type=New" />
                <symeza:DaldaVex ID="WindowSiteProperty" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/CreateModifySite.aspx?Type=Modify" />
                <symeza:DaldaVex ID="DeletePage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/DeletePage.aspx" />
                <symeza:DaldaVex ID="RestorePage" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/RestorePage.aspx" />
                <symeza:DaldaVex ID="GetFilePath" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/GetFilePath.aspx" />
                <symeza:DaldaVex ID="Publication" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Publication.aspx" />
                <symeza:DaldaVex ID="PubblWinLog" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/PubblWinLog.aspx" />
                <symeza:DaldaVex ID="Export" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Export.aspx" />
                <symeza:DaldaVex ID="Import" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Import.aspx" />
                <symeza:DaldaVex ID="ReportBrokenLink" runat="server" NavigateUrl="~/SymeZaControls/Program/BrokenLink.aspx" />
                <symeza:DaldaVex ID="DaldaVexSkinLanguageSettings" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ManageSkinLanguage.aspx" />
                <symeza:DaldaVex ID="Help" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Help.aspx" />
                <symeza:DaldaVex ID="TechnicalSupport" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/TechnicalSupport.aspx" />
                <symeza:DaldaVex ID="AboutDialog" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/ppp.aspx" />
                <symeza:DaldaVex ID="DaldaVexHelpGuide" runat="server" />
                <symeza:DaldaVex ID="DaldaVexTraining" runat="server" />
            </Windows>
        </symeza:DaldaVexManager>
    </form>
</body>
</html>
