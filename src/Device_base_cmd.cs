/*
 * Reads a HART device and shows its generic parameters, writes back only the groups the user
 * edited, assigns device variables to PV through QV, and polls the dynamic values once a second.
 * UpdateData fills the boxes and records each editable box's shown text in Tag. ButtonWriteClick
 * compares against these Tags, builds a list of commands and runs it on a progress window's
 * worker, which then calls UpdateData again on the UI thread. Polling and the assignment write run
 * on ThreadClass threads. All device exchanges from this panel take the exchange lock, so only one
 * runs at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer
{
	/// <summary>
	/// Base HART panel: reads the device, shows and writes generic_device_params, assigns the
	/// dynamic variables and runs the dynamic polling. Each editable box keeps in its Tag the text
	/// the last UpdateData showed, so a group is written only when its text was changed.
	/// </summary>
	public class Device_base_cmd : DockContent
	{
		/// <summary>
		/// Supplies deviceData, the f_cmd commands, the dynamic variable forms and labelDynamicVar.
		/// It is set once in the constructor.
		/// </summary>
		MainForm main;
		Progress_form progressF;
		// Device variable indices (Hart_vars), in the item order of the PV, SV, TV and QV lists.
		List<int> var_index = new List<int>();
		// Write commands of the changed groups, run by the progress window's worker.
		List<MethodInvoker> write_cmds = new List<MethodInvoker>();
		// A polling tick runs in the background; the next tick is skipped until it has finished.
		volatile bool pool_busy = false;
		// The port serves one exchange at a time: polling, writes and assignments take turns.
		object exchange = new object();

		private Button buttonRead;
		private Button buttonWrite;
		/// <summary>
		/// Stays disabled until the first UpdateData. Toggling it starts or stops the polling
		/// timer.
		/// </summary>
		public CheckBox checkBox1;
		private GroupBox groupBox1;
		private Label labelTag;
		private TextBox textBoxTag;
		private Label labelDescriptor;
		private TextBox textBoxDescriptor;
		private Label labelDate;
		private TextBox textBoxDate;
		private Label labelMessage;
		private TextBox textBoxMessage;
		private Label labelLongTag;
		private TextBox textBoxLongTag;
		private Label labelManufacturer;
		private TextBox textBoxManufacturer;
		private Label labelDeviceType;
		private TextBox textBoxDeviceType;
		private Label labelSerial;
		private TextBox textBoxSerial;
		private Label labelAssembly;
		private TextBox textBoxAssembly;
		private Label labelHardware;
		private TextBox textBoxHardware;
		private Label labelSoftware;
		private TextBox textBoxSoftware;
		private Label labelConfigCount;
		private TextBox textBoxConfigCount;
		private GroupBox groupBox2;
		private Label labelPollingAddress;
		private TextBox textBoxPollingAddress;
		private Label labelLoopCurrent;
		private CheckBox checkBoxLoopCurrent;
		private Label labelAlarm;
		private TextBox textBoxAlarm;
		private GroupBox groupBox3;
		private Label labelUnits;
		private TextBox textBoxUnits;
		private Label labelUpperRange;
		private TextBox textBoxUpperRange;
		private Label labelLowerRange;
		private TextBox textBoxLowerRange;
		private Label labelDamping;
		private TextBox textBoxDamping;
		private GroupBox groupBox4;
		private Label labelLimitUnits;
		private TextBox textBoxLimitUnits;
		private Label labelUpperLimit;
		private TextBox textBoxUpperLimit;
		private Label labelLowerLimit;
		private TextBox textBoxLowerLimit;
		private Label labelMinDamping;
		private TextBox textBoxMinDamping;
		private GroupBox groupBox5;
		private Label labelCurrent;
		private TextBox textBoxCurrent;
		private Label labelPercent;
		private TextBox textBoxPercent;
		private Label labelAssign;
		private Label labelValue;
		private Label labelUnit;
		private Label labelPV;
		private ComboBox comboBoxPV;
		private TextBox textBoxPV;
		private TextBox textBoxPVUnit;
		private Label labelSV;
		private ComboBox comboBoxSV;
		private TextBox textBoxSV;
		private TextBox textBoxSVUnit;
		private Label labelTV;
		private ComboBox comboBoxTV;
		private TextBox textBoxTV;
		private TextBox textBoxTVUnit;
		private Label labelQV;
		private ComboBox comboBoxQV;
		private TextBox textBoxQV;
		private TextBox textBoxQVUnit;
		/// <summary>
		/// The interval is set to 1000 ms in InitializeComponent. The timer is enabled only through
		/// checkBox1.
		/// </summary>
		public System.Windows.Forms.Timer timerPoolDistance;
		private System.ComponentModel.IContainer components = null;

		public Device_base_cmd(MainForm mains)
		{
			InitializeComponent();
			main = mains;
		}

		void ButtonReadClick(object sender, EventArgs e)
		{
			main.deviceData.Read_Generic_Data_Device();
		}

		/// <summary>
		/// Shows generic_device_params; called when a read or a write has finished.
		/// </summary>
		public void UpdateData()
		{
			_GENERIC_DEVICE_DATA p = main.deviceData.generic_device_params;
			// Editable boxes go through SetField so their Tag holds the shown text. Read-only
			// boxes set only Text, because they are never compared.
			SetField(textBoxTag, p.TAG.TrimEnd());
			SetField(textBoxDescriptor, p.DESCRIPTION.TrimEnd());
			SetField(textBoxDate, p.date.ToString("dd.MM.yyyy"));
			SetField(textBoxMessage, p.MESSAGE.TrimEnd());
			// Only the long tag also drops NUL padding. The other strings lose only trailing white
			// space.
			SetField(textBoxLongTag, p.LONG_TAG.TrimEnd(' ', '\0'));
			// Shown as four hex digits, for example 0x1A becomes "001A".
			textBoxManufacturer.Text = p.ManufacturerCode.ToString("X4");
			textBoxDeviceType.Text = p.DeviceType.ToString("X4");
			textBoxSerial.Text = p.SerialNumber.ToString();
			SetField(textBoxAssembly, p.AssemblyNumber.ToString());
			textBoxHardware.Text = p.Hardware_Vers.ToString();
			textBoxSoftware.Text = p.Software_Vers.ToString();
			textBoxConfigCount.Text = p.ConfigChangeCount.ToString();

			SetField(textBoxPollingAddress, p.PollingAddres.ToString());
			checkBoxLoopCurrent.Checked = p.CurrentEna;
			// A boxed bool is kept here. ButtonWriteClick compares it with Equals to detect a
			// toggled checkbox.
			checkBoxLoopCurrent.Tag = p.CurrentEna;
			SetField(textBoxAlarm, p.AlarmCode.ToString());

			SetField(textBoxUnits, p.PVunitsRange.ToString());
			SetField(textBoxUpperRange, FloatText(p.PV_UpperRange));
			SetField(textBoxLowerRange, FloatText(p.PV_LowerRange));
			SetField(textBoxDamping, FloatText(p.PV_Dempfing));
			textBoxLimitUnits.Text = p.PVunits_Limit.ToString();
			textBoxUpperLimit.Text = FloatText(p.PV_UpperLimit);
			textBoxLowerLimit.Text = FloatText(p.PV_LowerLimit);
			textBoxMinDamping.Text = FloatText(p.PV_MinimalDempfLimit);

			UpdateDynamicValues();
			// Writing and polling become available only after data has been shown. Until then the
			// Tags are still null, and Changed would report every box as edited.
			buttonWrite.Enabled = true;
			checkBox1.Enabled = true;
		}

		/// <summary>
		/// Loop current, percent of range and PV..QV with their unit codes (command 3 when polling).
		/// </summary>
		void UpdateDynamicValues()
		{
			_GENERIC_DEVICE_DATA p = main.deviceData.generic_device_params;
			textBoxCurrent.Text = FloatText(p.Current);
			textBoxPercent.Text = FloatText(p.Pircent);
			textBoxPV.Text = FloatText(p.PV_value);
			textBoxSV.Text = FloatText(p.SV_value);
			textBoxTV.Text = FloatText(p.TV_value);
			textBoxQV.Text = FloatText(p.QV_value);
			textBoxPVUnit.Text = p.PV_unit_code.ToString();
			textBoxSVUnit.Text = p.SV_unit_code.ToString();
			textBoxTVUnit.Text = p.TV_unit_code.ToString();
			textBoxQVUnit.Text = p.QV_unit_code.ToString();
		}

		void SetField(TextBox box, string text)
		{
			box.Text = text;
			box.Tag = text;
		}

		bool Changed(TextBox box)
		{
			return box.Text != (string)box.Tag;
		}

		string FloatText(float value)
		{
			// The text uses the current culture and then turns '.' into ',', so 4.25 shows as
			// "4,25" in any culture. TextFloat reverses this.
			return value.ToString().Replace('.', ',');
		}

		float TextFloat(string text)
		{
			// "4,25" becomes "4.25" and parses as 4.25. Empty or non-numeric text throws
			// FormatException, which ButtonWriteClick catches.
			return Single.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Changed groups go into generic_device_params and are each written by their own command;
		/// what the device echoed is shown afterwards.
		/// </summary>
		void ButtonWriteClick(object sender, EventArgs e)
		{
			// Values are parsed into a copy, so a bad entry changes nothing.
			_GENERIC_DEVICE_DATA p = main.deviceData.generic_device_params;
			// Each command sends its whole group. For example, editing only the tag also resends
			// the descriptor and the date. A failed Convert or Parse call, such as "300" given to
			// ToByte, lands in the catch block before anything is stored.
			write_cmds.Clear();
			try
			{
				if (Changed(textBoxMessage))
				{
					p.MESSAGE = textBoxMessage.Text;
					write_cmds.Add(main.f_cmd.Command_17_Write_Message);
				}
				if (Changed(textBoxTag) || Changed(textBoxDescriptor) || Changed(textBoxDate))
				{
					p.TAG = textBoxTag.Text;
					p.DESCRIPTION = textBoxDescriptor.Text;
					// Accepts one- or two-digit day and month, so the "dd.MM.yyyy" text from
					// UpdateData parses back.
					p.date = DateTime.ParseExact(textBoxDate.Text, "d.M.yyyy", CultureInfo.InvariantCulture);
					write_cmds.Add(main.f_cmd.Command_18_Write_TAG_DESCR_DATE);
				}
				if (Changed(textBoxAssembly))
				{
					p.AssemblyNumber = Convert.ToUInt32(textBoxAssembly.Text);
					write_cmds.Add(main.f_cmd.Command_19_Write_AssemblyNum);
				}
				if (Changed(textBoxLongTag))
				{
					p.LONG_TAG = textBoxLongTag.Text;
					write_cmds.Add(main.f_cmd.Command_22_Write_LongTag);
				}
				if (Changed(textBoxPollingAddress) || !checkBoxLoopCurrent.Checked.Equals(checkBoxLoopCurrent.Tag))
				{
					p.PollingAddres = Convert.ToByte(textBoxPollingAddress.Text);
					p.CurrentEna = checkBoxLoopCurrent.Checked;
					write_cmds.Add(main.f_cmd.Command_6_Write_PollingAddres);
				}
				if (Changed(textBoxDamping))
				{
					p.PV_Dempfing = TextFloat(textBoxDamping.Text);
					write_cmds.Add(main.f_cmd.Command_34_Write_DUMPING_VALUE);
				}
				if (Changed(textBoxUnits) || Changed(textBoxUpperRange) || Changed(textBoxLowerRange))
				{
					p.PVunitsRange = Convert.ToByte(textBoxUnits.Text);
					p.PV_UpperRange = TextFloat(textBoxUpperRange.Text);
					p.PV_LowerRange = TextFloat(textBoxLowerRange.Text);
					write_cmds.Add(main.f_cmd.Command_35_Write_PV_RANGE_VALUE);
				}
				if (Changed(textBoxAlarm))
				{
					p.AlarmCode = Convert.ToByte(textBoxAlarm.Text);
					write_cmds.Add(main.f_cmd.Command_100_Write_PV_ALARMCODE);
				}
			}
			catch
			{
				MessageBox.Show("Неверное значение в поле записи!");
				return;
			}
			// With nothing changed, nothing is sent and no progress window opens.
			if (write_cmds.Count == 0)
				return;
			main.deviceData.generic_device_params = p;
			// UpdateData enables the button again when the write has finished.
			buttonWrite.Enabled = false;

			progressF = new Progress_form();
			progressF.Show();
			// The maximum equals the number of commands, and Workflow_Write reports i + 1 after
			// each command.
			progressF.Set_new_Max(write_cmds.Count);
			progressF.BackgroundFunction = Workflow_Write;
			progressF.Start_Process();
		}

		/// <summary>
		/// The write commands exchange with the device synchronously, so they run on the progress
		/// window's worker.
		/// </summary>
		void Workflow_Write(BackgroundWorker background)
		{
			background.ReportProgress(0, "Запись настроек прибора");
			// The lock is held for the whole list, so a polling tick or an assignment write waits
			// until every queued command has finished. Cancellation is checked only between
			// commands.
			lock (exchange)
			{
				for (int i = 0; i < write_cmds.Count; i++)
				{
					if (background.CancellationPending)
						break;
					write_cmds[i]();
					background.ReportProgress(i + 1);
				}
			}
			// UpdateData touches controls, so it is marshalled to the UI thread. It runs even
			// after a cancellation, refreshing the Tags so the fields count as unchanged and
			// enabling the write button again.
			main.Invoke(new EventHandler(delegate (object o, EventArgs s)
			{
				UpdateData();
			}));
		}

		public void VarListClear()
		{
			// var_index and the four item lists are kept parallel: item k in each combo maps to
			// var_index[k]. Clear and Add must therefore always change all five together.
			var_index.Clear();
			comboBoxPV.Items.Clear();
			comboBoxSV.Items.Clear();
			comboBoxTV.Items.Clear();
			comboBoxQV.Items.Clear();
		}

		public void VarListAdd(string name, int index)
		{
			var_index.Add(index);
			comboBoxPV.Items.Add(name);
			comboBoxSV.Items.Add(name);
			comboBoxTV.Items.Add(name);
			comboBoxQV.Items.Add(name);
		}

		/// <summary>
		/// Selects the variables assigned to PV, SV, TV and QV (PV_index .. QV_index).
		/// </summary>
		public void VarListUpdate()
		{
			// IndexOf returns -1 for a variable that is not listed, which leaves that combo with
			// no selection.
			comboBoxPV.SelectedIndex = var_index.IndexOf(main.deviceData.generic_device_params.PV_index);
			comboBoxSV.SelectedIndex = var_index.IndexOf(main.deviceData.generic_device_params.SV_index);
			comboBoxTV.SelectedIndex = var_index.IndexOf(main.deviceData.generic_device_params.TV_index);
			comboBoxQV.SelectedIndex = var_index.IndexOf(main.deviceData.generic_device_params.QV_index);
		}

		/// <summary>
		/// The user's choice is written with command 51 in the background; Command_51 shows the
		/// device's echo through VarListUpdate.
		/// </summary>
		void ComboBoxVarSelectionChangeCommitted(object sender, EventArgs e)
		{
			// One handler serves all four combos and sends all four assignments together. A combo
			// with no selection keeps its current index. SelectionChangeCommitted fires only on
			// user changes, so the programmatic selections made by VarListUpdate do not start
			// another write.
			if (comboBoxPV.SelectedIndex >= 0)
				main.deviceData.generic_device_params.PV_index = (byte)var_index[comboBoxPV.SelectedIndex];
			if (comboBoxSV.SelectedIndex >= 0)
				main.deviceData.generic_device_params.SV_index = (byte)var_index[comboBoxSV.SelectedIndex];
			if (comboBoxTV.SelectedIndex >= 0)
				main.deviceData.generic_device_params.TV_index = (byte)var_index[comboBoxTV.SelectedIndex];
			if (comboBoxQV.SelectedIndex >= 0)
				main.deviceData.generic_device_params.QV_index = (byte)var_index[comboBoxQV.SelectedIndex];
			ThreadClass thread = new ThreadClass();
			thread.BackgroundFunction = Write_Assigments;
			thread.Start_Process();
		}

		void Write_Assigments()
		{
			lock (exchange)
			{
				main.f_cmd.Command_51_Write_Dynamic_Var_Assigments();
			}
		}

		void CheckBox1CheckedChanged(object sender, EventArgs e)
		{
			timerPoolDistance.Enabled = checkBox1.Checked;
			main.labelDynamicVar.Visible = checkBox1.Checked;
		}

		void TimerPoolDistanceTick(object sender, EventArgs e)
		{
			// The WinForms timer ticks on the UI thread. Setting pool_busy before the thread
			// starts makes a tick that arrives during a slow exchange return at once.
			if (pool_busy)
				return;
			pool_busy = true;
			ThreadClass thread = new ThreadClass();
			thread.BackgroundFunction = Workflow_Pool;
			thread.Start_Process();
		}

		/// <summary>
		/// One polling tick: command 3 (loop current and PV..QV), then the dynamic variable panels.
		/// </summary>
		void Workflow_Pool()
		{
			try
			{
				lock (exchange)
				{
					main.f_cmd.Command_3_ReadDynamicVar_and_Current();
					foreach (DynamicVar_form dyn in main.form_dynamicVar_list)
					{
						// The dynamic variable forms are updated inside the same lock, so their
						// work falls in this polling turn.
						dyn.UpdateValues();
					}
				}
				// Invoke waits until the UI thread has shown the values, so pool_busy is cleared
				// only after that. The finally block clears it even if a command throws.
				main.Invoke(new EventHandler(delegate (object o, EventArgs s)
				{
					UpdateDynamicValues();
				}));
			}
			finally
			{
				pool_busy = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// components owns timerPoolDistance, so disposing the panel also disposes the
				// timer.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tag, descriptor, message, long tag and date boxes are capped by MaxLength at 8, 16,
		/// 32, 32 and 10 characters. Values that ButtonWriteClick never writes use read-only boxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonRead = new Button();
			this.buttonWrite = new Button();
			this.checkBox1 = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.labelTag = new Label();
			this.textBoxTag = new TextBox();
			this.labelDescriptor = new Label();
			this.textBoxDescriptor = new TextBox();
			this.labelDate = new Label();
			this.textBoxDate = new TextBox();
			this.labelMessage = new Label();
			this.textBoxMessage = new TextBox();
			this.labelLongTag = new Label();
			this.textBoxLongTag = new TextBox();
			this.labelManufacturer = new Label();
			this.textBoxManufacturer = new TextBox();
			this.labelDeviceType = new Label();
			this.textBoxDeviceType = new TextBox();
			this.labelSerial = new Label();
			this.textBoxSerial = new TextBox();
			this.labelAssembly = new Label();
			this.textBoxAssembly = new TextBox();
			this.labelHardware = new Label();
			this.textBoxHardware = new TextBox();
			this.labelSoftware = new Label();
			this.textBoxSoftware = new TextBox();
			this.labelConfigCount = new Label();
			this.textBoxConfigCount = new TextBox();
			this.groupBox2 = new GroupBox();
			this.labelPollingAddress = new Label();
			this.textBoxPollingAddress = new TextBox();
			this.labelLoopCurrent = new Label();
			this.checkBoxLoopCurrent = new CheckBox();
			this.labelAlarm = new Label();
			this.textBoxAlarm = new TextBox();
			this.groupBox3 = new GroupBox();
			this.labelUnits = new Label();
			this.textBoxUnits = new TextBox();
			this.labelUpperRange = new Label();
			this.textBoxUpperRange = new TextBox();
			this.labelLowerRange = new Label();
			this.textBoxLowerRange = new TextBox();
			this.labelDamping = new Label();
			this.textBoxDamping = new TextBox();
			this.groupBox4 = new GroupBox();
			this.labelLimitUnits = new Label();
			this.textBoxLimitUnits = new TextBox();
			this.labelUpperLimit = new Label();
			this.textBoxUpperLimit = new TextBox();
			this.labelLowerLimit = new Label();
			this.textBoxLowerLimit = new TextBox();
			this.labelMinDamping = new Label();
			this.textBoxMinDamping = new TextBox();
			this.groupBox5 = new GroupBox();
			this.labelCurrent = new Label();
			this.textBoxCurrent = new TextBox();
			this.labelPercent = new Label();
			this.textBoxPercent = new TextBox();
			this.labelAssign = new Label();
			this.labelValue = new Label();
			this.labelUnit = new Label();
			this.labelPV = new Label();
			this.comboBoxPV = new ComboBox();
			this.textBoxPV = new TextBox();
			this.textBoxPVUnit = new TextBox();
			this.labelSV = new Label();
			this.comboBoxSV = new ComboBox();
			this.textBoxSV = new TextBox();
			this.textBoxSVUnit = new TextBox();
			this.labelTV = new Label();
			this.comboBoxTV = new ComboBox();
			this.textBoxTV = new TextBox();
			this.textBoxTVUnit = new TextBox();
			this.labelQV = new Label();
			this.comboBoxQV = new ComboBox();
			this.textBoxQV = new TextBox();
			this.textBoxQVUnit = new TextBox();
			this.timerPoolDistance = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonRead
			// 
			this.buttonRead.Location = new Point(6, 6);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new Size(100, 27);
			this.buttonRead.TabIndex = 0;
			this.buttonRead.Text = "Прочитать";
			this.buttonRead.UseVisualStyleBackColor = true;
			this.buttonRead.Click += new EventHandler(this.ButtonReadClick);
			// 
			// buttonWrite
			// 
			this.buttonWrite.Enabled = false;
			this.buttonWrite.Location = new Point(112, 6);
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.Size = new Size(100, 27);
			this.buttonWrite.TabIndex = 1;
			this.buttonWrite.Text = "Записать";
			this.buttonWrite.UseVisualStyleBackColor = true;
			this.buttonWrite.Click += new EventHandler(this.ButtonWriteClick);
			// 
			// checkBox1
			// 
			this.checkBox1.Enabled = false;
			this.checkBox1.Location = new Point(9, 38);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(200, 20);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Динамический опрос";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new EventHandler(this.CheckBox1CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.groupBox1.Controls.Add(this.labelTag);
			this.groupBox1.Controls.Add(this.textBoxTag);
			this.groupBox1.Controls.Add(this.labelDescriptor);
			this.groupBox1.Controls.Add(this.textBoxDescriptor);
			this.groupBox1.Controls.Add(this.labelDate);
			this.groupBox1.Controls.Add(this.textBoxDate);
			this.groupBox1.Controls.Add(this.labelMessage);
			this.groupBox1.Controls.Add(this.textBoxMessage);
			this.groupBox1.Controls.Add(this.labelLongTag);
			this.groupBox1.Controls.Add(this.textBoxLongTag);
			this.groupBox1.Controls.Add(this.labelManufacturer);
			this.groupBox1.Controls.Add(this.textBoxManufacturer);
			this.groupBox1.Controls.Add(this.labelDeviceType);
			this.groupBox1.Controls.Add(this.textBoxDeviceType);
			this.groupBox1.Controls.Add(this.labelSerial);
			this.groupBox1.Controls.Add(this.textBoxSerial);
			this.groupBox1.Controls.Add(this.labelAssembly);
			this.groupBox1.Controls.Add(this.textBoxAssembly);
			this.groupBox1.Controls.Add(this.labelHardware);
			this.groupBox1.Controls.Add(this.textBoxHardware);
			this.groupBox1.Controls.Add(this.labelSoftware);
			this.groupBox1.Controls.Add(this.textBoxSoftware);
			this.groupBox1.Controls.Add(this.labelConfigCount);
			this.groupBox1.Controls.Add(this.textBoxConfigCount);
			this.groupBox1.Location = new Point(3, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(244, 311);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Прибор";
			// 
			// labelTag
			// 
			this.labelTag.Location = new Point(6, 22);
			this.labelTag.Name = "labelTag";
			this.labelTag.Size = new Size(112, 15);
			this.labelTag.TabIndex = 3;
			this.labelTag.Text = "Тег";
			// 
			// textBoxTag
			// 
			this.textBoxTag.Location = new Point(118, 19);
			this.textBoxTag.MaxLength = 8;
			this.textBoxTag.Name = "textBoxTag";
			this.textBoxTag.Size = new Size(120, 20);
			this.textBoxTag.TabIndex = 4;
			// 
			// labelDescriptor
			// 
			this.labelDescriptor.Location = new Point(6, 46);
			this.labelDescriptor.Name = "labelDescriptor";
			this.labelDescriptor.Size = new Size(112, 15);
			this.labelDescriptor.TabIndex = 5;
			this.labelDescriptor.Text = "Описание";
			// 
			// textBoxDescriptor
			// 
			this.textBoxDescriptor.Location = new Point(118, 43);
			this.textBoxDescriptor.MaxLength = 16;
			this.textBoxDescriptor.Name = "textBoxDescriptor";
			this.textBoxDescriptor.Size = new Size(120, 20);
			this.textBoxDescriptor.TabIndex = 6;
			// 
			// labelDate
			// 
			this.labelDate.Location = new Point(6, 70);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new Size(112, 15);
			this.labelDate.TabIndex = 7;
			this.labelDate.Text = "Дата";
			// 
			// textBoxDate
			// 
			this.textBoxDate.Location = new Point(118, 67);
			this.textBoxDate.MaxLength = 10;
			this.textBoxDate.Name = "textBoxDate";
			this.textBoxDate.Size = new Size(120, 20);
			this.textBoxDate.TabIndex = 8;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new Point(6, 94);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new Size(112, 15);
			this.labelMessage.TabIndex = 9;
			this.labelMessage.Text = "Сообщение";
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Location = new Point(118, 91);
			this.textBoxMessage.MaxLength = 32;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.Size = new Size(120, 20);
			this.textBoxMessage.TabIndex = 10;
			// 
			// labelLongTag
			// 
			this.labelLongTag.Location = new Point(6, 118);
			this.labelLongTag.Name = "labelLongTag";
			this.labelLongTag.Size = new Size(112, 15);
			this.labelLongTag.TabIndex = 11;
			this.labelLongTag.Text = "Длинный тег";
			// 
			// textBoxLongTag
			// 
			this.textBoxLongTag.Location = new Point(118, 115);
			this.textBoxLongTag.MaxLength = 32;
			this.textBoxLongTag.Name = "textBoxLongTag";
			this.textBoxLongTag.Size = new Size(120, 20);
			this.textBoxLongTag.TabIndex = 12;
			// 
			// labelManufacturer
			// 
			this.labelManufacturer.Location = new Point(6, 142);
			this.labelManufacturer.Name = "labelManufacturer";
			this.labelManufacturer.Size = new Size(112, 15);
			this.labelManufacturer.TabIndex = 13;
			this.labelManufacturer.Text = "Код производителя";
			// 
			// textBoxManufacturer
			// 
			this.textBoxManufacturer.Location = new Point(118, 139);
			this.textBoxManufacturer.Name = "textBoxManufacturer";
			this.textBoxManufacturer.ReadOnly = true;
			this.textBoxManufacturer.Size = new Size(120, 20);
			this.textBoxManufacturer.TabIndex = 14;
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.Location = new Point(6, 166);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new Size(112, 15);
			this.labelDeviceType.TabIndex = 15;
			this.labelDeviceType.Text = "Тип прибора";
			// 
			// textBoxDeviceType
			// 
			this.textBoxDeviceType.Location = new Point(118, 163);
			this.textBoxDeviceType.Name = "textBoxDeviceType";
			this.textBoxDeviceType.ReadOnly = true;
			this.textBoxDeviceType.Size = new Size(120, 20);
			this.textBoxDeviceType.TabIndex = 16;
			// 
			// labelSerial
			// 
			this.labelSerial.Location = new Point(6, 190);
			this.labelSerial.Name = "labelSerial";
			this.labelSerial.Size = new Size(112, 15);
			this.labelSerial.TabIndex = 17;
			this.labelSerial.Text = "Серийный номер";
			// 
			// textBoxSerial
			// 
			this.textBoxSerial.Location = new Point(118, 187);
			this.textBoxSerial.Name = "textBoxSerial";
			this.textBoxSerial.ReadOnly = true;
			this.textBoxSerial.Size = new Size(120, 20);
			this.textBoxSerial.TabIndex = 18;
			// 
			// labelAssembly
			// 
			this.labelAssembly.Location = new Point(6, 214);
			this.labelAssembly.Name = "labelAssembly";
			this.labelAssembly.Size = new Size(112, 15);
			this.labelAssembly.TabIndex = 19;
			this.labelAssembly.Text = "Сборочный номер";
			// 
			// textBoxAssembly
			// 
			this.textBoxAssembly.Location = new Point(118, 211);
			this.textBoxAssembly.Name = "textBoxAssembly";
			this.textBoxAssembly.Size = new Size(120, 20);
			this.textBoxAssembly.TabIndex = 20;
			// 
			// labelHardware
			// 
			this.labelHardware.Location = new Point(6, 238);
			this.labelHardware.Name = "labelHardware";
			this.labelHardware.Size = new Size(112, 15);
			this.labelHardware.TabIndex = 21;
			this.labelHardware.Text = "Версия аппаратуры";
			// 
			// textBoxHardware
			// 
			this.textBoxHardware.Location = new Point(118, 235);
			this.textBoxHardware.Name = "textBoxHardware";
			this.textBoxHardware.ReadOnly = true;
			this.textBoxHardware.Size = new Size(120, 20);
			this.textBoxHardware.TabIndex = 22;
			// 
			// labelSoftware
			// 
			this.labelSoftware.Location = new Point(6, 262);
			this.labelSoftware.Name = "labelSoftware";
			this.labelSoftware.Size = new Size(112, 15);
			this.labelSoftware.TabIndex = 23;
			this.labelSoftware.Text = "Версия ПО";
			// 
			// textBoxSoftware
			// 
			this.textBoxSoftware.Location = new Point(118, 259);
			this.textBoxSoftware.Name = "textBoxSoftware";
			this.textBoxSoftware.ReadOnly = true;
			this.textBoxSoftware.Size = new Size(120, 20);
			this.textBoxSoftware.TabIndex = 24;
			// 
			// labelConfigCount
			// 
			this.labelConfigCount.Location = new Point(6, 286);
			this.labelConfigCount.Name = "labelConfigCount";
			this.labelConfigCount.Size = new Size(112, 15);
			this.labelConfigCount.TabIndex = 25;
			this.labelConfigCount.Text = "Счётчик изменений";
			// 
			// textBoxConfigCount
			// 
			this.textBoxConfigCount.Location = new Point(118, 283);
			this.textBoxConfigCount.Name = "textBoxConfigCount";
			this.textBoxConfigCount.ReadOnly = true;
			this.textBoxConfigCount.Size = new Size(120, 20);
			this.textBoxConfigCount.TabIndex = 26;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.groupBox2.Controls.Add(this.labelPollingAddress);
			this.groupBox2.Controls.Add(this.textBoxPollingAddress);
			this.groupBox2.Controls.Add(this.labelLoopCurrent);
			this.groupBox2.Controls.Add(this.checkBoxLoopCurrent);
			this.groupBox2.Controls.Add(this.labelAlarm);
			this.groupBox2.Controls.Add(this.textBoxAlarm);
			this.groupBox2.Location = new Point(3, 379);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(244, 95);
			this.groupBox2.TabIndex = 34;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Токовый выход";
			// 
			// labelPollingAddress
			// 
			this.labelPollingAddress.Location = new Point(6, 22);
			this.labelPollingAddress.Name = "labelPollingAddress";
			this.labelPollingAddress.Size = new Size(112, 15);
			this.labelPollingAddress.TabIndex = 28;
			this.labelPollingAddress.Text = "Адрес опроса";
			// 
			// textBoxPollingAddress
			// 
			this.textBoxPollingAddress.Location = new Point(118, 19);
			this.textBoxPollingAddress.Name = "textBoxPollingAddress";
			this.textBoxPollingAddress.Size = new Size(120, 20);
			this.textBoxPollingAddress.TabIndex = 29;
			// 
			// labelLoopCurrent
			// 
			this.labelLoopCurrent.Location = new Point(6, 46);
			this.labelLoopCurrent.Name = "labelLoopCurrent";
			this.labelLoopCurrent.Size = new Size(112, 15);
			this.labelLoopCurrent.TabIndex = 30;
			this.labelLoopCurrent.Text = "Ток петли";
			// 
			// checkBoxLoopCurrent
			// 
			this.checkBoxLoopCurrent.Location = new Point(118, 43);
			this.checkBoxLoopCurrent.Name = "checkBoxLoopCurrent";
			this.checkBoxLoopCurrent.Size = new Size(120, 20);
			this.checkBoxLoopCurrent.TabIndex = 31;
			this.checkBoxLoopCurrent.Text = "Включен";
			this.checkBoxLoopCurrent.UseVisualStyleBackColor = true;
			// 
			// labelAlarm
			// 
			this.labelAlarm.Location = new Point(6, 70);
			this.labelAlarm.Name = "labelAlarm";
			this.labelAlarm.Size = new Size(112, 15);
			this.labelAlarm.TabIndex = 32;
			this.labelAlarm.Text = "Код аварии";
			// 
			// textBoxAlarm
			// 
			this.textBoxAlarm.Location = new Point(118, 67);
			this.textBoxAlarm.Name = "textBoxAlarm";
			this.textBoxAlarm.Size = new Size(120, 20);
			this.textBoxAlarm.TabIndex = 33;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.groupBox3.Controls.Add(this.labelUnits);
			this.groupBox3.Controls.Add(this.textBoxUnits);
			this.groupBox3.Controls.Add(this.labelUpperRange);
			this.groupBox3.Controls.Add(this.textBoxUpperRange);
			this.groupBox3.Controls.Add(this.labelLowerRange);
			this.groupBox3.Controls.Add(this.textBoxLowerRange);
			this.groupBox3.Controls.Add(this.labelDamping);
			this.groupBox3.Controls.Add(this.textBoxDamping);
			this.groupBox3.Location = new Point(3, 480);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(244, 119);
			this.groupBox3.TabIndex = 43;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Диапазон PV";
			// 
			// labelUnits
			// 
			this.labelUnits.Location = new Point(6, 22);
			this.labelUnits.Name = "labelUnits";
			this.labelUnits.Size = new Size(112, 15);
			this.labelUnits.TabIndex = 35;
			this.labelUnits.Text = "Код единиц";
			// 
			// textBoxUnits
			// 
			this.textBoxUnits.Location = new Point(118, 19);
			this.textBoxUnits.Name = "textBoxUnits";
			this.textBoxUnits.Size = new Size(120, 20);
			this.textBoxUnits.TabIndex = 36;
			// 
			// labelUpperRange
			// 
			this.labelUpperRange.Location = new Point(6, 46);
			this.labelUpperRange.Name = "labelUpperRange";
			this.labelUpperRange.Size = new Size(112, 15);
			this.labelUpperRange.TabIndex = 37;
			this.labelUpperRange.Text = "Верхний предел";
			// 
			// textBoxUpperRange
			// 
			this.textBoxUpperRange.Location = new Point(118, 43);
			this.textBoxUpperRange.Name = "textBoxUpperRange";
			this.textBoxUpperRange.Size = new Size(120, 20);
			this.textBoxUpperRange.TabIndex = 38;
			// 
			// labelLowerRange
			// 
			this.labelLowerRange.Location = new Point(6, 70);
			this.labelLowerRange.Name = "labelLowerRange";
			this.labelLowerRange.Size = new Size(112, 15);
			this.labelLowerRange.TabIndex = 39;
			this.labelLowerRange.Text = "Нижний предел";
			// 
			// textBoxLowerRange
			// 
			this.textBoxLowerRange.Location = new Point(118, 67);
			this.textBoxLowerRange.Name = "textBoxLowerRange";
			this.textBoxLowerRange.Size = new Size(120, 20);
			this.textBoxLowerRange.TabIndex = 40;
			// 
			// labelDamping
			// 
			this.labelDamping.Location = new Point(6, 94);
			this.labelDamping.Name = "labelDamping";
			this.labelDamping.Size = new Size(112, 15);
			this.labelDamping.TabIndex = 41;
			this.labelDamping.Text = "Демпфирование, с";
			// 
			// textBoxDamping
			// 
			this.textBoxDamping.Location = new Point(118, 91);
			this.textBoxDamping.Name = "textBoxDamping";
			this.textBoxDamping.Size = new Size(120, 20);
			this.textBoxDamping.TabIndex = 42;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.groupBox4.Controls.Add(this.labelLimitUnits);
			this.groupBox4.Controls.Add(this.textBoxLimitUnits);
			this.groupBox4.Controls.Add(this.labelUpperLimit);
			this.groupBox4.Controls.Add(this.textBoxUpperLimit);
			this.groupBox4.Controls.Add(this.labelLowerLimit);
			this.groupBox4.Controls.Add(this.textBoxLowerLimit);
			this.groupBox4.Controls.Add(this.labelMinDamping);
			this.groupBox4.Controls.Add(this.textBoxMinDamping);
			this.groupBox4.Location = new Point(3, 605);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(244, 119);
			this.groupBox4.TabIndex = 52;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Датчик";
			// 
			// labelLimitUnits
			// 
			this.labelLimitUnits.Location = new Point(6, 22);
			this.labelLimitUnits.Name = "labelLimitUnits";
			this.labelLimitUnits.Size = new Size(112, 15);
			this.labelLimitUnits.TabIndex = 44;
			this.labelLimitUnits.Text = "Код единиц";
			// 
			// textBoxLimitUnits
			// 
			this.textBoxLimitUnits.Location = new Point(118, 19);
			this.textBoxLimitUnits.Name = "textBoxLimitUnits";
			this.textBoxLimitUnits.ReadOnly = true;
			this.textBoxLimitUnits.Size = new Size(120, 20);
			this.textBoxLimitUnits.TabIndex = 45;
			// 
			// labelUpperLimit
			// 
			this.labelUpperLimit.Location = new Point(6, 46);
			this.labelUpperLimit.Name = "labelUpperLimit";
			this.labelUpperLimit.Size = new Size(112, 15);
			this.labelUpperLimit.TabIndex = 46;
			this.labelUpperLimit.Text = "Верхний предел";
			// 
			// textBoxUpperLimit
			// 
			this.textBoxUpperLimit.Location = new Point(118, 43);
			this.textBoxUpperLimit.Name = "textBoxUpperLimit";
			this.textBoxUpperLimit.ReadOnly = true;
			this.textBoxUpperLimit.Size = new Size(120, 20);
			this.textBoxUpperLimit.TabIndex = 47;
			// 
			// labelLowerLimit
			// 
			this.labelLowerLimit.Location = new Point(6, 70);
			this.labelLowerLimit.Name = "labelLowerLimit";
			this.labelLowerLimit.Size = new Size(112, 15);
			this.labelLowerLimit.TabIndex = 48;
			this.labelLowerLimit.Text = "Нижний предел";
			// 
			// textBoxLowerLimit
			// 
			this.textBoxLowerLimit.Location = new Point(118, 67);
			this.textBoxLowerLimit.Name = "textBoxLowerLimit";
			this.textBoxLowerLimit.ReadOnly = true;
			this.textBoxLowerLimit.Size = new Size(120, 20);
			this.textBoxLowerLimit.TabIndex = 49;
			// 
			// labelMinDamping
			// 
			this.labelMinDamping.Location = new Point(6, 94);
			this.labelMinDamping.Name = "labelMinDamping";
			this.labelMinDamping.Size = new Size(112, 15);
			this.labelMinDamping.TabIndex = 50;
			this.labelMinDamping.Text = "Мин. демпф., с";
			// 
			// textBoxMinDamping
			// 
			this.textBoxMinDamping.Location = new Point(118, 91);
			this.textBoxMinDamping.Name = "textBoxMinDamping";
			this.textBoxMinDamping.ReadOnly = true;
			this.textBoxMinDamping.Size = new Size(120, 20);
			this.textBoxMinDamping.TabIndex = 51;
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.groupBox5.Controls.Add(this.labelCurrent);
			this.groupBox5.Controls.Add(this.textBoxCurrent);
			this.groupBox5.Controls.Add(this.labelPercent);
			this.groupBox5.Controls.Add(this.textBoxPercent);
			this.groupBox5.Controls.Add(this.labelAssign);
			this.groupBox5.Controls.Add(this.labelValue);
			this.groupBox5.Controls.Add(this.labelUnit);
			this.groupBox5.Controls.Add(this.labelPV);
			this.groupBox5.Controls.Add(this.comboBoxPV);
			this.groupBox5.Controls.Add(this.textBoxPV);
			this.groupBox5.Controls.Add(this.textBoxPVUnit);
			this.groupBox5.Controls.Add(this.labelSV);
			this.groupBox5.Controls.Add(this.comboBoxSV);
			this.groupBox5.Controls.Add(this.textBoxSV);
			this.groupBox5.Controls.Add(this.textBoxSVUnit);
			this.groupBox5.Controls.Add(this.labelTV);
			this.groupBox5.Controls.Add(this.comboBoxTV);
			this.groupBox5.Controls.Add(this.textBoxTV);
			this.groupBox5.Controls.Add(this.textBoxTVUnit);
			this.groupBox5.Controls.Add(this.labelQV);
			this.groupBox5.Controls.Add(this.comboBoxQV);
			this.groupBox5.Controls.Add(this.textBoxQV);
			this.groupBox5.Controls.Add(this.textBoxQVUnit);
			this.groupBox5.Location = new Point(3, 730);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(244, 191);
			this.groupBox5.TabIndex = 76;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Динамические переменные";
			// 
			// labelCurrent
			// 
			this.labelCurrent.Location = new Point(6, 22);
			this.labelCurrent.Name = "labelCurrent";
			this.labelCurrent.Size = new Size(112, 15);
			this.labelCurrent.TabIndex = 53;
			this.labelCurrent.Text = "Ток, мА";
			// 
			// textBoxCurrent
			// 
			this.textBoxCurrent.Location = new Point(118, 19);
			this.textBoxCurrent.Name = "textBoxCurrent";
			this.textBoxCurrent.ReadOnly = true;
			this.textBoxCurrent.Size = new Size(120, 20);
			this.textBoxCurrent.TabIndex = 54;
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new Point(6, 46);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new Size(112, 15);
			this.labelPercent.TabIndex = 55;
			this.labelPercent.Text = "Процент диапазона";
			// 
			// textBoxPercent
			// 
			this.textBoxPercent.Location = new Point(118, 43);
			this.textBoxPercent.Name = "textBoxPercent";
			this.textBoxPercent.ReadOnly = true;
			this.textBoxPercent.Size = new Size(120, 20);
			this.textBoxPercent.TabIndex = 56;
			// 
			// labelAssign
			// 
			this.labelAssign.Location = new Point(32, 70);
			this.labelAssign.Name = "labelAssign";
			this.labelAssign.Size = new Size(96, 15);
			this.labelAssign.TabIndex = 57;
			this.labelAssign.Text = "Назначение";
			// 
			// labelValue
			// 
			this.labelValue.Location = new Point(132, 70);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new Size(68, 15);
			this.labelValue.TabIndex = 58;
			this.labelValue.Text = "Значение";
			// 
			// labelUnit
			// 
			this.labelUnit.Location = new Point(204, 70);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new Size(34, 15);
			this.labelUnit.TabIndex = 59;
			this.labelUnit.Text = "Ед.";
			// 
			// labelPV
			// 
			this.labelPV.Location = new Point(6, 94);
			this.labelPV.Name = "labelPV";
			this.labelPV.Size = new Size(26, 15);
			this.labelPV.TabIndex = 60;
			this.labelPV.Text = "PV";
			// 
			// comboBoxPV
			// 
			this.comboBoxPV.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPV.Location = new Point(32, 91);
			this.comboBoxPV.Name = "comboBoxPV";
			this.comboBoxPV.Size = new Size(96, 21);
			this.comboBoxPV.TabIndex = 61;
			this.comboBoxPV.SelectionChangeCommitted += new EventHandler(this.ComboBoxVarSelectionChangeCommitted);
			// 
			// textBoxPV
			// 
			this.textBoxPV.Location = new Point(132, 91);
			this.textBoxPV.Name = "textBoxPV";
			this.textBoxPV.ReadOnly = true;
			this.textBoxPV.Size = new Size(68, 20);
			this.textBoxPV.TabIndex = 62;
			// 
			// textBoxPVUnit
			// 
			this.textBoxPVUnit.Location = new Point(204, 91);
			this.textBoxPVUnit.Name = "textBoxPVUnit";
			this.textBoxPVUnit.ReadOnly = true;
			this.textBoxPVUnit.Size = new Size(34, 20);
			this.textBoxPVUnit.TabIndex = 63;
			// 
			// labelSV
			// 
			this.labelSV.Location = new Point(6, 118);
			this.labelSV.Name = "labelSV";
			this.labelSV.Size = new Size(26, 15);
			this.labelSV.TabIndex = 64;
			this.labelSV.Text = "SV";
			// 
			// comboBoxSV
			// 
			this.comboBoxSV.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSV.Location = new Point(32, 115);
			this.comboBoxSV.Name = "comboBoxSV";
			this.comboBoxSV.Size = new Size(96, 21);
			this.comboBoxSV.TabIndex = 65;
			this.comboBoxSV.SelectionChangeCommitted += new EventHandler(this.ComboBoxVarSelectionChangeCommitted);
			// 
			// textBoxSV
			// 
			this.textBoxSV.Location = new Point(132, 115);
			this.textBoxSV.Name = "textBoxSV";
			this.textBoxSV.ReadOnly = true;
			this.textBoxSV.Size = new Size(68, 20);
			this.textBoxSV.TabIndex = 66;
			// 
			// textBoxSVUnit
			// 
			this.textBoxSVUnit.Location = new Point(204, 115);
			this.textBoxSVUnit.Name = "textBoxSVUnit";
			this.textBoxSVUnit.ReadOnly = true;
			this.textBoxSVUnit.Size = new Size(34, 20);
			this.textBoxSVUnit.TabIndex = 67;
			// 
			// labelTV
			// 
			this.labelTV.Location = new Point(6, 142);
			this.labelTV.Name = "labelTV";
			this.labelTV.Size = new Size(26, 15);
			this.labelTV.TabIndex = 68;
			this.labelTV.Text = "TV";
			// 
			// comboBoxTV
			// 
			this.comboBoxTV.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTV.Location = new Point(32, 139);
			this.comboBoxTV.Name = "comboBoxTV";
			this.comboBoxTV.Size = new Size(96, 21);
			this.comboBoxTV.TabIndex = 69;
			this.comboBoxTV.SelectionChangeCommitted += new EventHandler(this.ComboBoxVarSelectionChangeCommitted);
			// 
			// textBoxTV
			// 
			this.textBoxTV.Location = new Point(132, 139);
			this.textBoxTV.Name = "textBoxTV";
			this.textBoxTV.ReadOnly = true;
			this.textBoxTV.Size = new Size(68, 20);
			this.textBoxTV.TabIndex = 70;
			// 
			// textBoxTVUnit
			// 
			this.textBoxTVUnit.Location = new Point(204, 139);
			this.textBoxTVUnit.Name = "textBoxTVUnit";
			this.textBoxTVUnit.ReadOnly = true;
			this.textBoxTVUnit.Size = new Size(34, 20);
			this.textBoxTVUnit.TabIndex = 71;
			// 
			// labelQV
			// 
			this.labelQV.Location = new Point(6, 166);
			this.labelQV.Name = "labelQV";
			this.labelQV.Size = new Size(26, 15);
			this.labelQV.TabIndex = 72;
			this.labelQV.Text = "QV";
			// 
			// comboBoxQV
			// 
			this.comboBoxQV.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxQV.Location = new Point(32, 163);
			this.comboBoxQV.Name = "comboBoxQV";
			this.comboBoxQV.Size = new Size(96, 21);
			this.comboBoxQV.TabIndex = 73;
			this.comboBoxQV.SelectionChangeCommitted += new EventHandler(this.ComboBoxVarSelectionChangeCommitted);
			// 
			// textBoxQV
			// 
			this.textBoxQV.Location = new Point(132, 163);
			this.textBoxQV.Name = "textBoxQV";
			this.textBoxQV.ReadOnly = true;
			this.textBoxQV.Size = new Size(68, 20);
			this.textBoxQV.TabIndex = 74;
			// 
			// textBoxQVUnit
			// 
			this.textBoxQVUnit.Location = new Point(204, 163);
			this.textBoxQVUnit.Name = "textBoxQVUnit";
			this.textBoxQVUnit.ReadOnly = true;
			this.textBoxQVUnit.Size = new Size(34, 20);
			this.textBoxQVUnit.TabIndex = 75;
			// 
			// timerPoolDistance
			// 
			this.timerPoolDistance.Interval = 1000;
			this.timerPoolDistance.Tick += new EventHandler(this.TimerPoolDistanceTick);
			// 
			// Device_base_cmd
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new Size(252, 927);
			this.Controls.Add(this.buttonRead);
			this.Controls.Add(this.buttonWrite);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox5);
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.Name = "Device_base_cmd";
			this.Text = "Base_HART";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
