namespace HART_viewer
{
	partial class Command_form
	{
		private System.ComponentModel.IContainer components = null;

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
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(1150, 96);
			this.flowLayoutPanel1.TabIndex = 0;
			// 
			// Command_form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1150, 96);
			this.ControlBox = false;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.MaximumSize = new System.Drawing.Size(3000, 135);
			this.MinimumSize = new System.Drawing.Size(16, 135);
			this.Name = "Command_form";
			this.ShowInTaskbar = false;
			this.Text = "Command_form";
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
