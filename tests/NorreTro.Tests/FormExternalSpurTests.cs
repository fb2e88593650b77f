using System;
using System.Windows.Forms;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class FormExternalSpurTests
    {
        [Fact]
        public void DemoHobGearCalculatesThroughTheWindow()
        {
            using (var form = new FormExternalSpur { LicenseFlag = false })
            {
                form.Show();
                var grid = Field<DataGridView>(form, "myDataGridViewItems");

                // Demo mode fills and locks 30 teeth and DP 10; the user adds PA 20 and Hob.
                Assert.Equal("30", grid[1, 4].Value);
                Assert.True(grid.Rows[1].ReadOnly);
                grid[1, 3].Value = "20";
                Field<ComboBox>(form, "comboBoxDepth").SelectedIndex = 1;
                Call(form, "CalcButtonClick");

                // Pitch diameter, base diameter, major, whole depth, addendum (items 6, 8, 10-12).
                Assert.Equal(3.0, double.Parse((string)grid[1, 5].Value), 5);
                Assert.Equal(2.8191, double.Parse((string)grid[1, 7].Value), 4);
                Assert.Equal(3.2, double.Parse((string)grid[1, 9].Value), 5);
                Assert.Equal(0.21571, double.Parse((string)grid[1, 10].Value), 5);
                Assert.Equal(0.1, double.Parse((string)grid[1, 11].Value), 5);
                Assert.NotEmpty(Field<DataGridView>(form, "dataGridViewMoreInfo").Rows);

                // After the first calculation the demo lock moves to base pitch and diameter.
                Assert.False(grid.Rows[1].ReadOnly);
                Assert.True(grid.Rows[7].ReadOnly);
            }
        }

        [Fact]
        public void SpanSuggestionInTheTextExportSurvivesAPitchChange()
        {
            // The Combo Stub dialog re-enters the pitch (chg_calc), which clears the entered
            // pressure angle in r1; the span of the 30-tooth DP 10 gear still uses 20°.
            var calc = new ExtSpurCalculation { Dep_sys = 1 };
            calc.r1[2] = 10; calc.r1[4] = 20; calc.r1[5] = 30;
            calc.entrcalc();
            calc.d[2] = 10;
            calc.chg_calc(2);
            Assert.StartsWith("Span of 4 teeth measures 1.07526 ", calc.Export(1).Find(l => l.StartsWith("Span")));
        }

        [Fact]
        public void SplineStandardsGiveTheSameGearInMillimeters()
        {
            // Full fillet over a fine pitch of 48, below the 0.09818 in threshold, takes a
            // dedendum of 2.0 / 48; the 37.5° spline's is 1.4 / 48 and its tooth adds 0.1 x CP / pi.
            foreach (var (depth, dedendum) in new[] { (ExtSpurCalculation.DepthEnum.InvSpline30FF, 2.0), (ExtSpurCalculation.DepthEnum.Invspline37PA, 1.4) })
            {
                Func<bool, ExtSpurCalculation> calculate = metric =>
                {
                    var calc = new ExtSpurCalculation { Dep_sys = (int)depth, Metric = metric };
                    calc.r1[metric ? 3 : 2] = metric ? 2.54 : 10; calc.r1[4] = 30; calc.r1[5] = 30;
                    calc.Combo_CP = metric ? 25.4 / 48 * Math.PI : Math.PI / 48;
                    calc.entrcalc();
                    return calc;
                };
                double[] inches = calculate(false).r, millimeters = calculate(true).r;
                Assert.Equal(dedendum / 48, inches[(int)ExtSpurCalculation.ItemsEnum.Dedendum], 5);
                foreach (var item in new[] { ExtSpurCalculation.ItemsEnum.Dedendum, ExtSpurCalculation.ItemsEnum.CircularTooth })
                {
                    Assert.Equal(inches[(int)item] * 25.4, millimeters[(int)item], 4);
                }
            }
        }
    }
}
