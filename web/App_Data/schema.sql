-- Schema of the editor database (App_Data\data.mdb) and of the published-site template
-- (Public\File\data0.mdb): both are made with `sqlite3 <file> < schema.sql`.
-- Tables and columns are the ones the code's SQL names. INT = Jet Long; dates are TEXT
-- ('yyyy-MM-dd HH:mm:ss'). Column order matters where the code reads SELECT * by position
-- or inserts without a column list (noted at those tables).
-- Language-dependent columns are L<IDLingua>: 1 = it-IT, 2 = en-US.

-- Application parameters (GetPropertyValue / SetPropertyValue)
CREATE TABLE tabSUP_Parametro (
    IDParametro INT,
    Valore TEXT
);

CREATE TABLE tabSUP_Lingua (
    IDLingua INT,
    CodiceLingua TEXT,
    CodLocale TEXT,
    L1 TEXT,
    L2 TEXT
);

-- Captions: one row per WebForm/NomeControllo; the row IDTesto=1 is also the one-row
-- source of the "no value" UNION branches.
CREATE TABLE tabSUP_Testo (
    IDTesto INT,
    WebForm TEXT,
    NomeControllo TEXT,
    L1 TEXT,
    L2 TEXT
);

CREATE TABLE tabSUP_MenuApplicativo (
    IDNode INT,
    IDNodePadre INT,
    L1 TEXT,
    L2 TEXT,
    FlagSeparatore INT,
    ValoreShortCut TEXT,
    URL TEXT,
    ImgMenu TEXT,
    ShortCutImage TEXT,
    LeftLogoDisabled TEXT,
    RightLogoDisabled TEXT,
    PageDefault INT,
    PageEditor INT,
    CSS TEXT,
    CSSOver TEXT,
    CSSDisabled TEXT,
    CSSClicked TEXT
);

CREATE TABLE tabSUP_MenuDemo (
    IDMenu INT,
    IDNode INT,
    IDNodePadre INT,
    VoceNode TEXT
);

-- TipoAllineamento2 is both the English caption and the stored value.
CREATE TABLE tabSUP_Allineamento (
    IDAllineamento INT,
    TipoAllineamento1 TEXT,
    TipoAllineamento2 TEXT
);

CREATE TABLE tabSUP_EffettiTransizione (
    IDtrns INT,
    Effetto TEXT,
    L1 TEXT,
    L2 TEXT
);

CREATE TABLE tabSUP_CssToExclude (
    CssName TEXT
);

CREATE TABLE tabSUP_Javascript (
    IDJavascript INT,
    NomeJavascript TEXT,
    Script TEXT,
    Campo TEXT
);

CREATE TABLE tabSUP_ProprietaCSS (
    IDProprietaCSS INT,
    ProprietaCSS TEXT
);

CREATE TABLE tabWRK_Sito (
    IDSito INT,
    Nome TEXT,
    Descrizione TEXT,
    IDHomePage INT,
    Larghezza TEXT,
    Allineamento TEXT,
    UserFTP TEXT,
    PswFTP TEXT,
    HostFTP TEXT,
    TextFont INT,
    BackgroundAudio TEXT,
    AudioLoop INT,
    StileCSSLink INT,
    StileCSSScrollBar INT,
    SetCaratteri TEXT,
    DataCreazione TEXT,
    DataPrimaPubblicazione TEXT,
    DataUltimaPubblicazione TEXT,
    DataUltimaApertura TEXT,
    DataModifica TEXT,
    FlagModifica INT,
    PercorsoLocale TEXT,
    StileTabelle INT,
    IDtrnsIn INT,
    IDtrnsOut INT,
    TimetrnsEnter INT,
    TimetrnsExit INT,
    ParoleChiave TEXT,
    Mail TEXT,
    Autore TEXT,
    Generatore TEXT,
    AlignVAlignCell TEXT,
    flgSito INT,
    Dominio TEXT,
    PercorsoDBCombo TEXT,
    PercorsoDB TEXT,
    Porta TEXT,
    TimeOut TEXT,
    PercorsoFTP TEXT,
    FTPpasv INT,
    pblStartStop TEXT
);

-- Defaults for a new site (CreateModifySite reads the row IDSito=1).
CREATE TABLE tabWRK_Sito_Default (
    IDSito INT,
    Nome TEXT,
    Descrizione TEXT,
    IDHomePage INT,
    Larghezza TEXT,
    Allineamento TEXT,
    UserFTP TEXT,
    PswFTP TEXT,
    HostFTP TEXT,
    TextFont INT,
    BackgroundAudio TEXT,
    AudioLoop INT,
    StileCSSLink INT,
    StileCSSScrollBar INT,
    SetCaratteri TEXT,
    DataCreazione TEXT,
    DataPrimaPubblicazione TEXT,
    DataUltimaPubblicazione TEXT,
    DataUltimaApertura TEXT,
    DataModifica TEXT,
    FlagModifica INT,
    PercorsoLocale TEXT,
    StileTabelle INT,
    IDtrnsIn INT,
    IDtrnsOut INT,
    TimetrnsEnter INT,
    TimetrnsExit INT,
    ParoleChiave TEXT,
    Mail TEXT,
    Autore TEXT,
    Generatore TEXT,
    AlignVAlignCell TEXT,
    flgSito INT,
    Dominio TEXT,
    PercorsoDBCombo TEXT,
    PercorsoDB TEXT,
    Porta TEXT,
    TimeOut TEXT,
    PercorsoFTP TEXT,
    FTPpasv INT,
    pblStartStop TEXT
);

CREATE TABLE tabWRK_Pagina (
    IDPagina INT,
    IDSito INT,
    TitoloPagina TEXT,
    Contenuto TEXT,
    Larghezza TEXT,
    Allineamento TEXT,
    TextFont INT,
    BackgroundAudio TEXT,
    AudioLoop INT,
    StileCSSLink INT,
    StileCSSScrollBar INT,
    DataCreazione TEXT,
    DataPrimaPubblicazione TEXT,
    DataUltimaPubblicazione TEXT,
    DataModifica TEXT,
    FlagPubblicazione INT,
    FlagModifica INT,
    IDtrnsIn INT,
    IDtrnsOut INT,
    TimetrnsEnter INT,
    TimetrnsExit INT,
    StileTabelle INT,
    AlignVAlignCell TEXT
);

-- Orientamento is read with GetDecimal (ManageMenu), as a Jet Decimal column.
CREATE TABLE tabWRK_Menu (
    IDMenu INT,
    IDSito INT,
    Nome TEXT,
    StileMenu TEXT,
    Orientamento DECIMAL,
    FlagModifica INT,
    DataModifica TEXT,
    FlagTendina INT,
    FlagTooltip INT,
    FlagInserisciAutomaticamente INT
);

-- Order fixed: ManageMenu inserts with "INSERT INTO tabWRK_VoceMenu VALUES(...)".
CREATE TABLE tabWRK_VoceMenu (
    IDNode INT,
    IDMenu INT,
    VoceNode TEXT,
    IDNodePadre INT,
    IDPagina INT,
    URL TEXT,
    Target TEXT
);

-- Order fixed: SELECT * is read with column 0 = IDCSS, 1 = TitoloCSS.
CREATE TABLE tabWRK_CSS (
    IDCSS INT,
    TitoloCSS TEXT,
    IDSito INT,
    FlagModifica INT,
    DataModifica TEXT,
    FlagTipoCSS INT,
    IDUser INT,
    FlagSemplificato INT
);

CREATE TABLE tabWRK_CSSCondivisi (
    IDCSS INT,
    TitoloCSS TEXT,
    IDSito INT,
    FlagModifica INT,
    DataModifica TEXT,
    FlagTipoCSS INT,
    IDUser INT,
    FlagSemplificato INT,
    FlagNewSite INT
);

-- Order fixed: SELECT * is read with column 0 = IDProprietaCSS, 2 = Valore.
CREATE TABLE tabJOI_ProprietaCSS_CSS (
    IDProprietaCSS INT,
    IDCSS INT,
    Valore TEXT,
    FlagModifica INT,
    DataModifica TEXT,
    FlagStatoLink INT,
    FlagTipoCss INT,
    IDUser INT
);

CREATE TABLE tabJOI_ProprietaCSS_CSSCondivisi (
    IDProprietaCSS INT,
    IDCSS INT,
    Valore TEXT,
    FlagModifica INT,
    DataModifica TEXT,
    FlagStatoLink INT,
    FlagTipoCss INT,
    IDUser INT
);

-- ManageHomePage inserts without IDEdizione and reads SELECT * with column 0 = IDEdizione.
CREATE TABLE tabWRK_Edizione (
    IDEdizione INTEGER PRIMARY KEY AUTOINCREMENT,
    IDSito INT,
    Notizia TEXT,
    DataNotizia TEXT
);

CREATE TABLE tabWRK_Notizie (
    IDNotizia INT,
    IDEdizione INT,
    FlagPosizione INT,
    Titolo TEXT,
    Sottotitolo TEXT,
    Corpo TEXT,
    Immagine TEXT
);

-- Queue of FTP operations of a publication.
CREATE TABLE tabWRK_FTP (
    IDSito INT,
    Comando TEXT,
    DirFile TEXT,
    pathLocale TEXT,
    pathFTP TEXT,
    pathFTPrename TEXT,
    Tentativi INT,
    Risultato INT,
    Progressivo INT,
    IDrow TEXT
);

CREATE TABLE tabWRK_UserSiteArea (
    idArea INT,
    idSite INT,
    LogInPage INT,
    LogOutPage INT,
    firstPage INT,
    Pages TEXT,
    LinNameUser TEXT,
    LinNamePasswr TEXT,
    LinNameButton TEXT,
    LoutNameButton TEXT
);

CREATE TABLE tabWRK_UserSite (
    "User" TEXT,
    "Password" TEXT
);

-- Rows

INSERT INTO tabSUP_Lingua (IDLingua, CodiceLingua, CodLocale, L1, L2) VALUES (1, 'it', 'it-IT', 'Italiano', 'Italian');
INSERT INTO tabSUP_Lingua (IDLingua, CodiceLingua, CodLocale, L1, L2) VALUES (2, 'en', 'en-US', 'Inglese', 'English');

-- One row per parameter id the code reads or updates. Licence, trial and edition values
-- stay empty: no licence or edition is made valid by the data.
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (1, 'SymeZa {2}');  -- title format: {0} empty, {1} year, {2} version
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (2, 'blue');             -- skin: Schemes\IUC_<CodiceLingua>-<skin>
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (3, '1');                -- language (IDLingua)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (4, '1000');             -- editor width in px
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (5, 'it-IT');            -- spell dictionary (Spell\TDF\<key>.tdf)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (6, '1');                -- welcome panel: 1 shown, 2 hidden
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (8, '780');              -- default site/page width
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (9, '100');              -- minimum width
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (10, '1600');            -- maximum width in px
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (11, '2');               -- default transition time
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (12, '1');               -- minimum transition time
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (13, '10');              -- maximum transition time
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (14, '1');               -- editor page list: 1 shown, 0 hidden
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (15, 'Media');           -- upload folder under File\S<id>
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (16, '');                -- licence key
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (17, '');                -- registration
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (18, '');                -- licence (cleared on deactivation)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (19, '');                -- licence (cleared on deactivation)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (20, '2.0.0');           -- version (ManageApplication.ApplicationVersion)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (22, '');                -- licence (cleared on deactivation)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (23, '');                -- licence: days
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (24, '1');               -- editor tools on page: 1 or 0
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (25, '');                -- licence deactivation argument
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (26, '');                -- licence deactivation argument
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (27, '\;/;:;*;?;<;>;|'); -- characters not allowed in names, ';'-separated
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (28, '');                -- encoded edition
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (29, '');                -- licence: first start
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (30, '');                -- licence: last start
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (31, '');                -- licence: activation days
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (32, '0');               -- rotator: minimum px
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (33, '1600');            -- rotator: maximum px
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (34, '200');             -- rotator: default width
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (35, '100');             -- rotator: default height
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (36, '0');               -- rotator: minimum %
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (37, '100');             -- rotator: maximum %
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (38, '');                -- licence (cleared on deactivation)
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (42, '');                -- trial: ticks of the last notice
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (43, '30');              -- trial: minutes between notices
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (44, '1');               -- 1 = IE7 advice (CheckMshtmlDLL.aspx) until dismissed
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (45, '0');               -- trial: notice acknowledged
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (46, '');                -- licence: expiry
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (47, '');                -- licence: trial length
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (48, '');                -- edition
INSERT INTO tabSUP_Parametro (IDParametro, Valore) VALUES (49, '');                -- version id of the database

INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1, NULL, NULL, NULL, NULL);
-- Captions of the dialogs: open site, open page, delete page or site
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (100, 'WindowOpenSite.aspx', 'tabTitle', 'Apri sito', 'Open site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (101, 'WindowOpenSite.aspx', 'LabelSiteList', 'Siti', 'Sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (102, 'WindowOpenSite.aspx', 'LabelSiteName', 'Nome del sito:', 'Site name:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (103, 'WindowOpenSite.aspx', 'ButtonConfirms', 'Apri', 'Open');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (104, 'WindowOpenSite.aspx', 'ButtonCancel', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (105, 'WindowOpenSite.aspx', 'errNoSito', 'Scegliere un sito', 'Choose a site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (106, 'WindowOpenSite.aspx', 'strAggiorna', 'Aggiorna', 'Refresh');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (107, 'OpenPage.aspx', 'Tab', 'Apri pagina', 'Open page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (108, 'OpenPage.aspx', 'lblSiteName', 'Sito:', 'Site:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (109, 'OpenPage.aspx', 'lblPageName', 'Pagina:', 'Page:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (110, 'OpenPage.aspx', 'btnOK', 'Apri', 'Open');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (111, 'OpenPage.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (112, 'OpenPage.aspx', 'SelectPageJs', 'Scegliere una pagina', 'Choose a page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (113, 'OpenPage.aspx', 'errNoPage', 'Pagina non trovata', 'Page not found');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (114, 'DeletePage.aspx', 'TitoloPagina', 'Elimina', 'Delete');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (115, 'DeletePage.aspx', 'Tab', 'Elimina pagina o sito', 'Delete page or site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (116, 'DeletePage.aspx', 'btnCancella', 'Elimina', 'Delete');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (117, 'DeletePage.aspx', 'btnChiudi', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (118, 'DeletePage.aspx', 'SelectPageJs', 'Scegliere una pagina o un sito', 'Choose a page or a site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (119, 'DeletePage.aspx', 'AreYouSureCancelSiteJs', 'Eliminare il sito e tutte le sue pagine?', 'Delete the site and all its pages?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (120, 'DeletePage.aspx', 'AreYouSureCancelPageJs', 'Eliminare la pagina?', 'Delete the page?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (121, 'DeletePage.aspx', 'strElimina', 'Elimina', 'Delete');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (122, 'DeletePage.aspx', 'strAggiorna', 'Aggiorna', 'Refresh');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (123, 'DeletePage.aspx', 'strHomePageCheck', 'La pagina iniziale del sito non si può eliminare', 'The home page of a site cannot be deleted');

INSERT INTO tabWRK_Sito_Default (IDSito, Descrizione, IDHomePage, Larghezza, Allineamento, TextFont, BackgroundAudio, AudioLoop,
    StileCSSLink, StileCSSScrollBar, SetCaratteri, FlagModifica, StileTabelle, IDtrnsIn, IDtrnsOut, TimetrnsEnter, TimetrnsExit,
    ParoleChiave, Mail, Autore, Generatore, AlignVAlignCell, flgSito)
VALUES (1, '', -1, '780', 'center', 0, '', 0,
    0, 0, '**1META HTTP-EQUIV=**2Content-Type**2 CONTENT=**2text/html; charset=UTF-8**2**3', 0, 0, 0, 0, 2, 2,
    '', '', '', '', '', 0);

-- Captions of the public page (Public/Default.aspx) and the demo header it shows for the demo edition
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2000, 'PublicDefault.aspx', 'errNoHomePage', 'Il sito non ha una pagina iniziale', 'The site has no home page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2001, 'PublicDefault.aspx', 'errNoPageFound', 'Pagina non trovata', 'Page not found');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2002, 'PublicDefault.aspx', 'errBasketPage', 'La pagina è nel cestino', 'The page is in the recycle bin');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2003, 'PublicDefault.aspx', 'errBasketPagePbl', 'Pagina non disponibile', 'Page not available');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2004, 'Demo', 'Header', 'Versione dimostrativa', 'Demo version');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2005, 'Demo', 'HeaderWeb', 'Sito realizzato con la versione dimostrativa', 'Site made with the demo version');

-- Captions of the site dialogs: create or modify a site, recycle bin, broken-link report, page, font
-- and colour pickers, about box, mail form, iframe (with the rows of other forms they read)
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1500, 'CreateModifySite.aspx', 'strTitoloNS', 'Nuovo sito', 'New site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1501, 'CreateModifySite.aspx', 'strTitoloMS', 'Proprietà del sito', 'Site properties');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1502, 'CreateModifySite.aspx', 'btnOk', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1503, 'CreateModifySite.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1504, 'CreateModifySite.aspx', 'tabDenom', 'Denominazione', 'Name');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1505, 'CreateModifySite.aspx', 'tabProp', 'Proprietà', 'Properties');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1506, 'CreateModifySite.aspx', 'tabChiavi', 'Parole chiave', 'Keywords');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1507, 'CreateModifySite.aspx', 'lblNomeSito', 'Siti', 'Sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1508, 'CreateModifySite.aspx', 'lblTitoloSito', 'Nome del sito:', 'Site name:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1509, 'CreateModifySite.aspx', 'lblHomePage', 'Pagina iniziale:', 'Home page:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1510, 'CreateModifySite.aspx', 'lblLarghezza', 'Larghezza:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1511, 'CreateModifySite.aspx', 'lblPosizPag', 'Posizione della pagina:', 'Page alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1512, 'CreateModifySite.aspx', 'lblStileTab', 'Stile delle tabelle:', 'Table style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1513, 'CreateModifySite.aspx', 'lblStileBScor', 'Stile della barra di scorrimento:', 'Scroll bar style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1514, 'CreateModifySite.aspx', 'lblTransiz', 'Transizioni', 'Transitions');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1515, 'CreateModifySite.aspx', 'chkEntrata', 'In entrata', 'On enter');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1516, 'CreateModifySite.aspx', 'chkUscita', 'In uscita', 'On exit');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1517, 'CreateModifySite.aspx', 'lblDurata', 'Durata (secondi):', 'Duration (seconds):');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1518, 'CreateModifySite.aspx', 'lblSuonoSott', 'Suono di sottofondo', 'Background sound');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1519, 'CreateModifySite.aspx', 'lblSuono', 'Suono:', 'Sound:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1520, 'CreateModifySite.aspx', 'btnSfoglia', 'Sfoglia', 'Browse');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1521, 'CreateModifySite.aspx', 'rdoRipetuto', 'Ripetuto', 'Repeated');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1522, 'CreateModifySite.aspx', 'rdoNonRipetuto', 'Una volta', 'Once');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1523, 'CreateModifySite.aspx', 'lblRipetuto', 'Riproduzione:', 'Playback:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1524, 'CreateModifySite.aspx', 'lblRipristina', 'Ripristina i valori preimpostati', 'Restore the default values');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1525, 'CreateModifySite.aspx', 'lblStatistiche', 'Statistiche', 'Statistics');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1526, 'CreateModifySite.aspx', 'lblDTCreaz', 'Creato il:', 'Created:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1527, 'CreateModifySite.aspx', 'lblDTUMod', 'Ultima modifica:', 'Last modified:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1528, 'CreateModifySite.aspx', 'lblPriPubbl', 'Prima pubblicazione:', 'First published:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1529, 'CreateModifySite.aspx', 'lblUltPubbl', 'Ultima pubblicazione:', 'Last published:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1530, 'CreateModifySite.aspx', 'lblPagAttive', 'Pagine pubblicate:', 'Published pages:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1531, 'CreateModifySite.aspx', 'lblPagInattive', 'Pagine non pubblicate:', 'Unpublished pages:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1532, 'CreateModifySite.aspx', 'lblPagTot', 'Pagine in tutto:', 'Total pages:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1533, 'CreateModifySite.aspx', 'lblParoleChiave', 'Parole chiave:', 'Keywords:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1534, 'CreateModifySite.aspx', 'lblInfoPChiave', '(separate da virgole)', '(comma-separated)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1535, 'CreateModifySite.aspx', 'lblgenerator', 'Generatore:', 'Generator:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1536, 'CreateModifySite.aspx', 'lblMail', 'E-mail:', 'E-mail:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1537, 'CreateModifySite.aspx', 'lblDescrizione', 'Descrizione:', 'Description:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1538, 'CreateModifySite.aspx', 'lblAutore', 'Autore:', 'Author:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1539, 'CreateModifySite.aspx', 'errValoreTempo', 'Valore non valido: inserire un numero da <**2> a <**3>', 'Invalid value: enter a number from <**2> to <**3>');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1540, 'CreateModifySite.aspx', 'errCampoNullo', 'Il campo <***> è obbligatorio', 'The field <***> is required');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1541, 'CreateModifySite.aspx', 'errNomeEsistente', 'Esiste già un sito con questo nome', 'A site with this name already exists');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1542, 'CreateModifySite.aspx', 'strNessunValore', '(nessuno)', '(none)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1543, 'CreateModifySite.aspx', 'errNoSito', 'Scegliere un sito', 'Choose a site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1544, 'CreateModifySite.aspx', 'strErrNomeSito', 'Inserire il nome del sito', 'Enter the site name');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1545, 'CreateModifySite.aspx', 'strErrRinominaSito', 'Impossibile rinominare il sito', 'The site cannot be renamed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1546, 'CreateModifySite.aspx', 'strAggiorna', 'Aggiorna', 'Refresh');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1547, 'CreateModifySite.aspx', 'lblPreimpostate', 'Valori preimpostati', 'Default values');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1548, 'CreateModifySite.aspx', 'lblCellAlign', 'Allineamento delle celle', 'Cell alignment');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1549, 'ChrNotAllowed', 'errChrNotAllowed', 'Il nome non può contenere i caratteri {0}', 'The name cannot contain the characters {0}');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1550, 'GetFilePath.aspx', 'lblEstensioniAud', '*.mp3,*.wav,*.mid,*.wma', '*.mp3,*.wav,*.mid,*.wma');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1551, 'RestorePage.aspx', 'Titolo', 'Cestino', 'Recycle bin');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1552, 'RestorePage.aspx', 'btnRipristina', 'Ripristina', 'Restore');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1553, 'RestorePage.aspx', 'btnCancel', 'Elimina', 'Delete');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1554, 'RestorePage.aspx', 'btnDeleteAll', 'Svuota il cestino', 'Empty the recycle bin');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1555, 'RestorePage.aspx', 'btnAnnulla', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1556, 'RestorePage.aspx', 'SelectPageJs', 'Scegliere una pagina o un sito', 'Choose a page or a site');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1557, 'RestorePage.aspx', 'AreYouSureCancelSiteJs', 'Eliminare definitivamente il sito?', 'Delete the site for good?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1558, 'RestorePage.aspx', 'AreYouSureCancelPageJs', 'Eliminare definitivamente la pagina?', 'Delete the page for good?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1559, 'RestorePage.aspx', 'jsSicuro', 'Confermare?', 'Confirm?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1560, 'RestorePage.aspx', 'areYouSureCancellAll', 'Svuotare il cestino?', 'Empty the recycle bin?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1561, 'RestorePage.aspx', 'strAggiorna', 'Aggiorna', 'Refresh');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1562, 'RestorePage.aspx', 'existElement', 'Esiste già un elemento con questo nome', 'An element with this name already exists');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1563, 'RestorePage.aspx', 'existMorePages', 'Il sito ha più pagine con lo stesso titolo', 'The site has several pages with the same title');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1564, 'ReportPage.aspx', 'strTitolo', 'Collegamenti interrotti', 'Broken links');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1565, 'ReportPage.aspx', 'strTitoloLink', 'Verifica dei collegamenti del', 'Link check of');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1566, 'ReportPage.aspx', 'strSito', 'Sito:', 'Site:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1567, 'ReportPage.aspx', 'strNomePagina', 'Pagina', 'Page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1568, 'ReportPage.aspx', 'strFile', 'File', 'File');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1569, 'ReportPage.aspx', 'strLink', 'Collegamento', 'Link');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1570, 'ReportPage.aspx', 'strMessOk', 'Nessun collegamento interrotto', 'No broken links');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1571, 'ReportPage.aspx', 'strMessKo', 'Collegamenti interrotti o verso altri siti', 'Broken links or links to other sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1572, 'ReportPage.aspx', 'lblExternalFile', 'File multimediali esterni', 'External media files');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1573, 'InsertIucPage.aspx', 'strTitle', 'Collegamento a una pagina', 'Link to a page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1574, 'InsertIucPage.aspx', 'tbTitle1', 'Pagina', 'Page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1575, 'InsertIucPage.aspx', 'lblPage', 'Pagina:', 'Page:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1576, 'InsertIucPage.aspx', 'btnOK', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1577, 'InsertIucPage.aspx', 'btnClose', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1578, 'FormatoCarattere.aspx', 'strTitle', 'Carattere', 'Font');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1579, 'FormatoCarattere.aspx', 'TabCarattere', 'Carattere', 'Font');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1580, 'FormatoCarattere.aspx', 'btnOK', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1581, 'FormatoCarattere.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1582, 'FormatoCarattere.aspx', 'lblCarattere', 'Tipo di carattere:', 'Font:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1583, 'FormatoCarattere.aspx', 'lblDimensione', 'Dimensione:', 'Size:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1584, 'FormatoCarattere.aspx', 'lblCarattereTipografico', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1585, 'FormatoCarattere.aspx', 'lblNormale', 'Normale', 'Regular');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1586, 'FormatoCarattere.aspx', 'lblCorsivo', 'Corsivo', 'Italic');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1587, 'FormatoCarattere.aspx', 'lblGrassetto', 'Grassetto', 'Bold');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1588, 'FormatoCarattere.aspx', 'lblEffetti', 'Effetti', 'Effects');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1589, 'FormatoCarattere.aspx', 'lblApice', 'Apice', 'Superscript');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1590, 'FormatoCarattere.aspx', 'lblPedice', 'Pedice', 'Subscript');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1591, 'FormatoCarattere.aspx', 'lblBarrato', 'Barrato', 'Strikethrough');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1592, 'FormatoCarattere.aspx', 'lblSottolineato', 'Sottolineato', 'Underline');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1593, 'FormatoCarattere.aspx', 'lblColore', 'Colore', 'Colour');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1594, 'FormatoCarattere.aspx', 'lblColoreTesto', 'Testo:', 'Text:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1595, 'FormatoCarattere.aspx', 'lblColoreSfondo', 'Sfondo:', 'Background:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1596, 'ShowColor.aspx', 'lblTitle', 'Colore', 'Colour');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1597, 'ShowColor.aspx', 'lblColoreRGB', 'Colore RGB', 'RGB colour');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1598, 'ShowColor.aspx', 'lblRosso', 'Rosso:', 'Red:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1599, 'ShowColor.aspx', 'lblVerde', 'Verde:', 'Green:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1600, 'ShowColor.aspx', 'lblBlu', 'Blu:', 'Blue:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1601, 'ShowColor.aspx', 'lblColore', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1602, 'ShowColor.aspx', 'lblCodice', 'Codice:', 'Code:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1603, 'ShowColor.aspx', 'btnCapture', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1604, 'ShowColor.aspx', 'btnCancel', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1605, 'ShowColor.aspx', 'strNoValore', 'Inserire valori da 0 a 255', 'Enter values from 0 to 255');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1606, 'AboutDialog.aspx', 'lblTitolo', 'Informazioni', 'About');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1607, 'AboutDialog.aspx', 'lblChiudi', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1608, 'AboutDialog.aspx', 'lblEdizione', 'Edizione:', 'Edition:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1609, 'AboutDialog.aspx', 'lblDiritti', 'Tutti i diritti riservati', 'All rights reserved');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1616, 'ManageMailElement.aspx', 'lblTitle', 'Modulo di posta', 'Mail form');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1617, 'ManageMailElement.aspx', 'lblTab1', 'Campi', 'Fields');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1618, 'ManageMailElement.aspx', 'lblTab2', 'Messaggio', 'Message');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1619, 'ManageMailElement.aspx', 'lblFrom', 'Mittente:', 'From:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1620, 'ManageMailElement.aspx', 'lblTo', 'Destinatario:', 'To:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1621, 'ManageMailElement.aspx', 'lblCc', 'Cc:', 'Cc:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1622, 'ManageMailElement.aspx', 'lblBcc', 'Ccn:', 'Bcc:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1623, 'ManageMailElement.aspx', 'lblSubject', 'Oggetto:', 'Subject:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1624, 'ManageMailElement.aspx', 'lblButton', 'Pulsanti', 'Buttons');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1625, 'ManageMailElement.aspx', 'lblSubmit', 'Invia:', 'Submit:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1626, 'ManageMailElement.aspx', 'lblReset', 'Azzera:', 'Reset:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1627, 'ManageMailElement.aspx', 'lblClose', 'Chiudi:', 'Close:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1628, 'ManageMailElement.aspx', 'lblServer', 'Server di posta', 'Mail server');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1629, 'ManageMailElement.aspx', 'lblSmtp', 'SMTP:', 'SMTP:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1630, 'ManageMailElement.aspx', 'lblPort', 'Porta:', 'Port:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1631, 'ManageMailElement.aspx', 'lblBodyMail', 'Testo della mail', 'Mail text');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1632, 'ManageMailElement.aspx', 'lblBody', 'Testo:', 'Text:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1633, 'ManageMailElement.aspx', 'lblBodyDesc', '(i campi come #nome#)', '(fields as #name#)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1634, 'ManageMailElement.aspx', 'lblModule', 'Campi del modulo', 'Form fields');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1635, 'ManageMailElement.aspx', 'lblValid', 'Verifica', 'Check');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1636, 'ManageMailElement.aspx', 'lblObbl', 'Campi obbligatori', 'Required fields');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1637, 'ManageMailElement.aspx', 'lblMessage', 'Messaggi', 'Messages');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1638, 'ManageMailElement.aspx', 'lblMessOk', 'Invio riuscito:', 'Sent:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1639, 'ManageMailElement.aspx', 'lblMessKo', 'Invio non riuscito:', 'Not sent:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1640, 'ManageMailElement.aspx', 'lblMessObbl', 'Campi mancanti:', 'Missing fields:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1641, 'ManageMailElement.aspx', 'btnOk', 'Salva', 'Save');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1642, 'ManageMailElement.aspx', 'btnCancel', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1643, 'ManageMailElement.aspx', 'msgOk', 'Messaggio inviato', 'Message sent');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1644, 'ManageMailElement.aspx', 'msgKo', 'Invio non riuscito', 'Sending failed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1645, 'ManageMailElement.aspx', 'msgObbl', 'Compilare i campi obbligatori', 'Fill in the required fields');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1646, 'ManageMailElement.aspx', 'strNone', '(nessuno)', '(none)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1647, 'ManageMailElement.aspx', 'errFrom', 'Indicare il mittente', 'Give the sender');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1648, 'ManageMailElement.aspx', 'errTo', 'Indicare il destinatario', 'Give the recipient');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1649, 'ManageIframe.aspx', 'strTitle', 'Cornice', 'Frame');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1650, 'ManageIframe.aspx', 'tbTitle1', 'Aspetto', 'Layout');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1651, 'ManageIframe.aspx', 'tbTitle2', 'Contenuto', 'Contents');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1652, 'ManageIframe.aspx', 'lblLarg', 'Larghezza:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1653, 'ManageIframe.aspx', 'lblAlt', 'Altezza:', 'Height:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1654, 'ManageIframe.aspx', 'lblpx', 'px', 'px');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1655, 'ManageIframe.aspx', 'lblStile', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1656, 'ManageIframe.aspx', 'lblScroll', 'Scorrimento:', 'Scrolling:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1657, 'ManageIframe.aspx', 'lblScrollYes', 'Sì', 'Yes');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1658, 'ManageIframe.aspx', 'lblScrollNo', 'No', 'No');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1659, 'ManageIframe.aspx', 'lblScrollAuto', 'Automatico', 'Auto');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1660, 'ManageIframe.aspx', 'lblName', 'Mostra:', 'Show:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1661, 'ManageIframe.aspx', 'url1', 'Pagina del sito:', 'Site page:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1662, 'ManageIframe.aspx', 'url2', 'Indirizzo:', 'Address:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1663, 'ManageIframe.aspx', 'url3', 'Plug-in:', 'Plug-in:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1664, 'ManageIframe.aspx', 'btnOK', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1665, 'ManageIframe.aspx', 'btnClose', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1666, 'ManageIframe.aspx', 'strErrVal', 'Dimensione non valida', 'Invalid size');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1667, 'ManageIframe.aspx', 'msgErrorPage', 'Scegliere il contenuto', 'Choose the contents');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (1668, 'ManageIframe.aspx', 'strNone', '(nessuno)', '(none)');
-- Page alignments and transitions of the site dialog
INSERT INTO tabSUP_Allineamento (IDAllineamento, TipoAllineamento1, TipoAllineamento2) VALUES (1, 'Sinistra', 'left');
INSERT INTO tabSUP_Allineamento (IDAllineamento, TipoAllineamento1, TipoAllineamento2) VALUES (2, 'Centro', 'center');
INSERT INTO tabSUP_Allineamento (IDAllineamento, TipoAllineamento1, TipoAllineamento2) VALUES (3, 'Destra', 'right');
INSERT INTO tabSUP_EffettiTransizione (IDtrns, Effetto, L1, L2) VALUES (1, '<meta http-equiv="Page-<^^^>" content="blendTrans(Duration=<***>)">', 'Dissolvenza', 'Fade');
INSERT INTO tabSUP_EffettiTransizione (IDtrns, Effetto, L1, L2) VALUES (2, '<meta http-equiv="Page-<^^^>" content="revealTrans(Duration=<***>,Transition=23)">', 'Casuale', 'Random');

