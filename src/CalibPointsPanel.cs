using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace HART_viewer {
	// SKELETON: replaced by the issue-8 work
	public class CalibPointsPanel : Control {
		public class Row { public int Num; public bool IsUsed; public float Distance, TimeImpulse1, TimeImpulse2; }
		public List<Row> Points = new List<Row>();
		public void Create(int count, Func<string, string, bool> handler) { }
	}
}
