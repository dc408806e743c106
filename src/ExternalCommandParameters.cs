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
        public byte[] ByteParameters = new byte[0];
        private string[] types;
        private Control[] fields;
        private Button buttonOK;
        private Button buttonCancel;

        public ExternalCommandParameters(string parameters, string title)
        {
            InitializeComponent();
            if (title != string.Empty)
            {
                this.Text = title;
            }

            string[] param = parameters.Split('#');
            types = new string[param.Length];
            fields = new Control[param.Length];
            for (int i = 0; i < param.Length; i++)
            {
                string[] p = param[i].Split(',');
                types[i] = p[1];
                Label label = new Label();
                label.Text = p[0];
                label.Location = new Point(12, 15 + i * 28);
                label.Size = new Size(150, 13);
                if (p.Length > 3)
                {
                    // The list shows the enum names, each item's value follows its last '.'.
                    ComboBox box = new ComboBox();
                    box.DropDownStyle = ComboBoxStyle.DropDownList;
                    foreach (string en in p[3].Split('!'))
                    {
                        box.Items.Add(en.Substring(0, en.LastIndexOf('.')));
                        if ((box.SelectedIndex < 0) && (en.Substring(en.LastIndexOf('.') + 1) == p[2]))
                        {
                            box.SelectedIndex = box.Items.Count - 1;
                        }
                    }
                    if (box.SelectedIndex < 0)
                    {
                        box.SelectedIndex = 0;
                    }
                    box.Tag = p[3].Split('!');
                    fields[i] = box;
                }
                else
                {
                    TextBox text = new TextBox();
                    text.Text = p[2];
                    fields[i] = text;
                }
                fields[i].Location = new Point(168, 12 + i * 28);
                fields[i].Size = new Size(120, 20);
                this.Controls.Add(label);
                this.Controls.Add(fields[i]);
            }
            buttonOK.Top = 20 + param.Length * 28;
            buttonCancel.Top = buttonOK.Top;
            this.ClientSize = new Size(300, buttonOK.Bottom + 12);
        }

        /// <summary>
        /// byte, int8, uint8 give one byte; int16, uint16 two; int, int32, uint32, float four, most
        /// significant first. Returns null when the text does not parse as the type.
        /// </summary>
        private static byte[] ValueToBytes(string text, string type)
        {
            byte[] bytes = null;
            switch (type)
            {
                case "byte":
                case "uint8":
                    byte u8;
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
                    if (Single.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                        bytes = BitConverter.GetBytes(f);
                    break;
            }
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
                this.DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(132, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(213, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ExternalCommandParameters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 83);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExternalCommandParameters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры программы";
            this.ResumeLayout(false);
        }
    }
}
