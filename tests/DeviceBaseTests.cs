/*
 * Exercises the main window's base-command panel against the simulated device. The tests read the
 * identity and range fields, write edited fields, choose a PV assignment and poll dynamic values.
 * Controls are reached by name through App.Get and driven inside app.Ui. WaitIdle or WaitFor lets
 * the background exchanges finish before the device's state or the panel's text is checked.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HART_viewer.Tests
{
	public class DeviceBaseTests
	{
		static TextBox Box(App app, string name)
		{
			return App.Get<TextBox>(app.Main.f_device_base_cmd, name);
		}

		[Fact]
		public void ReadFillsThePanelAndOpensTheDescription()
		{
			using (App app = App.Start()) {
				Device_base_cmd panel = app.Main.f_device_base_cmd;
				app.Ui(() => App.Get<Button>(panel, "buttonRead").PerformClick());
				app.WaitIdle();
				ProgressBar bar = App.Get<ProgressBar>(App.Get<Progress_form>(app.Main.deviceData, "progressF"), "progressBar1");
				// A progress bar at 7 of 7 shows that the read ran through all its steps.
				Assert.Equal(new[] { 7, 7 }, new[] { bar.Maximum, bar.Value });
				// Numbers are shown with a decimal comma, so a damping of 0.1 appears as "0,1".
				Assert.Equal(new[] { "LEVEL1", "TANK LEVEL", "15.01.2024", "HART DEVICE STAND-IN", "Level transmitter stand-in", "0B2B", "74565", "1000", "1", "0,1" },
					app.Ui(() => new[] { "textBoxTag", "textBoxDescriptor", "textBoxDate", "textBoxMessage", "textBoxLongTag", "textBoxDeviceType", "textBoxAssembly", "textBoxUpperRange", "textBoxDamping", "textBoxMinDamping" }.Select(n => Box(app, n).Text).ToArray()));
				Assert.Equal("Уровень", app.Ui(() => App.Get<ComboBox>(panel, "comboBoxPV").Text));
				Assert.True(app.Ui(() => panel.checkBox1.Enabled && App.Get<Button>(panel, "buttonWrite").Enabled));
				Assert.NotEmpty(app.Main.form_params_list);
			}
		}

		[Fact]
		public void WriteSendsTheChangedGroupsOnlyAndShowsTheEcho()
		{
			using (App app = App.Start()) {
				Device_base_cmd panel = app.Main.f_device_base_cmd;
				app.Ui(() => {
					// UpdateData comes before the edits, and the test expects that only the groups
					// edited after it are written.
					panel.UpdateData();
					Box(app, "textBoxTag").Text = "abcde";
					Box(app, "textBoxMessage").Text = "NEW MESSAGE";
					Box(app, "textBoxDamping").Text = "2,5";
					App.Get<Button>(panel, "buttonWrite").PerformClick();
				});
				app.WaitIdle();
				// The tag is written upper-cased ("abcde" becomes "ABCDE") and "2,5" arrives as
				// 2.5f. The long tag and assembly number 0x012345 keep their prior values.
				Assert.Equal(new object[] { "ABCDE", "NEW MESSAGE", 2.5f, "Level transmitter stand-in", 0x012345u },
					new object[] { app.Device.Tag, app.Device.Message, app.Device.Damping, app.Device.LongTag, app.Device.AssemblyNumber });
				Assert.Equal("ABCDE", app.Ui(() => Box(app, "textBoxTag").Text));
			}
		}

		[Fact]
		public void ChoosingAnAssignmentWritesItWithCommand51()
		{
			using (App app = App.Start()) {
				ComboBox pv = App.Get<ComboBox>(app.Main.f_device_base_cmd, "comboBoxPV");
				app.Ui(() => {
					app.Main.OpenDeviceForm(0xB2B, 1);
					pv.SelectedIndex = 4;
					// SelectionChangeCommitted is raised only by user changes, not by setting
					// SelectedIndex in code, so it is invoked through reflection.
					typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pv, new object[] { EventArgs.Empty });
				});
				app.WaitFor(() => app.Device.LastCommand == 51);
				// The chosen index 4 goes out as the first assignment byte, and the other three
				// bytes follow it.
				Assert.Equal(new byte[] { 4, 1, 2, 3 }, app.Device.Assign);
				app.WaitFor(() => app.Main.deviceData.generic_device_params.PV_index == 4);
				// The write ends by showing the reply's status (configuration changed).
				app.WaitFor(() => App.Get<ToolStripStatusLabel>(app.Main, "tslCfgC").BackColor == Color.ForestGreen);
				Assert.Equal("Напряжение", app.Ui(() => pv.Text));
			}
		}

		[Fact]
		public void PollingShowsCommand3AndTheDynamicPanelsUntilSwitchedOff()
		{
			using (App app = App.Start()) {
				Device_base_cmd panel = app.Main.f_device_base_cmd;
				// With simulation off, the device keeps exactly the values the test sets.
				app.Device.Simulate = false;
				app.Device.Vars[0] = 500f;
				app.Device.Registers32[7] = HartStub.HartDevice.Bits(25.5f);
				app.Ui(() => {
					app.Main.OpenDeviceForm(0xB2B, 1);
					panel.UpdateData();
					panel.checkBox1.Checked = true;
				});
				DataGridView dynamic = App.Get<DataGridView>(app.Main.form_dynamicVar_list[0], "dataGridView1");
				// PV 500 and current 12 appear in the panel, and register 7's 25.5 appears in row
				// 1 of the first dynamic list.
				app.WaitFor(() => Box(app, "textBoxPV").Text == "500" && Box(app, "textBoxCurrent").Text == "12" && "25,5".Equals(dynamic.Rows[1].Cells[1].Value));
				Assert.True(app.Ui(() => app.Main.labelDynamicVar.Visible));
				app.Ui(() => panel.checkBox1.Checked = false);
				Thread.Sleep(1000);
				app.Device.Vars[0] = 750f;
				Thread.Sleep(2500);
				// Register 0 becomes 750 after polling is switched off. The box still showing 500
				// some 2.5 s later shows that no further poll ran.
				Assert.Equal("500", app.Ui(() => Box(app, "textBoxPV").Text));
				Assert.False(app.Ui(() => app.Main.labelDynamicVar.Visible || panel.timerPoolDistance.Enabled));
			}
		}
	}
}
