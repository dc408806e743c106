/*
 * Reads sample curves from the simulated device into the graphic form. The tests check the stored
 * points, the CSV export, the clear button, and how a bad count, a bad step or failing replies are
 * handled. StartRead picks a curve and a sample count and clicks read, and ReadCurve also waits
 * for idle so the points are complete. The step lives in toolStripComboBox1 and keeps its value
 * across reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HART_viewer.Tests
{
	public class GraphicTests
	{
		static Graphic_form StartRead(App app, int curve, string count)
		{
			Graphic_form graph = App.Get<Graphic_form>(app.Main, "f_graphic_form");
			app.Ui(() => {
				App.Get<ToolStripComboBox>(graph, "toolStripComboBox2").SelectedIndex = curve;
				// The count is set as text, so non-numbers reach the form's own check.
				App.Get<ToolStripComboBox>(graph, "toolStripComboBox3").Text = count;
				App.Get<ToolStripButton>(graph, "toolStripButton1").PerformClick();
			});
			return graph;
		}

		static Graphic_form ReadCurve(App app, int curve, string count)
		{
			Graphic_form graph = StartRead(app, curve, count);
			app.WaitIdle();
			return graph;
		}

		[Fact]
		public void CurvesOfEachSampleWidthAreRead()
		{
			using (App app = App.Start()) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Graphic_form graph = ReadCurve(app, 0, "10");
				// The 8-bit curve has no mul attribute: its samples are taken as they are.
				Assert.Equal(1, graph.linesList[0].Mul);
				// A count of "10" yields 20 points for the 8-bit curve, but 10 for the 16- and
				// 32-bit curves.
				Assert.Equal(20, graph.linesList[0].line.Count);
				Assert.Equal(4, graph.linesList[0].line[19].Y);
				ReadCurve(app, 1, "10");
				Assert.Equal(10, graph.linesList[1].line.Count);
				// The 16-bit samples follow 1100·sin(i/50), cast to short. For i = 9:
				// 1100·sin(0.18) ≈ 196.9, which truncates to 196.
				Assert.Equal((short)(1100 * Math.Sin(9 / 50.0)), graph.linesList[1].line[9].Y);
				ReadCurve(app, 2, "10");
				Assert.Equal(10, graph.linesList[2].line.Count);
				// The 32-bit samples are 0.5·i + 2, so sample 9 is 6.5.
				Assert.Equal(9 * 0.5 + 2, graph.linesList[2].line[9].Y);
				Assert.Equal(new[] { "Сигнал 8 бит", "Сигнал 16 бит", "Сигнал 32 бит" }, app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox2").Items.Cast<string>().ToArray()));
				Assert.Equal("Green", graph.linesList[2].col.Name);
			}
		}

		[Fact]
		public void ACurveIsSavedAsCsvAndCleared()
		{
			using (App app = App.Start()) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Graphic_form graph = ReadCurve(app, 2, "5");
				string path = Path.Combine(App.Dir, "curve");
				app.Ui(() => typeof(Graphic_form).GetMethod("SaveGraphics", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graph, new object[] { path }));
				// SaveGraphics appends ".csv". Each sample becomes an "index;value;" line ending
				// in CRLF, with a comma decimal separator, so five samples run from 2 to 4 in
				// steps of 0.5.
				Assert.Equal("0;2;\r\n1;2,5;\r\n2;3;\r\n3;3,5;\r\n4;4;\r\n", File.ReadAllText(path + ".csv"));
				app.Ui(() => App.Get<ToolStripButton>(graph, "toolStripButton2").PerformClick());
				Assert.Empty(graph.linesList[2].line);
			}
		}

		[Fact]
		public void ACountThatIsNotANumberAndAZeroStepAreRefused()
		{
			using (App app = App.Start()) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				int command = app.Device.LastCommand;
				Graphic_form graph = ReadCurve(app, 1, "много");
				// A non-numeric count turns the box orange, leaves the curve empty, and sends
				// nothing, since LastCommand is unchanged.
				Assert.Equal("Orange", app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox3").BackColor.Name));
				Assert.Empty(graph.linesList[1].line);
				Assert.Equal(command, app.Device.LastCommand);

				app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox1").Text = "0");
				ReadCurve(app, 1, "10");
				// A zero step is refused the same way, with the step box turned orange and no
				// request sent.
				Assert.Equal("Orange", app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox1").BackColor.Name));
				Assert.Equal(command, app.Device.LastCommand);
			}
		}

		[Fact]
		public void AReadThatFailsIsShownOrCancelled()
		{
			using (App app = App.Start()) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Graphic_form graph = App.Get<Graphic_form>(app.Main, "f_graphic_form");
				// A step the request byte can't hold stops the read with an error.
				app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox1").Text = "300");
				StartRead(app, 0, "10");
				// The error box is found by its form type name and caption.
				app.WaitForm<Form>(f => f.GetType().Name == "MessageBoxForm" && f.Text == "Ошибка!");
				app.AnswerMessageBox("OK");

				// A device whose replies all fail: the read is ended by its Cancel button.
				app.Device.CorruptChecksum = true;
				app.Ui(() => App.Get<ToolStripComboBox>(graph, "toolStripComboBox1").Text = "1");
				StartRead(app, 0, "10");
				Progress_form progress = app.WaitForm<Progress_form>();
				app.Ui(() => App.Get<Button>(progress, "button1").PerformClick());
				// Every reply fails, so only Cancel ends the read, and the wait allows 20 s for
				// the progress form to close.
				app.WaitFor(() => !Application.OpenForms.OfType<Progress_form>().Any(), 20000);
				Assert.Empty(graph.linesList[0].line);
			}
		}
	}
}
