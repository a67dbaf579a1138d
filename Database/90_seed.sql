-- The plainest content a new database needs: the schema version that the start checks, the two
-- kinds of attribute, and the attributes whose ids the code names (song details form and the
-- attribute search): 1 tempo, 2 speed, 3 associations, 4 speech, 5 year, 6 quality,
-- 7 recording type, 9 categories, 10 automation, 11 performer type.

INSERT INTO SYSTEM_PARAMETERS (ParamKey, ParamValue) VALUES ('db_version', '1');
-- The on-air log folder; the demo installer sets it (an UPDATE of this row).
INSERT INTO SYSTEM_PARAMETERS (ParamKey, ParamValue) VALUES ('LogDirectory', '');

INSERT INTO ATTRIBUTE_TYPE (AttrTypeID) VALUES (0);
INSERT INTO ATTRIBUTE_TYPE (AttrTypeID) VALUES (1);

INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (1, 'Tempo', 'Tempo (BPM)', 0, 0, 0);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (2, 'Brzina', 'Brzina', 1, 0, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (3, 'Asocijacije', 'Asocijacije', 1, 1, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (4, 'Govor', 'Govor', 1, 0, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (5, 'Godina', 'Godina izdanja', 0, 0, 0);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (6, 'Kvaliteta', 'Kvaliteta snimke', 1, 0, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (7, 'Tip snimke', 'Tip snimke', 1, 0, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (9, 'Kategorije', 'Kategorije pjesme', 1, 1, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (10, 'Automat', 'Automat', 1, 0, 1);
INSERT INTO ATTRIBUTES (AttributeID, Name, Description, Fixed, Multiple, AttrTypeID) VALUES (11, 'Tip izvođača', 'Tip izvođača', 1, 0, 1);
