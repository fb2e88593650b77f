/*
 * Lets the user describe an external spur gear in an 18-row item grid, passes the entries to
 * ExtSpurCalculation and shows its given, standard and difference values. The form works in two
 * phases, switched by initialDataEntry. After ClearGear, cell edits only store numbers in r1, and
 * Calc copies the Given column into r1, sets the unit and depth, and runs entrcalc. After a
 * successful run, each cell edit, depth change or unit change recalculates at once through
 * chg_calc, ChangeDepth or Convert, followed by DisplayResults. Some depth choices first open a
 * dialog that writes pitch, proportions or cutter data into the calculation. A finished result can
 * then be exported as text or Excel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;

using NorreTro.ExcelExport;
using NorreTro.Properties;

namespace NorreTro
{
    public class FormExternalSpur : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a calculation succeeds. It decides how cell edits, depth and
        /// unit changes, row locks and Quick Print behave.
        /// </summary>
        private bool initialDataEntry;

        /// <summary>
        /// Nothing in this form sets it. LicenseCheck reads it after every clear and after every
        /// full calculation, and false means demo mode.
        /// </summary>
        public bool LicenseFlag { get; set; }

        /// <summary>
        /// The one calculation object behind the form. Its arrays are indexed by item number 1–18:
        /// d fills the Given column, r the Standard column, r2 the Difference column, and r1 holds
        /// the user's entries.
        /// </summary>
        ExtSpurCalculation extSpurCalc = new ExtSpurCalculation();
        /// <summary>
        /// Written into the Difference cell of item 18 at setup and again on every redisplay,
        /// unless an error message replaces it.
        /// </summary>
        private const string WireHint = "S - std., O - optimal";
        #endregion

        public FormExternalSpur()
        {
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Initializes the Item DataGridView grid and populates it with the item names.
        /// </summary>
        private void ItemsGridSetup()
        {
            myDataGridViewItems.MultiSelect = false;
            myDataGridViewItems.ClearSelection();
            myDataGridViewItems.Rows.Clear();

            // Rows are added for items 1 to 18 in order, so a row index is always the item number
            // minus 1. Everywhere else in the form relies on this offset; for example, Rows[4] is
            // item 5.
            for (int i = 1; i <= 18; i++)
            {
                myDataGridViewItems.Rows.Add(extSpurCalc.item[i], "", "", (i == 18) ? WireHint : "");
            }
        }

        /// <summary>
        /// Determines if available functionality and data entry is based on license status
        /// </summary>
        private void LicenseCheck()
        {
            // Without a license, initial entry pre-fills and locks the number of teeth (item 5)
            // and the diametral pitch (item 2). After the first calculation those unlock, and the
            // base pitch and base diameter (items 7–8) are locked instead.
            bool demo = !LicenseFlag;
            if (demo && initialDataEntry)
            {
                myDataGridViewItems.Rows[4].Cells[1].Value = "30";
                myDataGridViewItems.Rows[1].Cells[1].Value = "10";
            }

            // All four locks are recomputed on every call, so a licensed user has all of these
            // rows unlocked in both phases.
            setRowLock(4, demo && initialDataEntry);
            setRowLock(1, demo && initialDataEntry);
            setRowLock(6, demo && !initialDataEntry);
            setRowLock(7, demo && !initialDataEntry);
        }

        private void setRowLock(int row, bool locked)
        {
            // ReadOnly applies to the whole row, but only the Given cell (column 1) is greyed,
            // because the other columns are already read-only.
            myDataGridViewItems.Rows[row].ReadOnly = locked;
            myDataGridViewItems[1, row].Style.BackColor = locked ? Color.Gainsboro : Color.White;
        }

        /// <summary>
        /// Load the Depth system collection into the comboBoxDepth for the user to select from.
        /// </summary>
        private void DepthComboBoxSetup()
        {
            // ClearGear calls this on every clear, so the list is emptied first; otherwise the
            // titles would be listed twice.
            comboBoxDepth.Items.Clear();

            // The position of each title becomes the combo index, and that index is stored as
            // Dep_sys. The numbers tested in handleDepthChange and CellEndEdit therefore depend on
            // this order.
            foreach (string depth in extSpurCalc.dep_title)
            {
                comboBoxDepth.Items.Add(depth);
            }
        }

        /// <summary>
        /// Display the calculated values in the Item grid and the more info grid.
        /// </summary>
        private void DisplayResults()
        {
            try
            {
                // Validate runs before the loop so that its messages, keyed by item number, can
                // override Difference cells as each row is filled.
                List<KeyValuePair<int, string>> errorList = extSpurCalc.Validate();

                int i = 1;
                // i follows the item number. This needs exactly 18 rows in item order.
                foreach (DataGridViewRow row in myDataGridViewItems.Rows)
                {
                    // A zero or negative value shows "*Error*". Otherwise up to five decimals are
                    // kept; for example, 0.314159 becomes "0.31416".
                    row.Cells["Given"].Value = (extSpurCalc.d[i] > 0.0) ? extSpurCalc.d[i].ToString("0.#####") : "*Error*";
                    row.Cells["Standard"].Value = (extSpurCalc.r[i] > 0.0) ? extSpurCalc.r[i].ToString("0.#####") : "*Error*";
                    // Each pass resets the Difference cell first, so a difference from an earlier
                    // calculation does not remain once it no longer applies.
                    row.Cells["Difference"].Value = (i == 18) ? WireHint : string.Empty;

                    // Only items 9, 11 and 13 (minor, whole depth, dedendum) carry a difference,
                    // and only when it is positive. " **" marks a whole depth deeper than standard.
                    if ((i == 9 || i == 11 || i == 13) && extSpurCalc.r2[i] > 0)
                    {
                        row.Cells["Difference"].Value = extSpurCalc.r2[i].ToString("0.#####")
                            + ((i == 11 && extSpurCalc.r2[i] > extSpurCalc.r[i]) ? " **" : string.Empty);
                    }

                    //Override this cell if it has an error
                    foreach (KeyValuePair<int, string> kvp in errorList)
                    {
                        // When several errors share an item number, the last one in the list is
                        // the one shown.
                        if (kvp.Key == i)
                            row.Cells["Difference"].Value = kvp.Value;
                    }

                    i++;
                }

                //Update more info grid
                fillMoreGrid();
            }
            catch (Exception err)
            {
                // The grid may already be partly updated when an exception is shown here.
                MessageBox.Show(err.Message, this.Text);
            }
        }

        #endregion

        #region Events

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearGear();
        }

        private void ClearGear()
        {
            // Index 0 of the depth list is the placeholder that Calc rejects and the depth
            // handler ignores. A new ShaperData makes the next Shaper Exact run seed the wire
            // value again.
            extSpurCalc.InitializeGear();
            extSpurCalc.ShaperData = new ShaperData();
            ItemsGridSetup();
            DepthComboBoxSetup();

            // Setting index 0 fires the depth handler, which returns at once for 0, so no dialog
            // opens during a clear.
            comboBoxDepth.SelectedIndex = 0;

            initialDataEntry = true;
            // Calc is enabled only during initial entry; after a successful run, edits recalculate
            // by themselves.
            buttonCalc.Enabled = initialDataEntry;

            labelDepthDescription.Text = string.Empty;
            dataGridViewMoreInfo.Rows.Clear();

            comboBoxDepth.Focus();
            // Setting index 0 fires the export handler, which ignores index 0. Export stays
            // disabled until a calculation succeeds.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            // Runs last because it needs the fresh rows from ItemsGridSetup and initialDataEntry
            // already set to true.
            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            // Counts item numbers alongside the rows, so the Given value of row index k goes into
            // r1[k + 1].
            int row = 1;

            try
            {
                // Also catches -1, which occurs when no item is selected. The thrown message is
                // shown by the catch below.
                if (comboBoxDepth.SelectedIndex <= 0)
                {
                    comboBoxDepth.Focus();
                    throw new Exception("Please select a Depth System");
                }

                foreach (DataGridViewRow drow in myDataGridViewItems.Rows)
                {
                    // A cell marked "Numeric input only" stops the calculation without a message
                    // box; the cell's own error marker tells the user why.
                    if (drow.Cells["Given"].ErrorText.Length > 0)
                    {
                        return;
                    }

                    // An empty Given cell leaves r1[row] as it is. CellEndEdit has already set it
                    // to 0 when the cell was emptied.
                    string text = (drow.Cells["Given"].Value ?? string.Empty).ToString().Trim();

                    // S or O in item 18 is skipped here, because CellEndEdit already stored it in
                    // r1[18] as 0 or -1.
                    if (text.Length > 0 && !(row == 18 && isWireLetter(text)))
                    {
                        // double.Parse throws on text that cannot be read as a number, and the
                        // catch below shows that message.
                        extSpurCalc.r1[row] = double.Parse(text);
                    }
                    row++;
                }

                // Unit and depth are copied from the controls just before entrcalc, so entrcalc
                // always sees the current selection.
                extSpurCalc.Metric = radioButtonMetric.Checked;
                extSpurCalc.Dep_sys = comboBoxDepth.SelectedIndex;

                // On false the form stays in initial entry, so the user can add values and press
                // Calc again.
                if (!extSpurCalc.entrcalc())
                {
                    MessageBox.Show(Constant.ErrorInsufficientInput, this.Text);
                    return;
                }

                DisplayResults();

                // Only a full pass disables Calc, enables export and switches cell edits over to
                // chg_calc.
                initialDataEntry = false;
                buttonCalc.Enabled = initialDataEntry;
                comboBoxExport.Enabled = !initialDataEntry;
                comboBoxExport.SelectedIndex = 0;
                LicenseCheck();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        /// <summary>
        /// Only the Given column is editable, because the other columns are read-only. Before the
        /// first calculation an edit only stores the number in r1; after it, an edit writes d and
        /// r1 and recalculates through chg_calc.
        /// </summary>
        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The item number is the row index plus 1; d, r and r1 are all indexed by it.
            int row = e.RowIndex + 1;
            DataGridViewCell cell = myDataGridViewItems.Rows[e.RowIndex].Cells[e.ColumnIndex];

            try
            {
                // The old error is cleared first, so a corrected entry loses its marker even when
                // it is stored without a recalculation.
                cell.ErrorText = "";

                string txtValue = (cell.Value ?? string.Empty).ToString().Trim();

                // Before the first calculation an emptied cell withdraws its entry; afterwards it
                // is refused like text.
                if (txtValue.Length == 0 && initialDataEntry)
                {
                    extSpurCalc.r1[row] = 0.0;
                    return;
                }

                // After the first calculation the number of teeth is fixed (chg_calc has no case
                // for it), and the given value is restored.
                if (!initialDataEntry && row == 5)
                {
                    MessageBox.Show("You may not change " + extSpurCalc.item[row], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cell.Value = extSpurCalc.d[row].ToString("0.#####");
                    return;
                }

                if (row == 18 && isWireLetter(txtValue))
                {
                    // Case is ignored: "o" stores -1 and "s" stores 0 in r1[18].
                    extSpurCalc.r1[18] = txtValue.Equals("O", StringComparison.CurrentCultureIgnoreCase) ? -1.0 : 0.0;

                    if (!initialDataEntry)
                    {
                        // After the first calculation, d[18] gets the same code, so chg_calc(18)
                        // starts from the new wire choice.
                        extSpurCalc.d[18] = extSpurCalc.r1[18];
                        extSpurCalc.chg_calc(18);
                        DisplayResults();
                    }

                    return;
                }

                double tempVal;
                if (Double.TryParse(txtValue, out tempVal))
                {
                    if (initialDataEntry)
                    {
                        extSpurCalc.r1[row] = tempVal;
                    }
                    // Once calculated, an edit only triggers recalculation when the number really
                    // differs from the current given value.
                    else if (tempVal != extSpurCalc.d[row])
                    {
                        // These depth systems own the pitch inputs (items 1–4, 6–7), and Shaper
                        // Exact the base pitch and diameter (items 7–8), so editing them would
                        // contradict the depth. The cell is put back to the current given value.
                        int[] mustUseADifferentDepth = { 6, 7, 9, 10, 11, 12, 13 };
                        // Example: with Dep_sys 9, an edit to item 4 (row < 8) is refused; with
                        // Dep_sys 8, item 8 is refused but item 2 is accepted.
                        if ((mustUseADifferentDepth.Contains(extSpurCalc.Dep_sys) && row < 8) || (extSpurCalc.Dep_sys == 8 && (row == 7 || row == 8)))
                        {
                            MessageBox.Show("To avoid inconsistency, use a different depth.", extSpurCalc.dep_title[extSpurCalc.Dep_sys], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cell.Value = extSpurCalc.d[row].ToString("0.#####");
                            return;
                        }

                        // Both the given value and the entered value must hold the new number
                        // before chg_calc runs, so the recalculation starts from it.
                        extSpurCalc.d[row] = tempVal;
                        extSpurCalc.r1[row] = tempVal;
                        extSpurCalc.chg_calc(row);
                        DisplayResults();
                    }
                }
                else
                {
                    // The marker stays until the cell is edited again, and while it stays,
                    // CalcButtonClick returns without calculating.
                    cell.ErrorText = "Numeric input only";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Redisplaying after a failed recalculation writes the calculation's values back
                // over the text the user entered.
                DisplayResults();
            }
        }

        private static bool isWireLetter(string text)
        {
            // Exactly one character, S or O, in any case. For example, "o" passes, while "so"
            // fails on length and "x" is not found.
            return text.Length == 1 && "SO".IndexOf(text, StringComparison.CurrentCultureIgnoreCase) > -1;
        }

        /// <summary>
        /// Empty the cell error if the cell is being edited.
        /// </summary>
        private void dataGridViewItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
        }

        /// <summary>
        /// Fill the more info grid with values.
        /// </summary>
        private void fillMoreGrid()
        {
            // The grid is rebuilt from getMoreList on every call, so rows never accumulate between
            // calculations.
            dataGridViewMoreInfo.Rows.Clear();

            DataGridViewCellStyle style = new DataGridViewCellStyle();
            // Used only for the Shaper Exact heading row.
            style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

            foreach (KeyValuePair<string, string> itm in extSpurCalc.getMoreList())
            {
                // The "Shaper Exact Data" entry becomes a bold heading row with no value.
                if (itm.Key == "Shaper Exact Data")
                {
                    // The index returned by Add is used to make the heading's item cell bold.
                    int currentRow = dataGridViewMoreInfo.Rows.Add("Shaper Exact...", "");
                    dataGridViewMoreInfo.Rows[currentRow].Cells["ItemMore"].Style = style;
                }
                else
                {
                    dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                }
            }
        }

        private void FormExternalSpur_Load(object sender, EventArgs e)
        {
            // ClearGear runs first so the grid rows exist. Checking the Millimeters button then
            // fires the unit handler while initialDataEntry is true, so only the Metric flag
            // changes.
            ClearGear();

            if (Settings.Default.PreferredMeasurementSystem == "radioButtonMetric")
                radioButtonMetric.Checked = true;

            WindowState = FormWindowState.Maximized;
        }

        private void comboBoxDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the placeholder entry, including when ClearGear resets the list.
                if (comboBoxDepth.SelectedIndex == 0) return;

                if (!handleDepthChange(comboBoxDepth.SelectedIndex))
                {
                    // The handler is detached while the selection goes back to the current
                    // Dep_sys; otherwise that reset would run this handler again and could reopen
                    // a dialog.
                    comboBoxDepth.SelectedIndexChanged -= new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    comboBoxDepth.SelectedIndex = extSpurCalc.Dep_sys;
                    comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    return;
                }

                // Before the first calculation nothing is displayed yet, so only the depth is
                // recorded; entrcalc picks it up.
                if (!initialDataEntry)
                {
                    // Recalculates with the depth that handleDepthChange has just stored in
                    // Dep_sys.
                    extSpurCalc.ChangeDepth();
                    DisplayResults();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Change Depth", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false when a dialog is cancelled or the choice is refused, and in that case
        /// Dep_sys is left unchanged. Depths 1–5 need no dialog and are accepted directly.
        /// </summary>
        private bool handleDepthChange(int newDepth)
        {
            switch (newDepth)
            {
                case 6: //Combo Stub
                    if (!comboStubEntry(newDepth))
                        return false;
                    break;
                case 7: //Custom Standard
                    if (!HandleCustomStandard())
                        return false;
                    break;
                // Shaper Exact reads the pitch, pressure angle and pitch diameter from the given
                // column, so it needs a completed first calculation with another depth system.
                case 8: //Shaper Exact
                    if (initialDataEntry)
                    {
                        MessageBox.Show("Shaper Exact can only be selected after first running with any other depth system.", this.Text);
                        return false;
                    }

                    if (!HandleShaperExact())
                        return false;
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    if (!involuteSplinePicked(newDepth))
                        return false;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (!AnsiSplinePicked(newDepth))
                        return false;
                    break;
            }

            // Only Combo Stub and the involute splines describe their pitches in the label.
            if (newDepth < 6 || newDepth > 13)
                labelDepthDescription.Text = string.Empty;

            // Combo Stub and the involute splines have already set Dep_sys inside comboStubEntry;
            // this sets it for all successful choices.
            extSpurCalc.Dep_sys = newDepth;
            return true;
        }

        /// <summary>
        /// Involute splines need their own pressure angle (9–11: 30°, 12: 37.5°, 13: 45°) and
        /// their pitches from the combo stub dialog.
        /// </summary>
        private bool involuteSplinePicked(int depthPicked)
        {
            // Example: depth 12 gives 37.5, depth 13 gives 45, and depths 9–11 give 30.
            double presAngle = (depthPicked == 13) ? 45.0 : (depthPicked == 12) ? 37.5 : 30.0;

            // The angle is written only after the pitch dialog was confirmed.
            if (pressureAngleDiffers(presAngle, "Involute Spline") || !comboStubEntry(depthPicked))
                return false;

            setPressureAngle(presAngle);
            return true;
        }

        /// <summary>
        /// ANSI splines (14–15: 30°, 16: 37.5°, 17: 45°) take their depths from the gear's own
        /// pitch; only the pressure angle is set.
        /// </summary>
        private bool AnsiSplinePicked(int depthPicked)
        {
            // Example: depth 16 gives 37.5, depth 17 gives 45, and depths 14–15 give 30.
            double presAngle = (depthPicked == 17) ? 45.0 : (depthPicked == 16) ? 37.5 : 30.0;

            // Unlike the involute spline check, this only applies after the first calculation.
            if (!initialDataEntry && pressureAngleDiffers(presAngle, "ANSI Spline"))
                return false;

            setPressureAngle(presAngle);
            return true;
        }

        /// <summary>
        /// True (with a message) when a positive pressure angle differs from the spline's by more
        /// than 0.001. For example, 20° is refused for a 30° spline; a zero angle is accepted.
        /// </summary>
        private bool pressureAngleDiffers(double presAngle, string caption)
        {
            // A pressure angle of zero or less counts as not yet given, so it never blocks the
            // spline.
            if (extSpurCalc.d[4] <= 0.0 || Math.Abs(extSpurCalc.d[4] - presAngle) <= 0.001)
                return false;

            MessageBox.Show(
                "To avoid inconsistency please use a different depth." + Environment.NewLine +
                "This will change the pressure angle and radically alter the gear.", caption);
            return true;
        }

        private void setPressureAngle(double presAngle)
        {
            extSpurCalc.d[4] = presAngle;
            // The angle also goes into the Given cell of item 4, so CalcButtonClick reads it back
            // into r1[4] and DisplayResults shows it.
            myDataGridViewItems.Rows[3].Cells["Given"].Value = presAngle.ToString("0.#####");
        }

        private bool comboStubEntry(int depthPicked)
        {
            // Metric work uses the module (item 3), imperial work the diametral pitch (item 2). An
            // entered value in r1 is preferred over the calculated one when it is positive.
            int pitchItem = extSpurCalc.Metric ? 3 : 2;
            double firstPitch = (extSpurCalc.r1[pitchItem] > 0.0) ? extSpurCalc.r1[pitchItem] : extSpurCalc.d[pitchItem];

            // The dialog gets the current unit, the starting pitch, the phase and the title of the
            // chosen depth.
            ComboStubForm entryForm = new ComboStubForm(extSpurCalc.Metric, firstPitch, initialDataEntry, extSpurCalc.dep_title[depthPicked]);
            entryForm.StartPosition = FormStartPosition.CenterParent;
            if (entryForm.ShowDialog(this) != DialogResult.OK)
            {
                // A cancelled dialog changes nothing in the calculation.
                return false;
            }

            // Demo mode: the locked pitch cell keeps its value.
            if (myDataGridViewItems.Rows[pitchItem - 1].ReadOnly && entryForm.FirstPitch.ToString("0.#####") != Convert.ToString(myDataGridViewItems.Rows[pitchItem - 1].Cells["Given"].Value))
            {
                MessageBox.Show("You may not change " + extSpurCalc.item[pitchItem], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Dep_sys is set here, before chg_calc below, so the recalculation already uses the
            // new depth.
            extSpurCalc.Dep_sys = depthPicked;
            extSpurCalc.d[pitchItem] = entryForm.FirstPitch;
            extSpurCalc.r1[pitchItem] = entryForm.FirstPitch;

            // The over pitch sets the depth: module 2 gives 2π ≈ 6.28319 mm, DP 8 gives π/8 ≈
            // 0.39270 in.
            extSpurCalc.Combo_CP = extSpurCalc.Metric ? entryForm.OverPitch * Math.PI : Math.PI / entryForm.OverPitch;

            // Before the first calculation the pitch is written into its cell, because
            // CalcButtonClick reads r1 back from the grid.
            if (!initialDataEntry)
            {
                // After the first calculation, the new pitch is recalculated at once through its
                // item number.
                extSpurCalc.chg_calc(pitchItem);
            }
            else
            {
                myDataGridViewItems.Rows[pitchItem - 1].Cells["Given"].Value = entryForm.FirstPitch.ToString("0.#####");
            }

            // Shown as, for example, "10 over 8". The label is added to the text export and the
            // export depth title.
            labelDepthDescription.Text = string.Format("{0} over {1}", entryForm.FirstPitch.ToString("0.#####"), entryForm.OverPitch.ToString("0.#####"));

            return true;
        }

        private bool HandleCustomStandard()
        {
            // The dialog starts from the standard addendum (12), dedendum (13), circular tooth
            // (16) and tip radius, with the largest tip radius that fits the standard tooth.
            FormCustomStandard cStandard = new FormCustomStandard(extSpurCalc.r[12], extSpurCalc.r[13], extSpurCalc.r[16], extSpurCalc.Tip_rad);
            cStandard.NormalCircularPitch = extSpurCalc.d[1];
            cStandard.PitchDiameter = extSpurCalc.d[6];
            cStandard.NormalPressureAngle = extSpurCalc.d[4];
            // The tip-radius limit is computed from the given circular pitch, standard circular
            // tooth, pitch diameter, r[9] and pressure angle.
            cStandard.MaxTipRadius = extSpurCalc.GetMaxTiprad(extSpurCalc.d[1], extSpurCalc.r[16], extSpurCalc.d[6], extSpurCalc.r[9], extSpurCalc.d[4]);
            cStandard.SetToMaxTipRadius = extSpurCalc.setToMaxTipRadius;
            cStandard.StartPosition = FormStartPosition.CenterParent;

            if (cStandard.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // A zero or negative dialog value keeps the standard value. The tip radius and the
            // max-radius flag are always copied.
            if (cStandard.Addendum > 0) extSpurCalc.r[12] = cStandard.Addendum;
            if (cStandard.Dedendum > 0) extSpurCalc.r[13] = cStandard.Dedendum;
            if (cStandard.CircTooth > 0) extSpurCalc.r[16] = cStandard.CircTooth;
            extSpurCalc.Tip_rad = cStandard.TipRadius;
            extSpurCalc.setToMaxTipRadius = cStandard.SetToMaxTipRadius;

            return true;
        }

        private bool HandleShaperExact()
        {
            ShaperData shaperData = extSpurCalc.ShaperData;

            // The dialog receives this form's Name and the flag true.
            ExtSpurShaperExact shaperForm = new ExtSpurShaperExact(this.Name, true);
            shaperForm.PreviousDepthSystem = extSpurCalc.Dep_sys;
            shaperForm.StartPosition = FormStartPosition.CenterParent;

            // Only the wire value is put back on cancel.
            double keepWireValue = shaperData.Wires;   //Keep in case the user cancels.
            // The wire value is seeded only while it is 0, so a cutter kept from an earlier
            // Shaper Exact run is reused. Example: at DP 10, 1.728 × 0.31416 / π ≈ 0.1728.
            if (shaperData.Wires == 0)
            {
                shaperData.Span = false;
                // Dep_sys still holds the previous depth here, because handleDepthChange assigns 8
                // only after this returns. A previous spline depth (9 or higher) selects
                // AnsiWireSize instead of 1.728.
                shaperData.Wires = ((extSpurCalc.Dep_sys >= 9) ? ExtSpurCalculation.AnsiWireSize : 1.728) * extSpurCalc.d[1] / Math.PI;
            }

            shaperForm.Shaper = shaperData;
            shaperForm.CircularPitch = extSpurCalc.d[1];
            shaperForm.PressureAngle = extSpurCalc.d[4];
            shaperForm.PitchDiameter = extSpurCalc.d[6];

            // Only OK stores the dialog's cutter in the calculation.
            if (shaperForm.ShowDialog(this) == DialogResult.OK)
            {
                // ChangeDepth runs fig_shap on this cutter. Convert() converts it with the gear.
                extSpurCalc.ShaperData = shaperForm.Shaper;
                return true;
            }

            shaperData.Wires = keepWireValue;           //restore wire value
            return false;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // Both radio buttons share this handler, and the one being unchecked returns here, so
            // a switch is handled once.
            if (!rb.Checked) return;

            // After a calculation the existing values (and the shaper cutter) are converted by the
            // calculation. Before that, only the flag changes, and Tag "2" is Millimeters.
            if (!initialDataEntry)
            {
                extSpurCalc.Convert();
                DisplayResults();
            }
            else
            {
                // Tag "1" (Inches) sets Metric to false.
                extSpurCalc.Metric = rb.Tag.ToString().Equals("2");
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExport.SelectedIndex <= 0)
                return;

            // Index 1 is text and index 2 is Excel; both the file filter and the default name
            // follow this choice.
            bool excel = comboBoxExport.SelectedIndex == 2;
            saveFileDialog1.Filter = excel ? "Excel file|*.xlsx" : "Text file|*.txt";
            saveFileDialog1.Title = "External Spur Export";
            // The save dialog starts in the application's folder.
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = excel ? "ExternalSpur_Export.xlsx" : "ExternalSpur_Export.txt";

            try
            {
                // A cancelled dialog returns here, and the finally block still resets the combo.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                if (excel)
                    exportExcel(saveFileDialog1.FileName);
                else
                    exportText(saveFileDialog1.FileName);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, comboBoxExport.Text);
            }
            finally
            {
                // Reset so the same export can be picked again; index 0 returns at once.
                comboBoxExport.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the text report, with the depth label added to its first line, and opens it.
        /// </summary>
        private void exportText(string exportPath)
        {
            // The argument 1 asks the calculation for its text form of the report.
            List<string> txtData = extSpurCalc.Export(1); //1 - Export Text
            txtData[0] += " " + labelDepthDescription.Text;
            File.WriteAllLines(exportPath, txtData);
            // The written file is opened right away.
            Process.Start(exportPath);
        }

        private void exportExcel(string excelOutputFileName)
        {
            // The given, standard and difference arrays go to the exporter together with the item
            // names. LastItemIndex 18 matches the grid's item count, and the depth title includes
            // any Combo Stub label.
            ExportData data = new ExportData
            {
                Item = extSpurCalc.item,
                GivenCol = extSpurCalc.d,
                StandardCol = extSpurCalc.r,
                ThirdCol = extSpurCalc.r2,
                Title = "External Spur Gear",
                ExcelOutputFilePath = excelOutputFileName,
                LastItemIndex = 18,
                DepthTitle = comboBoxDepth.Text + " " + labelDepthDescription.Text,
                Metric = extSpurCalc.Metric,
                MoreInfo = extSpurCalc.getMoreList(),
            };

            // The exporter is disposed once Export returns or throws.
            using (ExtSpurExport exportData = new ExtSpurExport())
            {
                exportData.ExportData = data;
                exportData.Export();
            }
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            // Only after a calculation; before that, the button does nothing.
            if (!initialDataEntry)
            {
                try
                {
                    // The relative name is resolved against the current working directory, and
                    // each print overwrites the same file.
                    exportText("ExternalSpur_QuickPrint.txt");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, buttonQuickPrint.Text);
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer-created components, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NorreTro.CustomControls.myDataGridView myDataGridViewItems;
        private System.Windows.Forms.DataGridView dataGridViewMoreInfo;
        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonInches;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelDepthDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDepth;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.ComboBox comboBoxExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemMore;
        private System.Windows.Forms.DataGridViewTextBoxColumn Measure;
        private System.Windows.Forms.Button buttonQuickPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn Items;
        private System.Windows.Forms.DataGridViewTextBoxColumn Given;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn Difference;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects CellBeginEdit and CellEndEdit to the item grid, both unit radio buttons to one
        /// handler, and Load to FormExternalSpur_Load. Inches starts checked, and Millimeters
        /// carries Tag "2".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.myDataGridViewItems = new NorreTro.CustomControls.myDataGridView();
            this.dataGridViewMoreInfo = new System.Windows.Forms.DataGridView();
            this.ItemMore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Measure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.labelDepthDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDepth = new System.Windows.Forms.ComboBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.comboBoxExport = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonQuickPrint = new System.Windows.Forms.Button();
            this.Items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Given = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Difference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMoreInfo)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(308, 630);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(144, 28);
            this.buttonClear.TabIndex = 21;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(156, 630);
            this.buttonCalc.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(144, 28);
            this.buttonCalc.TabIndex = 20;
            this.buttonCalc.Text = "&Begin Calc";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // myDataGridViewItems
            // 
            this.myDataGridViewItems.AllowUserToAddRows = false;
            this.myDataGridViewItems.AllowUserToDeleteRows = false;
            this.myDataGridViewItems.ColumnHeadersHeight = 38;
            this.myDataGridViewItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDataGridViewItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Items,
            this.Given,
            this.Standard,
            this.Difference});
            this.myDataGridViewItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDataGridViewItems.Location = new System.Drawing.Point(4, 15);
            this.myDataGridViewItems.Margin = new System.Windows.Forms.Padding(4);
            this.myDataGridViewItems.Name = "myDataGridViewItems";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.myDataGridViewItems.RowHeadersWidth = 20;
            this.myDataGridViewItems.Size = new System.Drawing.Size(677, 606);
            this.myDataGridViewItems.TabIndex = 0;
            this.myDataGridViewItems.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
            this.myDataGridViewItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            // 
            // dataGridViewMoreInfo
            // 
            this.dataGridViewMoreInfo.AllowUserToAddRows = false;
            this.dataGridViewMoreInfo.AllowUserToDeleteRows = false;
            this.dataGridViewMoreInfo.AllowUserToResizeColumns = false;
            this.dataGridViewMoreInfo.AllowUserToResizeRows = false;
            this.dataGridViewMoreInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMoreInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemMore,
            this.Measure});
            this.dataGridViewMoreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewMoreInfo.Location = new System.Drawing.Point(703, 70);
            this.dataGridViewMoreInfo.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewMoreInfo.Name = "dataGridViewMoreInfo";
            this.dataGridViewMoreInfo.ReadOnly = true;
            this.dataGridViewMoreInfo.RowHeadersWidth = 20;
            this.dataGridViewMoreInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMoreInfo.Size = new System.Drawing.Size(336, 352);
            this.dataGridViewMoreInfo.TabIndex = 2;
            // 
            // ItemMore
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ItemMore.DefaultCellStyle = dataGridViewCellStyle5;
            this.ItemMore.HeaderText = "Item";
            this.ItemMore.MinimumWidth = 6;
            this.ItemMore.Name = "ItemMore";
            this.ItemMore.ReadOnly = true;
            this.ItemMore.Width = 150;
            // 
            // Measure
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Measure.DefaultCellStyle = dataGridViewCellStyle6;
            this.Measure.HeaderText = "Measure";
            this.Measure.MinimumWidth = 6;
            this.Measure.Name = "Measure";
            this.Measure.ReadOnly = true;
            this.Measure.Width = 125;
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Controls.Add(this.radioButtonInches);
            this.groupBoxUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUnits.Location = new System.Drawing.Point(863, 435);
            this.groupBoxUnits.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxUnits.Size = new System.Drawing.Size(176, 89);
            this.groupBoxUnits.TabIndex = 17;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = " Unit of measure";
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.AutoSize = true;
            this.radioButtonMetric.Location = new System.Drawing.Point(9, 54);
            this.radioButtonMetric.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.Size = new System.Drawing.Size(95, 21);
            this.radioButtonMetric.TabIndex = 1;
            this.radioButtonMetric.Tag = "2";
            this.radioButtonMetric.Text = "Millimeters";
            this.radioButtonMetric.UseVisualStyleBackColor = true;
            this.radioButtonMetric.CheckedChanged += new System.EventHandler(this.radioButtonUnitOfMeasure_CheckedChanged);
            // 
            // radioButtonInches
            // 
            this.radioButtonInches.AutoSize = true;
            this.radioButtonInches.Checked = true;
            this.radioButtonInches.Location = new System.Drawing.Point(9, 23);
            this.radioButtonInches.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonInches.Name = "radioButtonInches";
            this.radioButtonInches.Size = new System.Drawing.Size(70, 21);
            this.radioButtonInches.TabIndex = 0;
            this.radioButtonInches.TabStop = true;
            this.radioButtonInches.Tag = "1";
            this.radioButtonInches.Text = "Inches";
            this.radioButtonInches.UseVisualStyleBackColor = true;
            this.radioButtonInches.CheckedChanged += new System.EventHandler(this.radioButtonUnitOfMeasure_CheckedChanged);
            // 
            // labelDepthDescription
            // 
            this.labelDepthDescription.Location = new System.Drawing.Point(727, 45);
            this.labelDepthDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDepthDescription.Name = "labelDepthDescription";
            this.labelDepthDescription.Size = new System.Drawing.Size(192, 16);
            this.labelDepthDescription.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(700, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 18);
            this.label1.TabIndex = 23;
            this.label1.Text = "Depth System";
            // 
            // comboBoxDepth
            // 
            this.comboBoxDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDepth.FormattingEnabled = true;
            this.comboBoxDepth.Location = new System.Drawing.Point(822, 12);
            this.comboBoxDepth.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDepth.Name = "comboBoxDepth";
            this.comboBoxDepth.Size = new System.Drawing.Size(217, 26);
            this.comboBoxDepth.TabIndex = 0;
            this.comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(895, 630);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(144, 28);
            this.buttonExit.TabIndex = 25;
            this.buttonExit.Text = "E&xit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // comboBoxExport
            // 
            this.comboBoxExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExport.FormattingEnabled = true;
            this.comboBoxExport.Items.AddRange(new object[] {
            "Export Select",
            "Export Text",
            "Export Excel"});
            this.comboBoxExport.Location = new System.Drawing.Point(703, 440);
            this.comboBoxExport.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxExport.Name = "comboBoxExport";
            this.comboBoxExport.Size = new System.Drawing.Size(143, 24);
            this.comboBoxExport.TabIndex = 26;
            this.comboBoxExport.SelectedIndexChanged += new System.EventHandler(this.comboBoxExport_SelectedIndexChanged);
            // 
            // buttonQuickPrint
            // 
            this.buttonQuickPrint.Location = new System.Drawing.Point(703, 479);
            this.buttonQuickPrint.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuickPrint.Name = "buttonQuickPrint";
            this.buttonQuickPrint.Size = new System.Drawing.Size(144, 28);
            this.buttonQuickPrint.TabIndex = 29;
            this.buttonQuickPrint.Text = "Quick Print";
            this.buttonQuickPrint.UseVisualStyleBackColor = true;
            this.buttonQuickPrint.Click += new System.EventHandler(this.buttonQuickPrint_Click);
            // 
            // Items
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Items.DefaultCellStyle = dataGridViewCellStyle7;
            this.Items.HeaderText = "Item";
            this.Items.MinimumWidth = 6;
            this.Items.Name = "Items";
            this.Items.ReadOnly = true;
            this.Items.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Items.Width = 190;
            // 
            // Given
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Given.DefaultCellStyle = dataGridViewCellStyle8;
            this.Given.HeaderText = "Given";
            this.Given.MinimumWidth = 6;
            this.Given.Name = "Given";
            this.Given.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Given.Width = 110;
            // 
            // Standard
            // 
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Standard.DefaultCellStyle = dataGridViewCellStyle9;
            this.Standard.HeaderText = "Std.";
            this.Standard.MinimumWidth = 6;
            this.Standard.Name = "Standard";
            this.Standard.ReadOnly = true;
            this.Standard.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Standard.Width = 110;
            // 
            // Difference
            // 
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Difference.DefaultCellStyle = dataGridViewCellStyle10;
            this.Difference.HeaderText = "Diff. Produced Using Std.";
            this.Difference.MinimumWidth = 6;
            this.Difference.Name = "Difference";
            this.Difference.ReadOnly = true;
            this.Difference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Difference.Width = 200;
            // 
            // FormExternalSpur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1050, 670);
            this.Controls.Add(this.buttonQuickPrint);
            this.Controls.Add(this.comboBoxExport);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.labelDepthDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDepth);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.dataGridViewMoreInfo);
            this.Controls.Add(this.myDataGridViewItems);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExternalSpur";
            this.Text = "External Spur Gears Screen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormExternalSpur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMoreInfo)).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
