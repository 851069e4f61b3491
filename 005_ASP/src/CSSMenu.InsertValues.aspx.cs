/*
 * Turns the style settings held in the page's hidden fields into a long series of calls to
 * InsertJOI_ProprietaCSS_CSS for one style record, IDCSS. Every call passes a numeric property
 * code, IDCSS, a value, the constant 2, one shared timestamp, the constant 0 and a trailing group
 * number; every call under one heading shares that group number. The bar groups 1, 2 and 12 are
 * always written. The hidden field hdnChkComposizioneSemplificata then picks one branch:
 * group-by-group calls for groups 3 to 11, or eight calls to InsertValuesMenuSemplificato followed
 * by copying menu-wide values into the per-group hidden fields. Either way the method ends by
 * leaving marker values in hidden fields for the next round trip.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;

public partial class SymeZaControls_Program_Dialogs_CSSMenu : System.Web.UI.Page
{
    // Sezione stili Menu  della Barra di Navigazione
    protected void InsertValuesMenu(int IDCSS)
    {
        // The timestamp is built once, so every call in this run receives the same string. In a
        // .NET custom format the "/" and ":" are the current culture's date and time separators,
        // not literal characters, so the text can differ between server cultures. The layout is
        // day first, month second, then a four-digit year and a 24-hour clock with seconds.
        string sData = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

        // Code 30 is sent twice per group, once with "pointer" and once with "hand". Groups 1 and
        // 2 get this pair on every call of the method. Groups 3 to 11 get it only in the detailed
        // branch. Group 12 never gets it here. The order of the two values differs between groups
        // ("pointer" first in groups 1, 2 and 11, "hand" first in groups 3 to 10), and nothing in
        // this method relies on that order.
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 1);
        // The second value of the pair for group 1 is sent unconditionally, like the first.
        // Whether two values under the same code and group can coexist depends on
        // InsertJOI_ProprietaCSS_CSS, which this method does not check.
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 1);

        // Barra	
        if (hdnColoreBarraMenuNavigazione.Value != "")
        {
            // The bar colour field feeds code 14 in three places: group 1 here, group 12 and group
            // 2 below. In the simplified branch it is also copied into six per-group background
            // fields. Clearing this one field therefore silences all three bar writes.
            InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreBarraMenuNavigazione.Value, 2, sData, 0, 1);
        }
        // Every optional property in this method uses the same test: a value is passed only when
        // the field's Value differs from the empty string. Whitespace is not trimmed, so a field
        // holding " " is passed through as it is.
        if (hdnAltezzaBarraMenuNavigazione.Value != "")
        {
            // The height field under code 42 goes to group 1 here and, with the same value, to
            // group 12 just below. Group 2 never receives a height.
            InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaBarraMenuNavigazione.Value, 2, sData, 0, 1);
        }

        // Group 12 repeats the colour and height tests already made for group 1 against the same
        // two fields. Both groups therefore receive identical values for codes 14 and 42. Group 12
        // additionally gets width (43) and the alignment value (23), but it gets no code 30 pair.
        if (hdnColoreBarraMenuNavigazione.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreBarraMenuNavigazione.Value, 2, sData, 0, 12);
        }
        if (hdnAltezzaBarraMenuNavigazione.Value != "")
        {
            InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaBarraMenuNavigazione.Value, 2, sData, 0, 12);
        }
        if (hdnLarghezzaBarraMenuNavigazione.Value != "")
        {
            // Width comes from its own bar field and is written only for group 12. Group 1 never
            // receives code 43 from this method, even when the width field is filled.
            InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaBarraMenuNavigazione.Value, 2, sData, 0, 12);
        }
        if (hdnAllineamentoMenuNavigazione.Value != "")
        {
            // hdnAllineamentoMenuNavigazione is passed under code 23, the same code that groups 3
            // to 10 later use for their character-alignment fields. Here the value sits only in
            // group 12.
            InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoMenuNavigazione.Value, 2, sData, 0, 12);
        }

        // Group 2 gets the code 30 pair unconditionally, just like group 1, before the branch on
        // the simplified flag. This means it is written in both modes.
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 2);
        InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 2);

        // Barra Trasparente
        if (hdnColoreBarraMenuNavigazione.Value != "")
        {
            // Group 2 takes only the bar colour, from the same field as groups 1 and 12. Its
            // height, width and alignment are never set by this method.
            InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreBarraMenuNavigazione.Value, 2, sData, 0, 2);
        }	

        // Only the exact string "1" selects the simplified branch. An empty field, "0" or any
        // other text runs the detailed group-by-group writes for groups 3 to 11 instead.
        if (hdnChkComposizioneSemplificata.Value != "1")
        {
            // Linea separazione tendine
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 11);
            // Group 11 is written only in the detailed branch. The simplified branch neither calls
            // InsertJOI_ProprietaCSS_CSS for group 11 nor passes 11 to
            // InsertValuesMenuSemplificato.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 11);
            if (hdnColoreTendineMenuNavigazione.Value != "")
            {
                // Code 48 takes the drop-down colour field for group 11. That same field's
                // non-empty state also gates the code 49 style value below, so without a colour no
                // style is sent.
                InsertJOI_ProprietaCSS_CSS(48, IDCSS, hdnColoreTendineMenuNavigazione.Value, 2, sData, 0, 11);		
            }

            // The style for code 49 has two sources. The hidden field is used first when it is
            // filled. Only when it is empty is the server drop-down cboStileLineaTendine
            // consulted. In both paths the colour field must also be non-empty, otherwise code 49
            // is skipped.
            if (hdnStileLineaTendinaMenu.Value != "")
            {
                if (hdnColoreTendineMenuNavigazione.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSS(49, IDCSS, hdnStileLineaTendinaMenu.Value, 2, sData, 0, 11);
                }
            }
            else
            {
                if (hdnColoreTendineMenuNavigazione.Value != "")
                {
                    // SelectedValue is read only in this fallback path. Its value is passed as is,
                    // with no check against a list of allowed styles.
                    string sStile = cboStileLineaTendine.SelectedValue;
                    // The empty-string test comes first and the null test second; both are plain
                    // comparisons, so the order does not cause an exception on null. Either an
                    // empty or a null selection skips code 49.
                    if (sStile != string.Empty && sStile != null)
                    {
                        InsertJOI_ProprietaCSS_CSS(49, IDCSS, sStile, 2, sData, 0, 11);
                    }
                }
            }
            if (hdnSpessoreStileLineaMenu.Value != "")
            {
                // Unlike code 49, the thickness under code 50 is not tied to the colour field. A
                // thickness can therefore be sent for group 11 even when no colour and no style
                // were sent.
                InsertJOI_ProprietaCSS_CSS(50, IDCSS, hdnSpessoreStileLineaMenu.Value, 2, sData, 0, 11);	
            }


            // Condizioni Normali Menu Orizzontale	
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 3);
            // Group 3 opens a run of about thirty optional writes. Groups 4, 5, 6, 7, 8, 9 and 10
            // repeat the same code order: 14, 42, 43, 44 to 47, 15, 51, 16, 17, 18, 19, 20, 22,
            // 21, 23, then 1 to 12. Only the source fields and the trailing group number change. A
            // change to one group usually has to be copied into the others.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 3);
            // Background colour for group 3 comes from its own field here. In the simplified
            // branch that field is overwritten with the bar colour after the simplified calls have
            // run.
            if (hdnColoreSfondoCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnAltezzaCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnLarghezzaCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnBordoSuperioreCondizioniNormaliMenu.Value != "")
            {
                // Codes 44 to 47 take four separate fields, named Superiore, Inferiore, Sinistro
                // and Destro, each tested on its own. Any subset can be sent, and a missing side
                // is simply not passed.
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnBordoInferioreCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnBordoSinistroCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnBordoDestroCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnImmagineCondizioniNormaliMenu.Value != "")
            {
                // MapPath("/") maps the site's root virtual path to a physical folder on the
                // server. The image field's value is then appended to that folder to test whether
                // the file is present before its path is passed on.
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    // One trailing separator is removed so that appending an image value that
                    // starts with a slash does not produce a doubled separator. Only a single
                    // character is trimmed; a root ending in two separators keeps one of them.
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                // Both the root and the image value are converted to backslashes so the joined
                // string uses one separator style for File.Exists.
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmagineCondizioniNormaliMenu.Value.Replace("/", "\\");
                // Worked case: a root of C:\site\ becomes C:\site, the value /img/a.gif becomes
                // \img\a.gif, and the join gives C:\site\img\a.gif. The value must begin with a
                // slash. Without one, img/a.gif would join to C:\siteimg\a.gif, which fails the
                // existence test and leads to the field being cleared.
                FolderCambiato = sMappingPath + FolderCambiato;
                // File.Exists returns false, rather than throwing, for a missing file, a malformed
                // path or a path the process cannot read. All three cases therefore fall into the
                // clearing branch below.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    // What is passed under code 15 is the untouched field value with its forward
                    // slashes, not the backslashed physical path that was built only for the
                    // existence test.
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineCondizioniNormaliMenu.Value, 2, sData, 0, 3);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoCondizioniNormaliBarra.Checked)
                    {
                        // The radio decides whether the visible text box is cleared as well. The
                        // same text box, txtImmagineSottofondoMenuNavigaz, is shared by all six
                        // image checks in groups 3 to 8, so a missing file in any of them can
                        // blank it.
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmagineCondizioniNormaliMenu.Value = "";
                    }
                    else
                    {
                        // Both arms of the radio test clear the hidden image field. A value that
                        // failed the existence check therefore does not survive into the page
                        // state sent back to the browser.
                        hdnImmagineCondizioniNormaliMenu.Value = "";
                    }
                }

            }
            if (hdnRipetizioneImmagineCondizioniNormaliMenu.Value != "")
            {
                // The repeat value under code 51 is sent whenever its own field is filled, even
                // when the image in the same group was just rejected and cleared. The repeat
                // setting can therefore exist without an image.
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnBordoSinistroImmagineCondizioniNormaliMenu.Value != "")
            {
                // The field value gets " 0" appended before being passed. For example, "10px" is
                // sent as "10px 0", so only the first part of the pair comes from the form. The
                // same suffix is used for code 16 in groups 3 to 10.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineCondizioniNormaliMenu.Value + " 0", 2, sData, 0, 3);
            }
            if (hdnAllineamentoImmagineCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnColoreCarattereCondizioniNormaliMenu.Value != "")
            {
                // Character colour, typeface and size use codes 18, 19 and 20 in that order. Each
                // is tested and sent on its own, with no dependency on the others.
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnTipoCarattereCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnDimensioneCarattereCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnFontWeightCondizioniNormaliMenu.Value != "")
            {
                // The weight field is passed before the style field, as code 22 and then 21. This
                // reversed numeric order is repeated in every group from 3 to 10.
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnFontStyleCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnAllineamentoCarattereCondizioniNormaliMenu.Value != "")
            {
                // The character alignment also uses code 23, the same code that group 12 takes
                // from hdnAllineamentoMenuNavigazione. The two values are kept apart only by their
                // group numbers.
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnColoreBorderTopCondizioniNormaliMenu.Value != "")
            {
                // Codes 1 to 12 follow the side names in the fields. Top uses 1, 2 and 3; Bottom
                // uses 4, 5 and 6; Left uses 7, 8 and 9; Right uses 10, 11 and 12. Within each
                // side the order is always colour field, type field, thickness field. Each of the
                // twelve is tested independently, so a side can get a colour with no type or
                // thickness.
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnTipoBorderTopCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnSpessoreBorderTopCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnColoreBorderBottomCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnTipoBorderBottomCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnSpessoreBorderBottomCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnColoreBorderLeftCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnTipoBorderLeftCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnSpessoreBorderLeftCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnColoreBorderRightCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnTipoBorderRightCondizioniNormaliMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }
            if (hdnSpessoreBorderRightCondizioniNormaliMenu.Value != "")
            {
                // This is the last write for group 3. Group 4 below follows the same sequence,
                // reading the PassaggioMouseMenu fields instead.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightCondizioniNormaliMenu.Value, 2, sData, 0, 3);
            }

            // Passaggio Mouse Menu Orizzontale
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 4);
            // Group 4 starts with its own code 30 pair, so each of groups 3 to 10 carries both
            // values independently of the others.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 4);
            // From here to the end of group 4, every field read is the PassaggioMouseMenu
            // counterpart of the group 3 field at the same position.
            if (hdnColoreSfondoPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnAltezzaPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnLarghezzaPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnBordoSuperiorePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperiorePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnBordoInferiorePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferiorePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnBordoSinistroPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnBordoDestroPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnImmaginePassaggioMouseMenu.Value != "")
            {
                // The existence check is rebuilt from scratch for each group, so the root is
                // mapped again each time. The same leading-slash requirement applies to
                // hdnImmaginePassaggioMouseMenu.
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmaginePassaggioMouseMenu.Value.Replace("/", "\\");
                FolderCambiato = sMappingPath + FolderCambiato;
                // A rejected image in group 4 affects only group 4's hidden field and the shared
                // text box. The group 3 image already passed, or already rejected, above is not
                // touched.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmaginePassaggioMouseMenu.Value, 2, sData, 0, 4);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoPassaggioMouseBarra.Checked)
                    {
                        // rdoPassaggioMouseBarra is a different radio from the one in group 3, but
                        // it clears the same shared text box, so the last group to reject an image
                        // decides whether the box ends up empty.
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmaginePassaggioMouseMenu.Value = "";
                    }
                    else
                    {
                        hdnImmaginePassaggioMouseMenu.Value = "";
                    }
                }
            }
            if (hdnRipetizioneImmaginePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmaginePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnBordoSinistroImmaginePassaggioMouseMenu.Value != "")
            {
                // Same " 0" suffix as group 3: an empty field sends nothing, and any non-empty
                // text, even text that already has two parts, gets " 0" added.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmaginePassaggioMouseMenu.Value + " 0", 2, sData, 0, 4);
            }
            if (hdnAllineamentoImmaginePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmaginePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnColoreCaratterePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCaratterePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnTipoCaratterePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCaratterePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnDimensioneCaratterePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCaratterePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnFontWeightPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnFontStylePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStylePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnAllineamentoCaratterePassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCaratterePassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnColoreBorderTopPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnTipoBorderTopPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnSpessoreBorderTopPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnColoreBorderBottomPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnTipoBorderBottomPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnSpessoreBorderBottomPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnColoreBorderLeftPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnTipoBorderLeftPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnSpessoreBorderLeftPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnColoreBorderRightPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnTipoBorderRightPassaggioMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }
            if (hdnSpessoreBorderRightPassaggioMouseMenu.Value != "")
            {
                // This is the last write for group 4. Group 5 repeats the sequence with the
                // ClickMouseMenu fields.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightPassaggioMouseMenu.Value, 2, sData, 0, 4);
            }

            // Click del mouse  Menu Orizzontale
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 5);
            // Group 5 gets its own code 30 pair before its optional properties.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 5);
            if (hdnColoreSfondoClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnAltezzaClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnLarghezzaClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnBordoSuperioreClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnBordoInferioreClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnBordoSinistroClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnBordoDestroClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnImmagineClickMouseMenu.Value != "")
            {
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmagineClickMouseMenu.Value.Replace("/", "\\");
                FolderCambiato = sMappingPath + FolderCambiato;
                // Group 5's image is checked against the disk exactly as in groups 3 and 4, using
                // hdnImmagineClickMouseMenu and the radio rdoClickMouseBarra.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineClickMouseMenu.Value, 2, sData, 0, 5);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoClickMouseBarra.Checked)
                    {
                        // The shared text box is cleared again here when this group's radio is
                        // checked, on top of any clearing already done by groups 3 or 4.
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmagineClickMouseMenu.Value = "";
                    }
                    else
                    {
                        hdnImmagineClickMouseMenu.Value = "";
                    }
                }
            }
            if (hdnRipetizioneImmagineClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnBordoSinistroImmagineClickMouseMenu.Value != "")
            {
                // Code 16 for group 5 also gets the " 0" suffix.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineClickMouseMenu.Value + " 0", 2, sData, 0, 5);
            }
            if (hdnAllineamentoImmagineClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnColoreCarattereClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnTipoCarattereClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnDimensioneCarattereClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnFontWeightClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnFontStyleClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnAllineamentoCarattereClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnColoreBorderTopClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnTipoBorderTopClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnSpessoreBorderTopClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnColoreBorderBottomClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnTipoBorderBottomClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnSpessoreBorderBottomClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnColoreBorderLeftClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnTipoBorderLeftClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnSpessoreBorderLeftClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnColoreBorderRightClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnTipoBorderRightClickMouseMenu.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightClickMouseMenu.Value, 2, sData, 0, 5);
            }
            if (hdnSpessoreBorderRightClickMouseMenu.Value != "")
            {
                // This is the last write for group 5, which closes the three menu groups (3 to 5).
                // Groups 6 to 8 below read the Tendina fields.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightClickMouseMenu.Value, 2, sData, 0, 5);
            }

            // Condizioni Normali Menu Tendina	
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 6);
            // Group 6's pair. From here on the Tendina fields are read, and some of them are read
            // again by groups 9 and 10.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 6);
            // The CondizioniNormaliTendina fields read in group 6 are read again, one for one, by
            // groups 9 and 10. Any value set here therefore appears three times, once under each
            // of groups 6, 9 and 10.
            if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnAltezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnImmagineCondizioniNormaliTendina.Value != "")
            {
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmagineCondizioniNormaliTendina.Value.Replace("/", "\\");
                FolderCambiato = sMappingPath + FolderCambiato;
                // This check is the only existence test applied to
                // hdnImmagineCondizioniNormaliTendina. Groups 9 and 10 later read the same field
                // without checking the disk. So group 6 must run before them: a missing file
                // cleared here keeps code 15 out of groups 9 and 10 as well.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    // The value passed here is the same one that groups 9 and 10 pass under code
                    // 15, provided it survives this test.
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 6);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoCondizioniNormaliTendina.Checked)
                    {
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmagineCondizioniNormaliTendina.Value = "";
                    }
                    else
                    {
                        // Clearing the field here is what stops groups 9 and 10 from passing a
                        // path to a missing file. If these blocks were reordered, they would see
                        // the uncleared value.
                        hdnImmagineCondizioniNormaliTendina.Value = "";
                    }
                }
            }
            if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, sData, 0, 6);
            }
            if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnFontWeightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnFontStyleCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }
            if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 6);
            }

            // Passaggio Mouse Menu Tendina
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 7);
            // Group 7's pair. Group 7 reads only PassaggioMouseTendina fields and shares none of
            // them with later groups.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 7);
            if (hdnColoreSfondoPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnAltezzaPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnLarghezzaPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnBordoSuperiorePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperiorePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnBordoInferiorePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferiorePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnBordoSinistroPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnBordoDestroPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnImmaginePassaggioMouseTendina.Value != "")
            {
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmaginePassaggioMouseTendina.Value.Replace("/", "\\");
                FolderCambiato = sMappingPath + FolderCambiato;
                // Group 7's own image check, with radio rdoPassaggioMouseTendina deciding whether
                // the shared text box is also cleared.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmaginePassaggioMouseTendina.Value, 2, sData, 0, 7);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoPassaggioMouseTendina.Checked)
                    {
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmaginePassaggioMouseTendina.Value = "";
                    }
                    else
                    {
                        hdnImmaginePassaggioMouseTendina.Value = "";
                    }
                }
            }
            if (hdnRipetizioneImmaginePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmaginePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnBordoSinistroImmaginePassaggioMouseTendina.Value != "")
            {
                // The PassaggioMouseTendina value for code 16 gets the same " 0" suffix.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmaginePassaggioMouseTendina.Value + " 0", 2, sData, 0, 7);
            }
            if (hdnAllineamentoImmaginePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmaginePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnColoreCaratterePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCaratterePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnTipoCaratterePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCaratterePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnDimensioneCaratterePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCaratterePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnFontWeightPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnFontStylePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStylePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnAllineamentoCaratterePassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCaratterePassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnColoreBorderTopPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnTipoBorderTopPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnSpessoreBorderTopPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnColoreBorderBottomPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnTipoBorderBottomPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnSpessoreBorderBottomPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnColoreBorderLeftPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnTipoBorderLeftPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnSpessoreBorderLeftPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnColoreBorderRightPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnTipoBorderRightPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }
            if (hdnSpessoreBorderRightPassaggioMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightPassaggioMouseTendina.Value, 2, sData, 0, 7);
            }

            // Click Mouse Menu Tendina
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 8);
            // Group 8's pair, the last of the groups that have their own per-state fields.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 8);
            if (hdnColoreSfondoClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnAltezzaClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnLarghezzaClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnBordoSuperioreClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnBordoInferioreClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnBordoSinistroClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnBordoDestroClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnImmagineClickMouseTendina.Value != "")
            {
                string sMappingPath = Server.MapPath("/");
                // verifico se finisce con '/' oppure '\'
                if (sMappingPath.EndsWith("/") || sMappingPath.EndsWith("\\"))
                {
                    sMappingPath = sMappingPath.Substring(0, sMappingPath.Length - 1);
                }
                    						
                sMappingPath = sMappingPath.Replace("/", "\\");
                string FolderCambiato = hdnImmagineClickMouseTendina.Value.Replace("/", "\\");
                FolderCambiato = sMappingPath + FolderCambiato;
                // Group 8's image check is the last existence test in the method. After it, code
                // 15 is passed without any disk check.
                if (System.IO.File.Exists(FolderCambiato))
                {
                    InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineClickMouseTendina.Value, 2, sData, 0, 8);
                }
                else
                {
                    // se è stato impostato l'attributo Nessuna allora cancello i riferimenti all'immagine di sfondo
                    if (rdoClickMouseTendina.Checked)
                    {
                        // rdoClickMouseTendina clears the shared text box, as the five earlier
                        // radios do.
                        txtImmagineSottofondoMenuNavigaz.Value = "";
                        hdnImmagineClickMouseTendina.Value = "";
                    }
                    else
                    {
                        hdnImmagineClickMouseTendina.Value = "";
                    }
                }
            }
            if (hdnRipetizioneImmagineClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnBordoSinistroImmagineClickMouseTendina.Value != "")
            {
                // Code 16 for group 8 follows the same " 0" rule as groups 3 to 7.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineClickMouseTendina.Value + " 0", 2, sData, 0, 8);
            }
            if (hdnAllineamentoImmagineClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnColoreCarattereClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnTipoCarattereClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnDimensioneCarattereClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnFontWeightClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnFontStyleClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnAllineamentoCarattereClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnColoreBorderTopClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnTipoBorderTopClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnSpessoreBorderTopClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnColoreBorderBottomClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnTipoBorderBottomClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnSpessoreBorderBottomClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnColoreBorderLeftClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnTipoBorderLeftClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnSpessoreBorderLeftClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnColoreBorderRightClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnTipoBorderRightClickMouseTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightClickMouseTendina.Value, 2, sData, 0, 8);
            }
            if (hdnSpessoreBorderRightClickMouseTendina.Value != "")
            {
                // This is the last write for group 8. Groups 9 and 10 below have no fields of
                // their own and reuse group 6's inputs.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightClickMouseTendina.Value, 2, sData, 0, 8);
            }

            // Condizioni Normali Voci Tendina	
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 9);
            // Group 9 has its own code 30 pair even though all of its other values are borrowed
            // from group 6.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 9);
            // Each test from here to the end of group 9 reads a CondizioniNormaliTendina field,
            // the same one group 6 read. Groups 6 and 9 differ only in the trailing group number,
            // except for the image, whose field may have been cleared in between.
            if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnAltezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnImmagineCondizioniNormaliTendina.Value != "")
            {
                // No MapPath or File.Exists here. The value passed is whatever group 6's check
                // left in the field: the original path if the file was found, otherwise empty,
                // which skips this call.
                InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
            {
                // Group 9 appends " 0" to the same group 6 field, so groups 6, 9 and 10 all
                // receive the same two-part value.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, sData, 0, 9);
            }
            if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnFontWeightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnFontStyleCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }
            if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                // This is the last write for group 9. Group 10 below repeats it exactly with
                // trailing number 10.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 9);
            }

            // Condizioni Normali Voci Tendina Esistenti	
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "hand", 2, sData, 0, 10);
            // Group 10's pair. Apart from the trailing number, group 10's calls are the same as
            // group 9's.
            InsertJOI_ProprietaCSS_CSS(30, IDCSS, "pointer", 2, sData, 0, 10);
            // Like group 9, group 10 reads only the CondizioniNormaliTendina fields, so it cannot
            // be styled differently from groups 6 and 9 through this method.
            if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(14, IDCSS, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnAltezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(42, IDCSS, hdnAltezzaCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(43, IDCSS, hdnLarghezzaCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(44, IDCSS, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(45, IDCSS, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(46, IDCSS, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(47, IDCSS, hdnBordoDestroCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnImmagineCondizioniNormaliTendina.Value != "")
            {
                // Code 15 for group 10 again relies on group 6's earlier existence check, with no
                // disk check of its own.
                InsertJOI_ProprietaCSS_CSS(15, IDCSS, hdnImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(51, IDCSS, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
            {
                // The same " 0" suffix is applied a third time to the same field value.
                InsertJOI_ProprietaCSS_CSS(16, IDCSS, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, sData, 0, 10);
            }
            if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(17, IDCSS, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(18, IDCSS, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(19, IDCSS, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(20, IDCSS, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnFontWeightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(22, IDCSS, hdnFontWeightCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnFontStyleCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(21, IDCSS, hdnFontStyleCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(23, IDCSS, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(1, IDCSS, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(2, IDCSS, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(3, IDCSS, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(4, IDCSS, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(5, IDCSS, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(6, IDCSS, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(7, IDCSS, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(8, IDCSS, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(9, IDCSS, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(10, IDCSS, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
            {
                InsertJOI_ProprietaCSS_CSS(11, IDCSS, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
            if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
            {
                // This is the last call of the detailed branch. Control then goes to the final
                // marker assignments shared with the simplified branch.
                InsertJOI_ProprietaCSS_CSS(12, IDCSS, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, sData, 0, 10);
            }
    }
        else
        {
            // Se è stata scelta la composizione semplificata, gli stili del menu nelle varie condizioni devono avere
            // gli stessi valori degli attributi inseriti nelle proprietà dello stile del blocco "MenùNavigazione"
            // che è la quarta casistica visto che l'index iniziam dal 3

            // Condizioni Normali Menu Orizzontale
            InsertValuesMenuSemplificato(IDCSS, 3);	
            // Passaggio Mouse Menu Orizzontale
            InsertValuesMenuSemplificato(IDCSS, 4);
            // Click del mouse  Menu Orizzontale 
            InsertValuesMenuSemplificato(IDCSS, 5);
            // Condizioni Normali Menu Tendina
            InsertValuesMenuSemplificato(IDCSS, 6);
            // Passaggio Mouse Menu Tendina
            InsertValuesMenuSemplificato(IDCSS, 7);
            // Click Mouse Menu Tendina
            InsertValuesMenuSemplificato(IDCSS, 8);
            // Condizioni Normali Voci Tendina
            InsertValuesMenuSemplificato(IDCSS, 9);
            // Condizioni Normali Voci Tendina Esistenti
            InsertValuesMenuSemplificato(IDCSS, 10);

            // Imposto i valori del colore dello sfongo per le varie condizioni
            if (hdnColoreBarraMenuNavigazione.Value != "")
            {
                // These copies run after the eight InsertValuesMenuSemplificato calls, so those
                // calls could not have seen the copied values in the per-group fields. They change
                // only what the page holds afterwards. A later save with the simplified flag
                // cleared would then read these values in the detailed branch.
                hdnColoreSfondoCondizioniNormaliMenu.Value = hdnColoreBarraMenuNavigazione.Value;
                // The same bar colour goes into six per-group fields: the normal, hover and click
                // fields for both Menu and Tendina. Groups 9 and 10 have no fields of their own;
                // they read the CondizioniNormaliTendina fields, so they pick this colour up too.
                hdnColoreSfondoPassaggioMouseMenu.Value = hdnColoreBarraMenuNavigazione.Value;
                hdnColoreSfondoClickMouseMenu.Value = hdnColoreBarraMenuNavigazione.Value;
                hdnColoreSfondoCondizioniNormaliTendina.Value = hdnColoreBarraMenuNavigazione.Value;
                hdnColoreSfondoPassaggioMouseTendina.Value = hdnColoreBarraMenuNavigazione.Value;
                hdnColoreSfondoClickMouseTendina.Value = hdnColoreBarraMenuNavigazione.Value;
            }
            // The source is hdnColoreCarattereMenuNavigazione, a field this method only reads.
            // When it is empty, the six targets keep whatever they held before.
            if (hdnColoreCarattereMenuNavigazione.Value != "")
            {
                hdnColoreCarattereCondizioniNormaliMenu.Value = hdnColoreCarattereMenuNavigazione.Value;
                hdnColoreCaratterePassaggioMouseMenu.Value = hdnColoreCarattereMenuNavigazione.Value;
                hdnColoreCarattereClickMouseMenu.Value = hdnColoreCarattereMenuNavigazione.Value;
                hdnColoreCarattereCondizioniNormaliTendina.Value = hdnColoreCarattereMenuNavigazione.Value;
                hdnColoreCaratterePassaggioMouseTendina.Value = hdnColoreCarattereMenuNavigazione.Value;
                hdnColoreCarattereClickMouseTendina.Value = hdnColoreCarattereMenuNavigazione.Value;
            }
            // The typeface copy follows the same rule: a filled source overwrites all six
            // per-group fields, and an empty source leaves all six as they were.
            if (hdnTipoCarattereMenu.Value != "")
            {
                hdnTipoCarattereCondizioniNormaliMenu.Value = hdnTipoCarattereMenu.Value;
                hdnTipoCaratterePassaggioMouseMenu.Value = hdnTipoCarattereMenu.Value;
                hdnTipoCarattereClickMouseMenu.Value = hdnTipoCarattereMenu.Value;
                hdnTipoCarattereCondizioniNormaliTendina.Value = hdnTipoCarattereMenu.Value;
                hdnTipoCaratterePassaggioMouseTendina.Value = hdnTipoCarattereMenu.Value;
                hdnTipoCarattereClickMouseTendina.Value = hdnTipoCarattereMenu.Value;
            }
            // Size is copied into the same six targets. Because each property is tested
            // separately, a single save can overwrite some properties and leave others untouched.
            if (hdnDimensioneCarattereMenu.Value != "")
            {
                hdnDimensioneCarattereCondizioniNormaliMenu.Value = hdnDimensioneCarattereMenu.Value;
                hdnDimensioneCaratterePassaggioMouseMenu.Value = hdnDimensioneCarattereMenu.Value;
                hdnDimensioneCarattereClickMouseMenu.Value = hdnDimensioneCarattereMenu.Value;
                hdnDimensioneCarattereCondizioniNormaliTendina.Value = hdnDimensioneCarattereMenu.Value;
                hdnDimensioneCaratterePassaggioMouseTendina.Value = hdnDimensioneCarattereMenu.Value;
                hdnDimensioneCarattereClickMouseTendina.Value = hdnDimensioneCarattereMenu.Value;
            }
            // The weight copy mirrors the codes 22 fields used in the detailed branch.
            if (hdnFontWeightMenu.Value != "")
            {
                hdnFontWeightCondizioniNormaliMenu.Value = hdnFontWeightMenu.Value;
                hdnFontWeightPassaggioMouseMenu.Value = hdnFontWeightMenu.Value;
                hdnFontWeightClickMouseMenu.Value = hdnFontWeightMenu.Value;
                hdnFontWeightCondizioniNormaliTendina.Value = hdnFontWeightMenu.Value;
                hdnFontWeightPassaggioMouseTendina.Value = hdnFontWeightMenu.Value;
                hdnFontWeightClickMouseTendina.Value = hdnFontWeightMenu.Value;
            }
            // The style copy mirrors the code 21 fields used in the detailed branch.
            if (hdnFontStyleMenu.Value != "")
            {
                hdnFontStyleCondizioniNormaliMenu.Value = hdnFontStyleMenu.Value;
                hdnFontStylePassaggioMouseMenu.Value = hdnFontStyleMenu.Value;
                hdnFontStyleClickMouseMenu.Value = hdnFontStyleMenu.Value;
                hdnFontStyleCondizioniNormaliTendina.Value = hdnFontStyleMenu.Value;
                hdnFontStylePassaggioMouseTendina.Value = hdnFontStyleMenu.Value;
                hdnFontStyleClickMouseTendina.Value = hdnFontStyleMenu.Value;
            }
            // This is the last copy. Alignment lands in the per-group fields that code 23 reads in
            // groups 3 to 10. It does not reach hdnAllineamentoMenuNavigazione, which group 12
            // reads.
            if (hdnAllineamentoCarattereMenu.Value != "")
            {
                hdnAllineamentoCarattereCondizioniNormaliMenu.Value = hdnAllineamentoCarattereMenu.Value;
                hdnAllineamentoCaratterePassaggioMouseMenu.Value = hdnAllineamentoCarattereMenu.Value;
                hdnAllineamentoCarattereClickMouseMenu.Value = hdnAllineamentoCarattereMenu.Value;
                hdnAllineamentoCarattereCondizioniNormaliTendina.Value = hdnAllineamentoCarattereMenu.Value;
                hdnAllineamentoCaratterePassaggioMouseTendina.Value = hdnAllineamentoCarattereMenu.Value;
                hdnAllineamentoCarattereClickMouseTendina.Value = hdnAllineamentoCarattereMenu.Value;
            }
        }

        // These three assignments run after either branch, but only if every earlier call returned
        // normally. An exception from any InsertJOI_ProprietaCSS_CSS or
        // InsertValuesMenuSemplificato call skips them.
        hdnSecondTime.Value = "1";
        // hdnSaveCSS is emptied after the writes, so the value that was in it before this run is
        // not carried into the page sent back.
        hdnSaveCSS.Value = "";
        // The record number is stored as text with Convert.ToString(int). For example, IDCSS 57
        // becomes "57", so the next round trip can tell which record was just written.
        hdnIDCSS.Value = Convert.ToString(IDCSS);
    }
}
