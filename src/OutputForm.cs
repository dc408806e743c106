using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
namespace HART_viewer {
	// SKELETON: replaced by the issue-4 work
	public class OutputForm : DockContent {
		public OutputForm(MainForm main) { Text = "Output"; }
		public void AddMessage(string summary, string detail, Color color) { }
	}
}
