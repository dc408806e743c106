using System.Windows.Forms;
namespace HART_viewer {
	// SKELETON: replaced by the issue-7 work
	public class ExternalCommandParameters : Form {
		public byte[] ByteParameters = new byte[0];
		public ExternalCommandParameters(string parameters, string title) { }
	}
}
