/*
 * Loads everything MainForm shows in its constructor, through two connections opened one after the
 * other. The common database gives the agent's numbers and default document language, plus the
 * language, category and type lists labelled in the UI language. The dossier database gives the
 * company data and, from its periods, the fiscal years and the start and end dates. All setters
 * are private, so the object only changes during construction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace eCDFObjects.SqlData
{
  /// <summary>
  /// Reads what MainForm shows: the agent and the document lists from the common database (labels
  /// in the UI language), the company and its accounting periods from the dossier database.
  /// </summary>
  public class CAccessParams
  {
    /// <summary>
    /// Set from the Agent table; with several rows the last one read wins, and with none they stay
    /// null.
    /// </summary>
    public String AgentNumMat { get; private set; }
    public String AgentNumRCS { get; private set; }
    public String AgentNumTVA { get; private set; }
    public String AgentPrefix { get; private set; }
    public String CodeLangueDefaut { get; private set; }

    /// <summary>
    /// Company data from the Societe table; as for the agent, the last row read wins.
    /// </summary>
    public String Matricule { get; private set; }
    public String NumeroTVA { get; private set; }
    public String Adr1Societe { get; private set; }
    public String Adr2Societe { get; private set; }
    public String NomSociete { get; private set; }
    public String CodeDevise { get; private set; }
    public String RegistreCom { get; private set; }
    public int NbreEmployes { get; private set; }

    public CLangueDocumentItem[] LangueDocumentList { get; private set; }
    public CCategorieDocumentItem[] CategorieDocsList { get; private set; }
    public CTypeDocumentItem[] TypeDocumentList { get; private set; }

    /// <summary>
    /// DateDebutList and DateFinalList run in parallel: index n holds the start and the end of the
    /// same period, both tagged with its fiscal year.
    /// </summary>
    public int[] ExerciceList { get; private set; }
    public CAccessPeriodeItem[] DateDebutList { get; private set; }
    public CAccessPeriodeItem[] DateFinalList { get; private set; }

    public CAccessParams(int _idlangue, DataBaseIGE _dbitypedb,
                         InfosConnectIGE _iciinfoscomm, InfosConnectIGE _iciinfosdata)
    {
      using (DbConnection myComm = CConnexion.Open(_dbitypedb, _iciinfoscomm.ConnectionString))
      {
        foreach (object[] myRow in CConnexion.Select(myComm,
                   "SELECT Matricule, RCS, NumeroTVA, PrefixeECDF, CodeLangueDefaut FROM Agent"))
        {
          this.AgentNumMat = Convert.ToString(myRow[0]);
          this.AgentNumRCS = Convert.ToString(myRow[1]);
          this.AgentNumTVA = Convert.ToString(myRow[2]);
          this.AgentPrefix = Convert.ToString(myRow[3]);
          this.CodeLangueDefaut = Convert.ToString(myRow[4]);
        }

        List<CLangueDocumentItem> myLangues = new List<CLangueDocumentItem>();
        // Only labels in the UI language are read, so a language id with no labels gives empty
        // lists.
        foreach (object[] myRow in CConnexion.Select(myComm,
                   "SELECT Code, Libelle FROM LangueDocument WHERE IDLangue = @p0 ORDER BY Code",
                   _idlangue))
          myLangues.Add(new CLangueDocumentItem(Convert.ToString(myRow[0]),
                                                Convert.ToString(myRow[1])));
        this.LangueDocumentList = myLangues.ToArray();

        List<CCategorieDocumentItem> myCategories = new List<CCategorieDocumentItem>();
        foreach (object[] myRow in CConnexion.Select(myComm,
                   "SELECT ID, Libelle FROM CategorieDocument WHERE IDLangue = @p0 ORDER BY ID",
                   _idlangue))
          myCategories.Add(new CCategorieDocumentItem(Convert.ToInt32(myRow[0]),
                                                      Convert.ToString(myRow[1])));
        this.CategorieDocsList = myCategories.ToArray();

        List<CTypeDocumentItem> myTypes = new List<CTypeDocumentItem>();
        // Types are ordered by category and then id, so each category's types stay together.
        foreach (object[] myRow in CConnexion.Select(myComm,
                   "SELECT ID, IDCategorie, Description FROM TypeDocument WHERE IDLangue = @p0 " +
                   "ORDER BY IDCategorie, ID", _idlangue))
          myTypes.Add(new CTypeDocumentItem(Convert.ToInt32(myRow[0]), Convert.ToInt32(myRow[1]),
                                            Convert.ToString(myRow[2])));
        this.TypeDocumentList = myTypes.ToArray();
      }

      using (DbConnection myData = CConnexion.Open(_dbitypedb, _iciinfosdata.ConnectionString))
      {
        foreach (object[] myRow in CConnexion.Select(myData,
                   "SELECT NomSociete, Adresse1, Adresse2, Matricule, NumeroTVA, RegistreCommerce, " +
                   "CodeDevise, NombreEmployes FROM Societe"))
        {
          this.NomSociete = Convert.ToString(myRow[0]);
          this.Adr1Societe = Convert.ToString(myRow[1]);
          this.Adr2Societe = Convert.ToString(myRow[2]);
          this.Matricule = Convert.ToString(myRow[3]);
          this.NumeroTVA = Convert.ToString(myRow[4]);
          this.RegistreCom = Convert.ToString(myRow[5]);
          this.CodeDevise = Convert.ToString(myRow[6]);
          // A null employee count becomes 0.
          this.NbreEmployes = myRow[7] == DBNull.Value ? 0 : Convert.ToInt32(myRow[7]);
        }

        // One year per fiscal year that has periods; each period gives a start and an end item.
        List<int> myExercices = new List<int>();
        List<CAccessPeriodeItem> myDebuts = new List<CAccessPeriodeItem>();
        List<CAccessPeriodeItem> myFins = new List<CAccessPeriodeItem>();
        // Ordered by start date, so the years appear in the order of their first period and both
        // date lists run chronologically.
        foreach (object[] myRow in CConnexion.Select(myData,
                   "SELECT Exercice, DateDebut, DateFin FROM Periode ORDER BY DateDebut"))
        {
          int iExercice = Convert.ToInt32(myRow[0]);
          // A year is added once however many periods it has: two periods of the same fiscal year
          // give that year once and two items in each date list.
          if (!myExercices.Contains(iExercice))
            myExercices.Add(iExercice);
          myDebuts.Add(new CAccessPeriodeItem(Convert.ToDateTime(myRow[1]), iExercice));
          myFins.Add(new CAccessPeriodeItem(Convert.ToDateTime(myRow[2]), iExercice));
        }
        this.ExerciceList = myExercices.ToArray();
        this.DateDebutList = myDebuts.ToArray();
        this.DateFinalList = myFins.ToArray();
      }
    }
  }
}
