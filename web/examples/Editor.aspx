<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SydaTia.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="TorveNo.Net2" %>
<script runat="server">
    // The host's part, as the editor page does it: Editor.aspx?IDSito=..&IDPagina=.. gives the editor
    // the page's HTML and the site's folders (its dialogs browse them), and the rotator the site's pages.
    // Its spell tool checks with the dictionary of property 5; &provider=MicrosoftWordProvider picks the Word provider.
    // The rotator's arrows are active, as the editor page sets them, when there are more pages than it shows.
    protected string strImgActivePrec, strImgActiveSucc;

    protected void Page_Load(object sender, EventArgs e)
    {
        int site = int.Parse(Request.QueryString["IDSito"]), page = int.Parse(Request.QueryString["IDPagina"]);
        ManageApplication application = new ManageApplication();
        application.ApplicationPath = Server.MapPath("~");
        ManageDatabase db = new ManageDatabase();
        db.ConnectionString = application.ConnectionString;
        db.OpenConnection();

        string[] media = { "~/File/S" + site + "/Media" }, link = { "~/File/S" + site + "/Link" }, templates = { "~/File/S" + site + "/Templates" };
        Editor.appFolder = Server.MapPath("~");
        Editor.dbstring = db.ConnectionString;
        Editor.idsito = site.ToString();
        Editor.ImagesPaths = Editor.UploadImagesPaths = Editor.DeleteImagesPaths = media;
        Editor.FlashPaths = Editor.UploadFlashPaths = Editor.DeleteFlashPaths = media;
        Editor.MediaPaths = Editor.UploadMediaPaths = Editor.DeleteMediaPaths = media;
        Editor.DocumentsPaths = Editor.UploadDocumentsPaths = Editor.DeleteDocumentsPaths = link;
        Editor.TemplatePaths = Editor.UploadTemplatePaths = Editor.DeleteTemplatePaths = templates;
        TalnoLin spell = (TalnoLin)Editor.TalnoLin;
        spell.DictionaryLanguage = db.GetPropertyValue(5);
        if (Request.QueryString["provider"] != null)
            spell.SpellCheckProvider = (SpellCheckProvider)Enum.Parse(typeof(SpellCheckProvider), Request.QueryString["provider"]);
        if (!IsPostBack)
            Editor.Html = Convert.ToString(Command(db, "SELECT Contenuto FROM tabWRK_Pagina WHERE IDSito=? AND IDPagina=?", site, page).ExecuteScalar());

        DataTable pages = new DataTable();
        pages.Columns.Add("TitoloPagina1");
        var reader = Command(db, "SELECT iif(len(TitoloPagina)>20,Mid([TitoloPagina],1,20)&'...',TitoloPagina) as TitoloPagina1 FROM tabWRK_Pagina WHERE IDSito=? AND FlagModifica <>-1 ORDER BY TitoloPagina ASC", site).ExecuteReader();
        while (reader.Read())
            pages.Rows.Add(reader.GetString(0));
        reader.Close();
        db.CloseConnection();
        Pages.DataSource = pages;
        Pages.DataBind();
        strImgActivePrec = pages.Rows.Count > Pages.FramesToShow ? "prec.gif" : "D-prec.gif";
        strImgActiveSucc = pages.Rows.Count > Pages.FramesToShow ? "succ.gif" : "D-succ.gif";
    }

    // A query on the editor's database with its values as positional parameters.
    static System.Data.Common.DbCommand Command(ManageDatabase db, string sql, params object[] values)
    {
        System.Data.Common.DbCommand cmd = db.GetCurrentConnection.CreateCommand();
        cmd.CommandText = sql;
        foreach (object value in values)
        {
            System.Data.Common.DbParameter parameter = cmd.CreateParameter();
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }
        return cmd;
    }

    protected void Editor_TextChanged(object sender, EventArgs e)
    {
        Changed.Text = Server.HtmlEncode(Editor.Html);
    }
</script>
<html>
<head><title>SydaTia</title></head>
<body>
    <form id="form1" runat="server">
        <button type="button" onclick="TorveNoMove('Pages', -<%= Pages.FramesToShow %>)"><img src="../Page/<%= strImgActivePrec %>" alt="&lt;" /></button>
        <symeza:TorveNo ID="Pages" runat="server" FramesToShow="5">
            <ItemTemplate><%# Eval("TitoloPagina1") %></ItemTemplate>
        </symeza:TorveNo>
        <button type="button" onclick="TorveNoMove('Pages', <%= Pages.FramesToShow %>)"><img src="../Page/<%= strImgActiveSucc %>" alt="&gt;" /></button>
        <symeza:SydaTia ID="Editor" runat="server" Editable="True" SaveInFile="False" OnTextChanged="Editor_TextChanged" />
        <asp:Label ID="Changed" runat="server" EnableViewState="false" />
        <input type="submit" />
    </form>
</body>
</html>
