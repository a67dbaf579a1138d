-- The application database (the Access/Jet .mdb that FireOps II, the Control Panel and the demo
-- installer open through OLE DB), as SQLite: every table and saved query that the code uses, with
-- the columns it reads and writes. Database/create-db.sh applies this file first.
--
-- Column types are chosen so that Mono.Data.Sqlite gives back the types Jet gives:
--   INTEGER PRIMARY KEY AUTOINCREMENT  AutoNumber (Int32)     INT       Long (Int32)
--   SMALLINT                           Integer (Int16)        TINYINT   Byte
--   BIT                                Yes/No (Boolean)       DATETIME  Date/Time
--   DOUBLE                             Double                 REAL      Single
--   TEXT                               Text and Memo (compared without case, as Jet does)
-- Dates are kept as 'yyyy-MM-dd HH:mm:ss' text; Yes/No as 1 and 0.

-- Music blocks: a title and the search (attribute ids and values) that picks the block's songs.
CREATE TABLE SAVED_QUERIES (
	SavedQueryID INTEGER PRIMARY KEY AUTOINCREMENT,
	Title TEXT COLLATE NOCASE,
	QueryData TEXT COLLATE NOCASE
);

-- Shows and the blocks each show is made of (ZastupljenostBloka: the block's share).
CREATE TABLE EMISIJE (
	EmisijaID INTEGER PRIMARY KEY AUTOINCREMENT,
	NazivEmisije TEXT COLLATE NOCASE,
	OpisEmisije TEXT COLLATE NOCASE,
	VlasnikID INT
);

CREATE TABLE STAVKA_EMISIJE (
	EmisijaID INT NOT NULL,
	BlokID INT NOT NULL,
	ZastupljenostBloka TINYINT,
	PRIMARY KEY (EmisijaID, BlokID)
);

-- The broadcast plan: a show on the marked weekdays between two dates, from one time to another.
-- The key is (TermPlanStavkaID, EmisijaID), TermPlanStavkaID being an AutoNumber: the declared
-- type COUNTER tells the stand-in so, and the trigger gives a new row its number.
CREATE TABLE TERMINSKI_PLAN (
	TermPlanStavkaID COUNTER,
	EmisijaID INT NOT NULL,
	VlasnikID INT,
	PocetniDatum DATETIME,
	ZavrsniDatum DATETIME,
	PocetnoVrijeme DATETIME,
	ZavrsnoVrijeme DATETIME,
	Pon BIT DEFAULT 0,
	Ut BIT DEFAULT 0,
	Sri BIT DEFAULT 0,
	Čet BIT DEFAULT 0,
	Pet BIT DEFAULT 0,
	Su BIT DEFAULT 0,
	Ne BIT DEFAULT 0,
	PRIMARY KEY (TermPlanStavkaID, EmisijaID)
);

CREATE TRIGGER TERMINSKI_PLAN_AutoNumber AFTER INSERT ON TERMINSKI_PLAN
WHEN NEW.TermPlanStavkaID IS NULL
BEGIN
	UPDATE TERMINSKI_PLAN SET TermPlanStavkaID = NEW.rowid WHERE rowid = NEW.rowid;
END;

-- Programme lists: one for a plan item on a date, and its songs in order (BlokID: the block
-- the song was picked from; PlayItemID: LIBRARY.PjesmaID).
CREATE TABLE SINOPSIS (
	SinopsisID INTEGER PRIMARY KEY AUTOINCREMENT,
	VlasnikID INT,
	TermPlanID INT,
	Datum DATETIME,
	BrojPjesamauSin INT,
	ZauzetoVremena TEXT COLLATE NOCASE,
	IskopiranIz INT
);

CREATE TABLE STAVKA_SINOPSIS (
	StavkaSinopsisaID INTEGER PRIMARY KEY AUTOINCREMENT,
	SinopsisID INT,
	BlokID INT,
	PlayItemID INT
);

-- Deleting a plan item deletes its programme lists, and deleting a list its songs, as the
-- relationships cascade (the delete questions of the time-plan editor and the calendar say so).
CREATE TRIGGER TERMINSKI_PLAN_Cascade AFTER DELETE ON TERMINSKI_PLAN
BEGIN
	DELETE FROM SINOPSIS WHERE TermPlanID = OLD.TermPlanStavkaID;
END;

CREATE TRIGGER SINOPSIS_Cascade AFTER DELETE ON SINOPSIS
BEGIN
	DELETE FROM STAVKA_SINOPSIS WHERE SinopsisID = OLD.SinopsisID;
END;

-- The song library. KategorijaID -1 marks a deleted song. Duzina and DuzinaMsec split the length
-- (seconds and milliseconds); Pocetak (s) is where the vocals start; StartCue and EndCue (s) the
-- part that is played; Zavrsetak how the song ends (one letter). The file is
-- ServerPath\Directory\FileName without its extension.
CREATE TABLE LIBRARY (
	PjesmaID INT PRIMARY KEY,
	Naziv TEXT COLLATE NOCASE,
	Autor TEXT COLLATE NOCASE,
	KategorijaID INT,
	Duzina SMALLINT,
	DuzinaMsec SMALLINT,
	Datum DATETIME,
	ServerPath TEXT COLLATE NOCASE,
	Directory TEXT COLLATE NOCASE,
	FileName TEXT COLLATE NOCASE,
	Pocetak DOUBLE,
	Zavrsetak TEXT COLLATE NOCASE,
	StartCue REAL,
	EndCue REAL
);

-- More about a song: authors and arranger (OSOBE), album, year and track (0 ids: none).
CREATE TABLE LIBRARY_EX (
	PjesmaID INT PRIMARY KEY,
	AutorTekstaID INT,
	AutorGlazbeID INT,
	AranzerID INT,
	AlbumID INT,
	Godina SMALLINT,
	TrackNo INT
);

CREATE TABLE OSOBE (
	OsobaID INTEGER PRIMARY KEY AUTOINCREMENT,
	Ime TEXT COLLATE NOCASE,
	Prezime TEXT COLLATE NOCASE,
	Dodatak TEXT COLLATE NOCASE
);

CREATE TABLE ALBUMA (
	AlbumID INTEGER PRIMARY KEY AUTOINCREMENT,
	Naziv TEXT COLLATE NOCASE,
	Producent TEXT COLLATE NOCASE,
	Izdavac TEXT COLLATE NOCASE,
	Godina SMALLINT
);

-- Song categories; a new one takes the highest id plus one.
CREATE TABLE KATEGORIJA (
	KategorijaID INT PRIMARY KEY,
	Naziv TEXT COLLATE NOCASE
);

-- Song attributes. AttrTypeID 0 is a number (kept in [VALUES].IntVal), 1 a text from the list
-- BASE_VALUES (kept in [VALUES].EnumVal). Fixed: chosen from the list; Multiple: several values.
CREATE TABLE ATTRIBUTE_TYPE (
	AttrTypeID TINYINT PRIMARY KEY
);

CREATE TABLE ATTRIBUTES (
	AttributeID INT PRIMARY KEY,
	Name TEXT COLLATE NOCASE,
	Description TEXT COLLATE NOCASE,
	Fixed BIT DEFAULT 0,
	Multiple BIT DEFAULT 0,
	AttrTypeID TINYINT
);

CREATE TABLE BASE_VALUES (
	BaseValueID INTEGER PRIMARY KEY AUTOINCREMENT,
	AttributeID INT,
	TextVal TEXT COLLATE NOCASE,
	IntVal INT
);

CREATE TABLE [VALUES] (
	PjesmaID INT,
	AttributeID INT,
	TextVal TEXT COLLATE NOCASE,
	IntVal INT,
	EnumVal INT
);

-- Who changed a song and when. ActionType: 0 details, 1 initial, 2 markers, 3 scan.
CREATE TABLE CHANGES_LOG (
	UserID INT,
	SongID INT,
	DateTimeChanged DATETIME,
	ActionType TINYINT
);

-- Songs whose .ime.xml file must be written again (filled by INSERT ... VALUES (id, date)).
CREATE TABLE CHANGED_SONGS_LIST (
	PjesmaID INT,
	DatumPromjene DATETIME
);

-- Settings (DbConfigJet): db_version, LogDirectory, ScanFiles, MixSong1..5.
CREATE TABLE SYSTEM_PARAMETERS (
	ParamKey TEXT COLLATE NOCASE PRIMARY KEY,
	ParamValue TEXT
);

-- Faults reported by the on-air program (imported from its logs) and who resolved them.
CREATE TABLE SONG_ERRORS (
	SongErrorID INTEGER PRIMARY KEY AUTOINCREMENT,
	ErrorType INT,
	ErrorDescription TEXT COLLATE NOCASE,
	SongID INT,
	ReportUser TEXT COLLATE NOCASE,
	ReportTime DATETIME,
	ResolveUserID INT,
	ResolveTime DATETIME
);

-- Folders that the scan reads into a category.
CREATE TABLE DIRECTORIES (
	DirectoryID INTEGER PRIMARY KEY AUTOINCREMENT,
	KategorijaID INT,
	DirectoryName TEXT COLLATE NOCASE,
	Recursive BIT DEFAULT 0,
	LastScanDate DATETIME
);

-- The on-air log files already imported (the log importer's Jet mode) and their size then.
CREATE TABLE IMPORTED_LOGS (
	ImportedLogID INTEGER PRIMARY KEY AUTOINCREMENT,
	LogFileName TEXT COLLATE NOCASE,
	ImportDateTime DATETIME,
	LogFileSize INT,
	CompanyID INT
);

-- Saved queries.

-- The head of a printed programme list: the show, its time and its editor.
CREATE VIEW rptSinopsisMaster AS
SELECT SINOPSIS.SinopsisID, SINOPSIS.Datum, TERMINSKI_PLAN.PocetnoVrijeme, TERMINSKI_PLAN.ZavrsnoVrijeme,
	EMISIJE.NazivEmisije, EMISIJE.OpisEmisije, USERS.Ime AS Urednik, SINOPSIS.BrojPjesamauSin, SINOPSIS.ZauzetoVremena
FROM ((SINOPSIS INNER JOIN TERMINSKI_PLAN ON SINOPSIS.TermPlanID = TERMINSKI_PLAN.TermPlanStavkaID)
	INNER JOIN EMISIJE ON TERMINSKI_PLAN.EmisijaID = EMISIJE.EmisijaID)
	LEFT JOIN USERS ON SINOPSIS.VlasnikID = USERS.UserID;

-- The songs of a printed programme list in order, with their length in seconds (the caller
-- works out each song's start time from the show's PocetnoVrijeme).
CREATE VIEW rptSinopsisDetail AS
SELECT STAVKA_SINOPSIS.SinopsisID, STAVKA_SINOPSIS.StavkaSinopsisaID, TERMINSKI_PLAN.PocetnoVrijeme,
	LIBRARY.PjesmaID, LIBRARY.Naziv, LIBRARY.Autor, KATEGORIJA.Naziv AS Kategorija, SAVED_QUERIES.Title AS Blok,
	LIBRARY.Duzina + LIBRARY.DuzinaMsec / 1000.0 AS DuzinaSec
FROM ((((STAVKA_SINOPSIS INNER JOIN SINOPSIS ON STAVKA_SINOPSIS.SinopsisID = SINOPSIS.SinopsisID)
	INNER JOIN TERMINSKI_PLAN ON SINOPSIS.TermPlanID = TERMINSKI_PLAN.TermPlanStavkaID)
	INNER JOIN LIBRARY ON STAVKA_SINOPSIS.PlayItemID = LIBRARY.PjesmaID)
	LEFT JOIN KATEGORIJA ON LIBRARY.KategorijaID = KATEGORIJA.KategorijaID)
	LEFT JOIN SAVED_QUERIES ON STAVKA_SINOPSIS.BlokID = SAVED_QUERIES.SavedQueryID
ORDER BY STAVKA_SINOPSIS.SinopsisID, STAVKA_SINOPSIS.StavkaSinopsisaID;

-- Every planned song with its programme list's start (the list's date at the show's start
-- time), in play order: what the play list export reads.
CREATE VIEW PlayListQuery AS
SELECT date(SINOPSIS.Datum) || ' ' || time(TERMINSKI_PLAN.PocetnoVrijeme) AS SinopsisStart,
	SINOPSIS.SinopsisID, STAVKA_SINOPSIS.StavkaSinopsisaID, LIBRARY.PjesmaID, LIBRARY.Naziv, LIBRARY.Autor,
	LIBRARY.KategorijaID, KATEGORIJA.Naziv AS CategoryName,
	LIBRARY.Duzina + LIBRARY.DuzinaMsec / 1000.0 AS DuzinaSec,
	LIBRARY.StartCue, LIBRARY.EndCue, LIBRARY.Pocetak, LIBRARY.Zavrsetak,
	LIBRARY.ServerPath || CASE WHEN LIBRARY.Directory IS NULL OR LIBRARY.Directory = '' THEN '' ELSE '/' || LIBRARY.Directory END
		|| '/' || LIBRARY.FileName AS PathName
FROM (((STAVKA_SINOPSIS INNER JOIN SINOPSIS ON STAVKA_SINOPSIS.SinopsisID = SINOPSIS.SinopsisID)
	INNER JOIN TERMINSKI_PLAN ON SINOPSIS.TermPlanID = TERMINSKI_PLAN.TermPlanStavkaID)
	INNER JOIN LIBRARY ON STAVKA_SINOPSIS.PlayItemID = LIBRARY.PjesmaID)
	INNER JOIN KATEGORIJA ON LIBRARY.KategorijaID = KATEGORIJA.KategorijaID
ORDER BY 1, STAVKA_SINOPSIS.StavkaSinopsisaID;
