using System.Reflection;
using System.Windows.Forms;
using NorreTro.CustomControls;
using Xunit;

namespace NorreTro.Tests
{
    public class FormRackwormTests
    {
        private static object Field(object form, string name)
        {
            return typeof(FormRackworm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Run(object form, string method)
        {
            return typeof(FormRackworm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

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
                myDataGridView grid = (myDataGridView)Field(form, "myDataGridViewRack");
                // Demo mode has put diametral pitch 10 in place.
                Enter(grid, Constant.dgvRackwormRow.PressureAngle, "20");
                Enter(grid, Constant.dgvRackwormRow.WireSize, "0.2");
                Run(form, "CalcButtonClick");

                string[] expected = { "0.31416", "10", "2.54", "20", "0.21571", "0.1", "0.11571", "0.15708" };
                for (int row = 0; row < expected.Length; row++)
                {
                    Assert.Equal(expected[row], grid[(int)Constant.dgvItemColumn.Standard, row].Value);
                }
                Assert.Equal("Circular Pitch", grid[(int)Constant.dgvItemColumn.Description, 0].Value);
                Assert.Equal("0.2", grid[(int)Constant.dgvItemColumn.Given, (int)Constant.dgvRackwormRow.WireSize].Value);

                ((RadioButton)Field(form, "radioButtonMetric")).Checked = true;
                Assert.Equal(5.479, double.Parse((string)grid[(int)Constant.dgvItemColumn.Given, (int)Constant.dgvRackwormRow.WholeDepth].Value), 3);
            }
        }

        [Fact]
        public void TwoPitchesAreRefusedAndTheCorrectedEntryCalculates()
        {
            using (FormRackworm form = new FormRackworm { LicenseFlag = false })
            {
                form.Show();
                myDataGridView grid = (myDataGridView)Field(form, "myDataGridViewRack");
                Enter(grid, Constant.dgvRackwormRow.CircularPitch, "0.31416");
                Enter(grid, Constant.dgvRackwormRow.PressureAngle, "20");

                Assert.False((bool)Run(form, "Calculate"));
                Assert.Equal(Constant.ErrorConflictingPitchElements, ((WormGear)Field(form, "rackworm")).ExceptionMessage);

                Enter(grid, Constant.dgvRackwormRow.CircularPitch, "");
                Assert.True((bool)Run(form, "Calculate"));
            }
        }
    }
}
