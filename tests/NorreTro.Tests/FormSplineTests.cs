using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class FormSplineTests
    {
        static DataGridView Grid(FormSpline f) => Field<DataGridView>(f, "myDataGridViewItems");

        static double Given(FormSpline f, int item) => double.Parse((string)Grid(f).Rows[item - 1].Cells["Given"].Value);

        // Chord across the space at diameter D of a 6-spline shaft whose splines are w wide; the
        // same rule gives the spline width from the space chord.
        static double Chord(double D, double w) => D * Math.Sin(Math.PI / 6 - Math.Asin(w / D));

        /// <summary>
        /// Opens the window in demo mode as MainForm does, enters major 1.0, minor 0.85 and spline
        /// width 0.25 (the 6 splines are pre-filled) and runs Begin Calc.
        /// </summary>
        static FormSpline Calculated()
        {
            FormSpline f = new FormSpline { LicenseFlag = false };
            f.Show();
            Grid(f).Rows[1].Cells["Given"].Value = "1.0";
            Grid(f).Rows[2].Cells["Given"].Value = "0.85";
            Grid(f).Rows[3].Cells["Given"].Value = "0.25";
            Call(f, "CalcButtonClick");
            return f;
        }

        /// <summary>
        /// Types a new tool point width; the dialog the calculation opens is answered from a timer
        /// by picking the radio button and clicking the button given.
        /// </summary>
        static void ChangeToolPointWidth(FormSpline f, string width, string radio, string button)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                formToolPointWidthSplines dialog = Application.OpenForms.OfType<formToolPointWidthSplines>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                timer.Stop();
                Field<RadioButton>(dialog, radio).Checked = true;
                Field<Button>(dialog, button).PerformClick();
            };
            timer.Start();
            Grid(f).Rows[4].Cells["Given"].Value = width;
            Call(f, "dataGridViewItems_CellEndEdit", Grid(f), new DataGridViewCellEventArgs(1, 4));
            timer.Dispose();
        }

        [Fact]
        public void CalculateFillsEveryItemFromCountMajorMinorAndSplineWidth()
        {
            using (FormSpline f = Calculated())
            {
                Assert.True(Grid(f).Rows[0].ReadOnly);
                Assert.Equal(6, Given(f, 1));
                Assert.Equal(0.25, Given(f, 4));
                Assert.Equal(Chord(0.85, 0.25), Given(f, 5), 4);
                Assert.Equal(Chord(1.0, 0.25), Given(f, 6), 4);
                Assert.Equal(0.075, Given(f, 7), 5);
                Assert.Equal(60, Given(f, 8));
            }
        }

        [Fact]
        public void KeepingTheSplineWidthMovesTheMinorDiameter()
        {
            using (FormSpline f = Calculated())
            {
                ChangeToolPointWidth(f, "0.15", "radioButtonKeepSplineWidth", "buttonOK");
                Assert.Equal(0.25, Given(f, 4));
                Assert.Equal(0.15, Chord(Given(f, 3), 0.25), 4);
                Assert.Equal((1.0 - Given(f, 3)) / 2, Given(f, 7), 4);
                Assert.Equal(Chord(1.0, 0.25), Given(f, 6), 4);
            }
        }

        [Fact]
        public void KeepingTheMinorDiameterMovesTheSplineWidth()
        {
            using (FormSpline f = Calculated())
            {
                ChangeToolPointWidth(f, "0.15", "radioButtonKeepMinorDiameter", "buttonOK");
                Assert.Equal(0.85, Given(f, 3));
                Assert.Equal(Chord(0.85, 0.15), Given(f, 4), 4);
                Assert.Equal(Chord(1.0, Given(f, 4)), Given(f, 6), 4);
            }
        }

        [Fact]
        public void CancelPutsTheToolPointWidthBack()
        {
            using (FormSpline f = Calculated())
            {
                ChangeToolPointWidth(f, "0.15", "radioButtonKeepMinorDiameter", "buttonCancel");
                Assert.Equal(Chord(0.85, 0.25), Given(f, 5), 4);
                Assert.Equal(0.85, Given(f, 3));
                Assert.Equal(0.25, Given(f, 4));
            }
        }
    }
}
