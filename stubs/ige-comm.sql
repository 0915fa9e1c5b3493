-- Stand-in: a sample common database of the accounting program (played by SQLite here).
CREATE TABLE Agent (Matricule TEXT, RCS TEXT, NumeroTVA TEXT, PrefixeECDF TEXT, CodeLangueDefaut TEXT);
INSERT INTO Agent VALUES ('2010 2200 987 65', 'B100200', '1122-3344', 'FIDU01', 'FR');

CREATE TABLE LangueDocument (Code TEXT, IDLangue INTEGER, Libelle TEXT);
INSERT INTO LangueDocument VALUES
  ('DE', 1, 'Allemand'), ('EN', 1, 'Anglais'), ('FR', 1, 'Français'),
  ('DE', 2, 'Deutsch'), ('EN', 2, 'Englisch'), ('FR', 2, 'Französisch'),
  ('DE', 3, 'German'), ('EN', 3, 'English'), ('FR', 3, 'French');

CREATE TABLE CategorieDocument (ID INTEGER, IDLangue INTEGER, Libelle TEXT);
INSERT INTO CategorieDocument VALUES
  (1, 1, 'Comptes annuels'), (2, 1, 'TVA'),
  (1, 2, 'Jahresabschluss'), (2, 2, 'MwSt.'),
  (1, 3, 'Annual accounts'), (2, 3, 'VAT');

CREATE TABLE TypeDocument (ID INTEGER, IDCategorie INTEGER, IDLangue INTEGER, Description TEXT);
INSERT INTO TypeDocument VALUES
  (1, 1, 1, 'Comptes annuels complets'), (2, 1, 1, 'Comptes annuels abrégés'),
  (3, 1, 1, 'Comptes annuels (jusqu''à 2016)'),
  (1, 1, 2, 'Vollständiger Jahresabschluss'), (2, 1, 2, 'Verkürzter Jahresabschluss'),
  (3, 1, 2, 'Jahresabschluss (bis 2016)'),
  (1, 1, 3, 'Full annual accounts'), (2, 1, 3, 'Abridged annual accounts'),
  (3, 1, 3, 'Annual accounts (up to 2016)');
INSERT INTO TypeDocument SELECT t.ID, 2, l.IDLangue, t.Code FROM
  (SELECT 1 AS ID, 'TVA_DECM' AS Code UNION ALL SELECT 2, 'TVA_DECT' UNION ALL SELECT 3, 'TVA_DECA'
   UNION ALL SELECT 4, 'TVA_DECAS' UNION ALL SELECT 5, 'TVA_LICM' UNION ALL SELECT 6, 'TVA_LICT'
   UNION ALL SELECT 7, 'TVA_PSIM' UNION ALL SELECT 8, 'TVA_PSIT') t,
  (SELECT 1 AS IDLangue UNION ALL SELECT 2 UNION ALL SELECT 3) l;
