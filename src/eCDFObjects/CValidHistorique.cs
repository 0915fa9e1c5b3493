/*
 * Appends one row to the Historique table of an Access history file for a finished export: its
 * date, dossier, document type, period, file, three flags and error count.
 */
using System;
using System.Data.Common;
using System.IO;

using eCDFObjects.SqlData;

namespace eCDFObjects
{
  /// <summary>
  /// Records one finished export in the history database (an .MDB file).
  /// </summary>
  public class CValidHistorique
  {
    /// <summary>
    /// Only the number of error lines is kept; a null array counts as zero.
    /// </summary>
    public void AddInHistory(String _filehisto, String _codedossier, String _nomsociete,
                             int _idtypedocument, int _exercice, String _periode,
                             String _fichier, bool _bilan, bool _profitperte,
                             bool _plancomptable, String[] _errors)
    {
      // Without a history database there is nothing to record into.
      if (!File.Exists(_filehisto))
        return;

      // The using closes the connection after the insert, also when it throws.
      using (DbConnection myConnection = CConnexion.OpenMDB(_filehisto))
      {
        // The eleven values bind in order to @p0 to @p10, so they must follow the column list;
        // DateExport gets the local time of the call.
        CConnexion.Execute(myConnection,
          "INSERT INTO Historique (DateExport, CodeDossier, NomSociete, IDTypeDocument, Exercice, " +
          "Periode, Fichier, Bilan, ProfitPerte, PlanComptable, NombreErreurs) " +
          "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
          DateTime.Now, _codedossier, _nomsociete, _idtypedocument, _exercice, _periode,
          _fichier, _bilan, _profitperte, _plancomptable,
          _errors == null ? 0 : _errors.Length);
      }
    }
  }
}
