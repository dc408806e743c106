/*
 * Runs MainForm on the STA main thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace HART_viewer {
	static class Program {
		[STAThread]
		static void Main() {
			Application.Run(new MainForm());
		}
	}
}
