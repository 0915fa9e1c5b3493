using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eCDFObjects
{
  /// <summary>
  /// The animated wait cursor, loaded from an .ani file through user32. Where user32 is missing
  /// (Mono) or the file cannot be loaded, it throws and the caller falls back to WaitCursor.
  /// </summary>
  public static class AdvancedCursors
  {
    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadCursorFromFile(String _filename);

    public static Cursor Create(int _idlangue, String _file)
    {
      IntPtr myHandle = LoadCursorFromFile(_file);
      if (myHandle == IntPtr.Zero)
        throw new Win32Exception(Marshal.GetLastWin32Error());
      return new Cursor(myHandle);
    }
  }
}
