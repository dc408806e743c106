/*
 * Builds a small 360 by 70 window whose only content is one bold label that fills it, with centred
 * text. The window has no control box and no taskbar entry, stays on top, and opens centred on the
 * screen.
 */
using System;
using System.Windows.Forms;

namespace HART_viewer
{
	/// <summary>
	/// Уведомление, которое видно, пока программа останавливает опрос, закрывает порт и сохраняет настройки.
	/// </summary>
	public class MessageBeforeClose : Form
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;

		public MessageBeforeClose()
		{
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 70);
			this.label1.TabIndex = 0;
			this.label1.Text = "Закрытие порта и сохранение настроек. Ждите...";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MessageBeforeClose
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 70);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MessageBeforeClose";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HART_viewer";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