-- Captions of the start page (Default.aspx), the unsupported-browser page and the licence pages
-- (Licence1.aspx reads its rows by position in IDTesto order: keep them in this order)
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES
    (1000, 'Default.aspx', 'LabelCopyright', 'Copyright SymeZa', 'Copyright SymeZa'),
    (1001, 'Default.aspx', 'LabelInfo1', 'Versione', 'Version'),
    (1002, 'Default.aspx', 'LabelInfo2', 'Editor di siti web', 'Web site editor'),
    (1003, 'Default.aspx', 'LabelInfo3', 'Tutti i diritti riservati', 'All rights reserved'),
    (1004, 'Default.aspx', 'LabelNewSite', 'Crea un sito:', 'Create a site:'),
    (1005, 'Default.aspx', 'HyperLinkNewSite', 'Nuovo sito', 'New site'),
    (1006, 'Default.aspx', 'LabelOpenSite', 'Siti recenti:', 'Recent sites:'),
    (1007, 'Default.aspx', 'HyperLinkOpen', 'Altri siti...', 'More sites...'),
    (1008, 'Default.aspx', 'LabelViewAgain', 'Non mostrare più questo pannello', 'Do not show this panel again'),
    (1009, 'Default.aspx', 'LicenceNumber', 'Chiave di licenza:', 'Licence key:'),
    (1010, 'Default.aspx', 'errVersioning', 'Funzione non disponibile in questa edizione', 'Not available in this edition'),
    (1011, 'Default.aspx', 'lblRegistered', 'Registrato', 'Registered'),
    (1012, 'Default.aspx', 'strEdizStandard', 'Edizione standard', 'Standard edition'),
    (1013, 'Default.aspx', 'strEdizAvanzata', 'Edizione avanzata', 'Advanced edition'),
    (1014, 'Default.aspx', 'strEdizDemo', 'Edizione dimostrativa', 'Demo edition'),
    (1015, 'browser.aspx', 'msg', 'SymeZa funziona solo con Internet Explorer.', 'SymeZa works only with Internet Explorer.'),
    (1016, 'LicenceTr.aspx', 'lblMsgTr0', 'Il periodo di prova è finito: esporta i tuoi siti per non perderli.', 'The trial is over: export your sites so as not to lose them.'),
    (1017, 'LicenceTr.aspx', 'lblMsgTr1', 'Versione dimostrativa', 'Demo version'),
    (1018, 'LicenceTr.aspx', 'lblMsgTr2', 'Questa copia non ha una licenza valida.', 'This copy has no valid licence.'),
    (1019, 'LicenceTr.aspx', 'lblMsgTr3', 'Attiva la licenza', 'Activate the licence'),
    (1020, 'LicenceTr.aspx', 'cmdCloseTr3', 'Chiudi', 'Close'),
    (1021, 'LicenceTr.aspx', 'cmdExportTr3', 'Esporta', 'Export'),
    (1022, 'Licence.aspx', 'lblUploadDesc13', 'Per il corretto funzionamento installare Internet Explorer 7.', 'For correct operation install Internet Explorer 7.'),
    (1023, 'Licence1.aspx', 'lblTitle', 'Attivazione della licenza', 'Licence activation'),
    (1024, 'Licence1.aspx', 'lblInfo', 'Attiva la licenza acquistata.', 'Activate the licence you bought.'),
    (1025, 'Licence1.aspx', 'cmdClose', 'Chiudi', 'Close'),
    (1026, 'Licence1.aspx', 'cmdAuthorize', 'Attiva', 'Activate'),
    (1027, 'Licence1.aspx', 'lblDescription', 'Inserire la mail e il numero d''ordine dell''acquisto.', 'Enter the mail and the order number of the purchase.'),
    (1028, 'Licence1.aspx', 'lblMail', 'Mail:', 'Mail:'),
    (1029, 'Licence1.aspx', 'lblOrder', 'Numero d''ordine:', 'Order number:'),
    (1030, 'Licence1.aspx', 'lblRequired1', '*', '*'),
    (1031, 'Licence1.aspx', 'lblRequired2', '*', '*'),
    (1032, 'Licence1.aspx', 'hiddenError1', 'Inserire la mail', 'Enter the mail'),
    (1033, 'Licence1.aspx', 'hiddenError2', 'Inserire il numero d''ordine', 'Enter the order number'),
    (1034, 'Licence1.aspx', 'errEsito10', 'Attivazione non riuscita (10)', 'Activation failed (10)'),
    (1035, 'Licence1.aspx', 'errEsito45', 'Attivazione non riuscita (45)', 'Activation failed (45)'),
    (1036, 'Licence1.aspx', 'errEsito', 'Attivazione non riuscita', 'Activation failed'),
    (1037, 'Licence1.aspx', 'errEsito44', 'Attivazione non riuscita (44)', 'Activation failed (44)'),
    (1038, 'Licence1.aspx', 'errEsito9', 'Attivazione non riuscita (9)', 'Activation failed (9)'),
    (1039, 'Licence1.aspx', 'errEsito12', 'Attivazione non riuscita (12)', 'Activation failed (12)'),
    (1040, 'Licence1.aspx', 'errEsito48', 'Attivazione non riuscita (48)', 'Activation failed (48)'),
    (1041, 'Licence1.aspx', 'errEsito46', 'Attivazione non riuscita (46)', 'Activation failed (46)'),
    (1042, 'Licence1.aspx', 'errEsito47', 'Attivazione non riuscita (47)', 'Activation failed (47)'),
    (1043, 'Licence1.aspx', 'lblDeLSuccess', 'Licenza disattivata', 'Licence deactivated');

