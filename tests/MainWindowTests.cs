/*
 * Checks the main window's docking layout, settings persistence, View menu and output log through
 * the running application. Tests find controls by name with App.Get and click them inside app.Ui,
 * so every change happens on the UI thread. They then compare dock states, visibility, checked
 * marks and log row colours. Some tests start with the port closed and open it partway with
 * app.OpenPort, so one command shows both outcomes.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace HART_viewer.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void FirstRunDocksItsPanels()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => {
					Assert.Equal(DockState.DockTop, app.Main.f_cmd.DockState);
					Assert.Equal(DockState.DockLeft, app.Main.f_device_base_cmd.DockState);
					Assert.Equal(DockState.DockBottom, app.Main.f_message.DockState);
					// Output and messages share one nested-panes container, so both sit in the
					// same bottom dock area.
					Assert.Same(app.Main.f_message.Pane.NestedPanesContainer, app.Main.f_Output.Pane.NestedPanesContainer);
					Assert.True(app.Main.f_Output.Visible && app.Main.f_cmd.Visible && app.Main.f_device_base_cmd.Visible);
					// Adding or removing a control in the command panel changes this count of
					// eight.
					Assert.Equal(8, App.Get<FlowLayoutPanel>(app.Main.f_cmd, "flowLayoutPanel1").Controls.Count);
				});
			}
		}

		[Fact]
		public void PortNameIsKeptAcrossARestart()
		{
			// Setting only the combo box text is enough: the name is saved when this first
			// instance is disposed at the end of the statement.
			using (App app = App.Start(openPort: false))
				app.Ui(() => App.Get<ToolStripComboBox>(app.Main, "toolStripComboBox1").Text = "/tmp/ttyKEPT");
			Assert.Contains("PortName=\"/tmp/ttyKEPT\"", File.ReadAllText(Path.Combine(App.Dir, "Settings.config")));
			// With keepSettings the second start reads the Settings.config written above, so both
			// the port name and the layout come back.
			using (App app = App.Start(openPort: false, keepSettings: true)) {
				Assert.Equal("/tmp/ttyKEPT", app.Ui(() => App.Get<ToolStripComboBox>(app.Main, "toolStripComboBox1").Text));
				Assert.Equal(DockState.DockBottom, app.Ui(() => app.Main.f_Output.DockState));
			}
		}

		[Fact]
		public void ViewItemsOfADescriptionHideAndShowItsPanels()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				ToolStripMenuItem view = App.Get<ToolStripMenuItem>(app.Main, "viewToolStripMenuItem");
				ToolStripMenuItem item = app.Ui(() => view.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "Настройки"));
				Parameter_form panel = app.Main.form_params_list[0];
				app.Ui(() => item.PerformClick());
				Assert.False(app.Ui(() => panel.Visible || item.Checked));
				app.Ui(() => item.PerformClick());
				Assert.True(app.Ui(() => panel.Visible && item.Checked));
				ToolStripMenuItem graph = app.Ui(() => view.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "График"));
				Graphic_form graphPanel = App.Get<Graphic_form>(app.Main, "f_graphic_form");
				app.Ui(() => graph.PerformClick());
				Assert.False(app.Ui(() => graphPanel.Visible || graph.Checked));
				app.Ui(() => graph.PerformClick());
				// The graph panel must reappear from its own menu item without having been
				// disposed while hidden, and app.Errors must stay empty through both toggles.
				Assert.True(app.Ui(() => graphPanel.Visible && !graphPanel.IsDisposed && graph.Checked));
				Assert.Empty(app.Errors);
			}
		}

		[Fact]
		public void LogLinesTakeTheColourOfTheirOutcome()
		{
			using (App app = App.Start(openPort: false)) {
				Button cmd0 = app.Ui(() => App.Get<FlowLayoutPanel>(app.Main.f_cmd, "flowLayoutPanel1").Controls.OfType<Button>().First(b => b.Text == "CMD_0"));
				ListView log = App.Get<ListView>(app.Main.f_Output, "listView1");
				// The first click runs with the port still closed, so its row is red. The second
				// click, after OpenPort, is green.
				app.Ui(() => cmd0.PerformClick());
				app.OpenPort();
				app.Ui(() => cmd0.PerformClick());
				// From here every reply has a bad checksum, and all rows after the first two must
				// be purple, however many are added.
				app.Device.CorruptChecksum = true;
				app.Ui(() => cmd0.PerformClick());
				string[] lines = app.Ui(() => log.Items.Cast<ListViewItem>().Select(i => i.ForeColor.Name + ":" + i.Text).ToArray());
				Assert.Equal(new[] { "Red:Команда 0 нет ответа", "Green:Команда 0 ...OK" }, lines.Take(2));
				Assert.All(lines.Skip(2), l => Assert.Equal("Purple:Команда 0 не совпал CHK", l));
				Assert.Contains("TX: [ FF FF FF FF FF 82 00 00 00 00 00 00 00 82", app.Ui(() => log.Items[1].SubItems[1].Text));
			}
		}

		[Fact]
		public void CurrentButtonsReadFixAndReleaseTheLoopCurrent()
		{
			using (App app = App.Start()) {
				// Simulation is turned off so variable 0 keeps the 250 set here between reads.
				app.Device.Simulate = false;
				app.Device.Vars[0] = 250f;
				Button[] buttons = app.Ui(() => App.Get<FlowLayoutPanel>(app.Main.f_cmd, "flowLayoutPanel1").Controls.OfType<Button>().ToArray());
				ToolStripStatusLabel lcf = App.Get<ToolStripStatusLabel>(app.Main, "tslLCF");
				ListView log = App.Get<ListView>(app.Main.f_Output, "listView1");
				app.Ui(() => buttons.First(b => b.Text == "CMD_2").PerformClick());
				// 25 % of span on a 4–20 mA loop gives 4 + 0.25 × 16 = 8 mA.
				Assert.Equal(8f, app.Ui(() => app.Main.deviceData.generic_device_params.Current));
				Assert.Equal(25f, app.Ui(() => app.Main.deviceData.generic_device_params.Pircent));
				// The first CMD_40 button fixes the loop at the 8 mA read by CMD_2 and turns
				// tslLCF ForestGreen. The second releases it to 0 and turns the label LightGray.
				Button[] cmd40 = buttons.Where(b => b.Text == "CMD_40").ToArray();
				app.Ui(() => cmd40[0].PerformClick());
				Assert.Equal(8f, app.Device.FixedCurrent);
				Assert.Equal(Color.ForestGreen, app.Ui(() => lcf.BackColor));
				app.Ui(() => cmd40[1].PerformClick());
				Assert.Equal(0f, app.Device.FixedCurrent);
				Assert.Equal(Color.LightGray, app.Ui(() => lcf.BackColor));
				app.Ui(() => buttons.First(b => b.Text == "CMD_41").PerformClick());
				app.Ui(() => buttons.First(b => b.Text == "CMD_42").PerformClick());
				string[] lines = app.Ui(() => log.Items.Cast<ListViewItem>().Select(i => i.ForeColor.Name + ":" + i.Text).ToArray());
				Assert.Equal(new[] { "Green:Команда 41 ...OK", "Green:Команда 42 ...OK" }, lines.Skip(lines.Length - 2));
			}
		}
	}
}
