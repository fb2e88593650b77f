/*
 * Runs the external helical gear screen around one ExternalHelicalCalculation whose arrays are
 * indexed by item number: the transverse grid shows items 1–18 and the normal grid items 19–26.
 * Before the first Begin Calc, edits only go into r1. Begin Calc reads both grids, runs entrcalc
 * and shows d, r and r2. Afterwards each changed cell sets d and r1 and calls chg_calc for that
 * item. Picking a depth system may open the combo stub, custom standard or shaper dialog, whose
 * results are stored before ChangeDepth. LicenseCheck reapplies row locks at each phase change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;

using NorreTro.ExcelExport;
using NorreTro.Properties;
using NorreTro.CustomControls;

namespace NorreTro
{
    public class FormExternalHelical : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until the first successful calculation. It decides whether an edit
        /// only stores into r1 or recalculates, which rows LicenseCheck locks, and whether Begin
        /// Calc, export and quick print act.
        /// </summary>
        private bool initialDataEntry;
        /// <summary>
        /// Kept across depth changes so Shaper Exact reopens with the last values. ClearGear
        /// replaces it with an empty record, and it reaches the calculation only after OK in the
        /// shaper dialog.
        /// </summary>
        private ShaperData shaperData = new ShaperData();

        /// <summary>
        /// When false, LicenseCheck presets and locks some rows during entry and locks other rows
        /// after the calculation.
        /// </summary>
        public bool LicenseFlag { get; set; }

        /// <summary>
        /// One calculation per form; its arrays start at item 1, so grid row indices are shifted by
        /// 1 (transverse) or 19 (normal) wherever grids and arrays meet.
        /// </summary>
        ExternalHelicalCalculation extHelCalc = new ExternalHelicalCalculation();
        #endregion

        public FormExternalHelical()
        {
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Initializes the Item DataGridView grids and populates them with the item name.
        /// </summary>
        private void ItemsGridSetup()
        {
            // Both grids are emptied and refilled with one row per item, so all entered text
            // disappears.
            myDataGridViewTransverse.MultiSelect = false;
            myDataGridViewTransverse.ClearSelection();
            myDataGridViewTransverse.Rows.Clear();

            // Row index equals item − 1; only item 18 gets the S/O hint in its fourth column.
            for (int i = 1; i <= 18; i++)
            {
                myDataGridViewTransverse.Rows.Add(extHelCalc.item[i], "", "", (i == 18) ? "S - std., O - optimal" : "");
            }

            myDataGridViewNormal.MultiSelect = false;
            myDataGridViewNormal.ClearSelection();
            myDataGridViewNormal.Rows.Clear();

            // Items 19–26 fill normal rows 0–7.
            for (int i = 19; i <= 26; i++)
            {
                myDataGridViewNormal.Rows.Add(extHelCalc.item[i], "", "");
            }
        }

        /// <summary>
        /// Sets a grid row read-only (grey) or editable (white).
        /// </summary>
        private static void LockRow(DataGridView grid, int row, bool locked)
        {
            // ReadOnly covers the whole row, but only the Given column (index 1) is recoloured.
            grid.Rows[row].ReadOnly = locked;
            grid[1, row].Style.BackColor = locked ? Color.Gainsboro : Color.White;
        }

        /// <summary>
        /// Determines if available functionality and data entry is based on license status
        /// </summary>
        private void LicenseCheck()
        {
            bool demo = !LicenseFlag;
            // Demo entry presets item 9 (transverse row 8) to 30, item 15 (row 14) to 15 and item
            // 20 (normal row 1) to 10, and locks those rows.
            if (demo && initialDataEntry)
            {
                myDataGridViewTransverse.Rows[8].Cells[1].Value = "30";
                myDataGridViewTransverse.Rows[14].Cells[1].Value = "15";
                myDataGridViewNormal.Rows[1].Cells[1].Value = "10";
            }

            LockRow(myDataGridViewTransverse, 8, demo && initialDataEntry);
            LockRow(myDataGridViewTransverse, 14, demo && initialDataEntry);
            LockRow(myDataGridViewNormal, 1, demo && initialDataEntry);

            // After a demo calculation the preset rows reopen and items 6, 7, 24 and 25 are locked
            // instead; with a license every call unlocks all seven rows.
            LockRow(myDataGridViewTransverse, 5, demo && !initialDataEntry);
            LockRow(myDataGridViewTransverse, 6, demo && !initialDataEntry);
            LockRow(myDataGridViewNormal, 5, demo && !initialDataEntry);
            LockRow(myDataGridViewNormal, 6, demo && !initialDataEntry);
        }

        /// <summary>
        /// Load the Depth system collection into the comboBoxDepth for the user to select from.
        /// </summary>
        private void DepthComboBoxSetup()
        {
            comboBoxDepth.Items.Clear();
            // The combo index is the depth system number used by Dep_sys and handleDepthChange, so
            // the order of dep_title must stay fixed; index 0 counts as no system chosen.
            comboBoxDepth.Items.AddRange(extHelCalc.dep_title);
        }

        /// <summary>
        /// Display the calculated values in the Item grids.
        /// </summary>
        private void DisplayResults()
        {
            try
            {
                // Validate runs first so its messages can replace the Difference cell of the
                // matching item.
                List<KeyValuePair<int, string>> errorList = extHelCalc.Validate();

                // i walks the item numbers beside the rows, so it relies on the grid holding items
                // 1–18 in the order ItemsGridSetup adds them.
                int i = 1;
                foreach (DataGridViewRow row in myDataGridViewTransverse.Rows)
                {
                    // A zero or negative value shows as *Error* here, while the normal grid below
                    // leaves such a cell blank.
                    row.Cells["Given"].Value = (extHelCalc.d[i] > 0.0) ? extHelCalc.d[i].ToString("0.#####") : "*Error*";
                    row.Cells["Standard"].Value = (extHelCalc.r[i] > 0.0) ? extHelCalc.r[i].ToString("0.#####") : "*Error*";

                    // Items 10, 12 and 14 carry the difference (minor3, whole3, ded3), which the
                    // calculation has already put into r2.
                    row.Cells["Difference"].Value = string.Empty;
                    if ((i == 10 || i == 12 || i == 14) && extHelCalc.r2[i] > 0)
                    {
                        row.Cells["Difference"].Value = extHelCalc.r2[i].ToString("0.#####");

                        // The ** mark is added when whole3 exceeds the standard r[12], for example
                        // whole3 0.45 against r[12] 0.43; equal values add nothing.
                        if (i == 12 && extHelCalc.whole3 > extHelCalc.r[i])
                        {
                            row.Cells["Difference"].Value += " **";
                        }
                    }

                    //Override this cell if it has an error
                    foreach (KeyValuePair<int, string> kvp in errorList)
                    {
                        if (kvp.Key == i)
                            row.Cells["Difference"].Value = kvp.Value;
                    }

                    i++;
                }

                // Normal rows restart at item 19.
                i = 19;
                foreach (DataGridViewRow row in myDataGridViewNormal.Rows)
                {
                    row.Cells["GivenNormal"].Value = (extHelCalc.d[i] > 0.0) ? extHelCalc.d[i].ToString("0.#####") : string.Empty;
                    row.Cells["StandardNormal"].Value = (extHelCalc.r[i] > 0.0) ? extHelCalc.r[i].ToString("0.#####") : string.Empty;

                    // Items 23 and 25 are drawn in red.
                    if (i == 25 || i == 23)
                    {
                        row.Cells["Item"].Style.ForeColor = Color.Red;
                        row.Cells["StandardNormal"].Style.ForeColor = Color.Red;
                        row.Cells["GivenNormal"].Style.ForeColor = Color.Red;
                    }

                    i++;
                }

                // The more info grid is rebuilt last, from the same calculation state.
                fillMoreGrid();
            }
            catch (Exception err)
            {
                // Any exception here is only shown, so the grids may be left partly filled.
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
            // The grids are rebuilt before LicenseCheck runs, because it writes into and locks
            // rows that ItemsGridSetup creates.
            extHelCalc.InitializeGear();
            ItemsGridSetup();
            DepthComboBoxSetup();

            // Setting index 0 raises SelectedIndexChanged, which returns at once for index 0.
            comboBoxDepth.SelectedIndex = 0;

            initialDataEntry = true;
            buttonCalc.Enabled = initialDataEntry;

            labelDepthDescription.Text = string.Empty;

            dataGridViewMoreInfo.Rows.Clear();

            // A fresh record has Wires 0, so the next Shaper Exact seeds the wire size again.
            shaperData = new ShaperData();

            comboBoxDepth.Focus();
            // Index 0 re-enters the export handler, which ignores it; export stays disabled until
            // a calculation succeeds.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            try
            {
                // Throwing sends the message through the same catch as calculation failures.
                if (comboBoxDepth.SelectedIndex <= 0)
                {
                    comboBoxDepth.Focus();
                    throw new Exception("Please select a Depth System");
                }

                // A cell carrying an error stops the read with no message beyond its own mark, and
                // r1 entries read before it stay written; the normal grid is read only when the
                // transverse one passes.
                if (!ReadGivenColumn(myDataGridViewTransverse, "Given", 1) || !ReadGivenColumn(myDataGridViewNormal, "GivenNormal", 19))
                {
                    return;
                }

                // Units and depth are copied from the controls right before entrcalc; later edits
                // use chg_calc instead.
                extHelCalc.Metric = radioButtonMetric.Checked;
                extHelCalc.Dep_sys = comboBoxDepth.SelectedIndex;

                extHelCalc.entrcalc();

                DisplayResults();

                // The phase changes only after entrcalc returns; if it throws, initialDataEntry
                // stays true and Begin Calc stays enabled.
                initialDataEntry = false;
                buttonCalc.Enabled = initialDataEntry;
                comboBoxExport.Enabled = !initialDataEntry;
                comboBoxExport.SelectedIndex = 0;
                // Called again because the locked rows differ between the two phases.
                LicenseCheck();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        /// <summary>
        /// Copies the entered cells of one grid into r1, starting at item firstItem. Returns false
        /// when a cell still carries an error.
        /// </summary>
        private bool ReadGivenColumn(DataGridView grid, string column, int firstItem)
        {
            int item = firstItem;
            foreach (DataGridViewRow drow in grid.Rows)
            {
                DataGridViewCell cell = drow.Cells[column];
                if (cell.ErrorText.Length > 0)
                {
                    return false;
                }

                // A null cell, one never edited, counts as empty.
                string text = (cell.Value == null) ? string.Empty : cell.Value.ToString().Trim();

                // Item 18 may hold S or O, which CellEndEdit has already turned into 0 or -1 in
                // r1. Empty cells leave the previous r1 entry as it is.
                if (text.Length > 0 && !(item == 18 && "SO".IndexOf(text, StringComparison.CurrentCultureIgnoreCase) > -1))
                {
                    // For example "o" in item 18 is skipped above, keeping the -1 stored at edit
                    // time. Other text goes through double.Parse, which throws on a non-number and
                    // lands in CalcButtonClick's catch.
                    extHelCalc.r1[item] = double.Parse(text);
                }
                item++;
            }
            return true;
        }

        /// <summary>
        /// When the Enter key is pressed the cursor is positioned at the appropriate column in the grid.
        /// </summary>
        /// <param name="gridRow">The item number (1 to 26) to position on.</param>
        private void RepositionInGrid(int gridRow)
        {
            // Items above 18 are in the normal grid at row item − 18.
            myDataGridView GridToUse;
            string ColumnName = string.Empty;

            // For example item 22 becomes gridRow 4 in the normal grid, while item 4 stays gridRow
            // 4 in the transverse grid.
            if (gridRow > 18)
            {
                GridToUse = myDataGridViewNormal;
                gridRow = gridRow - 18;
                ColumnName = "GivenNormal";
            }
            else
            {
                GridToUse = myDataGridViewTransverse;
                ColumnName = "Given";
            }

            try
            {
                GridToUse.Focus();

                // The begin/end edit handlers are detached while the edit is started from code,
                // because CellBeginEdit would clear the error text.
                GridToUse.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
                GridToUse.CellEndEdit -= new DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);

                GridToUse.ClearSelection();

                // gridRow counts from 1, so gridRow 4 selects Rows[3].
                GridToUse.Rows[gridRow - 1].Cells[ColumnName].Selected = true;

                GridToUse.BeginEdit(true);
            }
            catch
            {
                // Any exception from focusing or selecting is dropped; finally still reattaches
                // both handlers.
                return;
            }
            finally
            {
                // Reattached in finally, so the handlers come back even after the early return in
                // catch.
                GridToUse.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
                GridToUse.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            }
        }

        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                myDataGridView _gridView = sender as myDataGridView;
                // Item number from the grid row: the transverse row index plus 1 gives items 1–18,
                // and the normal row index plus 19 gives items 19–26.
                int row = e.RowIndex + 1;

                if (_gridView == myDataGridViewNormal)
                {
                    // For example normal row index 3 is item 22.
                    row = e.RowIndex + 19;
                }

                DataGridViewCell cell = _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The old error is cleared first; it is set again below only for text that is not
                // a number.
                cell.ErrorText = "";

                string txtValue = string.Empty;

                if (cell.Value != null)
                    txtValue = cell.Value.ToString().Trim();

                // An emptied cell is refused: after the first calculation the given value is put
                // back, before it the cell simply stays empty.
                if (txtValue.Length == 0)
                {
                    if (!initialDataEntry)
                        cell.Value = extHelCalc.d[row].ToString("0.#####");
                    return;
                }

                if (!initialDataEntry)
                {
                    // Items 9 and 16 cannot be changed after the first calculation, so the given
                    // value is written back.
                    if (row == 9 || row == 16)
                    {
                        MessageBox.Show("You may not change " + extHelCalc.item[row], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cell.Value = extHelCalc.d[row].ToString("0.#####");
                        return;
                    }
                }

                // Item 18 takes a letter, not a number: S stores 0 and O stores -1 in r1. Before
                // the first calculation the letter is only stored. Afterwards it is copied to d
                // and recalculated at once.
                if (row == 18 && "SO".IndexOf(txtValue, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    // The comparison ignores case, so "o" stores -1 and "s" stores 0.
                    extHelCalc.r1[18] = txtValue.Equals("O", StringComparison.CurrentCultureIgnoreCase) ? -1.0 : 0.0;

                    if (!initialDataEntry)
                    {
                        extHelCalc.d[18] = extHelCalc.r1[18];
                        // d[18] is set before chg_calc so the recalculation starts from the new
                        // choice.
                        extHelCalc.chg_calc(18);
                        DisplayResults();
                    }

                    return;
                }

                double tempVal;
                if (Double.TryParse(txtValue, out tempVal))
                {
                    // Once calculated, an edit only triggers recalculation when the number really
                    // differs from the current given value.
                    if (!initialDataEntry && (tempVal != extHelCalc.d[row]))
                    {
                        // These depth systems own the pitch and angle inputs, so editing them would
                        // contradict the depth: systems 6, 7 and 9–13 lock items 1–6 and 19–25,
                        // Shaper Exact (8) locks items 6, 7, 24 and 25.
                        int[] mustUseADifferentDepth = { 6, 7, 9, 10, 11, 12, 13 };
                        // For example with Dep_sys 10 an edit of item 22 is refused, because it
                        // lies between 18 and 26, while item 26 is allowed. Only a real change
                        // gets this far: 20.5 typed over a given 20 does, 20 over 20 does not.
                        if ((mustUseADifferentDepth.Contains(extHelCalc.Dep_sys) && (row < 7 || (row > 18 && row < 26)))
                            || (extHelCalc.Dep_sys == 8 && (row == 6 || row == 7 || row == 24 || row == 25)))
                        {
                            MessageBox.Show("To avoid inconsistency, use a different depth.", extHelCalc.dep_title[extHelCalc.Dep_sys], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cell.Value = extHelCalc.d[row].ToString("0.#####");
                            return;
                        }

                        // Both the given value and the entered value must hold the new number
                        // before chg_calc runs, so the recalculation starts from it.
                        extHelCalc.d[row] = tempVal;
                        extHelCalc.r1[row] = tempVal;
                        extHelCalc.chg_calc(row);
                        DisplayResults();
                    }
                    // This runs after the block above, but only one of the two can apply, because
                    // initialDataEntry does not change in between.
                    if (initialDataEntry)
                    {
                        extHelCalc.r1[row] = tempVal;
                        if (tempVal > 0.0 && row < 3)   //Positions the cursor at Transverse Pressure Angle once there is data in CP or DP.
                            RepositionInGrid(4);
                        if (tempVal > 0.0 && row > 18 && row < 22)   //Positions the cursor at Normal Pressure Angle once there is data in CP (19) or DP(20)
                            RepositionInGrid(22);
                    }
                }
                else
                {
                    // The text stays in the cell with an error mark, and ReadGivenColumn refuses
                    // to calculate until the cell is edited again.
                    cell.ErrorText = "Numeric input only";
                }
            }
            catch (Exception err)
            {
                // After the message the grids are redrawn from the calculation's current arrays.
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DisplayResults();
            }
        }

        private void dataGridViewItems_KeyUp(object sender, KeyEventArgs e)
        {
            // F3 calculates, Page Down jumps to item 19 and Page Up to item 1; all three act only
            // before the first calculation.
            if (initialDataEntry && e.KeyCode == Keys.F3)
            {
                CalcButtonClick();
            }
            if (initialDataEntry && e.KeyCode == Keys.Next)
            {
                RepositionInGrid(19);
            }
            if (initialDataEntry && e.KeyCode == Keys.Prior)
            {
                RepositionInGrid(1);
            }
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
            // The list is fetched before clearing; Rows.Clear keeps repeated displays from piling
            // up rows.
            List<KeyValuePair<string, string>> moreList = extHelCalc.getMoreList();

            dataGridViewMoreInfo.Rows.Clear();

            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

            foreach (KeyValuePair<string, string> itm in moreList)
            {
                // The "Shaper Exact Data..." entry becomes a bold heading row with no value.
                if (itm.Key == "Shaper Exact Data...")
                {
                    int currentRow = dataGridViewMoreInfo.Rows.Add("Shaper Exact...", "");
                    // Only the item column of the heading row is bold; its measure cell stays
                    // empty.
                    dataGridViewMoreInfo.Rows[currentRow].Cells["ItemMore"].Style = style;
                }
                else
                {
                    dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                }
            }
        }

        private void FormExternalHelical_Load(object sender, EventArgs e)
        {
            string prefUofM = Settings.Default.PreferredMeasurementSystem.ToString();
            ClearGear();

            // The preference is applied after ClearGear, so a switch to Millimeters happens while
            // initialDataEntry is true and only sets the Metric flag.
            if (prefUofM == "radioButtonInches")
                radioButtonInches.Checked = true;
            else if (prefUofM == "radioButtonMetric")
                radioButtonMetric.Checked = true;

            WindowState = FormWindowState.Maximized;
        }

        private void comboBoxDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the placeholder; ClearGear's reset to it also arrives here.
                if (comboBoxDepth.SelectedIndex == 0) return;

                if (!handleDepthChange(comboBoxDepth.SelectedIndex))
                {
                    // The handler is detached while the combo is restored to the last accepted
                    // system, held in Dep_sys, so the restore does not run handleDepthChange
                    // again.
                    comboBoxDepth.SelectedIndexChanged -= new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    comboBoxDepth.SelectedIndex = extHelCalc.Dep_sys;
                    comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    return;
                }

                // Before the first calculation the choice just waits for Begin Calc.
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

        private bool handleDepthChange(int newDepth)
        {
            // Systems outside 6–17 open no dialog and keep picked true, so they only record
            // Dep_sys below.
            bool picked = true;
            switch (newDepth)
            {
                case 6: //Combo Stub
                    picked = comboStubEntry(newDepth);
                    break;
                case 7: //Custom Standard
                    picked = HandleCustomStandard();
                    break;
                // Shaper Exact reads the gear's pitch, pressure angle and pitch diameter from the
                // given column, so it needs a completed first calculation with another depth
                // system.
                case 8: //Shaper Exact
                    if (initialDataEntry)
                    {
                        MessageBox.Show("Shaper Exact can only be selected after first running with any other depth system.", this.Text);
                        return false;
                    }
                    picked = HandleShaperExact();
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    picked = involuteSplinePicked(newDepth);
                    break;
                case 14:  //ANSI Spline
                case 15:
                case 16:
                case 17:
                    picked = AnsiSplinePicked(newDepth);
                    break;
            }
            if (!picked)
                return false;

            // The combo stub dialog (6, 9–13) has written its "over" description.
            if (newDepth != 6 && (newDepth < 9 || newDepth > 13))
                labelDepthDescription.Text = string.Empty;

            // Before the first calculation only Dep_sys is recorded, and entrcalc picks it up.
            extHelCalc.Dep_sys = newDepth;
            if (!initialDataEntry)
            {
                // ChangeDepth is called only after Dep_sys and any dialog values are stored in the
                // calculation.
                extHelCalc.ChangeDepth();
                // The largest tip radius depends on the new custom minor diameter.
                if (newDepth == 7 && extHelCalc.setToMaxTipRadius)
                    extHelCalc.Tip_rad = extHelCalc.GetMaxTipRad();
            }
            return true;
        }

        /// <summary>
        /// Determine if an involute spline was selected.  if so ensure normal pressure angle is set appropriately then let user make changes.
        /// </summary>
        private bool involuteSplinePicked(int depthPicked)
        {
            // Systems 12 and 13 use 37.5° and 45°, and systems 9, 10 and 11 use 30°.
            double presAngle = (depthPicked == 12) ? 37.5 : (depthPicked == 13) ? 45.0 : 30.0;

            // An existing positive pressure angle (item 22) must already match the spline angle.
            if (Math.Abs(extHelCalc.d[22] - presAngle) > 0.001 && extHelCalc.d[22] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Involute Spline");
                return false;
            }

            // The dialog opens only after the angle check passes, and the angle is written only if
            // the dialog returns OK.
            if (!comboStubEntry(depthPicked))
                return false;

            SetNormalPressureAngle(presAngle);
            return true;
        }

        /// <summary>
        /// Determine if an ANSI B92.1 Spline was selected.  if so ensure normal pressure angle is set appropriately then let user make changes.
        /// </summary>
        private bool AnsiSplinePicked(int depthPicked)
        {
            // System 16 uses 37.5°, 17 uses 45°, and 14 and 15 use 30°.
            double presAngle = (depthPicked == 16) ? 37.5 : (depthPicked == 17) ? 45.0 : 30.0;

            // This only applies after the first calculation. During initial entry the pressure
            // angle is simply replaced.
            if (!initialDataEntry && Math.Abs(extHelCalc.d[22] - presAngle) > 0.001 && extHelCalc.d[22] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Helical ANSI Spline");
                return false;
            }

            SetNormalPressureAngle(presAngle);
            return true;
        }

        private void SetNormalPressureAngle(double presAngle)
        {
            // Both d[22] and the Given cell of normal row 3 (item 22) are set, so CalcButtonClick
            // reads the angle back into r1 during initial entry.
            extHelCalc.d[22] = presAngle;
            myDataGridViewNormal.Rows[3].Cells["GivenNormal"].Value = presAngle.ToString("0.#####");
        }

        private bool comboStubEntry(int depthPicked)
        {
            // Metric work seeds the dialog with the normal module (21), imperial work with the
            // normal diametral pitch (20). An entered value in r1 is preferred when positive.
            int pitchItem = extHelCalc.Metric ? 21 : 20;
            double firstPitch = (extHelCalc.r1[pitchItem] > 0.0) ? extHelCalc.r1[pitchItem] : extHelCalc.d[pitchItem];

            ComboStubForm entryForm = new ComboStubForm(extHelCalc.Metric, firstPitch, initialDataEntry, extHelCalc.dep_title[depthPicked]);
            entryForm.OptionalLabel = "Normal";
            entryForm.StartPosition = FormStartPosition.CenterParent;
            if (entryForm.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Demo mode: the locked pitch cell keeps its value.
            if (myDataGridViewNormal.Rows[pitchItem - 19].ReadOnly && entryForm.FirstPitch.ToString("0.#####") != Convert.ToString(myDataGridViewNormal.Rows[pitchItem - 19].Cells["GivenNormal"].Value))
            {
                MessageBox.Show("You may not change " + extHelCalc.item[pitchItem], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Dep_sys is recorded here as well as in handleDepthChange, so chg_calc below already
            // runs under the new system.
            extHelCalc.Dep_sys = depthPicked;
            extHelCalc.d[pitchItem] = entryForm.FirstPitch;
            extHelCalc.r1[pitchItem] = entryForm.FirstPitch;

            // The over pitch becomes a circular pitch: π × module in metric and π / diametral
            // pitch in inches. For example over 8 gives 0.3927, and over module 2 gives 6.2832.
            extHelCalc.Combo_CP = extHelCalc.Metric ? entryForm.OverPitch * Math.PI : Math.PI / entryForm.OverPitch;

            // Before the first calculation the pitch is written into its normal-grid cell, because
            // CalcButtonClick reads r1 back from the grid.
            if (!initialDataEntry)
            {
                // After the first calculation the new pitch is applied through chg_calc, like a
                // cell edit.
                extHelCalc.chg_calc(pitchItem);
            }
            else
            {
                myDataGridViewNormal.Rows[pitchItem - 19].Cells["GivenNormal"].Value = entryForm.FirstPitch.ToString("0.#####");
            }

            // Shown as, for example, "10 over 8".
            labelDepthDescription.Text = string.Format("{0} over {1}", entryForm.FirstPitch.ToString("0.#####"), entryForm.OverPitch.ToString("0.#####"));

            return true;
        }

        private bool HandleCustomStandard()
        {
            // The dialog starts from the standard addendum (13), dedendum (14), normal tooth (26)
            // and tip radius, and offers the largest tip radius that fits.
            FormCustomStandard cStandard = new FormCustomStandard(extHelCalc.r[13], extHelCalc.r[14], extHelCalc.r[26], extHelCalc.Tip_rad);
            cStandard.ToothCaption = "Normal Circ. Tooth";
            cStandard.MaxTipRadius = extHelCalc.GetMaxTipRad();
            cStandard.SetToMaxTipRadius = extHelCalc.setToMaxTipRadius;
            cStandard.NormalCircularPitch = extHelCalc.d[19];
            cStandard.PitchDiameter = extHelCalc.d[5];
            cStandard.MinorDiameter = extHelCalc.r[10];
            cStandard.NormalPressureAngle = extHelCalc.d[22];
            cStandard.StartPosition = FormStartPosition.CenterParent;

            if (cStandard.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Non-positive results keep the current standard values, while the tip radius and its
            // max flag are taken as returned.
            if (cStandard.Addendum > 0) extHelCalc.r[13] = cStandard.Addendum;
            if (cStandard.Dedendum > 0) extHelCalc.r[14] = cStandard.Dedendum;
            if (cStandard.CircTooth > 0) extHelCalc.r[26] = cStandard.CircTooth;
            extHelCalc.Tip_rad = cStandard.TipRadius;
            extHelCalc.setToMaxTipRadius = cStandard.SetToMaxTipRadius;
            return true;
        }

        private bool HandleShaperExact()
        {
            // Span is reset on every open, so the dialog always starts in wire mode.
            shaperData.Span = false;

            ExtSpurShaperExact shaperForm = new ExtSpurShaperExact(this.Name, true);
            shaperForm.PreviousDepthSystem = extHelCalc.Dep_sys;
            shaperForm.StartPosition = FormStartPosition.CenterParent;

            double keepWireValue = shaperData.Wires;   //Keep in case the user cancels.
            // The wire value is seeded only while it is 0, so a value kept from an earlier Shaper
            // Exact run is reused: 1.728 (1.92 for splines) × normal circular pitch / π.
            if (shaperData.Wires == 0)
                shaperData.Wires = ((extHelCalc.Dep_sys >= 9) ? 1.92 : 1.728) * extHelCalc.d[19] / Math.PI;

            // The same object is passed in, so the dialog shows the seeded wire size; on OK the
            // dialog hands back a new record.
            shaperForm.Shaper = shaperData;

            // The calculation works the shaper in the transverse plane (fig_shap uses items 1, 4
            // and 5).
            shaperForm.CircularPitch = extHelCalc.d[1];
            shaperForm.PressureAngle = extHelCalc.d[4];
            shaperForm.PitchDiameter = extHelCalc.d[5];

            if (shaperForm.ShowDialog(this) != DialogResult.OK)
            {
                shaperData.Wires = keepWireValue;           //restore wire value to calling form.
                return false;
            }

            // handleDepthChange then recalculates with this data. The class converts this same
            // ShaperData when the units change.
            shaperData = shaperForm.Shaper;
            extHelCalc.ShaperData = shaperData;
            return true;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // Both radio buttons share this handler, and the one being unchecked returns here, so
            // each switch is handled once.
            if (!rb.Checked) return;

            // After a calculation the existing values (and the class's ShaperData) are converted
            // between units. Before that, only the flag changes, and Tag "2" is Millimeters.
            if (!initialDataEntry)
            {
                extHelCalc.Convert();
                DisplayResults();
            }
            else
            {
                extHelCalc.Metric = rb.Tag.ToString().Equals("2");
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selection = comboBoxExport.SelectedIndex;
            // Index 0 is the prompt entry, which the finally block also resets to.
            if (selection <= 0)
                return;

            // Index 1 writes text and index 2 writes Excel.
            saveFileDialog1.Filter = (selection == 1) ? "Text file|*.txt" : "Excel file|*.xlsx";
            saveFileDialog1.Title = "External Helical Export";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = (selection == 1) ? "ExternalHelical_Export.txt" : "ExternalHelical_Export.xlsx";

            try
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (selection == 1)
                {
                    WriteText(saveFileDialog1.FileName);
                }
                else
                {
                    exportExcel(saveFileDialog1.FileName);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
            finally
            {
                // The selection is reset so the same export can be picked again. Resetting to
                // index 0 re-enters this handler, which returns at once.
                comboBoxExport.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes the text report (Export selection 1) and opens it.
        /// </summary>
        private void WriteText(string exportPath)
        {
            System.IO.File.WriteAllLines(exportPath, extHelCalc.Export(1));
            // Process.Start with a file path opens the file in the program associated with its
            // extension.
            Process.Start(exportPath);
        }

        private void exportExcel(string excelOutputFileName)
        {
            // The Difference values are already in r2 (items 10, 12 and 14).
            ExportData data = new ExportData
            {
                Item = extHelCalc.item,
                GivenCol = extHelCalc.d,
                StandardCol = extHelCalc.r,
                ThirdCol = extHelCalc.r2,
                Title = "External Helical Gear",
                ExcelOutputFilePath = excelOutputFileName,
                SecondColStart = 18,
                LastItemIndex = 26,
                DepthTitle = comboBoxDepth.Text + " " + labelDepthDescription.Text,
                Metric = extHelCalc.Metric,
                MoreInfo = extHelCalc.getMoreList(),
            };

            // using disposes the exporter after Export, also when Export throws; the handler's
            // catch then shows the message.
            using (ExtHelExport exportData = new ExtHelExport())
            {
                exportData.ExportData = data;
                exportData.Export();
            }
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            if (!initialDataEntry)
            {
                try
                {
                    // The name is relative, so the file lands in the current working directory and
                    // opens as an Export Text would.
                    WriteText("ExternalHelical_QuickPrint.txt");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, this.Text);
                }
            }
        }

        private void myDataGridViewTransverse_CurrentCellChanged(object sender, EventArgs e)
        {
            // Column 3 is Difference, which DisplayResults blanks for item 18, so the S/O hint is
            // written back when row 17 (item 18) becomes current.
            if (!initialDataEntry && myDataGridViewTransverse.CurrentCell != null && myDataGridViewTransverse.CurrentCell.RowIndex == 17)
            {
                myDataGridViewTransverse.Rows[17].Cells[3].Value = "S - std., O - optimal";
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip toolTip1;
        private NorreTro.CustomControls.myDataGridView myDataGridViewTransverse;
        private NorreTro.CustomControls.myDataGridView myDataGridViewNormal;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn GivenNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn StandardNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Items;
        private System.Windows.Forms.DataGridViewTextBoxColumn Given;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn Difference;

        protected override void Dispose(bool disposing)
        {
            // components holds the tool tip, so disposing the container frees it as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.myDataGridViewTransverse = new NorreTro.CustomControls.myDataGridView();
            this.myDataGridViewNormal = new NorreTro.CustomControls.myDataGridView();
            this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GivenNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StandardNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewTransverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMoreInfo)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(308, 737);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(144, 28);
            this.buttonClear.TabIndex = 21;
            this.buttonClear.Text = "&Clear";
            this.toolTip1.SetToolTip(this.buttonClear, "Clear all current data and\r\nstart over with a new gear.");
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(156, 737);
            this.buttonCalc.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(144, 28);
            this.buttonCalc.TabIndex = 20;
            this.buttonCalc.Text = "&Begin Calc";
            this.toolTip1.SetToolTip(this.buttonCalc, "Perform initial calculations\r\nbased on entered data.");
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // myDataGridViewTransverse
            // 
            this.myDataGridViewTransverse.AllowUserToAddRows = false;
            this.myDataGridViewTransverse.AllowUserToDeleteRows = false;
            this.myDataGridViewTransverse.ColumnHeadersHeight = 38;
            this.myDataGridViewTransverse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDataGridViewTransverse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Items,
            this.Given,
            this.Standard,
            this.Difference});
            this.myDataGridViewTransverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDataGridViewTransverse.Location = new System.Drawing.Point(4, 15);
            this.myDataGridViewTransverse.Margin = new System.Windows.Forms.Padding(4);
            this.myDataGridViewTransverse.Name = "myDataGridViewTransverse";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTransverse.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.myDataGridViewTransverse.RowHeadersWidth = 20;
            this.myDataGridViewTransverse.Size = new System.Drawing.Size(677, 606);
            this.myDataGridViewTransverse.TabIndex = 0;
            this.myDataGridViewTransverse.Tag = "1";
            this.myDataGridViewTransverse.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
            this.myDataGridViewTransverse.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            this.myDataGridViewTransverse.CurrentCellChanged += new System.EventHandler(this.myDataGridViewTransverse_CurrentCellChanged);
            this.myDataGridViewTransverse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewItems_KeyUp);
            // 
            // myDataGridViewNormal
            // 
            this.myDataGridViewNormal.AllowUserToAddRows = false;
            this.myDataGridViewNormal.AllowUserToDeleteRows = false;
            this.myDataGridViewNormal.ColumnHeadersHeight = 34;
            this.myDataGridViewNormal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDataGridViewNormal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Item,
            this.GivenNormal,
            this.StandardNormal});
            this.myDataGridViewNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDataGridViewNormal.Location = new System.Drawing.Point(707, 66);
            this.myDataGridViewNormal.Margin = new System.Windows.Forms.Padding(4);
            this.myDataGridViewNormal.Name = "myDataGridViewNormal";
            this.myDataGridViewNormal.RowHeadersWidth = 20;
            this.myDataGridViewNormal.Size = new System.Drawing.Size(533, 290);
            this.myDataGridViewNormal.TabIndex = 1;
            this.myDataGridViewNormal.Tag = "2";
            this.myDataGridViewNormal.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
            this.myDataGridViewNormal.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            this.myDataGridViewNormal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewItems_KeyUp);
            // 
            // Item
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item.DefaultCellStyle = dataGridViewCellStyle2;
            this.Item.HeaderText = "Normal";
            this.Item.MinimumWidth = 6;
            this.Item.Name = "Item";
            this.Item.ReadOnly = true;
            this.Item.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Item.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Item.Width = 150;
            // 
            // GivenNormal
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GivenNormal.DefaultCellStyle = dataGridViewCellStyle3;
            this.GivenNormal.HeaderText = "Given";
            this.GivenNormal.MinimumWidth = 6;
            this.GivenNormal.Name = "GivenNormal";
            this.GivenNormal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GivenNormal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GivenNormal.Width = 110;
            // 
            // StandardNormal
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StandardNormal.DefaultCellStyle = dataGridViewCellStyle4;
            this.StandardNormal.HeaderText = "Std.";
            this.StandardNormal.MinimumWidth = 6;
            this.StandardNormal.Name = "StandardNormal";
            this.StandardNormal.ReadOnly = true;
            this.StandardNormal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StandardNormal.Width = 110;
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
            this.dataGridViewMoreInfo.Location = new System.Drawing.Point(905, 377);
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
            this.labelDepthDescription.Text = "label2";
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
            this.Items.HeaderText = "Transverse";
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
            this.Difference.Width = 110;
            // 
            // FormExternalHelical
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
            this.Controls.Add(this.myDataGridViewNormal);
            this.Controls.Add(this.myDataGridViewTransverse);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExternalHelical";
            this.Text = "External Helical Gears Screen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormExternalHelical_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewItems_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewTransverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMoreInfo)).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
