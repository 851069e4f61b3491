/*
 * Imports home-page news for one site from XML files into the tabWRK_Edizione and tabWRK_Notizie
 * work tables, and shows the stored editions in a tree. Page_Load does all the work on each
 * request. It opens the database connection and loads the captions for the current language. It
 * clears the site's work tables when hdnClearList is "1" and imports the files when
 * hdnAcquisisciClick is "1", then rebuilds the tree from the tables. Those hidden fields carry
 * commands posted by the client and are set back to "0" once handled; TabSelection then turns
 * HiddenTabPressed into which of the two panels is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Xml;
using SymeZa.WebControls;

/// <summary>
/// Gestione della Home Page
/// </summary>
public partial class SymeZaControls_Program_Dialogs_ManageHomePage : System.Web.UI.Page
{
    ArrayList ObjContextVoci = new ArrayList();
    /// <summary>
    /// Built from the connection string in the resources; Page_Load later copies its
    /// ConnectionString into objDatabase, so this object must be created first.
    /// </summary>
    ManageApplication   objApplication = new ManageApplication(Resources.Resource.ConnectionString);
    ManageDatabase      objDatabase = new ManageDatabase();

    /// <summary>
    /// Holds a physical server path to the tab icon, built in Page_Load from the site style.
    /// </summary>
    public string       PathIcon;
    public string       PathIconMan;
    /// <summary>
    /// Filled from objDatabase.GetSiteStyle; it also picks the tree skin and the scheme folder used
    /// in PathIcon.
    /// </summary>
    public string       GetSiteStyle = "";
    /// <summary>
    /// These caption strings start empty and are filled only by a tabSUP_Testo row for the current
    /// language; with no matching row they stay empty.
    /// </summary>
    public string       strOKButton = "";
    public string       strAnnullaButton = "";
    public string       strAcquisisciButton = "";
    public string       strTab1 = "";
    public string       strTab2 = "";
    public string       strClearList = "";
    public string       btnClearList = "";
    

    /// <summary>
    /// Evento di caricamento pagina
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no IDSito in the query string Convert.ToInt32 gives 0; a non-numeric value throws
        // here, before the try block.
        int       IDSito = Convert.ToInt32(Request.QueryString["IDSito"]);

        objApplication.ApplicationPath = Server.MapPath("~");
        // The connection is opened once here and used by every query below; it is closed at the
        // end of Page_Load.
        objDatabase.ConnectionString = objApplication.ConnectionString;
        objDatabase.OpenConnection();

        //Recupero delle stringhe in linguaggio
        System.Text.StringBuilder   strQuery = new System.Text.StringBuilder();
        string      strCampoLingua = objDatabase.GetLanguageValue();
        // The text table keeps one column per language, so the column name is "L" plus the
        // language value: a value of 2 reads column L2.
        string      strLingua = "L" + strCampoLingua;

        strQuery.Append("SELECT NomeControllo,");
        strQuery.Append(strLingua);
        strQuery.Append(" FROM tabSUP_Testo WHERE WebForm='ManageHomePage.aspx'");
        strQuery.Append("AND NomeControllo IS NOT NULL AND ");
        strQuery.Append(strLingua);
        strQuery.Append(" IS NOT NULL");

        OleDbDataReader     LinguaReader = null;
        ArrayList           ObjContextVoci = new ArrayList();

        try
        {
            // Each row pairs a control name (column 0) with its caption in the selected language
            // (column 1).
            LinguaReader = objDatabase.ExecuteQuery(strQuery.ToString());
            
            while(LinguaReader.Read())
            {
                string  strProprieta = LinguaReader.GetString(0);

                // Some names go straight into server controls and others into public strings;
                // names that match no case are ignored.
                switch (strProprieta)
                {
                    case "btnOK":
                        strOKButton = LinguaReader.GetString(1);
                        break;
                    case "btnAnnulla":
                        strAnnullaButton = LinguaReader.GetString(1);
                        break;
                    case "btnAcquisisci":
                        strAcquisisciButton = LinguaReader.GetString(1);
                        break;
                    case "lblNome":
                        lblNome.Text = LinguaReader.GetString(1);
                        break;
                    case "lblError":
                        lblError.Text = LinguaReader.GetString(1);
                        break;
                    case "chkSovra":
                        chkSovra.Text = LinguaReader.GetString(1);
                        break;
                    case "Tab1":
                        strTab1 = LinguaReader.GetString(1);
                        break;
                    case "Tab2":
                        strTab2 = LinguaReader.GetString(1);
                        break;
                    case "lblIndirizzo":
                        lblIndirizzo.Text = LinguaReader.GetString(1);
                        // The address is the last folder of the application root plus a fixed
                        // path: for a root of C:\sites\Portal it becomes
                        // "/Portal/SymeZaControls/HomePage". It is set only when the lblIndirizzo
                        // row exists.
                        txtIndirizzo.Text = "/" + Server.MapPath("~").Substring(Server.MapPath("~").LastIndexOf("\\") + 1) + "/SymeZaControls/HomePage";  
                        break;
                    case "lblIn":
                        lblIn.Text = LinguaReader.GetString(1);
                        // Points at the site's media folder, e.g. "/Portal/File/S5/Media/HomePage"
                        // for IDSito 5; the box is made read-only.
                        txtIn.Text = "/" + Server.MapPath("~").Substring(Server.MapPath("~").LastIndexOf("\\") + 1) + "/File/S" + IDSito + "/Media/HomePage";
                        txtIn.ReadOnly = true;
                        break;
                    case "btnClearList":
                        btnClearList = LinguaReader.GetString(1);
                        break;
                    case "strClearList":
                        strClearList = LinguaReader.GetString(1);
                        break;
                }
            }
            LinguaReader.Close();
            LinguaReader.Dispose();


            // Takes everything after the last backslash of the application root, so
            // C:\sites\Portal gives "Portal"; the length argument equals the rest of the string.
            hdnPath.Value = Server.MapPath("~").Substring(Server.MapPath("~").LastIndexOf("\\") + 1, Server.MapPath("~").Length - (Server.MapPath("~").LastIndexOf("\\") + 1));

			GetSiteStyle = objDatabase.GetSiteStyle;

            PathIcon = Server.MapPath("~") + "\\SymeZaControls\\Editor\\Schemes\\" + GetSiteStyle + "\\Dialogs\\TabIcons\\GenerateHomePage.gif";

            // The tree is drawn with the same style name as the rest of the site.
            IucTreeSite.Skin = GetSiteStyle;

            //Se hdnClearList = 1 cancello i record del wrk
            if (hdnClearList.Value.ToString() == "1")
            {
                // The flag is reset before the deletes, so a failed delete is not retried on the
                // next postback.
                hdnClearList.Value = "0";

                try
                {
                    // News rows are found through their edition, so they must be deleted while the
                    // editions still exist; deleting the editions first would leave the subquery
                    // empty and the news rows in place.
                    string  strDeleteCorpoWrk = "DELETE * FROM tabWRK_Notizie WHERE IDEdizione IN (SELECT IDEdizione FROM tabWRK_Edizione WHERE IDSito = " + IDSito.ToString() + ")";
                    string  strDeleteEdizioneWrk = "DELETE * FROM tabWRK_Edizione WHERE IDSito = " + IDSito.ToString(); 

                    objDatabase.ExecuteNonQuery(strDeleteCorpoWrk);
                    // Any failure of either delete is caught by the empty catch below and the page
                    // goes on loading.
                    objDatabase.ExecuteNonQuery(strDeleteEdizioneWrk);
                }
                catch
                {}
            }
        
            //Acquisisci le notizie dalla cartella HomePage/XML e le scrive nel db
            if (hdnAcquisisciClick.Value.ToString() == "1")
            {
                // After an import the first tab is shown, unless an error below switches to the
                // second.
                HiddenTabPressed.Value = "TabHolder0";

                string          Path = Server.MapPath("~") + "\\SymeZaControls\\HomePage";
                // Only .xml files directly in HomePage are read; with none, the loop does nothing
                // and only the tree is rebuilt.
                string[]        fileList = System.IO.Directory.GetFiles(Path, "*.xml");
                StringBuilder   strQueryHomePage = new StringBuilder();
                // EdizioneEsistente and intMaxIdEdizione are set while handling the first file and
                // reused for every later file, so all files of one import go into the same
                // edition.
                bool            EdizioneEsistente = false;
                bool            chkSovraChecked = chkSovra.Checked;
                int             intMaxIdEdizione = 0;
                int             intIdImage = 0;

                /* Esempio di tag ID_NOTIZIA
                 *  <ID_NOTIZIA>
                    <IDNotizia>20061205_3</IDNotizia> <!--Identificativo notizia (AnnoMeseGiorno_IdNotizia)-->
                    <Edizione>La Villette produce...</Edizione> <!--Titolo dell'edizione (Edizione di Novembre, Edizione di Dicembre...)-->
                    <Data>05/12/2006</Data> <!--Data notizia-->
                    <NotTitolo>L'alleanza con il Musée d'Orsay</NotTitolo> <!--Titolo della notizia-->
                    <NotSottotitolo></NotSottotitolo> <!--Sottotitolo della notizia-->
                    <NotCorpo>Il Cité québécoise de la littérature...</NotCorpo> <!--Corpo della notizia-->
                    <NotImg>1</NotImg> <!--0=Nessuna immagine associata; 1=Immagine associata-->
                    </ID_NOTIZIA>
                */

                
                for(int i = 0; i < fileList.Length; i++)
                {
                    //Carica il documento dell'xml di interesse
                    XmlDocument FileXml = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    FileXml.XmlResolver = null;
                    FileXml.Load(fileList[i]);

                    //Recupera il tag ID_NOTIZIA
                    XmlNodeList ListaDati = FileXml.GetElementsByTagName("ID_NOTIZIA");


					//Se non è stata ancora trovata l'edizione di interesse ed è il primo file del vettore
                    if (!EdizioneEsistente && i==0)
                    {
                                // Only the first file decides the edition: its Data node is looked
                                // up among the site's editions, and later files are attached to
                                // the same one whatever their own date.
                                strQueryHomePage.Remove(0, strQueryHomePage.Length);
                                strQueryHomePage.Append("SELECT * FROM tabWRK_Edizione WHERE DataNotizia = '");
                                // Single quotes are doubled so the text stays inside the SQL
                                // string literal.
                                strQueryHomePage.Append(ListaDati[0].ChildNodes[2].InnerText.Replace("'", "''"));
                                strQueryHomePage.Append("' AND IDSito = ");
                                strQueryHomePage.Append(IDSito.ToString());

                                OleDbDataReader readIDEdizione = objDatabase.ExecuteQuery(strQueryHomePage.ToString());

                                /*Se la data del file xml è compresa in quella delle edizioni sotituisco quella pre-esistente con quella caricata.
                                 *Per fare ciò devo cancellare la vecchia edizione perchè riscriverei delle notizie con lo stesso ID, cosa che non è possibile
                                 */
                                if (readIDEdizione.HasRows)	// Se ci sono già notizie
                                {
                                    EdizioneEsistente = true;
                                    readIDEdizione.Read();
                                    // The first column of the matching row is read as the edition
                                    // ID.
                                    intMaxIdEdizione = (int)readIDEdizione.GetValue(0);
                                }
                                else // Se non ci sono notizie aggiungo l'edizione
                                {
                                    strQueryHomePage.Remove(0, strQueryHomePage.Length);
                                    strQueryHomePage.Append("INSERT INTO tabWRK_Edizione (IDSito, Notizia, DataNotizia) ");
                                    strQueryHomePage.Append("VALUES (");
									strQueryHomePage.Append(IDSito.ToString());
									strQueryHomePage.Append(", '");
                                    strQueryHomePage.Append(ListaDati[0].ChildNodes[1].InnerText.Replace("'", "''"));
                                    strQueryHomePage.Append("', '");
                                    strQueryHomePage.Append(ListaDati[0].ChildNodes[2].InnerText.Replace("'", "''"));
                                    strQueryHomePage.Append("')");

                                    objDatabase.ExecuteNonQuery(strQueryHomePage.ToString());
                                    // The new edition's ID is then read back as the largest
                                    // IDEdizione in the table.
                                    objApplication.ApplicationDoEvents();

                                    intMaxIdEdizione = objDatabase.GetMaxValue("tabWRK_Edizione", "IDEdizione");

                                    // A negative result is treated as failure: the error label and
                                    // second tab are set and Page_Load returns at once, skipping
                                    // everything after this point in the method.
                                    if (intMaxIdEdizione < 0)
                                    {
                                        lblError.Visible = true;
                                        HiddenTabPressed.Value = "TabHolder1";

                                        return;
                                    }
                                }
								readIDEdizione.Close();
								readIDEdizione.Dispose();

								// Without the overwrite box, an existing edition for that date
								// stops the import: the loop is left before any news is written.
								if (chkSovraChecked == false)
								{
									if (EdizioneEsistente == true)
									{
										lblError.Visible = true;
										HiddenTabPressed.Value = "TabHolder1";

										break;
									}
								}

								lblError.Visible = false;

								// Se è stato richiesto di sovrascrivere le precedenti notizie cancello tutto.
		 						if (chkSovraChecked == true && EdizioneEsistente != false)
								{
									strQueryHomePage.Remove(0, strQueryHomePage.Length);
									strQueryHomePage.Append("DELETE * FROM tabWRK_Notizie WHERE IDEdizione = ");
									strQueryHomePage.Append(intMaxIdEdizione.ToString());

									objDatabase.ExecuteNonQuery(strQueryHomePage.ToString());
								}
								else
								{
									lblError.Visible = false;
								}

								objApplication.ApplicationDoEvents();
                    }


                    // Scrivo la notizia
                    strQueryHomePage.Remove(0, strQueryHomePage.Length);
                    // Each news row is written at once, one per XML file, reading the child nodes
                    // of the first ID_NOTIZIA element by position: 3 title, 4 subtitle, 5 body, 6
                    // image flag.
                    strQueryHomePage.Append("INSERT INTO tabWRK_Notizie (IDNotizia, IDEdizione, FlagPosizione, Titolo, Sottotitolo, Corpo, Immagine) ");
                    strQueryHomePage.Append("VALUES (");
                    // The new IDNotizia is the current maximum plus one: if the largest is 41,
                    // this row gets 42.
                    strQueryHomePage.Append(objDatabase.GetMaxValue("tabWRK_Notizie", "IDNotizia") + 1);
                    strQueryHomePage.Append(", ");
                    strQueryHomePage.Append(intMaxIdEdizione.ToString());
                    strQueryHomePage.Append(", ");

                    // Notizie poste a sinistra
                    if (i == 0)
                    {
                        strQueryHomePage.Append("1, '");
                    }
                    // Notizie poste a destra
                    else if (i == 1)
                    {
                        strQueryHomePage.Append("2, '");
                    }
                    // Notizie Successive
                    else
                    {
                        strQueryHomePage.Append("0, '");
                    }

                    strQueryHomePage.Append(ListaDati[0].ChildNodes[3].InnerText.Replace("'", "''"));
                    strQueryHomePage.Append("', '");
                    strQueryHomePage.Append(ListaDati[0].ChildNodes[4].InnerText.Replace("'", "''"));
                    strQueryHomePage.Append("', '");
                    // Text occurrences of "&#xd;" in the body become HTML line breaks.
                    strQueryHomePage.Append(ListaDati[0].ChildNodes[5].InnerText.Replace("'", "''").Replace("&#xd;", "<br>"));

                    if (ListaDati[0].ChildNodes[6].InnerText == "1") // Se ha nome immagine
                    {
                        strQueryHomePage.Append("', 'Image");

                        // Computed before the insert runs, so it matches the new row's IDNotizia:
                        // with 41 as the maximum both are 42 and the image is named Image42.jpg.
                        intIdImage = objDatabase.GetMaxValue("tabWRK_Notizie", "IDNotizia") + 1;

                        strQueryHomePage.Append(intIdImage.ToString());
                        strQueryHomePage.Append(".jpg'");
                    }
                    else // Se non c'è una immagine
                    {
                        strQueryHomePage.Append("', ''");
                    }

                    strQueryHomePage.Append(")");

                    objDatabase.ExecuteNonQuery(strQueryHomePage.ToString());

                    objApplication.ApplicationDoEvents();

 
                    //Converto e ridimensiono le immagini in Jpeg
                    if (ListaDati[0].ChildNodes[6].InnerText == "1")
                    {
                        string PathImg = Server.MapPath("~") + "\\SymeZaControls\\HomePage\\Img";
                        string PathTrans = Server.MapPath("~") + "\\File\\S" + IDSito + "\\Media\\HomePage";
                        
                        //Controllo se la directory di trasferimento di immagini non esiste e, in caso, la crea.
                        if (!System.IO.Directory.Exists(PathTrans))
                        {
                            // The site's media folder is created on first use.
                            System.IO.Directory.CreateDirectory(PathTrans);
                        }

						// Se bisogna sovrascrivere ad ogni acquisizione elimino le precedenti immagini
						if (chkSovraChecked == true)
						{
							// Only when overwriting an existing edition is a file with the target
							// name removed before the new one is saved.
							if ( (EdizioneEsistente == true) && (System.IO.File.Exists(PathTrans + "\\Image" + intIdImage.ToString() + ".jpg") == true) )
							{
								System.IO.File.Delete(PathTrans + "\\Image" + intIdImage.ToString() + ".jpg");
                                objApplication.ApplicationDoEvents();
							}
						}
                        
                        //Carico la sorgente dell'immagine
                        System.Drawing.Image OldImage = System.Drawing.Image.FromFile((PathImg + "\\" + System.IO.Path.GetFileNameWithoutExtension(fileList[i]) + ".jpg").Replace('\\', System.IO.Path.DirectorySeparatorChar)); // Mono: libgdiplus opens the path as given (MONO_IOMAP maps managed calls only)
                        double OldImageRatio;
                        int NewImageWidth = 0;
                        int NewImageHeight = 0;
                        double NewImageRatio;

                        // The source proportions decide which side is fixed when scaling.
                        OldImageRatio = (double)OldImage.Width / (double)OldImage.Height;

                        //Definizione delle dimensioni finali per l'immagine delle notizie in HomePage
                        switch (i)
                        {
                            case 0:
                                NewImageWidth = 220;
                                NewImageHeight = 220;
                                break;
                            case 1:
                                NewImageWidth = 200;
                                NewImageHeight = 200;
                                break;
                            default:
                                NewImageWidth = 160;
                                NewImageHeight = 160;
                                break;
                        }

                        //Calcolo nuovo rapporto
                        NewImageRatio = (double)NewImageWidth / (double)NewImageHeight;

                        //Se è più larga, calcolo l'altezza impostando la larghezza
                        if (OldImageRatio > NewImageRatio)
                        {
                            NewImageHeight = OldImage.Height * NewImageWidth / OldImage.Width;
                        }
                        //Se è più alta, calcolo la larghezza impostando l'altezza
                        else
                        {
                            NewImageWidth = OldImage.Width * NewImageHeight / OldImage.Height;
                        }

                        //Definizione formato finale
                        System.Drawing.Image NewImage;
                        switch (i)
                        {
                            case 0:
                                // The new bitmap has the computed size and the source's pixel
                                // format.
                                NewImage = new Bitmap(NewImageWidth, NewImageHeight, OldImage.PixelFormat);
                                break;
                            case 1:
                                NewImage = new Bitmap(NewImageWidth, NewImageHeight, OldImage.PixelFormat);
                                break;
                            default:
                                NewImage = new Bitmap(NewImageWidth, NewImageHeight, OldImage.PixelFormat);
                                break;
                        }

                        //Disegna immagine originale con impostazioni di ripartizione bicubica e de-antializzazione
                        Graphics _Graphic = Graphics.FromImage(NewImage);
                        _Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        _Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        _Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                        // Drawing into the whole rectangle stretches the source to the new size.
                        Rectangle grafica = new Rectangle(0,0,NewImage.Width, NewImage.Height);
                        _Graphic.DrawImage(OldImage, grafica);
                        NewImage.Save((PathTrans + "\\Image" + intIdImage.ToString() + ".jpg").Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg); // Mono: as for FromFile

                        // The source image is released so its file is no longer held open.
                        OldImage.Dispose();
                        NewImage.Dispose();
                        _Graphic.Dispose();
					}
					
					// Writes the news ID text of each processed file to the console output.
					Console.WriteLine(ListaDati[0].ChildNodes[0].InnerText);

                }
            }
            // Cleared here so that a later postback does not import the files again; an early
            // return or an exception skips this reset.
            hdnAcquisisciClick.Value = "0";   
       
            // The tree is rebuilt from the tables on every request, newest edition first.
            IucTreeSite.Nodes.Clear();

			string strSQLQuery = "SELECT IDEdizione, DataNotizia, Notizia FROM tabWRK_Edizione WHERE IDSito = " + IDSito.ToString() + " ORDER BY IDEdizione DESC";

			// Interrogare la tab Edizione
			OleDbDataReader readData = objDatabase.ExecuteQuery(strSQLQuery);
            
            while (readData.Read())
            {
                // Interrogare la tab Notizie
                StringBuilder strNewsDataHtml = new StringBuilder(readData.GetValue(0).ToString());
                strNewsDataHtml.Append("§");

                // A second reader is opened for the edition's news while the edition reader is
                // still open, in IDNotizia order, so news keep their import order.
                OleDbDataReader readDataNotizie = objDatabase.ExecuteQuery("SELECT Titolo, Sottotitolo, Corpo, Immagine, FlagPosizione FROM tabWRK_Notizie WHERE IDEdizione = " + readData.GetValue(0).ToString() + " ORDER BY IDNotizia");
                while (readDataNotizie.Read())
                {
                    strNewsDataHtml.Append("<table style=\"width:100%\" border=\"0px\" bordercolor=\"#0000ff\" style=\"border-collapse:collapse;\">");
                    strNewsDataHtml.Append("<tr>");

                    string strColNomiStile1 = "";
                    string strColNomiStile2 = "";
                    string strColNomiStile3 = "";

                    // FlagPosizione picks the CSS classes: 1 uses the "1" set, 2 the "2" set and 0
                    // the "3" set; any other value leaves the class names empty.
                    switch (readDataNotizie.GetValue(4).ToString())
                    {
                        case "1":
                            strColNomiStile1 = "NewsTitle1";
                            strColNomiStile2 = "NewsSubTitle1";
                            strColNomiStile3 = "NewsBody1";
                            break;
                        case "2":
                            strColNomiStile1 = "NewsTitle2";
                            strColNomiStile2 = "NewsSubTitle2";
                            strColNomiStile3 = "NewsBody2";
                            break;
                        case "0":
                            strColNomiStile1 = "NewsTitle3";
                            strColNomiStile2 = "NewsSubTitle3";
                            strColNomiStile3 = "NewsBody3";
                            break;
                    }

                    // Every news except a first-position one is preceded by a thin row with a top
                    // border as a separator.
                    if(readDataNotizie.GetValue(4).ToString() != "1")
                        strNewsDataHtml.Append("<td style=\"height:5px ; border-top:1px solid ; border-color:#0072BC\"></td></tr><tr>");

                    strNewsDataHtml.Append("<td class=\"" + strColNomiStile1 + "\">");
                    strNewsDataHtml.Append(readDataNotizie.GetValue(0).ToString());
                    strNewsDataHtml.Append("</td>");

                    strNewsDataHtml.Append("</tr>");

                    // The subtitle row is written only when the subtitle is not empty.
                    if(!readDataNotizie.GetValue(1).ToString().Equals(string.Empty))
                    {
                        strNewsDataHtml.Append("<tr>");
                        strNewsDataHtml.Append("<td class=\"" + strColNomiStile2 + "\">");
                        strNewsDataHtml.Append(readDataNotizie.GetValue(1).ToString());
                        strNewsDataHtml.Append("</td>");
                        strNewsDataHtml.Append("</tr>");
                    }

                    strNewsDataHtml.Append("<tr>");
                    strNewsDataHtml.Append("<td class=\"" + strColNomiStile3 + "\">");
                    if (!readDataNotizie.GetValue(3).ToString().Equals(string.Empty)) // Se l'immagine è vuota non la aggiungo
                    {
                        // The image path is relative to the page and floats to the right of the
                        // body text.
                        strNewsDataHtml.Append("<img src=\"../File/S" + IDSito.ToString() + "/Media/HomePage/");
                        strNewsDataHtml.Append(readDataNotizie.GetValue(3).ToString());
                        strNewsDataHtml.Append("\" align=\"right\" border=\"0px\" style=\"margin-left:15px\">");
                    }
                        strNewsDataHtml.Append("<p align=\"justify\">");
                        strNewsDataHtml.Append(readDataNotizie.GetValue(2).ToString());
                        strNewsDataHtml.Append("</p>");
                        strNewsDataHtml.Append("</td>");
                    strNewsDataHtml.Append("</tr>");

                    strNewsDataHtml.Append("</table>");
                    strNewsDataHtml.Append("§");
                }

                readDataNotizie.Close();
                readDataNotizie.Dispose();
                 
                // The node text is the edition date and title joined by " - ", and its value is
                // the HTML built above.
                RadTreeNode treeNode = new RadTreeNode( readData.GetValue(1).ToString() + " - " + readData.GetValue(2).ToString(), 
                                                        strNewsDataHtml.ToString());

                IucTreeSite.Nodes.Add(treeNode);
            }
            readData.Close();
            readData.Dispose();

			// Riquesiza il Master di Elnevo
			readData = objDatabase.ExecuteQuery("SELECT Contenuto FROM tabWRK_Pagina WHERE IDSito = " + IDSito.ToString() + " AND IDPagina = -2");
			while (readData.Read())
			{
				hdnMasterHomePage.Value = readData.GetValue(0).ToString();
			}
			readData.Close();
			readData.Dispose();
        }
        catch (Exception ex)
        {
            // Un errore (un file di notizie che non si legge, un'immagine che manca) si mostra all'utente.
            Response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\")</script>");
        }


        // A first visit opens on the first tab; on postbacks the value sent by the client, or set
        // by the import above, is kept.
        if(!IsPostBack)
            HiddenTabPressed.Value = "TabHolder0";

        TabSelection();

        // Reached only when the try block did not return early.
        objDatabase.CloseConnection();
    }

    /// <summary>
    /// Cambia i tab in base alla selezione
    /// </summary>
    protected void TabSelection()
    {
        // Shows the panel named by HiddenTabPressed and marks its tab as "Selected" for the
        // client; any other value leaves the panels and markers unchanged.
        switch (HiddenTabPressed.Value)
        {
            case "TabHolder0":
                HiddenTabHolder0.Value = "Selected";
                HiddenTabHolder1.Value = "";

                Pag1.Visible = true;
                Pag2.Visible = false;
                break;

            case "TabHolder1":
                HiddenTabHolder0.Value = "";
                HiddenTabHolder1.Value = "Selected";

                Pag1.Visible = false;
                Pag2.Visible = true;
                break;

            default:
                break;
        }
    }
}
