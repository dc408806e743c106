/*
 * Draws device curves on a ZedGraph pane inside a dockable window and fills them by polling the
 * device in chunks. Curves are registered with Add_Curve, which works only after the form has
 * loaded, because pane1 is set in Graphic_formLoad. Each curve gets a _LineGraphs entry in
 * linesList at the same position as its name in the curve selector and its curve on the pane. The
 * refresh button runs Read_Graphic, which validates the count and step boxes, stores the selected
 * curve, count and step in fields, and starts a Progress_form whose background worker is chosen by
 * the curve's type. The worker sends HART commands through main.deviceData, decodes each reply and
 * adds the points on the UI thread through main.Invoke; other buttons clear the selected curve or
 * write it to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
// using for docking windows
using WeifenLuo.WinFormsUI.Docking;
using System.IO;

namespace HART_viewer
{
	public partial class Graphic_form : DockContent
	{
		/// <summary>
		/// Owner form: the workers send every command through its deviceData and use its Invoke to
		/// reach the UI thread.
		/// </summary>
		MainForm main;
		/// <summary>
		/// Set only in Graphic_formLoad; Add_Curve and UpdateGraphic use it, so curves can be added
		/// only after the form has loaded.
		/// </summary>
		ZedGraph.GraphPane pane1;
		/// <summary>
		/// Toolbar icons loaded in Graphic_formLoad; they replace the images the designer set.
		/// </summary>
		Bitmap Update_im;
		Bitmap Clean_im;
		Bitmap Save_im;

		/// <summary>
		/// Window that hosts the read worker; each Read_Graphic call replaces it with a new one.
		/// </summary>
		Progress_form progressF;
		/// <summary>
		/// Read_Graphic sets these three fields on the UI thread before the worker starts, and the
		/// worker reads them. Because Selected_index is a copy, the read keeps filling the same
		/// curve even if the selector changes meanwhile.
		/// </summary>
		int Length_graph;
		int Step_graph;
		int Selected_index;

		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton1;
		private ToolStripComboBox toolStripComboBox1;
		private ToolStripComboBox toolStripComboBox2;
		private ToolStripButton toolStripButton2;
		private ToolStripComboBox toolStripComboBox3;
		private ZedGraph.ZedGraphControl zedGraphControl1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButton3;
		private SaveFileDialog saveFileDialog1;
		private GroupBox groupBox1;
		private CheckBox IsRange;
		private Label label1;
		private TextBox txbBeginIndex;
		private Label label2;
		private TextBox txbEndIndex;
		/// <summary>
		/// Index i matches item i of toolStripComboBox2 and the i-th curve added to pane1, so
		/// handlers find a curve from the selector's SelectedIndex.
		/// </summary>
		public List <_LineGraphs> linesList = new List<_LineGraphs>();

		public Graphic_form(MainForm mains)
		{
			InitializeComponent();
			
			main = mains;
		}

        private void Graphic_formLoad(object sender, EventArgs e)
        {
            // Overrides the designer width of 75.
            toolStripComboBox1.Width = 55;
            pane1 = zedGraphControl1.GraphPane;
            pane1.Title.FontSpec.Size = 18;
            pane1.IsFontsScaled = false;
            pane1.XAxis.Scale.Min = 0;
            pane1.XAxis.Scale.Max = 4095;
            pane1.XAxis.MajorGrid.IsVisible = true;
            pane1.YAxis.MajorGrid.IsVisible = true;
            pane1.XAxis.MajorGrid.Color = Color.Black;
            pane1.YAxis.MajorGrid.Color = Color.Black;
            pane1.XAxis.MinorGrid.IsVisible = true;
            pane1.YAxis.MinorGrid.IsVisible = true;
            pane1.XAxis.MinorGrid.Color = Color.Gray;
            pane1.YAxis.MinorGrid.Color = Color.Gray;
            pane1.XAxis.Title.Text = "";
            pane1.YAxis.Title.Text = "";
            zedGraphControl1.AxisChange();

            // Bitmap(Type, string) loads an embedded resource from this type's assembly, with the
            // name taken relative to the type's namespace.
            Update_im = new Bitmap(this.GetType(), "refresh_3.png");
            Clean_im = new Bitmap(this.GetType(), "empty.png");
            Save_im = new Bitmap(this.GetType(), "Save.png");

            toolStripButton1.Image = Update_im;
            toolStripButton2.Image = Clean_im;
            toolStripButton3.Image = Save_im;
        }


        public void Add_Curve(string CurveName, string type, int mul, int index, int Length)
		{
			// _LineGraphs is filled field by field without new, so every field must be assigned
			// before it goes into the list; a new field needs an assignment here and in the other
			// overload.
			_LineGraphs l2;
			l2.Name = CurveName;
			l2.Index = index;
			l2.Type = type;
			l2.Mul = mul;
			// The color depends on how many curves already exist: first red, second blue, third
			// dark orange, fourth and fifth medium purple, sixth and later red again.
			switch (linesList.Count)
			{
				case 0:
					{
						l2.col = Color.Red;
						break;
					}
				case 1:
					{
						l2.col = Color.Blue;
						break;
					}
				case 2:
					{
						l2.col = Color.DarkOrange;
						break;
					}
				case 3:
					{
						l2.col = Color.MediumPurple;
						break;
					}
				case 4:
					{
						l2.col = Color.MediumPurple;
						break;
					}
				default:
					{
						l2.col = Color.Red;
						break;
					}
			}
		
			// Each curve gets its own empty point list, which reads fill and the clear button
			// empties.
			l2.line = new ZedGraph.PointPairList();
			l2.Length = Length;
			// step starts at 1, but Read_Graphic takes the step from toolStripComboBox1 instead.
			l2.step = 1;

			// The name, the list entry and the pane curve are added in the same order, which keeps
			// their indexes aligned.
			toolStripComboBox2.Items.Add(CurveName);
			linesList.Add(l2);
			// The curve is built on the entry's line list; the read and clear handlers change only
			// that list and then redraw the pane.
			ZedGraph.LineItem myCurve = pane1.AddCurve("", linesList[linesList.Count - 1].line, linesList[linesList.Count - 1].col, ZedGraph.SymbolType.Square);
			myCurve.Symbol.Fill.Type = ZedGraph.FillType.Solid;
			myCurve.Symbol.Size = 3;
            // After every add, the selector text goes back to the first curve's name.
            if (toolStripComboBox2.Items.Count > 0)
            {
                toolStripComboBox2.Text = toolStripComboBox2.Items[0].ToString();
            }
        }

		/// <summary>
		/// Same as the other overload, except that the color comes from a name. An unknown name
		/// gives a color whose ARGB components are all zero, which draws a transparent curve.
		/// </summary>
		public void Add_Curve(string CurveName, string type, int mul, int index, int Length, string ColorName)
        {
            _LineGraphs l2;
            l2.Name = CurveName;
            l2.Index = index;
            l2.Type = type;
            l2.Mul = mul;
            l2.col = Color.FromName(ColorName);
            
            l2.line = new ZedGraph.PointPairList();
            l2.Length = Length;
            l2.step = 1;

            toolStripComboBox2.Items.Add(CurveName);
            linesList.Add(l2);
            ZedGraph.LineItem myCurve = pane1.AddCurve("", linesList[linesList.Count - 1].line, linesList[linesList.Count - 1].col, ZedGraph.SymbolType.Square);
            myCurve.Symbol.Fill.Type = ZedGraph.FillType.Solid;
            myCurve.Symbol.Size = 3;
            if (toolStripComboBox2.Items.Count > 0)
            {
                toolStripComboBox2.Text = toolStripComboBox2.Items[0].ToString();
            }
        }


        /// <summary>
        /// Offers a quarter, half and all of the selected curve's length as counts. For example, a
        /// length of 8190 gives 2047, 4095 and 8190, and 8190 is preselected.
        /// </summary>
        void ToolStripComboBox2SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex -1 would throw here.
			int g_len = linesList[toolStripComboBox2.SelectedIndex].Length;
			toolStripComboBox3.Items.Clear();
			toolStripComboBox3.Items.Add((g_len/4).ToString());
			toolStripComboBox3.Items.Add((g_len/2).ToString());
			toolStripComboBox3.Items.Add((g_len).ToString());
			toolStripComboBox3.Text =  toolStripComboBox3.Items[2].ToString();
		}
		
		
		void ToolStripButton1Click(object sender, EventArgs e)
		{
			Read_Graphic();
		}
        /// <summary>
        /// True only for text that int.TryParse accepts, so the Convert.ToInt32 calls on the same
        /// text that follow cannot throw. "1.5" and "" fail; " 12" and "-5" pass.
        /// </summary>
        public bool IsNumeric(string Text)
        {
            int test;
            return int.TryParse(Text, out test);
        }
        /// <summary>
        /// A curve must be selected in toolStripComboBox2, since SelectedIndex -1 would throw on
        /// the list lookup. The count and step are validated first; a non-numeric box, or a step
        /// below 1, is marked orange and the plotted points are left untouched.
        /// </summary>
        void Read_Graphic()
		{
			
			// These defaults from the list entry are replaced by the box values below.
			Length_graph = linesList[toolStripComboBox2.SelectedIndex].Length;
			Step_graph = linesList[toolStripComboBox2.SelectedIndex].step;
			Selected_index = toolStripComboBox2.SelectedIndex;

			if (IsNumeric(toolStripComboBox3.Text))
            {
				// A negative or zero count passes this check; the worker loop then runs no
				// requests.
				Length_graph = Convert.ToInt32(toolStripComboBox3.Text);
				toolStripComboBox3.BackColor = Color.White;
			}
            else
            {
				toolStripComboBox3.BackColor = Color.Orange;
				return;
			}
			// The step must be at least 1, because every successful chunk advances the position by
			// chunk size times the step; a step of 0 would never advance.
			if (IsNumeric(toolStripComboBox1.Text) && Convert.ToInt32(toolStripComboBox1.Text) > 0)
			{
				Step_graph = Convert.ToInt32(toolStripComboBox1.Text);
				toolStripComboBox1.BackColor = Color.White;
			}
			else
			{
				toolStripComboBox1.BackColor = Color.Orange;
				return;
			}
			string Reading_type = linesList[Selected_index].Type;
			// The curve is cleared on the UI thread before the worker starts, so a read replaces
			// the old points instead of appending to them.
			linesList[Selected_index].line.Clear();


			// With Range checked, the end box is the count. For example, with the range 100 to
			// 500, Length_graph is 500 and the worker starts at 100.
			Length_graph = getEndIndexDot();
			
			// All three branches do the same setup and differ only in first disposing a progress
			// window that is still open.
			if (progressF != null)
			{
				if (progressF.IsDisposed)
				{
					progressF = new Progress_form();
					progressF.Show();
					progressF.Set_new_Max(Length_graph);
					progressF.CancelTimeout_set = false;
					// int8 and uint8 use the 8-bit worker; int16 and uint16 the 16-bit one; int32,
					// uint32 and float the 4-byte one; any other type falls back to the 16-bit
					// worker.
					switch (Reading_type)
					{
						case "int8":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
							break;
						}
						case "uint8":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
							break;
						}
						case "uint16":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						case "int16":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						case "int32":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						case "uint32":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						case "float":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						default:
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						
					}
					progressF.Start_Process();
				}

				else
				{
					// A previous progress window that is still open is disposed before it is
					// replaced.
					progressF.Dispose();
					progressF = new Progress_form();
					progressF.Show();
					progressF.Set_new_Max(Length_graph);
					progressF.CancelTimeout_set = false;
					switch (Reading_type)
					{
						case "int8":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
							break;
						}
						case "uint8":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
							break;
						}
						case "uint16":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						case "int16":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						case "int32":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						case "uint32":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						case "float":
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
							break;
						}
						default:
						{
							progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
							break;
						}
						
					}
					progressF.Start_Process();
					
				}
			}
			else
			{
				progressF = new Progress_form();
				progressF.Show();
				progressF.Set_new_Max(Length_graph);
				progressF.CancelTimeout_set = false;
				switch (Reading_type)
				{
					case "int8":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
						break;
					}
					case "uint8":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt8);
						break;
					}
					case "uint16":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
						break;
					}
					case "int16":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
						break;
					}
					case "int32":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
						break;
					}
					case "uint32":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
						break;
					}
					case "float":
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicFloat);
						break;
					}
					default:
					{
						progressF.BackgroundFunction = new Progress_form.BackgroundFunction_delgate(Workflow_ReadGraphicInt16);
						break;
					}
					
				}
				progressF.Start_Process();
			}
		}

		private void UpdateGraphic()
		{
			// AxisChange recomputes the scales for the new points and Invalidate repaints. The
			// workers reach this only through Invoke.
			zedGraphControl1.AxisChange();
			zedGraphControl1.Invalidate();
        }


		/// <summary>
		/// Returns 0 unless Range is checked; begin text that does not parse also gives 0. The
		/// workers call it when they start.
		/// </summary>
		int getStartIndexDot()
		{
			int res = 0;
			if (IsRange.Checked)
			{
				try
				{
					res = Convert.ToInt32(txbBeginIndex.Text);
				}
				catch { }
			}
			return res;
		}


		int getEndIndexDot()
		{
			// Without Range, this is the count box value. With Range checked, it is txbEndIndex
			// when that parses; otherwise the same count value is kept.
			int res = IsNumeric(toolStripComboBox3.Text) ? Convert.ToInt32(toolStripComboBox3.Text) : 8190;
			if (IsRange.Checked)
			{
				try
				{
					res = Convert.ToInt32(txbEndIndex.Text);
				}
				catch { }
			}
			// Makes the form handle any pending repaint now, before the read starts.
			this.Update();
			
			return res;
		}

		// Считывание широкого графика
		protected void Workflow_ReadGraphicInt8(BackgroundWorker background)
		{
			// Command layout: curve index, position high byte, position low byte, step, samples
			// per reply. For example, position 300 is sent as 1 and 44.
			byte[] Cmd_data = new byte[5];
            int cnt = getStartIndexDot();
            bool result = true;
			// When the read starts past 0, a request for position 0 is sent first and must
			// succeed; its reply is not plotted.
			if (cnt != 0)
			{
				// первичная установка начальных параметров пересылки
				Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
				Cmd_data[1] = 0;
				Cmd_data[2] = 0;
				Cmd_data[3] = Convert.ToByte(Step_graph);
				Cmd_data[4] = 20;
				// A reply counts only when isDone is set and Status1 is 0.
				_INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(157, Cmd_data);
				if (data.isDone & data.Status1 == 0) result = true;
				else result = false;
			}
			// If that first request fails, the message is shown and the worker ends without
			// reading.
			if (!result)
			{
                MessageBox.Show("Не удалось инициализировать график!");
            }
			else
			{
				// Only the chunk start is compared with Length_graph, so the last chunk can go
				// past it. With length 8190 and step 1, the request at 8180 covers X up to 8199.
				while ((cnt < Length_graph))
				{

					Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
					// The position must stay below 65536 and the step, like the curve index, below
					// 256; otherwise Convert.ToByte throws OverflowException.
					Cmd_data[1] = Convert.ToByte(cnt / 256);
					Cmd_data[2] = Convert.ToByte(cnt % 256);
					Cmd_data[3] = Convert.ToByte(Step_graph);
					Cmd_data[4] = 20;
					_INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(157, Cmd_data);
					
					if (data.isDone & data.Status1 == 0)
					{
						// The points of a reply are added to the curve on the UI thread, which
						// draws and clears it.
						ZedGraph.PointPairList points = new ZedGraph.PointPairList();
						// If the reply is shorter than expected, the exception ends decoding, and
						// the points decoded so far are still plotted.
						try
						{
							// The first X is in InData[1] (high) and InData[2] (low); the swap
							// makes BitConverter read it correctly on a little-endian machine.
							byte[] value_bytes = new byte[2];
							value_bytes[1] = data.InData[1];
							value_bytes[0] = data.InData[2];
							
							short val = BitConverter.ToInt16(value_bytes, 0);
							// Spacing in X between consecutive samples of this reply.
							short x_step = data.InData[3];

							for (int j = 0; j < 20; j++)
							{
								// The 20 samples are in InData[5] through InData[24].
								byte val2 = data.InData[5 + j];
								int val3;
								if (linesList[Selected_index].Type == "int8")
								{
									// This is two's complement: 0xFE gives 126 - 128 = -2, and
									// 0x7F gives 127. For uint8 the byte is used as is.
									if ((val2 & 0x80) == 0x80)
                                    {
										val3 = ((val2 & 0x7F) - 128);
                                    }
									else
                                    {
										val3 = (val2 & 127);
									}
								}
								else
								{
									val3 = val2;
								}
								// Y is scaled by Mul. The cast to short wraps X after 32767.
								points.Add(val, val3 * linesList[Selected_index].Mul);
								val = (short)(val + x_step);
							}
						}
						catch {}
                        // Invoke runs on the UI thread and waits, so the next chunk is requested
                        // only after these points are on the curve.
                        main.Invoke(new System.EventHandler(delegate (object e, EventArgs s)
                        {
                            linesList[Selected_index].line.Add(points);
                            UpdateGraphic();
                        }));


                        // Each reply covers 20 samples spaced Step_graph apart, so with step 4
                        // cnt goes 0, 80, 160. Only a successful reply advances cnt; otherwise the
                        // same chunk is requested again until the read is cancelled.
                        cnt = cnt + 20 * Step_graph;
						// The final count can pass the length; with length 8190 and step 1, the
						// last report is 8200 of 8190.
						background.ReportProgress(cnt, cnt.ToString() + " из " + Length_graph.ToString());
					}
					// Cancellation is checked after every request, including failed ones, which
					// would otherwise repeat.
					if (background.CancellationPending)
					{
						break;
					}
                    
                }
				
            }
		}
        // Считывание широкого графика
        protected void Workflow_ReadGraphicInt16(BackgroundWorker background)
        {
            // Same layout as the 8-bit worker, but with 10 samples per reply and command 158.
            byte[] Cmd_data = new byte[5];
            int cnt = getStartIndexDot();
            bool result = true;
            // The position-0 request comes first when the read starts past 0, as in the 8-bit
            // worker.
            if (cnt != 0)
            {
                // первичная установка начальных параметров пересылки
                Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
                Cmd_data[1] = 0;
                Cmd_data[2] = 0;
                Cmd_data[3] = Convert.ToByte(Step_graph);
                Cmd_data[4] = 10;
                _INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(158, Cmd_data);
                if (data.isDone & data.Status1 == 0) result = true;
                else result = false;
            }
            if (!result)
            {
                MessageBox.Show("Не удалось инициализировать график!");
            }
            else
            {

                // As in the 8-bit worker, the last chunk can reach past Length_graph.
                while ((cnt < Length_graph))
                {

                    Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
                    Cmd_data[1] = Convert.ToByte(cnt / 256);
                    Cmd_data[2] = Convert.ToByte(cnt % 256);
                    Cmd_data[3] = Convert.ToByte(Step_graph);
                    Cmd_data[4] = 10;

                    _INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(158, Cmd_data);
                    if (data.isDone & data.Status1 == 0)
                    {
                        ZedGraph.PointPairList points = new ZedGraph.PointPairList();
                        try
                        {
                            byte[] value_bytes = new byte[2];
                            value_bytes[1] = data.InData[1];
                            value_bytes[0] = data.InData[2];
                            
                            // The first X is decoded from InData[1] and InData[2] the same way as
                            // in the 8-bit worker.
                            short val = BitConverter.ToInt16(value_bytes,0);
                            short x_step = data.InData[3];
                            for (int j = 0; j < 10; j++)
                            {
                                // Sample j sits in InData[5+2j] (high) and InData[6+2j] (low).
                                // value_bytes is reused once X has been decoded.
                                value_bytes[1] = data.InData[5 + j * 2];
                                value_bytes[0] = data.InData[6 + j * 2];
                                // int16 is read as signed; uint16 and the types that fell back
                                // here as unsigned. The bytes FF FE give -2 or 65534.
                                if (linesList[Selected_index].Type == "int16")
                                {
                                    short val2 = BitConverter.ToInt16(value_bytes, 0);
                                    points.Add(val, val2);
                                }
                                else
                                {
                                    UInt16 val2 = BitConverter.ToUInt16(value_bytes, 0);
                                    points.Add(val, val2);
                                }
                                val = (short)(val + x_step);
                            }
                        }
						catch { }
                        main.Invoke(new System.EventHandler(delegate (object e, EventArgs s)
                        {
                            linesList[Selected_index].line.Add(points);
                            UpdateGraphic();
                        }));


                        // With step 3, the position goes 0, 30, 60.
                        cnt = cnt + 10 * Step_graph;
                        background.ReportProgress(cnt, cnt.ToString() + " из " + Length_graph.ToString());
                    }
                    if (background.CancellationPending)
                    {
                        break;
                    }

                }

            }
        }
        // Считывание широкого графика
        protected void Workflow_ReadGraphicFloat(BackgroundWorker background)
        {
            // Same layout as the other workers, but with 5 samples per reply and command 159.
            byte[] Cmd_data = new byte[5];
            int cnt = getStartIndexDot();
            // The type is read once here, while the other workers read it for every sample.
            string Type = linesList[Selected_index].Type;
            bool result = true;
            // The position-0 request comes first when the read starts past 0, as in the other
            // workers.
            if (cnt != 0)
            {
                // первичная установка начальных параметров пересылки
                Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
                Cmd_data[1] = 0;
                Cmd_data[2] = 0;
                Cmd_data[3] = Convert.ToByte(Step_graph);
                Cmd_data[4] = 5;
                _INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(159, Cmd_data);
                if (data.isDone & data.Status1 == 0) result = true;
                else result = false;
            }
            if (!result)
            {
                MessageBox.Show("Не удалось инициализировать график!");
            }
            else
            {

                while ((cnt < Length_graph))
                {

                    Cmd_data[0] = Convert.ToByte(linesList[Selected_index].Index);
                    Cmd_data[1] = Convert.ToByte(cnt / 256);
                    Cmd_data[2] = Convert.ToByte(cnt % 256);
                    Cmd_data[3] = Convert.ToByte(Step_graph);
                    Cmd_data[4] = 5;

                    _INPUT_DATA data = main.deviceData.HART_CMD_Transmitt(159, Cmd_data);
                    if (data.isDone & data.Status1 == 0)
                    {
                        ZedGraph.PointPairList points = new ZedGraph.PointPairList();
                        try
                        {
                            // Four bytes are needed for the samples. X is read from only the first
                            // two, which BitConverter.ToInt16 uses.
                            byte[] value_bytes = new byte[4];
                            
                            value_bytes[1] = data.InData[1];
                            value_bytes[0] = data.InData[2];
                            short val = BitConverter.ToInt16(value_bytes, 0);

                            short x_step = data.InData[3];
                            for (int j = 0; j < 5; j++)
                            {

                                // Sample j is in InData[5+4j] through InData[8+4j], with the most
                                // significant byte first.
                                value_bytes[3] = data.InData[5 + j * 4];
                                value_bytes[2] = data.InData[6 + j * 4];
                                value_bytes[1] = data.InData[7 + j * 4];
                                value_bytes[0] = data.InData[8 + j * 4];
                                
                                // The same four bytes are read as float, int32 and uint32, and the
                                // switch below keeps the one that matches the type.
                                Single valFloat = BitConverter.ToSingle(value_bytes, 0);
                                Int32 valInt32 = BitConverter.ToInt32(value_bytes, 0);
                                UInt32 valUInt32 = BitConverter.ToUInt32(value_bytes, 0);
                                switch (Type)
                                {
                                    case "float":
                                        {
                                            points.Add(val, valFloat);
                                            break;
                                        }
                                    case "int32":
                                        {
                                            points.Add(val, valInt32);
                                            break;
                                        }
                                    case "uint32":
                                        {
                                            points.Add(val, valUInt32);
                                            break;
                                        }
                                    // Any other type is plotted as float.
                                    default:
                                        {
                                            points.Add(val, valFloat);
                                            break;
                                        }
                                }
                                val = (short)(val + x_step);
                            }
                        }
						catch { }
                        main.Invoke(new System.EventHandler(delegate (object e, EventArgs s)
                        {
                            linesList[Selected_index].line.Add(points);
                            UpdateGraphic();
                        }));


                        // With step 2, the position goes 0, 10, 20.
                        cnt = cnt + 5 * Step_graph;
                        background.ReportProgress(cnt, cnt.ToString() + " из " + Length_graph.ToString());
                    }
                    if (background.CancellationPending)
                    {
                        break;
                    }

                }

            }
        }
        /// <summary>
        /// Empties only the selected curve; with no curve selected, the index -1 throws.
        /// </summary>
        void ToolStripButton2Click(object sender, EventArgs e)
        {
            linesList[toolStripComboBox2.SelectedIndex].line.Clear();
            UpdateGraphic();
        }

        private void ToolStripButton3Click(object sender, EventArgs e)
        {
            // The file is written only when the dialog returns OK.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SaveGraphics(saveFileDialog1.FileName);
            }
        }
        /// <summary>
        /// Writes only the selected curve, in point order, one row per point.
        /// </summary>
        void SaveGraphics(string Path)
        {
            int ind = toolStripComboBox2.SelectedIndex;
            // ".csv" is always appended, so a chosen name of data.csv becomes data.csv.csv. A file
            // that already exists is overwritten.
            StreamWriter sw = new StreamWriter(Path + ".csv");

            // Convert.ToInt32 rounds X to the nearest integer; it does not truncate.
            for (int i = 0; i < linesList[ind].line.Count; i++)
            {

                // Each row is "x;y;" ending in CRLF. y is written whole, with a decimal comma, so
                // 2.5 is written as 2,5.
                sw.Write((Convert.ToInt32(linesList[ind].line[i].X)).ToString() + ";");
                sw.Write(linesList[ind].line[i].Y.ToString().Replace('.', ',') + ";" + "\r\n");

            }
            // Closing flushes the buffered rows to the file.
            sw.Close();

        }

        private void txbBeginIndex_TextChanged(object sender, EventArgs e)
		{

        }
    }
}
