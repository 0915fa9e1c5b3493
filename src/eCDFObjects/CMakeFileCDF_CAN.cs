/*
 * Builds the annual-accounts eCDF file in a background worker. It first sums each account's
 * balance over the chosen periods from the dossier database. It then reads the model's Formulaire
 * and Rubrique rows from the model file and lists each non-zero balance that no rubrique covers as
 * an error line. Through WriteFile it writes, for each checked part, one Declaration per
 * Formulaire row, holding the summed, signed balances of that part's rubriques. Progress goes 25,
 * then 50, then 75 inside WriteFile, and cancellation is checked between the stages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using eCDFObjects.SqlData;

namespace eCDFObjects
{
  /// <summary>
  /// The annual-accounts parameters: the period items keep their fiscal year, while the base class
  /// receives only their dates.
  /// </summary>
  public class CParamsCDF_CAN : CParamsCDF
  {
    public readonly CAccessPeriodeItem PeriodeDebut;
    public readonly CAccessPeriodeItem PeriodeFin;
    public readonly InfosConnectIGE InfosComm;
    public readonly int ModIndex;
    public readonly bool ExportBilan;
    public readonly bool ExportProfitPerte;
    public readonly bool ExportPlanComptable;
    public readonly String Commentaire;
    public readonly int NombreEmployes;
    public readonly bool AjoutReference;

    public CParamsCDF_CAN(CAccessPeriodeItem _datedebut, CAccessPeriodeItem _datefin,
                          DataBaseIGE _dbitypedb, InfosConnectIGE _iciinfoscomm,
                          InfosConnectIGE _iciinfosdata, int _annee, int _idlangue,
                          int _modindex, int _idtypedocument, bool _bilan, bool _profitperte,
                          bool _plancomptable, String _accessmdbfile, String _xmlfilenamedest,
                          String _xmlfilename, String _referencefile,
                          InfosContribuable _infosagent, InfosContribuable _infosdeclarant,
                          String _languedoc, String _devise, String _commentaire,
                          int _nombreemployes, bool _ajoutreference, bool _consolidation)
      : base(_datedebut.DateValeur, _datefin.DateValeur, _dbitypedb, _iciinfosdata, _annee,
             _idlangue, _idtypedocument, _accessmdbfile, _xmlfilenamedest, _xmlfilename,
             _referencefile, _infosagent, _infosdeclarant, _languedoc, _devise, _consolidation)
    {
      this.PeriodeDebut = _datedebut;
      this.PeriodeFin = _datefin;
      this.InfosComm = _iciinfoscomm;
      this.ModIndex = _modindex;
      this.ExportBilan = _bilan;
      this.ExportProfitPerte = _profitperte;
      this.ExportPlanComptable = _plancomptable;
      this.Commentaire = _commentaire;
      this.NombreEmployes = _nombreemployes;
      this.AjoutReference = _ajoutreference;
    }
  }

  /// <summary>
  /// Annual accounts: the balance (debit - credit) of each account over the chosen periods goes
  /// through the model's Rubrique rows, one Declaration per checked part (Formulaire row): B
  /// balance sheet, P profit and loss, C chart of accounts. e.Result is the error lines.
  /// </summary>
  public class CMakeFileCDF_CAN : CMakeFileCDF
  {
    protected override void OnDoWork(DoWorkEventArgs e)
    {
      // Raises the DoWork event for any attached handler before the export runs.
      base.OnDoWork(e);
      CParamsCDF_CAN myParams = (CParamsCDF_CAN)e.Argument;
      List<String> myErrors = new List<String>();

      Dictionary<String, decimal> mySoldes = new Dictionary<String, decimal>();
      using (DbConnection myData = CConnexion.Open(myParams.TypeOfDb,
                                                   myParams.InfosData.ConnectionString))
      {
        // Debit minus credit per account, rounded to two decimals, so a credit balance is
        // negative: debit 200 and credit 1700 give -1500.
        foreach (object[] myRow in CConnexion.Select(myData,
                   "SELECT Compte, SUM(Debit - Credit) FROM Ecriture" + FiltrePeriodes(myParams) +
                   " GROUP BY Compte ORDER BY Compte", myParams.DateDebut, myParams.DateFin))
          mySoldes[Convert.ToString(myRow[0])] = Math.Round(Convert.ToDecimal(myRow[1]), 2);
      }
      this.ReportProgress(25);
      // A cancellation here returns before any file is written and without setting e.Result.
      if (this.Annule(e))
        return;

      List<object[]> myFormulaires;
      List<object[]> myRubriques;
      using (DbConnection myModel = CConnexion.OpenMDB(myParams.AccessMDBFile))
      {
        myFormulaires = CConnexion.Select(myModel,
          "SELECT Partie, TypeECDF, Modele, ChampCommentaire, ChampEmployes FROM Formulaire " +
          "WHERE ModIndex = @p0 AND IDTypeDocument = @p1", myParams.ModIndex, myParams.IDTypeDocument);
        myRubriques = CConnexion.Select(myModel,
          "SELECT Partie, Rubrique, Libelle, Racine, Signe FROM Rubrique " +
          "WHERE ModIndex = @p0 AND IDTypeDocument = @p1 ORDER BY Partie, Rubrique",
          myParams.ModIndex, myParams.IDTypeDocument);
      }
      this.ReportProgress(50);

      foreach (KeyValuePair<String, decimal> mySolde in mySoldes)
      {
        // Every rubrique of the model counts for this check, not only those of the checked parts;
        // an uncovered balance only adds an error line and the export goes on.
        if (mySolde.Value != 0 && !myRubriques.Exists(r => Couvre(r, mySolde.Key)))
          myErrors.Add(String.Format(Message(myParams.IDLangue,
                         "Compte {0} : le solde {1} n'est repris dans aucune rubrique du modèle.",
                         "Konto {0}: der Saldo {1} ist in keiner Rubrik des Modells erfasst.",
                         "Account {0}: the balance {1} is in no field of the model."),
                         mySolde.Key, Montant(mySolde.Value)));
      }
      if (this.Annule(e))
        return;

      // The parts are always written in the order B, P, C, whichever were checked.
      String sParties = (myParams.ExportBilan ? "B" : "") + (myParams.ExportProfitPerte ? "P" : "") +
                        (myParams.ExportPlanComptable ? "C" : "");
      this.WriteFile(e, myParams, myWriter =>
      {
        foreach (char cPartie in sParties)
        {
          // A part with no Formulaire row writes no Declaration; a part with two rows writes two,
          // each with the same rubriques.
          foreach (object[] myForm in myFormulaires.FindAll(f => Convert.ToString(f[0]) == cPartie.ToString()))
          {
            // Annual accounts always use period 1; fields 01 to 03 carry the start date, the end
            // date and the currency.
            StartDeclaration(myWriter, Convert.ToString(myForm[1]), Convert.ToString(myForm[2]),
                             myParams, 1);
            WriteField(myWriter, "TextField", "01", String.Format("{0:dd/MM/yyyy}", myParams.DateDebut));
            WriteField(myWriter, "TextField", "02", String.Format("{0:dd/MM/yyyy}", myParams.DateFin));
            WriteField(myWriter, "TextField", "03", myParams.Devise);

            // The comment and the employee count go only where the model names a field for them.
            String sChamp = Convert.ToString(myForm[3]);
            if (sChamp != "" && myParams.Commentaire != "")
              WriteField(myWriter, "TextField", sChamp, myParams.Commentaire);
            sChamp = Convert.ToString(myForm[4]);
            if (sChamp != "" && myParams.NombreEmployes != 0)
              WriteField(myWriter, "NumericField", sChamp, myParams.NombreEmployes.ToString());

            foreach (object[] myRub in myRubriques.FindAll(r => Convert.ToString(r[0]) == cPartie.ToString()))
            {
              decimal dValeur = 0;
              // An account counts in every rubrique whose Racine it starts with, so with Racines
              // "60" and "6" the account 6011 adds to both.
              foreach (KeyValuePair<String, decimal> mySolde in mySoldes)
              {
                if (Couvre(myRub, mySolde.Key))
                  dValeur = dValeur + mySolde.Value;
              }
              // Signe turns the balance into the reported amount: with Signe -1, the -1500 credit
              // balance above becomes 1500. Zero totals are skipped, so no field is written with
              // 0.
              dValeur = dValeur * Convert.ToDecimal(myRub[4]);
              if (dValeur == 0)
                continue;
              // With AjoutReference the rubrique's label goes into an XML comment just before its
              // field.
              if (myParams.AjoutReference)
                myWriter.WriteComment(" " + Convert.ToString(myRub[2]) + " ");
              WriteField(myWriter, "NumericField", Convert.ToString(myRub[1]), Montant(dValeur));
            }
            // Closes FormData and then the Declaration opened by StartDeclaration.
            myWriter.WriteEndElement();
            myWriter.WriteEndElement();
          }
        }
      });
      // Also reached when WriteFile stopped before the copy; the error lines are set either way.
      e.Result = myErrors.ToArray();
    }

    /// <summary>
    /// A rubrique takes every account that starts with its Racine.
    /// </summary>
    private static bool Couvre(object[] _rubrique, String _compte)
    {
      // Ordinal prefix match: Racine "60" covers 601 and 6061 but not 70 or 160.
      return _compte.StartsWith(Convert.ToString(_rubrique[3]), StringComparison.Ordinal);
    }
  }
}
