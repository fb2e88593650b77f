/*
 * Drives MainForm the way a user would, by calling its private menu handlers through
 * PrivateMembers. One test opens every calculator as an MDI child in demo mode, then minimizes,
 * cascades and closes them. Another guards against an endless layout loop. The last checks that
 * saved settings fix the start location and the default calculator, and that closing stores the
 * location and width. Those settings are the shared Properties.Settings.Default, so that test
 * resets them in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NorreTro.Tests.PrivateMembers;

namespace NorreTro.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainFormOpensEveryCalculatorFromItsMenuInDemoModeAndClosesThemAll()
        {
            using (var main = new MainForm(false))
            {
                main.Show();
                Assert.Equal("Demo License", Field<ToolStripLabel>(main, "toolStripLabelLicenseType").Text);
                // The calculators live in the MDI area, which fills the window below the toolbar.
                Assert.True(main.Controls.OfType<MdiClient>().Single().Height > 500);
                Assert.False(main.LicenseFlag);

                // Seven menu handlers, one for each calculator window.
                foreach (string handler in new[] { "externalSpurToolStripMenuItem1_Click", "externalHelicalToolStripMenuItem_Click",
                    "internalSpurToolStripMenuItem_Click", "internalHelicalToolStripMenuItem_Click", "splineToolStripMenuItem_Click",
                    "rackToolStripMenuItem_Click", "wormToolStripMenuItem_Click" })
                {
                    Call(main, handler, null, EventArgs.Empty);
                }
                // Names are sorted, so the check does not depend on the order the children open
                // in.
                Assert.Equal(new[] { "FormExternalHelical", "FormExternalSpur", "FormInternalHelical", "FormInternalSpur", "FormRackworm", "FormSpline", "FormWorm" },
                    main.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n).ToArray());

                Call(main, "minimizeAllToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.All(main.MdiChildren, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));
                // Cascading brings each minimized child back to the normal state.
                Call(main, "CascadeToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.All(main.MdiChildren, f => Assert.Equal(FormWindowState.Normal, f.WindowState));

                Call(main, "closeAllToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Empty(main.MdiChildren);
            }
        }

        [Fact]
        public void ExternalSpurFromTheMenuSettlesInTheMdiArea()
        {
            using (var main = new MainForm(false))
            {
                main.Show();
                Call(main, "externalSpurToolStripMenuItem1_Click", null, EventArgs.Empty);
                Form child = main.ActiveMdiChild;
                // Under Mono a docked child that maximizes itself lays out without end; the cap
                // undocks it so that a failing run still ends.
                int layouts = 0;
                child.Layout += (s, e) => { if (++layouts == 100) child.Dock = DockStyle.None; };
                // Pumps messages about twenty times, 10 ms apart, to let the new child finish
                // laying out.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.True(layouts < 100, layouts + " layouts");
            }
        }

        [Fact]
        public void SavedLocationAndDefaultProgramAreUsedAtStartAndLocationSavedAtClose()
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly
                .GetType("NorreTro.Properties.Settings").GetProperty("Default").GetValue(null);
            // The location is stored as text "x,y" and read back at start as the point (150, 120).
            settings["MainFormLocation"] = "150,120";
            settings["DefaultProgram"] = "radioButtonSpline";
            settings["ClosingPrompt"] = "radioButtonClosingNo";
            try
            {
                // There is no using: Close on a shown modeless form also disposes it.
                var main = new MainForm(false);
                main.Show();
                Assert.Equal(new System.Drawing.Point(150, 120), main.Location);
                // The DefaultProgram setting opens exactly one calculator, the spline form.
                Assert.IsType<FormSpline>(Assert.Single(main.MdiChildren));

                main.Location = new System.Drawing.Point(210, 90);
                main.Close();
                Assert.Equal("210,90", settings["MainFormLocation"]);
                // Width is stored as text as well.
                Assert.Equal(main.Width.ToString(), settings["MainFormWidth"]);
            }
            finally
            {
                // Puts the settings back to their defaults, so other runs do not start with these
                // values.
                settings.Reset();
            }
        }
    }
}
