<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ReportPage" %>
<html>
<head>
    <title><%= strTitolo %></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbltitle" runat="server" /><%= strTitoloLink %><br />
        <asp:Label ID="lblSite" runat="server" /><%= strSito %><br />
        <asp:Label ID="lblMess" runat="server" />
        <table>
            <tr><td id="heigthSpace" runat="server" visible="false"></td></tr>
            <tr id="tdTXT" runat="server" visible="false"><td><asp:Label ID="lblTXT" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="RepGreed" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Page" />
                <asp:BoundField DataField="Space1" />
                <asp:BoundField DataField="Link" />
                <asp:BoundField DataField="Space2" />
                <asp:BoundField DataField="Alert" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="RepGreedExFile" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Page" />
                <asp:BoundField DataField="Space1" />
                <asp:BoundField DataField="Link" />
                <asp:BoundField DataField="Space2" />
                <asp:BoundField DataField="Alert" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
