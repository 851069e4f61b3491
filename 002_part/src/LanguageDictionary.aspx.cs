/*
 * Shows the spell-check dictionaries available on the server and saves the chosen one as the
 * application's dictionary. Page_Load reads the stored dictionary key from parameter 5. On the
 * first request it also loads the localized captions, including a key-to-display-name map of
 * dictionaries, and keeps that map in ViewState so later postbacks can restore it. Every request
 * then lists the .TDF files that have a display name in the map, and SaveDict writes the selection
 * back when the hidden save flag is 1. Any exception in this sequence is shown as a script alert,
 * and the connection is closed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Text;
using SymeZa.WebControls;

public partial class Page_WindowLanguageDictionary : System.Web.UI.Page
{
    public string strImagePath;
    private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    private ManageDatabase objDatabase = new ManageDatabase();

    public string strDictStyle = string.Empty;
    private string strApplicationTitle = string.Empty;

    /// <summary>
    /// Maps dictionary keys (the .TDF file name without its extension) to display names. It is
    /// filled on the first request and restored from ViewState on postbacks.
    /// </summary>
    public NameValueCollection LingueDict = new NameValueCollection();

    private string ColumnTitle = string.Empty;
    protected string strAggiorna = string.Empty;

    #region Metodi

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        objApplication.ApplicationPath = Server.MapPath("~");
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        try
        {
            string nomedict = HiddenNomeDict.Value;
            // Parameter 5 holds the key of the dictionary in use; SaveDict updates the same
            // parameter.
            string DictValue = objDatabase.GetPropertyValue(5);

            strApplicationTitle = objDatabase.GetPropertyValue(1);
            strDictStyle = objDatabase.GetSiteStyle;

            strImagePath = objApplication.ApplicationPath + "/SymeZaControls/Editor/Schemes/";

            TextBoxDictName.Value = nomedict;

            if (!IsPostBack)
            {
                HiddenSalva.Value = "0";
                objDatabase.GetIDFromName("tabWRK_Sito", "IDSito", "Nome", nomedict);

                StringBuilder obj = new StringBuilder();
                obj.Append("SELECT NomeControllo, L");
                obj.Append(objDatabase.GetLanguageValue());
                obj.Append(" FROM tabSUP_Testo ");
                obj.Append("WHERE WebForm='LanguageDictionary.aspx' ");
                obj.Append("AND NomeControllo IS NOT NULL AND L");
                obj.Append(objDatabase.GetLanguageValue());
                obj.Append(" IS NOT NULL");
                OleDbDataReader objDataReader = objDatabase.ExecuteQuery(obj.ToString());

                string nomeCtrl = "";
                string parteRimanente = "";

                while (objDataReader.Read())
                {

                    // Any control name containing DIZIONARIO is a dictionary entry. The first 11
                    // characters (the word plus one separator) are cut off to form the key, so
                    // Dizionario_EN gives key EN.
                    if (objDataReader.GetString(0).ToUpper().Contains("DIZIONARIO"))
                    {
                        nomeCtrl = "dizionario";
                        parteRimanente = objDataReader.GetString(0).Substring(nomeCtrl.Length + 1);
                    }
                    else
                    {
                        nomeCtrl = objDataReader.GetString(0);
                        parteRimanente = "";
                    }

                    
                    switch (nomeCtrl)
                    {
                        case "ButtonCancel":
                            ButtonCancel.InnerText = objDataReader.GetString(1);
                            break;

                        case "ButtonConfirms":
                            ButtonConfirms.InnerText = objDataReader.GetString(1);
                            break;

                        case "LabelDictList":
                            LabelDictList.Text = objDataReader.GetString(1);
                            break;

                        case "LabelDictName":
                            LabelDictName.Text = objDataReader.GetString(1);
                            break;

                        case "HiddenAlertNoDict":
                            HiddenAlertNoDict.Value = objDataReader.GetString(1);
                            break;

                        case "ColumnTitle":
                            ColumnTitle = objDataReader.GetString(1);
                            break;
                        case "dizionario":
                            LingueDict.Add(parteRimanente, objDataReader.GetString(1));
                            break;
                        case "strAggiorna":
                            strAggiorna = objDataReader.GetString(1);
                            break;
                    }

                }

                objDataReader.Close();
                objDataReader.Dispose();

                try
                {
                    // Shows the display name of the stored key. If the key has no entry, GetValues
                    // returns null, and the swallowed exception leaves the values set above.
                    TextBoxDictName.Value = (string)LingueDict.GetValues(DictValue).GetValue(0);
                    HiddenNomeDict.Value = TextBoxDictName.Value;
                    HiddenValore.Value = DictValue;
                }
                catch { }

                // ViewState carries the map and the column title across postbacks, because neither
                // is rebuilt after the first request. Reading them back below also runs on the
                // first request, where it returns the same objects.
                ViewState["LingueDict"] = LingueDict;
                ViewState["ColumnTitle"] = ColumnTitle;
            }

            LingueDict = (NameValueCollection)ViewState["LingueDict"];
            ColumnTitle = (string)ViewState["ColumnTitle"];

            // The list is bound from the restored map before SaveDict runs.
            LoadLanreVan();

            SaveDict();

            //Close Database
            objDatabase.CloseConnection();
        }
        catch (Exception e1)
        {
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(e1.Message) + "\");</script>");
            //Close Database
            objDatabase.CloseConnection();
        }
    }

    /// <summary>
    /// Runs only when HiddenSalva is 1. It looks for the key whose first display name equals the
    /// text box value, stores that key in parameter 5, and sets HiddenSalva to 2 on success. If no
    /// name matches, the key stays empty and an empty value is written. On failure only
    /// HiddenValore is updated, so HiddenSalva keeps its value.
    /// </summary>
    private void SaveDict()
    {
        string strIDValore = string.Empty;

        if (HiddenSalva.Value == "1")
        {

            int i;
            for (i = 0; i < LingueDict.AllKeys.Length; i++)
            {
                if ((string)LingueDict.GetValues(i).GetValue(0) == TextBoxDictName.Value)
                {
                    strIDValore = LingueDict.AllKeys[i];
                    break;
                }
            }
            StringBuilder objSql = new StringBuilder();

            objSql.Append("UPDATE tabSUP_Parametro set Valore = '");
            // Single quotes are doubled because the key is placed inside a quoted SQL literal.
            objSql.Append(strIDValore.Replace("'", "''"));
            objSql.Append("' WHERE IDParametro=5 ");

            try
            {
                objDatabase.ExecuteNonQuery(objSql.ToString());
                HiddenValore.Value = strIDValore;
                HiddenSalva.Value = "2";
            }
            catch
            {
                HiddenValore.Value = strIDValore;
            }

        }
    }

    /// <summary>
    /// Lists the display names of the non-hidden files in the TDF folder whose names contain .TDF.
    /// The last four characters are cut off to get the key, so it.tdf gives it. A file with no
    /// entry in the map makes GetValues return null, and the swallowed exception skips it.
    /// </summary>
    private void LoadLanreVan()
    {
        string strSpellPath;
        string Sname;
        Sname = "";
        strSpellPath = Server.MapPath("~") + @"\SymeZaControls\Spell\TDF\";
        DirectoryInfo info1 = new DirectoryInfo(strSpellPath);
        ArrayList lista = new ArrayList();
        foreach (FileInfo file in info1.GetFiles())
        {
            FileAttributes attr = File.GetAttributes(file.FullName);
            if ((attr & FileAttributes.Hidden) != FileAttributes.Hidden)
            {
                if (file.Name.ToUpper().Contains(".TDF"))
                {
                    Sname = "";
                    try
                    {
                        Sname = file.Name.Substring(0, file.Name.Length - 4);
                        lista.Add(LingueDict.GetValues(Sname).GetValue(0));
                    }
                    catch { }
                }
            }

        }
        LanreVan1.Columns[0].HeaderText = ColumnTitle;
        LanreVan1.DataSource = lista;
        LanreVan1.Rebind();
    }

    /// <summary>
    /// Fills the title template from parameter 1: {0} gets an empty string, {1} the application
    /// year and {2} its version.
    /// </summary>
    public string GetApplicationTitle
    {
        get { return string.Format(strApplicationTitle, string.Empty, objApplication.ApplicationYear, objApplication.ApplicationVersion); }
    }

    #endregion
}
