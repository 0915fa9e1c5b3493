-- The history database (an Access .MDB in production): one row per finished export.
CREATE TABLE Historique (DateExport DATETIME, CodeDossier TEXT, NomSociete TEXT,
                         IDTypeDocument INTEGER, Exercice INTEGER, Periode TEXT, Fichier TEXT,
                         Bilan BOOLEAN, ProfitPerte BOOLEAN, PlanComptable BOOLEAN,
                         NombreErreurs INTEGER);
