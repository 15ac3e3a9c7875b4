/*
 * Runs the application's startup inside a catch-all, reporting any escaping exception in a message
 * box.
 */
using System;
using System.Windows.Forms;

using ALVATEC.NorleRix;

namespace ALVATEC {
	public class MainEntry {
		/// <summary>
		/// Windows Forms needs a single-threaded apartment main thread.
		/// </summary>
		[STAThread]
		static void Main() {
			try {
				Entry entry = new Entry();
				entry.Start();
			}
			catch(Exception Fx) {
				MessageBox.Show("Fatal Error (" + Fx.GetType() + ":\n" + Fx.Message + "\n\n" + Fx.StackTrace, "ALVATEC Control Center - Fatal Error");
			}
		}
	}
}
