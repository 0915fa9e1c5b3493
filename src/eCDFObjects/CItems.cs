using System;

namespace eCDFObjects
{
  /// <summary>
  /// A document language (FR, DE, EN) with its label in the UI language.
  /// </summary>
  public class CLangueDocumentItem
  {
    private readonly String sgLibelle;

    public CLangueDocumentItem(String _code, String _libelle)
    {
      this.Code = _code;
      this.sgLibelle = _libelle;
    }

    public String Code { get; private set; }

    public override String ToString()
    {
      return this.sgLibelle;
    }
  }

  /// <summary>
  /// A document category: 1 annual accounts, 2 VAT.
  /// </summary>
  public class CCategorieDocumentItem
  {
    private readonly String sgLibelle;

    public CCategorieDocumentItem(int _id, String _libelle)
    {
      this.ID = _id;
      this.sgLibelle = _libelle;
    }

    public int ID { get; private set; }

    public override String ToString()
    {
      return this.sgLibelle;
    }
  }

  public class CTypeDocumentItem
  {
    public CTypeDocumentItem(int _id, int _idcategorie, String _description)
    {
      this.ID = _id;
      this.IDCategorie = _idcategorie;
      this.Description = _description;
    }

    public int ID { get; private set; }
    public int IDCategorie { get; private set; }
    public String Description { get; private set; }

    public override String ToString()
    {
      return this.Description;
    }
  }

  /// <summary>
  /// The start or the end date of one accounting period, with the fiscal year it belongs to.
  /// </summary>
  public class CAccessPeriodeItem
  {
    public CAccessPeriodeItem(DateTime _datevaleur, int _annee)
    {
      this.DateValeur = _datevaleur;
      this.Annee = _annee;
    }

    public DateTime DateValeur { get; private set; }
    public int Annee { get; private set; }

    public override String ToString()
    {
      return String.Format("{0:dd/MM/yyyy}", this.DateValeur);
    }
  }

  /// <summary>
  /// The identifiers of the agent or the declarer, as they go into the eCDF file.
  /// </summary>
  public struct InfosContribuable
  {
    public String NumeroMAT;
    public String NumeroRCS;
    public String NumeroTVA;
  }

  public enum TypeDestinataire
  {
    tdAgent,
    tdDeclarant
  }
}
