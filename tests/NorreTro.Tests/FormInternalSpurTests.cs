/*
 * Exercises the internal spur gear window in demo mode with Hob picked. One test calculates,
 * switches to millimetres and checks the Excel export; another gives a non-numeric entry; a third
 * runs the spline calculation class directly. OpenWithHob shows the form and picks Hob before any
 * entry. Enter takes an item number counted from 1, writes row item − 1 and calls the CellEndEdit
 * handler itself, since a Value set in code ends no edit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class FormInternalSpurTests
    {
        /// <summary>Opens the window as MainForm does, in demo mode, with Hob picked.</summary>
        static FormInternalSpur OpenWithHob(out DataGridView grid)
        {
            var form = new FormInternalSpur { LicenseFlag = false };
            form.Show();
            grid = Field<DataGridView>(form, "myDataGridViewItems");
            Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
            return form;
        }

        static void Enter(Form form, DataGridView grid, int item, string text)
        {
            // Item numbers start at 1 and rows at 0, so item 4, the pressure angle, lands in row
            // 3.
            grid[1, item - 1].Value = text;
            Call(form, "dataGridViewItems_CellEndEdit", grid, new DataGridViewCellEventArgs(1, item - 1));
        }

        [Fact]
        public void DemoHobGearCalculatesSwitchesToMillimetersAndExportsExcel()
        {
            using (var form = OpenWithHob(out var grid))
            {
                // Demo mode fills 30 teeth and DP 10 and locks them until the first calculation.
                Assert.Equal("30", grid[1, 4].Value);
                Assert.True(grid.Rows[1].ReadOnly);
                Enter(form, grid, 4, "20");
                Call(form, "CalcButtonClick");

                // The pitch diameter is 30 / 10 = 3 and the base diameter 3 × cos 20° = 2.8191.
                Assert.Equal("3", grid[1, 5].Value);
                Assert.Equal(2.8191, double.Parse((string)grid[1, 7].Value), 4);
                Assert.Equal("3.23142", grid[1, 9].Value);   // PD + 2 × 1.1571 / DP
                Assert.Equal("2.86641", grid[1, 16].Value);  // under 0.144 wires
                // The demo lock moves after the first calculation: row 4 with the teeth opens and
                // row 6 is locked.
                Assert.False(grid.Rows[4].ReadOnly);
                Assert.True(grid.Rows[6].ReadOnly);

                Field<RadioButton>(form, "radioButtonMetric").Checked = true;
                // The switch converts on the spot: 3 in × 25.4 = 76.2 mm.
                Assert.Equal("76.2", grid[1, 5].Value);

                string path = Path.Combine(Path.GetTempPath(), "norretro-intspur-test.xlsx");
                Call(form, "exportExcel", path);
                using (var book = new XLWorkbook(path))
                {
                    var sheet = book.Worksheet(1);
                    Assert.Equal("*Metric*", sheet.Cell(1, 1).GetString());
                    Assert.Equal("Hob 2.1571", sheet.Cell(1, 3).GetString());
                    // Sheet rows are the item number plus 2, so the pitch diameter, item 6, sits
                    // in row 8.
                    Assert.Equal("76.2", sheet.Cell(8, 2).GetString());
                }
            }
        }

        [Fact]
        public void NonNumericEntryIsMarkedAndBlocksTheCalculation()
        {
            using (var form = OpenWithHob(out var grid))
            {
                Enter(form, grid, 4, "twenty");
                Call(form, "CalcButtonClick");

                // The bad text is flagged on row 3, the pitch diameter stays empty and Calc stays
                // enabled, so nothing was calculated.
                Assert.Equal("Numeric input only", grid[1, 3].ErrorText);
                Assert.Equal("", grid[1, 5].Value);   // pitch diameter not calculated
                Assert.True(Field<Button>(form, "buttonCalc").Enabled);
            }
        }

        [Fact]
        public void SplinePitchEditGivesTheStandardMinorOfAFreshCalculation()
        {
            // 30° full-fillet spline of 30 teeth, PA 30, stub pitch 10: the minor of an internal
            // spline is the pitch diameter less twice the addendum, after a pitch edit (which
            // keeps the base pitch) as at the first calculation.
            Func<double, IntSpurCalculation> calculate = pitch =>
            {
                // Combo_CP of π / 10 is the stub pitch 10, whose addendum of 1 / 10 gives the 0.2
                // taken off the pitch diameter.
                var calc = new IntSpurCalculation { Dep_sys = (int)IntSpurCalculation.DepthEnum.InvSpline30FF, Combo_CP = Math.PI / 10 };
                calc.r1[2] = pitch; calc.r1[4] = 30; calc.r1[5] = 30;
                calc.entrcalc();
                return calc;
            };
            IntSpurCalculation edited = calculate(10);
            // The edit writes the new pitch into both d[2] and r1[2] before chg_calc(2), the index
            // of the pitch entry.
            edited.d[2] = edited.r1[2] = 9;
            edited.chg_calc(2);
            const int minor = (int)IntSpurCalculation.ItemsEnum.MinorDiameter;
            // At pitch 9 the minor is 30 / 9 − 0.2 = 3.13333 for both the fresh and the edited
            // calculation.
            Assert.Equal(30 / 9.0 - 0.2, calculate(9).r[minor], 5);
            Assert.Equal(30 / 9.0 - 0.2, edited.r[minor], 5);
        }
    }
}
