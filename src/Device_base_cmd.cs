using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace HART_viewer {
	// SKELETON: replaced by the issue-5 work
	public class Device_base_cmd : DockContent {
		public CheckBox checkBox1 = new CheckBox();
		public System.Windows.Forms.Timer timerPoolDistance = new System.Windows.Forms.Timer();
		public Device_base_cmd(MainForm main) { Text = "Base"; }
		public void UpdateData() { }
		public void VarListClear() { }
		public void VarListAdd(string name, int index) { }
		public void VarListUpdate() { }
	}
}
