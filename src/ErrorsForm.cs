using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace eCDFCompta
{
  /// <summary>
  /// The error lines of the last export, with the chosen option in the title. Its texts come from
  /// MainForm's resources, in the UI language that MainForm has set.
  /// </summary>
  public class ErrorsForm : Form
  {
    public ErrorsForm(int _idlangue, String _typedocdisplay, String[] _errors)
    {
      ResourceManager myResources = new ResourceManager(typeof(MainForm));

      ListBox lbErreurs = new ListBox();
      lbErreurs.Name = "lbErreurs";
      lbErreurs.Dock = DockStyle.Fill;
      lbErreurs.HorizontalScrollbar = true;
      lbErreurs.Items.AddRange(_errors);

      Button btnFermer = new Button();
      btnFermer.Text = myResources.GetString("BtnFermer");
      btnFermer.Dock = DockStyle.Bottom;
      btnFermer.DialogResult = DialogResult.OK;

      this.Text = myResources.GetString("TitreErreurs") + _typedocdisplay;
      this.ClientSize = new Size(600, 300);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Controls.Add(lbErreurs);
      this.Controls.Add(btnFermer);
      this.AcceptButton = btnFermer;
      this.CancelButton = btnFermer;
    }
  }
}
