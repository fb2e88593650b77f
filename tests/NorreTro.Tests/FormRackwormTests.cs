/*
 * Checks the rack and worm window in demo mode, where diametral pitch 10 is already in place.
 * Entering a pressure angle and a wire size and then calculating fills the Standard column with
 * the textbook rack, while adding a circular pitch makes Calculate refuse. Enter only writes the
 * Given cell and raises no end-edit handler, so the values take effect when the form's calculation
 * reads the grid.
 */
using System.Windows.Forms;
using NorreTro.CustomControls;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class FormRackwormTests
    {
        private static void Enter(myDataGridView grid, Constant.dgvRackwormRow row, string value)
        {
            grid[(int)Constant.dgvItemColumn.Given, (int)row].Value = value;
        }

        [Fact]
        public void HobRackAtDiametralPitchTenGivesTextbookDepthsAndConvertsToMetric()
        {
            using (FormRackworm form = new FormRackworm { LicenseFlag = false })
            {
                form.Show();
                myDataGridView grid = Field<myDataGridView>(form, "myDataGridViewRack");
                // Demo mode has put diametral pitch 10 in place.
                Enter(grid, Constant.dgvRackwormRow.PressureAngle, "20");
                Enter(grid, Constant.dgvRackwormRow.WireSize, "0.2");
                Call(form, "CalcButtonClick");

                // For DP 10, rows 0 to 7 hold circular pitch π / 10, DP, module 25.4 / 10, PA,
                // whole depth 2.1571 / 10, addendum 1 / 10, dedendum 1.1571 / 10 and tooth π / 20.
                string[] expected = { "0.31416", "10", "2.54", "20", "0.21571", "0.1", "0.11571", "0.15708" };
                for (int row = 0; row < expected.Length; row++)
                {
                    Assert.Equal(expected[row], grid[(int)Constant.dgvItemColumn.Standard, row].Value);
                }
                Assert.Equal("Circular Pitch", grid[(int)Constant.dgvItemColumn.Description, 0].Value);
                // The wire size stays as entered and is not replaced by a calculated one.
                Assert.Equal("0.2", grid[(int)Constant.dgvItemColumn.Given, (int)Constant.dgvRackwormRow.WireSize].Value);

                Field<RadioButton>(form, "radioButtonMetric").Checked = true;
                // Metric converts the whole depth: 0.21571 × 25.4 = 5.479 mm.
                Assert.Equal(5.479, double.Parse((string)grid[(int)Constant.dgvItemColumn.Given, (int)Constant.dgvRackwormRow.WholeDepth].Value), 3);
            }
        }

        [Fact]
        public void TwoPitchesAreRefusedAndTheCorrectedEntryCalculates()
        {
            using (FormRackworm form = new FormRackworm { LicenseFlag = false })
            {
                form.Show();
                myDataGridView grid = Field<myDataGridView>(form, "myDataGridViewRack");
                Enter(grid, Constant.dgvRackwormRow.CircularPitch, "0.31416");
                Enter(grid, Constant.dgvRackwormRow.PressureAngle, "20");

                // A circular pitch together with the demo's diametral pitch makes two pitches, so
                // Calculate returns false and leaves the conflict message on the rackworm object.
                Assert.False((bool)Call(form, "Calculate"));
                Assert.Equal(Constant.ErrorConflictingPitchElements, Field<WormGear>(form, "rackworm").ExceptionMessage);

                Enter(grid, Constant.dgvRackwormRow.CircularPitch, "");
                // Clearing the circular pitch leaves only the demo pitch, and the same entries now
                // calculate.
                Assert.True((bool)Call(form, "Calculate"));
            }
        }
    }
}
