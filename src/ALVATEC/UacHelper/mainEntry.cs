/*
 * Runs one Entry action chosen by the first command-line switch, and shows any exception in a
 * message box instead of crashing.
 */
using System;
using System.Windows.Forms;
using ALVATEC.NorleRix;

namespace ALVATEC.UacHelper
{
  public class MainEntry
  {
    [STAThread]
    private static void Main(string[] arguments)
    {
      try
      {
        Entry entry = new Entry();
        if (arguments.Length > 0)
        {
          // Matching ignores case; any other switch or no arguments does nothing.
          switch (arguments[0].ToLower())
          {
            case "-startfds":
              entry.StartAlvatec();
              return;
            case "-stopfds":
              entry.StopAlvatec();
              return;
            case "-settings":
              entry.ShowSettingsDialog();
              return;
            case "-opcwizard":
              entry.ShowOpcWizard();
              return;
          }
        }
      }
      catch (Exception ex)
      {
        // Also catches failures from constructing Entry.
        MessageBox.Show("Fatal Error (" + ex.GetType() + ":\n" + ex.Message + "\n\n" + ex.StackTrace, "Alvatec.UacHelper - Fatal Error");
      }
    }
  }
}
