/*
 * Checks two parts of the device form: the parameter grid's register read and write, and the
 * program buttons that send a command with parameters from a dialog. ProgramButton opens the
 * device form and finds a program button by caption. Click posts the press and returns an event
 * that is set only after the handler and its modal dialog return. Tests can therefore fill in the
 * dialog first, then wait on the event before checking what the device received.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HartStub;
using Xunit;

namespace HART_viewer.Tests
{
	public class GridAndProgramTests
	{
		static Button ProgramButton(App app, string name)
		{
			app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
			ButtonFunctionForm panel = App.Get<ButtonFunctionForm>(app.Main, "f_button_form");
			return app.Ui(() => App.Get<FlowLayoutPanel>(panel, "flowLayoutPanel1").Controls.OfType<Button>().First(b => b.Text == name));
		}

		/// <summary>Clicks the program button; the event is set once its handler (and dialog) returned.</summary>
		static ManualResetEvent Click(App app, Button program)
		{
			ManualResetEvent done = new ManualResetEvent(false);
			app.Post(() => { program.PerformClick(); done.Set(); });
			return done;
		}

		[Fact]
		public void GridWritesItsEditableCellsAndShowsTheEcho()
		{
			using (App app = App.Start()) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				GridParameter grid = app.Main.grid_param_list[0];
				DataGridView cells = App.Get<DataGridView>(grid, "dataGridView1");
				// Register 11 is preset so the read shows 200 in row 1.
				app.Device.Int16Registers[11] = 200;
				app.Ui(() => App.Get<ToolStripButton>(grid, "toolStripButton1").PerformClick());
				app.WaitIdle();
				ProgressBar bar = App.Get<ProgressBar>(App.Get<Progress_form>(grid, "progressF"), "progressBar1");
				Assert.Equal(new[] { 7, 7 }, new[] { bar.Maximum, bar.Value });
				Assert.Equal("200", app.Ui(() => cells.Rows[1].Cells[0].Value));
				// Register 10's value is saved to show that row 0's edit to 777 is never written.
				ushort readOnly = app.Device.Int16Registers[10];
				app.Ui(() => {
					cells.Rows[0].Cells[0].Value = "777";
					cells.Rows[1].Cells[0].Value = "-1234";
					cells.Rows[1].Cells[1].Value = "3,75";
					App.Get<ToolStripButton>(grid, "toolStripButton2").PerformClick();
				});
				app.WaitIdle();
				// "-1234" is stored as its 16-bit two's-complement bits, and "3,75" as float bits
				// in 32-bit register 41. The cell then echoes "3.75" with a point.
				Assert.Equal(unchecked((ushort)-1234), app.Device.Int16Registers[11]);
				Assert.Equal(HartDevice.Bits(3.75f), app.Device.Registers32[41]);
				Assert.Equal(readOnly, app.Device.Int16Registers[10]);
				Assert.Equal("3.75", app.Ui(() => cells.Rows[1].Cells[1].Value));
			}
		}

		[Fact]
		public void ProgramSendsItsIndexAndParameterBytes()
		{
			using (App app = App.Start()) {
				Button program = ProgramButton(app, "Установка");
				ManualResetEvent done = Click(app, program);
				ExternalCommandParameters dialog = app.WaitForm<ExternalCommandParameters>();
				app.Ui(() => {
					TableLayoutPanel rows = App.Get<TableLayoutPanel>(dialog, "tableLayoutPanel1");
					((ComboBox)rows.GetControlFromPosition(1, 0)).SelectedIndex = 0;
					rows.GetControlFromPosition(1, 1).Text = "2,5";
					App.Get<Button>(dialog, "buttonOK").PerformClick();
				});
				app.WaitFor(() => done.WaitOne(0));
				// The sent bytes are compared byte for byte with the device's last program.
				Assert.Equal(new byte[] { 2, 0, 0x40, 0x20, 0, 0 }, app.Device.LastProgram);
			}
		}

		[Fact]
		public void BadParameterIsRefusedAndCancelSendsNothing()
		{
			using (App app = App.Start()) {
				Button program = ProgramButton(app, "Установка");
				ManualResetEvent done = Click(app, program);
				ExternalCommandParameters dialog = app.WaitForm<ExternalCommandParameters>();
				Control value = app.Ui(() => App.Get<TableLayoutPanel>(dialog, "tableLayoutPanel1").GetControlFromPosition(1, 1));
				DialogResult result = app.Ui(() => {
					value.Text = "2,5x";
					App.Get<Button>(dialog, "buttonOK").PerformClick();
					return dialog.DialogResult;
				});
				// Invalid text keeps the dialog open, with DialogResult None, and marks the box
				// orange.
				Assert.Equal(DialogResult.None, result);
				Assert.Equal(Color.Orange, app.Ui(() => value.BackColor));
				app.Ui(() => App.Get<Button>(dialog, "buttonCancel").PerformClick());
				app.WaitFor(() => done.WaitOne(0));
				// After Cancel, no program was sent and the last command is not 162.
				Assert.Empty(app.Device.LastProgram);
				Assert.NotEqual(162, app.Device.LastCommand);
			}
		}
	}
}
