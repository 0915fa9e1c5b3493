/*
 * Tests of the VAT export, driven like the annual-accounts tests but with category 2. The type
 * picks a monthly or quarterly return, and the chosen period fixes the declaration's Period value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using eCDFObjects.SqlData;
using Xunit;

namespace eCDFCompta.Tests
{
  public class ExportTVATests
  {
    [Fact]
    public void ValiderWritesTheMonthlyVatReturn()
    {
      using (CDossier myDossier = new CDossier())
      {
        // Category 2, type 1 gives the monthly return over January.
        myDossier.Open(1, 2, 1);
        myDossier.Periodes(2020, "01/01/2020", "31/01/2020");

        // A VAT run ends with MsgExportSucces1, where the annual accounts end with
        // MsgExportSucces2.
        Assert.Equal(myDossier.Resource("MsgExportSucces1"), myDossier.Valider());

        Assert.Equal(new Dictionary<String, String> { { "037", "1500,00" }, { "046", "255,00" },
          { "458", "200,00" }, { "459", "34,00" } }, myDossier.Declarations()["TVA_DECM/1"]);
        // With no errors, the errors button stays disabled, the year and history controls are
        // enabled again after the run, and the history row records 0 errors.
        Assert.False(myDossier.Get<Button>("btnErreurs").Enabled);
        Assert.True(myDossier.Get<ComboBox>("cmbExercice").Enabled && myDossier.Get<Button>("btnHistorique").Enabled);
        using (var myConnection = CConnexion.OpenMDB(myDossier.HistoFile))
          Assert.Equal(new object[] { "01/01/2020 - 31/01/2020", 0L }, CConnexion.Select(myConnection,
            "SELECT Periode, NombreErreurs FROM Historique").Single());
      }
    }

    /// <summary>
    /// Type 2 over April to June gives TVA_DECT in period 2, and type 1 over March gives TVA_DECM
    /// in period 3 with one unmapped code.
    /// </summary>
    [Theory]
    [InlineData(2, "01/04/2020", "30/06/2020", "TVA_DECT/2", 0)]
    [InlineData(1, "01/03/2020", "31/03/2020", "TVA_DECM/3", 1)]
    public void PeriodIsTheMonthOrQuarterAndUnmappedCodesAreErrors(int _idtype, String _debut, String _fin,
                                                                  String _declaration, int _errors)
    {
      using (CDossier myDossier = new CDossier())
      {
        myDossier.Open(1, 2, _idtype);
        myDossier.Periodes(2020, _debut, _fin);
        myDossier.Valider();

        Assert.Equal(_declaration, myDossier.Declarations().Keys.Single());
        // myErrors starts empty, not null, so Click waits until the handler has filled it.
        String[] myErrors = new String[0];
        String sTitre = null;
        myDossier.OnDialog = f =>
        {
          sTitre = f.Text;
          myErrors = f.Controls.OfType<ListBox>().Single().Items.Cast<String>().ToArray();
        };
        // Without errors no dialog can open, so only the disabled button is checked.
        if (_errors > 0)
        {
          myDossier.Click("btnErreurs", () => myErrors.Length > 0);
          Assert.Equal("Code TVA V08 (base 100,00, taxe 8,00) : aucune rubrique eCDF pour ce type.", myErrors.Single());
          // The dialog title carries the declaration type of the run.
          Assert.Equal("Erreurs --> [Option = TVA_DECM]", sTitre);
        }
        else
          Assert.False(myDossier.Get<Button>("btnErreurs").Enabled);
      }
    }
  }
}
