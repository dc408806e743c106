/*
 * Main window of the configurator: it opens and closes the serial port, builds device panels from
 * XML schema files, shows device status bits and saves the dock layout and port name on exit.
 * MainFormLoad creates the fixed windows and restores settings; the play/stop button drives
 * OpenClosePort. ReadDeviceSchema turns a schema into docked forms and View menu items, and
 * OpenDeviceForm picks a schema file by device type. The forms a schema creates are kept in the
 * fields and lists below, and closing the port closes them and empties those lists so the next
 * schema can rebuild them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using HART_viewer.commands_HART;

namespace HART_viewer {
	public partial class MainForm : Form {
		private System.Windows.Forms.ToolTip tooltip1;
		
		/// <summary>
		/// Delegate wrapping GetContentFromPersistString, which maps a persisted type name back to
		/// one of the existing window instances.
		/// </summary>
		private DeserializeDockContent m_deserializeDockContent;
		public DeviceData deviceData;

		/// <summary>
		/// The play and stop images also record the port state: OpenClosePort compares the button's
		/// Image reference with im_play to decide whether to open or close.
		/// </summary>
		private System.Drawing.Image im_play;
		private System.Drawing.Image im_stop;
		private System.Drawing.Icon im_logo;

		public MessageForm f_message;
		public Device_base_cmd f_device_base_cmd;
		public OutputForm f_Output;
		public Command_form f_cmd;

		Graphic_form f_graphic_form;
		ButtonFunctionForm f_button_form;

		/// <summary>
		/// Forms built by ReadDeviceSchema; OpenClosePort closes every entry and clears these lists
		/// when the port is closed.
		/// </summary>
		public List<Parameter_form> form_params_list = new List<Parameter_form>();
		public List<GridParameter> grid_param_list = new List<GridParameter>();
		public List<DynamicVar_form> form_dynamicVar_list = new List<DynamicVar_form>();
		/// <summary>
		/// Reset to false by OpenClosePort on close, so the next OpenDeviceForm call reads a schema
		/// again.
		/// </summary>
		bool Form_is_created = false;				// Флаг, что на экран выведены основные компоненты устройства

		public MainForm() {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Sets up images, device data, the port list and the fixed dock windows, then restores the
		/// saved port name when Settings.config exists next to the executable.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e) {
		
			// Создание всплывающих подсказок
			tooltip1 = new System.Windows.Forms.ToolTip();

			// Установка изображений для кнопки
			im_play = new Bitmap(this.GetType(), "Play_144_155.png");
			// The bitmaps and icon are loaded as embedded resources resolved relative to this
			// form's type, so the resource names must match exactly.
			im_stop = new Bitmap(this.GetType(), "Pause_144_155.png");
			im_logo = new Icon(this.GetType(),"logo.ico");

			Icon = im_logo;
			// Must be assigned before any button click, because OpenClosePort treats the im_play
			// reference as "port closed".
			toolStripButton1.Image = im_play;
			dockPanel1.Dock = DockStyle.Fill;
			deviceData = new DeviceData(this);
		
			// Обновление доступных портов
			this.RescanPort();
			// Создание главного экрана
			f_Output = new OutputForm(this);
			f_message = new MessageForm();
			f_device_base_cmd = new Device_base_cmd(this);
			CreateButtonForm();

			m_deserializeDockContent=new DeserializeDockContent(GetContentFromPersistString);
			string PathSettings = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Settings.config";
			if (File.Exists(PathSettings)) {
				f_Output.Show(dockPanel1, DockState.DockBottom);
				f_device_base_cmd.Show(dockPanel1, DockState.DockLeft);
				
		        // The portion is a fraction of the panel height, so the top dock area stays about
		        // 80 pixels tall; for a height of 400 it is 0.2.
		        dockPanel1.DockTopPortion = 80.0 / dockPanel1.Height;
		        Load_SettingsProgramm(PathSettings);
			} else {				
				// f_message must be shown before f_Output, because f_Output docks into
				// f_message.Pane, which only exists once f_message is shown.
				f_message.Show(dockPanel1, DockState.DockBottom);
				f_device_base_cmd.Show(dockPanel1, DockState.DockLeft);
				f_Output.Show(f_message.Pane, DockAlignment.Left, 0.5);
				dockPanel1.DockTopPortion = 80.0 / dockPanel1.Height;
			}


			// Index 0 is the "HART" entry; OpenClosePort uses 1200 baud for it and 115200 for any
			// other choice.
			comboBoxTypeConnect.SelectedIndex = 0;
		}

		/// <summary>
		/// Returns the window instance matching a persisted type name; any unknown string falls
		/// back to f_message.
		/// </summary>
		IDockContent GetContentFromPersistString(string persistString) {
			if (persistString == typeof(MessageForm).ToString())
				return f_message;
			else if (persistString == typeof(OutputForm).ToString())
				return f_Output;
			else if (persistString == typeof(Device_base_cmd).ToString())
				return f_device_base_cmd;
			else return f_message;
		}

		/// <summary>
		/// Builds the command window with eight standard command buttons and docks it at the top.
		/// </summary>
		void CreateButtonForm() {

			f_cmd = new Command_form(this);
			f_cmd.Add_Command_Button(code_Command.Read_unique_identifier);
			f_cmd.Add_Command_Button(code_Command.Read_primary_variable);
			f_cmd.Add_Command_Button(code_Command.Read_dynamic_variables_and_loop_current);
			f_cmd.Add_Command_Button(code_Command.Self_test);
			f_cmd.Add_Command_Button(code_Command.Reset_divice);
			f_cmd.Add_Command_Button(code_Command.Read_current_and_percent);
			f_cmd.Add_Command_Button(code_Command.Start_DAC_fixation);
			f_cmd.Add_Command_Button(code_Command.End_DAC_fixation);
			f_cmd.Show(dockPanel1, DockState.DockTop);
		}

		/// <summary>
		/// Refills the port list and selects the last name returned; with no ports the combo box
		/// text is left as it was.
		/// </summary>
		void RescanPort() {
			toolStripComboBox1.Items.Clear();
			foreach (string s in SerialPort.GetPortNames()) {
				toolStripComboBox1.Items.Add(s);
			}
			if (toolStripComboBox1.Items.Count > 0) {
				toolStripComboBox1.Text = toolStripComboBox1.Items[toolStripComboBox1.Items.Count - 1].ToString();
			}
		}

		/// <summary>
		/// Clicking the combo box rescans, so any earlier choice is replaced by the last port
		/// found.
		/// </summary>
		void ToolStripComboBox1Click(object sender, EventArgs e) {
			RescanPort();
		}

		/// <summary>
		/// Any exception from opening or closing is reported as a failure to open the COM port; the
		/// button image keeps whatever value it had when the exception was thrown.
		/// </summary>
		void ToolStripButton1Click(object sender, EventArgs e) {
			try {
				OpenClosePort();
			} catch {
				MessageBox.Show("Не удалось открыть COM порт!\nПроверьте корректность выбора в настройках!");
			}
		}

		/// <summary>
		/// Toggles the port: opens at the rate chosen by the connection type, or closes it and
		/// tears down every schema-built form.
		/// </summary>
		void OpenClosePort() {
			if (toolStripButton1.Image == im_play) {
				int baud = 1200;
				if (comboBoxTypeConnect.SelectedIndex != 0)
					baud = 115200;
				// The image switches to stop only when OpenPort reports success.
				if (deviceData.OpenPort(toolStripComboBox1.Text,baud)) {				
					toolStripButton1.Image = im_stop;
				}
				else {
					toolStripButton1.Image = im_play;
				}
			} else {
				toolStripButton1.Image = im_play;
				deviceData.ClosePort();
				// The checkbox is unchecked and disabled only if it was checked; an unchecked box
				// stays enabled.
				if (f_device_base_cmd.checkBox1.Checked) {
					f_device_base_cmd.checkBox1.Checked = false;
					f_device_base_cmd.checkBox1.Enabled = false;
				}

				// Clearing the flag and the lists lets the next device identification load a
				// schema again from scratch.
				Form_is_created = false;
				if (f_graphic_form != null)
					f_graphic_form.Close();
				if (f_button_form != null)
					f_button_form.Close();
				foreach (Parameter_form par in form_params_list) {
					par.Close();
				}
				foreach(GridParameter par in grid_param_list){
					par.Close();
				}
				foreach (DynamicVar_form dyn in form_dynamicVar_list) {
					dyn.Close();
				}
				
				f_graphic_form = null;
				f_button_form = null;

				form_params_list.Clear();
				form_dynamicVar_list.Clear();
				grid_param_list.Clear();
			
			}
		}
		
		/// <summary>
		/// Makes one forward pass over the schema XML and builds a form for each recognised
		/// section. Section names match on end tags as well, hence the IsStartElement checks.
		/// Children are read through ReadSubtree, which advances the shared reader, so the outer
		/// loop does not see them again.
		/// </summary>
		void  ReadDeviceSchema(string PathDevice) {
			XmlReader reader = XmlReader.Create(PathDevice);
			while (reader.Read()) {

				if (reader.LocalName == "Graphics") {
					if (reader.IsStartElement()) {
						f_graphic_form = new Graphic_form(this);
						f_graphic_form.Text = "Графики";

						// Each graph form gets a checked View menu item whose Tag "График" is what
						// DefaultHART_ViewMenuItemClick uses to tell it apart from parameter
						// forms.
						f_graphic_form.Show(dockPanel1, DockState.Document);
						ToolStripMenuItem t = new ToolStripMenuItem();
						t.Checked = true;
						t.CheckState = CheckState.Checked;
						t.Name = "graphToolStripMenuItem";
						t.Size = new System.Drawing.Size(152, 22);
						t.Text = "График";
						t.Tag = "График";
						t.Click += new EventHandler(DefaultHART_ViewMenuItemClick);
						viewToolStripMenuItem.DropDownItems.Add(t);
						
						XmlReader readeTagGraph = reader.ReadSubtree();

						while (readeTagGraph.Read()) {
							if (readeTagGraph.LocalName == "Curve") {
								if (readeTagGraph.AttributeCount > 0) {
									string n = "";
									string i = "";
									string tp = "";
									string length = "";
									string color = "";
									string mul = "";

									n = readeTagGraph.GetAttribute("name");
									i = readeTagGraph.GetAttribute("index");
									tp = readeTagGraph.GetAttribute("type");
									length = readeTagGraph.GetAttribute("length");
									color = readeTagGraph.GetAttribute("color");
									mul = readeTagGraph.GetAttribute("mul");

									// Convert.ToInt32 returns 0 for a missing (null) attribute and
									// throws on non-numeric text, which aborts the whole schema
									// read.
									int j = Convert.ToInt32(i);
									int l = Convert.ToInt32(length);
									// The multiplier defaults to 1 when "mul" is absent or empty.
									int mult = 1;
									if (!string.IsNullOrEmpty(mul)) {
										mult = Convert.ToInt32(mul);
									}

									// Without a color attribute the overload without color is
									// used.
									if (color == null) {
										f_graphic_form.Add_Curve(n, tp, mult, j, l);
									} else {
										f_graphic_form.Add_Curve(n, tp, mult, j, l, color);
									}

								}
							}
						}
					}
				}
				//Блок динамических переменных
				if (reader.LocalName == "dinamic_var") {
					if (reader.IsStartElement()) {
						// Each dynamic-variable row is keyed "index;type"; for index "3" and type
						// "float" the key is "3;float". A var without attributes gives an empty
						// name and the key ";".
						DynamicVar_form f_param = new DynamicVar_form(this);
						XmlReader read_internal = reader.ReadSubtree();
						while(read_internal.Read()){
							if (read_internal.LocalName == "var") {
								string n = "";
								string i = "";
								string tp = "";

								if (read_internal.AttributeCount > 0) {
									n = read_internal.GetAttribute("name");
									i = read_internal.GetAttribute("index");
									tp = read_internal.GetAttribute("type");
								}
								f_param.Add_Row(n, i + ";" + tp);
							}
						}
						f_param.Show(dockPanel1, DockState.Document);
						form_dynamicVar_list.Add(f_param);
					}
				}
				if (reader.LocalName == "Parameter") {
					if (reader.IsStartElement()) {
						// Default title used when the element has no attributes; if it has
						// attributes but no "name", GetAttribute returns null.
						string name="Параметры";
						if (reader.AttributeCount > 0) {
							name= reader.GetAttribute("name");
						}												
						Parameter_form f_param = new Parameter_form(this);
						f_param.Text = name;
						XmlReader readeTagParameter = reader.ReadSubtree();
						while (readeTagParameter.Read()) {
							if (readeTagParameter.LocalName == "var") {
								string n = "";
								string i = "";
								string tp = "";
								string dt = "";
								string ro = "";
								bool read = false;

								if (readeTagParameter.AttributeCount > 0) {
									n = readeTagParameter.GetAttribute("name");
									i = readeTagParameter.GetAttribute("index");
									tp = readeTagParameter.GetAttribute("type");
									dt = readeTagParameter.GetAttribute("data");
									ro = readeTagParameter.GetAttribute("readonly");
									// A missing readonly attribute makes the row read-only; when
									// present, only the exact text "true" does. A var with no
									// attributes at all stays writable.
									if (ro != null) {
										if (ro == "true") {
											read = true;
										}
									} else
										read = true;
								}
								//Проверка на свойство enum
								List<string> enum_count = new List<string>();
								// Enum children are collected as "name.index" pairs, e.g. name
								// "Off" index "0" gives "Off.0".
								XmlReader readeTagParameter2 = readeTagParameter.ReadSubtree();
								while (readeTagParameter2.Read()) {
									if (readeTagParameter2.LocalName == "enums") {
										if (readeTagParameter2.AttributeCount > 0) {
											string value = "";
											string key = "";
											value = readeTagParameter2.GetAttribute("name");
											key = readeTagParameter2.GetAttribute("index");
											string param = value + "." + key;
											enum_count.Add(param);
										}
									}
								}

								if (enum_count.Count == 0) {
									f_param.Add_Row(n, dt, i + ";" + tp, read);
								} else {
									// Pairs are joined with "!", e.g. "Off.0!On.1"; the row is
									// added with this string only when at least one enum was
									// found.
									string s="";
									for (int ds = 0; ds < enum_count.Count; ds++) {
										if (ds < enum_count.Count - 1) {
											s = s + enum_count[ds] + "!";
										} else {
											s += enum_count[ds];
										}
									}
									f_param.Add_Row(n, dt, i + ";" + tp, read, s);

								}
							}
						}
						f_param.Show(dockPanel1, DockState.Document);
						form_params_list.Add(f_param);
						
						// The menu item's Tag holds the form's position in form_params_list as a
						// string, which DefaultHART_ViewMenuItemClick parses back to an index.
						ToolStripMenuItem t = new ToolStripMenuItem();
						t.Checked = true;
						t.CheckState = CheckState.Checked;
						t.Name = "param"+(form_params_list.Count-1).ToString();
						t.Size = new System.Drawing.Size(152, 22);
						t.Text = f_param.Text;
						t.Tag = (form_params_list.Count-1).ToString();
						t.Click += new EventHandler(DefaultHART_ViewMenuItemClick);
						viewToolStripMenuItem.DropDownItems.Add(t);

					}
				}
				if (reader.LocalName == "Grid_Parameter") {
					if (reader.IsStartElement()) {
						GridParameter f_param = new GridParameter(this);
						string name = "Параметры";
						if (reader.AttributeCount > 0) {
							name = reader.GetAttribute("name");
						}
						f_param.Text = name;
						// This form is shown and listed before its columns and rows are added.
						f_param.Show(dockPanel1, DockState.Document);
						grid_param_list.Add(f_param);
						XmlReader readeTagParameter = reader.ReadSubtree();
						while (readeTagParameter.Read()) {
							if (readeTagParameter.LocalName == "column") {
								if (readeTagParameter.AttributeCount > 0) {
									string value = "";
									value = readeTagParameter.GetAttribute("name");
									f_param.AddColumn(value);
									
								}
							}
							if (readeTagParameter.LocalName == "row") {
								XmlReader readeTagParameter2 = readeTagParameter.ReadSubtree();
								List<string> param = new List<string>();
								while (readeTagParameter2.Read()) {
									if (readeTagParameter2.LocalName == "var") {
										if (readeTagParameter2.AttributeCount > 0) {
											string i = "";
											string tp = "";
											string dt = "";
											string ro = "";

											i = readeTagParameter2.GetAttribute("index");
											tp = readeTagParameter2.GetAttribute("type");
											dt = readeTagParameter2.GetAttribute("data");
											ro = readeTagParameter2.GetAttribute("readonly");
											// Each cell is encoded "index;type;data;readonly";
											// absent attributes become empty fields, e.g.
											// "5;int;;".
											string n = i + ";" + tp + ";" + dt + ";" + ro;
											param.Add(n);
										}
									}
								}

								// A row element with no var children adds nothing.
								if (param.Count > 0)
									f_param.AddRows(param.ToArray());
							}
						}

					}
				}
				if (reader.LocalName == "InternalProgramm") {
					if (reader.IsStartElement()) {
						f_button_form = new ButtonFunctionForm(this);
						f_button_form.Text = "Внутренние программы";
						// Docked to the right of the base command window's pane, taking a quarter
						// of its space.
						f_button_form.Show(f_device_base_cmd.Pane, DockAlignment.Right, 0.25);
						XmlReader readeTagParameter = reader.ReadSubtree();
						while (readeTagParameter.Read()) {
							if (readeTagParameter.LocalName == "Programm") {
								if (readeTagParameter.AttributeCount > 0) {
									string n = "";
									string c = "";
									string d = "";
									n = readeTagParameter.GetAttribute("name");
									c = readeTagParameter.GetAttribute("code");
									d = readeTagParameter.GetAttribute("description");
									XmlReader readeTagParameter2 = readeTagParameter.ReadSubtree();
									string param_name = "";
									string param_tp = "";
									string param_dt = "";
									List<string> param_list = new List<string>();
									while (readeTagParameter2.Read()) {
										if (readeTagParameter2.LocalName == "Params") {
											if (readeTagParameter2.AttributeCount > 0) {
												// If a Params element has no attributes, the name,
												// type and data from the previous Params are reused.
												param_name = readeTagParameter2.GetAttribute("name");
												param_tp = readeTagParameter2.GetAttribute("type");
												param_dt = readeTagParameter2.GetAttribute("data");
											}
											//Проверка на перечисления
											List<string> enum_count = new List<string>();
											XmlReader readeTagParameter3 = readeTagParameter2.ReadSubtree();
											while (readeTagParameter3.Read()) {
												if (readeTagParameter3.LocalName == "enums") {
													if (readeTagParameter3.AttributeCount > 0) {
														string value = "";
														string key = "";
														value = readeTagParameter3.GetAttribute("name");
														key = readeTagParameter3.GetAttribute("index");
														string param = value + "." + key;
														enum_count.Add(param);
													}
												}
											}
											if (enum_count.Count == 0) {
												// A parameter is encoded "name,type,data", followed
												// by ",enums" when enum children exist, e.g.
												// "mode,byte,0,Off.0!On.1".
												string param = param_name + "," + param_tp + "," + param_dt;
												param_list.Add(param); ;
											} else {
												string s = "";
												for (int ds = 0; ds < enum_count.Count; ds++) {
													if (ds < enum_count.Count - 1) {
														s = s + enum_count[ds] + "!";
													} else {
														s += enum_count[ds];
													}
												}
												string param = param_name + "," + param_tp + "," + param_dt + "," + s;
												param_list.Add(param);

											}
										}
									}
									if (param_list.Count == 0) {
										// The code attribute must parse as 0 to 255; anything else
										// throws while converting to byte.
										f_button_form.Add_Command_Button(n, d, Convert.ToByte(c));
									} else {
										// Parameters are joined with "#"; a program with none gets
										// the overload without a parameter string.
										string s = "";
										for (int ds = 0; ds < param_list.Count; ds++) {
											if (ds < param_list.Count - 1) {
												s = s + param_list[ds] + "#";
											} else {
												s += param_list[ds];
											}
										}
										f_button_form.Add_Command_Button(n, d, Convert.ToByte(c), s);
									}
								}
							}
						}
					}
				}

				//Выбор списка переменных для девайса
				if (reader.LocalName == "Hart_vars") {
					// Clears the variable list on every Hart_vars node. On a start tag the list is
					// refilled from "vars" children; otherwise the four defaults PV, SV, TV and QV
					// are added at indexes 0 to 3. VarListUpdate runs in either case.
					this.f_device_base_cmd.VarListClear();
					if (reader.IsStartElement()) {
						XmlReader readeTagParameter2 = reader.ReadSubtree();
						while (readeTagParameter2.Read()) {
							if (readeTagParameter2.LocalName == "vars") {
								if (readeTagParameter2.AttributeCount > 0) {
									string name = "";
									string indx = "";
									name = readeTagParameter2.GetAttribute("name");
									indx = readeTagParameter2.GetAttribute("index");
									int interval = Convert.ToInt32(indx);
									this.f_device_base_cmd.VarListAdd(name, interval);
								}
							}
						}
					}
					else{
						this.f_device_base_cmd.VarListAdd("PV",0);
						this.f_device_base_cmd.VarListAdd("SV", 1);
						this.f_device_base_cmd.VarListAdd("TV", 2);
						this.f_device_base_cmd.VarListAdd("QV", 3);
					}
					this.f_device_base_cmd.VarListUpdate();
				}
			}
			reader.Close();
		}

		/// <summary>
		/// Looks in the DDS folder next to the executable for a schema named after the device type
		/// as two uppercase hex digits, e.g. 26 gives "1A.dds". Only the first match is read, and
		/// only while Form_is_created is false. The comparison is exact and case-sensitive.
		/// </summary>
		public void OpenDeviceForm(int Type_Device) {
			string PathDevice = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\DDS";
			DirectoryInfo dir = new DirectoryInfo(PathDevice);
			foreach(FileInfo fi in dir.GetFiles()) {
				if (fi.Name == Type_Device.ToString("X2") + ".dds") {
					if (!Form_is_created) {
						Form_is_created = true;
						ReadDeviceSchema(PathDevice + "\\" + fi.Name);
					}
					break;
				}
					
			}
		}
		
		/// <summary>
		/// Same lookup as above, but the name joins type and subtype, each as two uppercase hex
		/// digits; type 26 and subtype 3 give "1A03.dds".
		/// </summary>
		public void OpenDeviceForm(int Type_Device,int Device_under_type) {
			string PathDevice = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\DDS";
			DirectoryInfo dir = new DirectoryInfo(PathDevice);
			foreach(FileInfo fi in dir.GetFiles()) {
				string name = Type_Device.ToString("X2")+Device_under_type.ToString("X2") + ".dds";
				if (fi.Name == name) {
					if (!Form_is_created) {
						Form_is_created = true;
						ReadDeviceSchema(PathDevice + "\\" + fi.Name);
					}
					break;
				}
			}
		}
		
		
		/// <summary>
		/// True only for text that parses as a 32-bit integer.
		/// </summary>
		bool IsNumeric(string Text) {
			int n;
			return int.TryParse(Text, out n);
		}

		/// <summary>
		/// Recomputes the top dock fraction so the top area keeps about 80 pixels; a zero height is
		/// skipped to avoid dividing by zero.
		/// </summary>
		void MainFormSizeChanged(object sender, EventArgs e) {
			if (this.dockPanel1.Height > 0) {
				this.dockPanel1.DockTopPortion = 80.0 / this.dockPanel1.Height;
			}
		}

		/// <summary>
		/// Reads PortName from FormSettings/PortSettings under the first DockPanel element; a
		/// PortSettings with no attributes is skipped, and a missing PortName is ignored.
		/// </summary>
		void Load_SettingsProgramm(string PathSett) {
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(PathSett);
			XmlNodeList parentNode = xmlDoc.GetElementsByTagName("DockPanel");

			foreach(XmlNode node in parentNode[0]) {
				if (node.Name == "FormSettings") {
					foreach (XmlNode child in node) {
						if (child.Name == "PortSettings") {
							if (child.Attributes.Count < 1)
								continue;
							try {
								toolStripComboBox1.Text = child.Attributes.GetNamedItem("PortName").InnerText.ToString();
							} catch {

							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Reloads the layout file and sets PortName in every existing FormSettings/PortSettings
		/// node. If there is no FormSettings element, it appends one with a PortSettings child
		/// carrying the current port, then saves the file.
		/// </summary>
		void Save_SettingsProgramm(string PathSettings) {

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(PathSettings);
			XmlNodeList parentNode = xmlDoc.GetElementsByTagName("DockPanel");
			bool ExistNode = false;
			foreach(XmlNode node in parentNode[0]) {
				if (node.Name == "FormSettings") {
					
					ExistNode = true;
					foreach (XmlNode child in node) {
						if (child.Name == "PortSettings") {
							child.Attributes.GetNamedItem("PortName").InnerText = toolStripComboBox1.Text;

						}
					}
				}
			}
			if(!ExistNode) {
				XmlNode xmlsett = xmlDoc.CreateElement("FormSettings");
				XmlNode xmlport = xmlDoc.CreateElement("PortSettings");
				XmlAttribute xmlport_att = xmlDoc.CreateAttribute("PortName");
				xmlport_att.Value = toolStripComboBox1.Text;
				xmlport.Attributes.Append(xmlport_att);
				xmlsett.AppendChild(xmlport);
				parentNode[0].AppendChild(xmlsett);
			}
			xmlDoc.Save(PathSettings);
		}

		/// <summary>
		/// Shows a notice while the program stops polling, closes the port and writes the settings
		/// file.
		/// </summary>
		void MainFormFormClosing(object sender, FormClosingEventArgs e) {

			MessageBeforeClose mb = new MessageBeforeClose();
			mb.Show();
			mb.Update();

			f_device_base_cmd.timerPoolDistance.Enabled = false;
			// Blocks the UI thread for one timer interval in milliseconds after stopping the
			// timer, before the port is closed.
			Thread.Sleep(f_device_base_cmd.timerPoolDistance.Interval);
			deviceData.ClosePort();
			string PathSettings = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Settings.config";
			// SaveAsXml rewrites the file with the dock layout, so Save_SettingsProgramm must run
			// after it; run first, the port name would be overwritten.
			this.dockPanel1.SaveAsXml(PathSettings);
		
			Save_SettingsProgramm(PathSettings);

			mb.Close();
		}
		
		/// <summary>
		/// Toggles the base command window. Closing disposes it, so reopening builds a new instance
		/// and replaces f_device_base_cmd; the new instance does not get the schema's variable
		/// list.
		/// </summary>
		void BaseHARTToolStripMenuItemClick(object sender, EventArgs e) {
			if (baseHARTToolStripMenuItem.Checked) {
				f_device_base_cmd.Close();
				baseHARTToolStripMenuItem.Checked = false;
			} else {
				f_device_base_cmd = new Device_base_cmd(this);

				f_device_base_cmd.Show(dockPanel1, DockState.DockLeft);
				baseHARTToolStripMenuItem.Checked = true;
			}
		}
	
		/// <summary>
		/// Shows or hides a schema-built form: Tag "График" selects the graph form, and any other
		/// Tag is parsed as an index into form_params_list.
		/// </summary>
		void DefaultHART_ViewMenuItemClick(object sender, EventArgs e) {
			ToolStripMenuItem t = (ToolStripMenuItem)sender;
			if (t.Checked) {
				if (t.Tag.ToString() == "График") {
					f_graphic_form.Hide();
					t.Checked = false;
				} else {
					int index = Convert.ToInt32(t.Tag.ToString());
					form_params_list[index].Hide();
					t.Checked = false;
				}
			} else {
				if (t.Tag.ToString() == "График") {
					f_graphic_form.Show(dockPanel1, DockState.Document);
					t.Checked = true;
				} else {
					int index = Convert.ToInt32(t.Tag.ToString());
					form_params_list[index].Show(dockPanel1, DockState.Document);
					t.Checked = true;
				}
			}
		}

		/// <summary>
		/// Colors one status label per _STATUS_1 bit: set bits turn MAL red, CS yellow and the rest
		/// green, and clear bits turn gray. With only DEVICE_FAILED and COLD_START set, MAL is red,
		/// CS is yellow and the other six are gray.
		/// </summary>
		public void UpdateDeviceStatus(byte Status) {
			if ((Status & (int)_STATUS_1.DEVICE_FAILED) != 0) {
				tslMAL.BackColor = Color.Red;
			} else {
				tslMAL.BackColor = Color.LightGray;
			}
			
			if ((Status & (int)_STATUS_1.CONFIG_CHANGED) != 0) {
				tslCfgC.BackColor = Color.ForestGreen;
			} else {
				tslCfgC.BackColor = Color.LightGray;
			}
			
			if ((Status & (int)_STATUS_1.COLD_START) != 0) {
				tslCS.BackColor = Color.Yellow;
			} else {
				tslCS.BackColor = Color.LightGray;
			}
			
			if ((Status & (int)_STATUS_1.MORE_STATUS) != 0) {
				tslMSA.BackColor = Color.ForestGreen;
			} else {
				tslMSA.BackColor = Color.LightGray;
			}

			if ((Status & (int)_STATUS_1.ANALOG_FIXED) != 0) {
				tslLCF.BackColor = Color.ForestGreen;
			} else {
				tslLCF.BackColor = Color.LightGray;
			}

			if ((Status & (int)_STATUS_1.ANALOG_STURATE) != 0) {
				tslLCS.BackColor = Color.ForestGreen;
			} else {
				tslLCS.BackColor = Color.LightGray;
			}

			if ((Status & (int)_STATUS_1.SV_OUT_OF_RANGE) != 0) {
				tslVout.BackColor = Color.ForestGreen;
			} else {
				tslVout.BackColor = Color.LightGray;
			}

			if ((Status & (int)_STATUS_1.PV_OUT_OF_RANGE) != 0) {
				tslPVout.BackColor = Color.ForestGreen;
			} else {
				tslPVout.BackColor = Color.LightGray;
			}
	
		}

		/// <summary>
		/// Reads the chosen schema regardless of Form_is_created and leaves the flag unchanged, so
		/// its forms are added to the lists next to any already built.
		/// </summary>
		void OpenschemasToolStripMenuItemClick(object sender, EventArgs e) {
			openFileDialog1.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			if(openFileDialog1.ShowDialog() == DialogResult.OK) {
				ReadDeviceSchema(openFileDialog1.FileName);
			}

		}

		void CalibLengthToolStripMenuItemClick(object sender, EventArgs e) {
			// Disposed after use: under Mono a closed dialog left undisposed keeps Application.Run
			// going once the main window is closed.
			using (CalibLengthForm f = new CalibLengthForm(this))
				f.ShowDialog(this);
		}

		void TslMALMouseMove(object sender, MouseEventArgs e) {
		}

    }
}
