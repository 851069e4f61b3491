-- Schema of the editor database (App_Data\data.mdb) and of the published-site template
-- (Public\File\data0.mdb): both are made with `sqlite3 <file> < schema.sql`.
-- Tables and columns are the ones the code's SQL names. INT = Jet Long; dates are TEXT
-- ('dd/MM/yyyy HH:mm:ss'). Column order matters where the code reads SELECT * by position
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
