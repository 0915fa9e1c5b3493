using System;
using System.Windows.Forms;

using eCDFObjects.SqlData;

namespace eCDFCompta
{
  static class Program
  {
    private const String sgUsage =
      "eCDFCompta codeDossier idLangue tempDir destDir dataBaseType commConnection " +
      "dataConnection mdbFolder historyFile idCategorie idType consolidation";

    /// <summary>
    /// The accounting program starts this one for one dossier, with the 12 values of the
    /// MainForm constructor as positional arguments, in the constructor's order.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      if (args.Length != 12)
      {
        MessageBox.Show(sgUsage, "eCDFCompta", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      Application.EnableVisualStyles();
      Application.Run(CreateMainForm(args));
    }

    internal static MainForm CreateMainForm(string[] args)
    {
      return new MainForm(args[0], Int32.Parse(args[1]), args[2], args[3],
                          (DataBaseIGE)Enum.Parse(typeof(DataBaseIGE), args[4]),
                          new InfosConnectIGE(args[5]), new InfosConnectIGE(args[6]),
                          args[7], args[8],
                          Int32.Parse(args[9]), Int32.Parse(args[10]), args[11] == "1");
    }
  }
}
