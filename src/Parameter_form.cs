/*
 * Shows the device registers of one panel in a grid and reads and writes them through main.f_cmd.
 * Each row is tied to a _VARIABLE that is also appended to the shared
 * main.deviceData.parameter_var, and rows show the first shared entry with the same Index and
 * Type. An edit by the user sets Update on that shared entry. The write button turns marked rows
 * into byte records, and Start_Workflow sends them in batches from a Progress_form. The
 * update_view flag keeps the panel's own cell writes from counting as edits. Closing the panel
 * unsubscribes it and takes its entries back out of parameter_var.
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
    /// Dock panel with one row per device register: its name and its value. The values live in
    /// main.deviceData.parameter_var (matched by Index and Type), where ParseDeviceVariableData
    /// stores what the device replies; the panel shows them again on DeviceParceDone. vars holds
    /// the panel's own variables in row order.
    /// </summary>
    public class Parameter_form : DockContent
    {
        MainForm main;
        /// <summary>
        /// A progress window that is set and not yet disposed means an exchange is still running,
        /// so the panel starts no new read or write.
        /// </summary>
        Progress_form progressF;
        /// <summary>
        /// vars[i] belongs to grid row i: rows are added only through Add_Variable, and the grid
        /// lets the user neither add nor delete rows.
        /// </summary>
        List<_VARIABLE> vars = new List<_VARIABLE>();
        /// <summary>
        /// Filled by ToolStripButton2Click and read by Workflow_Write_Parameters; both lists are
        /// cleared before each fill.
        /// </summary>
        List<byte> write_int = new List<byte>();
        List<byte> write_float = new List<byte>();
        /// <summary>
        /// Set while Show_Value writes a cell, so that DataGridView1CellValueChanged does not mark
        /// the variable as changed by the user.
        /// </summary>
        bool update_view = false;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnValue;
        private IContainer components = null;

        public Parameter_form(MainForm mains)
        {
            InitializeComponent();

            main = mains;
            // Removed again in Parameter_formFormClosed.
            main.deviceData.DeviceParceDone += new Device_EventHandler(DeviceParceDone_handler);
        }

        private void Parameter_formLoad(object sender, EventArgs e)
        {
            // Bitmap(Type, string) loads an embedded resource named after the type's namespace
            // plus this file name.
            toolStripButton1.Image = new Bitmap(this.GetType(), "read_chip_2.png");
            toolStripButton2.Image = new Bitmap(this.GetType(), "write_chip_2.png");
        }

        public void Add_Row(string name, string data, string index_type, bool readOnly)
        {
            DataGridViewRow gridrow = new DataGridViewRow();
            gridrow.Cells.Add(new DataGridViewTextBoxCell());
            gridrow.Cells.Add(new DataGridViewTextBoxCell());
            Add_Variable(gridrow, name, data, index_type, readOnly);
        }

        /// <summary>
        /// enums is "Name.value!Name.value", e.g. "Выкл.0!Вкл.1": the value cell offers the names,
        /// and its Tag keeps the string to turn a name into its value and back.
        /// </summary>
        public void Add_Row(string name, string data, string index_type, bool readOnly, string enums)
        {
            DataGridViewRow gridrow = new DataGridViewRow();
            DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
            // A name is the text before the last '.', so a name may contain dots itself: "Вкл.1"
            // gives "Вкл".
            foreach (string en in enums.Split('!'))
            {
                combo.Items.Add(en.Substring(0, en.LastIndexOf('.')));
            }
            combo.Tag = enums;
            gridrow.Cells.Add(new DataGridViewTextBoxCell());
            gridrow.Cells.Add(combo);
            Add_Variable(gridrow, name, data, index_type, readOnly);
        }

        /// <summary>
        /// index_type is "index;type", e.g. "3;int16". The variable is appended to parameter_var,
        /// which holds the variables of every parameter panel.
        /// </summary>
        void Add_Variable(DataGridViewRow gridrow, string name, string data, string index_type, bool readOnly)
        {
            string[] Var_type = index_type.Split(';');
            _VARIABLE v;
            // Convert.ToByte throws on text that is not a number from 0 to 255, and index_type
            // without ';' leaves no Var_type[1].
            v.Index = Convert.ToByte(Var_type[0]);
            v.Type = Var_type[1];
            v.Data = data;
            v.data_view = 0;
            v.Update = false;
            vars.Add(v);

            // The array is rebuilt, so the new entry goes last. A register that another panel
            // already holds gets a second entry, which Find_Variable never returns.
            List<_VARIABLE> all = new List<_VARIABLE>(main.deviceData.parameter_var);
            all.Add(v);
            main.deviceData.parameter_var = all.ToArray();

            gridrow.Cells[0].Value = name;
            gridrow.Cells[0].ReadOnly = true;
            gridrow.Cells[1].ReadOnly = readOnly;
            if (readOnly)
            {
                gridrow.DefaultCellStyle.BackColor = Color.LightGray;
            }
            dataGridView1.Rows.Add(gridrow);
            // A register already held elsewhere shows the value stored in the first entry, not
            // data.
            Show_Value(dataGridView1.Rows.Count - 1);
        }

        /// <summary>
        /// The first entry of parameter_var with the variable's Index and Type is the one
        /// ParseDeviceVariableData fills, so every panel holding that register reads it there.
        /// </summary>
        int Find_Variable(_VARIABLE v)
        {
            // Returns -1 when no entry matches.
            return Array.FindIndex(main.deviceData.parameter_var, x => (x.Index == v.Index) && (x.Type == v.Type));
        }

        void Show_Value(int row)
        {
            int k = Find_Variable(vars[row]);
            if (k < 0)
                return;
            string data = main.deviceData.parameter_var[k].Data;
            DataGridViewCell cell = dataGridView1.Rows[row].Cells[1];
            // Cleared again below, before any further cell change can come from the user.
            update_view = true;
            if (cell is DataGridViewComboBoxCell)
            {
                // A value with no enum name is shown as the number itself.
                DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)cell;
                string shown = data;
                foreach (string en in combo.Tag.ToString().Split('!'))
                {
                    // With "Выкл.0!Вкл.1" and data "1", shown becomes "Вкл". If several entries
                    // share a value, the last one wins.
                    if (en.Substring(en.LastIndexOf('.') + 1) == data)
                        shown = en.Substring(0, en.LastIndexOf('.'));
                }
                // A combo cell whose value is not among its Items makes the grid raise DataError,
                // so a number that has no name is added as an item.
                if (!combo.Items.Contains(shown))
                    combo.Items.Add(shown);
                cell.Value = shown;
            }
            else
            {
                cell.Value = data;
            }
            update_view = false;
        }

        /// <summary>
        /// Raised on the UI thread after each parsed reply. Rows the user changed and has not
        /// written yet keep the typed value.
        /// </summary>
        void DeviceParceDone_handler(object sender, Device_EventArgs e)
        {
            for (int i = 0; i < vars.Count; i++)
            {
                int k = Find_Variable(vars[i]);
                // Update is read from the shared entry, so an edit in any panel that holds the
                // register keeps the typed value here too.
                if ((k >= 0) && !main.deviceData.parameter_var[k].Update)
                {
                    // The row being edited is skipped so that a reply does not overwrite text the
                    // user is typing.
                    if (!(dataGridView1.IsCurrentCellInEditMode && (dataGridView1.CurrentCell.RowIndex == i)))
                        Show_Value(i);
                }
            }
        }

        /// <summary>
        /// A value typed or chosen by the user marks the variable with Update; the write button
        /// sends the marked ones, and the device's echo clears the mark.
        /// </summary>
        void DataGridView1CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, and name cells are ignored.
            if (update_view || (e.RowIndex < 0) || (e.ColumnIndex != 1))
                return;
            int k = Find_Variable(vars[e.RowIndex]);
            if (k >= 0)
                main.deviceData.parameter_var[k].Update = true;
        }

        void Workflow_Read_Parameters(BackgroundWorker background)
        {
            // Steps 1 and 7 fit the maximum of 7 that Start_Workflow sets.
            background.ReportProgress(1, "Чтение переменных из " + this.Text);
            Read_Registers(main, vars);
            background.ReportProgress(7);
        }

        /// <summary>
        /// Registers go out nine 16-bit (command 150) or five 32-bit (command 153) per request, as
        /// in GridParameter; the replies are parsed on the UI thread by Command_form. The dynamic
        /// variable panels read theirs the same way.
        /// </summary>
        internal static void Read_Registers(MainForm main, List<_VARIABLE> vars)
        {
            List<byte> list_int = new List<byte>();
            List<byte> list_float = new List<byte>();
            foreach (_VARIABLE v in vars)
            {
                // Other types are never read. For example, twelve int registers go out as requests
                // of 9 and then 3.
                if ((v.Type == "uint16") || (v.Type == "int16"))
                    list_int.Add(v.Index);
                if ((v.Type == "float") || (v.Type == "uint32"))
                    list_float.Add(v.Index);
            }
            for (int i = 0; i < list_int.Count; i += 9)
            {
                main.f_cmd.Command_150_READ_INT_REGISTER(list_int.GetRange(i, Math.Min(9, list_int.Count - i)).ToArray());
            }
            for (int i = 0; i < list_float.Count; i += 5)
            {
                main.f_cmd.Command_153_READ_FLOAT_REGISTER(list_float.GetRange(i, Math.Min(5, list_float.Count - i)).ToArray());
            }
        }

        /// <summary>
        /// Records are [index, high byte, low byte] for command 151 and [index, four bytes most
        /// significant first] for command 152, nine or five per request.
        /// </summary>
        void Workflow_Write_Parameters(BackgroundWorker background)
        {
            background.ReportProgress(1, "Запись переменных в " + this.Text);
            // 27 bytes are nine records of 3 bytes, and 25 bytes are five records of 5 bytes.
            for (int i = 0; i < write_int.Count; i += 27)
            {
                main.f_cmd.Command_151_WRITE_INT_REGISTER(write_int.GetRange(i, Math.Min(27, write_int.Count - i)).ToArray());
            }
            background.ReportProgress(3);
            for (int i = 0; i < write_float.Count; i += 25)
            {
                main.f_cmd.Command_152_WRITE_FLOAT_REGISTER(write_float.GetRange(i, Math.Min(25, write_float.Count - i)).ToArray());
            }
            background.ReportProgress(7);
        }

        void Start_Workflow(Progress_form.BackgroundFunction_delgate workflow)
        {
            // One exchange at a time through this panel.
            if ((progressF != null) && !progressF.IsDisposed)
                return;
            progressF = new Progress_form();
            progressF.Show();
            // The workflows report steps up to 7.
            progressF.Set_new_Max(7);
            progressF.CancelTimeout_set = false;
            // The workflow receives the BackgroundWorker of the progress window and runs off the
            // UI thread.
            progressF.BackgroundFunction = workflow;
            progressF.Start_Process();
        }

        void ToolStripButton1Click(object sender, EventArgs e)
        {
            Start_Workflow(Workflow_Read_Parameters);
        }

        /// <summary>
        /// An enum row writes the value of the chosen name. Floats are accepted with ',' or '.'.
        /// </summary>
        void ToolStripButton2Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit, so its value and its Update mark take part in this
            // write.
            dataGridView1.EndEdit();
            // Checked before the lists are cleared, because a running write workflow is still
            // reading them.
            if ((progressF != null) && !progressF.IsDisposed)
                return;
            write_int.Clear();
            write_float.Clear();
            for (int i = 0; i < vars.Count; i++)
            {
                int k = Find_Variable(vars[i]);
                if ((k < 0) || !main.deviceData.parameter_var[k].Update)
                    continue;
                DataGridViewCell cell = dataGridView1.Rows[i].Cells[1];
                string text = Convert.ToString(cell.Value);
                if (cell is DataGridViewComboBoxCell)
                {
                    // Turns a chosen name back into its value, for example "Вкл" into "1". Text
                    // that matches no name is passed on as typed.
                    foreach (string en in cell.Tag.ToString().Split('!'))
                    {
                        if (en.Substring(0, en.LastIndexOf('.')) == text)
                            text = en.Substring(en.LastIndexOf('.') + 1);
                    }
                }
                // Rows of other types are skipped and stay marked.
                if (!((vars[i].Type == "uint16") || (vars[i].Type == "int16") || (vars[i].Type == "float") || (vars[i].Type == "uint32")))
                    continue;
                byte[] bytes = ExternalCommandParameters.ValueToBytes(text.Trim(), vars[i].Type);
                // The row stays marked, so it is tried again on the next write.
                if (bytes == null)
                {
                    MessageBox.Show("Неверное значение параметра \"" + dataGridView1.Rows[i].Cells[0].Value + "\": " + text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                // A 2-byte result goes into the 16-bit records and any other length into the
                // 32-bit records.
                List<byte> records = (bytes.Length == 2) ? write_int : write_float;
                records.Add(vars[i].Index);
                records.AddRange(bytes);
            }
            // When nothing is marked or every value is rejected, no exchange starts.
            if ((write_int.Count > 0) || (write_float.Count > 0))
                Start_Workflow(Workflow_Write_Parameters);
        }

        /// <summary>
        /// The panel's variables leave parameter_var with it, so that a new description starts
        /// fresh.
        /// </summary>
        void Parameter_formFormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, the device data would keep calling a closed panel.
            main.deviceData.DeviceParceDone -= new Device_EventHandler(DeviceParceDone_handler);
            // With entries for register (3, int16) from panels A and B, closing A removes the
            // first entry, and B then finds the one that remains.
            main.deviceData.parameter_var = Remove_Variables(main.deviceData.parameter_var, vars);
        }

        /// <summary>
        /// list without the panel's variables; for a register held twice the first entry goes,
        /// which holds the same value.
        /// </summary>
        internal static _VARIABLE[] Remove_Variables(_VARIABLE[] list, List<_VARIABLE> vars)
        {
            List<_VARIABLE> all = new List<_VARIABLE>(list);
            foreach (_VARIABLE v in vars)
            {
                // Each of the panel's variables removes one entry, so duplicates within vars
                // remove one entry each.
                int k = all.FindIndex(x => (x.Index == v.Index) && (x.Type == v.Type));
                if (k >= 0)
                    all.RemoveAt(k);
            }
            return all.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the grid: the name column is read-only, and the value column is declared as
        /// text, but Add_Row can put a combo cell into it for a single row.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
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
                this.toolStripButton1,
                this.toolStripButton2});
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
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(100, 36);
            this.toolStripButton2.Text = "Записать";
            this.toolStripButton2.Click += new System.EventHandler(this.ToolStripButton2Click);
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
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(422, 378);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellValueChanged);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Параметр";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Значение";
            this.ColumnValue.Name = "ColumnValue";
            // 
            // Parameter_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 417);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "Parameter_form";
            this.Text = "Параметры";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Parameter_formFormClosed);
            this.Load += new System.EventHandler(this.Parameter_formLoad);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
