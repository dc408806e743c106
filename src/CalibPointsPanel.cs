/*
 * Builds a scrollable table of calibration points: InitializeComponent adds a fixed header, and
 * Create then adds one Row of controls per point and keeps the rows in Points. A Row wraps its own
 * controls, so reading or setting a property reads or updates the matching control directly. Each
 * row's button passes the row index and its distance text to the handler given to Create. Create
 * must run before any Row property is used, because the properties use controls that only Create
 * assigns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace HART_viewer
{
    /// <summary>
    /// Table of length calibration points for CalibLengthForm: a header and one row per point with
    /// its number, used flag, distance, two pulse times and a button that fixes the point.
    /// </summary>
    public class CalibPointsPanel : Panel
    {
        /// <summary>
        /// Row k starts at HeaderHeight + k * RowHeight. For example, the third row (k = 2) has its
        /// top at 24 + 2 * 26 = 76. The row controls use the same x positions as the header labels
        /// (0, 70, 170, 290), so the columns line up.
        /// </summary>
        const int RowHeight = 26;
        const int HeaderHeight = 24;

        private System.Windows.Forms.Label labelNum;
        private System.Windows.Forms.Label labelUsed;
        private System.Windows.Forms.Label labelDistance;
        private System.Windows.Forms.Label labelTime1;
        private System.Windows.Forms.Label labelTime2;

        /// <summary>
        /// Create fills this list in row order. Points[k] is the row whose button reports index k
        /// and whose number label shows k + 1.
        /// </summary>
        public List<Row> Points = new List<Row>();

        /// <summary>
        /// One point of the table. Each setter shows its value at once; NaN times show as not
        /// measured.
        /// </summary>
        public class Row
        {
            int num;
            float time1 = float.NaN;
            float time2 = float.NaN;

            /// <summary>
            /// These controls are assigned only by CalibPointsPanel.Create. On a Row built any
            /// other way, the setters of Num, IsUsed, Distance and the two times throw
            /// NullReferenceException.
            /// </summary>
            internal Label labelNum;
            internal CheckBox checkBoxUsed;
            internal TextBox textBoxDistance;
            internal Label labelTime1;
            internal Label labelTime2;
            internal Button buttonFixed;

            public int Num
            {
                get { return num; }
                set { num = value; labelNum.Text = Convert.ToString(value); }
            }

            public bool IsUsed
            {
                get { return checkBoxUsed.Checked; }
                set { checkBoxUsed.Checked = value; }
            }

            /// <summary>
            /// Reads the edited text, with ',' or '.' as the decimal separator. Text that is not a
            /// number gives NaN.
            /// </summary>
            public float Distance
            {
                get
                {
                    float val;
                    // Turning ',' into '.' before an invariant parse accepts both separators.
                    // "1,5" and "1.5" both read as 1.5, while empty or non-numeric text gives NaN.
                    if (float.TryParse(textBoxDistance.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                        return val;
                    return float.NaN;
                }
                // The value is written with '.', for example 1.5f becomes "1.5", and the getter
                // reads this text back unchanged.
                set { textBoxDistance.Text = value.ToString(CultureInfo.InvariantCulture); }
            }

            public float TimeImpulse1
            {
                get { return time1; }
                set { time1 = value; labelTime1.Text = timeText(value); }
            }

            public float TimeImpulse2
            {
                get { return time2; }
                set { time2 = value; labelTime2.Text = timeText(value); }
            }

            static string timeText(float value)
            {
                if (float.IsNaN(value)) return "не измерено";
                return value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public CalibPointsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays out count rows. The button of a row calls handler with the row's zero-based index
        /// and the row's distance text, its separator turned into the current culture's one.
        /// </summary>
        public void Create(int count, Func<string, string, bool> handler)
        {
            // The separator is read once, when Create runs. Every button later converts the
            // distance text with this value, even if the culture changes afterwards.
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            for (int i = 0; i < count; i++)
            {
                int top = HeaderHeight + i * RowHeight;
                Row row = new Row();

                row.labelNum = new Label();
                row.labelNum.Location = new Point(0, top);
                row.labelNum.Size = new Size(30, 20);
                row.labelNum.TextAlign = ContentAlignment.MiddleCenter;

                row.checkBoxUsed = new CheckBox();
                row.checkBoxUsed.Location = new Point(40, top + 2);
                row.checkBoxUsed.Size = new Size(16, 17);

                row.textBoxDistance = new TextBox();
                row.textBoxDistance.Location = new Point(70, top);
                row.textBoxDistance.Size = new Size(90, 20);
                row.textBoxDistance.TextAlign = HorizontalAlignment.Center;

                row.labelTime1 = new Label();
                row.labelTime1.Location = new Point(170, top);
                row.labelTime1.Size = new Size(110, 20);
                row.labelTime1.TextAlign = ContentAlignment.MiddleCenter;

                row.labelTime2 = new Label();
                row.labelTime2.Location = new Point(290, top);
                row.labelTime2.Size = new Size(110, 20);
                row.labelTime2.TextAlign = ContentAlignment.MiddleCenter;

                row.buttonFixed = new Button();
                row.buttonFixed.Location = new Point(410, top - 1);
                row.buttonFixed.Size = new Size(100, 23);
                row.buttonFixed.Text = "Фикс.";
                row.buttonFixed.UseVisualStyleBackColor = true;

                // The loop variable i is shared by all iterations of a for loop, so each handler
                // gets its own copy. Capturing i directly would make every button report count.
                // The row variable is declared inside the loop, so each closure also gets its own
                // row.
                int index = i;
                row.buttonFixed.Click += delegate
                {
                    // Both ',' and '.' become the culture's separator. With separator ",", the
                    // text "1.5" reaches the handler as "1,5", and button 0 sends the index "0".
                    // The handler's bool result is not used here.
                    handler(Convert.ToString(index), row.textBoxDistance.Text.Replace(",", separator).Replace(".", separator));
                };

                // The setters fill the number and time labels. The time fields already start as
                // NaN, but their labels stay empty until a setter runs, so these calls are what
                // show the not-measured text.
                row.Num = i + 1;
                row.TimeImpulse1 = float.NaN;
                row.TimeImpulse2 = float.NaN;

                this.Controls.Add(row.labelNum);
                this.Controls.Add(row.checkBoxUsed);
                this.Controls.Add(row.textBoxDistance);
                this.Controls.Add(row.labelTime1);
                this.Controls.Add(row.labelTime2);
                this.Controls.Add(row.buttonFixed);
                Points.Add(row);
            }
        }

        /// <summary>
        /// The panel is added to a form already shown. Mono shows its scroll bar only after a
        /// layout done once the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        private void InitializeComponent()
        {
            this.labelNum = new System.Windows.Forms.Label();
            this.labelUsed = new System.Windows.Forms.Label();
            this.labelDistance = new System.Windows.Forms.Label();
            this.labelTime1 = new System.Windows.Forms.Label();
            this.labelTime2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNum
            // 
            this.labelNum.Location = new System.Drawing.Point(0, 0);
            this.labelNum.Name = "labelNum";
            this.labelNum.Size = new System.Drawing.Size(30, 20);
            this.labelNum.Text = "№";
            this.labelNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUsed
            // 
            this.labelUsed.Location = new System.Drawing.Point(30, 0);
            this.labelUsed.Name = "labelUsed";
            this.labelUsed.Size = new System.Drawing.Size(36, 20);
            this.labelUsed.Text = "Исп.";
            this.labelUsed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDistance
            // 
            this.labelDistance.Location = new System.Drawing.Point(70, 0);
            this.labelDistance.Name = "labelDistance";
            this.labelDistance.Size = new System.Drawing.Size(90, 20);
            this.labelDistance.Text = "Дальность, мм";
            this.labelDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTime1
            // 
            this.labelTime1.Location = new System.Drawing.Point(170, 0);
            this.labelTime1.Name = "labelTime1";
            this.labelTime1.Size = new System.Drawing.Size(110, 20);
            this.labelTime1.Text = "Время импульса 1";
            this.labelTime1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTime2
            // 
            this.labelTime2.Location = new System.Drawing.Point(290, 0);
            this.labelTime2.Name = "labelTime2";
            this.labelTime2.Size = new System.Drawing.Size(110, 20);
            this.labelTime2.Text = "Время импульса 2";
            this.labelTime2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CalibPointsPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelNum);
            this.Controls.Add(this.labelUsed);
            this.Controls.Add(this.labelDistance);
            this.Controls.Add(this.labelTime1);
            this.Controls.Add(this.labelTime2);
            this.Size = new System.Drawing.Size(550, 307);
            this.ResumeLayout(false);
        }
    }
}
