/*
 * Edits a length-calibration table for a sensor and exchanges it with the device through
 * main.f_cmd. It uses commands 150 to 153 to read and write integer and float registers, and
 * command 162 to start internal programs. Multi-byte values are sent after reversing
 * BitConverter's byte order. DataInfo is the form's model and CalibPointsPanel shows it:
 * UpdateIface copies the model into a freshly built table, and the write handler copies the table
 * back. Points are created locally from a length, read from the device, or measured one row at a
 * time through doFixed. FakeProcess shows a waiting label around each device exchange.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HART_viewer
{
    public class CalibLengthForm : Form
    {
        /// <summary>
        /// Source of f_cmd for every register read, register write and internal-program start.
        /// </summary>
        MainForm main;
        /// <summary>
        /// Panel currently shown in groupBox1; it stays null until the first createTable, and
        /// removeTable takes it off the form without clearing this field.
        /// </summary>
        CalibPointsPanel table;

        private System.Windows.Forms.Button buttonReadFromDevice;
        private System.Windows.Forms.Button buttonWriteToDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCountPoints;
        private System.Windows.Forms.TextBox textBoxMinDistance;
        private System.Windows.Forms.TextBox textBoxMaxDistance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxLength;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonCreatePoints;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Model of one calibration set; Points is expected to hold CountPoints entries before
        /// UpdateIface or the write handler index into it.
        /// </summary>
        class DataInfo
        {
            public int CountPoints;
            public float Length;

            public readonly float MinDistance = 60f;
            /// <summary>
            /// Derived from Length on each access, e.g. Length 1000 gives 910; a length below 150
            /// puts the maximum under the 60 minimum.
            /// </summary>
            public float MaxDistance { get { return Length - 90f; } }

            public List<PointInfo> Points;

            public DataInfo()
            {
                Points = new List<PointInfo>();
            }

            public class PointInfo
            {
                public float Distance;
                public float TimeImpulse1;
                public float TimeImpulse2;

                public PointInfo(){}
            }
        }

        /// <summary>
        /// Null until points are created or a device read starts, and the write handler does
        /// nothing while it is null.
        /// </summary>
        DataInfo data;

        /// <summary>
        /// Returns the float's four bytes in BitConverter order, or null when the text does not
        /// parse as a number under the current culture.
        /// </summary>
        private byte[] getTextBoxFloatValue(string text)
        {
            try
            {
                float val = Convert.ToSingle(text);
                byte[] bytes = BitConverter.GetBytes(val);
                return bytes;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a point number as a float with the bytes reversed, so "3" (0x40400000) becomes 40
        /// 40 00 00; the error box is shown here, so callers only test for null.
        /// </summary>
        private byte[] getData(string text1)
        {
            byte[] num_point = getTextBoxFloatValue(text1);
            if (num_point == null)
            {
                MessageBox.Show("Неверный формат номера точки!", "Ошибка преобразования!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            List<byte> lstBytes = new List<byte>();
            lstBytes.Add(num_point[3]);
            lstBytes.Add(num_point[2]);
            lstBytes.Add(num_point[1]);
            lstBytes.Add(num_point[0]);

            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++) bytes[i] = lstBytes[i];

            return bytes;
        }

        /// <summary>
        /// Builds eight bytes: point number then distance, each a float with its bytes reversed
        /// like the one-argument overload; either parse failure shows its own message and returns
        /// null.
        /// </summary>
        private byte[] getData(string text1, string text2)
        {
            byte[] num_point = getTextBoxFloatValue(text1);
            if (num_point == null)
            {
                MessageBox.Show("Неверный формат номера точки!", "Ошибка преобразования!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            byte[] ucPointDistance = getTextBoxFloatValue(text2);
            if (ucPointDistance == null)
            {
                MessageBox.Show("Неверный формат длины!", "Ошибка преобразования!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            List<byte> lstBytes = new List<byte>();
            lstBytes.Add(num_point[3]);
            lstBytes.Add(num_point[2]);
            lstBytes.Add(num_point[1]);
            lstBytes.Add(num_point[0]);
            lstBytes.Add(ucPointDistance[3]);
            lstBytes.Add(ucPointDistance[2]);
            lstBytes.Add(ucPointDistance[1]);
            lstBytes.Add(ucPointDistance[0]);

            byte[] bytes = new byte[8];
            for (int i = 0; i < 8; i++) bytes[i] = lstBytes[i];

            return bytes;
        }

        /// <summary>
        /// Per-row callback handed to the table. It runs internal program 14 with the point number
        /// and distance, then reads float registers 33 and 34 as the two impulse times and stores
        /// them in that row. Any failure returns false and leaves the row's times unchanged, and
        /// every exit path stops the waiting label.
        /// </summary>
        private bool doFixed(string num_point, string distanse_text)
        {
            FakeProcess fake = new FakeProcess(this);
            fake.Start();

            byte[] data = getData(num_point, distanse_text);
            // Short-circuit skips the device when the text did not parse; getData has already
            // reported the error.
            if (data == null || !exec_C162(14, data, "Калибровка т." + distanse_text + "мм"))
            {
                fake.Stop();
                return false;
            }

            string time1 = exec_C153_read_float(33);
            if (string.IsNullOrEmpty(time1))
            {
                fake.Stop();
                return false;
            }

            string time2 = exec_C153_read_float(34);
            if (string.IsNullOrEmpty(time2))
            {
                fake.Stop();
                return false;
            }

            // The same point-number text that was sent to the device is used directly as an index
            // into table.Points, so it must be whole-number text.
            int ipoint_num = Convert.ToInt16(num_point);
            table.Points[ipoint_num].TimeImpulse1 = Convert.ToSingle(time1);
            table.Points[ipoint_num].TimeImpulse2 = Convert.ToSingle(time2);

            fake.Stop();
            return true;
        }

        /// <summary>
        /// The name set here is what removeTable searches for, and doFixed becomes the measurement
        /// action for every row.
        /// </summary>
        private void createTable(int count_row)
        {
            table = new CalibPointsPanel();
            table.Location = new Point(9, 55);
            table.Name = "tableCalibPoints";
            table.Create(count_row, doFixed);

            groupBox1.Controls.Add(table);
        }

        private void removeTable()
        {
            for (int i = 0; i < groupBox1.Controls.Count; i++)
            {
                if (groupBox1.Controls[i].Name == "tableCalibPoints")
                    groupBox1.Controls.Remove(groupBox1.Controls[i]);
            }
        }

        /// <summary>
        /// Asks for one float register and checks that the reply carries the same index. Data
        /// arrives as hex text of the 32-bit pattern and is reinterpreted as a float, e.g.
        /// "40400000" gives 3. On failure it shows a message and returns an empty string, which
        /// callers test with IsNullOrEmpty.
        /// </summary>
        private string exec_C153_read_float(byte indexParam)
        {
            string value = string.Empty;
            List<byte> lstBytes = new List<byte> { indexParam };

            _VARIABLE[] vars = main.f_cmd.Command_153_READ_FLOAT_REGISTER(lstBytes.ToArray(), true);
            if ((vars.Length > 0) && (vars[0].Index == indexParam))
            {
                uint uintVal = Convert.ToUInt32(vars[0].Data, 16);
                byte[] bytes = BitConverter.GetBytes(uintVal);

                value = BitConverter.ToSingle(bytes, 0).ToString();
            }
            else
            {
                MessageBox.Show(string.Format("Ошибка чтения параметра {0:D}", indexParam), "C153", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return value;
        }

        /// <summary>
        /// Request is the register index followed by the float's four bytes reversed; success means
        /// the reply echoes the same index.
        /// </summary>
        private bool exec_C152_write_float(byte indexParam, float value)
        {
            List<byte> lstBytes = new List<byte> { indexParam };

            byte[] bytes = BitConverter.GetBytes(value);
            lstBytes.Add(bytes[3]);
            lstBytes.Add(bytes[2]);
            lstBytes.Add(bytes[1]);
            lstBytes.Add(bytes[0]);

            _VARIABLE[] vars = main.f_cmd.Command_152_WRITE_FLOAT_REGISTER(lstBytes.ToArray(), true);

            if ((vars.Length > 0) && (vars[0].Index == indexParam)) return true;

            MessageBox.Show(string.Format("Ошибка записи параметра {0:D}", indexParam), "C152", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Request is the register index and the value's two bytes reversed, so register 15 with
        /// value 2 sends {15, 0x00, 0x02}.
        /// </summary>
        private bool exec_C151_write_int(byte indexParam, Int16 value)
        {
            List<byte> lstBytes = new List<byte>();

            lstBytes.Add(indexParam);

            byte[] bytes = BitConverter.GetBytes(value);
            lstBytes.Add( bytes[1] );
            lstBytes.Add( bytes[0] );

            _VARIABLE[] vars = main.f_cmd.Command_151_WRITE_INT_REGISTER(lstBytes.ToArray(), true);

            if ((vars.Length > 0) && (vars[0].Index == indexParam))
                return true;
            
            MessageBox.Show(string.Format("Ошибка записи параметра {0:D}", indexParam), "C151", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Reply Data is parsed as a 16-bit hex number and returned as decimal text, e.g. "0005"
        /// gives "5"; failure shows a message and returns an empty string.
        /// </summary>
        private string exec_C150_read_int(byte indexParam)
        {
            string value = string.Empty;

            List<byte> lstBytes = new List<byte> { indexParam };

            _VARIABLE[] vars = main.f_cmd.Command_150_READ_INT_REGISTER(lstBytes.ToArray(), true);
            if ((vars.Length > 0) && (vars[0].Index == indexParam))
            {
                uint uintVal = Convert.ToUInt16(vars[0].Data, 16);
                byte[] bytes = BitConverter.GetBytes(uintVal);

                value = BitConverter.ToUInt16(bytes, 0).ToString();
            }
            else
            {
                MessageBox.Show(string.Format("Ошибка чтения параметра {0:D}", indexParam), "C150", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return value;
        }

        /// <summary>
        /// Payload is the program index followed by data, or the index alone when data is null.
        /// </summary>
        private bool exec_C162(byte indexInternalProg, byte[] data, string textCaption)
        {
            int len = 1;
            if (data != null) len += data.Length;

            byte[] bytesParam = new byte[len];
            bytesParam[0] = indexInternalProg;

            if (data != null)
            {
                for (int i = 0; i < data.Length; i++) bytesParam[1 + i] = data[i];
            }

            bool ok = false;
            // Makes up to three attempts; a run counts as successful only when the exchange
            // completed and Status1 is zero.
            for (int i = 0; i < 3; i++)
            {
                _INPUT_DATA input_data = main.f_cmd.Command_162_Start_Internal_Programm(bytesParam, true);
                ok = (input_data.isDone && (input_data.Status1 == 0));
                if (ok) break;
            }

            // An empty caption suppresses the error box, leaving reporting to the caller.
            if (!string.IsNullOrEmpty(textCaption))
            {
                if (!ok)
                    MessageBox.Show("Ошибка!", textCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ok;
        }

        /// <summary>
        /// Only toggles label5 on the owning form; it runs no timer or thread.
        /// </summary>
        public class FakeProcess
        {
            CalibLengthForm form;

            public void Start()
            {
                form.label5.Visible = true;
                form.label5.BackColor = Color.GreenYellow;
            }

            public void Stop()
            {
                form.label5.Visible = false;
            }

            public FakeProcess(CalibLengthForm form)
            {
                this.form = form;
            }
        }

        public CalibLengthForm(MainForm main_f)
        {
            InitializeComponent();

            main = main_f;
            // Items run from "2" to "35", so UpdateIface selects a count with SelectedIndex =
            // count - 2.
            for (int i = 2; i < 36; i++) comboBoxCountPoints.Items.Add(Convert.ToString(i));
        }

        /// <summary>
        /// Always removes the old table first; a count below 2 then leaves the group box without
        /// any table.
        /// </summary>
        private void UpdateIface(DataInfo data)
        {
            if (table != null) removeTable();
            if (data.CountPoints < 2)
                return;

            createTable(data.CountPoints);
            // Valid only for counts 2 through 35, the items added in the constructor.
            comboBoxCountPoints.SelectedIndex = data.CountPoints - 2;
            textBoxMinDistance.Text = string.Format("{0:F0}", data.MinDistance);
            textBoxMaxDistance.Text = string.Format("{0:F0}", data.MaxDistance);

            for (int i = 0; i < data.CountPoints; i++)
            {
                // Num is shown 1-based while rows are indexed from 0.
                table.Points[i].Num = i + 1;
                table.Points[i].IsUsed = true;
                table.Points[i].Distance = data.Points[i].Distance;
                table.Points[i].TimeImpulse1 = data.Points[i].TimeImpulse1;
                table.Points[i].TimeImpulse2 = data.Points[i].TimeImpulse2;
            }
        }

        private void buttonCreatePoints_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Предыдующие данные будет утеряны!" + Environment.NewLine + "Хотите продолжить?",
                "Подтверждение...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            float length = 0;
            try
            {
                length = Convert.ToSingle( textBoxLength.Text );
            }
            catch
            {
                MessageBox.Show("Не задана длина датчика!", "Предупреждение!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxLength.Focus();
                return;
            }

            // With nothing chosen, the first item, two points, is used.
            if (comboBoxCountPoints.SelectedItem == null)
                comboBoxCountPoints.SelectedIndex = 0;

            int countPoints = Convert.ToInt32(comboBoxCountPoints.SelectedItem.ToString());

            // Replaces the whole model, so times measured or read earlier are discarded.
            data = recalcData(length, countPoints);
            UpdateIface(data);
        }

        /// <summary>
        /// Places the first point at MinDistance and the last at MaxDistance, and spaces the others
        /// by a step truncated to a whole number. For example, length 1000 with 4 points has span
        /// 850 and step 283.33 truncated to 283, giving 60, 343, 626 and 910; the last gap absorbs
        /// the remainder. Times start as NaN, which the write handler rejects until each row is
        /// measured.
        /// </summary>
        private DataInfo recalcData(float length, int countPoints)
        {
            DataInfo result = new DataInfo();

            result.Length = length;
            result.CountPoints = countPoints;

            float delta = (uint)((result.MaxDistance - result.MinDistance) / (result.CountPoints - 1));

            for (int i = 0; i < result.CountPoints; i++)
            {
                DataInfo.PointInfo pi = new DataInfo.PointInfo();

                if (i == 0)
                    pi.Distance = result.MinDistance;
                else
                    if (i == (result.CountPoints - 1))
                        pi.Distance = result.MaxDistance;
                    else
                        pi.Distance = result.MinDistance + i * delta;

                pi.TimeImpulse1 = float.NaN;
                pi.TimeImpulse2 = float.NaN;

                result.Points.Add(pi);
            }

            return result;
        }

        /// <summary>
        /// Reads length from register 9 and point count from register 67. Each point is then read
        /// from registers 19..21 after selecting it in register 15. A failed read ends the point
        /// loop early, and the table keeps the points read until then.
        /// </summary>
        private void buttonReadFromDevice_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Введеные ранее данные будет заменены " + Environment.NewLine +
                "данными, прочитанными из прибора!" + Environment.NewLine +
                "Уверены?",
                "Подтверждение...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            buttonReadFromDevice.Enabled = false;
            buttonWriteToDevice.Enabled = false;
            // The model is replaced before any read, so a failed length read leaves it empty while
            // the table still shows the previous values.
            data = new DataInfo();

            FakeProcess fake = new FakeProcess(this);
            fake.Start();

            string value = exec_C153_read_float(9);
            if (string.IsNullOrEmpty(value))
            {
                fake.Stop();
                buttonReadFromDevice.Enabled = true;
                buttonWriteToDevice.Enabled = true;
            }
            else
            {
                textBoxLength.Text = value;
                data.Length = Convert.ToSingle(value);

                // A failed read of the count leaves no points to read.
                string count_str = exec_C150_read_int(67);
                int.TryParse(count_str, out data.CountPoints);

                for (int i = 0; i < data.CountPoints; i++)
                {
                    // Selects the zero-based point whose values registers 19, 20 and 21 then
                    // return as distance, first time and second time.
                    if (!exec_C151_write_int(15, (short)i))
                        break;

                    string val1 = exec_C153_read_float(19);
                    if (string.IsNullOrEmpty(val1))
                        break;

                    string val2 = exec_C153_read_float(20);
                    if (string.IsNullOrEmpty(val2))
                        break;

                    string val3 = exec_C153_read_float(21);
                    if (string.IsNullOrEmpty(val3))
                        break;

                    data.Points.Add(new DataInfo.PointInfo { Distance = Convert.ToSingle(val1), TimeImpulse1 = Convert.ToSingle(val2), TimeImpulse2 = Convert.ToSingle(val3) });
                }
                // The table shows the points read before any failure.
                data.CountPoints = data.Points.Count;

                // With no points read, the old table is removed and none replaces it.
                UpdateIface(data);

                fake.Stop();
                buttonReadFromDevice.Enabled = true;
                buttonWriteToDevice.Enabled = true;
            }
        }

        private void buttonWriteToDevice_Click(object sender, EventArgs e)
        {
            if (table == null || data == null)
                return;

            if (MessageBox.Show("Вы уверены, что хотите обновить данные в приборе?", "Подтверждение...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
                
            // The row count is taken from the table, and its values are copied into data.Points by
            // index, so data.Points must hold at least as many entries.
            data.CountPoints = table.Points.Count;
            for (int i = 0; i < data.CountPoints; i++)
            {
                data.Points[i].Distance = table.Points[i].Distance;
                data.Points[i].TimeImpulse1 = table.Points[i].TimeImpulse1;
                data.Points[i].TimeImpulse2 = table.Points[i].TimeImpulse2;
            }

            // Any NaN time marks a row that was never measured or read, and the write stops before
            // touching the device.
            for (int i = 0; i < data.CountPoints; i++)
            {
                if (float.IsNaN(data.Points[i].TimeImpulse1) || float.IsNaN(data.Points[i].TimeImpulse2))
                {
                    MessageBox.Show("Данные для записи неккокректны!" + Environment.NewLine +
                        "Проверьте отсутствие значений 'не число' в таблице", "Предупреждение...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            buttonWriteToDevice.Enabled = false;
            buttonReadFromDevice.Enabled = false;

            FakeProcess fake = new FakeProcess(this);
            fake.Start();

            bool ok = true;

            // The count goes to internal program 15 as a float with its bytes reversed, e.g. 4
            // (0x40800000) becomes 40 80 00 00.
            byte[] num = getData(Convert.ToString(data.CountPoints));
            // exec_C162 shows its own captioned error first, and the summary message below then
            // follows.
            if (!exec_C162(15, num, "Запись кол-ва точек калибровки"))
                ok = false;

            fake.Stop();
            buttonWriteToDevice.Enabled = true;
            buttonReadFromDevice.Enabled = true;

            if (ok)
                MessageBox.Show("Запись произведена удачно!", "Сообщение...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Ошибка записи!", "Сообщение...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label5 starts hidden until FakeProcess shows it, and the point-count items are added in
        /// the constructor, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonReadFromDevice = new System.Windows.Forms.Button();
            this.buttonWriteToDevice = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCountPoints = new System.Windows.Forms.ComboBox();
            this.textBoxMinDistance = new System.Windows.Forms.TextBox();
            this.textBoxMaxDistance = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLength = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCreatePoints = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReadFromDevice
            // 
            this.buttonReadFromDevice.Location = new System.Drawing.Point(278, 415);
            this.buttonReadFromDevice.Name = "buttonReadFromDevice";
            this.buttonReadFromDevice.Size = new System.Drawing.Size(144, 32);
            this.buttonReadFromDevice.TabIndex = 0;
            this.buttonReadFromDevice.Text = "Прочитать из прибора";
            this.buttonReadFromDevice.UseVisualStyleBackColor = true;
            this.buttonReadFromDevice.Click += new System.EventHandler(this.buttonReadFromDevice_Click);
            // 
            // buttonWriteToDevice
            // 
            this.buttonWriteToDevice.Location = new System.Drawing.Point(438, 415);
            this.buttonWriteToDevice.Name = "buttonWriteToDevice";
            this.buttonWriteToDevice.Size = new System.Drawing.Size(144, 32);
            this.buttonWriteToDevice.TabIndex = 1;
            this.buttonWriteToDevice.Text = "Записать в прибор";
            this.buttonWriteToDevice.UseVisualStyleBackColor = true;
            this.buttonWriteToDevice.Click += new System.EventHandler(this.buttonWriteToDevice_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Кол-во точек калибровки:";
            // 
            // comboBoxCountPoints
            // 
            this.comboBoxCountPoints.FormattingEnabled = true;
            this.comboBoxCountPoints.Location = new System.Drawing.Point(145, 19);
            this.comboBoxCountPoints.Name = "comboBoxCountPoints";
            this.comboBoxCountPoints.Size = new System.Drawing.Size(85, 21);
            this.comboBoxCountPoints.TabIndex = 3;
            // 
            // textBoxMinDistance
            // 
            this.textBoxMinDistance.Location = new System.Drawing.Point(299, 12);
            this.textBoxMinDistance.Name = "textBoxMinDistance";
            this.textBoxMinDistance.ReadOnly = true;
            this.textBoxMinDistance.Size = new System.Drawing.Size(86, 20);
            this.textBoxMinDistance.TabIndex = 4;
            this.textBoxMinDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxMaxDistance
            // 
            this.textBoxMaxDistance.Location = new System.Drawing.Point(496, 12);
            this.textBoxMaxDistance.Name = "textBoxMaxDistance";
            this.textBoxMaxDistance.ReadOnly = true;
            this.textBoxMaxDistance.Size = new System.Drawing.Size(86, 20);
            this.textBoxMaxDistance.TabIndex = 5;
            this.textBoxMaxDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(202, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Мин. дальность:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(399, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Макс. дальность:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(11, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Длина датчика:";
            // 
            // textBoxLength
            // 
            this.textBoxLength.Location = new System.Drawing.Point(108, 12);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.Size = new System.Drawing.Size(86, 20);
            this.textBoxLength.TabIndex = 9;
            this.textBoxLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCreatePoints);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxCountPoints);
            this.groupBox1.Location = new System.Drawing.Point(14, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(568, 371);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // buttonCreatePoints
            // 
            this.buttonCreatePoints.Location = new System.Drawing.Point(236, 14);
            this.buttonCreatePoints.Name = "buttonCreatePoints";
            this.buttonCreatePoints.Size = new System.Drawing.Size(326, 30);
            this.buttonCreatePoints.TabIndex = 5;
            this.buttonCreatePoints.Text = "Задать";
            this.buttonCreatePoints.UseVisualStyleBackColor = true;
            this.buttonCreatePoints.Click += new System.EventHandler(this.buttonCreatePoints_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(14, 415);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(258, 31);
            this.label5.TabIndex = 11;
            this.label5.Text = "Работаем с прибором. Ждит...";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Visible = false;
            // 
            // CalibLengthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 455);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBoxLength);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMaxDistance);
            this.Controls.Add(this.textBoxMinDistance);
            this.Controls.Add(this.buttonWriteToDevice);
            this.Controls.Add(this.buttonReadFromDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibLengthForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Калибровка длины...";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
