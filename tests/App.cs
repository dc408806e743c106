using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HartStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HART_viewer.Tests
{
	/// <summary>
	/// The program as Program starts it: the real MainForm on its own STA thread with Application.Run,
	/// against the stand-in device running in this process on a fresh pseudo-terminal.
	/// </summary>
	public sealed class App : IDisposable
	{
		static int count;
		static App current;
		static BlockingCollection<Action> starts;
		public MainForm Main;
		public HartDevice Device;
		public string Port;
		public List<Exception> Errors = new List<Exception>();
		ManualResetEvent closed = new ManualResetEvent(false);

		public static string Dir { get { return Path.GetDirectoryName(typeof(MainForm).Assembly.Location); } }

		/// <summary>
		/// Every window runs on one STA thread, one after another: Mono's WinForms marshals
		/// BackgroundWorker callbacks to the first thread that ran a message loop.
		/// </summary>
		static void StartUiThread()
		{
			starts = new BlockingCollection<Action>();
			Thread thread = new Thread(() => {
				Application.ThreadException += (s, e) => current.Errors.Add(e.Exception);
				foreach (Action start in starts.GetConsumingEnumerable())
					start();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

		public static App Start(bool openPort = true, bool keepSettings = false)
		{
			if (!keepSettings)
				File.Delete(Path.Combine(Dir, "Settings.config"));
			if (starts == null)
				StartUiThread();
			App app = current = new App();
			app.Port = "/tmp/hart-test-" + Process.GetCurrentProcess().Id + "-" + (++count);
			app.Device = new HartDevice(app.Port);
			app.Device.Start();
			ManualResetEvent shown = new ManualResetEvent(false);
			starts.Add(() => {
				app.Main = new MainForm();
				app.Main.Shown += (s, e) => shown.Set();
				Application.Run(app.Main);
				app.closed.Set();
			});
			Assert.True(shown.WaitOne(30000), "MainForm was not shown");
			if (openPort)
				app.OpenPort();
			return app;
		}

		public void OpenPort()
		{
			Ui(() => {
				Get<ToolStripComboBox>(Main, "toolStripComboBox1").Text = Port;
				Get<ToolStripButton>(Main, "toolStripButton1").PerformClick();
			});
			Assert.True(Main.deviceData.hart.IsOpen, "port did not open");
		}

		/// <summary>Runs on the UI thread and waits for it, failing instead of hanging.</summary>
		public T Ui<T>(Func<T> f)
		{
			IAsyncResult r = Main.BeginInvoke(f);
			if (!r.AsyncWaitHandle.WaitOne(60000))
				throw new TimeoutException("UI thread is blocked");
			return (T)Main.EndInvoke(r);
		}

		public void Ui(Action a)
		{
			Ui<object>(() => { a(); return null; });
		}

		/// <summary>Starts a handler that opens a modal dialog, without waiting for it.</summary>
		public void Post(Action a)
		{
			Main.BeginInvoke(a);
		}

		public static T Get<T>(object o, string field)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, field);
		}

		public void WaitFor(Func<bool> cond, int ms = 30000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!Ui(cond)) {
				if (sw.ElapsedMilliseconds > ms)
					throw new TimeoutException("condition not met");
				Thread.Sleep(50);
			}
		}

		public T WaitForm<T>(Func<T, bool> match = null) where T : Form
		{
			T form = null;
			WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)))) != null);
			return form;
		}

		/// <summary>Waits until no progress window is open: the workflows run in them.</summary>
		public void WaitIdle()
		{
			WaitFor(() => !Application.OpenForms.OfType<Progress_form>().Any(), 120000);
		}

		/// <summary>Answers the next MessageBox with the button of that text and returns the message.</summary>
		public string AnswerMessageBox(string button)
		{
			Form box = WaitForm<Form>(f => f.GetType().Name == "MessageBoxForm");
			return Ui(() => {
				string text = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
					.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
				box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
				return text;
			});
		}

		public void Dispose()
		{
			if (!closed.WaitOne(0)) {
				Ui(() => Main.Close());
				closed.WaitOne(30000);
			}
			Device.Dispose();
			if (Errors.Count > 0)
				throw new AggregateException("UI thread errors", Errors);
		}
	}
}
