/*
 * Backs a dialog that lists work-database sites and pages in a tree and deletes or restores them.
 * Page_Load opens one database connection, loads the dialog's texts for the current language, and
 * then acts on the hidden fields set by the client. It first runs at most one of site cancel, page
 * cancel or site restore, and then checks page restore and cancel-all separately. Finally it
 * rebuilds the tree and closes the connection. DeleteMenu and DeleteCSS use that open connection,
 * so they only work between the open and close calls, and every branch that changes data sets
 * strChange to "1".
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;


	public partial class SymeZaControls_Program_Dialogs_RestorePage : System.Web.UI.Page
	{
		/// <summary>
		/// Supplies the application path and the connection string that objDatabase is given at the
		/// start of Page_Load.
		/// </summary>
		ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
		/// <summary>
		/// Holds the single connection opened at the start of Page_Load and closed at its end, and
		/// every query in this class, including those in DeleteMenu and DeleteCSS, goes through it.
		/// </summary>
		ManageDatabase objDatabase = new ManageDatabase();
		/// <summary>
		/// Fills IucTreeSite from the database once all requested operations have run.
		/// </summary>
		ManageElnevoTreeView IucTV = new ManageElnevoTreeView();
		private string strSiteName = string.Empty;
		/// <summary>
		/// The site style name is used for the delete icon folder and for the tree skin.
		/// </summary>
		public string GetSiteStyle = string.Empty;
		//Collezione dei testi in lingua corrente
		public string strBtnCancel = string.Empty;				// Testo del bottone
		public string strBtnRipristina = string.Empty;				// Testo del bottone
		public string strBtnAnnulla = string.Empty;				// Testo del bottone
		public string SelectPageJs = string.Empty;				// Testo javascript
		public string AreYouSureCancelSiteJs = string.Empty;	// Testo javascript
		public string AreYouSureCancelPageJs = string.Empty;	// Testo javascript
		public string strTitolo = string.Empty;					// Titolo pagina
		/// <summary>
		/// Set to "0" on first load and to "1" by each branch that changes data; on a postback
		/// where nothing changes it keeps its initial empty string.
		/// </summary>
		public string strChange = string.Empty;
		public string PathIcon;
		public string ImpossibleCancelSiteJs;	// Testo Javascript
		protected string strAggiorna = string.Empty;
		public string AreYouSure;				// Testo Javascript
		public string btnDeleteAllElement;		// Testo Javascript
		public string areYouSureCancellAll;		// Testo Javascript

		/// <summary>
		/// Alert text shown when a site or page with the same name already exists among the entries
		/// not flagged -1.
		/// </summary>
		private string existElement = string.Empty;
		/// <summary>
		/// Alert text shown when a site being restored has two or more pages with the same title.
		/// </summary>
		private string existMorePages = string.Empty;

		protected void Page_Load(object sender, EventArgs e)
		{
			objApplication.ApplicationPath = Server.MapPath("~");
			objDatabase.ConnectionString = objApplication.ConnectionString;
			objDatabase.OpenConnection();

            StringBuilder stb = new StringBuilder();

			GetSiteStyle = objDatabase.GetSiteStyle;
			// The icon path depends on the style name, e.g. style "Blue" gives
			// ../../Editor/Schemes/Blue/Dialogs/TabIcons/deleteIcon.gif.
			this.PathIcon = "../../Editor/Schemes/" + GetSiteStyle + "/Dialogs/TabIcons/deleteIcon.gif";

			string strLanguage = objDatabase.GetLanguageValue();
			// The text column is chosen by language, e.g. language value "2" selects column L2.
			string strLanguagePrefix = "L" + strLanguage;

            // Reads every control name for this web form that has a non-null text in the chosen
            // language column.
            stb.Append("SELECT NomeControllo,");
            stb.Append(strLanguagePrefix);
            stb.Append(" FROM tabSUP_Testo WHERE WebForm='RestorePage.aspx'");
            stb.Append(" AND NomeControllo IS NOT NULL AND ");
            stb.Append(strLanguagePrefix);
            stb.Append(" IS NOT NULL");

			//Toglie i valori nulli
            OleDbDataReader sqlReader = objDatabase.ExecuteQuery(stb.ToString());
			while (sqlReader.Read())
			{
				string strControlName = sqlReader.GetString(0);
				// Each known control name fills one field, and unknown names are ignored; if a
				// name appears twice, the later row wins.
				switch (strControlName)
				{
					case "btnCancel":
						strBtnCancel = sqlReader.GetString(1);
						break;
					case "btnRipristina":
						strBtnRipristina = sqlReader.GetString(1);
						break;
					case "btnAnnulla":
						strBtnAnnulla = sqlReader.GetString(1);
						break;
					case "SelectPageJs":
						SelectPageJs = sqlReader.GetString(1);
						break;
					case "AreYouSureCancelSiteJs":
						AreYouSureCancelSiteJs = sqlReader.GetString(1);
						break;
					case "AreYouSureCancelPageJs":
						AreYouSureCancelPageJs = sqlReader.GetString(1);
						break;
					case "Titolo":
						// The title text goes both to the visible label and to strTitolo.
						LabelRestore.Text = sqlReader.GetString(1);
                        strTitolo = sqlReader.GetString(1);
						break;
					case "jsSicuro":
						AreYouSure = sqlReader.GetString(1);
						break;
					case "btnDeleteAll":
						btnDeleteAllElement = sqlReader.GetString(1);
						break;
					case "areYouSureCancellAll":
                        areYouSureCancellAll = sqlReader.GetString(1);
						break;
					case "strAggiorna":
						strAggiorna = sqlReader.GetString(1);
						break;
					case "existElement":
						existElement = sqlReader.GetString(1);
						break;
					case "existMorePages":
						existMorePages = sqlReader.GetString(1);
						break;
					default:
						break;
				}
			}
			sqlReader.Close();
			sqlReader.Dispose();

			if (!IsPostBack)
			{
				//Valutazione da eseguire solo al primo caricamento della pagina
				strChange = "0";
				// On first load no tree node is selected, so SelectNode is skipped further down.
				hdnSelectedNodeClientID.Value = "";
			}

			// IDs from hidden fields are concatenated into SQL below, so they are kept only if
			// they parse as integers; "12" stays "12", while "12a" becomes "".
			hdnSiteID.Value = SanitizeId(hdnSiteID.Value);
			hdnPageID.Value = SanitizeId(hdnPageID.Value);

			// Site cancel takes priority over page cancel, and both take priority over site
			// restore; only the first non-empty flag of these three is handled in a request.
			if (hdnIsSelectedSiteToCancel.Value != "")
			{
				//se il sito è nel Web, si cancellano solo le pagine con FlagModifica = -1
				if (hdnSiteFlag.Value != "-1")
				{
					try
					{
                        // When the site flag is not -1, only pages of the site flagged -1 are
                        // removed, and the site row stays.
                        stb.Remove(0, stb.Length);
                        stb.Append("DELETE FROM tabWRK_Pagina WHERE IDSito=");
                        stb.Append(hdnSiteID.Value);
                        stb.Append(" AND FlagModifica=-1");
                        objDatabase.ExecuteNonQuery(stb.ToString());
						strChange = "1";
					}
					catch
					{
						//errore durante la selezione
					}
					// The request fields are cleared even after a failure, so the same operation
					// is not repeated on the next postback.
					hdnIsSelectedSiteToCancel.Value = "";
					hdnSelectedNodeClientID.Value = "";
					hdnSiteFlag.Value = "";
				}
				else if (hdnSiteFlag.Value == "-1")
				{
					//se il sito non è nel Web, bisogna cancellare completamente il sito dal workdb
					try
					{
                        // The order is: the site row, its menus, its CSS, all its pages, and
                        // finally its file folder.
                        stb.Remove(0, stb.Length);
                        stb.Append("DELETE FROM tabWRK_Sito WHERE IDSito=");
                        stb.Append(hdnSiteID.Value);
                        objDatabase.ExecuteNonQuery(stb.ToString());
						strChange = "1";

						//Cancella il Menù
						DeleteMenu(hdnSiteID.Value);
						//Cancella i CSS
						DeleteCSS(hdnSiteID.Value);

						//Cancellazione del contenuto di tabWRK_Pagina per il sito in questione
                        stb.Remove(0, stb.Length);
                        stb.Append("DELETE FROM tabWRK_Pagina WHERE IDSito=");
                        stb.Append(hdnSiteID.Value);
                        objDatabase.ExecuteNonQuery(stb.ToString());
						strChange = "1";

						//Cancella la cartella del sito non maggiormente esistente
						string strPath = Server.MapPath("~") + "\\File\\S" + hdnSiteID.Value;
						DirectoryInfo dir = new DirectoryInfo(strPath);

						if (dir.Exists)
						{
							try
							{
								// Files go first, then subdirectories from the bottom up, and then
								// the folder; if the folder had no subdirectories, DeleteAllSubDir
								// already removes it, and the Delete call that follows throws into
								// the empty catch.
								DeleteAllFiles(dir);
								DeleteAllSubDir(dir);
								dir.Delete();
							}
							catch
							{
							}
						}
					}
					catch
					{
						//errore durante la selezione
					}
					hdnIsSelectedSiteToCancel.Value = "";
					hdnSelectedNodeClientID.Value = "";
					hdnSiteFlag.Value = "";
				}

				hdnSiteID.Value = "";
			}
			else if (hdnIsSelectedPageToCancel.Value != "")
			{
				//Eliminazione della pagina dal workdb
				try
				{
                    // A page is identified by both page ID and site ID, so the same page ID in
                    // another site is not touched.
                    stb.Remove(0, stb.Length);
                    stb.Append("DELETE FROM tabWRK_Pagina WHERE IDPagina=");
                    stb.Append(hdnPageID.Value);
                    stb.Append(" AND IDSito=");
                    stb.Append(hdnSiteID.Value);
                    objDatabase.ExecuteNonQuery(stb.ToString());

					//Se per caso si modifica la pagina HomePage, va messa a -1 la HomePage definita per il sito

					if (hdnPageID.Value == Convert.ToString(objDatabase.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=" + hdnSiteID.Value)))
					{
						//Nel caso in cui l'utente abbia inserito una pagina come HomePage, va modificato da "Web" a "Locale"
						//lo stato del sito
						objDatabase.ExecuteNonQuery("UPDATE tabWRK_Sito SET IDHomePage=-1, FlagModifica=1, DataModifica = '" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "' WHERE IDSito=" + hdnSiteID.Value);
						DeleteMenu(hdnSiteID.Value);
					}

					strChange = "1";
				}
				catch
				{
					//errore durante la selezione
				}

				// Clears the page request so the deletion runs only once.
				hdnIsSelectedPageToCancel.Value = "";
				hdnPageID.Value = "";
				hdnSelectedNodeClientID.Value = "";
			}
			else if (hdnIsSelectedSiteToRestore.Value != "")
			{
				//Restore del sito selezionato
				try
				{
                    // A deleted site can be restored only if no site that is not flagged -1
                    // already uses its name; quotes in the name are doubled to keep the literal
                    // valid.
                    stb.Remove(0, stb.Length);
                    stb.Append("SELECT IDSito FROM tabWRK_Sito WHERE FlagModifica<>-1");
                    stb.Append(" AND Nome = '");
                    stb.Append(hdnNameSiteToRestore.Value.Replace("'", "''"));
                    stb.Append("'");
                    OleDbDataReader objRd = objDatabase.ExecuteQuery(stb.ToString());
					string IDSito = string.Empty;
					// If several rows match, the last non-null ID read is the one kept.
					while (objRd.Read())
					{
						if (!objRd.IsDBNull(0))
						{
							IDSito = Convert.ToString(objRd.GetInt32(0));
						}
					}
					objRd.Close();
					objRd.Dispose();

					// A name clash shows the alert and restores nothing.
					if (IDSito != string.Empty)
					{
						Response.Write("<script>alert(\"" + existElement + "\"); </script>");
					}
					else if (IDSito == string.Empty)
					{

                        stb.Remove(0, stb.Length);
                        // Counts the deleted site's pages per title, e.g. two pages titled "Home"
                        // give a count of 2.
                        stb.Append("SELECT count(1), TitoloPagina FROM tabWRK_Pagina WHERE IDSito=");
                        stb.Append(hdnSiteID.Value);
                        stb.Append(" GROUP BY TitoloPagina");

						// Keeps the count of the last row read; the break stops at the first count
						// above 1, so the check after the loop sees that value.
						int valueCount = 0;
						OleDbDataReader objRd1 = objDatabase.ExecuteQuery(stb.ToString());
						while (objRd1.Read())
						{
							if (!objRd1.IsDBNull(0))
							{
								valueCount = Convert.ToInt32(objRd1.GetValue(0));
								if (valueCount > 1)
								{
									break;
								}
							}
						}
						objRd1.Close();
						objRd1.Dispose();

						if (valueCount > 1)
						{
							Response.Write("<script>alert(\"" + existMorePages + "\"); </script>");
						}
						else
						{

							stb.Remove(0, stb.Length);
							// Restoring sets FlagModifica to 2 and stamps DataModifica as
							// dd/MM/yyyy HH:mm:ss text, first on the site and then on all its
							// pages.
							stb.Append("UPDATE tabWRK_Sito SET DataModifica='");
                            stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                            stb.Append("'");
							stb.Append(", FlagModifica=2");
							stb.Append(" WHERE IDSito=");
							stb.Append(hdnSiteID.Value);
							objDatabase.ExecuteNonQuery(stb.ToString());
							strChange = "1";

							//Ripristino delle pagine del sito selezionato

							stb.Remove(0, stb.Length);
							stb.Append("UPDATE tabWRK_Pagina SET DataModifica='");
							stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
							stb.Append("'");
							stb.Append(", FlagModifica=2");
							stb.Append(" WHERE IDSito=");
							stb.Append(hdnSiteID.Value);
							objDatabase.ExecuteNonQuery(stb.ToString());
							strChange = "1";
						}

					}
				}
				catch
				{
					//errore durante la selezione
				}
				// The site request fields are cleared whether or not the restore happened.
				hdnSiteID.Value = "";
				hdnIsSelectedSiteToRestore.Value = "";
			}

			//Restore della pagina selezionata
			if (hdnIsSelectedPageToRestore.Value != "")
			{
				// Runs separately from the branches above, so it can act in the same request as
				// one of them.
				try
				{
					// Counts pages that are not flagged -1, have the requested title, and belong
					// to a site that is not flagged -1 and has the requested site name.
					string strCheckPage = "SELECT count(1)  FROM tabWRK_Pagina, tabWRK_Sito WHERE tabWRK_Sito.FlagModifica<>-1 AND tabWRK_Pagina.IDSito = tabWRK_Sito.IDSito  AND tabWRK_Sito.Nome = '" + hdnNameSiteToRestore.Value.Replace("'", "''") + "' " +
							   "AND tabWRK_Pagina.FlagModifica<>-1 AND tabWRK_Pagina.TitoloPagina = '" + hdnNamePageToRestore.Value.Replace("'", "''") + "'";

					// The scalar is cast straight to int, and any other type throws into the catch
					// below.
					int countValue = (int)(objDatabase.ExecuteScalar(strCheckPage));

					if (countValue > 0)
					{
						//se esiste già una pagina, non permette di restorare la pagina selezionata

						Response.Write("<script>alert(\"" + existElement + "\"); </script>");
					}
					else
					{// altrimenti permette di restorare la pagina selezionata

						//Cercare l'ID relativo a hdnSiteID

						string szSQL = "SELECT IDSito FROM tabWRK_Sito WHERE FlagModifica<>-1" +
									   " AND Nome = '" + hdnNameSiteToRestore.Value.Replace("'", "''") + "'";

						// Looks for a site that is not flagged -1 and has the page's site name;
						// this decides which of the three restore cases applies.
						OleDbDataReader objRd = objDatabase.ExecuteQuery(szSQL);
						string IDSito = string.Empty;

						while (objRd.Read())
						{
							if (!objRd.IsDBNull(0))
							{
								IDSito = Convert.ToString(objRd.GetInt32(0));
							}
						}
						objRd.Close();
						objRd.Dispose();


						// Case one: the page's own site is the one not flagged -1, so only the
						// page is set to 2 and its site is marked modified (1).
						if (IDSito != string.Empty && IDSito == hdnSiteID.Value)
						{
							strChange = "1";

							stb.Remove(0, stb.Length);
							stb.Append("UPDATE tabWRK_Pagina SET DataModifica='");
							stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
							stb.Append("'");
							stb.Append(", FlagModifica=2");
							stb.Append(" WHERE IDPagina=");
							stb.Append(hdnPageID.Value);
							stb.Append(" AND IDSito=");
							stb.Append(hdnSiteID.Value);
							objDatabase.ExecuteNonQuery(stb.ToString());

							//Dopo aver effettuato il restore della pagina si modifica anche il FlagModifica del sito mettendolo a 1
							try
							{
								string sqlSiteFlagModifica = "UPDATE tabWRK_Sito SET FlagModifica=1, DataModifica = '" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "' WHERE IDSito=" + hdnSiteID.Value;
								objDatabase.ExecuteNonQuery(sqlSiteFlagModifica);
							}
							catch
							{ }
							strChange = "1";
						}
						else
						{
							// Case two: another site that is not flagged -1 has the same name, so
							// the page is moved into it under a new ID and its links are
							// rewritten.
							if (IDSito != string.Empty && IDSito != hdnSiteID.Value)
							{
								//Cercare l'ultima pagina identificativa

								string strIDPagina = "SELECT iif(max(tabWRK_Pagina.IDPagina) is null, -1, max(tabWRK_Pagina.IDPagina)) AS IDPagina"
										   + " FROM tabWRK_Pagina, tabWRK_Sito WHERE tabWRK_Sito.FlagModifica<>-1 AND tabWRK_Pagina.IDSito = tabWRK_Sito.IDSito "
										   + " AND tabWRK_Sito.IDSito=" + IDSito;

								// The iif yields -1 when the target site has no pages, so the new
								// ID is 1; otherwise it is the maximum plus one, e.g. 5 becomes 6.
								int maxIDPagina = (int)(objDatabase.ExecuteScalar(strIDPagina));

								if (maxIDPagina == -1)
								{
									maxIDPagina = 1;
								}
								else
								{
									maxIDPagina = maxIDPagina + 1;
								}

								//aggiusta il menu e i cross reference
								string strPageContentCur = "SELECT Contenuto FROM tabWRK_Pagina WHERE IDSito=" + hdnSiteID.Value + " AND IDPagina=" + hdnPageID.Value;

								string strPageContentCurr = "";
								OleDbDataReader objRdPageContentCur = objDatabase.ExecuteQuery(strPageContentCur);

								while (objRdPageContentCur.Read())
								{
									if (!objRdPageContentCur.IsDBNull(0))
									{
										strPageContentCurr = objRdPageContentCur.GetString(0).ToString();
									}
								}
								objRdPageContentCur.Close();
								objRdPageContentCur.Dispose();

								//devo rimettere anche il contenuto
								//e aggiustare anche i riferimenti del contenuto per i cross reference e il menu'
								ManageImportExport objManageImportExport = new ManageImportExport(Server.MapPath("~"), Resources.Resource.ConnectionString);

                                stb.Remove(0, stb.Length);
                                stb.Append("UPDATE tabWRK_Pagina SET IDPagina=");
                                stb.Append(maxIDPagina);
                                stb.Append(", IDSito=");
                                stb.Append(IDSito);
                                stb.Append(", Contenuto=");
                                // The content is wrapped as a quoted literal with doubled quotes
                                // before ReplaceLink is called with "IMP" and the target site, and
                                // its return value is appended as the SQL value for Contenuto.
                                stb.Append(objManageImportExport.ReplaceLink("'" + strPageContentCurr.Replace("'", "''") + "'", "IMP", IDSito));
                                stb.Append(", FlagModifica=2, DataModifica='");
                                stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                                stb.Append("'");
                                // The WHERE clause uses the old site and page IDs, while the SET
                                // clause writes the new ones, so the existing row is moved rather
                                // than copied.
                                stb.Append(" WHERE IDSito=");
                                stb.Append(hdnSiteID.Value);
                                stb.Append(" AND IDPagina=");
                                stb.Append(hdnPageID.Value);
                                objDatabase.ExecuteNonQuery(stb.ToString());

								//Dopo aver effettuato il restore della pagina si modifica anche il FlagModifica del sito originario mettendolo a 1
								try
								{
									// The page's former site is marked modified (1), and a failure
									// here is ignored without undoing the move.
									string sqlSiteFlagModifica = "UPDATE tabWRK_Sito SET FlagModifica=1, DataModifica = '" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "' WHERE IDSito=" + hdnSiteID.Value;
									objDatabase.ExecuteNonQuery(sqlSiteFlagModifica);
								}
								catch
								{ }

							}
							// Case three: no site that is not flagged -1 has the name, so the
							// page's site and the page are both restored with flag 2.
							if (IDSito == string.Empty)
							{

                                stb.Remove(0, stb.Length);
                                stb.Append("UPDATE tabWRK_Sito SET DataModifica='");
                                stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                                stb.Append("'");
                                stb.Append(", FlagModifica=2");
                                stb.Append(" WHERE IDSito=");
                                stb.Append(hdnSiteID.Value);
                                objDatabase.ExecuteNonQuery(stb.ToString());
								strChange = "1";

                                stb.Remove(0, stb.Length);
                                stb.Append("UPDATE tabWRK_Pagina SET DataModifica='");
                                stb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                                stb.Append("'");
                                stb.Append(", FlagModifica=2");
                                stb.Append(" WHERE IDPagina=");
                                stb.Append(hdnPageID.Value);
                                stb.Append(" AND IDSito=");
                                stb.Append(hdnSiteID.Value);
                                objDatabase.ExecuteNonQuery(stb.ToString());
								strChange = "1";

							}


						}
						// These fields are cleared only when no duplicate page was found; after
						// the duplicate alert they keep their values.
						hdnSiteID.Value = "";
						hdnPageID.Value = "";
						hdnIsSelectedPageToRestore.Value = "";
					}
				}
				catch
				{
					//errore durante la selezione
				}
			}


			// Cancel-all works on the nodes now in IucTreeSite, before the tree is cleared and
			// reloaded below.
			if (hdnCancellAll.Value != "")
			{
				try
				{
					ArrayList arrNodes = IucTreeSite.GetAllNodes();

					for (int i = 0; i < arrNodes.Count; i++)
					{
						string currentNodeValue = ((SymeZa.WebControls.RadTreeNode)arrNodes[i]).Value;

						// Node values are split on the character with code 3: field 0 is the site
						// ID, field 1 is "SITE" or a page ID, and field 2 is the site flag for
						// site nodes.
						string[] arrNodeValue = currentNodeValue.Split((char)Convert.ToInt32(3));

						// A site node with flag -1 is removed completely; a site node with any
						// other flag matches neither branch and is skipped.
						if (arrNodeValue[1] == "SITE" && arrNodeValue[2] == "-1")
						{
							//se il sito non è nel Web, bisogna cancellare completamente
							//il sito dal workdb
							string strIDSito = SanitizeId(arrNodeValue[0]);

                            stb.Remove(0, stb.Length);
                            stb.Append("DELETE FROM tabWRK_Sito WHERE IDSito=");
                            stb.Append(strIDSito);
                            objDatabase.ExecuteNonQuery(stb.ToString());
							strChange = "1";

							//Cancella il Menù
							DeleteMenu(strIDSito);
							//Cancella i CSS
							DeleteCSS(strIDSito);

							//Cancella la caretella
							string strPath = Server.MapPath("~") + "\\File\\S" + strIDSito;
							DirectoryInfo dir = new DirectoryInfo(strPath);

							if (dir.Exists)
							{
								try
								{
									DeleteAllFiles(dir);
									DeleteAllSubDir(dir);
									dir.Delete();
								}
								catch
								{
								}
							}

							hdnSelectedNodeClientID.Value = "";
						}
						else if (arrNodeValue[1] != "SITE")
						{
							//Eliminazione della pagina dal workdb
                            stb.Remove(0, stb.Length);
                            // Page nodes, e.g. fields "4" and "9", delete page 9 of site 4.
                            stb.Append("DELETE FROM tabWRK_Pagina WHERE IDPagina=");
                            stb.Append(SanitizeId(arrNodeValue[1]));
                            stb.Append(" AND IDSito=");
                            stb.Append(SanitizeId(arrNodeValue[0]));
                            objDatabase.ExecuteNonQuery(stb.ToString());

							strChange = "1";
							hdnSelectedNodeClientID.Value = "";
						}
					}

					// Cleared only after every node has been processed.
					hdnCancellAll.Value = "";

				}
				catch
				{
					//errore durante la selezione
				}
			}

			// The tree is rebuilt after all operations so it reflects them; it is cleared first so
			// nodes are not added twice.
			IucTV.TreeView = IucTreeSite;
			IucTV.ClearTree();
			IucTV.DBConnection = objDatabase.GetCurrentConnection;
			IucTV.LoadTreeFlgModify();

			// Reselects the node only if no branch above cleared the stored client ID.
			if (hdnSelectedNodeClientID.Value != "")
			{
				IucTV.SelectNode(hdnSelectedNodeClientID.Value);
			}

			IucTreeSite.Skin = GetSiteStyle;

			// Closes the connection shared by every query in this request.
			objDatabase.CloseConnection();
		}

		/// <summary>
		/// Restituisce l'identificativo solo se numerico, altrimenti una stringa vuota
		/// </summary>
		/// <param name="strValue"></param>
		private string SanitizeId(string strValue)
		{
			// int.TryParse accepts a sign and surrounding whitespace, so "-3" and " 12" are
			// returned unchanged, while values outside the Int32 range, empty strings and null
			// give "".
			int intValue;
			if (int.TryParse(strValue, out intValue))
				return strValue;
			return "";
		}

		/// <summary>
		/// DeleteAllFiles
		/// </summary>
		/// <param name="dir"></param>
		protected void DeleteAllFiles(DirectoryInfo dir)
		{
			// Delete files in the top directory
			FileInfo[] files = dir.GetFiles();
			// Each file is deleted on its own, so one failure does not stop the others; no
			// directories are removed here.
			if (files.Length != 0)
			{
				foreach (FileInfo fi in files)
				{
					try
					{
						fi.Delete();
					}
					catch
					{
					}
				}
			}

			// Delete files in all the subdirectories
			DirectoryInfo[] subDirs = dir.GetDirectories();
			// Recurses into every subdirectory, so only directories are left for DeleteAllSubDir.
			if (subDirs.Length != 0)
			{
				foreach (DirectoryInfo subDir in subDirs)
				{
					try
					{
						DeleteAllFiles(subDir);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// DeleteAllSubDir
		/// </summary>
		/// <param name="dir"></param>
		void DeleteAllSubDir(DirectoryInfo dir)
		{
			// A directory with subdirectories is not deleted by its own call; only its children
			// are, after their own recursion.
			DirectoryInfo[] subDirs = dir.GetDirectories();

			// Ogni ciclo cancella le directory a partire dal basso.
			if (subDirs.Length != 0)
			{
				foreach (DirectoryInfo subDir in subDirs)
				{
					// The child is emptied of subdirectories first, because Delete without the
					// recursive flag fails on a non-empty directory.
					DeleteAllSubDir(subDir);

					// The Exists check skips the Delete when the directory is no longer reported
					// present.
					if (subDir.Exists)
					{
						try
						{
							subDir.Delete();
						}
						catch
						{
						}
					}
				}
				// Returning here leaves the folder itself to the caller, which deletes it next.
				return;
			}

			// Cancella la directory
			if (subDirs.Length == 0)
			{
				try
				{
					// A leaf directory deletes itself, and errors such as leftover files are
					// ignored.
					dir.Delete();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Cancella il Menu
		/// </summary>
		/// <param name="intIDSitoCancellare"></param>
		protected void DeleteMenu(string intIDSitoCancellare)
		{
			// The site ID is concatenated directly, so callers pass an ID already reduced by
			// SanitizeId.
			string sqlMenu = "SELECT IDMenu, StileMenu FROM tabWRK_Menu WHERE IDSito=" + intIDSitoCancellare;

			OleDbDataReader objRdLoadMenu = objDatabase.ExecuteQuery(sqlMenu);
			string strcurrentIDMenu;

			string strCurPath = Server.MapPath("~");
			// A trailing separator is trimmed so that the fixed "\\SymeZaControls..." suffix
			// does not produce a double separator.
			if (strCurPath.EndsWith("\\") || strCurPath.EndsWith("/"))
			{
				strCurPath = strCurPath.Substring(0, strCurPath.Length - 1);
			}

			// For each menu, its items are deleted, and if it has a style name, that style's
			// scheme folder is removed.
			while (objRdLoadMenu.Read())
			{
				if (!objRdLoadMenu.IsDBNull(0))
				{
					// The items are deleted through the same connection while this reader is still
					// open.
					strcurrentIDMenu = "DELETE FROM tabWRK_VoceMenu WHERE IDMenu=" + Convert.ToString(objRdLoadMenu.GetInt32(0));

					objDatabase.ExecuteNonQuery(strcurrentIDMenu);

				}
				if (!objRdLoadMenu.IsDBNull(1) && objRdLoadMenu.GetString(1) != "" && objRdLoadMenu.GetString(1) != null)
				{
					//guardare se esiste la directory personalizzata e cancellarla
					string PhpdestPath = strCurPath + "\\SymeZaControls\\Menu\\Schemes\\";
					string PhpdestPath2 = PhpdestPath + objRdLoadMenu.GetString(1);
					//cancella i file di stile css e js del menù
					if (PhpdestPath2.Trim() != PhpdestPath)
					{
						// Forward slashes in the style name are turned into backslashes, and the
						// folder must exist before ManageDelete is called.
						PhpdestPath2 = PhpdestPath2.Replace("/", "\\");
						if (PhpdestPath2 != PhpdestPath & Directory.Exists(PhpdestPath2))
						{
							ManageDelete objMD = new ManageDelete();
							objMD.DeleteDirectory(PhpdestPath2, true);
						}
					}
				}
			}
			objRdLoadMenu.Close();
			objRdLoadMenu.Dispose();

			// The menu rows are deleted only after the reader is closed, and their items and
			// folders are already gone by then.
			string sqlMenuDelete = "DELETE FROM tabWRK_Menu WHERE IDSito=" + intIDSitoCancellare;

			objDatabase.ExecuteNonQuery(sqlMenuDelete);

			strChange = "1";
		}

		/// <summary>
		/// Cancella i CSS
		/// </summary>
		/// <param name="strIDSito">ID del Sito</param>
		protected void DeleteCSS(string strIDSito)
		{
			// An empty or null ID skips both deletions.
			if (strIDSito != null && strIDSito != "" && strIDSito != string.Empty)
			{

				//Cancellazione dei CSS se presenti...

				// Query for finding the CSS to delete in tabWRK_Pagina and tabWRK_CSS
				string szQuery1 = "DELETE tabJOI_ProprietaCSS_CSS.*  FROM tabWRK_CSS INNER JOIN tabJOI_ProprietaCSS_CSS ON tabWRK_CSS.IDCSS = tabJOI_ProprietaCSS_CSS.IDCSS  WHERE (((tabWRK_CSS.IDSito)=" + strIDSito + "))";
				objDatabase.ExecuteNonQuery(szQuery1);

				//Cancellazione di tutti i CSS del sito in esame...

				// Query for finding the CSS to delete in tabWRK_CSS
				string szQuery2 = "DELETE FROM tabWRK_CSS WHERE IDSito=" + strIDSito + "";
				objDatabase.ExecuteNonQuery(szQuery2);


			}
		}
	}
