/*
 * Drives the internal helical gear window end to end through xUnit, using the Field and Call
 * helpers to reach non-public controls and handlers by name. CalculatedHobGear gives most tests
 * the same shown, calculated form, and each test then edits grids, switches units, exports or
 * picks a depth entry and checks the displayed text. Dialogs that the combo box opens modally are
 * answered from a WinForms Timer, whose Tick runs on the UI thread while the modal loop pumps
 * messages. The last two tests build the dialogs directly and call their OK handler to check the
 * ErrorProvider messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    /// <summary>
    /// Textbook internal helical gear in demo mode: 30 teeth, normal DP 10 and helix 15 as the
    /// licence check puts them, normal PA 20 entered, Hob, calculated through the window.
    /// </summary>
    public class FormInternalHelicalTests
    {
        private static FormInternalHelical CalculatedHobGear()
        {
            // LicenseFlag false selects demo mode, the mode the class summary describes.
            var form = new FormInternalHelical { LicenseFlag = false };
            form.Show();
            // Setting SelectedIndex raises the combo box's change event, so the form reacts as if
            // a user picked the entry; index 1 is Hob, as the export title "Hob 2.1571" checked
            // later confirms.
            Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
            // Row 3 of the normal grid is the normal pressure angle, written as text just as a
            // user would type it.
            Field<DataGridView>(form, "myDataGridViewNormal").Rows[3].Cells["GivenNormal"].Value = "20";
            Call(form, "CalcButtonClick");
            return form;
        }

        [Fact]
        public void HobGearFillsGivenStandardAndMoreInfo()
        {
            // The using block disposes the window when the test ends, so no form stays open for
            // the next test.
            using (FormInternalHelical form = CalculatedHobGear())
            {
                DataGridView grid = Field<DataGridView>(form, "myDataGridViewTransverse");
                // Transverse PA, pitch diameter, major (PD + 2 x 1.1571/10), lead.
                string[] rows = { "3:20.6469", "4:3.10583", "10:3.33725", "13:0.11571", "15:36.41455" };
                foreach (string[] expected in rows.Select(r => r.Split(':')))
                {
                    // Values are compared as text, so both the rounding and the format of each
                    // cell count, and the Given and Standard columns must agree.
                    Assert.Equal(expected[1], grid.Rows[int.Parse(expected[0])].Cells["Given"].Value);
                    Assert.Equal(expected[1], grid.Rows[int.Parse(expected[0])].Cells["Standard"].Value);
                }
                DataGridView more = Field<DataGridView>(form, "dataGridViewMoreInfo");
                Assert.Equal("Ball Contact", more.Rows[0].Cells[0].Value);
                Assert.Contains(more.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "TIF Diameter");
                // Demo mode: after the first calculation base pitch and base diameter lock.
                Assert.True(grid.Rows[5].ReadOnly && grid.Rows[6].ReadOnly);
            }
        }

        [Fact]
        public void PressureAngleEditAfterATooLargeBallKeepsTheBaseSpace()
        {
            using (FormInternalHelical form = CalculatedHobGear())
            {
                DataGridView grid = Field<DataGridView>(form, "myDataGridViewTransverse");
                // Order matters: the ball cell in row 17 is edited before the transverse PA in row
                // 3. Row 7 must still read 0.16023 after both edits.
                foreach (var edit in new[] { new { Row = 17, Value = "0.5" }, new { Row = 3, Value = "21" } })
                {
                    grid.Rows[edit.Row].Cells["Given"].Value = edit.Value;
                    // Each edit is followed by the CellEndEdit handler, with the Given column
                    // index and the edited row, which is what the grid raises after a user edit.
                    Call(form, "dataGridViewItems_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Given"].Index, edit.Row));
                }
                Assert.Equal("0.16023", grid.Rows[7].Cells["Given"].Value);
            }
        }

        [Fact]
        public void ExcelExportInMillimetersSaysMetricWithTheDepthTitle()
        {
            string path = Path.Combine(Path.GetTempPath(), "norretro-inthel-test.xlsx");
            // The form is disposed before the workbook is opened, so the export has finished
            // writing the file.
            using (FormInternalHelical form = CalculatedHobGear())
            {
                // Checking the radio button raises its change event, so the window switches to
                // millimetres before the export.
                Field<RadioButton>(form, "radioButtonMetric").Checked = true;
                Call(form, "exportExcel", path);
            }
            using (var book = new XLWorkbook(path))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal("*Metric*", sheet.Cell(1, 1).GetString());
                Assert.Equal("Hob 2.1571", sheet.Cell(1, 3).GetString().Trim());
                // 78.88804 is the unrounded pitch diameter 3.1058285 in x 25.4. Scaling the shown
                // 3.10583 would give 78.88808 instead.
                Assert.Equal("78.88804", sheet.Cell(7, 2).GetString());
            }
        }

        [Fact]
        public void MillimetersScaleTheLeadAndTheLandThatRestsOnIt()
        {
            using (FormInternalHelical form = CalculatedHobGear())
            {
                DataGridView grid = Field<DataGridView>(form, "myDataGridViewTransverse");
                DataGridView more = Field<DataGridView>(form, "dataGridViewMoreInfo");
                // The lambda reads the grid again on each call, so it sees the refresh after a
                // unit switch; Single throws if no row, or more than one, is named "Normal Land at
                // Minor".
                Func<string> land = () => (string)more.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Normal Land at Minor").Cells[1].Value;
                Assert.Equal("0.10122", land());
                Field<RadioButton>(form, "radioButtonMetric").Checked = true;
                // 924.92946 is the lead in millimetres, which is 36.4145457 in x 25.4.
                Assert.Equal("924.92946", grid.Rows[15].Cells["Given"].Value);
                // Only the first five characters are compared; 0.10122 x 25.4 = 2.570988.
                Assert.Equal("2.571", land().Substring(0, 5));
                Field<RadioButton>(form, "radioButtonInches").Checked = true;
                // Switching back must give exactly the original inch text, with no drift after the
                // round trip.
                Assert.Equal("36.41455", grid.Rows[15].Cells["Given"].Value);
                Assert.Equal("0.10122", land());
            }
        }

        [Fact]
        public void ShaperExactFromItsDialogListsTheShaperInMoreInfo()
        {
            using (FormInternalHelical form = CalculatedHobGear())
            {
                // The dialog is modal: a timer fills it and presses OK once it is up, and closes
                // any message box the window shows so a failure cannot hang the run.
                var timer = new Timer { Interval = 100 };
                // This flag makes sure the shaper dialog is filled and confirmed only once; after
                // that, any visible form other than the main window is closed.
                bool filled = false;
                timer.Tick += (s, e) =>
                {
                    // Picks the first visible open form that is not the main window, which is the
                    // dialog the combo box change opened.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (!(dialog is ExtSpurShaperExact) || filled)
                    {
                        dialog?.Close();
                        return;
                    }
                    filled = true;
                    Field<TextBox>(dialog, "textBoxTeeth").Text = "20";
                    Field<TextBox>(dialog, "textBoxMajor").Text = "2.25";
                    Field<TextBox>(dialog, "textBoxMinor").Text = "1.8";
                    Field<TextBox>(dialog, "textBoxMeasure").Text = "2.239";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                };
                timer.Start();
                // Index 8 opens the shaper dialog, and this assignment returns only after that
                // modal dialog closes.
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 8;
                timer.Stop();

                DataGridView more = Field<DataGridView>(form, "dataGridViewMoreInfo");
                var items = more.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();
                Assert.Contains("Shaper Exact...", items);
                // IndexOf returns -1 for a missing item, and that row index then throws, so a
                // missing NumberTeeth or Interference row fails the test.
                Assert.Equal("20", more.Rows[items.IndexOf("NumberTeeth")].Cells[1].Value);
                Assert.Equal(System.Drawing.Color.Red, more.Rows[items.IndexOf("Interference")].DefaultCellStyle.ForeColor);
            }
        }

        [Fact]
        public void DemoComboStubCannotReplaceTheLockedPitch()
        {
            // No calculation comes first, so only the pitch values the demo licence check sets are
            // in place.
            using (var form = new FormInternalHelical { LicenseFlag = false })
            {
                form.Show();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    // No filled flag here: the stub dialog is filled and confirmed on every tick
                    // until it closes.
                    if (dialog is ComboStubForm)
                    {
                        Field<TextBox>(dialog, "textBoxFirstPitch").Text = "4";
                        Field<TextBox>(dialog, "textBoxOverPitch").Text = "5";
                        Field<Button>(dialog, "buttonOK").PerformClick();
                    }
                    else
                    {
                        dialog?.Close();
                    }
                };
                timer.Start();
                // Index 6 opens the combo stub dialog modally. The over pitch entered there must
                // not replace the normal DP 10 in row 1.
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 6;
                timer.Stop();

                Assert.Equal("10", Field<DataGridView>(form, "myDataGridViewNormal").Rows[1].Cells["GivenNormal"].Value);
            }
        }

        [Fact]
        public void ComboStubRefusesANonNumericOverPitchAndStaysOpen()
        {
            using (var dialog = new ComboStubForm(false, 10, true, "Combo Stub"))
            {
                dialog.Show();
                Field<TextBox>(dialog, "textBoxOverPitch").Text = "x";
                // The handler is called directly, with a null sender, instead of clicking the
                // button, so the window stays open for the checks that follow.
                Call(dialog, "buttonOK_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.True(dialog.Visible);
                Assert.NotEmpty(Field<ErrorProvider>(dialog, "errorProvider1").GetError(Field<TextBox>(dialog, "textBoxOverPitch")));
            }
        }

        [Fact]
        public void ShaperDialogMarksEachValidateErrorAtTheTaggedBox()
        {
            // A circular pitch of pi/10 is DP 10; with 20 teeth the pitch diameter is 2.0, and the
            // base diameter is 2.0 x cos 20 = 1.879.
            using (var dialog = new ExtSpurShaperExact("FormInternalHelical", false) { CircularPitch = Math.PI / 10, PressureAngle = 20 })
            {
                dialog.Show();
                Field<TextBox>(dialog, "textBoxTeeth").Text = "20";
                Field<TextBox>(dialog, "textBoxMajor").Text = "1.7";   // below minor and base (1.879)
                Field<TextBox>(dialog, "textBoxMinor").Text = "1.8";
                Field<TextBox>(dialog, "textBoxWires").Text = "0.1728";
                Field<TextBox>(dialog, "textBoxMeasure").Text = "2.239";
                Call(dialog, "buttonOK_Click", null, EventArgs.Empty);

                ErrorProvider errors = Field<ErrorProvider>(dialog, "errorProvider1");
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                // Both faults of the major entry appear on the major box, joined by a newline,
                // while the minor box shows no error even though the first message involves it.
                Assert.Equal("Major below minor." + Environment.NewLine + "Major below base diameter.", errors.GetError(Field<TextBox>(dialog, "textBoxMajor")));
                Assert.Empty(errors.GetError(Field<TextBox>(dialog, "textBoxMinor")));
            }
        }
    }
}
