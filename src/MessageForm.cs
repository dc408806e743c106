/*
 * Declares an empty dockable panel titled "Сообщения" with a 600 by 200 client area. Apart from
 * its designer setup it holds no controls and no logic of its own.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer
{
	/// <summary>
	/// Панель сообщений. При первом запуске занимает низ окна, левую половину её отдаёт журналу обмена.
	/// </summary>
	public class MessageForm : DockContent
	{
		private System.ComponentModel.IContainer components = null;

		public MessageForm()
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
			this.SuspendLayout();
			// 
			// MessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 200);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Name = "MessageForm";
			this.Text = "Сообщения";
			this.ResumeLayout(false);
		}
	}
}
