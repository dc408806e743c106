/*
 * A dockable panel holding a two-column details list. AddMessage appends one row per call, with
 * the message in the first column and the data in the second, coloured, then scrolls that row into
 * view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer
{
	/// <summary>
	/// Журнал обмена с прибором. Каждая строка - итог одной команды в своём цвете, рядом её
	/// подробности: TX и RX, CHK, Status1 и Status2.
	/// </summary>
	public class OutputForm : DockContent
	{
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private System.ComponentModel.IContainer components = null;

		public OutputForm(MainForm mains)
		{
			InitializeComponent();
		}

		public void AddMessage(string Message, string Data, Color col)
		{
			// Neither argument may be null, since Trim and Replace are called on them directly.
			// Each \r in Data becomes two spaces so a multi-line block fits one cell.
			ListViewItem item = new ListViewItem(Message.Trim());
			item.SubItems.Add(Data.Replace("\r", "  ").Trim());
			item.ForeColor = col;
			listView1.Items.Add(item);
			item.EnsureVisible();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(600, 200);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Команда";
			this.columnHeader1.Width = 220;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Данные";
			this.columnHeader2.Width = 1200;
			// 
			// OutputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 200);
			this.Controls.Add(this.listView1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Name = "OutputForm";
			this.Text = "Обмен";
			this.ResumeLayout(false);
		}
	}
}
