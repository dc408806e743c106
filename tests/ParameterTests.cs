/*
 * Checks the register panels built from a device description: reading, writing, enum rows, polling
 * and the parsing of raw replies. The helpers find a row by its first-column name in a panel's
 * dataGridView1 and read or set its second cell on the UI thread. Click also waits for the UI to
 * go idle, so the exchange started by the button is finished before the grid is checked. Parse
 * feeds a hand-made reply to ParseDeviceVariableData. In each reply every record is a register
 * number byte followed by its big-endian value. Shown numbers use a comma as the decimal
 * separator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HART_viewer.Tests
{
	public class ParameterTests
	{
		/// <summary>The shown value of the row with that name in a register panel.</summary>
		static string Shown(App app, Form panel, string name)
		{
			DataGridView grid = App.Get<DataGridView>(panel, "dataGridView1");
			// First throws if no row has that name, and a null cell shows as an empty string.
			return app.Ui(() => Convert.ToString(grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1].Value));
		}

		static void Edit(App app, Form panel, string name, string value)
		{
			DataGridView grid = App.Get<DataGridView>(panel, "dataGridView1");
			app.Ui(() => grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1].Value = value);
		}

		static void Click(App app, Form panel, string button)
		{
			app.Ui(() => App.Get<ToolStripButton>(panel, button).PerformClick());
			app.WaitIdle();
		}

		static void Parse(App app, byte cmd, params byte[] reply)
		{
			// Only CMD and InData are set; the other _INPUT_DATA fields keep their defaults.
			_INPUT_DATA indata = new _INPUT_DATA();
			indata.CMD = cmd;
			indata.InData = reply;
			app.Ui(() => app.Main.deviceData.ParseDeviceVariableData(indata));
		}

		[Fact]
		public void ReadShowsTheDeviceRegisters()
		{
			using (App app = App.Start()) {
				// Register 3 holds the raw 16 bits 65529. Seeing "-7" proves the row reads them as
				// signed.
				app.Device.Int16Registers[3] = unchecked((ushort)-7);
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Parameter_form panel = app.Main.form_params_list[0];
				Click(app, panel, "toolStripButton1");
				Assert.Equal("-7", Shown(app, panel, "Уставка"));
				Assert.Equal("1,5", Shown(app, panel, "Коэффициент"));
				Assert.Equal("258", Shown(app, panel, "Версия ПО"));
				DataGridView grid = App.Get<DataGridView>(panel, "dataGridView1");
				Assert.True(app.Ui(() => grid.Rows[0].Cells[1].ReadOnly && !grid.Rows[2].Cells[1].ReadOnly));
			}
		}

		[Fact]
		public void WriteSendsTheChangedRowsAndShowsTheEcho()
		{
			using (App app = App.Start()) {
				app.Device.Int16Registers[2] = 2;
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Parameter_form panel = app.Main.form_params_list[0];
				Edit(app, panel, "Уставка", "321");
				// A value typed with a dot is still parsed, and it is shown back with a comma.
				Edit(app, panel, "Коэффициент", "2.75");
				Click(app, panel, "toolStripButton2");
				Assert.Equal(321, app.Device.Int16Registers[3]);
				// The 32-bit register holds the float's bit pattern, so it goes back through bytes
				// before comparing.
				Assert.Equal(2.75f, BitConverter.ToSingle(BitConverter.GetBytes(app.Device.Registers32[6]), 0));
				Assert.Equal("2,75", Shown(app, panel, "Коэффициент"));
				// The rows left alone are not written.
				Assert.Equal((ushort)2, app.Device.Int16Registers[2]);
			}
		}

		[Fact]
		public void AnEnumRowShowsAndWritesByName()
		{
			using (App app = App.Start()) {
				// Raw value 2 is shown by its name, and choosing the other name writes 1.
				app.Device.Int16Registers[2] = 2;
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				Parameter_form panel = app.Main.form_params_list[0];
				Click(app, panel, "toolStripButton1");
				Assert.Equal("Авто", Shown(app, panel, "Режим"));
				Edit(app, panel, "Режим", "Вкл");
				Click(app, panel, "toolStripButton2");
				Assert.Equal((ushort)1, app.Device.Int16Registers[2]);
			}
		}

		[Fact]
		public void PollingRefreshesTheDynamicPanel()
		{
			using (App app = App.Start()) {
				app.Device.Simulate = false;
				// The float 42.5 is stored as its bit pattern, the form the device returns.
				app.Device.Registers32[7] = BitConverter.ToUInt32(BitConverter.GetBytes(42.5f), 0);
				app.Device.Int16Registers[5] = 17;
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				DynamicVar_form panel = app.Main.form_dynamicVar_list[0];
				// As the polling tick calls it: off the UI thread.
				panel.UpdateValues();
				Assert.Equal("42,5", Shown(app, panel, "Температура"));
				Assert.Equal("17", Shown(app, panel, "Счётчик"));
			}
		}

		[Fact]
		public void ACodeNoListHoldsAndACutRecordLeaveTheRestShown()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				// Register 99 is in no panel (its value bytes 00 03 are no record), and the last
				// record (register 1) ends past the reply.
				Parse(app, 150, 99, 0x00, 0x03, 3, 0x01, 0x41, 1, 0x01);
				// Register 3's bytes 01 41 give 0x0141 = 321, so the records around the skipped
				// and the cut one still land.
				Assert.Equal("321", Shown(app, app.Main.form_params_list[0], "Уставка"));
			}
		}

		[Fact]
		public void Uint32IsShownUnsigned()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				// B2 D0 5E 00 is 3000000000 when read unsigned; read as signed it would be
				// -1294967296.
				Parse(app, 153, 4, 0xB2, 0xD0, 0x5E, 0x00);
				Assert.Equal("3000000000", Shown(app, app.Main.form_params_list[0], "Наработка"));
			}
		}

		[Fact]
		public void ARegisterInBothPanelsShowsInBothAndTheNextRecordToo()
		{
			using (App app = App.Start(openPort: false)) {
				app.Ui(() => app.Main.OpenDeviceForm(0xB2B, 1));
				DynamicVar_form dyn = app.Main.form_dynamicVar_list[0];
				// The same register now sits in two panels, so one record must update both rows.
				app.Ui(() => dyn.Add_Row("Уставка", "3;int16"));
				// Register 3 gives 0x0141 = 321 in both panels, then register 1 gives 0x0102 =
				// 258. This checks that the record after a shared register is still read.
				Parse(app, 150, 3, 0x01, 0x41, 1, 0x01, 0x02);
				Assert.Equal("321", Shown(app, app.Main.form_params_list[0], "Уставка"));
				Assert.Equal("321", Shown(app, dyn, "Уставка"));
				Assert.Equal("258", Shown(app, app.Main.form_params_list[0], "Версия ПО"));

				app.Ui(() => dyn.Add_Row("Коэффициент", "6;float"));
				// Under command 153 values take four bytes: 3F C0 00 00 is the float 1.5 for
				// register 6, and register 4 then carries 3000000000 unsigned.
				Parse(app, 153, 6, 0x3F, 0xC0, 0, 0, 4, 0xB2, 0xD0, 0x5E, 0x00);
				Assert.Equal("1,5", Shown(app, dyn, "Коэффициент"));
				Assert.Equal("3000000000", Shown(app, app.Main.form_params_list[0], "Наработка"));
			}
		}
	}
}
