using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

using eCDFObjects.SqlData;

namespace eCDFObjects
{
  /// <summary>
  /// What both export workers are handed by MainForm.
  /// </summary>
  public abstract class CParamsCDF
  {
    public readonly DateTime DateDebut;
    public readonly DateTime DateFin;
    public readonly DataBaseIGE TypeOfDb;
    public readonly InfosConnectIGE InfosData;
    public readonly int Annee;
    public readonly int IDLangue;
    public readonly int IDTypeDocument;
    public readonly String AccessMDBFile;
    public readonly String XMLFilenameDest;
    public readonly String XMLFilename;
    public readonly String ReferenceFile;
    public readonly InfosContribuable InfosAgent;
    public readonly InfosContribuable InfosDeclarant;
    public readonly String LangueDoc;
    public readonly String Devise;
    public readonly bool Consolidation;

    protected CParamsCDF(DateTime _datedebut, DateTime _datefin, DataBaseIGE _dbitypedb,
                         InfosConnectIGE _iciinfosdata, int _annee, int _idlangue,
                         int _idtypedocument, String _accessmdbfile, String _xmlfilenamedest,
                         String _xmlfilename, String _referencefile, InfosContribuable _infosagent,
                         InfosContribuable _infosdeclarant, String _languedoc, String _devise,
                         bool _consolidation)
    {
      this.DateDebut = _datedebut;
      this.DateFin = _datefin;
      this.TypeOfDb = _dbitypedb;
      this.InfosData = _iciinfosdata;
      this.Annee = _annee;
      this.IDLangue = _idlangue;
      this.IDTypeDocument = _idtypedocument;
      this.AccessMDBFile = _accessmdbfile;
      this.XMLFilenameDest = _xmlfilenamedest;
      this.XMLFilename = _xmlfilename;
      this.ReferenceFile = _referencefile;
      this.InfosAgent = _infosagent;
      this.InfosDeclarant = _infosdeclarant;
      this.LangueDoc = _languedoc;
      this.Devise = _devise;
      this.Consolidation = _consolidation;
    }
  }

  /// <summary>
  /// What both export workers share: progress, cancellation, the amount format and the eCDF file
  /// around the declarations, written to the temp path and then copied to the destination.
  /// </summary>
  public abstract class CMakeFileCDF : BackgroundWorker
  {
    private const String sgNamespace = "http://www.ctie.etat.lu/2011/ecdf";

    protected CMakeFileCDF()
    {
      this.WorkerReportsProgress = true;
      this.WorkerSupportsCancellation = true;
    }

    /// <summary>
    /// The text of the UI language (1 French, 2 German, 3 English); French for any other id.
    /// </summary>
    protected static String Message(int _idlangue, String _fr, String _de, String _en)
    {
      return _idlangue == 2 ? _de : (_idlangue == 3 ? _en : _fr);
    }

    /// <summary>
    /// Two decimals, a comma, no thousands separator: 1234.5 gives "1234,50".
    /// </summary>
    protected static String Montant(decimal _value)
    {
      return _value.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ',');
    }

    /// <summary>
    /// The rows of the chosen periods; consolidation rows count only with the flag.
    /// </summary>
    protected static String FiltrePeriodes(CParamsCDF _params)
    {
      return " WHERE DateEcriture >= @p0 AND DateEcriture <= @p1" +
             (_params.Consolidation ? "" : " AND Consolidation = 0");
    }

    protected bool Annule(DoWorkEventArgs e)
    {
      if (this.CancellationPending)
        e.Cancel = true;
      return e.Cancel;
    }

    /// <summary>
    /// Writes the file with the agent and the declarer; _declarations writes the Declaration
    /// elements. A cancellation before the copy removes the temp file and leaves no file.
    /// </summary>
    protected void WriteFile(DoWorkEventArgs e, CParamsCDF _params, Action<XmlWriter> _declarations)
    {
      XmlWriterSettings mySettings = new XmlWriterSettings();
      mySettings.Indent = true;
      mySettings.Encoding = new UTF8Encoding(false);

      using (XmlWriter myWriter = XmlWriter.Create(_params.XMLFilename, mySettings))
      {
        myWriter.WriteStartDocument();
        myWriter.WriteStartElement("eCDFDeclarations", sgNamespace);
        myWriter.WriteElementString("FileReference", sgNamespace, _params.ReferenceFile);
        myWriter.WriteElementString("eCDFFileVersion", sgNamespace, "2.0");
        myWriter.WriteElementString("Interface", sgNamespace, "MODL5");
        myWriter.WriteStartElement("Agent", sgNamespace);
        WriteNumeros(myWriter, _params.InfosAgent);
        myWriter.WriteEndElement();
        myWriter.WriteStartElement("Declarations", sgNamespace);
        myWriter.WriteStartElement("Declarer", sgNamespace);
        WriteNumeros(myWriter, _params.InfosDeclarant);
        _declarations(myWriter);
        myWriter.WriteEndDocument();
      }
      this.ReportProgress(75);

      if (this.Annule(e))
      {
        File.Delete(_params.XMLFilename);
        return;
      }
      File.Copy(_params.XMLFilename, _params.XMLFilenameDest, true);
    }

    private static void WriteNumeros(XmlWriter _writer, InfosContribuable _infos)
    {
      _writer.WriteElementString("MatrNbr", sgNamespace, _infos.NumeroMAT);
      _writer.WriteElementString("RCSNbr", sgNamespace, _infos.NumeroRCS);
      _writer.WriteElementString("VATNbr", sgNamespace, _infos.NumeroTVA);
    }

    /// <summary>
    /// Opens a Declaration and its FormData; the caller writes the fields and closes both.
    /// </summary>
    protected static void StartDeclaration(XmlWriter _writer, String _type, String _model,
                                           CParamsCDF _params, int _periode)
    {
      _writer.WriteStartElement("Declaration", sgNamespace);
      _writer.WriteAttributeString("type", _type);
      _writer.WriteAttributeString("model", _model);
      _writer.WriteAttributeString("language", _params.LangueDoc);
      _writer.WriteElementString("Year", sgNamespace, _params.Annee.ToString());
      _writer.WriteElementString("Period", sgNamespace, _periode.ToString());
      _writer.WriteStartElement("FormData", sgNamespace);
    }

    protected static void WriteField(XmlWriter _writer, String _element, String _id, String _value)
    {
      _writer.WriteStartElement(_element, sgNamespace);
      _writer.WriteAttributeString("id", _id);
      _writer.WriteString(_value);
      _writer.WriteEndElement();
    }
  }
}
