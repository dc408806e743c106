/*
 * Drives the program's HART exchange against a simulated device and checks both the wire frames
 * and the output log. Each test starts the application through App and changes addressing, port or
 * debug settings on the live objects. It then sends commands with HART_CMD_Transmitt or the
 * command form's methods. Finally it checks the returned _INPUT_DATA and the colour and text of
 * the newest log row. Frames are matched by hex prefix, so only their leading bytes are pinned.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HART_viewer.Tests
{
	public class HartExchangeTests
	{
		/// <summary>
		/// Returns the newest output row as its colour name, a colon and its second column, for
		/// example "Green:TX: [ FF ...". It reads on the UI thread and needs at least one row to
		/// exist.
		/// </summary>
		static string LastLog(App app)
		{
			ListView log = App.Get<ListView>(app.Main.f_Output, "listView1");
			return app.Ui(() => log.Items[log.Items.Count - 1].ForeColor.Name + ":" + log.Items[log.Items.Count - 1].SubItems[1].Text);
		}

		[Fact]
		public void ShortAndLongAddressesAreAnsweredAndAWrongOneIsNot()
		{
			using (App app = App.Start()) {
				HART_class hart = app.Main.deviceData.hart;
				hart.HartSettings.formatConnect = _POLLING.Polling_addres;
				// In polling mode the short frame is 02, address 80 for short address 0, command
				// 00, count 00, then the XOR checksum 02^80^00^00 = 82.
				_INPUT_DATA id = app.Main.deviceData.HART_CMD_Transmitt(0, new byte[0]);
				Assert.True(id.isDone && id.Check);
				Assert.StartsWith("Green:TX: [ FF FF FF FF FF 02 80 00 00 82", LastLog(app));
				// Command 0 reads the device identity, which supplies the address bytes of the
				// long frame sent next.
				app.Main.f_cmd.Command_0_Read_ID();
				hart.HartSettings.formatConnect = _POLLING.Unique_addres;
				Assert.True(app.Main.deviceData.HART_CMD_Transmitt(1, new byte[0]).isDone);
				Assert.StartsWith("Green:TX: [ FF FF FF FF FF 82 8B 2B 56 34 12 01 00", LastLog(app));
				hart.HartSettings.formatConnect = _POLLING.Polling_addres;
				// Short address 5 makes the address byte 85. No reply comes back, so isDone is
				// false and the row turns red.
				hart.HartSettings.ShortAddres = 5;
				Assert.False(app.Main.deviceData.HART_CMD_Transmitt(0, new byte[0]).isDone);
				Assert.StartsWith("Red:TX: [ FF FF FF FF FF 02 85", LastLog(app));
			}
		}

		[Fact]
		public void PortClosesAndReopens()
		{
			using (App app = App.Start()) {
				ToolStripButton play = App.Get<ToolStripButton>(app.Main, "toolStripButton1");
				app.Ui(() => play.PerformClick());
				Assert.False(app.Main.deviceData.hart.IsOpen);
				app.Post(() => {
					App.Get<ToolStripComboBox>(app.Main, "toolStripComboBox1").Text = "/tmp/no-such-port";
					play.PerformClick();
				});
				Assert.Contains("Неизветный или занятый порт", app.AnswerMessageBox("OK"));
				Assert.False(app.Main.deviceData.hart.IsOpen);
				Assert.False(app.Main.deviceData.HART_CMD_Transmitt(0, new byte[0]).isDone);
				app.OpenPort();
				Assert.True(app.Main.deviceData.HART_CMD_Transmitt(0, new byte[0]).isDone);
			}
		}

		[Fact]
		public void UsbConnectionOpensAt115200()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => App.Get<ComboBox>(app.Main, "comboBoxTypeConnect").SelectedIndex = 1);
				app.OpenPort();
				Assert.Equal(115200, app.Device.LineSpeed);
			}
		}

		[Fact]
		public void DebugWritesTheExchangeToDebugLogs()
		{
			string path = Path.Combine(App.Dir, "debug_logs.txt");
			File.Delete(path);
			using (App app = App.Start()) {
				app.Main.deviceData.hart.Debug = true;
				app.Main.deviceData.HART_CMD_Transmitt(0, new byte[0]);
			}
			string log = File.ReadAllText(path);
			Assert.Contains("Output_data :[ FF FF FF FF FF 82 00 00 00 00 00 00 00 82 ]", log);
			Assert.Contains("Input_data :[ FF FF FF FF FF 86", log);
			Assert.Contains("Done", log);
		}

		[Fact]
		public void TagIsPackedWithSpacesAndReadsBackAsWritten()
		{
			using (App app = App.Start()) {
				// Five characters unpack as eight, with the last three back as spaces, so the
				// later read trims the end before comparing.
				byte[] packed = app.Main.deviceData.hart.CodingString("ABCDE");
				Assert.Equal("ABCDE   ", app.Main.deviceData.hart.DecodeString(packed));
				app.Main.deviceData.generic_device_params.TAG = "ABCDE";
				app.Main.f_cmd.Command_18_Write_TAG_DESCR_DATE();
				// Byte 12 is command 18, and 15 is its count of 21 data bytes.
				Assert.StartsWith("Green:TX: [ FF FF FF FF FF 82 00 00 00 00 00 12 15 ", LastLog(app));
				Assert.Equal("ABCDE", app.Device.Tag);
				app.Main.f_cmd.Command_13_ReadTagDescrDate();
				Assert.Equal("ABCDE", app.Main.deviceData.generic_device_params.TAG.TrimEnd());
			}
		}
	}
}
