/*
 * Tests of the annual-accounts export. Each test builds a fresh CDossier, whose temporary SQLite
 * databases are changed by extra SQL where a case needs it, and opens MainForm on it. It then
 * picks the periods and clicks Valider through the helper, which waits for the message box that
 * ends the run. The exported XML is read back through Declarations, and the history database
 * through CConnexion.OpenMDB, so one run is checked at the file, the form and the history row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using eCDFObjects;
using eCDFObjects.SqlData;
using Xunit;

namespace eCDFCompta.Tests
{
  public class ExportCANTests
  {
    [Fact]
    public void ValiderWritesTheAnnualAccountsAndTheirHistory()
    {
      // Every test owns its own temp folder; Dispose stops the dialog timer, disposes the form and
      // deletes the folder, so tests share no state.
      using (CDossier myDossier = new CDossier())
      {
        // The defaults are language 1, category 1, type 1 and no consolidation, which is the
        // dossier as MainFormTests sees it.
        myDossier.Open();
        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");

        // Valider returns the text of the last message box the timer answered, so this compares
        // the whole end message with the resource of that name.
        Assert.Equal(myDossier.Resource("MsgExportSucces2"), myDossier.Valider());

        // Single fails on zero or several files; the name must end in FIDU01X, eight digits, T,
        // eight digits and .xml.
        Assert.Matches(new Regex(@"FIDU01X\d{8}T\d{8}\.xml$"), myDossier.DestFiles().Single());
        Dictionary<String, Dictionary<String, String>> myDecl = myDossier.Declarations();
        // Assert.Equal compares the keys as a sequence, so with every part ticked by default the
        // three declarations must come in this order, each in period 1.
        Assert.Equal(new[] { "CA_BILAN/1", "CA_COMPP/1", "CA_PLANCOMPTA/1" }, myDecl.Keys);
        // A dictionary comparison fails on any missing or extra id, so this is the full field set
        // of the balance sheet, amounts written with a comma and two decimals.
        Assert.Equal(new Dictionary<String, String> { { "01", "01/01/2020" }, { "02", "31/12/2020" },
          { "03", "EUR" }, { "1159", "2" }, { "101", "10000,00" }, { "163", "5000,00" },
          { "197", "8665,50" } }, myDecl["CA_BILAN/1"]);
        Assert.Equal("1234,50", myDecl["CA_COMPP/1"]["601"]);
        Assert.Equal("5000,00", myDecl["CA_COMPP/1"]["701"]);
        // Without consolidation, 621 is left out; ConsolidationEntriesCountOnlyWithTheFlag shows
        // it as 250,00 when the flag is set.
        Assert.False(myDecl["CA_COMPP/1"].ContainsKey("621"));
        // The reference box is ticked by default, so the file carries XML comments; the next test
        // unticks it and expects none.
        Assert.Contains("<!-- Avoirs en banques -->", File.ReadAllText(myDossier.DestFiles().Single()));

        // The run recorded one error, which is why the errors button is enabled here and the
        // history row below holds 1.
        Assert.True(myDossier.Get<Button>("btnErreurs").Enabled);
        Assert.True(myDossier.Get<Button>("btnHistorique").Enabled);
        using (var myConnection = CConnexion.OpenMDB(myDossier.HistoFile))
        {
          object[] myRow = CConnexion.Select(myConnection,
            "SELECT CodeDossier, IDTypeDocument, Exercice, Periode, Fichier, Bilan, NombreErreurs FROM Historique").Single();
          // The integers are expected as long and Bilan as bool, so the provider's value types
          // must match as well as the values; Fichier is the full path of the exported file.
          Assert.Equal(new object[] { "DOS001", 1L, 2020L, "01/01/2020 - 31/12/2020",
            myDossier.DestFiles().Single(), true, 1L }, myRow);
        }
      }
    }

    [Fact]
    public void ModelCoversAccountsAndListsTheOthersAsErrors()
    {
      using (CDossier myDossier = new CDossier())
      {
        // Language 3 is the one whose texts are English in MainFormTests, which is why the error
        // below is in English.
        myDossier.Open(3);
        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");
        myDossier.Get<CheckBox>("cbBilan").Checked = false;
        myDossier.Get<CheckBox>("cbAjoutReference").Checked = false;
        // The spaces around the comment check that field 2001 receives it trimmed.
        myDossier.Get<RichTextBox>("rtxtCommentaire").Text = "  Exercice sans remarque  ";
        myDossier.Valider();

        Dictionary<String, Dictionary<String, String>> myDecl = myDossier.Declarations();
        Assert.Equal(new[] { "CA_COMPP/1", "CA_PLANCOMPTA/1" }, myDecl.Keys);
        Assert.Equal("Exercice sans remarque", myDecl["CA_PLANCOMPTA/1"]["2001"]);
        // The same 8665,50 that the first test finds in field 197 of the balance sheet shows here
        // under 5120.
        Assert.Equal("8665,50", myDecl["CA_PLANCOMPTA/1"]["5120"]);
        Assert.DoesNotContain("<!--", File.ReadAllText(myDossier.DestFiles().Single()));

        String[] myErrors = null;
        // OnDialog runs before the timer closes the dialog, so the list box, which must be the
        // dialog's only one, is read while still open.
        myDossier.OnDialog = f => myErrors = f.Controls.OfType<ListBox>().Single().Items.Cast<String>().ToArray();
        myDossier.Click("btnErreurs", () => myErrors != null);
        Assert.Equal(new[] { "Account 471000: the balance 100,00 is in no field of the model." }, myErrors);
      }
    }

    [Fact]
    public void ConsolidationEntriesCountOnlyWithTheFlag()
    {
      using (CDossier myDossier = new CDossier())
      {
        // The fourth argument sets consolidation to 1.
        myDossier.Open(1, 1, 1, 1);
        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");
        myDossier.Valider();

        Dictionary<String, Dictionary<String, String>> myDecl = myDossier.Declarations();
        Assert.Equal("250,00", myDecl["CA_COMPP/1"]["621"]);
        // 163 drops from 5000,00 to 4750,00, which is 5000,00 less the 250,00 now counted in 621.
        Assert.Equal("4750,00", myDecl["CA_BILAN/1"]["163"]);
      }
    }

    /// <summary>
    /// The same cancel path is checked for both categories, each by the private BackgroundWorker
    /// field its run uses.
    /// </summary>
    [Theory]
    [InlineData(1, "TheFileWorkerForCAN")]
    [InlineData(2, "TheFileWorkerForTVA")]
    public void AnnulerEndsTheRunWithNoFileAndClosingIsRefused(int _idcategorie, String _worker)
    {
      using (CDossier myDossier = new CDossier())
      {
        myDossier.Open(1, _idcategorie);
        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");
        // The run waits for the cancel request, so that it cannot end first.
        myDossier.Worker(_worker).DoWork += (s, e) =>
          SpinWait.SpinUntil(() => ((System.ComponentModel.BackgroundWorker)s).CancellationPending, 30000);

        // PerformClick, not Click, since the run cannot end until it is cancelled and Click would
        // wait for that.
        myDossier.Get<Button>("btnValider").PerformClick();
        Assert.False(myDossier.Get<Button>("btnValider").Enabled);
        // Close shows a modal message box, and the timer answers it while Close is still running,
        // so the message is already recorded on the next line and the form stays open.
        myDossier.Form.Close();
        Assert.Equal(myDossier.Resource("MsgFermerForm"), myDossier.Messages.Last());
        Assert.True(myDossier.Form.Visible);

        myDossier.Click("btnAnnuler", () => myDossier.Get<Button>("btnValider").Enabled);
        // Exactly three messages in this order: the refused close, the cancel request and the
        // cancelled run.
        Assert.Equal(new[] { myDossier.Resource("MsgFermerForm"), myDossier.Resource("MsgDemandAnnule"),
          myDossier.Resource("MsgExportAnnule") }, myDossier.Messages);
        Assert.Empty(myDossier.DestFiles());
        // A cancelled run leaves no file in either the destination or the temp folder.
        Assert.Empty(Directory.GetFiles(Path.Combine(myDossier.Dir, "temp")));
      }
    }

    [Fact]
    public void ValiderStopsWithMainFormsMessage()
    {
      // The extra period makes 2016 selectable, though the mdb folder only holds the 2020 model.
      using (CDossier myDossier = new CDossier(
        "INSERT INTO Periode VALUES (2016, '2016-01-01 00:00:00', '2016-12-31 00:00:00');"))
      {
        myDossier.Open();
        myDossier.Periodes(2016, "01/01/2016", "31/12/2016");
        // Without a model for 2016 the run stops with MsgMDbNotFound.
        Assert.Equal(myDossier.Resource("MsgMDbNotFound"), myDossier.Valider());

        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");
        foreach (String sPart in new[] { "cbBilan", "cbProfitPerte", "cbPlanComptable" })
          myDossier.Get<CheckBox>(sPart).Checked = false;
        // With all three parts unticked the run stops with MsgTypeDocument, and neither stopped
        // run writes a file.
        Assert.Equal(myDossier.Resource("MsgTypeDocument"), myDossier.Valider());
        Assert.Empty(myDossier.DestFiles());
      }
    }

    [Fact]
    public void MatriculeNeedsItsLuhnAndVerhoeffDigits()
    {
      Assert.True(CMatriculeCheck.validateNumMat("2015240012318"));
      // Changing only the twelfth digit, only the last digit, or putting a letter in the number
      // each makes the check fail.
      Assert.False(CMatriculeCheck.validateNumMat("2015240012328"));
      Assert.False(CMatriculeCheck.validateNumMat("2015240012317"));
      Assert.False(CMatriculeCheck.validateNumMat("20152400123A8"));

      // The declarant's matricule becomes the valid one with its last digit changed, written in
      // the spaced form the form displays.
      using (CDossier myDossier = new CDossier("UPDATE Societe SET Matricule = '2015 2400 123 17';"))
      {
        myDossier.Open();
        myDossier.Periodes(2020, "01/01/2020", "31/12/2020");
        Assert.Equal(myDossier.Resource("MsgDeclNoMat3"), myDossier.Valider());
        Assert.Empty(myDossier.DestFiles());
      }
    }
  }
}
