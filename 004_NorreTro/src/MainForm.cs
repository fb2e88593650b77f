/*
 * Runs the MDI main window of a gear calculation program. It restores the saved window position,
 * looks for license files beside the executable, and opens gear calculation child windows from the
 * menu, the toolbar or a configured default. On Load the order is fixed: InitializeMainForm reads
 * settings, then ValidateLicenseFile sets the license label and LicenseFlag, and only then may
 * OpenDefaultProgram open a child, so that child receives the settled flag. Each child form gets
 * the value of LicenseFlag at the moment it is created. On closing, an optional prompt can cancel
 * the close, and a second handler writes size and location back to the user settings that
 * InitializeMainForm reads on the next start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;
using NorreTro.ExcelExport;
using NorreTro.CustomControls;

namespace NorreTro
{
    /// <summary>
    /// Gear Calculation Program
    /// </summary>
    public partial class MainForm : Form
    {
        #region Member Fields

        /// <summary>
        /// Holds the constructor's adminMode argument; being readonly, only the constructor can
        /// assign it.
        /// </summary>
        private readonly bool _adminMode = false;

        private string _executionPath = string.Empty,
                       _measurementSystem = string.Empty,
                       _defaultProgram = string.Empty,
                       _licenseFile = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Set to Application.StartupPath in the constructor; ValidateLicenseFile builds both
        /// license file paths from it, so the .lic files are looked for in the executable's folder.
        /// </summary>
        public string ExecutionPath { get; set; }
        public object GearIcon { get; set; } = new object();

        public string MeasurementSystem { get; set; }
        public string DefaultProgram { get; set; }
        /// <summary>
        /// 1 for an imperial preference, 2 for metric, and 0 when the saved setting matches
        /// neither; only OpenDefaultProgram passes it on, to FormWorm.
        /// </summary>
        public int PreferredMeasurementSystem { get; set; }
        /// <summary>
        /// Stays false until ValidateLicenceFile and ValidateProductKey both succeed; every child
        /// calculation form receives its value when it is created.
        /// </summary>
        public bool LicenseFlag { get; set; } = false;

        #endregion

        #region Ctor, MainForm_Load

        public MainForm(bool adminMode)
        {
            InitializeComponent();

            // IsMdiContainer is already set by the designer code; it has to be true before any
            // child form can set MdiParent to this form.
            IsMdiContainer = true;
            TopLevel = true;
            // Only the initial placement: the Load handler switches StartPosition to Manual and
            // applies the saved location.
            StartPosition = FormStartPosition.CenterScreen;

            _adminMode = adminMode;

            // Set path, used for getting the execution path
            ExecutionPath = Application.StartupPath;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            InitializeMainForm();       // Set the location for the mainform window

            // Start by initializing the loading of worm
            // I didn't set false for non admin programmably on purpose in the initialization, in case we forget the default
            // in design time
            toolStripButtonWorm.Visible = true;
            wormToolStripMenuItem.Visible = true;

            ValidateLicenseFile();      // Check for required license file

            // DefaultProgram was just read from settings by InitializeMainForm; an empty string
            // means no child is opened at startup.
            if (DefaultProgram.Length != 0)
            {
                OpenDefaultProgram();
            }
        }

        private void InitializeMainForm()
        {
            // The setting is expected as "x,y", the same format MainFormClosingEventHandler
            // writes, e.g. "120,80" gives strLocation = {"120","80"}. A value without a comma
            // makes strLocation[1] throw, and int.Parse throws on non-numeric parts.
            string[] strLocation = NorreTro.Properties.Settings.Default.MainFormLocation.ToString().Split(',');

            // A saved position of -32000,-32000 is not reused; the window is placed at 100,100
            // instead.
            if (strLocation[0] == "-32000" && strLocation[1] == "-32000")
            {
                Location = new System.Drawing.Point(100, 100);
            }
            // To maximize the screen for a certain resolution
            else if (strLocation[0] == "-8" && strLocation[1] == "-8")
            {
                // The -8,-8 position is applied as saved and the window is then maximized rather
                // than left at that exact spot.
                Location = new System.Drawing.Point(int.Parse(strLocation[0]),
                                     int.Parse(strLocation[1]));

                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Any other pair is applied as is, e.g. "250,40" places the window's top-left
                // corner at x=250, y=40.
                Location = new System.Drawing.Point(int.Parse(strLocation[0]),
                                                    int.Parse(strLocation[1]));
            }

            // Added here, during Load, and therefore after the designer's MainForm_FormClosing; on
            // each close attempt that prompt handler runs first and this save handler second.
            FormClosing += new FormClosingEventHandler(MainFormClosingEventHandler);

            // Manual makes Windows keep the Location set above instead of centering the form as
            // the constructor requested.
            StartPosition = FormStartPosition.Manual; // Manual location of form

            string availableKey = NorreTro.Properties.Settings.Default.PreferredMeasurementSystem;
            // Only these two exact strings change PreferredMeasurementSystem; any other value
            // leaves it at its default 0.
            if (availableKey == "radioButtonImperial")
                PreferredMeasurementSystem = 1;
            else if (availableKey == "radioButtonMetric")
                PreferredMeasurementSystem = 2;

            DefaultProgram = NorreTro.Properties.Settings.Default.DefaultProgram;
        }

        // Open default program specified in user configurations
        private void OpenDefaultProgram()
        {
            // The string must match one of the cases exactly; an unknown value falls through the
            // switch and opens nothing.
            switch (DefaultProgram)
            {
                case "radioButtonExternalSpur":
                    // Each case builds a new child with the current LicenseFlag, makes it an MDI
                    // child of this form, then shows it and brings it to the front.
                    FormExternalSpur formExternalSpur = new FormExternalSpur()
                    {
                        LicenseFlag = LicenseFlag,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };

                    formExternalSpur.Show();
                    formExternalSpur.BringToFront();
                    break;

                case "radioButtonExternalHelical":
                    FormExternalHelical formExternalHelical = new FormExternalHelical()
                    {
                        LicenseFlag = LicenseFlag,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };

                    formExternalHelical.Show();
                    formExternalHelical.BringToFront();
                    break;

                case "radioButtonInternalSpur":
                    FormInternalSpur formInternalSpur = new FormInternalSpur()
                    {
                        LicenseFlag = LicenseFlag,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };
                    formInternalSpur.Show();
                    formInternalSpur.BringToFront();
                    break;

                case "radioButtonInternalHelical":
                    FormInternalHelical formInternalHelical = new FormInternalHelical()
                    {
                        LicenseFlag = LicenseFlag,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };
                    formInternalHelical.Show();
                    formInternalHelical.BringToFront();
                    break;

                case "radioButtonWorm":
                    // Only the worm case passes the measurement preference, so FormWorm receives
                    // 1, 2 or 0 from InitializeMainForm.
                    FormWorm formWorm = new FormWorm()
                    {
                        LicenseFlag = LicenseFlag,
                        MeasurementSystem = PreferredMeasurementSystem,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };
                    formWorm.Show();
                    formWorm.BringToFront();
                    break;

                case "radioButtonSpline":
                    FormSpline formSpline = new FormSpline()
                    {
                        MdiParent = this,
                        LicenseFlag = LicenseFlag,
                        StartPosition = FormStartPosition.CenterParent,
                    };
                    formSpline.Show();
                    formSpline.BringToFront();
                    break;

                case "radioButtonRack":
                    FormRackworm formRackworm = new FormRackworm()
                    {
                        LicenseFlag = LicenseFlag,
                        MdiParent = this,
                        StartPosition = FormStartPosition.CenterParent,
                    };
                    formRackworm.Show();
                    formRackworm.BringToFront();
                    break;
            }
        }
        #endregion

        #region License file

        /// <summary>
        /// Check to see if a request file exist
        /// </summary>
        public void ValidateLicenseFile()
        {
            // Filled by each Does…Exist call through its out parameter; the second call replaces
            // the request file lines with the license file lines.
            string[] fileLines;
            ProductLicense pl = new ProductLicense();

            // First path uses this machine's name, e.g. a computer named ABC gives StartupPath +
            // "\ABC.lic".
            string licenseFile = ExecutionPath + @"\" + pl.ComputerName + ".lic";

            // If no request file is found, nothing below runs: the label keeps the designer text
            // "Demo License" and LicenseFlag stays false.
            if (pl.DoesRequestFileExist(licenseFile, out fileLines))
            {
                toolStripLabelLicenseType.Visible = true;
                // Shown as soon as a request exists; it is replaced below only if a matching
                // license file is also found.
                toolStripLabelLicenseType.Text = "License Requested";
                toolStripLabelLicenseType.ForeColor = System.Drawing.Color.Blue;

                RequestFile rf = new RequestFile(fileLines); //This is a custom class that assigns each line of the request file to a property.

                // Second path is built from the ComputerId read out of the request file, e.g. an
                // id of XYZ gives StartupPath + "\XYZ.lic".
                licenseFile = ExecutionPath + @"\" + rf.ComputerId + ".lic";

                if (pl.DoesLicenseFileExist(licenseFile, out fileLines))
                {
                    LicenseFile lf = new LicenseFile(fileLines); //This package reads in the License File and loads appropriate proporties
                    toolStripLabelLicenseType.Visible = true;
                    toolStripLabelLicenseType.ForeColor = System.Drawing.Color.Blue;

                    // On success ValidateLicenceFile also sets LicenseFlag to true, which later
                    // child forms then receive.
                    if (ValidateLicenceFile(pl, rf, lf))
                        toolStripLabelLicenseType.Text = "Full License";
                    else
                        toolStripLabelLicenseType.Text = "Demo License";
                }
            }
        }

        /// <summary>
        /// Validate the license file against the request file and this computer
        /// </summary>
        /// <returns></returns>
        private bool ValidateLicenceFile(ProductLicense pl, RequestFile rf, LicenseFile lf)
        {
            // Returned unchanged as false when any of the three identity checks below fails; in
            // that case LicenseFlag is not written here.
            bool result = false;

            //1) the computer name and computer id parameters match the request parameters
            //2) the name and ID match the licence code
            if ((rf.ComputerName == lf.ComputerName) &&
                (pl.ComputerName == lf.ComputerName) &&
                (rf.RequestKey == lf.RequestKey))
            {
                // Runs only after the computer name matches in all three sources (request,
                // license, this machine) and the request keys agree.
                if (ValidateProductKey(lf, pl))
                {
                    result = true;
                }

                 // Repeats the value ValidateProductKey has already stored in LicenseFlag.
                 LicenseFlag = result;
            }

            return result;
        }

        /// <summary>
        /// Checks six key segments, indices 6 through 11, each taken from the same index of
        /// lf.Line, lf.InLine and lf.KeyParts, so each of these needs at least 12 entries.
        /// </summary>
        private bool ValidateProductKey(LicenseFile lf, ProductLicense pl)
        {
            var success = true;

            // Each check runs even after an earlier one failed; a single failing segment is enough
            // to make the result false.
            if (!pl.CheckKeySegment(lf.Line[6], lf.InLine[6], lf.KeyParts[6]))
            {
                success = false;
            }
            if (!pl.CheckKeySegment(lf.Line[7], lf.InLine[7], lf.KeyParts[7]))
            {
                success = false;
            }
            if (!pl.CheckKeySegment(lf.Line[8], lf.InLine[8], lf.KeyParts[8]))
            {
                success = false;
            }
            if (!pl.CheckKeySegment(lf.Line[9], lf.InLine[9], lf.KeyParts[9]))
            {
                success = false;
            }
            if (!pl.CheckKeySegment(lf.Line[10], lf.InLine[10], lf.KeyParts[10]))
            {
                success = false;
            }
            if (!pl.CheckKeySegment(lf.Line[11], lf.InLine[11], lf.KeyParts[11]))
            {
                success = false;
            }

            // Written on both outcomes, so a failed key check sets LicenseFlag back to false.
            LicenseFlag = success;
            return success;
        }


        #endregion

        #region Closing event handler 

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Refresh invalidates and repaints the whole form at once, so the stretched background
            // image is redrawn at the new size.
            this.Refresh();
        }
        // Saves the location and size of the mainform window
        private void MainFormClosingEventHandler(object sender, FormClosingEventArgs e)
        {
            // When both dimensions read -32000, the stored size falls back to 100 by 100;
            // otherwise the current pixel size is stored as strings.
            if (this.Width == -32000 && this.Height == -32000)
            {
                NorreTro.Properties.Settings.Default.MainFormHeight = 100.ToString();
                NorreTro.Properties.Settings.Default.MainFormWidth = 100.ToString();
            }
            else
            {
                NorreTro.Properties.Settings.Default.MainFormHeight = this.Height.ToString();
                NorreTro.Properties.Settings.Default.MainFormWidth = this.Width.ToString();
            }

            // Written as "x,y" so that InitializeMainForm can split it on the comma at the next
            // start, e.g. a form at 250,40 saves "250,40".
            NorreTro.Properties.Settings.Default.MainFormLocation = Location.X.ToString() +
                                                                 "," +
                                                                 Location.Y.ToString();

            // Without Save the changed user settings would only last until the process exits.
            NorreTro.Properties.Settings.Default.Save();
        }
        #endregion

        #region Manu user events

        private void externalSpurToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Every click creates a new instance, so repeated clicks open several windows of the
            // same type side by side.
            FormExternalSpur formExternalSpur = new FormExternalSpur()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this
            };
                
            // Sizes the child's client area to the child's own MaximumSize before it is shown.
            formExternalSpur.ClientSize = formExternalSpur.MaximumSize;
            formExternalSpur.StartPosition = FormStartPosition.CenterParent;
            formExternalSpur.Show();
            formExternalSpur.BringToFront();
        }

        private void externalHelicalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormExternalHelical formExternalHelical = new FormExternalHelical()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formExternalHelical.Show();
            formExternalHelical.BringToFront();
        }

        private void internalSpurToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormInternalSpur formInternalSpur = new FormInternalSpur()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formInternalSpur.Show();
            formInternalSpur.BringToFront();
        }

        private void internalHelicalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormInternalHelical formInternalHelical = new FormInternalHelical()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formInternalHelical.Show();
            formInternalHelical.BringToFront();

        }

        private void rackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormRackworm formRackworm = new FormRackworm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formRackworm.Show();
            formRackworm.BringToFront();

        }

        private void splineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSpline formSpline = new FormSpline()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formSpline.Show();
            formSpline.BringToFront();

        }

        private void wormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the default-program path in OpenDefaultProgram, this does not pass
            // PreferredMeasurementSystem to FormWorm.
            FormWorm formWorm = new FormWorm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };

            formWorm.Show();
            formWorm.BringToFront();
        }

        private void exit()
        {
            Close();
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt applies only when the saved ClosingPrompt setting is exactly
            // "radioButtonClosingYes"; any other value closes without asking.
            if (NorreTro.Properties.Settings.Default.ClosingPrompt.ToString() == "radioButtonClosingYes")
            {
                // With no child windows open there is nothing to lose, so the form closes without
                // asking.
                if (MdiChildren.Count() == 0)
                {
                    e.Cancel = false;
                    return;
                }

                // Answering No sets e.Cancel, which stops this close; the settings save handler
                // still runs afterwards for this attempt.
                if (MessageBox.Show("Are you sure you would like to quit?", this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
                e.Cancel = false;
        }

        private void ToolStripButtonExternalSpur_Click(object sender, EventArgs e)
        {
            // Gives the child a 48 by 48 icon derived from this form's icon; no StartPosition is
            // set here, so the child keeps its own default placement.
            FormExternalSpur formExternalSpur = new FormExternalSpur()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                Icon = new System.Drawing.Icon(Icon,new System.Drawing.Size(48,48)),
            };
            
            formExternalSpur.Show();
            // Applied after Show, using this main form's MaximumSize rather than the child's.
            formExternalSpur.Size = MaximumSize;
            formExternalSpur.BringToFront();
        }

        private void ToolStripButtonExternalHelical_Click(object sender, EventArgs e)
        {
            FormExternalHelical formExternalHelical = new FormExternalHelical()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent,
            };
            formExternalHelical.Show();
            formExternalHelical.BringToFront();
        }

        private void ToolStripButtonInternalSpur_Click(object sender, EventArgs e)
        {
            FormInternalSpur formInternalSpur = new FormInternalSpur()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formInternalSpur.Show();
            formInternalSpur.BringToFront();
        }

        private void ToolStripButtonInternalHelical_Click(object sender, EventArgs e)
        {
            FormInternalHelical formInternalHelical = new FormInternalHelical()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formInternalHelical.Show();
            formInternalHelical.BringToFront();
        }

        private void ToolStripButtonWorm_Click(object sender, EventArgs e)
        {
            FormWorm formWorm = new FormWorm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formWorm.Show();
            formWorm.BringToFront();

        }

        private void ToolStripButtonSpline_Click(object sender, EventArgs e)
        {
            FormSpline formSpline = new FormSpline()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formSpline.Show();
            formSpline.BringToFront();
        }

        private void ToolStripButtonRack_Click(object sender, EventArgs e)
        {
            FormRackworm formRackworm = new FormRackworm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formRackworm.Show();
            formRackworm.BringToFront();
        }

        #endregion

        #region Help events

        private void PreferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPreferences formPreferences = new FormPreferences()
            {
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            // Shown as an MDI child, then switched to minimized and then maximized, so it ends up
            // maximized inside the MDI area.
            formPreferences.Show();
            formPreferences.WindowState = FormWindowState.Minimized;
            formPreferences.WindowState = FormWindowState.Maximized;
            formPreferences.BringToFront();

        }

        /// <summary>
        /// About Account info and copyright 
        /// </summary>
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so the main window stays blocked until the about box is closed.
            AboutBoxNorreTro form = new AboutBoxNorreTro();

            form.ShowDialog();
        }

        #endregion

        #region WindowFormStyle events

        private void ArrangeIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ArrangeIcons only rearranges minimized child windows along the bottom of the MDI
            // area; normal or maximized children are left where they are.
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each child is restored to Normal at 200 by 200 first, so none stays maximized while
            // LayoutMdi positions them.
            foreach (System.Windows.Forms.Form openForms in MdiChildren)
            {
                openForms.WindowState = FormWindowState.Normal;
                openForms.Size = new System.Drawing.Size(200, 200);
            }

            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form openForms in MdiChildren)
            {
                openForms.WindowState = FormWindowState.Normal;
                openForms.Size = new System.Drawing.Size(200, 200);
            }
            // Children were restored to Normal just above, so all of them can be laid out by
            // LayoutMdi.
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form openForms in MdiChildren)
            {
                openForms.WindowState = FormWindowState.Normal;
                openForms.Size = new System.Drawing.Size(200, 200);
            }
            LayoutMdi(MdiLayout.TileVertical);
        }


        #endregion
        /// <summary>
        /// Activation Dialog box
        /// </summary>
        private void ActivateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormActivation form = new FormActivation()
            {
                StartPosition = FormStartPosition.CenterParent
            };
            // ShowDialog blocks until the activation dialog closes, so the BringToFront after it
            // runs only on the closed form.
            form.ShowDialog();
            form.BringToFront();
        }

        private void LicenseAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens as an MDI child; its menu item is hidden in the designer code.
            FormLicenseManager formLicense = new FormLicenseManager()
            {
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };
            formLicense.Show();
            formLicense.BringToFront();
        }

        private void ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Not an MDI child: it opens as a separate modeless window centered on the screen.
            FormDisclaimer formDisclaimer = new FormDisclaimer()
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            formDisclaimer.Show();
        }

        private void toolStripButtonWorm_Click_1(object sender, EventArgs e)
        {
            // Builds and shows a new FormWorm exactly like ToolStripButtonWorm_Click, with the
            // current LicenseFlag.
            FormWorm formWorm = new FormWorm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };

            formWorm.Show();
            formWorm.BringToFront();
        }

        private void wormToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            FormWorm formWorm = new FormWorm()
            {
                LicenseFlag = LicenseFlag,
                MdiParent = this,
                StartPosition = FormStartPosition.CenterParent
            };

            formWorm.Show();
            formWorm.BringToFront();
        }

        private void maximizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets every currently open child to maximized; in an MDI container only one maximized
            // child is visible at a time.
            foreach (System.Windows.Forms.Form openForms in MdiChildren)
            {
                openForms.WindowState = FormWindowState.Maximized;
            }
        }

        private void minimizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Minimizing all children leaves them as icons, which
            // ArrangeIconToolStripMenuItem_Click can then line up.
            foreach (System.Windows.Forms.Form openForms in MdiChildren)
            {
                openForms.WindowState = FormWindowState.Minimized;
            }
        }

        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array built at the time of the call, so closing forms inside
            // the loop does not disturb the iteration.
            foreach (System.Windows.Forms.Form openForms in MdiChildren)
            {
                openForms.Close();
            }
        }
    }
}
