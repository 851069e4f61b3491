/*
 * Builds CSS text files from stylesheet rows stored in an OleDb database, either for a whole site
 * or for one menu style. CreateCssFile reads every style row of one site through a connection the
 * caller has already opened. It writes one block per style and passes link-type styles to
 * CreaCssCollegamenti, which writes separate :link, :visited and :hover blocks. CloneCssTemp
 * reuses that temporary stylesheet, building it first on its own connection when the file is
 * absent, then rewrites its background-image lines and saves the result as the site's Default.css.
 * CreateMenuCssFile writes twelve fixed menu class blocks for a single style id to a path the
 * caller chooses, looking up each property name by id with one scalar query per value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using SymeZaSecurity;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Text;

/// <summary>
/// Instances hold the password that CloneCssTemp needs to open its own connection, plus a query
/// buffer that CreateCssFile reuses; none of the methods depend on being called in a particular
/// order.
/// </summary>
public class ManageFileCss
    {
        /// <summary>
        /// Query buffer used only by CreateCssFile. It is cleared with Remove(0, Length) before
        /// each new query. This is safe inside the read loops because each earlier query has
        /// already been passed to ExecuteQuery or ExecuteScalar as a separate string. The other
        /// methods build their queries in their own local builders.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Handed to ManageApplication in CloneCssTemp to obtain a connection string; no other
        /// method reads it.
        /// </summary>
        protected string pwd = string.Empty;
        /// <summary>
        /// Stores the value unchecked; it is only used later, when CloneCssTemp has to open a
        /// connection to build a missing temporary file.
        /// </summary>
        public ManageFileCss(string pw)
        {
            this.pwd = pw;
        }

        /// <summary>
        /// Writes the temporary stylesheet MapPath\SymeZaControls\Program\Temp\S{SiteID}.css from
        /// the style rows of one site. Rows are read ordered by type and then title, so all blocks
        /// of one type come out grouped and alphabetical. Every exception is swallowed. If the
        /// writer had already been opened, the partly written file is deleted, so a caller can only
        /// detect a failure by the file being missing afterwards.
        /// </summary>
        public void CreateCssFile(string MapPath, string SiteID, ManageDatabase objDatabase)
        {
            // SiteID goes into the file name exactly as given, while the query uses int.Parse of
            // it: "07" names the file S07.css but selects site 7.
            string filePath = MapPath + @"\SymeZaControls\Program\Temp\S" + SiteID + ".css";
            // File.CreateText below overwrites the same path anyway. If a lock makes CreateText
            // throw, control reaches the catch with sw still null, so the existing file is neither
            // closed nor deleted there.
            if (File.Exists(filePath))
            {
                try
                {
                    File.WriteAllText(filePath, "");
                }
                catch
                {
                    //File già in uso, in questo caso uso il file già creato
                }
            }
            // Declared outside the try so the catch can tell whether the file had been opened
            // before the failure.
            StreamWriter sw = null;
            try
            {
                OleDbDataReader objReader;
                int IDCSS;
                string TitoloCSS;
                int FlagStatoLink;
                int intFlagTipoCSS;
                int ProprietaCSS;
                string Valore;
                string precisionePath;
                string newprecisionePath;

                // CreateText truncates or creates the file and writes UTF-8 text; from here on,
                // any failure ends with this file being deleted.
                sw = File.CreateText(filePath);
                sb.Remove(0, sb.Length);
                sb.Append("SELECT * FROM tabWRK_CSS WHERE IDSito=");
                // int.Parse throws on a non-numeric SiteID. The catch then deletes the empty file
                // that was just created.
                sb.Append(int.Parse(SiteID));
                sb.Append(" ORDER BY FlagTipoCSS, TitoloCSS");
                // Columns are read by position, so SELECT * depends on tabWRK_CSS having the
                // integer style id first and the title string second.
                objReader = objDatabase.ExecuteQuery(sb.ToString());

                // One pass per style row. Each pass issues further queries on the same objDatabase
                // while this reader is still open.
                while (objReader.Read())
                {
                    IDCSS = objReader.GetInt32(0);
                    TitoloCSS = objReader.GetString(1);

                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT FlagStatoLink FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                    sb.Append(IDCSS);
                    FlagStatoLink = Convert.ToInt16(objDatabase.ExecuteScalar(sb.ToString()));

                    // The type is fetched again with its own scalar query. Convert.ToInt16 turns a
                    // null result into 0, which is handled as TXT. Type 0 writes id:TXT and type 1
                    // writes id:TBL. Type 2 goes to the link writer, types 3 and 4 write nothing
                    // here, and any other value gets a plain block with no id line.
                    intFlagTipoCSS = Convert.ToInt16(objDatabase.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=" + IDCSS));
                    if (intFlagTipoCSS != 2 && intFlagTipoCSS != 3 && intFlagTipoCSS != 4)
                    {
                        // Each block opens with the class selector and its kind; a style titled
                        // Header of type 0 starts ".Header", "{", "id:TXT;".
                        sw.WriteLine("." + TitoloCSS);
                        sw.WriteLine("{");
                        if (intFlagTipoCSS == 0) //TEXT
                        {
                            sw.WriteLine("id:TXT;");
                        }
                        else if (intFlagTipoCSS == 1) //Tabella
                        {
                            sw.WriteLine("id:TBL;");
                        }
                        else if (intFlagTipoCSS == 3) //Pagina
                        {
                            sw.WriteLine("id:PAG;");
                        }
                        else if (intFlagTipoCSS == 4) //Menu
                        {
                            sw.WriteLine("id:MNU;");
                        }
                        // Grouping on all three selected columns collapses exact duplicate rows,
                        // so a property stored twice with the same value is written once. The same
                        // property with two different values still produces two declarations.
                        sb.Remove(0, sb.Length);
                        sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                        sb.Append(IDCSS);
                        sb.Append(" GROUP BY IDProprietaCSS,IDCSS,Valore");
                        // This inner reader is opened while objReader still sits on the current
                        // style, and a scalar lookup runs for each of its rows.
                        OleDbDataReader objReader2 = objDatabase.ExecuteQuery(sb.ToString());
                        while (objReader2.Read())
                        {
                            // Column 0 is the property id and column 2 the value, matching the
                            // explicit column list of the query.
                            ProprietaCSS = objReader2.GetInt32(0);
                            Valore = objReader2.GetString(2);
                            sb.Remove(0, sb.Length);
                            sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                            sb.Append(ProprietaCSS);
                            // The CSS property name comes from tabSUP_ProprietaCSS by id.
                            // Convert.ToString turns a null lookup result into an empty string, so
                            // the declaration would then start with the colon.
                            string ProprietaCssName = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                            // Property id 15 holds a path and is written as url(...); every other
                            // property is written as name:value; with the value copied verbatim.
                            if (objReader2.GetInt32(0) != 15)
                            {
                                sw.WriteLine(ProprietaCssName + ":" + objReader2.GetString(2) + ";");
                            }
                            else
                            {
                                precisionePath = objReader2.GetString(2);
                                // Example: "..\Media\bg.gif" becomes "../Media/bg.gif" after the
                                // slash swap and "Media/bg.gif" after removing "../", giving
                                // url(Media/bg.gif). Every occurrence of "../" is removed, not
                                // only a leading one.
                                newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                                // Only one trailing slash is dropped: "Templates/img/" becomes
                                // "Templates/img".
                                if (newprecisionePath.EndsWith("/") || newprecisionePath.EndsWith(@"\"))
                                {
                                    newprecisionePath = newprecisionePath.Remove(newprecisionePath.Length - 1);
                                }
                                sw.WriteLine(ProprietaCssName + ":url(" + newprecisionePath + ");");
                            }

                            // Property 51 whose value is exactly "no-repeat" (case-sensitive) gets
                            // a centred position declaration immediately after its own. The test
                            // runs for every row, but only id 51 can match.
                            if (objReader2.GetInt32(0) == 51 && objReader2.GetString(2) == "no-repeat")
                            {
                                sw.WriteLine("background-position:center center;");
                            }
                        }
                        // Closing the inner reader before the next outer Read means only one inner
                        // reader is open per style.
                        objReader2.Close();
                        objReader2.Dispose();
                        sw.WriteLine("}");
                    }
                    else if (intFlagTipoCSS == 2) //Collegamento
                    {
                        // Link styles get no generic block. Instead, three anchor blocks are
                        // written in :link, :visited, :hover order. Because later rules of equal
                        // specificity win in CSS, hover settings override the other two states.
                        CreaCssCollegamenti(IDCSS, 1, TitoloCSS, sw, objDatabase, MapPath);
                        CreaCssCollegamenti(IDCSS, 2, TitoloCSS, sw, objDatabase, MapPath);
                        CreaCssCollegamenti(IDCSS, 3, TitoloCSS, sw, objDatabase, MapPath);
                    }
                }
                // On normal completion, the reader is released and the writer is flushed and
                // closed. An exception skips these steps, and the catch closes only the writer.
                objReader.Close();
                objReader.Dispose();
                sw.Close();
                sw.Dispose();
            }
            catch
            {
                // A run that stopped part way leaves no temporary file behind, so it is never
                // copied as a finished stylesheet.
                if (sw != null)
                {
                    // The two steps are wrapped separately so that a failure to flush during Close
                    // still lets the delete run.
                    try { sw.Close(); } catch { }
                    try { File.Delete(filePath); } catch { }
                }
            }
        }

        /// <summary>
        /// Writes one anchor block "A.{TitoloCSS}{state}" for a link style, holding that style's
        /// properties whose FlagStatoLink equals the given state. State 1 gives :link and 2 gives
        /// :visited; any other value gives :hover. The block is written even when no properties
        /// exist for that state, so each link style always yields all three selectors. CssFile must
        /// already be open; it is neither flushed nor closed here.
        /// </summary>
        protected void CreaCssCollegamenti(int IDCSS, int FlagStatoLink, string TitoloCSS, StreamWriter CssFile, ManageDatabase objDatabase, string MapPath)
        {
            // A local builder is used, so the field buffer that CreateCssFile is using is left
            // alone.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
            sb.Append(IDCSS);
            sb.Append(" AND FlagStatoLink=");
            sb.Append(FlagStatoLink);
            // SELECT * relies on column 0 being the property id and column 2 the value, the same
            // positions the explicit column lists elsewhere produce.
            OleDbDataReader objReader = objDatabase.ExecuteQuery(sb.ToString());
            // HasRows picks between a block filled with declarations and a block holding only the
            // id line.
            if (objReader.HasRows)
            {
                string strFlagStatoLink = string.Empty;
                if (FlagStatoLink == 1) //link
                {
                    strFlagStatoLink = ":link";
                }
                else if (FlagStatoLink == 2) //Visited
                {
                    strFlagStatoLink = ":visited";
                }
                else //Hover
                {
                    strFlagStatoLink = ":hover";
                }
                // Example: title "Nav" with state 2 writes "A.Nav:visited", "{", "id:LNK;".
                CssFile.WriteLine("A." + TitoloCSS + strFlagStatoLink);
                CssFile.WriteLine("{");
                CssFile.WriteLine("id:LNK;");

                while (objReader.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader.GetInt32(0));
                    string ProprietaCssName = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    // Same rule as in CreateCssFile. Id 15 becomes url(...) after swapping
                    // backslashes, removing every "../" and dropping one trailing slash. Unlike
                    // there, property 51 never adds a position declaration here.
                    if (objReader.GetInt32(0) != 15)
                    {
                        CssFile.WriteLine(ProprietaCssName + ":" + objReader.GetString(2) + ";");
                    }
                    else
                    {
                        string precisionePath = objReader.GetString(2);
                        string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                        if (newprecisionePath.EndsWith("/") || newprecisionePath.EndsWith(@"\"))
                        {
                            newprecisionePath = newprecisionePath.Remove(newprecisionePath.Length - 1);
                        }
                        CssFile.WriteLine(ProprietaCssName + ":url(" + newprecisionePath + ");");
                    }
                }
                // The reader is released before the closing brace is written; the outer reader in
                // CreateCssFile stays on its row.
                objReader.Close();
                objReader.Dispose();
                CssFile.WriteLine("}");
            }
            else
            {
                // The selector is chosen the same way as above, so an empty state still keeps its
                // place in the :link, :visited, :hover sequence.
                string strFlagStatoLink = string.Empty;
                if (FlagStatoLink == 1) //link
                {
                    strFlagStatoLink = ":link";
                }
                else if (FlagStatoLink == 2) //Visited
                {
                    strFlagStatoLink = ":visited";
                }
                else //Hover
                {
                    strFlagStatoLink = ":hover";
                }
                CssFile.WriteLine("A." + TitoloCSS + strFlagStatoLink);
                CssFile.WriteLine("{");
                CssFile.WriteLine("id:LNK;");
                CssFile.WriteLine("}");
            }
        }

        /// <summary>
        /// Produces MapPath\File\S{strIDSito}\Default.css from the temporary stylesheet. A missing
        /// temporary file is built first; an existing one is reused as it is. Database changes made
        /// since it was written therefore only appear after CreateCssFile runs again or the file is
        /// removed.
        /// </summary>
        public void CloneCssTemp(string MapPath, string strIDSito)
        {
            if (!File.Exists(MapPath + @"\SymeZaControls\Program\Temp\S" + strIDSito + ".css"))
            {
                // A connection is opened only for this build and closed right after. Because
                // CreateCssFile swallows its own errors, CloseConnection is reached even when the
                // build fails.
                ManageApplication objApplication = new ManageApplication(this.pwd);
                ManageDatabase objDatabase = new ManageDatabase();
                objApplication.ApplicationPath = MapPath;
                objDatabase.ConnectionString = objApplication.ConnectionString;
                objDatabase.OpenConnection();
                CreateCssFile(MapPath, strIDSito, objDatabase);
                objDatabase.CloseConnection();
            }
            FileStream FileSorgente = null;
            StreamReader LeggiFileSorgente = null;
            ArrayList LineeLetteOriginali = new ArrayList();
            string strAppoggio;
            string[] LineeLetteDaSostituireFinali;

            // FileMode.Open throws FileNotFoundException when the build above failed and deleted
            // its partial file. Nothing in this method catches that exception.
            FileSorgente = File.Open(MapPath + @"\SymeZaControls\Program\Temp\S" + strIDSito + ".css", FileMode.Open);
            LeggiFileSorgente = new StreamReader(FileSorgente);
            // All lines are collected before the output is written, so the source is closed before
            // Default.css is created.
            while (!LeggiFileSorgente.EndOfStream)
            {
                strAppoggio = LeggiFileSorgente.ReadLine();
                // This match ignores case, so "Background-Image:" also matches. The folder names
                // searched next are matched case-sensitively.
                if (strAppoggio.ToLower().IndexOf("background-image:".ToLower()) > -1)
                {
                    // The first folder found in the order Media, Link, Templates wins, cut at its
                    // first occurrence. "background-image:url(Media/bg.gif);" is cut to
                    // "Media/bg.gif);" and rebuilt unchanged. Any indentation, or any path part
                    // before the folder name, is dropped.
                    if (strAppoggio.IndexOf("Media") > -1)
                    {
                        strAppoggio = strAppoggio.Substring(strAppoggio.IndexOf("Media"));
                    }
                    else if (strAppoggio.IndexOf("Link") > -1)
                    {
                        strAppoggio = strAppoggio.Substring(strAppoggio.IndexOf("Link"));
                    }
                    else if (strAppoggio.IndexOf("Templates") > -1)
                    {
                        strAppoggio = strAppoggio.Substring(strAppoggio.IndexOf("Templates"));
                    }
                    // The closing ");" survives from the tail of the original line, because each
                    // substring runs to the end of the line.
                    LineeLetteOriginali.Add("background-image:url(" + strAppoggio);
                }
                else
                {
                    // Selectors, braces, id lines and all other declarations are copied unchanged
                    // and in order.
                    LineeLetteOriginali.Add(strAppoggio);
                }
            }
            LeggiFileSorgente.Close();
            FileSorgente.Close();
            LeggiFileSorgente.Dispose();
            FileSorgente.Dispose();

            //Creazione del CSS da mettere nel file finale
            LineeLetteDaSostituireFinali = new string[LineeLetteOriginali.Count];
            // Copies the ArrayList into a string array in the same order for WriteAllLines.
            for(int i=0;i<LineeLetteOriginali.Count;i++){

                LineeLetteDaSostituireFinali[i] = LineeLetteOriginali[i].ToString();
            }

            // WriteAllLines overwrites an existing Default.css. The File\S{id} folder must already
            // exist, because this call does not create directories.
            System.IO.File.WriteAllLines(MapPath + @"\File\S" + strIDSito + @"\Default.css", LineeLetteDaSostituireFinali);
        }

        /// <summary>
        /// Writes a menu stylesheet to FilePath for style id CssId. It contains twelve blocks in
        /// fixed order, each filled from tabJOI_ProprietaCSS_CSS rows of one FlagTipoCss value.
        /// idSite and localFolder only change how background-image values are written. Errors are
        /// swallowed and the finally closes the writer, so a failure leaves a truncated stylesheet
        /// holding whatever was written up to that point.
        /// </summary>
        public void CreateMenuCssFile( string FilePath, string CssId, ManageDatabase objDatabase, string idSite, string localFolder)
        {
            // Declared before the try so the finally can close it.
            StreamWriter sw1 = null;
            
            try
            {
                #region "variabili"
                // CreateText creates the file or empties an existing one at FilePath.
                sw1 = File.CreateText(FilePath);
                //Main
                sw1.WriteLine(".§TabellaMenu");
                sw1.WriteLine("{");
                StringBuilder sb = new StringBuilder();
                sb.Remove(0, sb.Length);
                // int.Parse throws on a non-numeric CssId. Only ".§TabellaMenu" and "{" have been
                // written by then, and that two-line file is what remains.
                int intCssId = int.Parse(CssId);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                // The outer table block takes type 12 rows but leaves out property 23. Its values
                // are written verbatim, with no url or background-image handling.
                sb.Append("AND FlagTipoCss=12 AND IDProprietaCSS<>23");
                System.Data.OleDb.OleDbDataReader objReader1 = objDatabase.ExecuteQuery(sb.ToString());
                string strProprietaCss;
                while (objReader1.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader1.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    // Columns are read as in the query's column list: property id at 0, value at
                    // 2.
                    sw1.WriteLine(strProprietaCss + ":" + objReader1.GetString(2) + ";");
                }
                // The closing brace is written even when no rows matched, so every block always
                // appears, possibly empty.
                sw1.WriteLine("}");
                objReader1.Close();
                objReader1.Dispose();

                // .MenuGroup takes type 1 rows and, like the block above, writes them verbatim.
                sw1.WriteLine(".MenuGroup");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=1");
                System.Data.OleDb.OleDbDataReader objReader2 = objDatabase.ExecuteQuery(sb.ToString());
                
                while (objReader2.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader2.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    sw1.WriteLine(strProprietaCss + ":" + objReader2.GetString(2) + ";");
                }
                sw1.WriteLine("}");
                objReader2.Close();
                objReader2.Dispose();

                // .MainGroup takes type 2 rows. From this block on, a property whose looked-up
                // name is exactly "background-image" is rewritten as url(...). This tests the
                // name, whereas CreateCssFile tests property id 15.
                sw1.WriteLine(".MainGroup");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=2");
                System.Data.OleDb.OleDbDataReader objReader3 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader3.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader3.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader3.GetString(2) + ";");
                    }
                    else
                    {
                        // With a real site id, the stored path is cut at its first Media, Link or
                        // Templates folder. It is then rooted under /File/S{idSite}, prefixed by
                        // the trimmed localFolder when that is not blank.
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader3.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            // Example: localFolder " app " with idSite "7" turns
                            // "..\Media\menu.png" into url(/app/File/S7/Media/menu.png); a blank
                            // localFolder gives url(/File/S7/Media/menu.png). When no folder name
                            // matches, the whole stored value follows "/File/S7/".
                            string localPath = string.Empty;
                            // This is only reached for background-image rows. A null localFolder
                            // throws here, the outer catch swallows it, and the file ends at this
                            // block.
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            // idSite "-1" keeps the relative form used by CreateCssFile:
                            // backslashes become slashes, every "../" is removed and one trailing
                            // "/" is dropped.
                            string precisionePath = objReader3.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                }
                // Brace and reader release follow the same pattern as in the earlier blocks.
                sw1.WriteLine("}");
                objReader3.Close();
                objReader3.Dispose();

                // .MenuGroupDown takes type 11 rows and handles background-image like .MainGroup.
                // As in .MainGroup, no centred position declaration is added here.
                sw1.WriteLine(".MenuGroupDown");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=11");
                System.Data.OleDb.OleDbDataReader objReader100 = objDatabase.ExecuteQuery(sb.ToString());

                while (objReader100.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader100.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader100.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader100.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader100.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                }
                sw1.WriteLine("}");
                objReader100.Close();
                objReader100.Dispose();

                // .MainItem takes type 3 rows with the same background-image handling. From this
                // block on, property 51 with the value "no-repeat" also emits
                // background-position:center center.
                sw1.WriteLine(".MainItem");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=3");
                System.Data.OleDb.OleDbDataReader objReader4 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader4.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader4.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader4.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader4.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader4.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }

                    // The test runs after the property's own declaration, so the position
                    // declaration directly follows the repeat setting it relates to.
                    if (objReader4.GetInt32(0) == 51 && objReader4.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader4.Close();
                objReader4.Dispose();

                // .MainItemOver takes type 4 rows and is handled exactly like .MainItem, including
                // the background-image rewrite and the property 51 rule.
                sw1.WriteLine(".MainItemOver");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=4");
                System.Data.OleDb.OleDbDataReader objReader5 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader5.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader5.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader5.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader5.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader5.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader5.GetInt32(0) == 51 && objReader5.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader5.Close();
                objReader5.Dispose();

                // .MainItemClicked takes type 5 rows, with the same rewrite and property 51 rule
                // as .MainItem.
                sw1.WriteLine(".MainItemClicked");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=5");
                System.Data.OleDb.OleDbDataReader objReader6 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader6.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader6.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader6.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader6.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader6.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader6.GetInt32(0) == 51 && objReader6.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader6.Close();
                objReader6.Dispose();

                // .MenuItem takes type 6 rows, with the same rewrite and property 51 rule as
                // .MainItem.
                sw1.WriteLine(".MenuItem");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=6");
                System.Data.OleDb.OleDbDataReader objReader7 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader7.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader7.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader7.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader7.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader7.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader7.GetInt32(0) == 51 && objReader7.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader7.Close();
                objReader7.Dispose();

                // .MenuItemOver takes type 7 rows, with the same rewrite and property 51 rule as
                // .MainItem.
                sw1.WriteLine(".MenuItemOver");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=7");
                System.Data.OleDb.OleDbDataReader objReader8 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader8.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader8.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader8.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader8.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader8.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader8.GetInt32(0) == 51 && objReader8.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader8.Close();
                objReader8.Dispose();

                // .MenuItemClicked takes type 8 rows, with the same rewrite and property 51 rule
                // as .MainItem.
                sw1.WriteLine(".MenuItemClicked");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=8");
                System.Data.OleDb.OleDbDataReader objReader9 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader9.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader9.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader9.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader9.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader9.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader9.GetInt32(0) == 51 && objReader9.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader9.Close();
                objReader9.Dispose();

                // .MenuItemToolTip takes type 9 rows, with the same rewrite and property 51 rule
                // as .MainItem.
                sw1.WriteLine(".MenuItemToolTip");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=9");
                System.Data.OleDb.OleDbDataReader objReader10 = objDatabase.ExecuteQuery(sb.ToString());
                while (objReader10.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader10.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader10.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader10.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader10.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader10.GetInt32(0) == 51 && objReader10.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader10.Close();
                objReader10.Dispose();

                // .MenuItemDisabled takes type 10 rows and is the last block, handled like
                // .MainItem. Type values 0 and any above 12 are never queried by this method.
                sw1.WriteLine(".MenuItemDisabled");
                sw1.WriteLine("{");
                sb.Remove(0, sb.Length);
                sb.Append("SELECT IDProprietaCSS,IDCSS,Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=");
                sb.Append(intCssId);
                sb.Append("AND FlagTipoCss=10");
                System.Data.OleDb.OleDbDataReader objReader11 = objDatabase.ExecuteQuery(sb.ToString());

                while (objReader11.Read())
                {
                    sb.Remove(0, sb.Length);
                    sb.Append("SELECT ProprietaCSS FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=");
                    sb.Append(objReader11.GetInt32(0));
                    strProprietaCss = Convert.ToString(objDatabase.ExecuteScalar(sb.ToString()));
                    if (strProprietaCss != "background-image")
                    {
                        sw1.WriteLine(strProprietaCss + ":" + objReader11.GetString(2) + ";");
                    }
                    else
                    {
                        if (idSite != "-1")
                        {
                            string precisionePath = objReader11.GetString(2);
                            if (precisionePath.IndexOf("Media") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Media"));
                            }
                            else if (precisionePath.IndexOf("Link") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Link"));
                            }
                            else if (precisionePath.IndexOf("Templates") > -1)
                            {
                                precisionePath = precisionePath.Substring(precisionePath.IndexOf("Templates"));
                            }
                            string localPath = string.Empty;
                            if (localFolder.Trim() == "")
                            {
                                localPath = "";
                            }
                            else
                            {
                                localPath = "/" + localFolder.Trim();
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + localPath + "/File/S" + idSite + "/" + precisionePath.Replace(@"\", "/") + ");");
                        }
                        else
                        {
                            string precisionePath = objReader11.GetString(2);
                            string newprecisionePath = precisionePath.Replace(@"\", "/").Replace("../", "");
                            if (newprecisionePath.EndsWith("/"))
                            {
                                newprecisionePath = newprecisionePath.Substring(0, newprecisionePath.Length - 1);
                            }
                            sw1.WriteLine(strProprietaCss + ":url(" + newprecisionePath + ");");
                        }
                    }
                    if (objReader11.GetInt32(0) == 51 && objReader11.GetString(2) == "no-repeat")
                    {
                        sw1.WriteLine("background-position:center center;");
                    }
                }
                sw1.WriteLine("}");
                objReader11.Close();
                objReader11.Dispose();

                #endregion
            }
            catch
            {
            }
            finally
            {
                // Flushes and closes whatever was written, on success or after a swallowed error.
                // If File.CreateText itself failed, sw1 is null and no file was produced.
                if (sw1 != null)
                {

                    sw1.Close();
                    sw1.Dispose();

                }

            }
        }




    }
