using System;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.OleDb;

using Resources;

// 
// - Modifiche per aggiornamento dati nel DB, aggiunta tabella tabWRK_CSSCondivisi
// - Modifiche per gestione immagini per gli stili cambiati e condivisi, salvati in una cartella apposita nell'Asp.Net
//
public partial class SymeZaControls_Program_Dialogs_CSSMenu : System.Web.UI.Page
{
	private String strApplicationTitle = String.Empty;

	private ManageApplication objApplication = new ManageApplication(Resources.Resource.ConnectionString);
	private ManageDatabase objDatabase = new ManageDatabase();

	private StringBuilder sb = new StringBuilder();

	// hdnIDCSS, the six hdnImmagine* fields, chkComposizioneStileSemplificata and txtStileCondivisoStileMenu stand in CSSMenu.aspx.cs
	public   String strTitoloCss = String.Empty;
	public   String strNuovoStile = String.Empty;

	private string strNovalue = String.Empty;


	// PARTE PER SALVARE GLI STILI CONDIVISI
	protected void creaNuovoCssCondiviso(int FlagTipoCssStile, int intIdSito)
	{
		// se non c'e' ancora il titolo bisogna metterne uno... si utilizza quello preso dal database
		String strNuovoTitoloCSS = String.Empty;
		if ( (txtStileCondivisoStileMenu.Text == "") )
		{
			strNuovoTitoloCSS = System.Convert.ToString(objDatabase.ExecuteScalar("SELECT TitoloCSS FROM tabWRK_CSS WHERE IDCSS=" + System.Convert.ToInt32(hdnIDCSS.Value)));
		}
		else if ( (txtStileCondivisoStileMenu.Text != "") )
		{
			strNuovoTitoloCSS = txtStileCondivisoStileMenu.Text;
		}

		int intIDCSS = (objDatabase.GetMaxValue("tabWRK_CSSCondivisi", "IDCSS") + 1);
		String strData2 = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
		int intIDTemaCSS = 2;
		int intFlagMenu = -1;
		if ( (FlagTipoCssStile == 4) )
		{
			intFlagMenu = 4;
		}
		int intChkComposizioneStileSemplificata = 0;
		if ( (chkComposizioneStileSemplificata.Checked == true) )
		{
			intChkComposizioneStileSemplificata = 1;
		}

		// inserimento dati nel tabWRK_CSSCondivisi
		InsertWRK_CSSCondivisi(intIDCSS, strNuovoTitoloCSS, intIdSito, intIDTemaCSS, strData2, intFlagMenu, intChkComposizioneStileSemplificata);

		if ( (FlagTipoCssStile == 4) )
		{
			// memorizza valori nel tabWRK_CSS_ValoriCondivisi
			InsertValuesCondivisiMenu(intIDCSS);
		}

		// porta le nuove immagini cambiate in una cartella dell'ASP.Net
		immaginiStiliCondivisi(intIdSito, strNuovoTitoloCSS);


	}


