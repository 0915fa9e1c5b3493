/*
 * Tests of MainForm as Program starts it. Each one opens the sample dossier, reads the controls
 * filled from its databases, and checks how the language, the history file and the chosen type
 * change what is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using eCDFObjects;
using Xunit;

namespace eCDFCompta.Tests
{
  public class MainFormTests
  {
    [Fact]
    public void OpensTheSampleDossierAsProgramStartsIt()
    {
      using (CDossier myDossier = new CDossier())
      {
        MainForm myForm = myDossier.Open();

        Assert.EndsWith(": DOS001", myForm.Text);
        // The agent's and declarant's fields come from the sample data.
        Assert.Equal("2010 2200 987 65", myDossier.Get<TextBox>("txtMatriculeAgent").Text);
        Assert.Equal("B100200", myDossier.Get<TextBox>("txtNumeroRCSAgent").Text);
        Assert.Equal("Boulangerie du Marché SARL", myDossier.Get<TextBox>("txtNomSocieteDeclarant").Text);
        Assert.Equal("2015 2400 123 18", myDossier.Get<TextBox>("txtMatriculeDeclarant").Text);
        Assert.Equal("2", myDossier.Get<TextBox>("txtNombreEmployesDeclarant").Text);
        Assert.Equal("FR", ((CLangueDocumentItem)myDossier.Get<ComboBox>("cmbLangueDocument").SelectedItem).Code);
        Assert.Equal("Comptes annuels", myDossier.Get<ComboBox>("cmbCategorieDocument").Text);

        ComboBox cmbTypeDocument = myDossier.Get<ComboBox>("cmbTypeDocument");
        // Category 1 offers types 1 to 3, and type 1 is the selected one.
        Assert.Equal(new[] { 1, 2, 3 }, cmbTypeDocument.Items.Cast<CTypeDocumentItem>().Select(t => t.ID));
        Assert.Equal("Comptes annuels complets", cmbTypeDocument.Text);
        // The years are the periods of the sample data, and none is selected yet.
        Assert.Equal(new object[] { 2020, 2021 }, myDossier.Get<ComboBox>("cmbExercice").Items.Cast<object>());

        // Picking 2021 fills both period lists with twelve dates, from 01/01/2021 to 31/12/2021.
        myDossier.Get<ComboBox>("cmbExercice").SelectedIndex = 1;
        ComboBox cmbDateDebut = myDossier.Get<ComboBox>("cmbDateDebut");
        ComboBox cmbDateFinal = myDossier.Get<ComboBox>("cmbDateFinal");
        Assert.Equal(12, cmbDateDebut.Items.Count);
        Assert.Equal("01/01/2021", cmbDateDebut.Text);
        Assert.Equal("31/12/2021", cmbDateFinal.Items[11].ToString());

        // The history file exists, no run has produced errors, and the texts are French for
        // language 1.
        Assert.True(myDossier.Get<Button>("btnHistorique").Enabled);
        Assert.False(myDossier.Get<Button>("btnErreurs").Enabled);
        Assert.Equal("Valider", myDossier.Get<Button>("btnValider").Text);
      }
    }

    /// <summary>
    /// Languages 2 and 3 switch both the button texts and the category names.
    /// </summary>
    [Theory]
    [InlineData(2, "Bestätigen", "Jahresabschluss")]
    [InlineData(3, "Validate", "Annual accounts")]
    public void OpensInTheUiLanguage(int _idlangue, String _valider, String _categorie)
    {
      using (CDossier myDossier = new CDossier())
      {
        myDossier.Open(_idlangue);

        Assert.Equal(_valider, myDossier.Get<Button>("btnValider").Text);
        Assert.Equal(_categorie, myDossier.Get<ComboBox>("cmbCategorieDocument").Text);
      }
    }

    [Fact]
    public void HistoryIsDisabledWithoutItsFile()
    {
      using (CDossier myDossier = new CDossier())
      {
        // The history file is deleted before Open, so the form finds none and disables the history
        // button.
        System.IO.File.Delete(myDossier.HistoFile);
        myDossier.Open();

        Assert.False(myDossier.Get<Button>("btnHistorique").Enabled);
      }
    }

    /// <summary>
    /// Two extra years are added; each category and type pair lists its own subset of 2014, 2016,
    /// 2020 and 2021.
    /// </summary>
    [Theory]
    [InlineData(1, 1, new[] { 2014, 2016, 2020, 2021 })]
    [InlineData(1, 3, new[] { 2014, 2016 })]
    [InlineData(2, 1, new[] { 2016, 2020, 2021 })]
    [InlineData(2, 5, new[] { 2020, 2021 })]
    public void TypeListsTheYearsItAllows(int _idcategorie, int _idtype, int[] _annees)
    {
      using (CDossier myDossier = new CDossier(
        "INSERT INTO Periode VALUES (2014, '2014-01-01 00:00:00', '2014-12-31 00:00:00'), " +
        "(2016, '2016-01-01 00:00:00', '2016-12-31 00:00:00');"))
      {
        myDossier.Open(1, _idcategorie, 1);
        ComboBox cmbTypeDocument = myDossier.Get<ComboBox>("cmbTypeDocument");
        // Changing the type refills the years and leaves the period list empty until a year is
        // chosen.
        cmbTypeDocument.SelectedIndex = cmbTypeDocument.Items.Cast<CTypeDocumentItem>().ToList().FindIndex(t => t.ID == _idtype);

        Assert.Equal(_annees, myDossier.Get<ComboBox>("cmbExercice").Items.Cast<int>());
        Assert.Empty(myDossier.Get<ComboBox>("cmbDateDebut").Items);
      }
    }
  }
}
