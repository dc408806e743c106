namespace HART_viewer
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// Runs BackgroundFunction once on a pool thread, with no progress reporting and no completion
	/// event for callers. An exception it throws is shown in a message box.
	/// </summary>
	public class ThreadClass
	{
		public delegate void BackgroundFunction_delgate();
		public BackgroundFunction_delgate BackgroundFunction;

		private BackgroundWorker worker;

		public ThreadClass()
		{
			this.worker = new BackgroundWorker();
			this.worker.DoWork += new DoWorkEventHandler(this.BackgroundWorker1DoWork);
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler (this.BackgroundWorker1RunWorkerCompleted);
			this.worker.WorkerSupportsCancellation = true;
		}

		/// <summary>
		/// Throws InvalidOperationException if the previous run has not finished.
		/// </summary>
		public void Start_Process()
		{
			this.worker.RunWorkerAsync();
		}

		void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
		{
			if(this.BackgroundFunction!=null)
				this.BackgroundFunction();
			else
				this.worker.CancelAsync();
		}

		void BackgroundWorker1RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.worker.CancelAsync();
			if (e.Error != null)
				MessageBox.Show(e.Error.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

	}
}
