/*
 * Saves the menu style settings held in the page's hidden fields as rows of the shared style
 * record IDCSSCond, with one InsertJOI_ProprietaCSS_CSSCondivisi call per setting. Each call
 * passes a property code, the record id, the value, the constants 2 and 0, one timestamp shared by
 * the whole save, and a last argument that groups the rows into sections 1 to 12. A field is
 * written only when it is not exactly empty, while the "pointer" and "hand" cursor values are
 * written for their sections on every run. hdnChkComposizioneSemplificata decides whether sections
 * 3 to 11 are written field by field or whether sections 3 to 10 are handed to
 * InsertValuesMenuSemplificatoCondiviso. Only after all of these calls return does the method
 * update hdnSecondTime, hdnSaveCSS and hdnIDCSSCond.
 */
#pragma warning disable 1591

// Not in namespace ASP: this is one partial class with the other CSSMenu files, which call InsertValuesCondivisiMenu
    
    
    /// <summary>
    ///SymeZaControls_Program_Dialogs_CSSMenu
    ///</summary>
    public partial class SymeZaControls_Program_Dialogs_CSSMenu : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Takes the id of the shared style record that every row written below is attached to. The
        /// id is not checked, so zero or a negative number goes unchanged into each insert call and
        /// into hdnIDCSSCond at the end. The method returns nothing; its only effects are the
        /// insert calls and the three hidden fields it sets last. Nothing here stops a second call
        /// with the same id from repeating every insert under a newer timestamp.
        /// </summary>
        protected void InsertValuesCondivisiMenu(int IDCSSCond)
        {
            // Read once, before any write, so every row from this call carries the same text. The
            // pattern gives a two-digit day and month, a four-digit year and a 24-hour clock with
            // seconds. In .NET custom format strings '/' and ':' stand for the current culture's
            // date and time separators, so under a culture whose date separator is '.' the text
            // has dots, not slashes. The value is passed as a string, not as a DateTime, so
            // anything that parses it later must expect this layout.
            string dataOra = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            //cursore barra menù navigazione
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 1);
            // Second cursor row for section 1, sent with the same code 30 as the "pointer" row
            // above it. Neither call tests a page field, so section 1 gets both values on every
            // run. Every cursor pair in this method follows the same two-call pattern for its own
            // section, except section 12, which gets no code-30 rows here.
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 1);

            //colore background barra menù navigazione
            if (hdnColoreBarraMenuNavigazione.Value != "")
            {
                // Only a value that is exactly "" skips the write. The test compares with the
                // empty string alone, so a value of spaces passes and is stored as it is. The same
                // hidden field feeds section 12 and section 2 further down, so one colour entered
                // on the page yields up to three code-14 rows.
                InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreBarraMenuNavigazione.Value, 2, dataOra, 0, 1);
            }

            //altezza barra menù navigazione
            if (hdnAltezzaBarraMenuNavigazione.Value != "")
            {
                // Code 42 goes with every height field in this method, whatever the section. This
                // field is written to section 1 here and to section 12 just below, so both rows
                // hold the same text. When the field is empty, both writes are skipped together
                // because they test the same value.
                InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaBarraMenuNavigazione.Value, 2, dataOra, 0, 1);
            }

            //colore background barra menù navigazione -- selezionato
            if (hdnColoreBarraMenuNavigazione.Value != "")
            {
                // Same field, code and timestamp as the section-1 colour write. Only the last
                // argument changes, to 12. Sections are not written in number order: 1 first, then
                // 12, then 2, and after that 11 and 3 to 10 inside the branch below.
                InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreBarraMenuNavigazione.Value, 2, dataOra, 0, 12);
            }

            //altezza barra menù navigazione selezionata
            if (hdnAltezzaBarraMenuNavigazione.Value != "")
            {
                // Height for section 12 repeats the section-1 height write with the last argument
                // changed. If hdnAltezzaBarraMenuNavigazione holds "30px", for example, sections 1
                // and 12 each get a code-42 row with "30px".
                InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaBarraMenuNavigazione.Value, 2, dataOra, 0, 12);
            }

            //larghezza barra menù navigazione selezionata
            if (hdnLarghezzaBarraMenuNavigazione.Value != "")
            {
                // Width is written for section 12 only. Section 1 gets no code-43 row from this
                // method, so a width entered on the page appears only under section 12.
                InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaBarraMenuNavigazione.Value, 2, dataOra, 0, 12);
            }

            //allineamento barra menù navigazione selezionata
            if (hdnAllineamentoMenuNavigazione.Value != "")
            {
                // Code 23 is also used for text alignment in the drop-down sections below. Here it
                // carries hdnAllineamentoMenuNavigazione and, like width, reaches section 12 only.
                InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoMenuNavigazione.Value, 2, dataOra, 0, 12);
            }

            //cursore barra menù navigazione selezionata
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 2);
            // Cursor pair for section 2, written whether or not any section-2 field is filled.
            // Section 2 otherwise receives only the bar colour below.
            InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 2);

            //colore tendina nome barra
            if (hdnColoreBarraMenuNavigazione.Value != "")
            {
                // Third use of hdnColoreBarraMenuNavigazione. For a non-empty value, sections 1,
                // 12 and 2 each get a code-14 row with it, in that order.
                InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreBarraMenuNavigazione.Value, 2, dataOra, 0, 2);
            }

            // Only the exact string "1" selects the simplified branch. An empty field, "0", "true"
            // or " 1" all take the full branch. The full branch writes each field separately for
            // section 11 and sections 3 to 10. The other branch hands sections 3 to 10 to
            // InsertValuesMenuSemplificatoCondiviso and writes nothing for section 11. Sections 1,
            // 2 and 12 above are written the same way in both cases.
            if (hdnChkComposizioneSemplificata.Value != "1")
            {
                //cursore barra menù navigazione
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 11);
                // Cursor pair for section 11. Section 11 is written only on this branch, so in
                // simplified mode it gets no rows at all from this method, including no cursor
                // rows.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 11);

                //colore linea tendine navigazione
                if (hdnColoreTendineMenuNavigazione.Value != "")
                {
                    // Code 48 carries the drop-down line colour for section 11. The same colour
                    // field also gates the line-style writes just below, so an empty colour drops
                    // both the colour row and any style row, while the thickness row further down
                    // can still be written.
                    InsertJOI_ProprietaCSS_CSSCondivisi(48, IDCSSCond, hdnColoreTendineMenuNavigazione.Value, 2, dataOra, 0, 11);
                }

                //stile linea tendine navigazione
                if (hdnStileLineaTendinaMenu.Value != "")
                {
                    // A style from the hidden field is stored only when a line colour is also
                    // present. If the style field is filled but the colour is empty, nothing is
                    // written under code 49, and the combo box is not read either: the else branch
                    // depends on the style field being empty, not on this write being skipped.
                    if (hdnColoreTendineMenuNavigazione.Value != "")
                    {
                        // The value goes in as received from the hidden field. Nothing here
                        // compares it with the options offered by cboStileLineaTendine.
                        InsertJOI_ProprietaCSS_CSSCondivisi(49, IDCSSCond, hdnStileLineaTendinaMenu.Value, 2, dataOra, 0, 11);
                    }
                }
                else
                {
                    // Fallback path: the hidden style field is empty, so the style comes from the
                    // cboStileLineaTendine selection, again only when a colour has been given.
                    // Example: style field "", colour "#000000" and selection "dashed" give one
                    // code-49 row holding "dashed". With colour "", no row is written whatever the
                    // selection.
                    if (hdnColoreTendineMenuNavigazione.Value != "")
                    {
                        // Copied into a local so the emptiness test and the write below use the
                        // same value.
                        string cboStoreStyleBorder = cboStileLineaTendine.SelectedValue;

                        // Both an empty and a null selection are rejected. Comparing null with
                        // string.Empty does not throw, so the order of the two tests makes no
                        // difference. Any other text, including spaces, is stored under code 49
                        // for section 11.
                        if (cboStoreStyleBorder != string.Empty && cboStoreStyleBorder != null)
                        {
                            // On this path at most one code-49 row is written for section 11,
                            // since the hidden-field write above and this one are on opposite
                            // sides of the same if.
                            InsertJOI_ProprietaCSS_CSSCondivisi(49, IDCSSCond, cboStoreStyleBorder, 2, dataOra, 0, 11);
                        }
                    }
                }

                //spessore linea tendine navigazione
                if (hdnSpessoreStileLineaMenu.Value != "")
                {
                    // Thickness under code 50 is not tied to the colour field, unlike code 49.
                    // Section 11 can therefore hold a thickness row with no colour or style row
                    // beside it.
                    InsertJOI_ProprietaCSS_CSSCondivisi(50, IDCSSCond, hdnSpessoreStileLineaMenu.Value, 2, dataOra, 0, 11);
                }

                #region Tendine

                //cursore della tendina del menu
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 3);
                // From here to the end of the branch each section follows one layout: the two
                // cursor rows, then background colour, height, width, the four border fields, the
                // image fields, the font fields, text alignment and the twelve per-side border
                // fields. Sections 3, 4 and 5 read the CondizioniNormaliMenu, PassaggioMouseMenu
                // and ClickMouseMenu field families.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 3);

                //colore sfondo tendina condizioni normali
                if (hdnColoreSfondoCondizioniNormaliMenu.Value != "")
                {
                    // Section 3 reads the CondizioniNormaliMenu fields. Sections 4 and 5 use the
                    // same codes with their own field families, so a property added to one of
                    // these sections needs a matching block in the other two to stay in step.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }
                //altezza tendina condizioni normali
                if (hdnAltezzaCondizioniNormaliMenu.Value != "")
                {
                    // Same code 42 as the bar heights above; the last argument 3 is what separates
                    // this row from them.
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }
                //larghezza tendina condizioni normali
                if (hdnLarghezzaCondizioniNormaliMenu.Value != "")
                {
                    // Code 43 goes with every width field in this method. Here it takes
                    // hdnLarghezzaCondizioniNormaliMenu for section 3.
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }
                //bordo superiore tendina condizioni normali
                if (hdnBordoSuperioreCondizioniNormaliMenu.Value != "")
                {
                    // In every section, codes 44 to 47 go with the BordoSuperiore, BordoInferiore,
                    // BordoSinistro and BordoDestro fields in that order. They are separate from
                    // the per-side colour, type and thickness codes 1 to 12 written later in the
                    // section, so one side can receive rows under both schemes.
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //bordo inferiore tendina condizioni normali
                if (hdnBordoInferioreCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //bordo sinistro tendina condizioni normali
                if (hdnBordoSinistroCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //bordo destro tendina condizioni normali
                if (hdnBordoDestroCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //immagine all'interno della tendina
                if (hdnImmagineCondizioniNormaliMenu.Value != "")
                {
                    // Code 15 takes the image field as typed. No path handling is done here, and
                    // the value is stored exactly as the hidden field holds it.
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //ripetizione immagine all'interno della tendina
                if (hdnRipetizioneImmagineCondizioniNormaliMenu.Value != "")
                {
                    // Code 51 goes with every image-repeat field, written whether or not an image
                    // was given above, since each field is tested only against itself.
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineCondizioniNormaliMenu.Value != "")
                {
                    // " 0" is appended before storing: a field holding "10px" is written as "10px
                    // 0", and one holding "5" as "5 0". There is no check for a value that already
                    // has two tokens, so "10px 20px" becomes "10px 20px 0". Every code-16 write in
                    // this method adds the same suffix.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineCondizioniNormaliMenu.Value + " 0", 2, dataOra, 0, 3);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineCondizioniNormaliMenu.Value != "")
                {
                    // Image alignment uses code 17, which is separate from code 23 used for text
                    // alignment a few blocks below, so a section can hold one of each.
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereCondizioniNormaliMenu.Value != "")
                {
                    // Codes 18, 19 and 20 carry the font colour, font type and font size fields,
                    // in that order, in every section of this method.
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereCondizioniNormaliMenu.Value != "")
                {
                    // The size is passed as the text in the field. No unit is added here, unlike
                    // the " 0" suffix on code 16, so "12" and "12px" are stored as they arrive.
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightCondizioniNormaliMenu.Value != "")
                {
                    // Font weight goes under code 22 and font style, just below, under 21. Every
                    // section pairs them the same way, writing 22 before 21.
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //allineamento testo tendina condizioni normali
                if (hdnAllineamentoCarattereCondizioniNormaliMenu.Value != "")
                {
                    // Text alignment for section 3 under code 23, the same code that carries the
                    // bar alignment for section 12 above.
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderTopCondizioniNormaliMenu.Value != "")
                {
                    // Codes 1 to 12 follow a fixed per-side pattern: top colour, type and
                    // thickness are 1, 2 and 3; bottom 4, 5 and 6; left 7, 8 and 9; right 10, 11
                    // and 12. For example, hdnSpessoreBorderLeftCondizioniNormaliMenu goes with 9.
                    // These codes sit in the first argument; the section numbers 10 to 12 in the
                    // last argument are a separate set of values.
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderTopCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderTopCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderBottomCondizioniNormaliMenu.Value != "")
                {
                    // Bottom edge starts at code 4, right after the three top-edge codes. Each of
                    // the twelve per-side fields is tested on its own, so a colour can be stored
                    // for an edge that has no type or thickness row.
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderBottomCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderBottomCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderLeftCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderLeftCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderLeftCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderRightCondizioniNormaliMenu.Value != "")
                {
                    // Right-edge colour uses code 10. In the first argument that is a property
                    // code; the same number in the last argument selects section 10.
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderRightCondizioniNormaliMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderRightCondizioniNormaliMenu.Value != "")
                {
                    // Last write for section 3. The cursor pair for section 4 follows with no
                    // other step between sections.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightCondizioniNormaliMenu.Value, 2, dataOra, 0, 3);
                }

                //cursore della tendina del menu -- passaggio mouse
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 4);
                // Section 4 repeats section 3's layout with the PassaggioMouseMenu fields. Each
                // field is tested separately, so hover values left empty produce no rows even when
                // section 3 has them.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 4);

                //colore sfondo tendina passaggio mouse
                if (hdnColoreSfondoPassaggioMouseMenu.Value != "")
                {
                    // Background colour for section 4 under code 14. An empty hover colour writes
                    // nothing here, and this method copies no value from section 3 in its place.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }
                //altezza tendina passaggio mouse
                if (hdnAltezzaPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }
                //larghezza tendina passaggio mouse
                if (hdnLarghezzaPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }
                //bordo superiore tendina passaggio mouse
                if (hdnBordoSuperiorePassaggioMouseMenu.Value != "")
                {
                    // Border fields 44 to 47 for section 4 use the PassaggioMouseMenu names in the
                    // same order as section 3.
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperiorePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //bordo inferiore tendina passaggio mouse
                if (hdnBordoInferiorePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferiorePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //bordo sinistro tendina passaggio mouse
                if (hdnBordoSinistroPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //bordo destro tendina passaggio mouse
                if (hdnBordoDestroPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //immagine all'interno della tendina
                if (hdnImmaginePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmaginePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmaginePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmaginePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmaginePassaggioMouseMenu.Value != "")
                {
                    // Same " 0" suffix as in section 3: "8px" is stored as "8px 0" for section 4.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmaginePassaggioMouseMenu.Value + " 0", 2, dataOra, 0, 4);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmaginePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmaginePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCaratterePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCaratterePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCaratterePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCaratterePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCaratterePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCaratterePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightPassaggioMouseMenu.Value != "")
                {
                    // Weight 22 before style 21, as in section 3.
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStylePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStylePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //allineamento testo tendina passaggio mouse
                if (hdnAllineamentoCaratterePassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCaratterePassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderTopPassaggioMouseMenu.Value != "")
                {
                    // Per-side codes 1 to 12 restart for section 4 and match the pattern above
                    // edge for edge.
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderTopPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderTopPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderBottomPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderBottomPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderBottomPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderLeftPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderLeftPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderLeftPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderRightPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderRightPassaggioMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderRightPassaggioMouseMenu.Value != "")
                {
                    // Last write for section 4. Section 5 starts with its own cursor pair.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightPassaggioMouseMenu.Value, 2, dataOra, 0, 4);
                }

                //cursore della tendina del menu -- click mouse
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 5);
                // Section 5 uses the ClickMouseMenu fields with the same codes and layout as
                // sections 3 and 4.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 5);

                //colore sfondo tendina click mouse
                if (hdnColoreSfondoClickMouseMenu.Value != "")
                {
                    // Click-state background colour under code 14. Only the last argument 5
                    // separates it from the colour rows of sections 3 and 4.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoClickMouseMenu.Value, 2, dataOra, 0, 5);
                }
                //altezza tendina click mouse
                if (hdnAltezzaClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaClickMouseMenu.Value, 2, dataOra, 0, 5);
                }
                //larghezza tendina click mouse
                if (hdnLarghezzaClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaClickMouseMenu.Value, 2, dataOra, 0, 5);
                }
                //bordo superiore tendina click mouse
                if (hdnBordoSuperioreClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //bordo inferiore tendina click mouse
                if (hdnBordoInferioreClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //bordo sinistro tendina click mouse
                if (hdnBordoSinistroClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //bordo destro tendina click mouse
                if (hdnBordoDestroClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //immagine all'interno della tendina
                if (hdnImmagineClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmagineClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineClickMouseMenu.Value != "")
                {
                    // Code-16 write for section 5; "0px" becomes "0px 0".
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineClickMouseMenu.Value + " 0", 2, dataOra, 0, 5);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //allineamento testo tendina click mouse
                if (hdnAllineamentoCarattereClickMouseMenu.Value != "")
                {
                    // Text alignment for section 5 under code 23.
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderTopClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderTopClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderTopClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderBottomClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderBottomClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderBottomClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderLeftClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderLeftClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderLeftClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderRightClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderRightClickMouseMenu.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderRightClickMouseMenu.Value != "")
                {
                    // Last write for section 5 and for the Menu field families. Sections 6 to 10
                    // read the Tendina families.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightClickMouseMenu.Value, 2, dataOra, 0, 5);
                }

                //cursore della tendina del menu non selezionato
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 6);
                // Section 6 switches to the CondizioniNormaliTendina fields. The same family is
                // read again, unchanged, for sections 9 and 10, so one value entered there yields
                // up to three rows with the same code.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 6);

                //colore sfondo tendina condizioni normali
                if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
                {
                    // Background colour for section 6. hdnColoreSfondoCondizioniNormaliTendina is
                    // also read for sections 9 and 10 below.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }
                //altezza tendina condizioni normali
                if (hdnAltezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }
                //larghezza tendina condizioni normali
                if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }
                //bordo superiore tendina condizioni normali
                if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //bordo inferiore tendina condizioni normali
                if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //bordo sinistro tendina condizioni normali
                if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //bordo destro tendina condizioni normali
                if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //immagine all'interno della tendina
                if (hdnImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
                {
                    // " 0" suffix again: "4px" is stored as "4px 0" for section 6, and the same
                    // field gives the same text for sections 9 and 10.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, dataOra, 0, 6);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightCondizioniNormaliTendina.Value != "")
                {
                    // Font weight for section 6 under code 22; the same field is written again for
                    // sections 9 and 10.
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //allineamento testo tendina condizioni normali
                if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    // Last write for section 6. Section 7 begins right after with the
                    // PassaggioMouseTendina fields.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 6);
                }

                //cursore della tendina del menu selezionato
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 7);
                // Section 7 reads the PassaggioMouseTendina fields with the same codes as section
                // 6. These are the only writes of that family in this method.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 7);

                //colore sfondo tendina passaggio mouse
                if (hdnColoreSfondoPassaggioMouseTendina.Value != "")
                {
                    // Background colour for section 7 under code 14; an empty field leaves section
                    // 7 without a colour row.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }
                //altezza tendina passaggio mouse
                if (hdnAltezzaPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }
                //larghezza tendina passaggio mouse
                if (hdnLarghezzaPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }
                //bordo superiore tendina passaggio mouse
                if (hdnBordoSuperiorePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperiorePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //bordo inferiore tendina passaggio mouse
                if (hdnBordoInferiorePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferiorePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //bordo sinistro tendina passaggio mouse
                if (hdnBordoSinistroPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //bordo destro tendina passaggio mouse
                if (hdnBordoDestroPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //immagine all'interno della tendina
                if (hdnImmaginePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmaginePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmaginePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmaginePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmaginePassaggioMouseTendina.Value != "")
                {
                    // Code-16 value for section 7 with the " 0" suffix, as in every other section.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmaginePassaggioMouseTendina.Value + " 0", 2, dataOra, 0, 7);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmaginePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmaginePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCaratterePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCaratterePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCaratterePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCaratterePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCaratterePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCaratterePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStylePassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStylePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //allineamento testo tendina passaggio mouse
                if (hdnAllineamentoCaratterePassaggioMouseTendina.Value != "")
                {
                    // Text alignment for section 7 under code 23.
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCaratterePassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderTopPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderTopPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderTopPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderBottomPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderBottomPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderBottomPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderLeftPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderLeftPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderLeftPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //colore linea tendina passaggio mouse
                if (hdnColoreBorderRightPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //tipo linea tendina passaggio mouse
                if (hdnTipoBorderRightPassaggioMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //spessore linea tendina passaggio mouse
                if (hdnSpessoreBorderRightPassaggioMouseTendina.Value != "")
                {
                    // Last write for section 7.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightPassaggioMouseTendina.Value, 2, dataOra, 0, 7);
                }

                //cursore della tendina del menu selezionato -- click mouse
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 8);
                // Section 8 reads the ClickMouseTendina fields, which, like section 7's family,
                // are written to one section only.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 8);

                //colore sfondo tendina click mouse
                if (hdnColoreSfondoClickMouseTendina.Value != "")
                {
                    // Background colour for section 8 under code 14.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoClickMouseTendina.Value, 2, dataOra, 0, 8);
                }
                //altezza tendina click mouse
                if (hdnAltezzaClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaClickMouseTendina.Value, 2, dataOra, 0, 8);
                }
                //larghezza tendina click mouse
                if (hdnLarghezzaClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaClickMouseTendina.Value, 2, dataOra, 0, 8);
                }
                //bordo superiore tendina click mouse
                if (hdnBordoSuperioreClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //bordo inferiore tendina click mouse
                if (hdnBordoInferioreClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //bordo sinistro tendina click mouse
                if (hdnBordoSinistroClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //bordo destro tendina click mouse
                if (hdnBordoDestroClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //immagine all'interno della tendina
                if (hdnImmagineClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmagineClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineClickMouseTendina.Value != "")
                {
                    // Code-16 value for section 8: "2px" is stored as "2px 0".
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineClickMouseTendina.Value + " 0", 2, dataOra, 0, 8);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //allineamento testo tendina click mouse
                if (hdnAllineamentoCarattereClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderTopClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderTopClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderTopClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderBottomClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderBottomClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderBottomClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderLeftClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderLeftClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderLeftClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //colore linea tendina click mouse
                if (hdnColoreBorderRightClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //tipo linea tendina click mouse
                if (hdnTipoBorderRightClickMouseTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightClickMouseTendina.Value, 2, dataOra, 0, 8);
                }

                //spessore linea tendina click mouse
                if (hdnSpessoreBorderRightClickMouseTendina.Value != "")
                {
                    // Last write for section 8 and for the Tendine region. What follows reuses
                    // section 6's fields.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightClickMouseTendina.Value, 2, dataOra, 0, 8);
                }


                #endregion

                #region Sottotendine

                //cursore della sottotendina del menu
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 9);
                // Section 9 takes every value from the same CondizioniNormaliTendina fields as
                // section 6, with the same codes. Only the last argument differs, so the rows for
                // sections 6 and 9 match one for one.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 9);

                //colore sfondo tendina condizioni normali
                if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
                {
                    // Same test and value as the section-6 colour write. If it was skipped there,
                    // it is skipped here too.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }
                //altezza tendina condizioni normali
                if (hdnAltezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }
                //larghezza tendina condizioni normali
                if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }
                //bordo superiore tendina condizioni normali
                if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //bordo inferiore tendina condizioni normali
                if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //bordo sinistro tendina condizioni normali
                if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //bordo destro tendina condizioni normali
                if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //immagine all'interno della tendina
                if (hdnImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
                {
                    // Same value and suffix as section 6: a field holding "4px" gives "4px 0" for
                    // both sections.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, dataOra, 0, 9);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //allineamento testo tendina condizioni normali
                if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
                {
                    // Section 9 text alignment, copied from the same field as section 6.
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    // Last write for section 9.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 9);
                }

                //cursore della sottotendina del menu -- passaggio mouse
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "pointer", 2, dataOra, 0, 10);
                // Section 10 also reads the CondizioniNormaliTendina fields, not a PassaggioMouse
                // family, so it gets the same values as sections 6 and 9. The mouse-passage label
                // on this block does not change which fields are read.
                InsertJOI_ProprietaCSS_CSSCondivisi(30, IDCSSCond, "hand", 2, dataOra, 0, 10);

                //colore sfondo tendina condizioni normali
                if (hdnColoreSfondoCondizioniNormaliTendina.Value != "")
                {
                    // Third write of hdnColoreSfondoCondizioniNormaliTendina under code 14, this
                    // time for section 10.
                    InsertJOI_ProprietaCSS_CSSCondivisi(14, IDCSSCond, hdnColoreSfondoCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }
                //altezza tendina condizioni normali
                if (hdnAltezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(42, IDCSSCond, hdnAltezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }
                //larghezza tendina condizioni normali
                if (hdnLarghezzaCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(43, IDCSSCond, hdnLarghezzaCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }
                //bordo superiore tendina condizioni normali
                if (hdnBordoSuperioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(44, IDCSSCond, hdnBordoSuperioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //bordo inferiore tendina condizioni normali
                if (hdnBordoInferioreCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(45, IDCSSCond, hdnBordoInferioreCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //bordo sinistro tendina condizioni normali
                if (hdnBordoSinistroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(46, IDCSSCond, hdnBordoSinistroCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //bordo destro tendina condizioni normali
                if (hdnBordoDestroCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(47, IDCSSCond, hdnBordoDestroCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //immagine all'interno della tendina
                if (hdnImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(15, IDCSSCond, hdnImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //immagine ripetuta all'interno della tendina
                if (hdnRipetizioneImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(51, IDCSSCond, hdnRipetizioneImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //distanza dal bordo sinistro immagine all'interno della tendina
                if (hdnBordoSinistroImmagineCondizioniNormaliTendina.Value != "")
                {
                    // Code-16 write for section 10 with the shared " 0" suffix.
                    InsertJOI_ProprietaCSS_CSSCondivisi(16, IDCSSCond, hdnBordoSinistroImmagineCondizioniNormaliTendina.Value + " 0", 2, dataOra, 0, 10);
                }

                //allineamento all'interno della tendina
                if (hdnAllineamentoImmagineCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(17, IDCSSCond, hdnAllineamentoImmagineCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //colore carattere all'interno della tendina
                if (hdnColoreCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(18, IDCSSCond, hdnColoreCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //font type carattere all'interno della tendina
                if (hdnTipoCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(19, IDCSSCond, hdnTipoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //dimensione carattere all'interno della tendina
                if (hdnDimensioneCarattereCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(20, IDCSSCond, hdnDimensioneCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //grassetto carattere all'interno della tendina
                if (hdnFontWeightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(22, IDCSSCond, hdnFontWeightCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //corsivo carattere all'interno della tendina
                if (hdnFontStyleCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(21, IDCSSCond, hdnFontStyleCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //allineamento testo tendina condizioni normali
                if (hdnAllineamentoCarattereCondizioniNormaliTendina.Value != "")
                {
                    // Text alignment for section 10 under code 23, the same value as in sections 6
                    // and 9.
                    InsertJOI_ProprietaCSS_CSSCondivisi(23, IDCSSCond, hdnAllineamentoCarattereCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(1, IDCSSCond, hdnColoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(2, IDCSSCond, hdnTipoBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderTopCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(3, IDCSSCond, hdnSpessoreBorderTopCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(4, IDCSSCond, hdnColoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(5, IDCSSCond, hdnTipoBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderBottomCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(6, IDCSSCond, hdnSpessoreBorderBottomCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(7, IDCSSCond, hdnColoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(8, IDCSSCond, hdnTipoBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderLeftCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(9, IDCSSCond, hdnSpessoreBorderLeftCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //colore linea tendina condizioni normali
                if (hdnColoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(10, IDCSSCond, hdnColoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //tipo linea tendina condizioni normali
                if (hdnTipoBorderRightCondizioniNormaliTendina.Value != "")
                {
                    InsertJOI_ProprietaCSS_CSSCondivisi(11, IDCSSCond, hdnTipoBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }

                //spessore linea tendina condizioni normali
                if (hdnSpessoreBorderRightCondizioniNormaliTendina.Value != "")
                {
                    // Last field write of the full branch. After this, both branches join at the
                    // hidden-field updates below.
                    InsertJOI_ProprietaCSS_CSSCondivisi(12, IDCSSCond, hdnSpessoreBorderRightCondizioniNormaliTendina.Value, 2, dataOra, 0, 10);
                }


                #endregion
            }
            else
            {
                #region Nomi tendine

                //cursore della tendina del menu
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 3);

                //cursore della tendina del menu -- passaggio mouse
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 4);

                //cursore della tendina del menu -- click mouse
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 5);

                //cursore della tendina del menu selezionato
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 6);

                //cursore della tendina del menu selezionato -- passaggio mouse
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 7);

                //cursore della tendina del menu selezionato - click mouse
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 8);

                #endregion

                #region Sottotendine

                //cursore della sottotendina del menu
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 9);

                //cursore della sottotendina del menu -- passaggio mouse
                InsertValuesMenuSemplificatoCondiviso(IDCSSCond, 10);

                #endregion
            }

            // These three assignments run only after every insert above has returned. If any call
            // throws, the exception leaves the method before them and the fields keep their
            // earlier values. hdnSecondTime is set to "1" on every call, not toggled.
            hdnSecondTime.Value = "1";
            // hdnSaveCSS is set to the empty string once the writes are done; this method does not
            // read it.
            hdnSaveCSS.Value = "";
            // The id is stored as text, so 42 becomes "42". Convert.ToString(int) formats with the
            // current culture, which for an int affects only the sign of a negative number. The
            // value is stored whatever IDCSSCond was, since the method never checks it.
            hdnIDCSSCond.Value = System.Convert.ToString(IDCSSCond);
        }
    }

#pragma warning restore 1591
