/*
 * Builds the VAT-return eCDF file in a background worker. It reads the type's CodeTVA mapping,
 * which names for each VAT code one field for the base and one for the tax. It also reads the
 * dossier's VAT lines, summed per code over the chosen periods. Each code's sums are added into
 * its mapped fields, and codes without a mapping become error lines. WriteFile then writes one
 * Declaration with every non-zero field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using eCDFObjects.SqlData;

namespace eCDFObjects
{
  /// <summary>
  /// Adds nothing to the shared parameters; the VAT export needs only those.
  /// </summary>
  public class CParamsCDF_TVA : CParamsCDF
  {
    public CParamsCDF_TVA(DateTime _datedebut, DateTime _datefin, DataBaseIGE _dbitypedb,
                          InfosConnectIGE _iciinfosdata, int _annee, int _idlangue,
                          int _idtypedocument, String _accessmdbfile, String _xmlfilenamedest,
                          String _xmlfilename, String _referencefile,
                          InfosContribuable _infosagent, InfosContribuable _infosdeclarant,
                          String _languedoc, String _devise, bool _consolidation)
      : base(_datedebut, _datefin, _dbitypedb, _iciinfosdata, _annee, _idlangue, _idtypedocument,
             _accessmdbfile, _xmlfilenamedest, _xmlfilename, _referencefile, _infosagent,
             _infosdeclarant, _languedoc, _devise, _consolidation)
    {
    }
  }

  /// <summary>
  /// VAT return: the Base and Taxe of the dossier's VAT lines over the chosen periods, summed per
  /// eCDF field through the CodeTVA mapping of the type. e.Result is the error lines.
  /// </summary>
  public class CMakeFileCDF_TVA : CMakeFileCDF
  {
    // The eCDF code of each VAT type id (category 2).
    private static readonly String[] sgTypesECDF =
    {
      "", "TVA_DECM", "TVA_DECT", "TVA_DECA", "TVA_DECAS", "TVA_LICM", "TVA_LICT", "TVA_PSIM", "TVA_PSIT"
    };

    protected override void OnDoWork(DoWorkEventArgs e)
    {
      base.OnDoWork(e);
      CParamsCDF_TVA myParams = (CParamsCDF_TVA)e.Argument;
      List<String> myErrors = new List<String>();

      Dictionary<String, object[]> myCodes = new Dictionary<String, object[]>();
      List<object[]> myLignes;
      using (DbConnection myData = CConnexion.Open(myParams.TypeOfDb,
                                                   myParams.InfosData.ConnectionString))
      {
        // If the mapping holds a code twice, the later row replaces the earlier one.
        foreach (object[] myRow in CConnexion.Select(myData,
                   "SELECT CodeTVA, RubriqueBase, RubriqueTaxe FROM CodeTVA WHERE IDTypeDocument = @p0",
                   myParams.IDTypeDocument))
          myCodes[Convert.ToString(myRow[0])] = myRow;
        this.ReportProgress(25);
        // One row per VAT code with its base and tax summed in SQL; 25 is reported between the two
        // queries.
        myLignes = CConnexion.Select(myData,
          "SELECT CodeTVA, SUM(Base), SUM(Taxe) FROM LigneTVA" + FiltrePeriodes(myParams) +
          " GROUP BY CodeTVA ORDER BY CodeTVA", myParams.DateDebut, myParams.DateFin);
      }
      this.ReportProgress(50);
      if (this.Annule(e))
        return;

      SortedDictionary<String, decimal> myChamps = new SortedDictionary<String, decimal>();
      foreach (object[] myLigne in myLignes)
      {
        String sCode = Convert.ToString(myLigne[0]);
        // Each code's sums are rounded before they are added to a field, so a field total is a sum
        // of rounded amounts.
        decimal dBase = Math.Round(Convert.ToDecimal(myLigne[1]), 2);
        decimal dTaxe = Math.Round(Convert.ToDecimal(myLigne[2]), 2);
        object[] myCode;
        if (!myCodes.TryGetValue(sCode, out myCode))
        {
          myErrors.Add(String.Format(Message(myParams.IDLangue,
                         "Code TVA {0} (base {1}, taxe {2}) : aucune rubrique eCDF pour ce type.",
                         "MwSt.-Code {0} (Basis {1}, Steuer {2}): keine eCDF-Rubrik für diesen Typ.",
                         "VAT code {0} (base {1}, tax {2}): no eCDF field for this type."),
                         sCode, Montant(dBase), Montant(dTaxe)));
          // An unmapped code is left out of every field, and the export still goes on.
          continue;
        }
        // Several codes may feed one field: base 1000 from one code and 500 from another code
        // mapped to the same field give 1500.
        Ajouter(myChamps, Convert.ToString(myCode[1]), dBase);
        Ajouter(myChamps, Convert.ToString(myCode[2]), dTaxe);
      }

      this.WriteFile(e, myParams, myWriter =>
      {
        // The type id indexes the eCDF code table directly, so it must lie between 0 and 8; the
        // model is always "1".
        StartDeclaration(myWriter, sgTypesECDF[myParams.IDTypeDocument], "1", myParams,
                         Periode(myParams.IDTypeDocument, myParams.DateDebut));
        // The sorted dictionary writes the fields in key order; a field whose codes add up to zero
        // is left out.
        foreach (KeyValuePair<String, decimal> myChamp in myChamps)
        {
          if (myChamp.Value != 0)
            WriteField(myWriter, "NumericField", myChamp.Key, Montant(myChamp.Value));
        }
        myWriter.WriteEndElement();
        myWriter.WriteEndElement();
      });
      e.Result = myErrors.ToArray();
    }

    private static void Ajouter(SortedDictionary<String, decimal> _champs, String _champ,
                                decimal _valeur)
    {
      // A code may leave its base or its tax without a field.
      if (_champ == "")
        return;
      decimal dTotal;
      // A missing key leaves dTotal at 0, so the first value starts the total.
      _champs.TryGetValue(_champ, out dTotal);
      _champs[_champ] = dTotal + _valeur;
    }

    /// <summary>
    /// Monthly returns give the month of the start period, quarterly ones its quarter, annual
    /// ones 1.
    /// </summary>
    private static int Periode(int _idtypedocument, DateTime _datedebut)
    {
      switch (_idtypedocument)
      {
        case 1:
        case 5:
        case 7:
          // Types 1, 5 and 7 are monthly, so a start in April gives period 4.
          return _datedebut.Month;
        case 2:
        case 6:
        case 8:
          // The quarter of the start month: March gives (3 + 2) / 3 = 1 and November 13 / 3 = 4.
          return (_datedebut.Month + 2) / 3;
        default:
          return 1;
      }
    }
  }
}
