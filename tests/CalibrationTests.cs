/*
 * Drives the length-calibration dialog end to end against the app's simulated device. Each test
 * opens the dialog from the File menu, then lays out points or reads them back from the device,
 * presses buttons and answers the message boxes. It then checks the points table, the form's text
 * boxes and the program bytes the device last received. Clicks that open a modal box go through
 * app.Post, while state is read synchronously through app.Ui. Every test closes the dialog and
 * waits for it to be disposed before the app is disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HART_viewer.Tests
{
	public class CalibrationTests
	{
		/// <summary>Opens the dialog through its File menu item.</summary>
		static CalibLengthForm Open(App app)
		{
			ToolStripMenuItem file = App.Get<ToolStripMenuItem>(app.Main, "fileToolStripMenuItem");
			// The menu item is found by its visible text, so changing that caption breaks every
			// test here.
			ToolStripItem item = app.Ui(() => file.DropDownItems.OfType<ToolStripItem>().First(i => i.Text == "Калибровка длины..."));
			// The click is posted because it shows the dialog, and WaitForm then picks the shown
			// form up.
			app.Post(() => item.PerformClick());
			return app.WaitForm<CalibLengthForm>();
		}

		static void Click(App app, CalibLengthForm form, string button)
		{
			Button b = App.Get<Button>(form, button);
			app.Post(() => b.PerformClick());
		}

		/// <summary>'Задать' with the given length and point count, confirmed.</summary>
		static string LayOut(App app, CalibLengthForm form, string length, int count)
		{
			app.Ui(() => {
				App.Get<TextBox>(form, "textBoxLength").Text = length;
				// The combo's index is count - 2, so its first entry means two points: count 4
				// selects index 2.
				App.Get<ComboBox>(form, "comboBoxCountPoints").SelectedIndex = count - 2;
			});
			Click(app, form, "buttonCreatePoints");
			// Answers the confirmation with Yes and returns its text. Any box that follows, such
			// as the empty-length error, is left for the caller to answer.
			return app.AnswerMessageBox("Yes");
		}

		/// <summary>Closes the dialog and waits until its menu handler has disposed it.</summary>
		static void Close(App app, CalibLengthForm form)
		{
			app.Ui(() => form.Close());
			app.WaitFor(() => form.IsDisposed);
		}

		static CalibPointsPanel Table(CalibLengthForm form)
		{
			// This returns null until a layout or a read has built the table, which is how the
			// tests tell that a layout was refused.
			return App.Get<CalibPointsPanel>(form, "table");
		}

		static void Fix(App app, CalibLengthForm form, int row)
		{
			// This runs inside app.Ui, and callers check the device straight afterwards, so the
			// measurement must be complete when the click handler returns.
			app.Ui(() => App.Get<Button>(Table(form).Points[row], "buttonFixed").PerformClick());
		}

		[Fact]
		public void SetLaysOutEvenlySpacedUnmeasuredPoints()
		{
			using (App app = App.Start(openPort: false)) {
				CalibLengthForm form = Open(app);
				// An empty length is refused only after the confirmation, with an error box and no
				// table.
				LayOut(app, form, "", 4);
				Assert.Contains("Не задана длина датчика!", app.AnswerMessageBox("OK"));
				Assert.Null(Table(form));

				LayOut(app, form, "1000", 4);
				app.WaitFor(() => Table(form) != null);
				CalibPointsPanel table = Table(form);
				// For length 1000 and 4 points the points run from 60 to 910 in steps of 850 / 3 ≈
				// 283.3. The middle points, 343.3 and 626.7, show as 343 and 626, so the distances
				// are truncated, not rounded.
				Assert.Equal(new[] { 60f, 343f, 626f, 910f }, app.Ui(() => table.Points.Select(p => p.Distance).ToArray()));
				Assert.Equal(new[] { 1, 2, 3, 4 }, app.Ui(() => table.Points.Select(p => p.Num).ToArray()));
				// New points are marked as used but carry NaN times until they are measured.
				Assert.True(app.Ui(() => table.Points.All(p => p.IsUsed && float.IsNaN(p.TimeImpulse1) && float.IsNaN(p.TimeImpulse2))));
				Assert.Equal("910", app.Ui(() => App.Get<TextBox>(form, "textBoxMaxDistance").Text));
				Close(app, form);
			}
		}

		[Fact]
		public void FixMeasuresTheRowsPointOnTheDevice()
		{
			using (App app = App.Start()) {
				CalibLengthForm form = Open(app);
				LayOut(app, form, "1000", 4);
				app.WaitFor(() => Table(form) != null);
				// An edited distance with a decimal comma goes to the device as 343.5 mm.
				app.Ui(() => App.Get<TextBox>(Table(form).Points[1], "textBoxDistance").Text = "343,5");
				Fix(app, form, 1);

				// The request is compared byte for byte.
				Assert.Equal(new byte[] { 14, 0x3F, 0x80, 0, 0, 0x43, 0xAB, 0xC0, 0 }, app.Device.LastProgram);
				CalibPointsPanel.Row row = Table(form).Points[1];
				// The device answers with times proportional to distance: 343.5 * 6.67 / 1000 ≈
				// 2.291 for the first impulse, plus 1.5 for the second, checked to 4 decimals.
				Assert.Equal(343.5f * 6.67f / 1000f, app.Ui(() => row.TimeImpulse1), 4);
				Assert.Equal(343.5f * 6.67f / 1000f + 1.5f, app.Ui(() => row.TimeImpulse2), 4);
				Assert.NotEqual("не измерено", app.Ui(() => App.Get<Label>(row, "labelTime2").Text));
				// Only the clicked row is measured, so row 0 keeps its NaN time.
				Assert.True(app.Ui(() => float.IsNaN(Table(form).Points[0].TimeImpulse1)));
				Close(app, form);
			}
		}

		[Fact]
		public void WriteIsRefusedUntilEveryPointIsMeasured()
		{
			using (App app = App.Start()) {
				CalibLengthForm form = Open(app);
				LayOut(app, form, "1000", 2);
				app.WaitFor(() => Table(form) != null);
				Fix(app, form, 0);

				Click(app, form, "buttonWriteToDevice");
				app.AnswerMessageBox("Yes");
				// With row 1 unmeasured, the write is refused with a message quoting 'не число'.
				// The device's last program is still the measurement one, so nothing was sent.
				Assert.Contains("'не число'", app.AnswerMessageBox("OK"));
				Assert.Equal(14, app.Device.LastProgram[0]);

				Fix(app, form, 1);
				Click(app, form, "buttonWriteToDevice");
				app.AnswerMessageBox("Yes");
				Assert.Contains("Запись произведена удачно!", app.AnswerMessageBox("OK"));
				// Once every point is measured, the write succeeds and stores the point count, 2,
				// in register 67.
				Assert.Equal(new byte[] { 15, 0x40, 0, 0, 0 }, app.Device.LastProgram);
				Assert.Equal(2, app.Device.Int16Registers[67]);
				Close(app, form);
			}
		}

		[Fact]
		public void ReadRebuildsTheTableFromTheDevice()
		{
			using (App app = App.Start()) {
				// Register 67 supplies the point count that the read rebuilds the table from.
				app.Device.Int16Registers[67] = 2;
				CalibLengthForm form = Open(app);
				Click(app, form, "buttonReadFromDevice");
				app.AnswerMessageBox("Yes");
				// The wait covers both the table and the re-enabled button, so the read has
				// finished and not merely started.
				app.WaitFor(() => Table(form) != null && App.Get<Button>(form, "buttonReadFromDevice").Enabled);

				CalibPointsPanel table = Table(form);
				Assert.Equal("1000", app.Ui(() => App.Get<TextBox>(form, "textBoxLength").Text));
				Assert.Equal("2", app.Ui(() => App.Get<ComboBox>(form, "comboBoxCountPoints").Text));
				Assert.Equal(new[] { 60f, 485f }, app.Ui(() => table.Points.Select(p => p.Distance).ToArray()));
				Assert.Equal(485f * 6.67f / 1000f, app.Ui(() => table.Points[1].TimeImpulse1), 4);
				Assert.Equal(485f * 6.67f / 1000f + 1.5f, app.Ui(() => table.Points[1].TimeImpulse2), 4);
				Close(app, form);
			}
		}

		[Fact]
		public void AReadTheDeviceRefusesLeavesTheDialogUsable()
		{
			using (App app = App.Start()) {
				app.Device.Int16Registers[67] = 2;
				// Trace of the loop: on the first pass only register 20 is refused, and the error
				// names 20. Register 67 is then refused too, and the second error names 67, so the
				// read fetches 67 before 20.
				app.Device.Refused.Add(20);
				CalibLengthForm form = Open(app);
				foreach (string register in new[] { "20", "67" }) {
					Click(app, form, "buttonReadFromDevice");
					app.AnswerMessageBox("Yes");
					Assert.Contains("Ошибка чтения параметра " + register, app.AnswerMessageBox("OK"));
					app.WaitFor(() => App.Get<Button>(form, "buttonReadFromDevice").Enabled);
					// After each failure label5 is hidden, no table exists and the read button is
					// enabled again.
					Assert.False(app.Ui(() => App.Get<Label>(form, "label5").Visible));
					Assert.Null(Table(form));
					app.Device.Refused.Add(67);
				}
				Close(app, form);
			}
		}
	}
}
