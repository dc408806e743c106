/*
 * Keeps a grid of named device variables in step with the shared dinamic_var array. Add_Row must
 * come before any read, since it puts each variable into vars, dinamic_var and the grid at the
 * same position. The Read button runs Workflow_Read_DynamicVar through a Progress_form, and values
 * reach the grid only through DeviceParceDone_handler. Closing the panel unsubscribes it and takes
 * its variables back out of the shared array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer
{
    /// <summary>
    /// Dock panel showing the present value of each dynamic variable. The values live in
    /// main.deviceData.dinamic_var (matched by Index and Type); UpdateValues reads them from the
    /// device, and the panel shows them again on DeviceParceDone. vars holds the panel's own
    /// variables in row order.
    /// </summary>
    public class DynamicVar_form : DockContent
    {
        MainForm main;
        Progress_form progressF;
        /// <summary>
        /// Row i of dataGridView1 always shows vars[i]: Add_Row appends to both together, and the
        /// grid lets users neither add nor delete rows.
        /// </summary>
        List<_VARIABLE> vars = new List<_VARIABLE>();
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnValue;
        private IContainer components = null;

        public DynamicVar_form(MainForm mains)
        {
            InitializeComponent();

            main = mains;
            // Subscribed after InitializeComponent because the handler writes into dataGridView1.
            main.deviceData.DeviceParceDone += new Device_EventHandler(DeviceParceDone_handler);
        }

        private void DynamicVar_formLoad(object sender, EventArgs e)
        {
            toolStripButton1.Image = new Bitmap(this.GetType(), "read_chip_2.png");
        }

        /// <summary>
        /// index_type is "index;type", e.g. "7;float". The variable is appended to dinamic_var,
        /// which holds the variables of every dynamic panel.
        /// </summary>
        public void Add_Row(string name, string index_type)
        {
            string[] Var_type = index_type.Split(';');
            _VARIABLE v;
            // Convert.ToByte throws unless the index is a number from 0 to 255, and a string
            // without ';' makes Var_type[1] throw, both before anything is added.
            v.Index = Convert.ToByte(Var_type[0]);
            v.Type = Var_type[1];
            v.Data = "";
            v.data_view = 0;
            v.Update = false;
            vars.Add(v);

            // An array cannot grow, so a copy one entry longer replaces dinamic_var, e.g. 3
            // entries from other panels become 4 with v last.
            List<_VARIABLE> all = new List<_VARIABLE>(main.deviceData.dinamic_var);
            all.Add(v);
            main.deviceData.dinamic_var = all.ToArray();

            dataGridView1.Rows.Add(name, "");
        }

        /// <summary>
        /// Reads the panel's registers synchronously, as Parameter_form reads its own; meant for a
        /// worker thread, since Command_form parses each reply on the UI thread through Invoke.
        /// </summary>
        public void UpdateValues()
        {
            Parameter_form.Read_Registers(main, vars);
        }

        /// <summary>
        /// Raised on the UI thread after each parsed reply. The first entry of dinamic_var with the
        /// variable's Index and Type is the one ParseDeviceVariableData fills.
        /// </summary>
        void DeviceParceDone_handler(object sender, Device_EventArgs e)
        {
            for (int i = 0; i < vars.Count; i++)
            {
                // With vars[0] = {7, float} and dinamic_var = [{3, int}, {7, float}], k is 1 and
                // row 0 shows dinamic_var[1].Data; with no match the cell keeps its old text.
                int k = Array.FindIndex(main.deviceData.dinamic_var, x => (x.Index == vars[i].Index) && (x.Type == vars[i].Type));
                if (k >= 0)
                    dataGridView1.Rows[i].Cells[1].Value = main.deviceData.dinamic_var[k].Data;
            }
        }

        void Workflow_Read_DynamicVar(BackgroundWorker background)
        {
            background.ReportProgress(1, "Чтение переменных из " + this.Text);
            UpdateValues();
            // 7 equals the maximum set in ToolStripButton1Click, so the bar ends full after
            // UpdateValues returns; change both together.
            background.ReportProgress(7);
        }

        void ToolStripButton1Click(object sender, EventArgs e)
        {
            // One read at a time through this panel.
            if ((progressF != null) && !progressF.IsDisposed)
                return;
            progressF = new Progress_form();
            progressF.Show();
            progressF.Set_new_Max(7);
            progressF.CancelTimeout_set = false;
            progressF.BackgroundFunction = Workflow_Read_DynamicVar;
            progressF.Start_Process();
        }

        /// <summary>
        /// The panel's variables leave dinamic_var with it, so that a new description starts
        /// fresh.
        /// </summary>
        void DynamicVar_formFormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate instance removes the earlier one, as delegates compare by target and
            // method; without this, deviceData would keep calling into the closed panel.
            main.deviceData.DeviceParceDone -= new Device_EventHandler(DeviceParceDone_handler);
            main.deviceData.dinamic_var = Parameter_form.Remove_Variables(main.deviceData.dinamic_var, vars);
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(422, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(100, 36);
            this.toolStripButton1.Text = "Прочитать";
            this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnName,
                this.ColumnValue});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(422, 378);
            this.dataGridView1.TabIndex = 1;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Переменная";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Значение";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // DynamicVar_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 417);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "DynamicVar_form";
            this.Text = "Динамические переменные";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DynamicVar_formFormClosed);
            this.Load += new System.EventHandler(this.DynamicVar_formLoad);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
