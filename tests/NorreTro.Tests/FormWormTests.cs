/*
 * Drives the worm window through its grid in demo mode, where axial DP 4, 2 threads and 40 gear
 * teeth are filled in. The tests check the textbook hob worm, a changed centre distance, a custom
 * depth standard set through its modal dialog, a preferred metric opening and a refused entry.
 * CalculatedHobWorm is the common start: it enters normal PA 20 and a worm pitch diameter, picks
 * Hob and calculates. Enter maps an element numbered from 1 to row item − 1 and raises the grid's
 * CellEndEdit handler itself. Cell reads the input column unless another is named.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static NorreTro.Tests.PrivateMembers;
using E = NorreTro.Constant.WormElement;

namespace NorreTro.Tests
{
    /// <summary>
    /// Textbook worm in demo mode: axial DP 4, 2 threads and 40 gear teeth as the licence check
    /// puts them, normal PA 20 and worm pitch diameter entered, calculated through the window.
    /// </summary>
    public class FormWormTests
    {
        static void Enter(Form form, DataGridView grid, E item, string text)
        {
            grid[Constant.WormColumnInput, (int)item - 1].Value = text;
            Call(form, "myDataGridViewWorm_CellEndEdit", grid, new DataGridViewCellEventArgs(1, (int)item - 1));
        }

        static string Cell(DataGridView grid, E item, string column = Constant.WormColumnInput) => (string)grid[column, (int)item - 1].Value;

        static FormWorm CalculatedHobWorm(out DataGridView grid, int measurementSystem = 0)
        {
            var form = new FormWorm { LicenseFlag = false, MeasurementSystem = measurementSystem };
            form.Show();
            grid = Field<DataGridView>(form, "myDataGridViewWorm");
            Enter(form, grid, E.NormalPA, "20");
            // In the metric system the same worm is entered as 2.0 in × 25.4 = 50.8 mm.
            Enter(form, grid, E.PitchDiameterWorm, measurementSystem == 2 ? "50.8" : "2.0");
            Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = (int)Constant.WormDepth.Hob;
            Call(form, "CalcButtonClick");
            return form;
        }

        [Fact]
        public void DemoHobWormGivesGearPitchDiameterLeadRatioAndCentreDistance()
        {
            // This first form only checks the demo fill and lock before any calculation, and it is
            // disposed by hand because the variable is reused below.
            var form = new FormWorm { LicenseFlag = false };
            form.Show();
            DataGridView grid = Field<DataGridView>(form, "myDataGridViewWorm");
            Assert.Equal("4", Cell(grid, E.AxialDP));
            Assert.True(grid.Rows[(int)Constant.dgvWormRow.NumberOfTeeth].ReadOnly);
            form.Dispose();

            using (form = CalculatedHobWorm(out grid))
            {
                // Gear PD is 40 / 4 = 10, lead is 2 threads × π / 4 = 1.5708, ratio is 40 / 2 =
                // 20, centre distance is (2 + 10) / 2 = 6, and the standard throat is 10 + 2 × 1 /
                // 4 = 10.5.
                Assert.Equal("10", Cell(grid, E.PitchDiameterGear));
                Assert.Equal("1.5708", Cell(grid, E.Lead));
                Assert.Equal("20", Cell(grid, E.Ratio));
                Assert.Equal("6", Cell(grid, E.CenterDistance));
                Assert.Equal("10.5", Cell(grid, E.ThroatDiameterGear, Constant.WormColumnStandard));
                // After the calculation the demo lock on the teeth row is lifted.
                Assert.False(grid.Rows[(int)Constant.dgvWormRow.NumberOfTeeth].ReadOnly);
            }
        }

        [Fact]
        public void CentreDistanceChangeShowsTheThirdColumnAndExcelWritesItInMillimeters()
        {
            string path = Path.Combine(Path.GetTempPath(), "norretro-worm-test.xlsx");
            using (var form = CalculatedHobWorm(out var grid))
            {
                // Entering 6.1 replaces the centre distance while the standard column keeps 6; the
                // difference column then gives the gear PD that fits, 2 × 6.1 − 2.0 = 10.2.
                Enter(form, grid, E.CenterDistance, "6.1");
                Assert.Equal("6.1", Cell(grid, E.CenterDistance));
                Assert.Equal("6", Cell(grid, E.CenterDistance, Constant.WormColumnStandard));
                Assert.Equal("10.2", Cell(grid, E.PitchDiameterGear, Constant.WormColumnDifference));

                Field<RadioButton>(form, "radioButtonMetric").Checked = true;
                // Metric converts the shown input: 10 in × 25.4 = 254 mm.
                Assert.Equal("254", Cell(grid, E.PitchDiameterGear));
                Call(form, "exportExcel", path);
            }
            using (var book = new XLWorkbook(path))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal("*Metric*", sheet.Cell(1, 1).GetString());
                Assert.Equal("Hob 2.1571", sheet.Cell(1, 3).GetString());
                // Sheet rows are the element number plus 2, and the export gives the entered 6.1
                // in millimetres: 6.1 × 25.4 = 154.94.
                Assert.Equal("154.94", sheet.Cell((int)E.CenterDistance + 2, 2).GetString());
            }
        }

        [Fact]
        public void CustomStandardFromItsDialogRecalculatesWithTheUsersDepthAndTooth()
        {
            using (var form = CalculatedHobWorm(out var grid))
            {
                // The dialog is modal: a timer fills it and presses OK once it is up. OK (as Enter
                // gives it, with no Leave) on an unparsable box is refused instead of throwing.
                var timer = new Timer { Interval = 100 };
                Exception thrown = null;
                bool stayedOpen = false;
                timer.Tick += (s, e) =>
                {
                    // Only a visible dialog is used, so ticks that fire before it shows do
                    // nothing.
                    var dialog = Application.OpenForms.OfType<FormCustomStandard>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    Field<TextBox>(dialog, "textBoxAddendum").Text = "0.3x";
                    // A FormatException from OK is caught and kept so the assertion below reports
                    // it, instead of it escaping from the timer tick.
                    try { Field<Button>(dialog, "buttonOK").PerformClick(); } catch (FormatException ex) { thrown = ex; }
                    // A DialogResult still at None after the click means OK did not close the
                    // dialog.
                    stayedOpen = dialog.DialogResult == DialogResult.None;
                    Field<TextBox>(dialog, "textBoxAddendum").Text = "0.3";
                    Field<TextBox>(dialog, "textBoxDedendum").Text = "0.35";
                    Field<TextBox>(dialog, "textBoxCircTooth").Text = "0.38";
                    // With valid addendum, dedendum and tooth values, the second OK closes the
                    // dialog.
                    Field<Button>(dialog, "buttonOK").PerformClick();
                };
                timer.Start();
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = (int)Constant.WormDepth.CustomStandard;
                // Stopping again covers a dialog that never appeared, so no later tick fires.
                timer.Stop();

                Assert.Null(thrown);
                Assert.True(stayedOpen);
                // The standard whole depth is addendum plus dedendum, 0.3 + 0.35 = 0.65, and the
                // axial tooth thickness is the 0.38 typed.
                Assert.Equal("0.65", Cell(grid, E.WholeDepth, Constant.WormColumnStandard));
                Assert.Equal("0.38", Cell(grid, E.AxialToothThickness));
                Assert.Equal("10.5", Cell(grid, E.ThroatDiameterGear));
            }
        }

        [Fact]
        public void PreferredMetricOpensInMillimeters()
        {
            // MeasurementSystem Metric opens the window in millimetres, so the worm PD is entered
            // as 50.8.
            using (var form = CalculatedHobWorm(out var grid, (int)Constant.MeasurementSystem.Metric))
            {
                Assert.True(Field<RadioButton>(form, "radioButtonMetric").Checked);
                // Gear PD 10 in and centre distance 6 in show as 254 and 152.4 mm.
                Assert.Equal("254", Cell(grid, E.PitchDiameterGear));
                Assert.Equal("152.4", Cell(grid, E.CenterDistance));
            }
        }

        [Fact]
        public void NonNumericEntryIsMarkedAndBlocksTheCalculation()
        {
            var form = new FormWorm { LicenseFlag = false };
            using (form)
            {
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "myDataGridViewWorm");
                Enter(form, grid, E.NormalPA, "twenty");
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = (int)Constant.WormDepth.Hob;
                Call(form, "CalcButtonClick");

                Assert.Equal("Numeric input only", grid[Constant.WormColumnInput, (int)Constant.dgvWormRow.NormalPA].ErrorText);
                // The gear PD stays empty and Calc stays enabled, so the calculation did not run.
                Assert.Equal("", Cell(grid, E.PitchDiameterGear));
                Assert.True(Field<Button>(form, "buttonCalc").Enabled);
            }
        }
    }
}
