using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using eCDFCompta;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eCDFCompta.Tests
{
  /// <summary>
  /// The sample dossier of stubs/ and the model files of src/MDB/ built as SQLite files in a
  /// temp folder, as stubs/start.sh builds them, and MainForm opened on them as Program does.
  /// Extra SQL changes a database for one test.
  /// </summary>
  public sealed class CDossier : IDisposable
  {
    public readonly String Dir;
    public MainForm Form;
    public readonly List<String> Messages = new List<String>();
    private readonly System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
    public Action<Form> OnDialog;

    public CDossier(String _datasql = "", String _histosql = "")
    {
      Dir = Path.Combine(Path.GetTempPath(), "eCDFTests-" + Guid.NewGuid().ToString("N"));
      foreach (String sSub in new[] { "db", "mdb", "temp", "dest" })
        Directory.CreateDirectory(Path.Combine(Dir, sSub));
      String sTop = AppDomain.CurrentDomain.BaseDirectory;
      while (!Directory.Exists(Path.Combine(sTop, "stubs")))
        sTop = Path.GetDirectoryName(sTop);
      Sqlite(Path.Combine(Dir, "db", "comm.db"), File.ReadAllText(Path.Combine(sTop, "stubs", "ige-comm.sql")));
      Sqlite(Path.Combine(Dir, "db", "data.db"), File.ReadAllText(Path.Combine(sTop, "stubs", "ige-data.sql")) + _datasql);
      Sqlite(Path.Combine(Dir, "mdb", "eCDFBDD-2020.MDB"), File.ReadAllText(Path.Combine(sTop, "src", "MDB", "eCDFBDD-2020.sql")));
      Sqlite(HistoFile, File.ReadAllText(Path.Combine(sTop, "src", "MDB", "Historique.sql")) + _histosql);

      // Every modal dialog is answered: a message box is read and its first button (OK, Yes)
      // pressed, any other dialog is handed to OnDialog and closed.
      myTimer.Interval = 50;
      myTimer.Tick += (s, e) =>
      {
        foreach (Form myDialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
        {
          FieldInfo myText = myDialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
          if (myText != null)
          {
            Messages.Add((String)myText.GetValue(myDialog));
            myDialog.Controls.OfType<Button>().First().PerformClick();
          }
          else
          {
            OnDialog?.Invoke(myDialog);
            myDialog.Close();
          }
        }
      };
      myTimer.Start();
    }

    public String HistoFile
    {
      get { return Path.Combine(Dir, "mdb", "Historique.MDB"); }
    }

    private static void Sqlite(String _file, String _sql)
    {
      ProcessStartInfo myInfo = new ProcessStartInfo("sqlite3", "\"" + _file + "\"");
      myInfo.UseShellExecute = false;
      myInfo.RedirectStandardInput = true;
      using (Process myProcess = Process.Start(myInfo))
      {
        myProcess.StandardInput.Write(_sql);
        myProcess.StandardInput.Close();
        myProcess.WaitForExit();
        Assert.Equal(0, myProcess.ExitCode);
      }
    }

    public MainForm Open(int _idlangue = 1, int _idcategorie = 1, int _idtype = 1, int _consolidation = 0)
    {
      Form = Program.CreateMainForm(new[] { "DOS001", _idlangue.ToString(), Path.Combine(Dir, "temp"),
        Path.Combine(Dir, "dest"), "dbiSqlServer", "Data Source=" + Path.Combine(Dir, "db", "comm.db"),
        "Data Source=" + Path.Combine(Dir, "db", "data.db"), Path.Combine(Dir, "mdb"), HistoFile,
        _idcategorie.ToString(), _idtype.ToString(), _consolidation.ToString() });
      Form.Show();
      return Form;
    }

    public T Get<T>(String _name) where T : Control
    {
      return (T)Form.Controls.Find(_name, true)[0];
    }

    public String Resource(String _name)
    {
      return new ResourceManager(typeof(MainForm)).GetString(_name);
    }

    /// <summary>
    /// Chooses the year, then the start and end periods by their dd/MM/yyyy text.
    /// </summary>
    public void Periodes(int _annee, String _debut, String _fin)
    {
      ComboBox cmbExercice = Get<ComboBox>("cmbExercice");
      cmbExercice.SelectedIndex = cmbExercice.Items.IndexOf(_annee);
      ComboBox cmbDateDebut = Get<ComboBox>("cmbDateDebut");
      cmbDateDebut.SelectedIndex = cmbDateDebut.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(_debut);
      ComboBox cmbDateFinal = Get<ComboBox>("cmbDateFinal");
      cmbDateFinal.SelectedIndex = cmbDateFinal.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(_fin);
    }

    /// <summary>
    /// Clicks a button and pumps messages until _done holds (the run has ended, a dialog is read).
    /// </summary>
    public void Click(String _button, Func<bool> _done)
    {
      Get<Button>(_button).PerformClick();
      Stopwatch myWatch = Stopwatch.StartNew();
      while (!_done() && myWatch.Elapsed < TimeSpan.FromSeconds(30))
      {
        Application.DoEvents();
        Thread.Sleep(10);
      }
      Assert.True(_done(), "timed out after clicking " + _button);
    }

    /// <summary>
    /// Clicks Valider and waits for the message that ends the run or stops it.
    /// </summary>
    public String Valider()
    {
      int iCount = Messages.Count;
      Click("btnValider", () => Messages.Count > iCount && Get<Button>("btnValider").Enabled);
      return Messages.Last();
    }

    public String[] DestFiles()
    {
      return Directory.GetFiles(Path.Combine(Dir, "dest"));
    }

    /// <summary>
    /// The one exported file: each Declaration's type with its fields, id=value.
    /// </summary>
    public Dictionary<String, Dictionary<String, String>> Declarations()
    {
      XNamespace ns = "http://www.ctie.etat.lu/2011/ecdf";
      return XDocument.Load(DestFiles().Single()).Descendants(ns + "Declaration").ToDictionary(
        d => (String)d.Attribute("type") + "/" + (String)d.Element(ns + "Period"),
        d => d.Element(ns + "FormData").Elements().ToDictionary(f => (String)f.Attribute("id"), f => f.Value));
    }

    public BackgroundWorker Worker(String _field)
    {
      return (BackgroundWorker)typeof(MainForm).GetField(_field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public void Dispose()
    {
      myTimer.Stop();
      myTimer.Dispose();
      Form?.Dispose();
      Directory.Delete(Dir, true);
    }
  }
}
