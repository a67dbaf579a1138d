-- The SQL Server database of the library code (BelveTro.Common settings, LogImporter), as SQLite: the
-- tables its stored procedures work on, and the procedures themselves. The SqlClient stand-in
-- runs a procedure by executing its Body from PROCEDURES, with the caller's @parameters bound by
-- name (a parameter the caller does not send is NULL). Make the file with
--   Database/create-db.sh <file> Database/sqlserver
-- and name it in the environment variable BELVETRO_SQLSERVER_DB.
-- Types as in 01_schema.sql of the application database.

CREATE TABLE PROCEDURES (
	Name TEXT COLLATE NOCASE PRIMARY KEY,
	Body TEXT NOT NULL
);

-- Application settings (DbConfig, DBParametersLoadSave).
CREATE TABLE system_PARAMETERS (
	ParamKey TEXT COLLATE NOCASE PRIMARY KEY,
	ParamValue TEXT
);

-- The on-air log files already imported for a company, and their size then.
CREATE TABLE log_IMPORTED_LOGS (
	ImportedLogID INTEGER PRIMARY KEY AUTOINCREMENT,
	LogFileName TEXT COLLATE NOCASE,
	ImportDateTime DATETIME,
	LogFileSize INT,
	CompanyID INT
);

-- Plays read from one log file (Trajanje: how long it played, in ms), until log_NormalizeLog
-- has moved them into log_SONGS and log_PLAYS.
CREATE TABLE log_PLAYLOG (
	PlayLogID INTEGER PRIMARY KEY AUTOINCREMENT,
	CompanyID INT,
	SongTitle TEXT COLLATE NOCASE,
	Performer TEXT COLLATE NOCASE,
	SongPath TEXT COLLATE NOCASE,
	PlaybackTime DATETIME,
	Trajanje INT
);

-- Every file a company has played, once, with the kind of path it lies in.
CREATE TABLE log_SONGS (
	SongID INTEGER PRIMARY KEY AUTOINCREMENT,
	CompanyID INT,
	SongTitle TEXT COLLATE NOCASE,
	Performer TEXT COLLATE NOCASE,
	SongPath TEXT COLLATE NOCASE,
	PathTypeID INT
);

CREATE TABLE log_PLAYS (
	PlayID INTEGER PRIMARY KEY AUTOINCREMENT,
	CompanyID INT,
	SongID INT,
	PlaybackTime DATETIME,
	Trajanje INT
);

-- Kinds of path (for example music, jingles, spots): a file whose path starts with PathPrefix is
-- of that kind; the longest matching prefix wins.
CREATE TABLE log_PATH_TYPES (
	PathTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
	PathPrefix TEXT COLLATE NOCASE,
	Naziv TEXT COLLATE NOCASE
);

INSERT INTO PROCEDURES (Name, Body) VALUES ('system_GetParam',
'SELECT ParamValue FROM system_PARAMETERS WHERE ParamKey = @ParamKey');

INSERT INTO PROCEDURES (Name, Body) VALUES ('system_SetParam',
'INSERT OR REPLACE INTO system_PARAMETERS (ParamKey, ParamValue) VALUES (@ParamKey, @ParamValue)');

INSERT INTO PROCEDURES (Name, Body) VALUES ('system_GetParameters',
'SELECT ParamKey, ParamValue FROM system_PARAMETERS ORDER BY ParamKey');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_SelectImportedLogs',
'SELECT ImportedLogID, LogFileName, ImportDateTime, LogFileSize, CompanyID FROM log_IMPORTED_LOGS
WHERE CompanyID = @CompanyID ORDER BY ImportedLogID');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_InsertImportedLogs',
'INSERT INTO log_IMPORTED_LOGS (LogFileName, ImportDateTime, LogFileSize, CompanyID)
VALUES (@LogFileName, @ImportDateTime, @LogFileSize, @CompanyID);
SELECT ImportedLogID, LogFileName, ImportDateTime, LogFileSize, CompanyID FROM log_IMPORTED_LOGS
WHERE ImportedLogID = last_insert_rowid()');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_UpdateImportedLogs',
'UPDATE log_IMPORTED_LOGS SET LogFileName = @LogFileName, ImportDateTime = @ImportDateTime,
	LogFileSize = @LogFileSize, CompanyID = @CompanyID
WHERE ImportedLogID = @Original_ImportedLogID;
SELECT ImportedLogID, LogFileName, ImportDateTime, LogFileSize, CompanyID FROM log_IMPORTED_LOGS
WHERE ImportedLogID = @ImportedLogID');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_DeleteImportedLogs',
'DELETE FROM log_IMPORTED_LOGS WHERE ImportedLogID = @Original_ImportedLogID');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_InsertLine',
'INSERT INTO log_PLAYLOG (CompanyID, SongTitle, Performer, SongPath, PlaybackTime, Trajanje)
VALUES (@CompanyID, @SongTitle, @Performer, @SongPath, @PlaybackTime, @Trajanje)');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_NormalizeLog',
'INSERT INTO log_SONGS (CompanyID, SongTitle, Performer, SongPath)
SELECT CompanyID, MAX(SongTitle), MAX(Performer), SongPath FROM log_PLAYLOG
WHERE CompanyID = @CompanyID
	AND NOT EXISTS (SELECT 1 FROM log_SONGS WHERE log_SONGS.CompanyID = log_PLAYLOG.CompanyID AND log_SONGS.SongPath IS log_PLAYLOG.SongPath)
GROUP BY CompanyID, SongPath;
INSERT INTO log_PLAYS (CompanyID, SongID, PlaybackTime, Trajanje)
SELECT log_PLAYLOG.CompanyID, log_SONGS.SongID, log_PLAYLOG.PlaybackTime, log_PLAYLOG.Trajanje
FROM log_PLAYLOG INNER JOIN log_SONGS ON log_SONGS.CompanyID = log_PLAYLOG.CompanyID AND log_SONGS.SongPath IS log_PLAYLOG.SongPath
WHERE log_PLAYLOG.CompanyID = @CompanyID');

INSERT INTO PROCEDURES (Name, Body) VALUES ('log_UpdatePathTypes',
'UPDATE log_SONGS SET PathTypeID = (SELECT PathTypeID FROM log_PATH_TYPES
	WHERE log_SONGS.SongPath LIKE log_PATH_TYPES.PathPrefix || ''%'' ORDER BY length(PathPrefix) DESC LIMIT 1)
WHERE CompanyID = @CompanyID');

-- The application role of SQL Server's security: nothing to switch on here.
INSERT INTO PROCEDURES (Name, Body) VALUES ('sp_setapprole',
'SELECT 0 WHERE 0');
