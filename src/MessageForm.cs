using WeifenLuo.WinFormsUI.Docking;
namespace HART_viewer {
	// SKELETON: replaced by the issue-4 work
	public class MessageForm : DockContent {
		public MessageForm() { Text = "Message"; }
	}
}
