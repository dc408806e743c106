using System.Windows.Forms;
namespace HART_viewer {
	// SKELETON: replaced by the issue-4 work
	public class MessageBeforeClose : Form {
	}
}
