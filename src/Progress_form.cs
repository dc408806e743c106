/*
 * Shows a top-most progress window around a BackgroundWorker. The caller assigns
 * BackgroundFunction and calls Start_Process, and the function runs off the UI thread with the
 * worker passed in. It can report progress, which the form clamps to the bar's Maximum while
 * showing any string state in the label, and it can poll CancellationPending, which the Cancel
 * button sets. On completion the form raises done_workflow, sets IsDone, closes itself if
 * CloseForm is true, and then shows any error.
 */
namespace HART_viewer
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class Progress_form : System.Windows.Forms.Form
	{
		/// <summary>
		/// The worker is handed to the function so it can call ReportProgress and check
		/// CancellationPending itself.
		/// </summary>
		public delegate void BackgroundFunction_delgate(BackgroundWorker background);
		public BackgroundFunction_delgate BackgroundFunction;

		/// <summary>
		/// Defaults to true, so the form closes itself when the work finishes unless CloseForm is
		/// cleared first.
		/// </summary>
		private bool isClose = true;
		private bool isDone = false;
		private bool cancelTimeout = false;
		private String statusMsg;

		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;
		public BackgroundWorker backgroundWorker1;

		public delegate void EventHandler(object sender, EventArgs e);
		public event EventHandler done_workflow;

		public bool IsDone{
			get{
				return this.isDone;
			}
		}

		public bool CloseForm {
			get{
				return this.isClose;
			}
			set{
				this.isClose = value;
			}
		}

		public bool CancelTimeout_set{
			get{
				return this.cancelTimeout;
			}
			set{
				this.cancelTimeout = value;
			}
		}

		public string StatusMsg {
			get {
				return statusMsg;
			}
			set {
				statusMsg = value;
			}
		}

		public Progress_form()
		{

			this.InitializeComponent();

		}

		void Progress_formLoad (object sender, EventArgs e)
		{
			// Load clears StatusMsg, so a value assigned before the form is shown is lost.
			this.statusMsg = "";
		}

		/// <summary>
		/// Writes the label directly and leaves the StatusMsg field unchanged.
		/// </summary>
		public void SetStatusMsg(string Msg)
		{
			this.label1.Text = Msg;
		}


		public void Set_new_Max(int Max)
		{
			progressBar1.Maximum = Max;
		}

		/// <summary>
		/// Not clamped: a value outside the bar's Minimum..Maximum makes ProgressBar throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void Set_Progress(int Progress)
		{
			progressBar1.Value = Progress;

		}

		public void Set_Text(string Text)
		{
			label1.Text = Text;
		}
		
		public bool IsBusy {
			get {
				return backgroundWorker1.IsBusy;
			}
		}

		void Button1Click(object sender, EventArgs e)
		{
			// Only requests cancellation; the window stays open until BackgroundFunction notices
			// CancellationPending and returns.
			this.backgroundWorker1.CancelAsync();
		}
		
		public void Start_Process()
		{
			this.isDone = false;
			// RunWorkerAsync throws InvalidOperationException while the worker is busy, so wait
			// for completion before calling this again.
			this.backgroundWorker1.RunWorkerAsync();
		}

		void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
		{
			// With no function set, DoWork returns at once, so completion still runs and the form
			// still closes when CloseForm is true.
			if(this.BackgroundFunction!=null)
				this.BackgroundFunction(this.backgroundWorker1);
			else
				this.backgroundWorker1.CancelAsync();
		}

		void BackgroundWorker1ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Only the upper bound is clamped: with Maximum 100, a report of 150 shows 100.
			// UserState is cast to string, so a non-string state throws.
			if (e.ProgressPercentage > this.progressBar1.Maximum)
			{
				this.progressBar1.Value = this.progressBar1.Maximum;
				if (e.UserState != null)
				{
					this.label1.Text = (string) e.UserState;
				}
			}
			else
			{
				this.progressBar1.Value = e.ProgressPercentage;
				if (e.UserState != null)
				{
					this.label1.Text = (string) e.UserState;
				}
			}
		}

		/// <summary>
		/// done_workflow fires before isDone is set and before the form closes, so handlers still
		/// see IsDone as false. An exception thrown by BackgroundFunction is shown once the form
		/// has closed.
		/// </summary>
		void BackgroundWorker1RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			onDoneWorkflow(new EventArgs());
			backgroundWorker1.CancelAsync();
			this.isDone = true;
			if(this.isClose){
				this.Close();
			}
			if (e.Error != null)
				MessageBox.Show(e.Error.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Raises the event only when a handler is subscribed.
		/// </summary>
		protected virtual void onDoneWorkflow(EventArgs e)
		{ if (done_workflow != null)
            done_workflow(this, e);
		}

		void Progress_formFormClosing(object sender, FormClosingEventArgs e)
		{
			if(this.cancelTimeout){
			}

		}

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be
		/// disposed; otherwise, false.</param>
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			progressBar1 = new System.Windows.Forms.ProgressBar();
			button1 = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			
			progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			progressBar1.Location = new System.Drawing.Point(12, 29);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new System.Drawing.Size(617, 23);
			progressBar1.TabIndex = 0;
			
			button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button1.Location = new System.Drawing.Point(647, 29);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(75, 23);
			button1.TabIndex = 1;
			button1.Text = "Отмена";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(this.Button1Click);
			
			label1.Location = new System.Drawing.Point(12, 6);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(617, 17);
			label1.TabIndex = 2;
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			backgroundWorker1.WorkerReportsProgress = true;
			backgroundWorker1.WorkerSupportsCancellation = true;
			backgroundWorker1.DoWork += new DoWorkEventHandler(this.BackgroundWorker1DoWork);
			backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler (this.BackgroundWorker1ProgressChanged);
			backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler (this.BackgroundWorker1RunWorkerCompleted);
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 81);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.MaximumSize = new System.Drawing.Size(750,120);
			this.MinimumSize = new System.Drawing.Size(250,120);
			this.Name = "Progress_form";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Progress_formFormClosing);
			this.Load += new System.EventHandler(this.Progress_formLoad);
			
			this.ResumeLayout(false);
		}

	}
}
