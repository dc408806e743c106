/*
 * Shows a dockable panel of buttons, each of which starts a device internal program through
 * command 162 on main.f_cmd. Add_Command_Button stores each button's name, description, program
 * index and optional parameter text in its Tag as semicolon-separated fields. The mouse-move
 * handler shows field 1 as the tooltip. The click handler parses field 2 as the program index, and
 * when a fourth field exists it asks ExternalCommandParameters for extra bytes to send after that
 * index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace HART_viewer
{
    public class ButtonFunctionForm : DockContent
    {
        /// <summary>
        /// Supplies f_cmd, through which every button click sends command 162.
        /// </summary>
        MainForm main;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolTip toolTip1;
        private IContainer components = null;

        public ButtonFunctionForm(MainForm mains)
        {
            InitializeComponent();

            main = mains;
        }

        private void ButtonFunctionFormLoad(object sender, EventArgs e)
        {
            // Fill replaces the designer's fixed anchor and size, so the buttons flow across the
            // whole docked area.
            flowLayoutPanel1.Dock = DockStyle.Fill;
        }

        public void Add_Command_Button(string NameButton, string Description, byte Index)
        {
            Button B = new Button();
            B.Text = NameButton;
            // Tag holds name;description;index and both handlers read these fields by position, so
            // neither the name nor the description may contain a semicolon.
            B.Tag = NameButton + ";" + Description + ";" + Index.ToString();
            B.Width = 100; 
            B.Height = 55;
            B.Click += new EventHandler(Command_button_handler);
            B.MouseMove += new MouseEventHandler(Move_Mouse_Button_handler);
            flowLayoutPanel1.Controls.Add(B);
        }

        public void Add_Command_Button(string NameButton, string Description, byte Index, string Parameters)
        {
            Button B = new Button();
            B.Text = NameButton;
            // The fourth field makes Split return more than three parts, which sends clicks
            // through the parameter dialog; only the text before any semicolon in Parameters
            // reaches it as Word[3].
            B.Tag = NameButton + ";" + Description + ";" + Index.ToString() + ";" + Parameters;
            B.Width = 100; B.Height = 55;
            B.Click += new EventHandler(Command_button_handler);
            B.MouseMove += new MouseEventHandler(Move_Mouse_Button_handler);
            flowLayoutPanel1.Controls.Add(B);
        }

        private void Move_Mouse_Button_handler(object sender, MouseEventArgs e)
        {
            Button B = (Button)sender;
            string[] Word = B.Tag.ToString().Split(';');

            toolTip1.SetToolTip(B, Word[1]);
        }

        private void Command_button_handler(object sender, EventArgs e)
        {
			Button B = (Button)sender;
            string[] Word = B.Tag.ToString().Split(';');

            // Field 2 was written from a byte by Index.ToString(), so it parses back to the same
            // value.
            byte ProgramIndex = Convert.ToByte(Word[2]);

            if (Word.Length > 3)
            {
                ExternalCommandParameters Dialog = new ExternalCommandParameters(Word[3], string.Empty);

                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The program index goes first and the dialog's bytes follow, so index 5 with
                    // parameters {1, 2} sends {5, 1, 2}.
                    byte[] Bytes = new byte[Dialog.ByteParameters.Length + 1];
                    Bytes[0] = ProgramIndex;

                    for (int i = 0; i < Dialog.ByteParameters.Length; i++)
                    {
                        Bytes[i + 1] = Dialog.ByteParameters[i];
                    }

                    main.f_cmd.Command_162_Start_Internal_Programm(Bytes, true);
                }

                // Runs whatever the dialog result was; on cancel nothing is sent.
                Dialog.Close();
            }
            else
            {
                byte[] Bytes = new byte[1];
                Bytes[0] = ProgramIndex;

                main.f_cmd.Command_162_Start_Internal_Programm(Bytes, true);
            }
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
        /// toolTip1 is created inside components, so Dispose releases it along with the container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 27);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(529, 251);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // ButtonFunctionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 290);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ButtonFunctionForm";
            this.Text = "ButtonFunctionForm";
            this.Load += new System.EventHandler(this.ButtonFunctionFormLoad);
            this.ResumeLayout(false);
        }
    }
}
