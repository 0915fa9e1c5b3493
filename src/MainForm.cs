/*
 * Drives a window where the user picks a document category, a document type, a fiscal year and
 * start and end periods for a company file, then runs one of two background workers that write an
 * XML file named after a generated reference. The constructor loads the identifiers and every list
 * from CAccessParams and starts a cascade: the category handler refills the types, the type
 * handler refills the years, and the year handler refills the periods. Each handler keeps the last
 * applied ID, so picking the same entry again does nothing. btnValider_Click checks its inputs in
 * a fixed order, locks the inputs and starts the worker for category 1 or 2. The workers' events
 * then drive the progress bar and elapsed-time label and, on success, record the error list and a
 * history row before unlocking the window.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Drawing.Drawing2D;

using System.Resources;
using System.Globalization;
using System.Threading;

using eCDFObjects;
using eCDFObjects.SqlData;

namespace eCDFCompta
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Declarant fields. The constructor fills them from CAccessParams. Only the employee count is
    /// editable, and btnValider_Click reads the identifiers back from these boxes rather than from
    /// the parameters object.
    /// </summary>
    private GroupBox gbDossierSelectionne;
    private TextBox txtAdresse2Declarant;
    private TextBox txtAdresse1Declarant;
    private Label lblAdresseDeclarant;
    private TextBox txtCodeDeviseDeclarant;
    private Label lblCodeDeviseDeclarant;
    private Label lblNumeroTVADeclarant;
    private TextBox txtNumeroTVADeclarant;
    private TextBox txtNomSocieteDeclarant;
    private Label lblNomSocieteDeclarant;
    private Label lblMatriculeDeclarant;
    private Label lblNumeroRCSDeclarant;
    private TextBox txtMatriculeDeclarant;
    private TextBox txtNumeroRCSDeclarant;

    private GroupBox gbChoixTypeDocument;
    private ComboBox cmbTypeDocument;
    private Label lblTypeDocument;

    private GroupBox gbDefinitionPeriode;
    private Label lblExercice;
    private ComboBox cmbExercice;
    private ComboBox cmbDateFinal;
    private ComboBox cmbDateDebut;
    private Label lblDateFinal;
    private Label lblDateDebut;

    private Label lblResultat;
    private Label lblTempsMis;
    private ProgressBar pbCDFExport;
    private Button btnValider;
    private Button btnAnnuler;

    private CheckBox cbBilan;
    private CheckBox cbPlanComptable;
    private CheckBox cbProfitPerte;

    private GroupBox gbCommentaire;
    private RichTextBox rtxtCommentaire;

    private Button btnErreurs;

    private ImageList imglMainForm;
    private Button btnHistorique;

    private TabControl tcEntete;
    private Label lblNumeroRCSAgent;
    private TabPage tpAgent;
    private TextBox txtNumeroTVAAgent;
    private TextBox txtNumeroRCSAgent;
    private TabPage tpeCDF;

    /// <summary>
    /// Language number from the caller: 1, 2 and 3 select the fr, de and en UI cultures in the
    /// constructor. It is also passed to the workers, the cursor and the dialogs.
    /// </summary>
    private readonly int ngIDLangue = 0;

    private Label lblNumeroTVAAgent;
    private ComboBox cmbLangueDocument;
    private TextBox txtMatriculeAgent;
    private Label lblLangueDocument;
    private Label lblMatriculeAgent;
    /// <summary>
    /// Counter appended as two digits to each reference name. btnValider_Click moves it through
    /// 1..99, so two exports in the same second still get different names.
    /// </summary>
    private int ngFilesCompteur = 0;
    /// <summary>
    /// Text shown in the errors dialog for the last export started, in the form " --&gt; [Option =
    /// description]".
    /// </summary>
    private String sgTypeDocDisplay = "";
    /// <summary>
    /// Category ID that was last applied by cmbCategorieDocument_SelectedIndexChanged, or -1 before
    /// any. btnAnnuler_Click also uses it to choose which worker to cancel.
    /// </summary>
    private int ngIDCategorieDocItem = -1;
    /// <summary>
    /// Type ID that the constructor asks to preselect. The category handler selects the matching
    /// entry whenever a category is applied.
    /// </summary>
    private readonly int ngIDTypeItem = 0;
    /// <summary>
    /// Type ID that was last applied by cmbTypeDocument_SelectedIndexChanged, or -1 when the type
    /// combo must be rebuilt on the next call.
    /// </summary>
    private int ngIDTypeDocumentItem = -1;
    private int ngExerciceSelection = -1;
    /// <summary>
    /// Destination path of the XML file for the export in progress. The completion handler writes
    /// it into the history row.
    /// </summary>
    private String sgGenXMLFilenameDest = "";
    /// <summary>
    /// Error lines returned by the last successful worker run. The start of each run and each
    /// completion reset it, and btnErreurs_Click shows it.
    /// </summary>
    private String[] MyErrorsList = null;

    private readonly String sgCodeDossier;
    private readonly String sgAgentNumMat;
    private readonly String sgAgentNumRCS;
    private readonly String sgAgentNumTVA;
    private readonly String sgAgentPrefix;
    /// <summary>
    /// Path of the history database. Its existence decides whether the history button is enabled,
    /// and AddInHistory writes into it after each successful export.
    /// </summary>
    private readonly String sgFileHistoMDB;
    private readonly String sgTempDirectory;
    private readonly String sgDestDirectory;
    private readonly String sgPathAccessMDB;
    /// <summary>
    /// Language code used when the language combo gives no usable item.
    /// </summary>
    private readonly String sgCodeLangueDefaut;

    /// <summary>
    /// Moment the current export was started. GetTempsTraitement measures the elapsed time from it.
    /// </summary>
    private DateTime dtDerniereDateEnreg = DateTime.MinValue;

    private readonly DataBaseIGE MydbiTypeOfDb;

    /// <summary>
    /// Workers for category 1 and category 2 exports. The constructor creates both, and their event
    /// handlers run on the UI thread so they can touch the controls directly.
    /// </summary>
    private CMakeFileCDF_CAN TheFileWorkerForCAN = null;
    private CMakeFileCDF_TVA TheFileWorkerForTVA = null;

    /// <summary>
    /// Full list of fiscal years. cmbTypeDocument_SelectedIndexChanged filters a copy of it into
    /// cmbExercice for each type.
    /// </summary>
    private readonly int[] MyExerciceList = null;

    /// <summary>
    /// Consolidation flag from the caller. It is handed unchanged to whichever worker runs.
    /// </summary>
    private readonly bool bgConsolidation = false;

    private readonly InfosConnectIGE MyiciInfoOfComm;
    private readonly InfosConnectIGE MyiciInfoOfData;

    /// <summary>
    /// All start and end periods. cmbExercice_SelectedIndexChanged copies into the two period
    /// combos only the items whose Annee equals the chosen year.
    /// </summary>
    private readonly CAccessPeriodeItem[] MyDateDebutList = null;
    private readonly CAccessPeriodeItem[] MyDateFinalList = null;

    /// <summary>
    /// All document types. The category handler shows only those whose IDCategorie matches the
    /// selected category.
    /// </summary>
    private readonly CTypeDocumentItem[] MyTypeDocumentList = null;
    /// <summary>
    /// Resource lookup for the message strings. GetString reads the current UI culture at call
    /// time, so messages follow the language set in the constructor.
    /// </summary>
    private ResourceManager eCDFMainFormResources;
    private Label lblCategorieDocument;
    private ComboBox cmbCategorieDocument;
    private TextBox txtNombreEmployesDeclarant;
    private Label lblNombreEmployesDeclarant;
    private ListBox lbInfoeCDF;
    private CheckBox cbAjoutReference;

    /// <summary>
    /// Builds the window for one company file. The steps run in a set order: the culture is set
    /// first, then the controls are built, then the workers are wired, then the fields and combos
    /// are loaded, and finally the cascade of combo handlers is triggered so the preselected
    /// category and type are shown.
    /// </summary>
    public MainForm(string _strcodedos, int _idlangue, string _strtempdir, 
                    string _strdestdir, DataBaseIGE _dbitypedb, 
                    InfosConnectIGE _iciinfoscomm, InfosConnectIGE _iciinfosdata,
                    String _strpathbdmdb, String _strfilehtmdb,
                    int _idcatitem, int _idtypitem, bool _consolidation
                   )
    {
      #region == SET LANGUAGE OF THIS WINDOW ! ==

      // Language numbers other than 1, 2 and 3 leave the thread's UI culture as it is.
      CultureInfo myCulture = null;
      switch (_idlangue)
      {
        case 1:
          myCulture = new CultureInfo("fr");
          break;
        case 2:
          myCulture = new CultureInfo("de");
          break;
        case 3:
          myCulture = new CultureInfo("en");
          break;
      }
      if (myCulture != null)
        Thread.CurrentThread.CurrentUICulture = myCulture;

      // The culture is set before InitializeComponent because ApplyResources there loads the
      // control texts for the current UI culture. Building the controls first would show them in
      // the previous language.
      this.eCDFMainFormResources = new ResourceManager(typeof(MainForm));

      #endregion

      // The controls must exist before the code below writes to them and wires the workers' events
      // into their handlers.
      this.InitializeComponent();

      #region // Instancier le thread de travaille de transformation des fichiers pour les CAN //

      // Completion and progress of the category 1 worker are routed to the handlers below.
      // CMakeFileCDF_CAN is used as a BackgroundWorker, so these events arrive on the UI thread.
      TheFileWorkerForCAN = new CMakeFileCDF_CAN();
      TheFileWorkerForCAN.RunWorkerCompleted += 
        new RunWorkerCompletedEventHandler(this.TheFileWorkerForCAN_RunWorkerCompleted);
      TheFileWorkerForCAN.ProgressChanged += 
        new ProgressChangedEventHandler(this.TheFileWorkerForCAN_ProgressChanged);

      #endregion

      #region // Instancier le thread de travaille de transformation des fichiers pour les TVA //

      TheFileWorkerForTVA = new CMakeFileCDF_TVA();
      TheFileWorkerForTVA.RunWorkerCompleted += 
        new RunWorkerCompletedEventHandler(this.TheFileWorkerForTVA_RunWorkerCompleted);
      TheFileWorkerForTVA.ProgressChanged += 
        new ProgressChangedEventHandler(this.TheFileWorkerForTVA_ProgressChanged);

      #endregion

      // The two status labels start empty. They are only written while an export runs.
      lblResultat.Text = "";
      lblTempsMis.Text = "";

      this.ngIDLangue = _idlangue;

      this.ngIDTypeItem = _idtypitem;

      this.MydbiTypeOfDb = _dbitypedb;

      this.sgCodeDossier = _strcodedos;

      this.sgTempDirectory = _strtempdir;
      this.sgDestDirectory = _strdestdir;

      this.sgFileHistoMDB = _strfilehtmdb;
      this.sgPathAccessMDB = _strpathbdmdb;

      this.MyiciInfoOfComm = _iciinfoscomm;
      this.MyiciInfoOfData = _iciinfosdata;

      this.bgConsolidation = _consolidation;

      // Adds the company file code to the caption, for example "Title: 0042" for code 0042.
      this.Text = this.Text + ": " + _strcodedos;

      // Reads the agent settings, the company identity and every list the combos need in one
      // object. Its values are copied into fields and text boxes below.
      CAccessParams MyAccessParams = new CAccessParams(this.ngIDLangue, 
                                                       this.MydbiTypeOfDb,
                                                       this.MyiciInfoOfComm,
                                                       this.MyiciInfoOfData);

      this.sgAgentNumMat = MyAccessParams.AgentNumMat;
      this.sgAgentNumRCS = MyAccessParams.AgentNumRCS;
      this.sgAgentNumTVA = MyAccessParams.AgentNumTVA;
      this.sgAgentPrefix = MyAccessParams.AgentPrefix;
      this.sgCodeLangueDefaut = MyAccessParams.CodeLangueDefaut;

      this.txtMatriculeAgent.Text = MyAccessParams.AgentNumMat;
      this.txtNumeroTVAAgent.Text = MyAccessParams.AgentNumTVA;
      this.txtNumeroRCSAgent.Text = MyAccessParams.AgentNumRCS;

      this.txtMatriculeDeclarant.Text = MyAccessParams.Matricule;
      this.txtNumeroTVADeclarant.Text = MyAccessParams.NumeroTVA;
      this.txtAdresse1Declarant.Text = MyAccessParams.Adr1Societe;
      this.txtAdresse2Declarant.Text = MyAccessParams.Adr2Societe;
      this.txtNomSocieteDeclarant.Text = MyAccessParams.NomSociete;
      this.txtCodeDeviseDeclarant.Text = MyAccessParams.CodeDevise;
      this.txtNumeroRCSDeclarant.Text = MyAccessParams.RegistreCom;
      this.txtNombreEmployesDeclarant.Text = MyAccessParams.NbreEmployes.ToString();

      // Picks the entry whose Code matches the default language. iIndex stops counting at the
      // first match, so for codes fr, de, en with default de it ends at 1. With no match it is
      // reset to 0, and an empty list leaves -1, which means no selection.
      if (MyAccessParams.LangueDocumentList != null)
      {

        int iIndex = -1;
        bool bSelect = false;

        foreach (CLangueDocumentItem MyLanguageItem in MyAccessParams.LangueDocumentList)
        {
          if (!bSelect)
          {
            iIndex = iIndex + 1;
            if (MyLanguageItem.Code == MyAccessParams.CodeLangueDefaut)
              bSelect = true;
          }
          this.cmbLangueDocument.Items.Add(MyLanguageItem);
        }
        if (!bSelect && iIndex > -1)
          iIndex = 0;
        this.cmbLangueDocument.SelectedIndex = iIndex;
      }

      // The year list too must be stored before the category is selected below, so that the type
      // handler filters it by the preselected type.
      // ngExerciceSelection is -1 when there is no year list. It is 0 when the list is filled but
      // no year is applied yet, and otherwise it holds the year whose periods are loaded.
      this.ngExerciceSelection = -1;

      if (MyAccessParams.ExerciceList != null)
      {
        foreach (int iItem in MyAccessParams.ExerciceList)
        {
          this.cmbExercice.Items.Add(iItem);
        }
        this.ngExerciceSelection = 0;
      }
      this.MyExerciceList = MyAccessParams.ExerciceList;

      this.MyTypeDocumentList = MyAccessParams.TypeDocumentList;

      // The category list is filled before selecting so that the handler call can find the
      // entries. A category is selected only when an item's ID equals _idcatitem; otherwise
      // nothing is selected and the type combo stays empty.
      if (MyAccessParams.CategorieDocsList != null)
      {

        int iIndex = -1;
        bool bSelect = false;

        foreach (CCategorieDocumentItem MyCatDocItem in MyAccessParams.CategorieDocsList)
        {
          if (!bSelect)
          {
            iIndex = iIndex + 1;
            if (MyCatDocItem.ID == _idcatitem)
              bSelect = true;
          }
          this.cmbCategorieDocument.Items.Add(MyCatDocItem);
        }
        // Setting SelectedIndex raises SelectedIndexChanged, which applies the category, its
        // types, the year list and the checkbox state. The direct call that follows then finds the
        // same category ID and returns without further work.
        if (bSelect && iIndex >= 0)
        {
          // forcer l'exécution !
          this.cmbCategorieDocument.SelectedIndex = iIndex;
          this.cmbCategorieDocument_SelectedIndexChanged(null, null);
        }
      }

      // The period combos start empty. They are filled only when the user picks a year, from the
      // two lists stored just below.
      this.cmbDateDebut.Items.Clear();
      this.cmbDateFinal.Items.Clear();

      // These lists can be stored after the cascade above because no year is selected during
      // construction, so the year handler does not read them before this point.
      this.MyDateDebutList = MyAccessParams.DateDebutList;
      this.MyDateFinalList = MyAccessParams.DateFinalList;

      // forcer l'exécution !
      this.cbPlanComptable_CheckedChanged(null, null);

      // The history button is usable only when the history database file is present at start-up.
      this.btnHistorique.Enabled = System.IO.File.Exists(this.sgFileHistoMDB);

    }

    /// <summary>
    /// Formats the time since dtDerniereDateEnreg as the "MsgTempsMis" text followed by hours,
    /// minutes and seconds, each padded to two digits. Zero parts are left out in most cases.
    /// </summary>
    private String GetTempsTraitement()
    {
      string sReturn = "";
      string sMsg = "";

      // Sous la forme de la classe TimeSpan (Structure)
      // Duration() makes the span positive, so a clock change during the run still gives a
      // positive time.
      TimeSpan ts = DateTime.Now.Subtract(this.dtDerniereDateEnreg).Duration();

      int myHR = ts.Hours;
      int myMN = ts.Minutes;
      int mySC = ts.Seconds;

      sMsg = this.eCDFMainFormResources.GetString("MsgTempsMis");

      // Traced: 1 h 5 mn 3 s gives "… : 01 h 05 mn 03 s", and 1 h 5 mn 0 s gives "… : 01 h 05 mn".
      if (myHR != 0 && myMN != 0)
      {
        if (mySC != 0)
          sReturn = String.Format("{0} : {1:00} h {2:00} mn {3:00} s", 
                                  sMsg,
                                  myHR, myMN, mySC);
        else
          sReturn = String.Format("{0} : {1:00} h {2:00} mn", 
                                  sMsg,
                                  myHR, myMN);
      }
      else if (myHR == 0)
      {
        // Traced with zero hours: 2 mn 4 s gives "02 mn 04 s", 0 mn 7 s gives "07 s", and 2 mn 0 s
        // gives "02 mn".
        if (myMN != 0 && mySC != 0)
          sReturn = String.Format("{0} : {1:00} mn {2:00} s", 
                                  sMsg,
                                  myMN, mySC);
        else
        {
          if (myMN == 0)
            sReturn = String.Format("{0} : {1:00} s", 
                                    sMsg,
                                    mySC);
          if (mySC == 0)
            sReturn = String.Format("{0} : {1:00} mn", 
                                    sMsg,
                                    myMN);
        }
      }
      else
      {
        // Traced with hours set and zero minutes: 2 h 0 mn 0 s gives "02 h", and 2 h 0 mn 9 s
        // gives "02 h 09 s".
        if (myMN == 0 && mySC == 0)
          sReturn = String.Format("{0} : {1:00} h", 
                                  sMsg,
                                  myHR);

        else
        {
          if (myMN == 0)
            sReturn = String.Format("{0} : {1:00} h {2:00} s", 
                                    sMsg,
                                    myHR, mySC);
          if (mySC == 0)
            sReturn = String.Format("{0} : {1:00} h {2:00} mn", 
                                    sMsg,
                                    myHR, myMN);
        }
      }

      return sReturn;
    }

    #region "CMakeFileCDF_CAN THREAD event management..."

    /// <summary>
    /// Shows the percentage reported by the worker on the bar and in the status label and refreshes
    /// the elapsed time. The ProgressBar accepts only values from its Minimum to its Maximum (0 to
    /// 100 by default), so the worker must report within that range.
    /// </summary>
    private void TheFileWorkerForCAN_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // report progress
      this.pbCDFExport.Value = e.ProgressPercentage;
      this.lblTempsMis.Text = this.GetTempsTraitement();
      string sMsg = this.eCDFMainFormResources.GetString("MsgTraitCours");
      this.lblResultat.Text = 
        String.Format("{0} ({1} %) ...", 
                      sMsg,
                      e.ProgressPercentage);
    }
    private void TheFileWorkerForTVA_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // report progress
      this.pbCDFExport.Value = e.ProgressPercentage;
      this.lblTempsMis.Text = this.GetTempsTraitement();
      string sMsg = this.eCDFMainFormResources.GetString("MsgTraitCours");
      this.lblResultat.Text = 
        String.Format("{0} ({1} %) ...", 
                      sMsg,
                      e.ProgressPercentage);
    }

    /// <summary>
    /// Ends an export of either category. An error or a cancellation shows a message and clears the
    /// bar. A normal end reads the error lines from e.Result, writes a history row and reports
    /// success. In every case the inputs are unlocked and the cursor restored.
    /// </summary>
    private void TheFileWorkerForCAN_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The previous error list is dropped first, so after an error or a cancellation the errors
      // dialog has nothing to show.
      this.MyErrorsList = null;

      // When the worker threw an exception, its message is inserted into the localized
      // "MsgExportErreur" format.
      if (e.Error != null)
      {
        MessageBox.Show(this, 
                        String.Format(
                          this.eCDFMainFormResources.GetString("MsgExportErreur"), 
                          e.Error.Message),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

        lblTempsMis.Text = "";
        pbCDFExport.Value = 0;
      }
      else if (e.Cancelled)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgExportAnnule"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

        lblTempsMis.Text = "";
        pbCDFExport.Value = 0;
      }
      else
      {
        try
        {
          btnErreurs.Enabled = false;
          // The worker result is expected to be a string array of error lines. A null result, an
          // empty array or a failed cast all leave the errors button disabled.
          this.MyErrorsList = (string[])e.Result;

          if (this.MyErrorsList != null)
            btnErreurs.Enabled = (this.MyErrorsList.Length != 0);
        }
        catch
        {
          btnErreurs.Enabled = false;
        }

        #region Faire l'enregistrement dans l'historique...

        // The history row is built from the current control values. Those controls are disabled
        // for the whole run, so they still hold the choices made at launch. Any failure while
        // writing the row is ignored and does not stop the success message.
        try
        {
          bool bExportBilan = this.cbBilan.Checked;
          bool bExportProfitPerte = this.cbProfitPerte.Checked;
          bool bExportPlanCptable = this.cbPlanComptable.Checked;

          // Falls back to type ID 1 when no type is selected.
          int iIDTypeDocument = 0;
          try
          {
            iIDTypeDocument = ((CTypeDocumentItem)(cmbTypeDocument.Items[cmbTypeDocument.SelectedIndex])).ID;
          }
          catch
          {
            iIDTypeDocument = 1;
          }
          // A year of 0 here is replaced below by the Annee of the start period or, failing that,
          // of the end period.
          int iYearExec = 0;
          try
          {
            iYearExec = (int)this.cmbExercice.Items[this.cmbExercice.SelectedIndex];
          }
          catch
          {
            iYearExec = 0;
          }

          // A missing period is recorded as DateTime.MinValue, which prints as 01/01/0001.
          DateTime myDateDebProv;
          CAccessPeriodeItem myDateDeb = null;
          try
          {
            myDateDeb = (CAccessPeriodeItem)(this.cmbDateDebut.Items[this.cmbDateDebut.SelectedIndex]);
            myDateDebProv = myDateDeb.DateValeur;

            if (iYearExec == 0)
              iYearExec = myDateDeb.Annee;
          }
          catch
          {
            myDateDebProv = DateTime.MinValue;
          }

          DateTime myDateFinProv;
          try
          {
            CAccessPeriodeItem myDateFin = (CAccessPeriodeItem)(this.cmbDateFinal.Items[this.cmbDateFinal.SelectedIndex]);
            myDateFinProv = myDateFin.DateValeur;

            if (iYearExec == 0)
              iYearExec = myDateFin.Annee;
          }
          catch
          {
            myDateFinProv = DateTime.MinValue;
          }

          // Builds "start - end" with dd/MM/yyyy. In a .NET custom format "/" is the culture's
          // date separator, so the separator follows the current culture.
          string sPeriode = String.Format("{0:dd/MM/yyyy}", myDateDebProv) + " - " +
                            String.Format("{0:dd/MM/yyyy}", myDateFinProv);

          string sNomSociete = txtNomSocieteDeclarant.Text.Trim();

          // Records the file code, company name, type, year, period, XML destination, the three
          // export flags and the error list for this export.
          CValidHistorique MyValHisto = new CValidHistorique();
          MyValHisto.AddInHistory(sgFileHistoMDB, 
                                  this.sgCodeDossier, sNomSociete,
                                  iIDTypeDocument, iYearExec, sPeriode,
                                  this.sgGenXMLFilenameDest,
                                  bExportBilan, bExportProfitPerte, bExportPlanCptable,
                                  this.MyErrorsList);
        }
        catch
        {
        }

        #endregion

        // The bar is forced to full on success, whatever the worker last reported.
        this.pbCDFExport.Value = 100;

        // The message is chosen from the state of the errors button: "MsgExportSucces1" when no
        // error lines came back, and "MsgExportSucces2" when there are errors to view.
        if (!btnErreurs.Enabled)
          MessageBox.Show(this,
                          this.eCDFMainFormResources.GetString("MsgExportSucces1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        else // il y a des erreurs ...

          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgExportSucces2"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      // Unlocks the inputs again on every outcome. ActivateButtonsCDF also disables the cancel
      // button and checks again whether the history file exists.
      ActivateButtonsCDF(true);
      lblResultat.Text = "";

      this.Cursor = Cursors.Default;
    }

    private void TheFileWorkerForTVA_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The category 1 handler already serves any category.
      this.TheFileWorkerForCAN_RunWorkerCompleted(sender, e);
    }

    #endregion

    #region "Gestion des combos ..."

    /// <summary>
    /// Applies a newly chosen category. It refills the type combo with that category's types and
    /// selects the preselected type when present. It then enables and checks the three export
    /// checkboxes for category 1, and disables and clears them for every other category. Finally it
    /// reruns the type handler so the year list matches.
    /// </summary>
    private void cmbCategorieDocument_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbCategorieDocument.SelectedIndex >= 0)
      {
        try
        {
          CCategorieDocumentItem myCatDocItem = (CCategorieDocumentItem)(this.cmbCategorieDocument.Items[cmbCategorieDocument.SelectedIndex]);

          // Reselecting the category already applied does nothing, which also stops the direct
          // call from the constructor from rebuilding everything a second time.
          if (this.ngIDCategorieDocItem != myCatDocItem.ID)
          {
            this.ngIDTypeDocumentItem = -1;

            // The comment group is disabled first. Checking cbPlanComptable below raises its
            // CheckedChanged, which enables the group again for category 1.
            this.gbCommentaire.Enabled = false;

            this.cmbTypeDocument.Items.Clear();

            if (MyTypeDocumentList != null)
            {
              int iIndex = -1;
              bool bSelect = false;

              // iIndex counts only the types of this category up to the first one whose ID equals
              // ngIDTypeItem. That gives the position of that type in the filtered combo.
              foreach (CTypeDocumentItem myTypeDocItem in MyTypeDocumentList)
              {
                if (myTypeDocItem.IDCategorie == myCatDocItem.ID)
                {
                  if (!bSelect)
                  {
                    iIndex = iIndex + 1;
                    if (myTypeDocItem.ID == this.ngIDTypeItem)
                      bSelect = true;
                  }
                  this.cmbTypeDocument.Items.Add(myTypeDocItem);
                }
              }
              // Setting SelectedIndex raises the type handler at once, while ngIDCategorieDocItem
              // still holds the previous category.
              if (bSelect && iIndex >= 0)
              {
                // forcer l'exécution !
                this.cmbTypeDocument.SelectedIndex = iIndex;
              }
            }

            if (myCatDocItem.ID == 1)
            {
              this.cbBilan.Enabled = true;
              this.cbBilan.Checked = true;

              this.cbProfitPerte.Enabled = true;
              this.cbProfitPerte.Checked = true;

              this.cbPlanComptable.Enabled = true;
              this.cbPlanComptable.Checked = true;
            }
            else
            {
              this.cbBilan.Enabled = false;
              this.cbBilan.Checked = false;

              this.cbProfitPerte.Enabled = false;
              this.cbProfitPerte.Checked = false;

              this.cbPlanComptable.Enabled = false;
              this.cbPlanComptable.Checked = false;
            }

            this.ngIDCategorieDocItem = myCatDocItem.ID;
            // Resetting the type ID after the category is stored matters. The handler raised above
            // used the previous category's year rules, and clearing the ID makes the direct call
            // below rebuild the year list with the new category's rules.
            this.ngIDTypeDocumentItem = -1;

            this.cmbTypeDocument_SelectedIndexChanged(sender, e);
          }
        }
        catch
        {
        }
      }
    }
    /// <summary>
    /// Applies a newly chosen type. It rebuilds the year combo from MyExerciceList, filtered by the
    /// category and type, then empties both period combos. The periods are refilled only when a
    /// year is picked.
    /// </summary>
    private void cmbTypeDocument_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbTypeDocument.SelectedIndex >= 0)
      {
        try
        {
          CTypeDocumentItem myTypeDocItem = (CTypeDocumentItem)(this.cmbTypeDocument.Items[
                                                        this.cmbTypeDocument.SelectedIndex]);
          // The same type chosen twice in a row does nothing. The category handler sets the stored
          // ID to -1 to force a rebuild.
          if (this.ngIDTypeDocumentItem != myTypeDocItem.ID)
          {
            // Clearing the items also clears the year selection, so ngExerciceSelection drops to
            // -1 until the list is refilled.
            cmbExercice.Items.Clear();
            this.ngExerciceSelection = -1;

            // remplir la liste qui convient ...
            if (MyExerciceList != null)
            {
              foreach (int iItem in MyExerciceList)
              {
                bool bOK = true;

                // Year rules. Category 1 with type 3 keeps years up to 2016. Category 2 keeps 2015
                // and later for types 1 to 4, and 2017 and later for types 5 to 8. Every other
                // combination keeps all years. Example: 2016 is kept for category 2 type 2 but
                // dropped for category 2 type 6.
                switch (this.ngIDCategorieDocItem)
                {
                  case 1:
                    if (myTypeDocItem.ID == 3)
                    {
                      bOK = (iItem <= 2016);
                    }
                    break;
                  case 2:
                    switch (myTypeDocItem.ID)
                    {
                      case 1:
                      case 2:
                      case 3:
                      case 4:
                        bOK = (iItem >= 2015);
                        break;
                      case 5:
                      case 6:
                      case 7:
                      case 8:
                        bOK = (iItem >= 2017);
                        break;
                    }
                    break;
                }

                if (bOK)
                  cmbExercice.Items.Add(iItem);
              }
              // Set to 0 so that the first year the user picks loads its periods.
              this.ngExerciceSelection = 0;
            }

            cmbDateDebut.Items.Clear();
            cmbDateFinal.Items.Clear();

            // forcer l'exécution !
            this.cbPlanComptable_CheckedChanged(sender, e);

            // Stored last, so an exception raised earlier in this block leaves the type unapplied
            // and the next selection tries again.
            this.ngIDTypeDocumentItem = myTypeDocItem.ID;
          }
        }
        catch
        {
        }
      }
    }
    /// <summary>
    /// Loads the periods of the chosen year into both period combos and selects the first entry of
    /// each, when there is one.
    /// </summary>
    private void cmbExercice_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbExercice.SelectedIndex >= 0)
      {
        try
        {
          int iAnnee = (int)this.cmbExercice.Items[this.cmbExercice.SelectedIndex];

          // Reloads when no year is applied yet (0 or -1) or when the year differs from the one
          // applied. Picking the same year again keeps the user's period choices.
          if (this.ngExerciceSelection <= 0 || this.ngExerciceSelection != iAnnee)
          {
            cmbDateDebut.Items.Clear();
            cmbDateFinal.Items.Clear();

            bool bTouchedDebut = false;

            // Only periods whose Annee equals the chosen year are listed. With years 2019 and 2020
            // in the data, choosing 2020 shows only the 2020 periods.
            foreach (CAccessPeriodeItem myAccessPeriodeItem in this.MyDateDebutList)
            {
              if (myAccessPeriodeItem.Annee == iAnnee)
              {
                cmbDateDebut.Items.Add(myAccessPeriodeItem);
                bTouchedDebut = true;
              }
            }

            bool bTouchedFinal = false;

            foreach (CAccessPeriodeItem myAccessPeriodeItem in this.MyDateFinalList)
            {
              if (myAccessPeriodeItem.Annee == iAnnee)
              {
                cmbDateFinal.Items.Add(myAccessPeriodeItem);
                bTouchedFinal = true;
              }
            }

            // Recorded before the defaults are selected, so the year counts as applied even when
            // it has no periods.
            this.ngExerciceSelection = iAnnee;

            if (cmbDateDebut.SelectedIndex < 0 && bTouchedDebut)
              cmbDateDebut.SelectedIndex = 0;
            if (cmbDateFinal.SelectedIndex < 0 && bTouchedFinal)
              cmbDateFinal.SelectedIndex = 0;
          }
        }
        catch
        {
        }
      }
    }

    #endregion

    /// <summary>
    /// The comment box group follows the chart-of-accounts checkbox. Other handlers call this
    /// directly to bring the group back in line after changing its state.
    /// </summary>
    private void cbPlanComptable_CheckedChanged(object sender, EventArgs e)
    {
      gbCommentaire.Enabled = cbPlanComptable.Checked;
    }

    /// <param name="_value">if True then enabled buttons apply else action for cancelling</param>
    private void ActivateButtonsCDF(bool _value)
    {
      // True means idle: the start button and inputs are enabled and cancel is disabled. False
      // means an export is running and reverses each of these.
      btnValider.Enabled = _value;
      btnAnnuler.Enabled = !_value;

      gbCommentaire.Enabled = _value;

      this.cbAjoutReference.Enabled = _value;

      this.cmbLangueDocument.Enabled = _value;

      // While running, the comment text is made read-only. The group's enabled state is then reset
      // below from the checkbox, so that read-only flag is what keeps the text from changing.
      rtxtCommentaire.ReadOnly = !_value;

      gbChoixTypeDocument.Enabled = _value;
      gbDefinitionPeriode.Enabled = _value;

      // forcer l'exécution !
      this.cbPlanComptable_CheckedChanged(null, null);

      // The history button is off while running. When idle it is on only if the history file
      // exists.
      if (!_value)
        btnHistorique.Enabled = false;
      else
        btnHistorique.Enabled = System.IO.File.Exists(this.sgFileHistoMDB);
    }

    /// <summary>
    /// Removes every whitespace character, because Trim turns each whitespace character into an
    /// empty string, and then every occurrence of _chartoremove when that character is not itself
    /// whitespace. Example: "LU 1234-5678" with '-' gives "LU12345678". With the default ' ' only
    /// the first pass has an effect.
    /// </summary>
    private String DeleteSpaceInText(String _value, char _chartoremove = ' ')
    {
      String sReturn = "";

      // enlever les espaces avants/après ...
      foreach (char xChar in _value)
        sReturn += xChar.ToString().Trim();

      if (_chartoremove.ToString().Trim() != "")
      {
        // enlever les caractère indiqué ...
        string sSansCaractere = "";
        foreach (char xChar in sReturn)
        {
          if (xChar != _chartoremove)
            sSansCaractere += xChar.ToString().Trim();
        }
        sReturn = sSansCaractere;
      }

      return sReturn;
    }

    /// <summary>
    /// Checks a matricule, RCS and TVA number and shows the matching agent or declarant message for
    /// the first rule that fails, then returns false. On success an empty or null RCS or TVA is
    /// replaced by "NE", and through ref the caller's struct receives that value.
    /// </summary>
    private Boolean CheckInfosSociete(TypeDestinataire tdValue, String _nummat,
                                      ref String _numrcs, ref String _numtva)
    {
      if (_nummat == "")
      {
        if (tdValue == TypeDestinataire.tdAgent)
        {
          MessageBox.Show(this,
                          this.eCDFMainFormResources.GetString("MsgAgNoMat1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgDeclNoMat1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return false;
      }
      else
      {
        // A matricule must have 11 or 13 characters. Example: 12 characters is rejected with the
        // "…NoMat2" message.
        if (_nummat.Length != 11 && _nummat.Length != 13)
        {
          if (tdValue == TypeDestinataire.tdAgent)
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgAgNoMat2"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgDeclNoMat2"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
          }

          return false;
        }

        // Only 13-character matricules are passed to CMatriculeCheck.validateNumMat. 11-character
        // ones are accepted on length alone.
        if (_nummat.Length == 13 && !CMatriculeCheck.validateNumMat(_nummat))
        {
          if (tdValue == TypeDestinataire.tdAgent)
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgAgNoMat3"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgDeclNoMat3"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
          }

          return false;
        }
      }

      // RCS: empty becomes "NE", up to 7 characters is accepted, and 8 or more is rejected.
      if (_numrcs == null) _numrcs = "";
      if (_numrcs == "")
        _numrcs = "NE";
      else if (_numrcs.Length > 7)
      {
        if (tdValue == TypeDestinataire.tdAgent)
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgAgNoRCS1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgDeclNoRCS1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return false;
      }

      // TVA: empty becomes "NE", up to 8 characters is accepted, and 9 or more is rejected.
      // Example: "12345678" passes and "123456789" fails.
      if (_numtva == null) _numtva = "";
      if (_numtva == "")
        _numtva = "NE";
      else if (_numtva.Length > 8)
      {
        if (tdValue == TypeDestinataire.tdAgent)
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgAgNoTVA1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgDeclNoTVA1"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Checks everything an export needs, in this order: a 6-character agent prefix, the agent
    /// identifiers, the document language, the declarant identifiers, the currency, the category,
    /// the type, the year, then the periods. The first failure shows a message and returns. When
    /// all pass it builds the reference name and starts the worker of the selected category. A busy
    /// worker or a category other than 1 or 2 ends the click without action.
    /// </summary>
    private void btnValider_Click(object sender, EventArgs e)
    {
      // Contrôler les informations nécessaires ...
      if (this.sgAgentPrefix == null)
      {
        MessageBox.Show(this,
                        this.eCDFMainFormResources.GetString("MsgNoPrefCDF1"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      else
        if (this.sgAgentPrefix.Length != 6)
        {
          MessageBox.Show(this, 
                          this.eCDFMainFormResources.GetString("MsgNoPrefCDF2"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }

      // Infos Agent :
      InfosContribuable InfosDestAg;

      // Matricule and RCS lose only whitespace. For the TVA number the dashes are removed as well.
      InfosDestAg.NumeroMAT = DeleteSpaceInText(this.sgAgentNumMat, ' ');
      InfosDestAg.NumeroRCS = DeleteSpaceInText(this.sgAgentNumRCS, ' ');
      InfosDestAg.NumeroTVA = DeleteSpaceInText(this.sgAgentNumTVA, '-');

      // Vérifier ...
      if (!this.CheckInfosSociete(TypeDestinataire.tdAgent,
                                  InfosDestAg.NumeroMAT, 
                                  ref InfosDestAg.NumeroRCS, 
                                  ref InfosDestAg.NumeroTVA))
        return;

      //--- Language -------------------------------------
      String sLangueDoc = "";

      CLangueDocumentItem myLangueDocumentItem = null;
      if (cmbLangueDocument.SelectedIndex >= 0)
      {
        try
        {
          myLangueDocumentItem = (CLangueDocumentItem)(cmbLangueDocument.Items[cmbLangueDocument.SelectedIndex]);
          sLangueDoc = myLangueDocumentItem.Code;
        }
        catch
        {
          myLangueDocumentItem = null;
        }
      }
      // Falls back to the default language code when no language is selected or the selected item
      // has an empty code.
      if (myLangueDocumentItem == null || sLangueDoc == "")
        sLangueDoc = this.sgCodeLangueDefaut;
      //--- Language -------------------------------------

      // Infos Declarant :
      InfosContribuable InfosDestDecl;

      // The declarant values come from the text boxes, not from the stored parameters.
      InfosDestDecl.NumeroMAT = DeleteSpaceInText(txtMatriculeDeclarant.Text, ' ');
      InfosDestDecl.NumeroRCS = DeleteSpaceInText(txtNumeroRCSDeclarant.Text, ' ');
      InfosDestDecl.NumeroTVA = DeleteSpaceInText(txtNumeroTVADeclarant.Text, '-');

      // Vérifier ...
      if (!this.CheckInfosSociete(TypeDestinataire.tdDeclarant,
                                  InfosDestDecl.NumeroMAT, 
                                  ref InfosDestDecl.NumeroRCS, 
                                  ref InfosDestDecl.NumeroTVA))
        return;

      //--- Devise ---------------------------------------
      String sMyIdDevise = this.txtCodeDeviseDeclarant.Text.Trim();
      // The currency box is read-only, so an empty code here means the company file supplied none.
      if (sMyIdDevise.Length == 0)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgNoDevise1"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      //--- Devise ---------------------------------------

      CCategorieDocumentItem myCatDocItem = null;
      if (cmbCategorieDocument.SelectedIndex >= 0)
      {
        try
        {
          myCatDocItem = (CCategorieDocumentItem)(cmbCategorieDocument.Items[cmbCategorieDocument.SelectedIndex]);
        }
        catch
        {
          myCatDocItem = null;
        }
      }

      if (myCatDocItem == null)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgCategorieDocument"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      CTypeDocumentItem myTypeDocItem = null;
      if (cmbTypeDocument.SelectedIndex >= 0)
      {
        try
        {
          myTypeDocItem = (CTypeDocumentItem)(cmbTypeDocument.Items[cmbTypeDocument.SelectedIndex]);
        }
        catch
        {
          myTypeDocItem = null;
        }
      }

      if (myTypeDocItem == null)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgOptionDocument"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      int iYearExec = 0;
      if (cmbExercice.SelectedIndex >= 0)
      {
        try
        {
          iYearExec = (int)this.cmbExercice.Items[this.cmbExercice.SelectedIndex];
        }
        catch
        {
          iYearExec = 0;
        }
      }

      // 0 means no year is selected, either because the combo is empty or nothing is chosen.
      if (iYearExec <= 0)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgExerFiscal"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      //--------------------------------------------------
      // ---------------- C'est parti ! ----------------
      //--------------------------------------------------
      String sAccessMDBFile = "";
      CAccessPeriodeItem myDateDebItem = null;
      CAccessPeriodeItem myDateFinItem = null;

      // The counter advances before the period checks, so a click rejected by those checks still
      // uses a number. After 99 it returns to 1.
      this.ngFilesCompteur = this.ngFilesCompteur + 1;
      if (this.ngFilesCompteur > 99)
        this.ngFilesCompteur = 1;

      // Reference = prefix + "X" + yyyyMMdd + "T" + HHmmss + a two-digit counter. With prefix
      // PPPPPP, a time of 14:03:09 and counter 7, it ends "…T14030907". The same text names the
      // XML file.
      String sReferenceFile = this.sgAgentPrefix + "X" +
                              string.Format("{0:yyyyMMdd}", System.DateTime.Now) +
                              "T" +
                              string.Format("{0:HHmmss}", System.DateTime.Now) +
                              string.Format("{0:00}", this.ngFilesCompteur);

      // Both categories export the periods chosen here.
      myDateDebItem = null;
      // Both period combos must have a selection. The year handler preselects the first entry, so
      // they are empty only for years that have no periods.
      if (cmbDateDebut.SelectedIndex >= 0)
      {
        try
        {
          myDateDebItem = (CAccessPeriodeItem)(cmbDateDebut.Items[cmbDateDebut.SelectedIndex]);
        }
        catch
        {
          myDateDebItem = null;
        }
      }

      if (myDateDebItem == null)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgDateDebut"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      myDateFinItem = null;
      if (cmbDateFinal.SelectedIndex >= 0)
      {
        try
        {
          myDateFinItem = (CAccessPeriodeItem)(cmbDateFinal.Items[cmbDateFinal.SelectedIndex]);
        }
        catch
        {
          myDateFinItem = null;
        }
      }

      if (myDateFinItem == null)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgDateFinal"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // The end period may equal the start period but must not come before it.
      if (myDateFinItem.DateValeur < myDateDebItem.DateValeur)
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgCompDatesDF1"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // The start period must be on or after 1 January 2011, and the end period on or after 31
      // December 2011.
      if (myDateDebItem.DateValeur < new DateTime(2011, 1, 1))
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgCompDatesDF2"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      if (myDateFinItem.DateValeur < new DateTime(2011, 12, 31))
      {
        MessageBox.Show(this, 
                        this.eCDFMainFormResources.GetString("MsgCompDatesDF3"),
                        "eCDFCompta",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // Only categories 1 and 2 start an export. Any other category ID ends the click here.
      switch (myCatDocItem.ID)
      {
        case 1:
          bool bAjoutRefCAN = this.cbAjoutReference.Checked;
          String sTypeDocCAN = " --> [Option = " + myTypeDocItem.Description + "]";
          // At least one of the three export checkboxes must be checked for a category 1 export.
          if (!this.cbBilan.Checked && !this.cbProfitPerte.Checked && 
              !this.cbPlanComptable.Checked)
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgTypeDocument"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
          }

          bool bExportBilanCAN = this.cbBilan.Checked;
          bool bExportProfitPerteCAN = this.cbProfitPerte.Checked;
          bool bExportPlanCptableCAN = this.cbPlanComptable.Checked;

          int iModIndex = 0;

          sAccessMDBFile = "";
          // Maps the year to an Access database file and an index passed to the worker. Some years
          // share a file: 2012 uses the 2011 file and 2015 the 2014 file, and 2018 and 2019 use
          // the 2017 file. Every year after 2020 uses the 2020 file. A year before 2011 gets no
          // file and fails the check below.
          if (iYearExec >= 2011)
          {
            switch (iYearExec)
            {
              case 2011:
                iModIndex = 1000;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2011.MDB");
                break;
              case 2012:
                iModIndex = 1250;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2011.MDB");
                break;
              case 2013:
                iModIndex = 1500;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2013.MDB");
                break;
              case 2014:
                iModIndex = 1750;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2014.MDB");
                break;
              case 2015:
                iModIndex = 1750;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2014.MDB");
                break;
              case 2016:
                iModIndex = 2000;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2016.MDB");
                break;
              case 2017:
                iModIndex = 2000;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2017.MDB");
                break;
              case 2018:
                iModIndex = 2000;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2017.MDB");
                break;
              case 2019:
                iModIndex = 2000;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2017.MDB");
                break;
              case 2020:
                iModIndex = 2250;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2020.MDB");
                break;
              default:
                iModIndex = 2250;
                sAccessMDBFile = Path.Combine(this.sgPathAccessMDB, "eCDFBDD-2020.MDB");
                break;
            }
          }

          // The chosen database file must exist under sgPathAccessMDB, otherwise nothing is
          // started.
          if (sAccessMDBFile == "" || !File.Exists(sAccessMDBFile))
          {
            MessageBox.Show(this, 
                            this.eCDFMainFormResources.GetString("MsgMDbNotFound"),
                            "eCDFCompta",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
          }

          // The comment text is sent only when the chart of accounts is exported, and an empty
          // string otherwise.
          String sCommentForPlanComptable = "";
          if (bExportPlanCptableCAN)
            sCommentForPlanComptable = this.rtxtCommentaire.Text.Trim();

          //=========================================================================
          //=========================================================================
          //=========================================================================

          int iNBemployes = 0;
          // An empty or unparsable employee count is sent as 0. The KeyPress filter limits typing
          // to digits, so this covers mostly an empty box or a number too large for Int32.
          try
          {
            iNBemployes = Int32.Parse(this.txtNombreEmployesDeclarant.Text);
          }
          catch
          {
            iNBemployes = 0;
          }

          // A running export blocks a new one. In that case the click ends without any message.
          if (!TheFileWorkerForCAN.IsBusy)
          {
            // reset progressbar ...
            pbCDFExport.Value = 0;

            // The same file name is used in the temporary and destination folders, and both paths
            // go to the worker.
            string sReferenceFileXml = sReferenceFile + ".xml";

            String sXMLGenFilenameDest = Path.Combine(this.sgDestDirectory, sReferenceFileXml);
            String sXMLGenFilename = Path.Combine(this.sgTempDirectory, sReferenceFileXml);

            // Stored now for the history row, because the completion handler has no other access
            // to this path.
            this.sgGenXMLFilenameDest = sXMLGenFilenameDest;

            try
            {
              // Tries an animated cursor from the program folder and falls back to the standard
              // wait cursor when it cannot be loaded.
              this.Cursor = AdvancedCursors.Create(this.ngIDLangue,
                                                   Path.Combine(Application.StartupPath, 
                                                                "eCDFCursor.ani"));
            }
            catch
            {
              this.Cursor = Cursors.WaitCursor;
            }

            this.MyErrorsList = null;

            // Passes the periods, connection data, year, language, database index, type, export
            // flags, database path, file names, reference, agent and declarant identifiers,
            // language code, currency, comment, employee count, reference flag and consolidation
            // flag to the worker.
            TheFileWorkerForCAN.RunWorkerAsync(new CParamsCDF_CAN(myDateDebItem,
                                                                  myDateFinItem,
                                                                  this.MydbiTypeOfDb,
                                                                  this.MyiciInfoOfComm,
                                                                  this.MyiciInfoOfData,
                                                                  iYearExec,
                                                                  this.ngIDLangue,
                                                                  iModIndex,
                                                                  myTypeDocItem.ID,
                                                                  bExportBilanCAN, 
                                                                  bExportProfitPerteCAN, 
                                                                  bExportPlanCptableCAN,
                                                                  sAccessMDBFile,
                                                                  sXMLGenFilenameDest,
                                                                  sXMLGenFilename,
                                                                  sReferenceFile,
                                                                  InfosDestAg,
                                                                  InfosDestDecl,
                                                                  sLangueDoc,
                                                                  sMyIdDevise, 
                                                                  sCommentForPlanComptable,
                                                                  iNBemployes,
                                                                  bAjoutRefCAN,
                                                                  this.bgConsolidation)
                                        );

            // Desactivate buttons ...
            ActivateButtonsCDF(false);
            btnErreurs.Enabled = false;
            lblTempsMis.Text = "";

            sgTypeDocDisplay = sTypeDocCAN;

            // The start time is recorded after the worker has been launched, and
            // GetTempsTraitement counts from it.
            dtDerniereDateEnreg = DateTime.Now;
            lblResultat.Text = this.eCDFMainFormResources.GetString("MsgTraitCours") + "...";
          }
          break;
        case 2:
          // Category 2 uses no Access file. Its worker receives the period dates as plain DateTime
          // values, only the data connection, and none of the checkbox choices, the comment or the
          // employee count.
          sAccessMDBFile = "";

          //=========================================================================
          //=========================================================================
          //=========================================================================

          if (!TheFileWorkerForTVA.IsBusy)
          {
            // reset progressbar ...
            pbCDFExport.Value = 0;

            string sReferenceFileXml = sReferenceFile + ".xml";

            String sXMLGenFilenameDest = Path.Combine(this.sgDestDirectory, sReferenceFileXml);
            String sXMLGenFilename = Path.Combine(this.sgTempDirectory, sReferenceFileXml);

            this.sgGenXMLFilenameDest = sXMLGenFilenameDest;

            try
            {
              this.Cursor = AdvancedCursors.Create(this.ngIDLangue,
                                                   Path.Combine(Application.StartupPath, 
                                                                "eCDFCursor.ani"));
            }
            catch
            {
              this.Cursor = Cursors.WaitCursor;
            }

            this.MyErrorsList = null;

            // Starts the category 2 worker. From here on it follows the same locking and status
            // steps as category 1.
            TheFileWorkerForTVA.RunWorkerAsync(new CParamsCDF_TVA(myDateDebItem.DateValeur,
                                                                  myDateFinItem.DateValeur,
                                                                  this.MydbiTypeOfDb,
                                                                  this.MyiciInfoOfData,
                                                                  iYearExec,
                                                                  this.ngIDLangue,
                                                                  myTypeDocItem.ID,
                                                                  sAccessMDBFile,
                                                                  sXMLGenFilenameDest,
                                                                  sXMLGenFilename,
                                                                  sReferenceFile,
                                                                  InfosDestAg,
                                                                  InfosDestDecl,
                                                                  sLangueDoc,
                                                                  sMyIdDevise,
                                                                  this.bgConsolidation)
                                        );

            // Desactivate buttons ...
            ActivateButtonsCDF(false);
            btnErreurs.Enabled = false;
            lblTempsMis.Text = "";

            sgTypeDocDisplay = " --> [Option = " + myTypeDocItem.Description + "]";

            dtDerniereDateEnreg = DateTime.Now;
            lblResultat.Text = this.eCDFMainFormResources.GetString("MsgTraitCours") + "...";
          }
          break;
      }
    }

    /// <summary>
    /// Asks for confirmation and then requests cancellation of the worker for the current category.
    /// The category combo is disabled during a run, so that category is the one that started it.
    /// The worker stops on its own terms and reports through the completion handler with Cancelled
    /// set.
    /// </summary>
    private void btnAnnuler_Click(object sender, EventArgs e)
    {
      if (this.ngIDCategorieDocItem == 1)
      {
        if (TheFileWorkerForCAN.WorkerSupportsCancellation)
        {
          if (MessageBox.Show(this,
                this.eCDFMainFormResources.GetString("MsgDemandAnnule"),
                "eCDFCompta",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == System.Windows.Forms.DialogResult.Yes)
          {
            TheFileWorkerForCAN.CancelAsync();
          }
        }
      }
      if (this.ngIDCategorieDocItem == 2)
      {
        if (TheFileWorkerForTVA.WorkerSupportsCancellation)
        {
          if (MessageBox.Show(this,
                this.eCDFMainFormResources.GetString("MsgDemandAnnule"),
                "eCDFCompta",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == System.Windows.Forms.DialogResult.Yes)
          {
            TheFileWorkerForTVA.CancelAsync();
          }
        }
      }
    }

    /// <summary>
    /// Opens the error list of the last successful export in a modal dialog, labelled with the type
    /// text saved at launch.
    /// </summary>
    private void btnErreurs_Click(object sender, EventArgs e)
    {
      if (this.MyErrorsList != null)
      {
        ErrorsForm dlg = new ErrorsForm(this.ngIDLangue, this.sgTypeDocDisplay, this.MyErrorsList);
        dlg.ShowDialog();
      }
    }
    /// <summary>
    /// Opens the history of this company file in a modal dialog, read from the history database.
    /// </summary>
    private void btnHistorique_Click(object sender, EventArgs e)
    {
      HistoForm dlg = new HistoForm(this.ngIDLangue, this.sgCodeDossier, this.sgFileHistoMDB);
      dlg.ShowDialog();
    }

    /// <summary>
    /// Refuses to close while either worker is busy. If both were busy, the warning would be shown
    /// twice.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this.TheFileWorkerForCAN != null || this.TheFileWorkerForTVA != null)
      {
        if (this.TheFileWorkerForCAN != null && this.TheFileWorkerForCAN.IsBusy)
        {
          MessageBox.Show(this,
                          this.eCDFMainFormResources.GetString("MsgFermerForm"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);

          e.Cancel = true;
        }

        if (this.TheFileWorkerForTVA != null && this.TheFileWorkerForTVA.IsBusy)
        {
          MessageBox.Show(this,
                          this.eCDFMainFormResources.GetString("MsgFermerForm"),
                          "eCDFCompta",
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);

          e.Cancel = true;
        }
      }
    }
    /// <summary>
    /// Closing this window disposes both workers and then ends the whole application.
    /// </summary>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (this.TheFileWorkerForCAN != null)
      {
        this.TheFileWorkerForCAN.Dispose();
      }
      if (this.TheFileWorkerForTVA != null)
      {
        this.TheFileWorkerForTVA.Dispose();
      }

      Application.Exit();
    }

    private void lblAdresseDeclarant_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Lets through only digits and control keys such as Backspace. Any other key, for example 'a',
    /// is marked handled and never reaches the box.
    /// </summary>
    private void txtNombreEmployesDeclarant_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
    }
  }
}