-- The application menu (TesterMenu, 003): top entries, then their items; URL is the item's script,
-- which opens the start page's windows. '-' rows are filled with the recent sites.
INSERT INTO tabSUP_MenuApplicativo (IDNode, IDNodePadre, L1, L2, FlagSeparatore, URL, PageDefault, PageEditor, CSS, CSSOver, CSSDisabled, CSSClicked) VALUES
    (1000, NULL, 'Sito', 'Site', 0, NULL, 1, 1, 'MainItem', 'MainItemOver', 'MainItemDisabled', 'MainItemClicked'),
    (1001, 1000, 'Nuovo sito', 'New site', 0, 'DaldaVexOpen(''WindowCreateNewSite'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1002, 1000, 'Apri sito', 'Open site', 0, 'DaldaVexOpen(''WindowOpenSite'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1003, 1000, 'Proprietà del sito', 'Site properties', 0, 'DaldaVexOpen(''WindowSiteProperty'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1004, 1000, 'Elimina pagina o sito', 'Delete page or site', 0, 'DaldaVexOpen(''DeletePage'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1005, 1000, 'Cestino', 'Recycle bin', 0, 'DaldaVexOpen(''RestorePage'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1006, 1000, NULL, NULL, 1, NULL, 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1007, 1000, '-', '-', 0, NULL, 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1008, 1000, '-', '-', 0, NULL, 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1009, 1000, '-', '-', 0, NULL, 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1100, NULL, 'Strumenti', 'Tools', 0, NULL, 1, 1, 'MainItem', 'MainItemOver', 'MainItemDisabled', 'MainItemClicked'),
    (1101, 1100, 'Pubblica', 'Publish', 0, 'DaldaVexOpen(''Publication'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1102, 1100, 'Registro della pubblicazione', 'Publication log', 0, 'DaldaVexOpen(''PubblWinLog'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1103, 1100, 'Esporta', 'Export', 0, 'DaldaVexOpen(''Export'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1104, 1100, 'Importa', 'Import', 0, 'DaldaVexOpen(''Import'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1105, 1100, 'Carica un file', 'Upload a file', 0, 'DaldaVexOpen(''GetFilePath'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1106, 1100, 'Collegamenti interrotti', 'Broken links', 0, 'DaldaVexOpen(''ReportBrokenLink'');', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1107, 1100, 'Aspetto e lingua', 'Skin and language', 0, 'DaldaVexOpen(''DaldaVexSkinLanguageSettings'');', 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1200, NULL, '?', '?', 0, NULL, 1, 1, 'MainItem', 'MainItemOver', 'MainItemDisabled', 'MainItemClicked'),
    (1201, 1200, 'Guida', 'Help', 0, 'DaldaVexOpen(''Help'');', 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1202, 1200, 'Pannello di benvenuto', 'Welcome panel', 0, 'iucSplash();', 1, 0, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1203, 1200, 'Supporto tecnico', 'Technical support', 0, 'DaldaVexOpen(''TechnicalSupport'');', 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1204, 1200, 'Attiva la licenza', 'Activate the licence', 0, 'ActivateSymeZa();', 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1205, 1200, 'Informazioni', 'About', 0, 'DaldaVexOpen(''AboutDialog'');', 1, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked');

-- The editor page's menu (Page/Editor.aspx, PageEditor 1, PageDefault 0): each item opens one of its windows,
-- through iucOpen(window, site parameter, page parameter, query) where its dialog needs the site and page.
INSERT INTO tabSUP_MenuApplicativo (IDNode, IDNodePadre, L1, L2, FlagSeparatore, URL, PageDefault, PageEditor, CSS, CSSOver, CSSDisabled, CSSClicked) VALUES
    (1108, 1100, 'Menu del sito', 'Site menu', 0, 'iucOpen(''ManageMenu'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1109, 1100, 'Stili', 'Styles', 0, 'iucOpen(''ManageStileCSS'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1110, 1100, 'Aggiorna gli stili', 'Refresh the styles', 0, 'iucOpen(''WriteCSS'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1111, 1100, 'Collegamenti personalizzati', 'Custom links', 0, 'DaldaVexOpen(''ManageLink'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1112, 1100, 'Dizionario', 'Dictionary', 0, 'DaldaVexOpen(''LanguageDictionary'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1300, NULL, 'Pagina', 'Page', 0, NULL, 0, 1, 'MainItem', 'MainItemOver', 'MainItemDisabled', 'MainItemClicked'),
    (1301, 1300, 'Salva il contenuto', 'Save the content', 0, 'DaldaVexOpen(''DBwindowSave'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1302, 1300, 'Salva la pagina', 'Save the page', 0, 'iucOpen(''SavePage'', ''IdSito'', ''IdPagina'', ''WinCal=SavePage&Tit=2'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1303, 1300, 'Apri pagina', 'Open page', 0, 'iucOpen(''OpenPage'', ''IdSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1304, 1300, 'Proprietà della pagina', 'Page properties', 0, 'iucOpen(''PageProperties'', ''IdSito'', ''IdPagina'', ''WinCal=PageProperties&Tit=0'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1400, NULL, 'Inserisci', 'Insert', 0, NULL, 0, 1, 'MainItem', 'MainItemOver', 'MainItemDisabled', 'MainItemClicked'),
    (1401, 1400, 'Immagine', 'Image', 0, 'iucOpen(''GetFilePath'', ''IDSito'', null, ''Type=Img'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1402, 1400, 'Faccina', 'Emoticon', 0, 'iucOpen(''Emoticon'', ''idsite'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1403, 1400, 'Caratteri speciali', 'Special characters', 0, 'DaldaVexOpen(''SpecialCharacter'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1404, 1400, 'Carattere', 'Font', 0, 'iucOpen(''FormatoCarattere'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1405, 1400, 'Colore', 'Colour', 0, 'DaldaVexOpen(''ShowColor'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1406, 1400, 'Cornice', 'Frame', 0, 'iucOpen(''Iframe'', ''idsite'', ''idpage'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1407, 1400, 'Testo scorrevole', 'Scrolling text', 0, 'iucOpen(''WindowRotator'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1408, 1400, 'Banner', 'Banner', 0, 'iucOpen(''ManageBanner'', ''idsite'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1409, 1400, 'Script pronti', 'Ready-made scripts', 0, 'iucOpen(''WindowInsertJavaScript'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1410, 1400, 'Pagina del sito', 'Page of the site', 0, 'iucOpen(''InsertIucPage'', ''idsite'', ''idpage'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1411, 1400, 'Notizie', 'News', 0, 'iucOpen(''GenerateHomePage'', ''IDSito'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked'),
    (1412, 1400, 'Modulo di posta', 'Mail form', 0, 'iucOpen(''ManageMailElement'', ''idsite'', ''idpage'');', 0, 1, 'MenuItem', 'MenuItemOver', 'MenuItemDisabled', 'MenuItemClicked');

-- The demo menu of the menu-style preview (Public/MenuPreview.aspx): IDMenu 1
INSERT INTO tabSUP_MenuDemo (IDMenu, IDNode, IDNodePadre, VoceNode) VALUES
    (1, 1, NULL, 'Home'),
    (1, 2, NULL, 'Prodotti'),
    (1, 3, 2, 'Prodotto 1'),
    (1, 4, 2, 'Prodotto 2'),
    (1, 5, NULL, 'Contatti');

-- Captions of the publication dialogs (publication settings, FTP publication window) and of the
-- import and export dialogs. Publ_1..Publ_4 are the publish modes, in this order: all, changes,
-- resume, all after removing the site's folders on the server.
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES
    (4000, 'Publication.aspx', 'strTitle', 'Pubblicazione', 'Publication'),
    (4001, 'Publication.aspx', 'strNSite', 'Sito:', 'Site:'),
    (4002, 'Publication.aspx', 'lblparam', 'Parametri FTP', 'FTP settings'),
    (4003, 'Publication.aspx', 'lblUser', 'Utente:', 'User:'),
    (4004, 'Publication.aspx', 'lblPass', 'Password:', 'Password:'),
    (4005, 'Publication.aspx', 'lblHost', 'Server:', 'Host:'),
    (4006, 'Publication.aspx', 'lblPorta', 'Porta:', 'Port:'),
    (4007, 'Publication.aspx', 'lblTimeOut', 'Timeout (s):', 'Timeout (s):'),
    (4008, 'Publication.aspx', 'lblPath', 'Cartella sul server:', 'Folder on the server:'),
    (4009, 'Publication.aspx', 'lblDBSource', 'Cartella del database:', 'Database folder:'),
    (4010, 'Publication.aspx', 'lblpasv', 'FTP passivo', 'Passive FTP'),
    (4011, 'Publication.aspx', 'lblmod', 'Pubblica:', 'Publish:'),
    (4012, 'Publication.aspx', 'btnSlvParam', 'Salva parametri', 'Save settings'),
    (4013, 'Publication.aspx', 'btnOk', 'Pubblica', 'Publish'),
    (4014, 'Publication.aspx', 'btnChiudi', 'Chiudi', 'Close'),
    (4015, 'Publication.aspx', 'msgSelectSite', 'Scegliere un sito', 'Choose a site'),
    (4016, 'Publication.aspx', 'Publ_1', 'Tutto il sito', 'The whole site'),
    (4017, 'Publication.aspx', 'Publ_2', 'Le modifiche dall''ultima pubblicazione', 'The changes since the last publication'),
    (4018, 'Publication.aspx', 'Publ_3', 'Riprendi la pubblicazione interrotta', 'Resume the interrupted publication'),
    (4019, 'Publication.aspx', 'Publ_4', 'Tutto il sito, cancellando prima le sue cartelle sul server', 'The whole site, removing its folders on the server first'),
    (4020, 'WindowFTP.aspx', 'strPblOk', 'Pubblicazione completata', 'Publication completed'),
    (4021, 'WindowFTP.aspx', 'strPblKo', 'Pubblicazione non riuscita: vedere il log', 'Publication failed: see the log'),
    (4022, 'Export.aspx', 'LabelImpExp', 'Sito da esportare', 'Site to export'),
    (4023, 'Export.aspx', 'ExportTo', 'Esporta in:', 'Export to:'),
    (4024, 'Export.aspx', 'ButtonConfirms', 'Esporta', 'Export'),
    (4025, 'Export.aspx', 'ButtonCancel', 'Annulla', 'Cancel'),
    (4026, 'Export.aspx', 'MessageOk', 'Sito esportato in', 'Site exported to'),
    (4027, 'Export.aspx', 'MessageKo', 'Esportazione in <**1> non riuscita, codice<**2>', 'Export to <**1> failed, code<**2>'),
    (4028, 'Export.aspx', 'strExistingName', 'La cartella <***> esiste già: sovrascriverla?', 'The folder <***> exists: overwrite it?'),
    (4029, 'Import.aspx', 'LabelImpExp', 'Cartella da importare', 'Folder to import'),
    (4030, 'Import.aspx', 'ImportFrom', 'Importa da:', 'Import from:'),
    (4031, 'Import.aspx', 'ButtonConfirms', 'Importa', 'Import'),
    (4032, 'Import.aspx', 'ButtonCancel', 'Annulla', 'Cancel'),
    (4033, 'Import.aspx', 'MessageOk', 'Sito importato:', 'Site imported:'),
    (4034, 'Import.aspx', 'MessageKo', 'Importazione non riuscita, codice<***>', 'Import failed, code<***>'),
    (4035, 'Import.aspx', 'MessageNOimport', 'Un sito esportato dalla versione dimostrativa non si può importare nella versione dimostrativa', 'A site exported from the demo version cannot be imported into the demo version'),
    (4036, 'Import.aspx', 'AlertVersionMessage', 'Il sito viene da una versione più recente del programma', 'The site comes from a newer version of the program'),
    (4037, 'Import.aspx', 'strNONCompatibile', 'Il sito viene da una versione del programma non compatibile', 'The site comes from a version of the program that is not compatible');

-- Captions of the style dialogs (menu, page, text/table/link, shared styles, link picker, new style,
-- special characters) and the value lists their combos show: NomeControllo is the CSS value
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3000, 'ManageStileCSS.aspx', 'tabTitle', 'Stili', 'Styles');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3001, 'ManageStileCSS.aspx', 'strNuovoStile', '(nuovo stile)', '(new style)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3002, 'ManageStileCSS.aspx', 'strNovalue', '(nessuno)', '(none)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3003, 'ManageStileCSS.aspx', 'ErrorInsertCSSName', 'Inserire il nome dello stile', 'Enter the name of the style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3004, 'ManageStileCSS.aspx', 'strSeiSicuro', 'Eliminare lo stile?', 'Delete the style?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3005, 'ManageStileCSS.aspx', 'btnAggiorna', 'Salva', 'Save');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3006, 'ManageStileCSS.aspx', 'btnAnnulla', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3007, 'ManageStileCSS.aspx', 'strAltNewStyle', 'Nuovo stile', 'New style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3008, 'ManageStileCSS.aspx', 'strAltdeleteIcon', 'Elimina lo stile', 'Delete the style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3009, 'ManageStileCSS.aspx', 'lblCollegamentoDaVisitare', 'Collegamento da visitare', 'Link to visit');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3010, 'ManageStileCSS.aspx', 'lblCollegamentoVisitato', 'Collegamento visitato', 'Visited link');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3011, 'ManageStileCSS.aspx', 'lblMouseOver', 'Passaggio del mouse', 'Mouse over');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3012, 'ManageStileCSS.aspx', 'lblComposizioneStileSemplificata', 'Composizione semplificata', 'Simplified composition');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3013, 'ManageStileCSS.aspx', 'lblLegendBarraMenu', 'Barra del menu', 'Menu bar');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3014, 'ManageStileCSS.aspx', 'lblColoreBarraMenu', 'Colore della barra:', 'Bar colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3015, 'ManageStileCSS.aspx', 'lblAltezzaBarraMenu', 'Altezza della barra:', 'Bar height:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3016, 'ManageStileCSS.aspx', 'lblLarghezzaBarraMenu', 'Larghezza della barra:', 'Bar width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3017, 'ManageStileCSS.aspx', 'lblAllineamentoImgMenu', 'Allineamento della barra:', 'Bar alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3018, 'ManageStileCSS.aspx', 'lblLegendTendine', 'Tendine', 'Drop-downs');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3019, 'ManageStileCSS.aspx', 'lblColoreTendine', 'Colore della linea:', 'Line colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3020, 'ManageStileCSS.aspx', 'lblStileLineaTendine', 'Stile della linea:', 'Line style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3021, 'ManageStileCSS.aspx', 'lblSpessoreTendine', 'Spessore della linea:', 'Line width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3022, 'ManageStileCSS.aspx', 'lblLegendDefinizioneStile', 'Definizione dello stile', 'Style definition');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3023, 'ManageStileCSS.aspx', 'lblCondizioniNormaliBarraMenu', 'Barra: normale', 'Bar: normal');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3024, 'ManageStileCSS.aspx', 'lblPassaggioMouseBarraMenu', 'Barra: passaggio del mouse', 'Bar: mouse over');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3025, 'ManageStileCSS.aspx', 'lblClickMouseBarraMenu', 'Barra: clic del mouse', 'Bar: mouse click');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3026, 'ManageStileCSS.aspx', 'lblCondizioniNormaliTendineMenu', 'Tendina: normale', 'Drop-down: normal');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3027, 'ManageStileCSS.aspx', 'lblPassaggioMouseTendineMenu', 'Tendina: passaggio del mouse', 'Drop-down: mouse over');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3028, 'ManageStileCSS.aspx', 'lblClickMouseTendineMenu', 'Tendina: clic del mouse', 'Drop-down: mouse click');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3029, 'ManageStileCSS.aspx', 'lblColoreSfondoMenu', 'Colore di sfondo:', 'Background colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3030, 'ManageStileCSS.aspx', 'lblAltezzaMenu', 'Altezza:', 'Height:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3031, 'ManageStileCSS.aspx', 'lblLarghezzaMenu', 'Larghezza:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3032, 'ManageStileCSS.aspx', 'lblLegendMarginiMenu', 'Margini', 'Margins');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3033, 'ManageStileCSS.aspx', 'lblBordoSuperioreMenu', 'Superiore:', 'Top:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3034, 'ManageStileCSS.aspx', 'lblBordoInferioreMenu', 'Inferiore:', 'Bottom:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3035, 'ManageStileCSS.aspx', 'lblBordoSinistroMenu', 'Sinistro:', 'Left:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3036, 'ManageStileCSS.aspx', 'lblBordoDestroMenu', 'Destro:', 'Right:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3037, 'ManageStileCSS.aspx', 'lblLegendImgMenu', 'Immagine di sfondo', 'Background image');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3038, 'ManageStileCSS.aspx', 'lblRipetizioneImgMenu', 'Ripetizione:', 'Repeat:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3039, 'ManageStileCSS.aspx', 'lblBackgoundAttachment', 'Scorrimento:', 'Attachment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3040, 'ManageStileCSS.aspx', 'lblDistanzaBordoSinistroMenu', 'Distanza dal bordo sinistro:', 'Distance from the left edge:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3041, 'ManageStileCSS.aspx', 'lblLegendCarattereMenu', 'Carattere', 'Font');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3042, 'ManageStileCSS.aspx', 'lblColoreCarattereMenu', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3043, 'ManageStileCSS.aspx', 'lblTipoCarattereMenu', 'Tipo di carattere:', 'Font:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3044, 'ManageStileCSS.aspx', 'lblDimensioneCarattereMenu', 'Dimensione:', 'Size:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3045, 'ManageStileCSS.aspx', 'lblCarattereTipograficoMenu', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3046, 'ManageStileCSS.aspx', 'lblAllineamentoMenu', 'Allineamento:', 'Alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3047, 'ManageStileCSS.aspx', 'lblLegendBordiMenu', 'Bordi', 'Borders');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3048, 'ManageStileCSS.aspx', 'lblColoreBordiMenu', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3049, 'ManageStileCSS.aspx', 'lblTipoLineaBordiMenu', 'Tipo di linea:', 'Line style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3050, 'ManageStileCSS.aspx', 'lblSpessoreBordiMenu', 'Spessore:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3051, 'ManageStileCSS.aspx', 'lblLegendCondivisioneStileMenu', 'Condivisione', 'Sharing');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3052, 'ManageStileCSS.aspx', 'lblCondividiMenu', 'Rendi disponibile agli altri siti', 'Share with the other sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3053, 'ManageStileCSS.aspx', 'lblNomeMenuCondiviso', 'Nome dello stile condiviso:', 'Name of the shared style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3054, 'ManageStileCSS.aspx', 'lblAnteprimaMenu', 'Anteprima', 'Preview');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3055, 'ManageStileCSS.aspx', 'lblLegendBarreScorrimento', 'Barre di scorrimento', 'Scroll bars');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3056, 'ManageStileCSS.aspx', 'lblSuperficie', 'Superficie:', 'Face:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3057, 'ManageStileCSS.aspx', 'lblContornoIlluminato', 'Contorno illuminato:', 'Highlight:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3058, 'ManageStileCSS.aspx', 'lblContornoInOmbra', 'Contorno in ombra:', 'Shadow:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3059, 'ManageStileCSS.aspx', 'lblFiancoIlluminato', 'Fianco illuminato:', '3D light:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3060, 'ManageStileCSS.aspx', 'lblFiancoInOmbra', 'Fianco in ombra:', 'Dark shadow:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3061, 'ManageStileCSS.aspx', 'lblGuida', 'Guida:', 'Track:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3062, 'ManageStileCSS.aspx', 'lblFreccia', 'Freccia:', 'Arrow:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3063, 'ManageStileCSS.aspx', 'lblLegendSfondoStileContenuto', 'Sfondo', 'Background');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3064, 'ManageStileCSS.aspx', 'lblColoreSfondoStileContenuto', 'Colore di sfondo:', 'Background colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3065, 'ManageStileCSS.aspx', 'lblImmagineSelezStileCont', 'Immagine:', 'Image:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3066, 'ManageStileCSS.aspx', 'lblPosizioneSfondoStileCont', 'Ripetizione:', 'Repeat:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3067, 'ManageStileCSS.aspx', 'lblLegendMarginiStileContenuto', 'Margini della pagina', 'Page margins');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3068, 'ManageStileCSS.aspx', 'lblMargineSuperiore', 'Superiore:', 'Top:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3069, 'ManageStileCSS.aspx', 'lblMargineInferiore', 'Inferiore:', 'Bottom:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3070, 'ManageStileCSS.aspx', 'lblMargineDestro', 'Destro:', 'Right:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3071, 'ManageStileCSS.aspx', 'lblMargineSinistro', 'Sinistro:', 'Left:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3072, 'ManageStileCSS.aspx', 'lblLegendRendiDisponibileAltriContenuto', 'Condivisione', 'Sharing');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3073, 'ManageStileCSS.aspx', 'lblRendiDisponibile', 'Rendi disponibile agli altri siti', 'Share with the other sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3074, 'ManageStileCSS.aspx', 'lblNomeStileRendereDisponibile', 'Nome dello stile condiviso:', 'Name of the shared style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3075, 'ManageStileCSS.aspx', 'lblLegendTipoDiStile', 'Tipo di stile', 'Kind of style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3076, 'ManageStileCSS.aspx', 'lblStileTesto', 'Testo', 'Text');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3077, 'ManageStileCSS.aspx', 'lblStileTabella', 'Tabella', 'Table');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3078, 'ManageStileCSS.aspx', 'lblStileCollegamento', 'Collegamento', 'Link');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3079, 'ManageStileCSS.aspx', 'lblBordoTesto', 'Bordo', 'Border');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3080, 'ManageStileCSS.aspx', 'lblColore', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3081, 'ManageStileCSS.aspx', 'lblStile', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3082, 'ManageStileCSS.aspx', 'lblSpessore', 'Spessore:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3083, 'ManageStileCSS.aspx', 'lblCollassamento', 'Bordi uniti:', 'Border collapse:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3084, 'ManageStileCSS.aspx', 'lblLegendMargini', 'Margini', 'Margins');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3085, 'ManageStileCSS.aspx', 'lblMargineInterno', 'Interno:', 'Padding:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3086, 'ManageStileCSS.aspx', 'lblMargineEsterno', 'Esterno:', 'Margin:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3087, 'ManageStileCSS.aspx', 'lblLegendAllineamento', 'Allineamento', 'Alignment');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3088, 'ManageStileCSS.aspx', 'lblLegendSfondo', 'Sfondo', 'Background');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3089, 'ManageStileCSS.aspx', 'lblColoreSfondo', 'Colore di sfondo:', 'Background colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3090, 'ManageStileCSS.aspx', 'lblImmagineImpostazione', 'Immagine:', 'Image:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3091, 'ManageStileCSS.aspx', 'lblPosizioneSfondo', 'Ripetizione:', 'Repeat:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3092, 'ManageStileCSS.aspx', 'lblLegendCarattere', 'Carattere', 'Font');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3093, 'ManageStileCSS.aspx', 'lblColoreCarattere', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3094, 'ManageStileCSS.aspx', 'lblDisabilitaCampoAutomatico', 'A capo automatico', 'Word wrap');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3095, 'ManageStileCSS.aspx', 'lblTipoCarattere', 'Tipo di carattere:', 'Font:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3096, 'ManageStileCSS.aspx', 'lblDimensioneCarattere', 'Dimensione:', 'Size:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3097, 'ManageStileCSS.aspx', 'lblAllineamentoCarattere', 'Allineamento:', 'Alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3098, 'ManageStileCSS.aspx', 'lblRientro', 'Rientro:', 'Indent:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3099, 'ManageStileCSS.aspx', 'lblpxRientro', 'px', 'px');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3100, 'ManageStileCSS.aspx', 'lblCarettereTipografico', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3101, 'ManageStileCSS.aspx', 'lblEffetti', 'Effetti:', 'Decoration:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3102, 'ManageStileCSS.aspx', 'lblLegendCollegamento', 'Stati del collegamento', 'Link states');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3103, 'ManageStileCSS.aspx', 'lblLegendCondivisioneStile', 'Condivisione', 'Sharing');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3104, 'ManageStileCSS.aspx', 'lblDescrizione', 'Stili condivisi fra i siti', 'Styles shared by the sites');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3105, 'PopupLinkStyle.aspx', 'strStileLink', 'Stile del collegamento', 'Link style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3106, 'PopupLinkStyle.aspx', 'lblCollegamentoDaVisitare', 'Collegamento da visitare', 'Link to visit');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3107, 'PopupLinkStyle.aspx', 'lblCollegamentoVisitato', 'Collegamento visitato', 'Visited link');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3108, 'PopupLinkStyle.aspx', 'lblMouseOver', 'Passaggio del mouse', 'Mouse over');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3109, 'PopupLinkStyle.aspx', 'lblTipoCursore', 'Cursore:', 'Cursor:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3110, 'PopupLinkStyle.aspx', 'lblColore', 'Colore:', 'Colour:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3111, 'PopupLinkStyle.aspx', 'lblTipoCarattereCollegamento', 'Tipo di carattere:', 'Font:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3112, 'PopupLinkStyle.aspx', 'lblDimensioneCarattereCollegamento', 'Dimensione:', 'Size:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3113, 'PopupLinkStyle.aspx', 'lblCarattereTipograficoCarattereCollegamento', 'Stile:', 'Style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3114, 'PopupLinkStyle.aspx', 'lblAllineamentoCarattereCollegamento', 'Allineamento:', 'Alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3115, 'PopupLinkStyle.aspx', 'lblEffettiCarattereCollegamento', 'Effetti:', 'Decoration:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3116, 'PopupLinkStyle.aspx', 'strNovalue', '(nessuno)', '(none)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3117, 'PopupLinkStyle.aspx', 'btnOK', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3118, 'PopupLinkStyle.aspx', 'btnAnnul', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3119, 'CreateNewStile.aspx', 'Title', 'Nuovo stile', 'New style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3120, 'CreateNewStile.aspx', 'lblNome', 'Nome:', 'Name:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3121, 'CreateNewStile.aspx', 'lblCopiaSito', 'Copia da uno stile del sito:', 'Copy a style of the site:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3122, 'CreateNewStile.aspx', 'lblCopiaCssCondivisi', 'Copia da uno stile condiviso:', 'Copy a shared style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3123, 'CreateNewStile.aspx', 'lblResetCampi', 'Nessuna copia', 'No copy');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3124, 'CreateNewStile.aspx', 'btnCrea', 'Crea', 'Create');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3125, 'CreateNewStile.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3126, 'CreateNewStile.aspx', 'InsertNamePageJs', 'Inserire il nome dello stile', 'Enter the name of the style');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3127, 'CreateNewStile.aspx', 'ExistedName', 'Esiste già uno stile con questo nome', 'A style with this name already exists');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3128, 'CreateNewStile.aspx', 'AttenzioneSpazio', 'Il nome non può contenere spazi', 'The name cannot contain spaces');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3129, 'CreateNewStile.aspx', 'CarattereRiservato', 'Il nome contiene un carattere non ammesso', 'The name holds a character that is not allowed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3130, 'Charset.aspx', 'lblTitle', 'Caratteri speciali', 'Special characters');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3131, 'Charset.aspx', 'btnInsert', 'Inserisci', 'Insert');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3132, 'Charset.aspx', 'btnCancel', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3133, 'Charset.aspx', 'CaratteriSp', '©, ®, ™, €, £, ¥, ¢, §, ¶, °, ±, ×, ÷, µ, ¼, ½, ¾, ¹, ²', '©, ®, ™, €, £, ¥, ¢, §, ¶, °, ±, ×, ÷, µ, ¼, ½, ¾, ¹, ²');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3134, 'Charset.aspx', 'CaratteriSp', '³, «, », ‹, ›, “, ”, ‘, ’, „, †, ‡, •, …, ‰, ¡, ¿, ß, æ', '³, «, », ‹, ›, “, ”, ‘, ’, „, †, ‡, •, …, ‰, ¡, ¿, ß, æ');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3135, 'textAlign', 'center', 'Centro', 'Center');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3136, 'textAlign', 'justify', 'Giustificato', 'Justify');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3137, 'textAlign', 'left', 'Sinistra', 'Left');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3138, 'textAlign', 'right', 'Destra', 'Right');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3139, 'cursor', 'auto', 'Automatico', 'Auto');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3140, 'cursor', 'crosshair', 'Mirino', 'Crosshair');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3141, 'cursor', 'default', 'Predefinito', 'Default');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3142, 'cursor', 'help', 'Guida', 'Help');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3143, 'cursor', 'move', 'Sposta', 'Move');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3144, 'cursor', 'pointer', 'Mano', 'Hand');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3145, 'cursor', 'text', 'Testo', 'Text');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3146, 'cursor', 'wait', 'Attesa', 'Wait');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3147, 'fontStyle', 'normal', 'Normale', 'Regular');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3148, 'fontStyle', 'italic', 'Corsivo', 'Italic');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3149, 'fontStyle', 'bold', 'Grassetto', 'Bold');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3150, 'fontStyle', 'italic-bold', 'Grassetto corsivo', 'Bold italic');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3151, 'textDecoration', 'line-through', 'Barrato', 'Strikethrough');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3152, 'textDecoration', 'overline', 'Linea sopra', 'Overline');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3153, 'textDecoration', 'underline', 'Sottolineato', 'Underline');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3154, 'border-style', 'none', 'Nessuno', 'None');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3155, 'border-style', 'dotted', 'Punteggiato', 'Dotted');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3156, 'border-style', 'dashed', 'Tratteggiato', 'Dashed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3157, 'border-style', 'solid', 'Continuo', 'Solid');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3158, 'border-style', 'double', 'Doppio', 'Double');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3159, 'border-style', 'groove', 'Scanalato', 'Groove');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3160, 'border-style', 'ridge', 'Rilievo', 'Ridge');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3161, 'border-style', 'inset', 'Incassato', 'Inset');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3162, 'border-style', 'outset', 'Sporgente', 'Outset');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3163, 'border-collapse', 'collapse', 'Uniti', 'Collapse');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3164, 'border-collapse', 'separate', 'Separati', 'Separate');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3165, 'background-repeat', 'repeat', 'Ripeti', 'Repeat');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3166, 'background-repeat', 'repeat-x', 'Ripeti in orizzontale', 'Repeat across');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3167, 'background-repeat', 'repeat-y', 'Ripeti in verticale', 'Repeat down');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3168, 'background-repeat', 'no-repeat', 'Non ripetere', 'No repeat');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3169, 'backgroundAttachment', 'scroll', 'Scorre con la pagina', 'Scroll');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (3170, 'backgroundAttachment', 'fixed', 'Fisso', 'Fixed');

