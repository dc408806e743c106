/*
 * Shows device variables in a docked grid where each cell carries a Tag of semicolon-separated
 * fields: register index, type, initial text and a read-only flag. The owner builds the grid with
 * AddColumn and then AddRows. The read button runs Workflow_Read_DeviceVariable on a progress
 * form's worker thread. That method groups the cells' registers into integer and float requests
 * through mains.f_cmd and passes the decoded values back to the UI thread, where UpdateVariable
 * puts them into matching cells. The write button stays disabled until UpdateVariable has run
 * once; the write workflow then sends edited cells and shows the device's echo the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HART_viewer
{
	
	public class GridParameter : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Owner form; its f_cmd object sends every register read and write request made here.
		/// </summary>
		MainForm mains;
		private Bitmap read_im;
		private Bitmap write_im;
		/// <summary>
		/// Progress form of the last read or write; each new run disposes it if it is still open
		/// and replaces it.
		/// </summary>
		Progress_form progressF;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private DataGridView dataGridView1;
		private System.ComponentModel.IContainer components = null;
		
		
		public GridParameter(MainForm main)
		{
            InitializeComponent();
            mains = main;
		}
				
		/// <summary>
		/// Load handler: replaces the designer images with bitmaps from resources embedded next to
		/// this type, looked up by the type's namespace plus the given file name.
		/// </summary>
		void GridParameterLoad(object sender, EventArgs e)
		{
			write_im = new Bitmap(this.GetType(), "write_chip_2.png");
			read_im = new Bitmap(this.GetType(), "read_chip_2.png");
			toolStripButton1.Image = read_im;
            toolStripButton2.Image = write_im;
		}

		/// <summary>
		/// Name is both column key and header text. Columns must exist before AddRows, because a
		/// row's cells line up with columns by position and the read and write loops walk
		/// ColumnCount cells per row.
		/// </summary>
		public void AddColumn(string Name)
		{
            dataGridView1.Columns.Add(Name, Name);

		}

		/// <summary>
		/// Adds one row with one cell per string, each of the form index;type;text;readonly. For
		/// example "12;float;0.0;false" gives an editable cell showing 0.0 that reads and writes
		/// register 12 as a float. Fewer than four fields throws at param[3]. The whole string
		/// stays in the cell's Tag, which later drives the read, the write and UpdateVariable.
		/// </summary>
		public void AddRows(string[] cellParameters)
		{
			DataGridViewRow gridrow = new DataGridViewRow();
			// Cells are created first so the second loop can index them by the parameter's
			// position.
			for (int i = 0; i < cellParameters.Length; i++)
			{
				gridrow.Cells.Add(new DataGridViewTextBoxCell());
			}

			for (int i = 0; i < cellParameters.Length; i++)
			{
				string[] param = cellParameters[i].Split(';');
				gridrow.Cells[i].Tag = cellParameters[i];
				// Only the exact text "true" makes the cell read-only; any other fourth field
				// leaves it editable.
				if (param[3] == "true")
				{
					gridrow.Cells[i].ReadOnly = true;
				}

                gridrow.Cells[i].Value = param[2];

			}

            dataGridView1.Rows.Add(gridrow);
            // Every row is recoloured, not just the new one: read-only cells grey, others white,
            // which also clears an orange mark left by a failed write.
            for(int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                for(int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    if(dataGridView1.Rows[i].Cells[j].ReadOnly == true)
                    {
                        dataGridView1.Rows[i].Cells[j].Style.BackColor = Color.LightGray;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Cells[j].Style.BackColor = Color.White;
                    }
                }
            }
		}


        /// <summary>
        /// Collects every cell's register from its Tag and reads integer types with command 150 and
        /// float/uint32 with command 153, in batches. It converts the hex replies to text and hands
        /// all results to UpdateVariable on the UI thread. Progress steps 1, 3 and 7 match the
        /// maximum of 7 set by ReadParameters.
        /// </summary>
        void Workflow_Read_DeviceVariable(System.ComponentModel.BackgroundWorker background)
        {
            background.ReportProgress(1, "Чтение переменных из " + this.Text);
            // Indices of the batch being built; cleared and reused for the float pass.
            List<byte> List_of_var_to_read = new List<byte>();
            List<_VARIABLE> varLIST_INT = new List<_VARIABLE>();
            List<_VARIABLE> varLIST_FLOAT = new List<_VARIABLE>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    _VARIABLE varin;
                    // Relies on the Tag from AddRows; field 0 must fit in a byte or Convert.ToByte
                    // throws.
                    string[] Var_type = dataGridView1.Rows[i].Cells[j].Tag.ToString().Split(';');
                    varin.Index = Convert.ToByte(Var_type[0]);
                    varin.Type = Var_type[1];
                    varin.Data = "";
                    varin.data_view = 0;
                    varin.Update = false;
                    // Types other than these four go into neither list and are never read, so
                    // their cells keep their text.
                    if ((varin.Type == "float") || (varin.Type == "uint32"))
                    {
                        varLIST_FLOAT.Add(varin);
                    }

                    if ((varin.Type == "uint16") || (varin.Type == "int16"))
                    {
                        varLIST_INT.Add(varin);
                    }
                }
            }
            // Arrays of structs are used below so that varINT[j].Data = ... changes the stored
            // element in place; a foreach variable would only be a copy.
            _VARIABLE[] varINT = varLIST_INT.ToArray();
            _VARIABLE[] varFLOAT = varLIST_FLOAT.ToArray();
            if (varINT.Length > 0)
            {
                int Cnt = 0;
                for (int i = 0; i < varINT.Length; i++)
                {
                    List_of_var_to_read.Add(varINT[i].Index);
                    Cnt++;
                    // Cnt > 8 sends a request once nine indices are queued. For 20 integer
                    // registers that is after the 9th and the 18th, and the call after the loop
                    // sends the remaining 2.
                    if (Cnt > 8)
                    {
                        // Replies are matched to variables by register index, not by position, so
                        // the reply order does not matter; each reply's Data is hex text.
                        _VARIABLE[] ans = mains.f_cmd.Command_150_READ_INT_REGISTER(List_of_var_to_read.ToArray(), true);

                        for (int j = 0; j < varINT.Length; j++)
                        {
                            foreach (var a in ans)
                            {
                                if (varLIST_INT[j].Index == a.Index)
                                {
                                    if (varINT[j].Type == "uint16")
                                    {
                                        // The hex text is parsed at the cell's width: "FFFF"
                                        // becomes 65535 for uint16 but -1 for int16.
                                        varINT[j].Data = (Convert.ToUInt16(a.Data, 16)).ToString();
                                    }
                                    else
                                    {
                                        varINT[j].Data = (Convert.ToInt16(a.Data, 16)).ToString();
                                    }
                                }
                            }
                        }

                        // Reset so the next batch starts empty and indices already answered are
                        // not sent again.
                        Cnt = 0;
                        List_of_var_to_read.Clear();
                    }
                }
                // Sends the remainder queued after the last full batch of nine.
                _VARIABLE[] ans1 = mains.f_cmd.Command_150_READ_INT_REGISTER(List_of_var_to_read.ToArray(), true);

                for (int j = 0; j < varINT.Length; j++)
                {
                    foreach (var a in ans1)
                    {
                        if (varINT[j].Index == a.Index)
                        {
                            if (varINT[j].Type == "uint16")
                            {
                                varINT[j].Data = (Convert.ToUInt16(a.Data, 16)).ToString();
                            }
                            else
                            {
                                varINT[j].Data = (Convert.ToInt16(a.Data, 16)).ToString();
                            }
                        }
                    }
                }
            }

            background.ReportProgress(3);

            if (varFLOAT.Length > 0)
            {
                int Cnt = 0;
                // Drops the integer indices already sent, before the float batches are built.
                List_of_var_to_read.Clear();
                for (int i = 0; i < varFLOAT.Length; i++)
                {
                    List_of_var_to_read.Add(varFLOAT[i].Index);
                    Cnt++;
                    // Float and uint32 registers go five per request, since Cnt > 4 triggers after
                    // the fifth index.
                    if (Cnt > 4)
                    {
                        _VARIABLE[] ans = mains.f_cmd.Command_153_READ_FLOAT_REGISTER(List_of_var_to_read.ToArray(), true);

                        for (int j = 0; j < varFLOAT.Length; j++)
                        {
                            foreach (var a in ans)
                            {
                                if (varFLOAT[j].Index == a.Index)
                                {
                                    if (varFLOAT[j].Type == "float")
                                    {
                                        // The 32-bit pattern is reinterpreted, not converted:
                                        // BitConverter gives its bytes in machine order and
                                        // ToSingle reads them back in that order, so "3F800000"
                                        // becomes 1.
                                        UInt32 u32 = (Convert.ToUInt32(a.Data, 16));
                                        byte[] bytes = BitConverter.GetBytes(u32);
                                        varFLOAT[j].Data = BitConverter.ToSingle(bytes, 0).ToString();
                                    }
                                    else
                                    {
                                        // uint32 keeps the parsed integer as decimal text.
                                        UInt32 u32 = (Convert.ToUInt32(a.Data, 16));
                                        varFLOAT[j].Data = u32.ToString();
                                    }
                                }
                            }
                        }

                        Cnt = 0;
                        List_of_var_to_read.Clear();
                    }
                }

                // Remainder of the float batches, sent like the integer remainder.
                _VARIABLE[] ans1 = mains.f_cmd.Command_153_READ_FLOAT_REGISTER(List_of_var_to_read.ToArray(), true);

                for (int j = 0; j < varFLOAT.Length; j++)
                {
                    foreach (var a in ans1)
                    {
                        if (varFLOAT[j].Index == a.Index)
                        {
                            if (varFLOAT[j].Type == "float")
                            {
                                UInt32 u32 = (Convert.ToUInt32(a.Data, 16));
                                byte[] bytes = BitConverter.GetBytes(u32);
                                varFLOAT[j].Data = BitConverter.ToSingle(bytes, 0).ToString();
                            }
                            else
                            {
                                UInt32 u32 = (Convert.ToUInt32(a.Data, 16));
                                varFLOAT[j].Data = u32.ToString();
                            }
                        }
                    }
                }
            }

            // The order here does not decide which cell gets which value, since UpdateVariable
            // matches on both index and type.
            List<_VARIABLE> temp_variable = new List<_VARIABLE>();

            foreach (_VARIABLE var in varINT)
            {
                temp_variable.Add(var);
            }

            foreach (_VARIABLE var in varFLOAT)
            {
                temp_variable.Add(var);
            }
            background.ReportProgress(7);
            // The grid belongs to the UI thread, so the update is marshalled there with Invoke,
            // which returns only after it has run.
            this.Invoke(new EventHandler(delegate (object e, EventArgs s)
            {
                UpdateVariable(temp_variable.ToArray());
            }));
        }

        /// <summary>
        /// Puts each variable's Data into every cell whose Tag has the same index text and type; a
        /// cell with no match keeps its value. Because the button is enabled here, writing becomes
        /// possible only once a read has reached this point.
        /// </summary>
        void UpdateVariable(_VARIABLE[] update_vars)
        {
            toolStripButton2.Enabled = true;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    string[] Var_type = dataGridView1.Rows[i].Cells[j].Tag.ToString().Split(';');
                    foreach (_VARIABLE var in update_vars)
                    {
                        // The index is compared as text, so the Tag's index must be written as
                        // byte.ToString writes it: a Tag index "012" never matches 12.
                        if (((Var_type[0]) == var.Index.ToString()) && (Var_type[1] == var.Type))
                        {
                            dataGridView1.Rows[i].Cells[j].Value = var.Data;
                            if(dataGridView1.Rows[i].Cells[j].ReadOnly == true)
                            {
                                dataGridView1.Rows[i].Cells[j].Style.BackColor = Color.LightGray;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[j].Style.BackColor = Color.White;
                            }
                            // Only the first matching variable is used for a cell.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the progress form's background worker, as the read does. Every cell that is not
        /// read-only is written by its Tag's index and type: int16/uint16 as records of index, high
        /// byte, low byte with command 151, float/uint32 as records of index and four bytes, most
        /// significant first, with command 152, nine and five records per request as the read
        /// sends them. The cells then show the values the device echoed. A cell whose text does
        /// not parse as its type (',' or '.' as the decimal point) is not sent and is marked orange.
        /// </summary>
        void Workflow_Write_DeviceVariable(System.ComponentModel.BackgroundWorker background)
        {
            background.ReportProgress(1, "Запись переменных в " + this.Text);
            List<byte> List_INT = new List<byte>();
            List<byte> List_FLOAT = new List<byte>();
            List<_VARIABLE> varLIST = new List<_VARIABLE>();
            List<DataGridViewCell> bad_cells = new List<DataGridViewCell>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    // Read-only cells are skipped, so they are never sent and keep their last
                    // value.
                    DataGridViewCell cell = dataGridView1.Rows[i].Cells[j];
                    if (cell.ReadOnly == true)
                    {
                        continue;
                    }
                    string[] Var_type = cell.Tag.ToString().Split(';');
                    // Other types are read by neither command, so they are not written.
                    if ((Var_type[1] != "int16") && (Var_type[1] != "uint16") && (Var_type[1] != "float") && (Var_type[1] != "uint32"))
                    {
                        continue;
                    }
                    byte[] bytes = ExternalCommandParameters.ValueToBytes(Convert.ToString(cell.Value).Replace(',', '.'), Var_type[1]);
                    if (bytes == null)
                    {
                        bad_cells.Add(cell);
                        continue;
                    }
                    // The byte count alone picks the list: two bytes go to the integer records,
                    // any other length to the float records.
                    List<byte> records = (bytes.Length == 2) ? List_INT : List_FLOAT;
                    records.Add(Convert.ToByte(Var_type[0]));
                    records.AddRange(bytes);
                    // Kept so the echo can be matched back by index and shown with this cell's
                    // type.
                    _VARIABLE varin;
                    varin.Index = Convert.ToByte(Var_type[0]);
                    varin.Type = Var_type[1];
                    varin.Data = "";
                    varin.data_view = 0;
                    varin.Update = false;
                    varLIST.Add(varin);
                }
            }

            List<_VARIABLE> ansINT = new List<_VARIABLE>();
            // 27 bytes are nine three-byte records. For 11 integer cells the 33 bytes go out as
            // one request of 27 and one of 6. No request is sent when the list is empty.
            for (int r = 0; r < List_INT.Count; r += 27)
            {
                ansINT.AddRange(mains.f_cmd.Command_151_WRITE_INT_REGISTER(List_INT.GetRange(r, Math.Min(27, List_INT.Count - r)).ToArray(), true));
            }

            background.ReportProgress(3);

            List<_VARIABLE> ansFLOAT = new List<_VARIABLE>();
            // 25 bytes are five five-byte records, the float counterpart of the integer split.
            for (int r = 0; r < List_FLOAT.Count; r += 25)
            {
                ansFLOAT.AddRange(mains.f_cmd.Command_152_WRITE_FLOAT_REGISTER(List_FLOAT.GetRange(r, Math.Min(25, List_FLOAT.Count - r)).ToArray(), true));
            }

            // The echo is hex text, converted by the cell's type as the read converts it. Only
            // echoed registers are shown, so a failed request leaves its cells as typed.
            List<_VARIABLE> temp_variable = new List<_VARIABLE>();
            foreach (_VARIABLE var in varLIST)
            {
                bool isINT = (var.Type == "uint16") || (var.Type == "int16");
                foreach (_VARIABLE a in (isINT ? ansINT : ansFLOAT))
                {
                    if (var.Index == a.Index)
                    {
                        // echo is a copy of the struct, so setting its Data leaves varLIST
                        // unchanged.
                        _VARIABLE echo = var;
                        if (var.Type == "uint16")
                        {
                            echo.Data = (Convert.ToUInt16(a.Data, 16)).ToString();
                        }
                        else if (var.Type == "int16")
                        {
                            echo.Data = (Convert.ToInt16(a.Data, 16)).ToString();
                        }
                        else if (var.Type == "float")
                        {
                            UInt32 u32 = (Convert.ToUInt32(a.Data, 16));
                            byte[] bytes = BitConverter.GetBytes(u32);
                            echo.Data = BitConverter.ToSingle(bytes, 0).ToString();
                        }
                        else
                        {
                            echo.Data = (Convert.ToUInt32(a.Data, 16)).ToString();
                        }
                        temp_variable.Add(echo);
                        // The first echo with this index is used.
                        break;
                    }
                }
            }
            background.ReportProgress(7);
            // Orange is applied after UpdateVariable so the white background it gives editable
            // cells does not cover the mark.
            this.Invoke(new EventHandler(delegate (object e, EventArgs s)
            {
                UpdateVariable(temp_variable.ToArray());
                foreach (DataGridViewCell cell in bad_cells)
                {
                    cell.Style.BackColor = Color.Orange;
                }
            }));
        }

        /// <summary>
        /// Always ends with a new progress form running the read. An existing form that is still
        /// open is disposed first, and one already disposed is just replaced. The maximum of 7
        /// matches the last ReportProgress step of the read.
        /// </summary>
        private void ReadParameters()
        {

            if (progressF != null)
            {
                if (progressF.IsDisposed)
                {
                    progressF = new Progress_form();
                    progressF.Show();
                    progressF.Set_new_Max(7); 
                progressF.CancelTimeout_set = false;
                    progressF.BackgroundFunction = Workflow_Read_DeviceVariable;
                    progressF.Start_Process();
                }
                else
                {
                    progressF.Dispose();
                    progressF = new Progress_form();
                    progressF.Show();
                    progressF.Set_new_Max(7); 
                progressF.CancelTimeout_set = false;
                    progressF.BackgroundFunction = Workflow_Read_DeviceVariable;
                    progressF.Start_Process();
                }

            }
            else
            {
                progressF = new Progress_form();
                progressF.Show();
                progressF.Set_new_Max(7); 
                progressF.CancelTimeout_set = false;
                progressF.BackgroundFunction = Workflow_Read_DeviceVariable;
                progressF.Start_Process();
            }

        }

		/// <summary>
		/// Read button; starts a new read even while the previous run's form is still open.
		/// </summary>
		void ToolStripButton1Click(object sender, EventArgs e)
		{
            ReadParameters();
		}

        /// <summary>
        /// Starts the write on a new progress form, as ReadParameters starts the read. A form that
        /// is still open is disposed first.
        /// </summary>
        private void WriteParameters()
        {
            if ((progressF != null) && (progressF.IsDisposed == false))
            {
                progressF.Dispose();
            }
            progressF = new Progress_form();
            progressF.Show();
            progressF.Set_new_Max(7);
            progressF.CancelTimeout_set = false;
            progressF.BackgroundFunction = Workflow_Write_DeviceVariable;
            progressF.Start_Process();
        }

		void ToolStripButton2Click(object sender, EventArgs e)
		{
            // The tool strip takes no focus, so a cell still being edited is committed here.
            dataGridView1.EndEdit();
            WriteParameters();
		}

		/// <summary>
		/// Disposes the designer's components container, then lets the base DockContent dispose the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a tool strip with the read and write buttons above a grid that fills
		/// the rest. The write button starts disabled and user-added rows are off, so every row
		/// comes from AddRows with its Tags.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridParameter));
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			this.dataGridView1 = new DataGridView();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(32, 32);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButton1,
				this.toolStripButton2});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(422, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(36, 36);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.Click += new EventHandler(this.ToolStripButton1Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Enabled = false;
			this.toolStripButton2.Image = ((Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new Size(36, 36);
			this.toolStripButton2.Text = "toolStripButton2";
			this.toolStripButton2.Click += new EventHandler(this.ToolStripButton2Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cellStyle.BackColor = SystemColors.Window;
			cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			cellStyle.ForeColor = SystemColors.ControlText;
			cellStyle.SelectionBackColor = SystemColors.Highlight;
			cellStyle.SelectionForeColor = SystemColors.HighlightText;
			cellStyle.WrapMode = DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = cellStyle;
			this.dataGridView1.Dock = DockStyle.Fill;
			this.dataGridView1.Location = new Point(0, 39);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new Size(422, 378);
			this.dataGridView1.TabIndex = 1;
			// 
			// GridParameter
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(422, 417);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.toolStrip1);
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.Name = "GridParameter";
			this.Text = "GridParameter";
			this.Load += new EventHandler(this.GridParameterLoad);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

}
