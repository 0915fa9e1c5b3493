/*
 * The history window shows only the open dossier's exports, newest first, with dates as dd/MM/yyyy
 * HH:mm:ss. The DOS002 row must not appear, and the parts cell reads "B P" for the flags 1, 1, 0
 * and is empty for 0, 0, 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace eCDFCompta.Tests
{
  public class WindowsTests
  {
    [Fact]
    public void HistoriqueListsThisDossiersExportsNewestFirst()
    {
      using (CDossier myDossier = new CDossier("", "INSERT INTO Historique VALUES " +
        "('2021-03-01 10:00:00', 'DOS001', 'B', 1, 2020, 'p1', 'old.xml', 1, 1, 0, 2), " +
        "('2021-03-01 10:00:00', 'DOS002', 'X', 1, 2020, 'p1', 'other.xml', 1, 1, 1, 0), " +
        "('2022-04-02 11:30:00', 'DOS001', 'B', 2, 2021, 'p2', 'new.xml', 0, 0, 0, 0);"))
      {
        myDossier.Open();
        object[][] myRows = null;
        myDossier.OnDialog = f => myRows = f.Controls.OfType<DataGridView>().Single().Rows
          .Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToArray();
        // OnDialog reads the grid's cells before the timer closes the window.
        myDossier.Click("btnHistorique", () => myRows != null);

        Assert.Equal(new[]
        {
          new object[] { "02/04/2022 11:30:00", 2L, 2021L, "p2", "new.xml", "", 0L },
          new object[] { "01/03/2021 10:00:00", 1L, 2020L, "p1", "old.xml", "B P", 2L }
        }, myRows);
      }
    }
  }
}