-- CSS property names by IDProprietaCSS, as the style dialogs store them and ManageFileCss writes them
-- (1-12 borders by side, 38-41 page margins, 44-47 menu item padding, 48-50 drop-down border)
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (1, 'border-top-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (2, 'border-top-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (3, 'border-top-width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (4, 'border-bottom-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (5, 'border-bottom-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (6, 'border-bottom-width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (7, 'border-left-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (8, 'border-left-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (9, 'border-left-width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (10, 'border-right-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (11, 'border-right-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (12, 'border-right-width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (13, 'border-collapse');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (14, 'background-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (15, 'background-image');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (16, 'background-position');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (17, 'background-attachment');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (18, 'color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (19, 'font-family');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (20, 'font-size');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (21, 'font-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (22, 'font-weight');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (23, 'text-align');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (24, 'text-decoration');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (25, 'text-indent');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (26, 'padding');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (27, 'margin');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (28, 'vertical-align');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (29, 'word-wrap');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (30, 'cursor');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (31, 'scrollbar-face-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (32, 'scrollbar-highlight-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (33, 'scrollbar-shadow-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (34, 'scrollbar-3dlight-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (35, 'scrollbar-darkshadow-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (36, 'scrollbar-track-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (37, 'scrollbar-arrow-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (38, 'margin-top');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (39, 'margin-bottom');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (40, 'margin-right');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (41, 'margin-left');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (42, 'height');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (43, 'width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (44, 'padding-top');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (45, 'padding-bottom');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (46, 'padding-left');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (47, 'padding-right');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (48, 'border-color');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (49, 'border-style');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (50, 'border-width');
INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (51, 'background-repeat');

-- Captions of the dictionary dialog (Page/WindowLanguageDictionary.aspx); dizionario_<key> names the
-- dictionary SymeZaControls/Spell/TDF/<key>.tdf
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2500, 'LanguageDictionary.aspx', 'LabelDictList', 'Dizionari installati:', 'Installed dictionaries:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2501, 'LanguageDictionary.aspx', 'LabelDictName', 'Dizionario scelto:', 'Chosen dictionary:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2502, 'LanguageDictionary.aspx', 'ColumnTitle', 'Dizionario', 'Dictionary');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2503, 'LanguageDictionary.aspx', 'ButtonConfirms', 'Conferma', 'Confirm');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2504, 'LanguageDictionary.aspx', 'ButtonCancel', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2505, 'LanguageDictionary.aspx', 'HiddenAlertNoDict', 'Scegliere un dizionario', 'Choose a dictionary');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2506, 'LanguageDictionary.aspx', 'dizionario_it-IT', 'Italiano', 'Italian');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2507, 'LanguageDictionary.aspx', 'dizionario_en-US', 'Inglese (USA)', 'English (US)');

-- Captions of the page-properties, upload, emoticon, script and home-page news dialogs
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5000, 'CreateModifySavePage.aspx', 'Titolo1', 'Nuova pagina', 'New page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5001, 'CreateModifySavePage.aspx', 'Titolo2', 'Proprietà della pagina', 'Page properties');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5002, 'CreateModifySavePage.aspx', 'Titolo3', 'Salva la pagina', 'Save the page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5003, 'CreateModifySavePage.aspx', 'TabDenPag', 'Denominazione', 'Name');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5004, 'CreateModifySavePage.aspx', 'TabImpPag', 'Proprietà', 'Properties');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5005, 'CreateModifySavePage.aspx', 'lblSito', 'Sito:', 'Site:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5006, 'CreateModifySavePage.aspx', 'lblNome', 'Nome della pagina:', 'Page name:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5007, 'CreateModifySavePage.aspx', 'btnOk', 'OK', 'OK');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5008, 'CreateModifySavePage.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5009, 'CreateModifySavePage.aspx', 'lblLarg', 'Larghezza:', 'Width:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5010, 'CreateModifySavePage.aspx', 'lblAlign', 'Posizione della pagina:', 'Page alignment:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5011, 'CreateModifySavePage.aspx', 'lblPubblica', 'Non pubblicare la pagina', 'Do not publish the page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5012, 'CreateModifySavePage.aspx', 'lblStileTabelle', 'Stile delle tabelle:', 'Table style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5013, 'CreateModifySavePage.aspx', 'lblStileScroll', 'Stile della pagina:', 'Page style:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5014, 'CreateModifySavePage.aspx', 'lblBordoTransizione', 'Transizioni', 'Transitions');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5015, 'CreateModifySavePage.aspx', 'chkEnter', 'In entrata', 'On enter');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5016, 'CreateModifySavePage.aspx', 'chkExit', 'In uscita', 'On exit');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5017, 'CreateModifySavePage.aspx', 'lblTime', 'Durata (secondi):', 'Duration (seconds):');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5018, 'CreateModifySavePage.aspx', 'lblBordoAudio', 'Suono di sottofondo', 'Background sound');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5019, 'CreateModifySavePage.aspx', 'lblAudio', 'Suono:', 'Sound:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5020, 'CreateModifySavePage.aspx', 'rdoRipetutoSi', 'Ripetuto', 'Repeated');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5021, 'CreateModifySavePage.aspx', 'rdoRipetutoNo', 'Una volta', 'Once');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5022, 'CreateModifySavePage.aspx', 'lblRipetuto', 'Riproduzione:', 'Playback:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5023, 'CreateModifySavePage.aspx', 'lblPreimpostate', 'Valori preimpostati', 'Default values');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5024, 'CreateModifySavePage.aspx', 'lblRipristina', 'Ripristina i valori del sito', 'Restore the site values');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5025, 'CreateModifySavePage.aspx', 'lblCellAlign', 'Allineamento delle celle', 'Cell alignment');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5026, 'CreateModifySavePage.aspx', 'lblStatistiche', 'Statistiche', 'Statistics');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5027, 'CreateModifySavePage.aspx', 'lblDateCreazione', 'Creata il:', 'Created:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5028, 'CreateModifySavePage.aspx', 'lblModifica', 'Ultima modifica:', 'Last modified:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5029, 'CreateModifySavePage.aspx', 'lblPrimaPub', 'Prima pubblicazione:', 'First published:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5030, 'CreateModifySavePage.aspx', 'lblUltimaPub', 'Ultima pubblicazione:', 'Last published:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5031, 'CreateModifySavePage.aspx', 'ErroreCampoVuoto', 'Il campo <***> è obbligatorio', 'The field <***> is required');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5032, 'CreateModifySavePage.aspx', 'ErroreAlfaNumerico', 'Valore non valido: inserire un numero da <**2> a <**3>', 'Invalid value: enter a number from <**2> to <**3>');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5033, 'CreateModifySavePage.aspx', 'strNessunValore', '(nessuno)', '(none)');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5034, 'CreateModifySavePage.aspx', 'errNomeEsistente', 'Esiste già una pagina con questo nome: sostituirla?', 'A page with this name exists: replace it?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5035, 'CreateModifySavePage.aspx', 'strErrNomePagina', 'Inserire il nome della pagina', 'Enter the page name');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5036, 'GetFilePath.aspx', 'lblSelezionaFile', 'Carica un file', 'Upload a file');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5037, 'GetFilePath.aspx', 'tabTitolo1', 'Immagine', 'Image');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5038, 'GetFilePath.aspx', 'tabTitolo2', 'Suono', 'Sound');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5039, 'GetFilePath.aspx', 'lblPath', 'Cartella:', 'Folder:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5040, 'GetFilePath.aspx', 'lblFile', 'File:', 'File:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5041, 'GetFilePath.aspx', 'btnOk', 'Carica', 'Upload');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5042, 'GetFilePath.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5043, 'GetFilePath.aspx', 'lblEstensioni', 'Tipi ammessi:', 'Allowed types:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5044, 'GetFilePath.aspx', 'lblEstensioniImg', '*.gif,*.jpg,*.jpeg,*.png,*.bmp', '*.gif,*.jpg,*.jpeg,*.png,*.bmp');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5045, 'GetFilePath.aspx', 'errFileNonValido', 'Tipo di file non ammesso', 'File type not allowed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5046, 'GetFilePath.aspx', 'errErroreAcq', 'Caricamento non riuscito', 'Upload failed');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5047, 'Emoticon.aspx', 'strTitle', 'Faccine', 'Emoticons');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5048, 'Emoticon.aspx', 'strTabTitle', 'Scegliere una faccina', 'Choose an emoticon');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5049, 'Emoticon.aspx', 'btnCancel', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5050, 'Emoticon.aspx', 'HdnErrorSel', 'Nessuna faccina nella cartella emoticon', 'No emoticon in the emoticon folder');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5051, 'ManageJavaScript.aspx', 'lblTitle', 'Script pronti', 'Ready-made scripts');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5052, 'ManageJavaScript.aspx', 'Tab1', 'Script', 'Scripts');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5053, 'ManageJavaScript.aspx', 'btnOK', 'Inserisci', 'Insert');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5054, 'ManageJavaScript.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5055, 'ManageJavaScript.aspx', 'errNoItemSelected', 'Scegliere uno script', 'Choose a script');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5056, 'ManageHomePage.aspx', 'Tab1', 'Edizioni', 'Editions');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5057, 'ManageHomePage.aspx', 'Tab2', 'Acquisisci', 'Import');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5058, 'ManageHomePage.aspx', 'lblNome', 'Edizioni acquisite:', 'Imported editions:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5059, 'ManageHomePage.aspx', 'btnOK', 'Inserisci', 'Insert');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5060, 'ManageHomePage.aspx', 'btnAnnulla', 'Annulla', 'Cancel');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5061, 'ManageHomePage.aspx', 'btnAcquisisci', 'Acquisisci le notizie', 'Import the news');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5062, 'ManageHomePage.aspx', 'btnClearList', 'Svuota l''elenco', 'Clear the list');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5063, 'ManageHomePage.aspx', 'strClearList', 'Eliminare tutte le edizioni acquisite?', 'Delete all the imported editions?');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5064, 'ManageHomePage.aspx', 'lblIndirizzo', 'Notizie da:', 'News from:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5065, 'ManageHomePage.aspx', 'lblIn', 'Immagini in:', 'Pictures in:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5066, 'ManageHomePage.aspx', 'chkSovra', 'Sostituisci l''edizione già acquisita', 'Replace the edition already imported');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (5067, 'ManageHomePage.aspx', 'lblError', 'L''edizione è già stata acquisita', 'The edition has already been imported');
-- Ready-made scripts of the script dialog (a page shows them through <img name=<NomeJavascript>_IucWebJavascript>)
INSERT INTO tabSUP_Javascript (IDJavascript, NomeJavascript, Script, Campo) VALUES (1, 'DataOdierna', '<script type="text/javascript">document.write(new Date().toLocaleDateString());</script>', NULL);
INSERT INTO tabSUP_Javascript (IDJavascript, NomeJavascript, Script, Campo) VALUES (2, 'Stampa', '<script type="text/javascript">document.write(''<a href="#" onclick="window.print(); return false;">Stampa</a>'');</script>', NULL);
INSERT INTO tabSUP_Javascript (IDJavascript, NomeJavascript, Script, Campo) VALUES (3, 'UltimaModifica', '<script type="text/javascript">document.write(document.lastModified);</script>', NULL);

