using WeifenLuo.WinFormsUI.Docking;
namespace HART_viewer {
	// SKELETON: replaced by the issue-6 work
	public class Parameter_form : DockContent {
		public Parameter_form(MainForm main) { }
		public void Add_Row(string name, string data, string index_type, bool readOnly) { }
		public void Add_Row(string name, string data, string index_type, bool readOnly, string enums) { }
	}
}
