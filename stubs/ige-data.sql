-- Stand-in: a sample dossier database of the accounting program (played by SQLite here).
CREATE TABLE Societe (NomSociete TEXT, Adresse1 TEXT, Adresse2 TEXT, Matricule TEXT, NumeroTVA TEXT,
                      RegistreCommerce TEXT, CodeDevise TEXT, NombreEmployes INTEGER);
INSERT INTO Societe VALUES ('Boulangerie du Marché SARL', '12, rue du Marché', 'L-1234 Luxembourg',
                            '2015 2400 123 18', '2233-4455', 'B654321', 'EUR', 2);

-- Twelve monthly periods in each of the fiscal years 2020 and 2021.
CREATE TABLE Periode (Exercice INTEGER, DateDebut DATETIME, DateFin DATETIME);
WITH RECURSIVE m(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM m WHERE n < 23)
INSERT INTO Periode SELECT 2020 + n / 12,
  date('2020-01-01', '+' || n || ' months') || ' 00:00:00',
  date('2020-01-01', '+' || (n + 1) || ' months', '-1 day') || ' 00:00:00' FROM m;

CREATE TABLE Ecriture (Compte TEXT, DateEcriture DATETIME, Debit NUMERIC, Credit NUMERIC,
                       Consolidation BOOLEAN);
INSERT INTO Ecriture VALUES
  ('512000', '2020-01-15 00:00:00', 10000, 0, 0), ('101000', '2020-01-15 00:00:00', 0, 10000, 0),
  ('606100', '2020-03-10 00:00:00', 1234.5, 0, 0), ('512000', '2020-03-10 00:00:00', 0, 1234.5, 0),
  ('411000', '2020-06-30 00:00:00', 5000, 0, 0), ('706000', '2020-06-30 00:00:00', 0, 5000, 0),
  ('471000', '2020-09-01 00:00:00', 100, 0, 0), ('512000', '2020-09-01 00:00:00', 0, 100, 0),
  ('658000', '2020-12-31 00:00:00', 250, 0, 1), ('411000', '2020-12-31 00:00:00', 0, 250, 1),
  ('411000', '2021-02-01 00:00:00', 2000, 0, 0), ('706000', '2021-02-01 00:00:00', 0, 2000, 0);

CREATE TABLE LigneTVA (DateEcriture DATETIME, CodeTVA TEXT, Base NUMERIC, Taxe NUMERIC,
                       Consolidation BOOLEAN);
INSERT INTO LigneTVA VALUES
  ('2020-01-10 00:00:00', 'V17', 1000, 170, 0), ('2020-01-20 00:00:00', 'V17', 500, 85, 0),
  ('2020-01-25 00:00:00', 'A17', 200, 34, 0), ('2020-01-31 00:00:00', 'V17', 50, 8.5, 1),
  ('2020-02-05 00:00:00', 'V17', 300, 51, 0), ('2020-03-15 00:00:00', 'V08', 100, 8, 0);

-- The eCDF fields of each VAT code, per VAT type; V08 has none.
CREATE TABLE CodeTVA (IDTypeDocument INTEGER, CodeTVA TEXT, RubriqueBase TEXT, RubriqueTaxe TEXT);
INSERT INTO CodeTVA VALUES (1, 'V17', '037', '046'), (1, 'A17', '458', '459'),
                           (2, 'V17', '037', '046'), (2, 'A17', '458', '459');
