<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="LanreVan.Net2" %>
<script runat="server">
    // The host's part: a list of rows, given to the grid on each request, and the selection shown back.
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable rows = new DataTable();
        rows.Columns.Add("Nome");
        rows.Columns.Add("Citta");
        rows.Columns.Add("Eta", typeof(int));
        rows.Rows.Add("Carla", "Roma", 41);
        rows.Rows.Add("Aldo", "Milano", 35);
        rows.Rows.Add("Bruno", "Roma", 28);
        rows.Rows.Add("Elena", "Torino", 52);
        rows.Rows.Add("Dario", "Milano", 19);
        rows.Rows.Add("Franca", "Roma", 63);
        rows.Rows.Add("Gino", "Torino", 47);
        Grid.DataSource = rows;
        Grid.Rebind();
    }

    protected void Grid_SelectedIndexChanged(object sender, EventArgs e)
    {
        Selected.Text = "Selected: " + ((DataRowView)Grid.MasterTableView.Items[Grid.SelectedIndexes[0]].DataItem)["Nome"];
    }
</script>
<html>
<head><title>LanreVan</title></head>
<body>
    <form id="form1" runat="server">
        <symeza:LanreVan ID="Grid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="3" AllowSorting="true" OnSelectedIndexChanged="Grid_SelectedIndexChanged">
            <ClientSettings AllowRowSelect="true" />
            <SelectedItemStyle BackColor="Yellow" />
            <Columns>
                <symeza:GridBoundColumn DataField="Nome" HeaderText="Nome" />
                <symeza:GridBoundColumn DataField="Citta" HeaderText="Città" />
                <symeza:GridBoundColumn DataField="Eta" HeaderText="Età" />
            </Columns>
        </symeza:LanreVan>
        <asp:Label ID="Selected" runat="server" />
    </form>
</body>
</html>