-- Captions of the menu dialog (ManageMenu.aspx; its ContextMenu rows are read in IDTesto order:
-- move up, move down, rename, delete, open in a new window, in the same window, in the search
-- window), the skin and language dialog (SkinLanguageSettings.aspx), the banner dialog
-- (ManageBunner.aspx), the rotator dialog (ManageRotator.aspx), help, technical support and the
-- broken-link dialog (ReportBrokenLink.aspx)
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES
    (5500, 'ManageMenu.aspx', 'HeaderPage', 'Menu del sito', 'Site menu'),
    (5501, 'ManageMenu.aspx', 'Tab', 'Struttura del menu', 'Menu structure'),
    (5502, 'ManageMenu.aspx', 'lblElencoPag', 'Pagine del sito:', 'Site pages:'),
    (5503, 'ManageMenu.aspx', 'StrutturaSito', 'Menu:', 'Menu:'),
    (5504, 'ManageMenu.aspx', 'strHomePage', 'Trascinare qui la pagina iniziale', 'Drag the home page here'),
    (5505, 'ManageMenu.aspx', 'btnSalva', 'Salva', 'Save'),
    (5506, 'ManageMenu.aspx', 'btnChiudi', 'Chiudi', 'Close'),
    (5507, 'ManageMenu.aspx', 'lblAntemprima', 'Aspetto del menu', 'Menu layout'),
    (5508, 'ManageMenu.aspx', 'cboMenuOrizzontale', 'Orizzontale', 'Horizontal'),
    (5509, 'ManageMenu.aspx', 'cboMenuOrizzTend', 'Orizzontale a tendina', 'Horizontal drop-down'),
    (5510, 'ManageMenu.aspx', 'cboMenuVerticale', 'Verticale', 'Vertical'),
    (5511, 'ManageMenu.aspx', 'cboMenuVertTend', 'Verticale a tendina', 'Vertical drop-down'),
    (5512, 'ManageMenu.aspx', 'lblStileTesto', 'Stile', 'Style'),
    (5513, 'ManageMenu.aspx', 'lblFoglioStile', 'del menu:', 'of the menu:'),
    (5514, 'ManageMenu.aspx', 'VoceNessuno', 'Nessuno', 'None'),
    (5515, 'ManageMenu.aspx', 'lblVisualizzaTool', 'Mostra il titolo della pagina sulle voci', 'Show the page title on the items'),
    (5516, 'ManageMenu.aspx', 'lblInserisciAutomaticamente', 'Mostra il menu in tutte le pagine', 'Show the menu on every page'),
    (5517, 'ManageMenu.aspx', 'CarattereRiservato', 'Il nome non può contenere i caratteri < > | ? * / \ : . + né le virgolette', 'The name cannot contain the characters < > | ? * / \ : . + nor quotes'),
    (5518, 'ManageMenu.aspx', 'ContextMenu', 'Sposta su', 'Move up'),
    (5519, 'ManageMenu.aspx', 'ContextMenu', 'Sposta giù', 'Move down'),
    (5520, 'ManageMenu.aspx', 'ContextMenu', 'Rinomina', 'Rename'),
    (5521, 'ManageMenu.aspx', 'ContextMenu', 'Elimina', 'Delete'),
    (5522, 'ManageMenu.aspx', 'ContextMenu', 'Apri in una nuova finestra', 'Open in a new window'),
    (5523, 'ManageMenu.aspx', 'ContextMenu', 'Apri nella stessa finestra', 'Open in the same window'),
    (5524, 'ManageMenu.aspx', 'ContextMenu', 'Apri nel riquadro di ricerca', 'Open in the search pane'),
    (5530, 'SkinLanguageSettings.aspx', 'tabTitle', 'Aspetto e lingua', 'Skin and language'),
    (5531, 'SkinLanguageSettings.aspx', 'LabelSkinLanguageSettings', 'Aspetto e lingua del programma', 'Skin and language of the program'),
    (5532, 'SkinLanguageSettings.aspx', 'LabelLanguage', 'Lingua:', 'Language:'),
    (5533, 'SkinLanguageSettings.aspx', 'LabelSkin', 'Aspetto:', 'Skin:'),
    (5534, 'SkinLanguageSettings.aspx', 'ButtonConfirms', 'Conferma', 'Confirm'),
    (5535, 'SkinLanguageSettings.aspx', 'ButtonCancel', 'Annulla', 'Cancel'),
    (5536, 'SkinLanguageSettings.aspx', 'ErrorSkin', 'Nessun aspetto per questa lingua', 'No skin for this language'),
    (5537, 'SkinLanguageSettings.aspx', 'confirmModify', 'Il programma verrà ricaricato. Continuare?', 'The program will be reloaded. Continue?'),
    (5538, 'SkinLanguageSettings.aspx', 'errVersioning', 'Questa edizione non permette di cambiare la lingua', 'This edition does not allow changing the language'),
    (5540, 'ManageBunner.aspx', 'strTitle', 'Banner', 'Banner'),
    (5541, 'ManageBunner.aspx', 'LabelManageBanner', 'Proprietà del banner', 'Banner properties'),
    (5542, 'ManageBunner.aspx', 'lblStruttura', 'Struttura', 'Structure'),
    (5543, 'ManageBunner.aspx', 'lblLarg', 'Larghezza:', 'Width:'),
    (5544, 'ManageBunner.aspx', 'lblAlt', 'Altezza:', 'Height:'),
    (5545, 'ManageBunner.aspx', 'lblpxperc', 'px o %', 'px or %'),
    (5546, 'ManageBunner.aspx', 'lblpx', 'px', 'px'),
    (5547, 'ManageBunner.aspx', 'lblSfondo', 'Colore di sfondo:', 'Background colour:'),
    (5548, 'ManageBunner.aspx', 'lblPosition', 'Posizione', 'Position'),
    (5549, 'ManageBunner.aspx', 'lblLeft', 'Da sinistra:', 'From the left:'),
    (5550, 'ManageBunner.aspx', 'lblTop', 'Dall''alto:', 'From the top:'),
    (5551, 'ManageBunner.aspx', 'lblModalita', 'Modalità', 'Mode'),
    (5552, 'ManageBunner.aspx', 'lblScroll', 'Segue lo scorrimento della pagina', 'Follows the page scrolling'),
    (5553, 'ManageBunner.aspx', 'lblPulsante', 'Pulsante', 'Button'),
    (5554, 'ManageBunner.aspx', 'lblbtnChiudi', 'Pulsante di chiusura', 'Close button'),
    (5555, 'ManageBunner.aspx', 'lblStileB', 'Stile', 'Style'),
    (5556, 'ManageBunner.aspx', 'lblStile', 'Foglio di stile:', 'Style sheet:'),
    (5557, 'ManageBunner.aspx', 'lblOFtit', 'Contenuto che eccede', 'Overflowing content'),
    (5558, 'ManageBunner.aspx', 'cboOFtit', 'In entrambe le direzioni:', 'In both directions:'),
    (5559, 'ManageBunner.aspx', 'cboOFtitX', 'In orizzontale:', 'Horizontally:'),
    (5560, 'ManageBunner.aspx', 'cboOFtitY', 'In verticale:', 'Vertically:'),
    (5561, 'ManageBunner.aspx', 'cboOFauto', 'Automatico', 'Automatic'),
    (5562, 'ManageBunner.aspx', 'cboOFhidden', 'Nascosto', 'Hidden'),
    (5563, 'ManageBunner.aspx', 'cboOFscroll', 'Barre di scorrimento', 'Scroll bars'),
    (5564, 'ManageBunner.aspx', 'cboOFvisible', 'Visibile', 'Visible'),
    (5565, 'ManageBunner.aspx', 'cboOFinherit', 'Ereditato', 'Inherited'),
    (5566, 'ManageBunner.aspx', 'strNessunValore', 'Nessuno', 'None'),
    (5567, 'ManageBunner.aspx', 'strErrVal', 'Valore non valido', 'Invalid value'),
    (5568, 'ManageBunner.aspx', 'btnOK', 'Conferma', 'Confirm'),
    (5569, 'ManageBunner.aspx', 'btnClose', 'Annulla', 'Cancel'),
    (5580, 'ManageRotator.aspx', 'strTitle', 'Testo scorrevole', 'Scrolling text'),
    (5581, 'ManageRotator.aspx', 'LabelManageRotator', 'Proprietà del testo scorrevole', 'Scrolling text properties'),
    (5582, 'ManageRotator.aspx', 'lblStruttura', 'Struttura', 'Structure'),
    (5583, 'ManageRotator.aspx', 'lblLarghezza', 'Larghezza:', 'Width:'),
    (5584, 'ManageRotator.aspx', 'lblAltezza', 'Altezza:', 'Height:'),
    (5585, 'ManageRotator.aspx', 'lblSfondo', 'Colore di sfondo:', 'Background colour:'),
    (5586, 'ManageRotator.aspx', 'lblModalità', 'Modalità:', 'Mode:'),
    (5587, 'ManageRotator.aspx', 'lblScroll', 'Scorre', 'Scroll'),
    (5588, 'ManageRotator.aspx', 'lblSlide', 'Entra e si ferma', 'Slide'),
    (5589, 'ManageRotator.aspx', 'lblAlternate', 'Avanti e indietro', 'Alternate'),
    (5590, 'ManageRotator.aspx', 'lblVelocità', 'Velocità', 'Speed'),
    (5591, 'ManageRotator.aspx', 'lblAmount', 'Passo (px):', 'Step (px):'),
    (5592, 'ManageRotator.aspx', 'lblDelay', 'Pausa (ms):', 'Delay (ms):'),
    (5593, 'ManageRotator.aspx', 'lblRipetizione', 'Ripetizione:', 'Repeat:'),
    (5594, 'ManageRotator.aspx', 'lblContinua', 'Continua', 'Endless'),
    (5595, 'ManageRotator.aspx', 'lblLoop', 'Volte:', 'Times:'),
    (5596, 'ManageRotator.aspx', 'lblDirezione', 'Direzione:', 'Direction:'),
    (5597, 'ManageRotator.aspx', 'lblUp', 'Su', 'Up'),
    (5598, 'ManageRotator.aspx', 'lblDown', 'Giù', 'Down'),
    (5599, 'ManageRotator.aspx', 'lblRight', 'Destra', 'Right'),
    (5600, 'ManageRotator.aspx', 'lblLeft', 'Sinistra', 'Left'),
    (5601, 'ManageRotator.aspx', 'lblStileTesto', 'Stile', 'Style'),
    (5602, 'ManageRotator.aspx', 'lblFoglioStile', 'Foglio di stile:', 'Style sheet:'),
    (5603, 'ManageRotator.aspx', 'strNessunValore', 'Nessuno', 'None'),
    (5604, 'ManageRotator.aspx', 'errValoreTempo', 'Valore non valido', 'Invalid value'),
    (5605, 'ManageRotator.aspx', 'errMoreThan0', 'Il valore deve essere maggiore di 0', 'The value must be greater than 0'),
    (5606, 'ManageRotator.aspx', 'strInsertValues', 'Inserire larghezza e altezza', 'Enter width and height'),
    (5607, 'ManageRotator.aspx', 'btnOK', 'Conferma', 'Confirm'),
    (5608, 'ManageRotator.aspx', 'btnClose', 'Annulla', 'Cancel'),
    (5620, 'Help.aspx', 'lblTitolo', 'Guida', 'Help'),
    (5621, 'Help.aspx', 'lblTab', 'Guida in linea', 'Online help'),
    (5622, 'Help.aspx', 'lblChiudi', 'Chiudi', 'Close'),
    (5625, 'TechnicalSupport.aspx', 'strTitle', 'Supporto tecnico', 'Technical support'),
    (5626, 'TechnicalSupport.aspx', 'strTab', 'Supporto tecnico', 'Technical support'),
    (5627, 'TechnicalSupport.aspx', 'strText', 'Per assistenza rivolgersi a chi ha installato il programma.', 'For support, ask whoever installed the program.'),
    (5628, 'TechnicalSupport.aspx', 'strAnnullaButton', 'Chiudi', 'Close'),
    (5630, 'ReportBrokenLink.aspx', 'strTitolo', 'Collegamenti interrotti', 'Broken links'),
    (5631, 'ReportBrokenLink.aspx', 'lblSelect', 'Sito da controllare:', 'Site to check:'),
    (5632, 'ReportBrokenLink.aspx', 'btnInizia', 'Inizia', 'Start'),
    (5633, 'ReportBrokenLink.aspx', 'btnChiudi', 'Chiudi', 'Close'),
    (5634, 'ReportBrokenLink.aspx', 'btnProsegui', 'Prosegui', 'Continue'),
    (5635, 'ReportBrokenLink.aspx', 'btnInterrompi', 'Interrompi', 'Stop');

