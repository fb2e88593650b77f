/*
 * Drives the external helical gear window in demo mode through its grids and handlers, and checks
 * the exact strings it shows. It then reads back an Excel export and runs the calculation class on
 * its own for a unit switch. Most tests start from CalculatedWindow, which leaves the demo gear
 * calculated with Hob, so their expected numbers all come from that one gear. Grid edits go
 * through Edit because setting a cell Value in code ends no edit, so the window's CellEndEdit
 * handler would not run.
 */
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class FormExternalHelicalTests
    {
        /// <summary>
        /// Opens the window as MainForm does (demo mode), enters normal PA 20 on the demo gear
        /// (30 teeth, normal DP 10, helix 15), picks Hob and runs Calculate.
        /// </summary>
        static FormExternalHelical CalculatedWindow()
        {
            var form = new FormExternalHelical { LicenseFlag = false, StartPosition = FormStartPosition.CenterParent };
            form.Show();
            // Row 3 of the normal grid is where the normal pressure angle of 20 goes.
            Field<DataGridView>(form, "myDataGridViewNormal")[1, 3].Value = "20";
            // Index 1 of the depth list is Hob, whose whole depth of 2.1571 / DP gives the hob
            // figures checked later.
            Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
            // The button handler is called directly, so no click event or button state is
            // involved.
            Call(form, "CalcButtonClick");
            return form;
        }

        static void Edit(FormExternalHelical form, DataGridView grid, int row, string text)
        {
            grid[1, row].Value = text;
            // The event names column 1 and the same row, so the handler reads back the text just
            // written.
            Call(form, "dataGridViewItems_CellEndEdit", grid, new DataGridViewCellEventArgs(1, row));
        }

        [Fact]
        public void CalculatesTheDemoGearWithHob()
        {
            // Unlike CalculatedWindow, this test checks the demo fill before anything is entered.
            using (var form = new FormExternalHelical { LicenseFlag = false })
            {
                form.Show();
                var transverse = Field<DataGridView>(form, "myDataGridViewTransverse");
                var normal = Field<DataGridView>(form, "myDataGridViewNormal");
                // Demo mode fills and locks teeth, helix and normal DP.
                Assert.Equal("30", transverse[1, 8].Value);
                Assert.True(transverse.Rows[14].ReadOnly);
                Assert.Equal("10", normal[1, 1].Value);

                normal[1, 3].Value = "20";
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
                Call(form, "CalcButtonClick");

                // The transverse PD is teeth / (NDP × cos helix), 30 / (10 × 0.96593) = 3.10583,
                // and the lead is π × 3.10583 / tan 15° ≈ 36.4145.
                Assert.Equal("3.10583", transverse[1, 4].Value);    // transverse pitch diameter
                Assert.Equal("36.41455", transverse[1, 15].Value);  // lead
                Assert.Equal("3.30583", transverse[2, 10].Value);   // Hob major: PD + 2/NDP
                // 0.15708 is π / 20, half the normal circular pitch at NDP 10.
                Assert.Equal("0.15708", normal[1, 7].Value);
                Assert.True(Field<DataGridView>(form, "dataGridViewMoreInfo").Rows.Count > 0);
                // After the first calculation the demo locks move to base pitch and diameter.
                Assert.True(transverse.Rows[5].ReadOnly);
                // Row 14 is locked by the demo before the calculation and open after it, while row
                // 5 becomes locked.
                Assert.False(transverse.Rows[14].ReadOnly);
            }
        }

        [Fact]
        public void ThinnerToothShowsDifferenceAndExcelMarksWholeDepth()
        {
            string path = Path.Combine(Path.GetTempPath(), "norretro-exthel-test.xlsx");
            using (var form = CalculatedWindow())
            {
                var transverse = Field<DataGridView>(form, "myDataGridViewTransverse");
                // Row 7 holds the transverse circular tooth, 0.16262 after the calculation
                // (0.15708 / cos 15°), so 0.16 makes the tooth thinner.
                Edit(form, transverse, 7, "0.16");
                // Column 3 shows the values that follow from the edited tooth; 0.11919 is 0.21919
                // less the 0.1 addendum.
                Assert.Equal("2.86745", transverse[3, 9].Value);
                Assert.Equal("0.21919 **", transverse[3, 11].Value);
                Assert.Equal("0.11919", transverse[3, 13].Value);

                // The workbook is written while the edited values are still in the grid.
                Call(form, "exportExcel", path);
            }
            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheet(1);
                // A1 names the unit system and C1 the depth choice; Trim allows for padding around
                // the depth text.
                Assert.Equal("*English*", sheet.Cell(1, 1).GetString());
                Assert.Equal("Hob 2.1571", sheet.Cell(1, 3).GetString().Trim());
                // The marked whole depth reaches the sheet exactly as the grid shows it, asterisks
                // included.
                Assert.Equal("0.21919 **", sheet.Cell(14, 4).GetString());
                Assert.Equal("26 Circ.Tooth Thick.", sheet.Cell(10, 6).GetString());
                Assert.Equal("0.15455", sheet.Cell(10, 7).GetString());
            }
        }

        [Fact]
        public void EmptyAndNonNumericEntriesAreRefused()
        {
            using (var form = CalculatedWindow())
            {
                var transverse = Field<DataGridView>(form, "myDataGridViewTransverse");
                Edit(form, transverse, 7, "");
                // An empty entry is not kept: the cell goes back to the calculated 0.16262.
                Assert.Equal("0.16262", transverse[1, 7].Value);
                Edit(form, transverse, 7, "abc");
                // Text that does not parse sets this error text on the cell.
                Assert.Equal("Numeric input only", transverse[1, 7].ErrorText);
            }
        }

        [Fact]
        public void ClearForgetsTheTipRadiusOfAnEarlierDepth()
        {
            using (var form = CalculatedWindow())
            {
                var more = Field<DataGridView>(form, "dataGridViewMoreInfo");
                // The TIF diameter from the plain Hob calculation is the reference value.
                string tif = (string)more[1, 3].Value;
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 3;   // Full Fillet sets a tip radius
                // Clear must drop the tip radius that Full Fillet set, or the repeated Hob
                // calculation would give a different TIF diameter.
                Field<Button>(form, "buttonClear").PerformClick();
                Field<DataGridView>(form, "myDataGridViewNormal")[1, 3].Value = "20";
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
                Call(form, "CalcButtonClick");
                Assert.Equal("TIF Diameter", more[0, 3].Value);
                Assert.Equal(tif, more[1, 3].Value);
            }
        }

        [Fact]
        public void UnitSwitchConvertsTheShaperExactData()
        {
            // Runs the calculation class with no window: Dep_sys 1 matches the Hob choice, and r1
            // takes the demo gear's 30 teeth, helix 15, NDP 10 and PA 20.
            var calc = new ExternalHelicalCalculation { Dep_sys = 1 };
            calc.r1[9] = 30; calc.r1[15] = 15; calc.r1[20] = 10; calc.r1[22] = 20;
            calc.entrcalc();
            // With Dep_sys 8 and the ShaperData below, ChangeDepth fills shap_dat, which Convert
            // then has to scale.
            calc.Dep_sys = 8;
            calc.ShaperData = new ShaperData { Teeth = 40, Major = 4.3, Minor = 3.8, Wires = 0.1728, Measure = 4.35, Span = false };
            calc.ChangeDepth();
            double centreDistance = calc.shap_dat[11];

            // Each shap_dat length checked is multiplied by 25.4, so the 4.3 major becomes 109.22
            // and the centre distance read before scales the same way.
            calc.Convert();

            Assert.Equal(4.3 * 25.4, calc.shap_dat[2], 6);
            Assert.Equal(centreDistance * 25.4, calc.shap_dat[11], 6);
        }
    }
}
