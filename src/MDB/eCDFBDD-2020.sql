-- The eCDF model for 2020 and later (eCDFBDD-2020.MDB, model index 2250), annual accounts
-- types 1 (full) and 2 (abridged). Partie: B balance sheet, P profit and loss, C chart of
-- accounts. A field's value is Signe x the balance of every account that starts with Racine.
CREATE TABLE Formulaire (ModIndex INTEGER, IDTypeDocument INTEGER, Partie TEXT, TypeECDF TEXT,
                         Modele TEXT, ChampCommentaire TEXT, ChampEmployes TEXT);
INSERT INTO Formulaire VALUES
  (2250, 1, 'B', 'CA_BILAN', '1', NULL, '1159'), (2250, 1, 'P', 'CA_COMPP', '1', NULL, NULL),
  (2250, 1, 'C', 'CA_PLANCOMPTA', '1', '2001', NULL),
  (2250, 2, 'B', 'CA_BILANABR', '1', NULL, '1159'), (2250, 2, 'P', 'CA_COMPPABR', '1', NULL, NULL),
  (2250, 2, 'C', 'CA_PLANCOMPTA', '1', '2001', NULL);

CREATE TABLE Rubrique (ModIndex INTEGER, IDTypeDocument INTEGER, Partie TEXT, Rubrique TEXT,
                       Libelle TEXT, Racine TEXT, Signe INTEGER);
INSERT INTO Rubrique VALUES
  (2250, 1, 'B', '101', 'Capital souscrit', '10', -1),
  (2250, 1, 'B', '163', 'Créances résultant de ventes', '41', 1),
  (2250, 1, 'B', '197', 'Avoirs en banques', '51', 1),
  (2250, 1, 'P', '601', 'Achats de marchandises', '60', 1),
  (2250, 1, 'P', '621', 'Autres charges d''exploitation', '65', 1),
  (2250, 1, 'P', '701', 'Montant net du chiffre d''affaires', '70', -1),
  (2250, 1, 'C', '1010', 'Capital souscrit', '10', -1),
  (2250, 1, 'C', '4110', 'Clients', '411', 1),
  (2250, 1, 'C', '5120', 'Banques', '512', 1),
  (2250, 1, 'C', '6061', 'Achats', '606', 1),
  (2250, 1, 'C', '6580', 'Charges diverses', '658', 1),
  (2250, 1, 'C', '7060', 'Ventes', '706', -1);
INSERT INTO Rubrique SELECT ModIndex, 2, Partie, Rubrique, Libelle, Racine, Signe FROM Rubrique
  WHERE IDTypeDocument = 1;
