namespace HART_viewer {
	partial class MainForm {
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem baseHARTToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tslMAL;
		private System.Windows.Forms.ToolStripStatusLabel tslCfgC;
		private System.Windows.Forms.ToolStripStatusLabel tslCS;
		private System.Windows.Forms.ToolStripStatusLabel tslMSA;
		private System.Windows.Forms.ToolStripStatusLabel tslLCF;
		private System.Windows.Forms.ToolStripStatusLabel tslLCS;
		private System.Windows.Forms.ToolStripStatusLabel tslVout;
		private System.Windows.Forms.ToolStripStatusLabel tslPVout;
		private System.Windows.Forms.ToolStripMenuItem openschemasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem calibLengthToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label labelDynamicVar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelTypeConnect;
		private System.Windows.Forms.ComboBox comboBoxTypeConnect;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openschemasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calibLengthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.baseHARTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tslMAL = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslCfgC = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslCS = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslMSA = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslLCF = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslLCS = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslVout = new System.Windows.Forms.ToolStripStatusLabel();
			this.tslPVout = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelDynamicVar = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxTypeConnect = new System.Windows.Forms.ComboBox();
			this.labelTypeConnect = new System.Windows.Forms.Label();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.viewToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(800, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openschemasToolStripMenuItem,
			this.calibLengthToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openschemasToolStripMenuItem
			// 
			this.openschemasToolStripMenuItem.Name = "openschemasToolStripMenuItem";
			this.openschemasToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.openschemasToolStripMenuItem.Text = "Open_schemas";
			this.openschemasToolStripMenuItem.Click += new System.EventHandler(this.OpenschemasToolStripMenuItemClick);
			// 
			// calibLengthToolStripMenuItem
			// 
			this.calibLengthToolStripMenuItem.Name = "calibLengthToolStripMenuItem";
			this.calibLengthToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.calibLengthToolStripMenuItem.Text = "Калибровка длины...";
			this.calibLengthToolStripMenuItem.Click += new System.EventHandler(this.CalibLengthToolStripMenuItemClick);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.baseHARTToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// baseHARTToolStripMenuItem
			// 
			this.baseHARTToolStripMenuItem.Checked = true;
			this.baseHARTToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.baseHARTToolStripMenuItem.Name = "baseHARTToolStripMenuItem";
			this.baseHARTToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
			this.baseHARTToolStripMenuItem.Text = "Base_HART";
			this.baseHARTToolStripMenuItem.Click += new System.EventHandler(this.BaseHARTToolStripMenuItemClick);
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton1,
			this.toolStripComboBox1,
			this.toolStripSeparator1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(800, 37);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(34, 34);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.ToolTipText = "Открыть/Закрыть порт";
			this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1Click);
			// 
			// toolStripComboBox1
			// 
			this.toolStripComboBox1.Name = "toolStripComboBox1";
			this.toolStripComboBox1.Size = new System.Drawing.Size(75, 37);
			this.toolStripComboBox1.Click += new System.EventHandler(this.ToolStripComboBox1Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
			// 
			// dockPanel1
			// 
			this.dockPanel1.ActiveAutoHideContent = null;
			this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanel1.Location = new System.Drawing.Point(100, 105);
			this.dockPanel1.Name = "dockPanel1";
			this.dockPanel1.Size = new System.Drawing.Size(407, 256);
			dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
			tabGradient1.EndColor = System.Drawing.SystemColors.Control;
			tabGradient1.StartColor = System.Drawing.SystemColors.Control;
			tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin1.TabGradient = tabGradient1;
			dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
			tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
			dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
			tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
			dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
			tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
			tabGradient5.EndColor = System.Drawing.SystemColors.Control;
			tabGradient5.StartColor = System.Drawing.SystemColors.Control;
			tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
			dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
			tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
			tabGradient7.EndColor = System.Drawing.Color.Transparent;
			tabGradient7.StartColor = System.Drawing.Color.Transparent;
			tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
			dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
			dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
			this.dockPanel1.Theme = new PlainTheme(dockPanelSkin1);
			this.dockPanel1.TabIndex = 3;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslMAL,
			this.tslCfgC,
			this.tslCS,
			this.tslMSA,
			this.tslLCF,
			this.tslLCS,
			this.tslVout,
			this.tslPVout});
			this.statusStrip1.Location = new System.Drawing.Point(0, 484);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(800, 22);
			this.statusStrip1.TabIndex = 6;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tslMAL
			// 
			this.tslMAL.Name = "tslMAL";
			this.tslMAL.Size = new System.Drawing.Size(32, 17);
			this.tslMAL.Text = "MAL";
			this.tslMAL.ToolTipText = "Неисправность устройства";
			this.tslMAL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TslMALMouseMove);
			// 
			// tslCfgC
			// 
			this.tslCfgC.Name = "tslCfgC";
			this.tslCfgC.Size = new System.Drawing.Size(34, 17);
			this.tslCfgC.Text = "CfgC";
			this.tslCfgC.ToolTipText = "Изменение конфигурации";
			// 
			// tslCS
			// 
			this.tslCS.Name = "tslCS";
			this.tslCS.Size = new System.Drawing.Size(21, 17);
			this.tslCS.Text = "CS";
			this.tslCS.ToolTipText = "Произошел сбой питания";
			// 
			// tslMSA
			// 
			this.tslMSA.Name = "tslMSA";
			this.tslMSA.Size = new System.Drawing.Size(32, 17);
			this.tslMSA.Text = "MSA";
			this.tslMSA.ToolTipText = "Доступно больше информации";
			// 
			// tslLCF
			// 
			this.tslLCF.Name = "tslLCF";
			this.tslLCF.Size = new System.Drawing.Size(27, 17);
			this.tslLCF.Text = "LCF";
			this.tslLCF.ToolTipText = "Ток контура фиксированный";
			// 
			// tslLCS
			// 
			this.tslLCS.Name = "tslLCS";
			this.tslLCS.Size = new System.Drawing.Size(27, 17);
			this.tslLCS.Text = "LCS";
			this.tslLCS.ToolTipText = "Ток контура достиг пределов";
			// 
			// tslVout
			// 
			this.tslVout.Name = "tslVout";
			this.tslVout.Size = new System.Drawing.Size(31, 17);
			this.tslVout.Text = "Vout";
			this.tslVout.ToolTipText = "Не основная переменная вышла за пределы";
			// 
			// tslPVout
			// 
			this.tslPVout.Name = "tslPVout";
			this.tslPVout.Size = new System.Drawing.Size(38, 17);
			this.tslPVout.Text = "PVout";
			this.tslPVout.ToolTipText = "PV вышла за пределы";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelDynamicVar);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 61);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 25);
			this.panel1.TabIndex = 12;
			// 
			// labelDynamicVar
			// 
			this.labelDynamicVar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelDynamicVar.Font = new System.Drawing.Font("Courier New", 16.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelDynamicVar.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelDynamicVar.Location = new System.Drawing.Point(186, 2);
			this.labelDynamicVar.Name = "labelDynamicVar";
			this.labelDynamicVar.Size = new System.Drawing.Size(432, 20);
			this.labelDynamicVar.TabIndex = 10;
			this.labelDynamicVar.Text = "ВКЛЮЧЕН ДИНАМИЧЕСКИЙ ОПРОС";
			this.labelDynamicVar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelDynamicVar.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.comboBoxTypeConnect);
			this.panel2.Controls.Add(this.labelTypeConnect);
			this.panel2.Location = new System.Drawing.Point(160, 27);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(281, 30);
			this.panel2.TabIndex = 15;
			// 
			// comboBoxTypeConnect
			// 
			this.comboBoxTypeConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypeConnect.FormattingEnabled = true;
			this.comboBoxTypeConnect.ItemHeight = 13;
			this.comboBoxTypeConnect.Items.AddRange(new object[] {
			"HART",
			"USB"});
			this.comboBoxTypeConnect.Location = new System.Drawing.Point(126, 5);
			this.comboBoxTypeConnect.Name = "comboBoxTypeConnect";
			this.comboBoxTypeConnect.Size = new System.Drawing.Size(140, 21);
			this.comboBoxTypeConnect.TabIndex = 1;
			// 
			// labelTypeConnect
			// 
			this.labelTypeConnect.AutoSize = true;
			this.labelTypeConnect.Location = new System.Drawing.Point(15, 9);
			this.labelTypeConnect.Name = "labelTypeConnect";
			this.labelTypeConnect.Size = new System.Drawing.Size(99, 13);
			this.labelTypeConnect.TabIndex = 0;
			this.labelTypeConnect.Text = "Тип подключения:";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 506);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.dockPanel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "Конфигуратор DORRORIA";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.SizeChanged += new System.EventHandler(this.MainFormSizeChanged);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
