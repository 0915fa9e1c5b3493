/*
 * Shows one dossier's exports in a read-only grid. The column headers come from a '|'-separated
 * resource string. The history database is then opened and the dossier's rows are read newest
 * first, each becoming one grid row. A Close button, set as both accept and cancel button, ends
 * the dialog. The connection is closed once the rows are read, before the button is built.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using eCDFObjects.SqlData;

namespace eCDFCompta
{
  /// <summary>
  /// This dossier's exports from the history database, newest first. Its texts come from
  /// MainForm's resources, in the UI language that MainForm has set.
  /// </summary>
  public class HistoForm : Form
  {
    public HistoForm(int _idlangue, String _codedossier, String _filehisto)
    {
      ResourceManager myResources = new ResourceManager(typeof(MainForm));

      DataGridView dgvHistorique = new DataGridView();
      dgvHistorique.Name = "dgvHistorique";
      dgvHistorique.Dock = DockStyle.Fill;
      dgvHistorique.ReadOnly = true;
      dgvHistorique.AllowUserToAddRows = false;
      dgvHistorique.RowHeadersVisible = false;
      dgvHistorique.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      // Each '|'-separated piece becomes both the name and the header of a column, so the resource
      // must give seven pieces, one per value added to each row below.
      foreach (String sColonne in myResources.GetString("ColonnesHistorique").Split('|'))
        dgvHistorique.Columns.Add(sColonne, sColonne);

      using (DbConnection myConnection = CConnexion.OpenMDB(_filehisto))
      {
        foreach (object[] myRow in CConnexion.Select(myConnection,
                   "SELECT DateExport, IDTypeDocument, Exercice, Periode, Fichier, Bilan, ProfitPerte, " +
                   "PlanComptable, NombreErreurs FROM Historique WHERE CodeDossier = @p0 " +
                   "ORDER BY DateExport DESC", _codedossier))
        {
          // The exported parts as the model's letters: B balance sheet, P profit and loss, C chart
          // of accounts.
          String sParties = (Convert.ToBoolean(myRow[5]) ? "B " : "") +
                            (Convert.ToBoolean(myRow[6]) ? "P " : "") +
                            (Convert.ToBoolean(myRow[7]) ? "C" : "");
          // The export date shows as day/month/year with seconds; Trim removes the space left
          // after the last letter, so a balance sheet and profit-and-loss export shows "B P".
          dgvHistorique.Rows.Add(String.Format("{0:dd/MM/yyyy HH:mm:ss}", myRow[0]), myRow[1],
                                 myRow[2], myRow[3], myRow[4], sParties.Trim(), myRow[8]);
        }
      }

      Button btnFermer = new Button();
      btnFermer.Text = myResources.GetString("BtnFermer");
      btnFermer.Dock = DockStyle.Bottom;
      btnFermer.DialogResult = DialogResult.OK;

      this.Text = myResources.GetString("TitreHistorique") + ": " + _codedossier;
      this.ClientSize = new Size(760, 300);
      this.StartPosition = FormStartPosition.CenterParent;
      // The grid is added before the button, so the button, last in the collection, is docked
      // first at the bottom and the filled grid takes the space above it.
      this.Controls.Add(dgvHistorique);
      this.Controls.Add(btnFermer);
      this.AcceptButton = btnFermer;
      this.CancelButton = btnFermer;
    }
  }
}
