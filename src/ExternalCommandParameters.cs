/*
 * Builds a dialog row by row from a parameter spec and turns the entered values into one byte
 * sequence. The constructor splits the spec into parallel arrays, types and fields, indexed by
 * parameter order. ButtonOKClick walks them in that same order, converts each value with
 * ValueToBytes and concatenates the results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace HART_viewer
{
    /// <summary>
    /// Dialog asking for the parameters of an internal program. The spec holds one
    /// "name,type,data[,enums]" per parameter joined with '#', the enums as "Name.value!Name.value".
    /// A parameter with enums is chosen from a list of their names, any other is typed into a box
    /// holding its data. On OK ByteParameters holds every value converted by its type, most
    /// significant byte first; a value that does not parse keeps the dialog open and is marked.
    /// </summary>
    public class ExternalCommandParameters : Form
    {
        /// <summary>
        /// Stays an empty array, not null, when the dialog is cancelled or never confirmed.
        /// </summary>
        public byte[] ByteParameters = new byte[0];
        private string[] types;
        private Control[] fields;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonOK;
        private Button buttonCancel;

        public ExternalCommandParameters(string parameters, string title)
        {
            InitializeComponent();
            if (title != string.Empty)
            {
                this.Text = title;
            }

            // Each entry needs at least three comma-separated parts, since p[1] and p[2] are read
            // in both branches; fewer make the indexing throw IndexOutOfRangeException.
            string[] param = parameters.Split('#');
            types = new string[param.Length];
            fields = new Control[param.Length];
            for (int i = 0; i < param.Length; i++)
            {
                // Splitting on ',' means no name, value or enum may contain a comma; parts after
                // the fourth are ignored.
                string[] p = param[i].Split(',');
                types[i] = p[1];
                Label label = new Label();
                label.Text = p[0];
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                if (p.Length > 3)
                {
                    // The list shows the enum names, each item's value follows its last '.'.
                    ComboBox box = new ComboBox();
                    box.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Example: "Mode,uint8,2,Off.0!On.1!Auto.2" lists Off, On, Auto and preselects
                    // Auto, whose value 2 equals p[2]; only the first matching entry is selected.
                    // An entry without '.' makes Substring throw.
                    foreach (string en in p[3].Split('!'))
                    {
                        box.Items.Add(en.Substring(0, en.LastIndexOf('.')));
                        if ((box.SelectedIndex < 0) && (en.Substring(en.LastIndexOf('.') + 1) == p[2]))
                        {
                            box.SelectedIndex = box.Items.Count - 1;
                        }
                    }
                    // When no entry's value matches the data, the first item is shown.
                    if (box.SelectedIndex < 0)
                    {
                        box.SelectedIndex = 0;
                    }
                    // Tag keeps the raw entries in item order, so ButtonOKClick maps SelectedIndex
                    // back to the value after the last '.'.
                    box.Tag = p[3].Split('!');
                    fields[i] = box;
                }
                else
                {
                    TextBox text = new TextBox();
                    text.Text = p[2];
                    fields[i] = text;
                }
                fields[i].Width = 150;
                tableLayoutPanel1.Controls.Add(label, 0, i);
                tableLayoutPanel1.Controls.Add(fields[i], 1, i);
            }
            // The buttons take the row under the parameters.
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, param.Length);
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 2);
        }

        /// <summary>
        /// byte, int8, uint8 give one byte; int16, uint16 two; int, int32, uint32, float four, most
        /// significant first. Returns null when the text does not parse as the type. GridParameter
        /// and Parameter_form convert the values they write with it too.
        /// </summary>
        internal static byte[] ValueToBytes(string text, string type)
        {
            byte[] bytes = null;
            switch (type)
            {
                case "byte":
                case "uint8":
                    byte u8;
                    // Integer styles allow surrounding spaces and a sign but no separators or hex;
                    // a value out of range, such as "300" for uint8, fails and leaves bytes null.
                    if (Byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out u8))
                        bytes = new byte[] { u8 };
                    break;
                case "int8":
                    sbyte i8;
                    if (SByte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i8))
                        bytes = new byte[] { (byte)i8 };
                    break;
                case "int16":
                    Int16 i16;
                    if (Int16.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i16))
                        bytes = BitConverter.GetBytes(i16);
                    break;
                case "uint16":
                    UInt16 u16;
                    if (UInt16.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out u16))
                        bytes = BitConverter.GetBytes(u16);
                    break;
                case "int":
                case "int32":
                    Int32 i32;
                    if (Int32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i32))
                        bytes = BitConverter.GetBytes(i32);
                    break;
                case "uint32":
                    UInt32 u32;
                    if (UInt32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out u32))
                        bytes = BitConverter.GetBytes(u32);
                    break;
                case "float":
                    Single f;
                    // Replacing ',' lets "1,5" and "1.5" both give 1.5 under the invariant
                    // culture.
                    if (Single.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                        bytes = BitConverter.GetBytes(f);
                    break;
            }
            // BitConverter emits the machine's byte order, little-endian on usual PCs, so
            // reversing gives most significant first: uint16 "258" gives {0x02, 0x01}, then {0x01,
            // 0x02}. An unknown type leaves bytes null and returns null.
            if (bytes != null)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        /// <summary>
        /// Converts every field; only when all parse is the dialog closed with OK.
        /// </summary>
        private void ButtonOKClick(object sender, EventArgs e)
        {
            List<byte> lstBytes = new List<byte>();
            bool isValid = true;
            // Every field is checked rather than stopping at the first bad one, so all invalid
            // fields are marked at once and fixed fields lose an earlier mark.
            for (int i = 0; i < fields.Length; i++)
            {
                string text = fields[i].Text;
                ComboBox box = fields[i] as ComboBox;
                if (box != null)
                {
                    string en = ((string[])box.Tag)[box.SelectedIndex];
                    text = en.Substring(en.LastIndexOf('.') + 1);
                }
                byte[] bytes = ValueToBytes(text, types[i]);
                if (bytes == null)
                {
                    fields[i].BackColor = Color.Orange;
                    isValid = false;
                }
                else
                {
                    fields[i].BackColor = SystemColors.Window;
                    lstBytes.AddRange(bytes);
                }
            }
            if (isValid)
            {
                ByteParameters = lstBytes.ToArray();
                // Setting DialogResult closes a dialog shown with ShowDialog; on failure nothing
                // is set and it stays open.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Enter runs ButtonOKClick through AcceptButton, while Esc and the Cancel button close
        /// with DialogResult.Cancel; the right-to-left flow puts Cancel, added first, on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel1.Controls.Add(this.buttonOK);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 9, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ExternalCommandParameters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExternalCommandParameters";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры программы";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
