-- The users of the SQL Server side (BelveTro.User.User, UserConfig): users, groups (roles),
-- keys (rights), the keys each group and user holds, and each user's own settings. The same
-- tables as the user store of the application database (Database/02_users.sql), less what the
-- SQL Server side does not use. Names and logins compare without case; passwords with case.

CREATE TABLE USERS (
	UserID INTEGER PRIMARY KEY AUTOINCREMENT,
	Ime TEXT COLLATE NOCASE,
	Login TEXT COLLATE NOCASE UNIQUE,
	Lozinka TEXT
);

CREATE TABLE GRUPE (
	GrupaID INTEGER PRIMARY KEY AUTOINCREMENT,
	Naziv TEXT COLLATE NOCASE UNIQUE,
	Opis TEXT COLLATE NOCASE
);

CREATE TABLE KLJUCEVI (
	KljucID INTEGER PRIMARY KEY AUTOINCREMENT,
	Naziv TEXT COLLATE NOCASE UNIQUE,
	Opis TEXT COLLATE NOCASE
);

CREATE TABLE GRUPA_KLJUCEVI (
	GrupaID INT NOT NULL,
	KljucID INT NOT NULL,
	PRIMARY KEY (GrupaID, KljucID)
);

CREATE TABLE KORISNIK_GRUPE (
	UserID INT NOT NULL,
	GrupaID INT NOT NULL,
	PRIMARY KEY (UserID, GrupaID)
);

CREATE TABLE KORISNIK_KLJUCEVI (
	UserID INT NOT NULL,
	KljucID INT NOT NULL,
	PRIMARY KEY (UserID, KljucID)
);

-- Settings of one user (UserConfig), beside the system settings of system_PARAMETERS.
CREATE TABLE user_PARAMETERS (
	UserID INT NOT NULL,
	ParamKey TEXT COLLATE NOCASE NOT NULL,
	ParamValue TEXT,
	PRIMARY KEY (UserID, ParamKey)
);

-- No row: no such login. PasswordOK 0: the password is wrong.
INSERT INTO PROCEDURES (Name, Body) VALUES ('user_Logon',
'SELECT UserID, CASE WHEN Lozinka = @Password THEN 1 ELSE 0 END AS PasswordOK FROM USERS WHERE Login = @Login');

-- 1 when the user holds the key, given to the user or to one of the user's groups; else 0.
INSERT INTO PROCEDURES (Name, Body) VALUES ('user_HasKey',
'SELECT COUNT(*) FROM KLJUCEVI WHERE Naziv = @Key AND (
	KljucID IN (SELECT KljucID FROM KORISNIK_KLJUCEVI WHERE UserID = @UserID)
	OR KljucID IN (SELECT GRUPA_KLJUCEVI.KljucID FROM GRUPA_KLJUCEVI INNER JOIN KORISNIK_GRUPE
		ON GRUPA_KLJUCEVI.GrupaID = KORISNIK_GRUPE.GrupaID WHERE KORISNIK_GRUPE.UserID = @UserID))');

INSERT INTO PROCEDURES (Name, Body) VALUES ('user_GetParam',
'SELECT ParamValue FROM user_PARAMETERS WHERE UserID = @UserID AND ParamKey = @ParamKey');

INSERT INTO PROCEDURES (Name, Body) VALUES ('user_SetParam',
'INSERT OR REPLACE INTO user_PARAMETERS (UserID, ParamKey, ParamValue) VALUES (@UserID, @ParamKey, @ParamValue)');

-- Seed: the user admin (password admin).
INSERT INTO USERS (Ime, Login, Lozinka) VALUES ('Administrator', 'admin', 'admin');
