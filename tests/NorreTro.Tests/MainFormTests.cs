using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NorreTro.Tests
{
    public class MainFormTests
    {
        private static void Invoke(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static string LicenseLabel(MainForm main)
        {
            var label = (ToolStripLabel)typeof(MainForm).GetField("toolStripLabelLicenseType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            return label.Text;
        }

        [Fact]
        public void MainFormOpensEveryCalculatorFromItsMenuInDemoModeAndClosesThemAll()
        {
            using (var main = new MainForm(false))
            {
                main.Show();
                Assert.Equal("Demo License", LicenseLabel(main));
                // The calculators live in the MDI area, which fills the window below the toolbar.
                Assert.True(main.Controls.OfType<MdiClient>().Single().Height > 500);
                Assert.False(main.LicenseFlag);

                foreach (string handler in new[] { "externalSpurToolStripMenuItem1_Click", "externalHelicalToolStripMenuItem_Click",
                    "internalSpurToolStripMenuItem_Click", "internalHelicalToolStripMenuItem_Click", "splineToolStripMenuItem_Click",
                    "rackToolStripMenuItem_Click", "wormToolStripMenuItem_Click" })
                {
                    Invoke(main, handler);
                }
                Assert.Equal(new[] { "FormExternalHelical", "FormExternalSpur", "FormInternalHelical", "FormInternalSpur", "FormRackworm", "FormSpline", "FormWorm" },
                    main.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n).ToArray());

                Invoke(main, "minimizeAllToolStripMenuItem_Click");
                Assert.All(main.MdiChildren, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));
                Invoke(main, "CascadeToolStripMenuItem_Click");
                Assert.All(main.MdiChildren, f => Assert.Equal(FormWindowState.Normal, f.WindowState));

                Invoke(main, "closeAllToolStripMenuItem_Click");
                Assert.Empty(main.MdiChildren);
            }
        }

        [Fact]
        public void SavedLocationAndDefaultProgramAreUsedAtStartAndLocationSavedAtClose()
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly
                .GetType("NorreTro.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["MainFormLocation"] = "150,120";
            settings["DefaultProgram"] = "radioButtonSpline";
            settings["ClosingPrompt"] = "radioButtonClosingNo";
            try
            {
                var main = new MainForm(false);
                main.Show();
                Assert.Equal(new System.Drawing.Point(150, 120), main.Location);
                Assert.IsType<FormSpline>(Assert.Single(main.MdiChildren));

                main.Location = new System.Drawing.Point(210, 90);
                main.Close();
                Assert.Equal("210,90", settings["MainFormLocation"]);
                Assert.Equal(main.Width.ToString(), settings["MainFormWidth"]);
            }
            finally
            {
                settings.Reset();
            }
        }
    }
}
