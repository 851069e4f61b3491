/*
 * Handles a save request from the page editor: the Type query value picks the action, and only
 * "ContentSave" does any work. For that action, the site id, page id and content come from hidden
 * fields, and the outcome goes back to the caller as "1" or "0" in hdnRetToCaller. When the
 * decoded property 28 equals "9999", properties 42, 43 and 45 decide whether a script calling
 * parent.iuc_openDemo is written and whether the save happens at all. ContentSave runs its queries
 * on the connection that Page_Load opens first and closes last.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;

using SymeZaSecurity;

public partial class Page_Script_ContentSave : System.Web.UI.Page
{
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();
    private ManageSecurity objSecurity = new ManageSecurity();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The connection string passes from objApplication to objDatabase and then to objSecurity,
        // so objApplication must be configured before either of the other two is used.
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        objSecurity.ServerMapPath = Server.MapPath("~");
        objSecurity.ConnectionString = objDatabase.ConnectionString;
        objSecurity.PreLicenceFilePath = @"c:\";
        objSecurity.LicenceFilePath = Server.MapPath("~") + "\\Licence\\";

        hdnType.Value = Request.QueryString["Type"];

        string _strMessage = string.Empty;

        // "PGRotator" and any unlisted Type do nothing except close the connection.
        switch (hdnType.Value)
        {
            case "PGRotator":
                break;
            case "ContentSave":
                
                string _IDSito = hdnIDSito.Value;
                string _IDPagina = hdnIDPagina.Value;
                string _Contenuto = hdnContenuto.Value;

                // When hdnIDSito is empty, no branch runs and hdnRetToCaller keeps whatever value
                // the page already had.
                if ((_IDSito != null && _IDSito != "") && hdnType.Value == "ContentSave")
                {
                    string _strKey = string.Empty;

                    try
                    {
                        // If decoding throws, _strKey stays empty, so the code skips the "9999"
                        // branch and saves directly.
                        _strKey = objSecurity.DecodeString(objDatabase.GetPropertyValue(28));
                    }
                    catch
                    {
                    }

                    if (_strKey == "9999")
                    {
                        string _strKEYVALIDATOR = objDatabase.GetPropertyValue(45);

                        // Any value other than "1" skips the save and goes to the branch that
                        // writes the script.
                        if (_strKEYVALIDATOR == "1")
                        {
                            if (ContentSave(_IDSito, _IDPagina, _Contenuto, objDatabase))
                            {
                                hdnRetToCaller.Value = "1";

                                string _strTempoDiUso = objDatabase.GetPropertyValue(42);

                                // A stored value means a tick count is already on record; with no
                                // value, the current ticks are recorded and no script is written.
                                if ((_strTempoDiUso != "") && (_strTempoDiUso != null) && (_strTempoDiUso != string.Empty))
                                {
                                    TimeSpan _tsLastTimeMessageDisplayed = new TimeSpan(long.Parse(_strTempoDiUso));
                                    DateTime _ltimeNow = DateTime.Now;

                                    TimeSpan _tsTimeNow = new TimeSpan(_ltimeNow.Ticks);

                                    double _dbMessageref = Convert.ToDouble(objDatabase.GetPropertyValue(43));

                                    // Both operands are tick counts, so their difference is the
                                    // time elapsed since the stored moment. For example, stored
                                    // ticks 45 minutes old against a property 43 of 30 gives 45 >=
                                    // 30, and the script is written.
                                    double _ddbMinutesFromLastDisplay = _tsTimeNow.Subtract(_tsLastTimeMessageDisplayed).TotalMinutes;
                                    
                                    if (_ddbMinutesFromLastDisplay >= _dbMessageref)
                                    {
                                        Response.Write("<script type=\"text/javascript\">");
                                        Response.Write(" parent.iuc_openDemo();");
                                        Response.Write("</script>");

                                        // Recording the current ticks restarts the interval, and
                                        // setting property 45 to "0" sends the next request into
                                        // the branch that does not save.
                                        objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());

                                        objDatabase.SetPropertyValue(45, "0");
                                    }
                                }
                                else
                                {
                                    objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
                                }

                            }
                            else
                            {
                                hdnRetToCaller.Value = "0";
                            }
                        }
                        else
                        {
                            // In this path nothing is saved: the caller gets "0", the script is
                            // written, and the same two properties are reset as above.
                            hdnRetToCaller.Value = "0";

                            Response.Write("<script type=\"text/javascript\">");
                            Response.Write(" parent.iuc_openDemo();");
                            Response.Write("</script>");
                            
                                objDatabase.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
                                objDatabase.SetPropertyValue(45, "0");
                            

                        }
                    }
                    else if (ContentSave(_IDSito, _IDPagina, _Contenuto, objDatabase))
                    {
                        hdnRetToCaller.Value = "1";
                    }
                    else
                    {
                        hdnRetToCaller.Value = "0";
                    }

                }
                break;
        }
        
        objDatabase.CloseConnection();
    }

    private bool ContentSave(string IDSito, string IDPagina, string Contenuto, ManageDatabase objDatabase)
    {
        bool _blnResult;

        // Day first, four-digit year, 24-hour clock; this single string is written to both the
        // page row and the site row.
        string _strData = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

        string _strSQL = string.Empty;

        long _lngIDSito;
        long _lngIDPagina;
        // Both ids must parse as long, or the method returns false before any SQL runs.
        if (!long.TryParse(IDSito, out _lngIDSito) || !long.TryParse(IDPagina, out _lngIDPagina))
        {
            return false;
        }

        try
        {
            // Leggo l'indicatore di modifica della pagina
            _strSQL = "SELECT FlagModifica FROM tabWRK_Pagina ";
            _strSQL = _strSQL + " WHERE IDPagina = " + IDPagina;
            _strSQL = _strSQL + " AND IDSito = " + IDSito;

            object _objFlagModificaPagina = objDatabase.ExecuteScalar(_strSQL);
            // Pagina inesistente (null): il cast fallisce e non si salva nulla
            int _intFlagModificaPagina = (int)_objFlagModificaPagina;

            // Salvo il contenuto della pagina
            _strSQL = string.Empty;
            _strSQL = "UPDATE tabWRK_Pagina SET Contenuto = '";
            // Doubling single quotes keeps the content inside the SQL string literal, so "it's" is
            // sent as "it''s".
            _strSQL = _strSQL + Contenuto.Replace("'", "''") + "', DataModifica = '";
            _strSQL = _strSQL + _strData + "'";

            // Only a flag of 0 is raised to 1; any other value is left as it is.
            if (_intFlagModificaPagina == 0)
            {
                _strSQL = _strSQL + ", FlagModifica=1";
            }

            _strSQL = _strSQL + " WHERE IDPagina = ";
            _strSQL = _strSQL + IDPagina;
            _strSQL = _strSQL + " AND IDSito = ";
            _strSQL = _strSQL + IDSito;

            objDatabase.ExecuteNonQuery(_strSQL);

            // Aggiorno l'indicatore di modifica del sito
            try
            {
                // The page content has already been saved at this point, so a failure here is
                // swallowed and the result stays true.
                string _strSQLSito = "UPDATE tabWRK_Sito SET FlagModifica=1, DataModifica = '" + _strData + "'";
                _strSQLSito = _strSQLSito + " WHERE IDSito = " + IDSito;
                objDatabase.ExecuteNonQuery(_strSQLSito);
            }
            catch
            {
            }

            // Svuoto la lista dei file di configurazione e di controllo da uplodare con ftp
            try
            {
                // This removes every tabWRK_FTP row for the site, not just rows for this page.
                string _strSQLFTP = "DELETE FROM tabWRK_FTP WHERE IDSito=" + IDSito;
                objDatabase.ExecuteNonQuery(_strSQLFTP);
            }
            catch
            {
            }

            _blnResult = true;
        }
        catch
        {
            _blnResult = false;
        }

        return _blnResult;

    }
}
