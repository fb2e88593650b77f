/*
 * Runs an internal spur gear screen. An 18-row item grid feeds entered values into one
 * IntSpurCalculation object and shows its given, standard and difference arrays back. The flag
 * initialDataEntry splits the work into two phases. Before the first successful Calc, cell edits,
 * depth choices and unit changes only record values, and CalcButtonClick copies the grid into r1
 * and runs entrcalc. After it, each edit, depth change or unit switch recalculates at once through
 * chg_calc, ChangeDepth or Convert and redraws through DisplayResults; ClearGear returns to the
 * first phase, and export writes text or Excel from the same arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;

using NorreTro.ExcelExport;
using NorreTro.Properties;

namespace NorreTro
{
    public class FormInternalSpur : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a Calc pass succeeds. It decides whether input is only
        /// recorded or recalculated at once, and LicenseCheck uses it to pick which rows lock.
        /// </summary>
        private bool initialDataEntry;
        /// <summary>
        /// Shaper Exact settings kept between dialog openings. ClearGear replaces the object, and a
        /// unit switch after the first calculation converts it along with the calculation.
        /// </summary>
        private ShaperData shaperData = new ShaperData();

        /// <summary>
        /// When false, LicenseCheck locks rows; nothing in this form sets it.
        /// </summary>
        public bool LicenseFlag { get; set; }

        /// <summary>
        /// The single calculation object behind the grid. Its arrays item, d, r, r2 and r1 are read
        /// by item number, and the grid never touches index 0.
        /// </summary>
        IntSpurCalculation intSpurCalc = new IntSpurCalculation();
        /// <summary>
        /// Shown in the Difference column of item 18, both on a fresh grid and after every redraw.
        /// </summary>
        const string wireHint = "S - std., O - optimal";
        #endregion

        public FormInternalSpur()
        {
            // Builds the controls and wires the events; grid rows and depth names are filled
            // later, in the Load handler.
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Fills the grid with the 18 item names. Row index is item number − 1; item 18 gets the
        /// S/O hint because it accepts a letter.
        /// </summary>
        private void ItemsGridSetup()
        {
            // ClearGear calls this again on every reset, so old rows are dropped first.
            myDataGridViewItems.Rows.Clear();
            for (int i = 1; i <= 18; i++)
            {
                // The columns are item name, empty given, empty standard and the hint or nothing
                // for the difference.
                myDataGridViewItems.Rows.Add(intSpurCalc.item[i], "", "", i == 18 ? wireHint : "");
            }
        }

        /// <summary>
        /// Without a license, initial entry pre-fills and locks teeth (item 5) and diametral pitch
        /// (item 2). After the first calculation those unlock, and base pitch and base diameter
        /// (items 7 and 8) lock instead.
        /// </summary>
        private void LicenseCheck()
        {
            // Demo rules only apply while no calculation has run yet.
            bool demoEntry = !LicenseFlag && initialDataEntry;
            if (demoEntry)
            {
                // Row 4 is item 5 and row 1 is item 2; as text in the Given column,
                // CalcButtonClick later parses them into r1 like any typed value.
                myDataGridViewItems.Rows[4].Cells[1].Value = "30";
                myDataGridViewItems.Rows[1].Cells[1].Value = "10";
            }

            // Passing false unlocks the row and restores its white background, so each call also
            // undoes an earlier lock.
            LockRow(4, demoEntry);
            LockRow(1, demoEntry);
            // Rows 6 and 7 are items 7 and 8, locked only for an unlicensed user after a
            // calculation.
            LockRow(6, !LicenseFlag && !initialDataEntry);
            LockRow(7, !LicenseFlag && !initialDataEntry);
        }

        private void LockRow(int row, bool locked)
        {
            // The whole row becomes read-only, but only the Given cell (column 1) is shaded.
            myDataGridViewItems.Rows[row].ReadOnly = locked;
            myDataGridViewItems[1, row].Style.BackColor = locked ? Color.Gainsboro : Color.White;
        }

        /// <summary>
        /// Display the given, standard and difference values of every item.
        /// </summary>
        private void DisplayResults()
        {
            // Any exception from Validate, the arrays or formatting is shown as a message, and the
            // grid stays as far as it got.
            try
            {
                // Validate's messages replace the Difference text of the matching item, and a
                // later entry for the same item wins.
                List<KeyValuePair<int, string>> errorList = intSpurCalc.Validate();

                // i runs as the item number alongside the rows, which relies on ItemsGridSetup
                // having added exactly items 1 to 18 in order.
                int i = 1;
                foreach (DataGridViewRow row in myDataGridViewItems.Rows)
                {
                    // Values at or below zero show as *Error*. The "0.#####" format keeps up to
                    // five decimals, so 2.5 shows as "2.5" and 0.333333 as "0.33333".
                    if (intSpurCalc.d[i] > 0.0)
                        row.Cells["Given"].Value = intSpurCalc.d[i].ToString("0.#####");
                    else
                        row.Cells["Given"].Value = "*Error*";

                    if (intSpurCalc.r[i] > 0.0)
                        row.Cells["Standard"].Value = intSpurCalc.r[i].ToString("0.#####");
                    else
                        row.Cells["Standard"].Value = "*Error*";

                    // Reset on every pass so a difference from an earlier calculation does not
                    // linger.
                    row.Cells["Difference"].Value = i == 18 ? wireHint : string.Empty;

                    // Only major (10), whole depth (11) and dedendum (13) carry a difference, and
                    // only when it is positive. " **" marks a whole depth beyond the standard.
                    if ((i == 10 || i == 11 || i == 13) && intSpurCalc.r2[i] > 0)
                    {
                        row.Cells["Difference"].Value = intSpurCalc.r2[i].ToString("0.#####");
                        // Example: r2[11] = 0.25 and r[11] = 0.225 give "0.25 **".
                        if (i == 11 && intSpurCalc.r2[i] > intSpurCalc.r[i])
                            row.Cells["Difference"].Value += " **";
                    }

                    // Every error entry is scanned, not only the first match.
                    foreach (KeyValuePair<int, string> kvp in errorList)
                    {
                        if (kvp.Key == i)
                            row.Cells["Difference"].Value = kvp.Value;
                    }

                    i++;
                }

                // The side grid is rebuilt after the main grid, inside the same try block.
                fillMoreGrid();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        #endregion

        #region Events

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearGear();
        }

        /// <summary>
        /// Returns the form to the first phase with an empty calculation and grid.
        /// </summary>
        private void ClearGear()
        {
            // The calculation is reset before the rows are rebuilt from it.
            intSpurCalc.InitializeGear();
            ItemsGridSetup();

            // Index 0 is refused by CalcButtonClick, so a depth system has to be chosen again; the
            // change event returns at once for it.
            comboBoxDepth.SelectedIndex = 0;

            initialDataEntry = true;
            // Calc becomes available again, since it was disabled after the last successful pass.
            buttonCalc.Enabled = initialDataEntry;

            labelDepthDescription.Text = string.Empty;
            dataGridViewMoreInfo.Rows.Clear();

            // A fresh object has no wire value, so the next Shaper Exact choice seeds it again.
            shaperData = new ShaperData();

            // Export stays disabled until a calculation exists; setting index 0 triggers its
            // handler, which ignores it.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            // LicenseCheck comes last because it depends on initialDataEntry and the new rows.
            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            // Item number of the current grid row, from 1 to 18.
            int row = 1;

            try
            {
                // Thrown exceptions land in the catch below, which shows the message.
                if (comboBoxDepth.SelectedIndex <= 0)
                {
                    comboBoxDepth.Focus();
                    throw new Exception("Please select a Depth System");
                }

                foreach (DataGridViewRow drow in myDataGridViewItems.Rows)
                {
                    // A cell marked by CellEndEdit as non-numeric stops the pass without a message
                    // until it is corrected.
                    if (drow.Cells["Given"].ErrorText.Length > 0)
                    {
                        return;
                    }

                    // A null cell is read as empty text.
                    string answer = (drow.Cells["Given"].Value ?? string.Empty).ToString().Trim();

                    // Item 18 may hold S or O, which CellEndEdit has already turned into 0 or -1
                    // in r1. Empty cells leave the previous r1 entry as it is.
                    if (answer.Length > 0 && !(row == 18 && "SO".IndexOf(answer, StringComparison.CurrentCultureIgnoreCase) > -1))
                    {
                        // A text that fails double.Parse throws, and the catch reports it; for
                        // item 18, "s" or "o" are skipped here.
                        intSpurCalc.r1[row] = double.Parse(answer);
                    }
                    row++;
                }

                // Unit and depth are copied just before entrcalc so it works with the current
                // choices.
                intSpurCalc.Metric = radioButtonMetric.Checked;
                intSpurCalc.Dep_sys = comboBoxDepth.SelectedIndex;

                // A false result keeps the form in the first phase, with Calc still enabled.
                if (!intSpurCalc.entrcalc())
                    throw new Exception("Enter a pitch, or enough data to find it.");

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
        /// Handles every finished cell edit. Before the first calculation it only stores values in
        /// r1; afterwards it recalculates from the edited item.
        /// </summary>
        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Item number from the grid row; d, r and r1 are indexed by it.
                int row = e.RowIndex + 1;
                DataGridViewCell cell = myDataGridViewItems.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // Clears an earlier error so a corrected entry no longer blocks CalcButtonClick.
                cell.ErrorText = "";

                string txtValue = string.Empty;

                if (cell.Value != null)
                    txtValue = cell.Value.ToString().Trim();

                // An emptied cell leaves the stored values as they were; after the first
                // calculation the given value is shown again.
                if (txtValue.Length == 0)
                {
                    if (!initialDataEntry)
                        DisplayResults();
                    return;
                }

                // After the first calculation the number of teeth is fixed, and the given value
                // is restored.
                if (!initialDataEntry && row == 5)
                {
                    MessageBox.Show("You may not change " + intSpurCalc.item[row], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The restored text uses the same five-decimal format as DisplayResults.
                    cell.Value = intSpurCalc.d[row].ToString("0.#####");
                    return;
                }

                // Item 18 takes a letter, not a number: S stores 0 and O stores -1 in r1. Before
                // the first calculation the letter is only stored; afterwards it recalculates.
                if (row == 18 && "SO".IndexOf(txtValue, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    // Compared without regard to case, so "o" stores -1 and "s" stores 0.
                    intSpurCalc.r1[18] = txtValue.Equals("O", StringComparison.CurrentCultureIgnoreCase) ? -1.0 : 0.0;

                    if (!initialDataEntry)
                    {
                        intSpurCalc.chg_calc(18);
                        DisplayResults();
                    }

                    return;
                }

                // TryParse uses the current culture, as does the double.Parse in CalcButtonClick.
                double tempVal;
                if (Double.TryParse(txtValue, out tempVal))
                {
                    // Once calculated, an edit only recalculates when the number really differs
                    // from the current given value.
                    if (!initialDataEntry && (tempVal != intSpurCalc.d[row]))
                    {
                        // These depth systems own the pitch inputs (items 1–7), and Shaper Exact
                        // owns base pitch and base diameter, so editing them would contradict the
                        // depth. The cell is put back to the current given value.
                        int[] mustUseADifferentDepth = { 6, 7, 9, 10, 11, 12, 13 };
                        // Example: with Dep_sys 9 an edit of item 3 is refused; with Dep_sys 8
                        // item 8 is refused but item 2 is allowed.
                        if ((mustUseADifferentDepth.Contains(intSpurCalc.Dep_sys) && row < 8) || (intSpurCalc.Dep_sys == 8 && (row == 7 || row == 8)))
                        {
                            MessageBox.Show("To avoid inconsistency, use a different depth.", intSpurCalc.dep_title[intSpurCalc.Dep_sys], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cell.Value = intSpurCalc.d[row].ToString("0.#####");
                            return;
                        }

                        // Both the given and the entered value must hold the new number before
                        // chg_calc runs, so the recalculation starts from it.
                        intSpurCalc.d[row] = tempVal;
                        intSpurCalc.r1[row] = tempVal;
                        intSpurCalc.chg_calc(row);
                        DisplayResults();
                    }
                    // Before the first calculation only r1 changes; d stays as it is until Calc
                    // copies and computes. After it, an equal number changes nothing.
                    if (initialDataEntry)
                    {
                        intSpurCalc.r1[row] = tempVal;
                    }
                }
                else
                {
                    // This error text makes CalcButtonClick stop until the cell is edited again.
                    cell.ErrorText = "Numeric input only";
                }
            }
            catch (Exception err)
            {
                // After a failure the grid is redrawn from the stored arrays, which overwrites the
                // edited text.
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DisplayResults();
            }
        }

        /// <summary>
        /// Fill the more info grid with values.
        /// </summary>
        private void fillMoreGrid()
        {
            // Cleared on each call, so rows reflect only the current getMoreList.
            dataGridViewMoreInfo.Rows.Clear();

            DataGridViewCellStyle style = new DataGridViewCellStyle();
            // One bold style, used only for the Shaper Exact row.
            style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

            foreach (KeyValuePair<string, string> itm in intSpurCalc.getMoreList())
            {
                int currentRow = dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                // Rows are matched by the exact key text that getMoreList returns.
                if (itm.Key == "Shaper Exact Data")
                {
                    // The first column shows a shorter label in place of the key.
                    dataGridViewMoreInfo.Rows[currentRow].Cells["ItemMore"].Value = "Shaper Exact...";
                    dataGridViewMoreInfo.Rows[currentRow].Cells["ItemMore"].Style = style;
                }
                else if (itm.Key == "Clearance")
                {
                    dataGridViewMoreInfo.Rows[currentRow].DefaultCellStyle.ForeColor = Color.Green;
                }
                else if (itm.Key == "Interference")
                {
                    dataGridViewMoreInfo.Rows[currentRow].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        private void FormInternalSpur_Load(object sender, EventArgs e)
        {
            // The combo index and Dep_sys are used as the same number throughout, so dep_title
            // order sets the depth numbering.
            comboBoxDepth.Items.AddRange(intSpurCalc.dep_title);

            // ClearGear runs before the radio button is set. With initialDataEntry true, the
            // resulting CheckedChanged only records the unit and converts nothing.
            ClearGear();

            // Only this exact setting text selects millimeters; any other value keeps the
            // designer's default of inches.
            if (Settings.Default.PreferredMeasurementSystem == "radioButtonMetric")
                radioButtonMetric.Checked = true;

            WindowState = FormWindowState.Maximized;
        }

        private void comboBoxDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 and -1 are ignored, which covers the reset done by ClearGear.
                if (comboBoxDepth.SelectedIndex <= 0) return;

                // False means a dialog was cancelled or the choice was refused, and the
                // calculation is unchanged.
                if (!handleDepthChange(comboBoxDepth.SelectedIndex))
                {
                    // The handler is detached while the old index is restored, so putting it back
                    // does not reopen a dialog.
                    comboBoxDepth.SelectedIndexChanged -= new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    comboBoxDepth.SelectedIndex = intSpurCalc.Dep_sys;
                    comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    return;
                }

                // Before the first calculation the choice is only recorded.
                if (!initialDataEntry)
                {
                    DisplayResults();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Change Depth", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the dialog or check a depth needs and applies it. It returns false to keep the
        /// previous depth, and only on true is Dep_sys changed and, after the first calculation,
        /// ChangeDepth run.
        /// </summary>
        private bool handleDepthChange(int newDepth)
        {
            switch (newDepth)
            {
                // comboStubEntry sets Dep_sys and, after the first calculation, runs chg_calc
                // before ChangeDepth runs below.
                case 6: //Combo Stub
                    if (!comboStubEntry(newDepth))
                        return false;
                    break;
                case 7: //Custom Standard
                    if (!HandleCustomStandard())
                        return false;
                    // Clears any "over" text left by an earlier Combo Stub or spline choice.
                    labelDepthDescription.Text = string.Empty;
                    break;

                // Shaper Exact reads pitch, pressure angle and pitch diameter from the given
                // column, so it needs a completed first calculation with another depth system.
                case 8: //Shaper Exact
                    if (initialDataEntry)
                    {
                        MessageBox.Show("Shaper Exact can only be selected after first running with any other depth system.", this.Text);
                        return false;
                    }

                    if (!HandleShaperExact())
                        return false;

                    labelDepthDescription.Text = string.Empty;
                    break;
                // Involute splines, which use the same pitch dialog as Combo Stub.
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    if (!involuteSplinePicked(newDepth))
                        return false;
                    break;
                // ANSI splines set only the pressure angle, with no pitch dialog.
                case 14:  //ANSI Spline
                case 15:
                case 16:
                case 17:
                    if (!AnsiSplinePicked(newDepth))
                        return false;
                    break;
                // Other depths clear the description, so the export's depth title shows the name
                // alone.
                default:  //Hob, Shaper, Full Fillet, Fine Pitch, AGMA Stub
                    labelDepthDescription.Text = string.Empty;
                    break;
            }

            // Before the first calculation only Dep_sys is recorded, and entrcalc picks it up.
            intSpurCalc.Dep_sys = newDepth;
            if (!initialDataEntry)
            {
                intSpurCalc.ChangeDepth();
            }
            return true;
        }

        /// <summary>
        /// Involute splines: an existing pressure angle must match the spline's, then the user
        /// enters the pitches.
        /// </summary>
        private bool involuteSplinePicked(int depthPicked)
        {
            // Stays 0 for depths outside 9 to 13, though the method is only called for those.
            double presAngle = 0.0;
            switch (depthPicked)
            {
                case 9: case 10: case 11: presAngle = 30.0; break;
                case 12: presAngle = 37.5; break;
                case 13: presAngle = 45.0; break;
            }

            // An existing positive pressure angle (item 4) must already match the spline angle
            // within 0.001. A zero angle is accepted and then overwritten.
            if (Math.Abs(intSpurCalc.d[4] - presAngle) > 0.001 && intSpurCalc.d[4] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Involute Spline");
                return false;
            }

            // Same pitch dialog and description as Combo Stub.
            bool success = comboStubEntry(depthPicked);
            if (success)
            {
                // The angle is written only after the pitch dialog was confirmed.
                intSpurCalc.d[4] = presAngle;
                // Row 3 is item 4, the pressure angle.
                myDataGridViewItems.Rows[3].Cells["Given"].Value = intSpurCalc.d[4].ToString("0.#####");
            }

            return success;
        }

        /// <summary>
        /// ANSI B92.1 splines: the pressure angle is set to the spline's. After the first
        /// calculation a different existing angle is refused.
        /// </summary>
        private bool AnsiSplinePicked(int depthPicked)
        {
            double presAngle = 0.0;
            switch (depthPicked)
            {
                case 14: case 15: presAngle = 30.0; break;
                case 16: presAngle = 37.5; break;
                case 17: presAngle = 45.0; break;
            }

            // Before the first calculation any earlier angle is overwritten without a question.
            if (!initialDataEntry && Math.Abs(intSpurCalc.d[4] - presAngle) > 0.001 && intSpurCalc.d[4] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Internal Spur ANSI Spline");
                return false;
            }

            // Written at once, since there is no dialog to confirm.
            intSpurCalc.d[4] = presAngle;
            myDataGridViewItems.Rows[3].Cells["Given"].Value = intSpurCalc.d[4].ToString("0.#####");

            return true;
        }

        /// <summary>
        /// Opens the two-pitch dialog and stores both pitches. It returns false on cancel or when a
        /// locked demo pitch would change.
        /// </summary>
        private bool comboStubEntry(int depthPicked)
        {
            // Metric work uses the module (item 3), imperial work the diametral pitch (item 2).
            // An entered value in r1 is preferred over the calculated one when it is positive.
            int pitchItem = intSpurCalc.Metric ? 3 : 2;

            // Example: r1[2] = 0 and d[2] = 12 open the dialog with 12.
            ComboStubForm entryForm = new ComboStubForm(intSpurCalc.Metric, (intSpurCalc.r1[pitchItem] > 0.0) ? intSpurCalc.r1[pitchItem] : intSpurCalc.d[pitchItem], initialDataEntry, intSpurCalc.dep_title[depthPicked]);
            entryForm.StartPosition = FormStartPosition.CenterParent;
            if (entryForm.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Demo mode: the locked pitch cell keeps its value.
            if (myDataGridViewItems.Rows[pitchItem - 1].ReadOnly && entryForm.FirstPitch.ToString("0.#####") != Convert.ToString(myDataGridViewItems.Rows[pitchItem - 1].Cells["Given"].Value))
            {
                MessageBox.Show("You may not change " + intSpurCalc.item[pitchItem], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            intSpurCalc.Dep_sys = depthPicked;
            intSpurCalc.d[pitchItem] = entryForm.FirstPitch;
            intSpurCalc.r1[pitchItem] = entryForm.FirstPitch;

            // Combo_CP comes from the over pitch: a module m gives π·m (2 gives about 6.28319),
            // and a diametral pitch P gives π/P (8 gives about 0.3927).
            intSpurCalc.Combo_CP = intSpurCalc.Metric ? entryForm.OverPitch * Math.PI : Math.PI / entryForm.OverPitch;

            // Before the first calculation the pitch is written into its cell, because
            // CalcButtonClick reads r1 back from the grid.
            if (!initialDataEntry)
            {
                // After the first calculation the new pitch is recalculated at once.
                intSpurCalc.chg_calc(pitchItem);
            }
            else
            {
                myDataGridViewItems.Rows[pitchItem - 1].Cells["Given"].Value = entryForm.FirstPitch.ToString("0.#####");
            }

            // Shown as, for example, "10 over 8", and added to the Excel export's depth title.
            labelDepthDescription.Text = string.Format("{0} over {1}", entryForm.FirstPitch.ToString("0.#####"), entryForm.OverPitch.ToString("0.#####"));

            return true;
        }

        /// <summary>
        /// Lets the user override the standard addendum, dedendum and space width, and returns
        /// false on cancel.
        /// </summary>
        private bool HandleCustomStandard()
        {
            // The dialog starts from the standard addendum (12), dedendum (13) and space width
            // (16). Tip radius stays -1 and hidden, as the user cannot control it here.
            FormCustomStandard cStandard = new FormCustomStandard(intSpurCalc.r[12], intSpurCalc.r[13], intSpurCalc.r[16], intSpurCalc.Tip_rad);
            cStandard.TipRadiusVisable = false;

            if (cStandard.ShowDialog() != DialogResult.OK)
                return false;

            // A value of zero or less keeps the standard value already in r.
            if (cStandard.Addendum > 0) intSpurCalc.r[12] = cStandard.Addendum;
            if (cStandard.Dedendum > 0) intSpurCalc.r[13] = cStandard.Dedendum;
            if (cStandard.CircTooth > 0) intSpurCalc.r[16] = cStandard.CircTooth;

            return true;
        }

        /// <summary>
        /// Opens the Shaper Exact dialog with the current pitch, angle and diameter, and returns
        /// false on cancel.
        /// </summary>
        private bool HandleShaperExact()
        {
            // Span is reset to false before every opening.
            shaperData.Span = false;

            ExtSpurShaperExact shaperForm = new ExtSpurShaperExact(this.Name, false);   //Shaper Exact pass in called from is internal
            // Dep_sys still holds the old depth here, because handleDepthChange sets 8 only after
            // this returns true.
            shaperForm.PreviousDepthSystem = intSpurCalc.Dep_sys;
            shaperForm.StartPosition = FormStartPosition.CenterParent;

            // The wire value is seeded only while it is 0, so a value kept from an earlier Shaper
            // Exact run is reused. Example: with a circular pitch of 0.31416, 1.728 × 0.31416 / π
            // ≈ 0.1728, and with 1.92 it is ≈ 0.192.
            if (shaperData.Wires == 0)
                shaperData.Wires = ((intSpurCalc.Dep_sys >= 9) ? 1.92 : 1.728) * intSpurCalc.d[1] / Math.PI;

            shaperForm.Shaper = shaperData;
            // Items 1, 4 and 6 come from the given column, filled only after a calculation.
            shaperForm.CircularPitch = intSpurCalc.d[1];
            shaperForm.PressureAngle = intSpurCalc.d[4];
            shaperForm.PitchDiameter = intSpurCalc.d[6];

            if (shaperForm.ShowDialog(this) != DialogResult.OK)
                return false;

            // The form keeps the returned data for the next time the dialog opens, and the
            // calculation uses the same object.
            shaperData = shaperForm.Shaper;
            intSpurCalc.ShaperData = shaperData;
            return true;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler.
            RadioButton rb = sender as RadioButton;

            // Each switch fires for the button losing its check too; that call is ignored, so
            // conversion runs once.
            if (!rb.Checked) return;

            // After a calculation the existing values are converted between units, the shaper
            // data by the window since Convert leaves it alone. Before that, only the flag
            // changes, and Tag "2" is Millimeters.
            if (!initialDataEntry)
            {
                intSpurCalc.Convert();
                // The factor is chosen from Metric as it stands after Convert: 25.4 when it reads
                // metric, otherwise 1/25.4.
                shaperData.Convert(intSpurCalc.Metric ? 25.4 : 1 / 25.4);
                DisplayResults();
            }
            else
            {
                intSpurCalc.Metric = rb.Tag.ToString().Equals("2");
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the prompt entry, and -1 means nothing is selected.
            if (comboBoxExport.SelectedIndex <= 0)
                return;

            // Index 2 is Excel and index 1 is text.
            bool excel = comboBoxExport.SelectedIndex == 2;
            saveFileDialog1.Filter = excel ? "Excel file|*.xlsx" : "Text file|*.txt";
            saveFileDialog1.Title = "Internal Spur Export";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = excel ? "InternalSpur_Export.xlsx" : "InternalSpur_Export.txt";

            try
            {
                // A cancel returns, and the finally block still resets the selection.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                if (excel)
                    exportExcel(saveFileDialog1.FileName);
                else
                    exportText(saveFileDialog1.FileName);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
            finally
            {
                // The selection is reset so the same export can be picked again; index 0 re-enters
                // this handler, which returns at once.
                comboBoxExport.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the text export, line by line, then opens the file with the program Windows
        /// associates with its extension.
        /// </summary>
        private void exportText(string exportPath)
        {
            System.IO.File.WriteAllLines(exportPath, intSpurCalc.Export(1)); //1 - Export Text
            Process.Start(exportPath);
        }

        private void exportExcel(string excelOutputFileName)
        {
            // The arrays go in by reference, and Trim drops the trailing space when the depth
            // description is empty.
            ExportData data = new ExportData
            {
                Item = intSpurCalc.item,
                GivenCol = intSpurCalc.d,
                StandardCol = intSpurCalc.r,
                ThirdCol = intSpurCalc.r2,
                Title = "Internal Spur Gear",
                ExcelOutputFilePath = excelOutputFileName,
                LastItemIndex = 18,
                Metric = intSpurCalc.Metric,
                DepthTitle = (intSpurCalc.dep_title[intSpurCalc.Dep_sys] + " " + labelDepthDescription.Text).Trim(),
                MoreInfo = intSpurCalc.getMoreList(),
            };

            // The exporter is disposed as soon as Export returns.
            using (IntSpurExport exportData = new IntSpurExport())
            {
                exportData.ExportData = data;
                exportData.Export();
            }
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            // Runs only after a calculation. The relative file name resolves against the current
            // working directory, and the file is overwritten each time.
            if (!initialDataEntry)
            {
                try
                {
                    exportText("InternalSpur_QuickPrint.txt");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, this.Text);
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components, released in Dispose.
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

        /// <summary>
        /// Disposes the designer components when disposing is true, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. Inches starts checked with Tag "1" and Millimeters has
        /// Tag "2", the value the unit handler tests.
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
            this.buttonClear.Location = new System.Drawing.Point(156, 737);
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
            this.buttonCalc.Location = new System.Drawing.Point(4, 737);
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
            this.dataGridViewMoreInfo.Location = new System.Drawing.Point(905, 66);
            this.dataGridViewMoreInfo.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewMoreInfo.Name = "dataGridViewMoreInfo";
            this.dataGridViewMoreInfo.ReadOnly = true;
            this.dataGridViewMoreInfo.RowHeadersWidth = 20;
            this.dataGridViewMoreInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMoreInfo.Size = new System.Drawing.Size(336, 555);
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
            this.ItemMore.Width = 115;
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
            this.groupBoxUnits.Location = new System.Drawing.Point(707, 532);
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
            this.labelDepthDescription.Location = new System.Drawing.Point(731, 37);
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
            this.comboBoxDepth.Location = new System.Drawing.Point(944, 15);
            this.comboBoxDepth.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDepth.Name = "comboBoxDepth";
            this.comboBoxDepth.Size = new System.Drawing.Size(309, 26);
            this.comboBoxDepth.TabIndex = 0;
            this.comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(1097, 736);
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
            this.comboBoxExport.Location = new System.Drawing.Point(707, 453);
            this.comboBoxExport.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxExport.Name = "comboBoxExport";
            this.comboBoxExport.Size = new System.Drawing.Size(143, 24);
            this.comboBoxExport.TabIndex = 26;
            this.comboBoxExport.SelectedIndexChanged += new System.EventHandler(this.comboBoxExport_SelectedIndexChanged);
            // 
            // buttonQuickPrint
            // 
            this.buttonQuickPrint.Location = new System.Drawing.Point(707, 492);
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
            this.Items.Width = 150;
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
            this.Difference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Difference.Width = 180;
            // 
            // FormInternalSpur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1256, 874);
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
            this.Name = "FormInternalSpur";
            this.Text = "Internal Spur Gears Screen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormInternalSpur_Load);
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