	// porta le nuove immagini cambiate in una cartella dell'ASP.Net
	protected void immaginiStiliCondivisi(int idSito, String nomeCSS)
	{
		// costruisco il path per la cartella in cui devo salvare le immagini
		string cartellaStiliDestinazione = Server.MapPath("~") + "\\StyleImg\\" + idSito + "_" + nomeCSS;
		if ( (PercorsoInterno(cartellaStiliDestinazione, Server.MapPath("~") + "\\StyleImg") == false) )
		{
			return;
		}
		if ( (Directory.Exists(cartellaStiliDestinazione) == false) )
		{
			// creo una nuova cartella nel caso non ci sia ancora con quel nome
			System.IO.Directory.CreateDirectory(cartellaStiliDestinazione);
		}

		// controllo nelle 6 variabili se ci sono immagini da copiare

		// hdnImmagineCondizioniNormaliMenu
		if ( (hdnImmagineCondizioniNormaliMenu.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue01 = Server.MapPath("/");
			if ( (siteMapPathValue01.EndsWith("/") || siteMapPathValue01.EndsWith("\\")) )
			{
				siteMapPathValue01 = siteMapPathValue01.Substring(0, siteMapPathValue01.Length - 1);
			}
			siteMapPathValue01 = siteMapPathValue01.Replace("/", "\\");
			String nomeFile01 = hdnImmagineCondizioniNormaliMenu.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile01 = siteMapPathValue01 + nomeFile01;
			if ( (File.Exists(nomeFile01) == true) && PercorsoInterno(nomeFile01, siteMapPathValue01) )
			{
				String temp01 = hdnImmagineCondizioniNormaliMenu.Value.Substring((hdnImmagineCondizioniNormaliMenu.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile01, cartellaStiliDestinazione + "\\" + temp01, true);
			}
		}


		// hdnImmaginePassaggioMouseMenu
		if ( (hdnImmaginePassaggioMouseMenu.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue02 = Server.MapPath("/");
			if ( (siteMapPathValue02.EndsWith("/") || siteMapPathValue02.EndsWith("\\")) )
			{
				siteMapPathValue02 = siteMapPathValue02.Substring(0, siteMapPathValue02.Length - 1);
			}
			siteMapPathValue02 = siteMapPathValue02.Replace("/", "\\");
			String nomeFile02 = hdnImmaginePassaggioMouseMenu.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile02 = siteMapPathValue02 + nomeFile02;
			if ( (File.Exists(nomeFile02) == true) && PercorsoInterno(nomeFile02, siteMapPathValue02) )
			{
				String temp02 = hdnImmaginePassaggioMouseMenu.Value.Substring((hdnImmaginePassaggioMouseMenu.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile02, cartellaStiliDestinazione + "\\" + temp02, true);
			}
		}


		// hdnImmagineClickMouseMenu
		if ( (hdnImmagineClickMouseMenu.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue03 = Server.MapPath("/");
			if ( (siteMapPathValue03.EndsWith("/") || siteMapPathValue03.EndsWith("\\")) )
			{
				siteMapPathValue03 = siteMapPathValue03.Substring(0, siteMapPathValue03.Length - 1);
			}
			siteMapPathValue03 = siteMapPathValue03.Replace("/", "\\");
			String nomeFile03 = hdnImmagineClickMouseMenu.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile03 = siteMapPathValue03 + nomeFile03;
			if ( (File.Exists(nomeFile03) == true) && PercorsoInterno(nomeFile03, siteMapPathValue03) )
			{
				String temp03 = hdnImmagineClickMouseMenu.Value.Substring((hdnImmagineClickMouseMenu.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile03, cartellaStiliDestinazione + "\\" + temp03, true);
			}
		}


		// hdnImmagineCondizioniNormaliTendina
		if ( (hdnImmagineCondizioniNormaliTendina.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue04 = Server.MapPath("/");
			if ( (siteMapPathValue04.EndsWith("/") || siteMapPathValue04.EndsWith("\\")) )
			{
				siteMapPathValue04 = siteMapPathValue04.Substring(0, siteMapPathValue04.Length - 1);
			}
			siteMapPathValue04 = siteMapPathValue04.Replace("/", "\\");
			String nomeFile04 = hdnImmagineCondizioniNormaliTendina.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile04 = siteMapPathValue04 + nomeFile04;
			if ( (File.Exists(nomeFile04) == true) && PercorsoInterno(nomeFile04, siteMapPathValue04) )
			{
				String temp01 = hdnImmagineCondizioniNormaliTendina.Value.Substring((hdnImmagineCondizioniNormaliTendina.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile04, cartellaStiliDestinazione + "\\" + temp01, true);
			}
		}


		// hdnImmaginePassaggioMouseTendina
		if ( (hdnImmaginePassaggioMouseTendina.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue05 = Server.MapPath("/");
			if ( (siteMapPathValue05.EndsWith("/") || siteMapPathValue05.EndsWith("\\")) )
			{
				siteMapPathValue05 = siteMapPathValue05.Substring(0, siteMapPathValue05.Length - 1);
			}
			siteMapPathValue05 = siteMapPathValue05.Replace("/", "\\");
			String nomeFile05 = hdnImmaginePassaggioMouseTendina.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile05 = siteMapPathValue05 + nomeFile05;
			if ( (File.Exists(nomeFile05) == true) && PercorsoInterno(nomeFile05, siteMapPathValue05) )
			{
				String temp02 = hdnImmaginePassaggioMouseTendina.Value.Substring((hdnImmaginePassaggioMouseTendina.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile05, cartellaStiliDestinazione + "\\" + temp02, true);
			}
		}


		// hdnImmagineClickMouseTendina
		if ( (hdnImmagineClickMouseTendina.Value != "") )
		{
			// il path e' questo ma sostituendo i '/' con '\\' 
			String siteMapPathValue06 = Server.MapPath("/");
			if ( (siteMapPathValue06.EndsWith("/") || siteMapPathValue06.EndsWith("\\")) )
			{
				siteMapPathValue06 = siteMapPathValue06.Substring(0, siteMapPathValue06.Length - 1);
			}
			siteMapPathValue06 = siteMapPathValue06.Replace("/", "\\");
			String nomeFile06 = hdnImmagineClickMouseTendina.Value.Replace("/", "\\");

			// copio il file nella cartella relativa
			nomeFile06 = siteMapPathValue06 + nomeFile06;
			if ( (File.Exists(nomeFile06) == true) && PercorsoInterno(nomeFile06, siteMapPathValue06) )
			{
				String temp03 = hdnImmagineClickMouseTendina.Value.Substring((hdnImmagineClickMouseTendina.Value.LastIndexOf("/") + 1));
				File.Copy(nomeFile06, cartellaStiliDestinazione + "\\" + temp03, true);
			}
		}


	} // immaginiStiliCondivisi


	// verifica che il percorso risolto resti all'interno della cartella radice
	private bool PercorsoInterno(String percorso, String radice)
	{
		String radiceCompleta = Path.GetFullPath(radice).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return Path.GetFullPath(percorso).StartsWith(radiceCompleta, StringComparison.OrdinalIgnoreCase);
	}


	// gestione path immagini
	protected String GestionePathImmagini(String valore, String idSito)
	{
		String QueryStringURL = Request.ServerVariables["URL"];
		int iLocOpenFile = QueryStringURL.ToLower().Replace("\\", "/").IndexOf("symezacontrols/program/dialogs/cssmenu.aspx");
		if ( (iLocOpenFile > -1) )
		{
			// tolta la parte prima della cartella in questo path
			QueryStringURL = QueryStringURL.Substring(0, iLocOpenFile);
			if ( (QueryStringURL.StartsWith("/") || QueryStringURL.StartsWith("\\")) )
			{
				QueryStringURL = QueryStringURL.Substring(1);
			}
			if ( (QueryStringURL.EndsWith("/") || QueryStringURL.EndsWith("\\")) )
			{
				QueryStringURL = QueryStringURL.Substring(0, (QueryStringURL.Length - 1));
			}
		}


		// il path dell'immagine, fisico o virtuale che sia,
		// viene ridotto a quello giusto secondo convenzione usata
		// /File/S2/Media2005/immagine.gif

		// La stringa dell'immagine
		String imageString = valore;

		// gestione delle immagini
		// sistemazione del path immagine
		// Dal momento che non posso sapere stabilire se le risorse
		// sono ancora nella cartelle Media Link Templates e soprattutto
		// non so se c'e' al suo intero un altra cartella y2009 per esempio
		// mi baso sull'occorrenza di Media Link e Templates ed il path lo
		// reimposto di conseguenza
		if ( (imageString.IndexOf("Media") > -1) )
		{
			imageString = imageString.Substring(imageString.IndexOf("Media"));
		}
		else if ( (imageString.IndexOf("Link") > -1) )
		{
			imageString = imageString.Substring(imageString.IndexOf("Link"));
		}
		else if ( (imageString.IndexOf("Templates") > -1) )
		{
			imageString = imageString.Substring(imageString.IndexOf("Templates"));
		}

		// eseguo la composizione del path finale
		String nuovoNomeImmagine = String.Empty;
		if ( (QueryStringURL.Trim() == "") )
		{
			nuovoNomeImmagine = "";
		}
		else
		{
			nuovoNomeImmagine = "/" + QueryStringURL.Trim();
		}
		nuovoNomeImmagine = nuovoNomeImmagine + "/File/S" + idSito + "/" + imageString;
		return nuovoNomeImmagine;

	} // GestionePathImmagini 


} // CSSMenu
