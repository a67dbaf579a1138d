-- The user store of clsUserClass (namespace user): users, groups (roles), keys (rights), the keys
-- each group and user holds, the keys a user is denied, and user attributes such as the main role
-- ("Glavna uloga"). USERS is the application's own table of users, which other tables and views
-- join by UserID for the name (Ime). Names and logins compare without case, as in Jet.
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

CREATE TABLE KORISNIK_ZABRANE (
	UserID INT NOT NULL,
	KljucID INT NOT NULL,
	PRIMARY KEY (UserID, KljucID)
);

CREATE TABLE KORISNIK_ATRIBUTI (
	UserID INT NOT NULL,
	Naziv TEXT COLLATE NOCASE NOT NULL,
	Vrijednost TEXT,
	PRIMARY KEY (UserID, Naziv)
);

-- Seed: the keys the programs check, one group that holds them all, and the user admin
-- (password admin) in it, with that group as main role.

INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('Admin', 'pristup administraciji');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_view', 'pregled vlastitih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_add', 'dodavanje blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_delete', 'brisanje vlastitih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_modify', 'izmjena vlastitih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_view_any', 'pregled svih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_delete_any', 'brisanje svih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('block_modify_any', 'izmjena svih blokova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('user_view', 'pregled korisnika');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('user_add', 'dodavanje korisnika');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('user_delete', 'brisanje korisnika');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('user_modify', 'izmjena korisnika');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('view_roles', 'pregled grupa korisnika');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_view', 'pregled vlastitih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_add', 'dodavanje emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_delete', 'brisanje vlastitih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_modify', 'izmjena vlastitih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_view_any', 'pregled svih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_delete_any', 'brisanje svih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('show_modify_any', 'izmjena svih emisija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_view', 'pregled vlastitih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_add', 'dodavanje terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_delete', 'brisanje vlastitih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_modify', 'izmjena vlastitih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_view_any', 'pregled svih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_delete_any', 'brisanje svih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('termplan_modify_any', 'izmjena svih terminskih planova');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_view', 'pregled vlastitih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_add', 'izrada sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_delete', 'brisanje vlastitih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_modify', 'izmjena vlastitih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_export', 'prebacivanje vlastitih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_view_any', 'pregled svih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_delete_any', 'brisanje svih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_modify_any', 'izmjena svih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_export_any', 'prebacivanje svih sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_copy', 'kopiranje sinopsisa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('sinopsis_reports', 'izvještaji o sinopsisima');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('song_view', 'pregled pjesama');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('song_edit', 'izmjena detalja pjesme');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('attribute_edit', 'izmjena vrijednosti atributa');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('firerec', 'osnovni podaci pjesme');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('zamjena_pjesama', 'zamjena datoteke pjesme');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('local_edit', 'lokalna obrada');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('database_insert', 'dodavanje u bazu');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('directory_edit', 'uređivanje direktorija');
INSERT INTO KLJUCEVI (Naziv, Opis) VALUES ('category_edit', 'uređivanje glavnih kategorija');
INSERT INTO GRUPE (Naziv, Opis) VALUES ('Administratori', 'sva prava');
INSERT INTO GRUPA_KLJUCEVI (GrupaID, KljucID) SELECT GrupaID, KljucID FROM GRUPE, KLJUCEVI WHERE GRUPE.Naziv = 'Administratori';
INSERT INTO USERS (Ime, Login, Lozinka) VALUES ('Administrator', 'admin', 'admin');
INSERT INTO KORISNIK_GRUPE (UserID, GrupaID) SELECT UserID, GrupaID FROM USERS, GRUPE WHERE Login = 'admin' AND GRUPE.Naziv = 'Administratori';
INSERT INTO KORISNIK_ATRIBUTI (UserID, Naziv, Vrijednost) SELECT UserID, 'Glavna uloga', 'Administratori' FROM USERS WHERE Login = 'admin';
