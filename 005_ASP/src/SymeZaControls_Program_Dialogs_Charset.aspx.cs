/*
 * Builds the special-character picker dialog. It reads the localized texts for Charset.aspx from
 * tabSUP_Testo, sets the title and the two button captions from them, and gathers every
 * CaratteriSp row into one comma-joined list. That list is split and laid out in CharterList in
 * rows of eight cells. Each cell holds a small inner table whose mouse handlers pass the cell's
 * index, and on click its character, to the client-side MHover, MOut and Select functions. The
 * database connection stays open from the start of Page_Load until the grid is built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class SymeZaControls_Program_Dialogs_Charset : System.Web.UI.Page
{
    protected Table CharterList;
    protected Table CharterListTable;
    protected HtmlButton ButtonInsert;
    protected HtmlButton ButtonCancel;
    protected HtmlForm form1;

    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    public string strSiteStyle = string.Empty;
    public string strTitle = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        // Get Parameters Setup
        strSiteStyle = objDatabase.GetSiteStyle;

        //DEFINIZIONE DELLE STRINGHE IN BASE ALLA LINGUA DEL SERVER
        string strItaEnuVal = objDatabase.GetLanguageValue();
        string InsiemeCampi = "L" + strItaEnuVal; //il programma inserice la "L" che specifica la lingua --> = "Lita" or "Lenu"

        string ttlCaratteri = string.Empty;
        // The language column is "L" plus the server language value. Rows whose control name or
        // text is null are excluded, so every GetString call below reads a non-null value.
        string sql = "SELECT NomeControllo," + InsiemeCampi + " FROM tabSUP_Testo WHERE WebForm='Charset.aspx' AND NomeControllo IS NOT NULL AND " + InsiemeCampi + " IS NOT NULL";
        System.Data.OleDb.OleDbDataReader dr = objDatabase.ExecuteQuery(sql);
        while (dr.Read())
        {
            string strNomeControllo = dr.GetString(0);
            switch (strNomeControllo)
            {
                // Several CaratteriSp rows may exist. Their texts are appended in reader order and
                // joined with ", ", giving one list for the whole grid.
                case "CaratteriSp":
                    if (ttlCaratteri == string.Empty)
                    {
                        ttlCaratteri = dr.GetString(1);
                    }
                    else
                    {
                        ttlCaratteri += ", " + dr.GetString(1);
                    }
                    break;
                case "lblTitle":
                    this.strTitle = dr.GetString(1);
                    break;
                case "btnInsert":
                    this.ButtonInsert.InnerText = dr.GetString(1);
                    break;
                case "btnCancel":
                    this.ButtonCancel.InnerText = dr.GetString(1);
                    break;
                default:
                    break;
            }
        }
        dr.Close();
        dr.Dispose();

        //GENERAZIONE DELLA TABELLA CONTENENTE I CARATTERI SPECIALI
        int elementIndex = -1;
        // With no CaratteriSp row the list stays empty and CharterList gets no rows at all.
        if (ttlCaratteri != string.Empty)
        {
            // Splitting on ',' leaves the space from the ", " join at the start of each item. That
            // space is stripped later, when the cell is written.
            string[] CaratterSpArray = ttlCaratteri.Split(',');

            // There is one row for every eight characters, rounded up. For example, 10 characters
            // give Ceiling(10 / 8.0) = Ceiling(1.25) = 2 rows.
            int rowsLength = Convert.ToInt32(System.Math.Ceiling((double)CaratterSpArray.Length / 8));

            for (int i = 0; i < rowsLength; i++)
            {
                TableRow tableRow = new TableRow();
                CharterList.Rows.Add(tableRow);
                // Every row always gets eight cells, and cells past the last character stay empty.
                // With 10 characters, the second row has 2 filled cells and 6 blank ones.
                for (int j = 0; j < 8; j++)
                {
                    TableCell tableCell = new TableCell();
                    tableCell.VerticalAlign = VerticalAlign.Middle;
                    tableCell.Style.Add(HtmlTextWriterStyle.TextAlign, "center");

                    // elementIndex starts at -1 and is raised before use, so the first cell gets
                    // index 0 and the numbering runs on across rows without gaps. The same number
                    // is the inner td id and the argument passed to the client handlers.
                    elementIndex++;
                    // Double quotes and spaces are removed from the character before it goes into
                    // the quoted onclick attribute, its JavaScript string literal and the cell
                    // text.
                    if (elementIndex < CaratterSpArray.Length)
                        tableCell.Text = "<table cellpadding='0' cellspacing='0' style='width:24px;height:20px;vertical-align:middle;text-align:center'>" +
                                            "<tr>" +
                                                "<td id='" + elementIndex + "'" +
                                                        "class='SymbolPickerTD' " +
                                                        "valign='middle' " +
                                                        "onmouseover=\"MHover('" + elementIndex + "')\" " +
                                                        "onmouseout=\"MOut('" + elementIndex + "')\" " +
                                                        "onclick=\"Select('" + CaratterSpArray[elementIndex].Replace("\"", "").Replace(" ", "") + "', '" + elementIndex + "')\">" +
                                                    CaratterSpArray[elementIndex].Replace("\"", "").Replace(" ", "") +
                                                "</td>" +
                                            "</tr>" +
                                         "</table>";

                    CharterList.Rows[i].Cells.Add(tableCell);
                }
            }
        }
        // The reader was closed before the grid was built; the connection is released only here,
        // at the end of Page_Load.
        objDatabase.CloseConnection();
       
    }
}