-- Captions of the editor page (Page/Editor.aspx, EditorPage.aspx), its demo notice (Page/alertWindow.aspx)
-- and the custom-link dialog (SymeZaControls/Program/Dialogs/Collegamenti.aspx, ManageLink.aspx; its
-- ContextMenu rows are read in IDTesto order: new, rename, delete). <**1> in the notice is the days row.
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6000, 'EditorPage.aspx', 'strApplicationTitle', 'SymeZa - Sito: {3} - Pagina: {4}', 'SymeZa - Site: {3} - Page: {4}');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6001, 'EditorPage.aspx', 'lblDirectory', 'Pagine del sito:', 'Site pages:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6002, 'EditorPage.aspx', 'Intestazione', 'Pagine del sito', 'Site pages');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6003, 'EditorPage.aspx', 'SitoVuoto', 'Il sito non ha pagine', 'The site has no pages');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6004, 'EditorPage.aspx', 'AlertAnteprima', 'Salvare la pagina prima dell''anteprima', 'Save the page before the preview');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6005, 'EditorPage.aspx', 'AlertAnteprimaPgModifica', 'La pagina è cambiata: salvarla prima dell''anteprima', 'The page has changed: save it before the preview');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6006, 'EditorPage.aspx', 'AlertChiudiSito', 'Chiudere il sito? Le modifiche non salvate andranno perse.', 'Close the site? Unsaved changes will be lost.');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6007, 'EditorPage.aspx', 'SelezionareMenu', 'Selezionare un menu', 'Select a menu');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6008, 'EditorPage.aspx', 'ErrorBackPage', 'Non si può tornare alla pagina precedente', 'Cannot go back to the previous page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6009, 'EditorPage.aspx', 'ToolsOnPageTitle', 'Strumenti sulla pagina', 'Tools on the page');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6010, 'EditorPage.aspx', 'hndSelectBefore', 'Selezionare prima un elemento della pagina', 'Select an element of the page first');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6011, 'EditorPage.aspx', 'errVersioning', 'Funzione non disponibile in questa edizione', 'Not available in this edition');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6012, 'EditorPage.aspx', 'btnDemoClose', 'Continua', 'Continue');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6013, 'EditorPage.aspx', 'strContenutoDemo', 'Questa è la versione di prova.<table><**1></table>', 'This is the trial version.<table><**1></table>');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6014, 'EditorPage.aspx', 'strExpireDays', 'Giorni rimasti: <**1>', 'Days left: <**1>');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6020, 'ManageLink.aspx', 'Tab', 'Collegamenti personalizzati', 'Custom links');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6021, 'ManageLink.aspx', 'lblNome', 'Nome:', 'Name:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6022, 'ManageLink.aspx', 'lblUrl', 'Indirizzo:', 'Address:');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6023, 'ManageLink.aspx', 'btnOK', 'Salva', 'Save');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6024, 'ManageLink.aspx', 'btnAnnulla', 'Chiudi', 'Close');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6025, 'ManageLink.aspx', 'strRootTreeView', 'Collegamenti', 'Links');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6026, 'ManageLink.aspx', 'lblNomeColleg', 'Nuovo collegamento', 'New link');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6027, 'ManageLink.aspx', 'ContextMenu', 'Nuovo', 'New');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6028, 'ManageLink.aspx', 'ContextMenu', 'Rinomina', 'Rename');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6029, 'ManageLink.aspx', 'ContextMenu', 'Elimina', 'Delete');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6030, 'ManageLink.aspx', 'CarattereRiservato', 'Il nome non può contenere i caratteri < > $ | ? * / : . + § né apici e virgolette', 'The name cannot contain the characters < > $ | ? * / : . + § nor quotes');
INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (6031, 'ManageLink.aspx', 'CarattereRiservato2', 'Il nome non può contenere i caratteri < > $ | ? * / : . + § né apici e virgolette', 'The name cannot contain the characters < > $ | ? * / : . + § nor quotes');
