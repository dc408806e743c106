using WeifenLuo.WinFormsUI.Docking;
namespace HART_viewer {
	// SKELETON: replaced by the issue-6 work
	public class DynamicVar_form : DockContent {
		public DynamicVar_form(MainForm main) { }
		public void Add_Row(string name, string index_type) { }
		public void UpdateValues() { }
	}
}
