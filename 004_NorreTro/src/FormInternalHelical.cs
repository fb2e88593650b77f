/*
 * Runs the internal helical gear screen on top of a single InternalHelicalCalculation instance,
 * which holds all gear state. Two editable grids map their rows to item numbers 1–18 (transverse)
 * and 19–26 (normal). The user picks a depth system and enters givens, then CalcButtonClick copies
 * the grid text into r1, runs entrcalc, and DisplayResults writes d, r and validation messages
 * back. After that first run, each cell edit calls chg_calc for its item and redisplays. The
 * initialDataEntry flag separates first entry from recalculation and changes how nearly every
 * handler behaves. Some depth choices open dialogs whose results are written into the calculation
 * before ChangeDepth, and results can be exported to text or Excel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;

using NorreTro.ExcelExport;
using NorreTro.Properties;
using NorreTro.CustomControls;

namespace NorreTro
{
    public class FormInternalHelical : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a successful CalcButtonClick, false afterwards. While true,
        /// edits only store values in r1 for the first calculation; while false, each edit triggers
        /// chg_calc and a redisplay.
        /// </summary>
        private bool initialDataEntry;
        /// <summary>
        /// Shaper Exact settings kept between openings of its dialog, so earlier entries, including
        /// the wire size, are offered again. ClearGear replaces it with a new instance, and it is
        /// rescaled when the unit of measure changes after calculation.
        /// </summary>
        private ShaperData shaperData = new ShaperData();

        /// <summary>
        /// Messages from intHelCalc.Validate keyed by item number. DisplayResults writes each
        /// message into the Difference cell of the transverse row whose item matches its key.
        /// </summary>
        private List<KeyValuePair<int, string>> errorList = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// When false, LicenseCheck pins items 9, 15 and 20 during first entry and locks items 6,
        /// 7, 24 and 25 after calculation.
        /// </summary>
        public bool LicenseFlag { get; set; }
        /// <summary>
        /// Written only when a depth change is rejected, and then it takes the depth that stays in
        /// effect.
        /// </summary>
        public int PreviousDepthSystem { get; set; }

        /// <summary>
        /// The one calculation object every grid row, dialog and export reads and writes through.
        /// ClearGear resets it with InitializeGear rather than replacing it.
        /// </summary>
        InternalHelicalCalculation intHelCalc = new InternalHelicalCalculation();
        /// <summary>
        /// Set to "F3" when the calculation is started from the keyboard.
        /// </summary>
        string _caller = string.Empty;
        #endregion

        public FormInternalHelical()
        {
            // Only builds the controls; the grids and depth list are filled later by ClearGear in
            // the Load handler.
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Initializes the Item DataGridView grids and populates them with the item name and a zero default value.
        /// </summary>
        private void ItemsGridSetup()
        {
            // Rebuilds both grids from intHelCalc.item, so it must run after InitializeGear.
            // Transverse rows 0–17 show items 1–18 and normal rows 0–7 show items 19–26. That is
            // the row-to-item mapping every handler relies on (transverse row n is item n+1,
            // normal row n is item n+19).
            DataGridViewCellStyle style1 = new DataGridViewCellStyle();
            style1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            myDataGridViewTransverse.MultiSelect = false;
            myDataGridViewTransverse.ClearSelection();
            myDataGridViewTransverse.Rows.Clear();


            for (int i = 1; i <= 18; i++)
            {
                // Item 18 is entered as S or O rather than a number, so its last column carries
                // that hint.
                if (i == 18)
                {
                    myDataGridViewTransverse.Rows.Add(intHelCalc.item[i], "", "", "S - std., O - optimal");
                }
                else
                {
                    myDataGridViewTransverse.Rows.Add(intHelCalc.item[i], "", "", "");
                }
            }

            myDataGridViewNormal.MultiSelect = false;
            myDataGridViewNormal.ClearSelection();
            myDataGridViewNormal.Rows.Clear();

            // Eight normal rows, items 19 through 26, with blank Given and Std. cells.
            for (int i = 19; i <= 26; i++)
            {
                myDataGridViewNormal.Rows.Add(intHelCalc.item[i], "", "");
            }

            // Bolds the item name and Given cells of all 18 transverse rows added above.
            for (int row = 0; row < 18; row++)
            {
                myDataGridViewTransverse[0, row].Style = style1;
                myDataGridViewTransverse[1, row].Style = style1;
            }
        }

        /// <summary>
        /// Determines if available functionality and data entry is based on license status
        /// </summary>
        private void LicenseCheck()
        {
            // Without a license the grids are locked in two phases. During first entry, items 9,
            // 15 and 20 are forced to 30, 15 and 10 and made read-only, so the first calculation
            // uses those values. After calculation those three are freed and items 6, 7, 24 and 25
            // are locked instead. Gainsboro marks a locked cell and White an editable one; the
            // phase is read from initialDataEntry, so callers change that flag before calling
            // this.
            if (!LicenseFlag)
            {
                if (initialDataEntry)
                {
                    // Setting Value in code does not raise CellEndEdit, so these values reach r1
                    // only when CalcButtonClick parses the grid.
                    myDataGridViewTransverse.Rows[8].Cells[1].Value = "30";
                    myDataGridViewTransverse.Rows[8].ReadOnly = true;
                    myDataGridViewTransverse[1, 8].Style.BackColor = Color.Gainsboro;

                    myDataGridViewTransverse.Rows[14].Cells[1].Value = "15";
                    myDataGridViewTransverse.Rows[14].ReadOnly = true;
                    myDataGridViewTransverse[1, 14].Style.BackColor = Color.Gainsboro;

                    myDataGridViewNormal.Rows[1].Cells[1].Value = "10";
                    myDataGridViewNormal.Rows[1].ReadOnly = true;
                    myDataGridViewNormal[1, 1].Style.BackColor = Color.Gainsboro;
                }
                else
                {
                    /* after initial data entry turn off some of the control flag */
                    myDataGridViewTransverse.Rows[8].ReadOnly = false;
                    myDataGridViewTransverse[1, 8].Style.BackColor = Color.White;

                    myDataGridViewTransverse.Rows[14].ReadOnly = false;
                    myDataGridViewTransverse[1, 14].Style.BackColor = Color.White;

                    myDataGridViewNormal.Rows[1].ReadOnly = false;
                    myDataGridViewNormal[1, 1].Style.BackColor = Color.White;

                    // After calculation in unlicensed use, items 6 and 7 become read-only.
                    myDataGridViewTransverse.Rows[5].ReadOnly = true;
                    myDataGridViewTransverse[1, 5].Style.BackColor = Color.Gainsboro;

                    myDataGridViewTransverse.Rows[6].ReadOnly = true;
                    myDataGridViewTransverse[1, 6].Style.BackColor = Color.Gainsboro;

                    myDataGridViewNormal.Rows[1].ReadOnly = false;
                    myDataGridViewNormal[1, 1].Style.BackColor = Color.White;

                    // Only the Given cell of items 24 and 25 is greyed; their name and Std. cells
                    // are set back to White.
                    myDataGridViewNormal.Rows[5].ReadOnly = true;
                    myDataGridViewNormal[0, 5].Style.BackColor = Color.White;
                    myDataGridViewNormal[1, 5].Style.BackColor = Color.Gainsboro;
                    myDataGridViewNormal[2, 5].Style.BackColor = Color.White;

                    myDataGridViewNormal.Rows[6].ReadOnly = true;
                    myDataGridViewNormal[0, 6].Style.BackColor = Color.White;
                    myDataGridViewNormal[1, 6].Style.BackColor = Color.Gainsboro;
                    myDataGridViewNormal[2, 6].Style.BackColor = Color.White;
                }
            }
            else
            { /* normal use of functionality */
                // Licensed use: every row locked in either unlicensed phase is made editable and
                // White again, so all rows end up editable whatever state they were left in.
                myDataGridViewTransverse.Rows[8].ReadOnly = false;
                myDataGridViewTransverse[1, 8].Style.BackColor = Color.White;

                myDataGridViewTransverse.Rows[14].ReadOnly = false;
                myDataGridViewTransverse[1, 14].Style.BackColor = Color.White;

                myDataGridViewNormal.Rows[1].ReadOnly = false;
                myDataGridViewNormal[1, 1].Style.BackColor = Color.White;

                myDataGridViewTransverse.Rows[8].ReadOnly = false;
                myDataGridViewTransverse[1, 8].Style.BackColor = Color.White;

                myDataGridViewTransverse.Rows[14].ReadOnly = false;
                myDataGridViewTransverse[1, 14].Style.BackColor = Color.White;

                myDataGridViewNormal.Rows[1].ReadOnly = false;
                myDataGridViewNormal[1, 1].Style.BackColor = Color.White;

                myDataGridViewTransverse.Rows[5].ReadOnly = false;
                myDataGridViewTransverse[1, 5].Style.BackColor = Color.White;

                myDataGridViewTransverse.Rows[6].ReadOnly = false;
                myDataGridViewTransverse[1, 6].Style.BackColor = Color.White;

                myDataGridViewNormal.Rows[1].ReadOnly = false;
                myDataGridViewNormal[1, 1].Style.BackColor = Color.White;

                myDataGridViewNormal.Rows[5].ReadOnly = false;
                myDataGridViewNormal[1, 5].Style.BackColor = Color.White;

                myDataGridViewNormal.Rows[6].ReadOnly = false;
                myDataGridViewNormal[1, 6].Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Load the Depth system collection into the comboBoxDepthSystems for the user to select from.
        /// </summary>
        private void DepthComboBoxSetup()
        {
            // The combo index equals the position in dep_title, and both handleDepthChange and
            // CalcButtonClick use SelectedIndex directly as Dep_sys. Index 0 is treated as no
            // depth chosen.
            comboBoxDepth.Items.Clear();

            foreach (string depth in intHelCalc.dep_title)
            {
                comboBoxDepth.Items.Add(depth);
            }
        }

        /// <summary>
        /// Calculate and display the dependent values in the Item boxes
        /// </summary>
        /// <param name="calledFromSpan">True if the Span method called for a redisplay</param>
        private void DisplayResults(bool calledFromSpan)
        {
            try
            {
                // The messages are reloaded first so the override loop below reflects intHelCalc's
                // current state.
                errorList = intHelCalc.Validate(); // load any errors reported

                // i is the item number; transverse rows start at item 1.
                int i = 1;
                foreach (DataGridViewRow row in myDataGridViewTransverse.Rows)
                {
                    // A non-positive value shows *Error* here, whereas the normal grid below shows
                    // a blank for the same case.
                    if (intHelCalc.d[i] > 0.0)
                        row.Cells["Given"].Value = intHelCalc.d[i].ToString("0.#####");
                    else
                        row.Cells["Given"].Value = "*Error*";

                    if (intHelCalc.r[i] > 0.0)
                        row.Cells["Standard"].Value = intHelCalc.r[i].ToString("0.#####");
                    else
                        row.Cells["Standard"].Value = "*Error*";

                    // Cleared on every pass so a value, message or the item-18 hint from an
                    // earlier display does not linger.
                    row.Cells["Difference"].Value = string.Empty;   //Reset 

                    // Only items 11, 12 and 14 have a Difference value, taken from major3, whole3
                    // and ded3, and it is shown only when positive; e.g. whole3 = 0.25 displays
                    // "0.25".
                    if (i == 11 || i == 12 || i == 14)
                    {
                        switch (i)
                        {
                            case 11:
                                if (intHelCalc.major3 > 0)
                                    row.Cells["Difference"].Value = intHelCalc.major3.ToString("0.#####");
                                break;
                            case 12:
                                if (intHelCalc.whole3 > 0)
                                    row.Cells["Difference"].Value = intHelCalc.whole3.ToString("0.#####");
                                break;
                            case 14:
                                if (intHelCalc.ded3 > 0)
                                    row.Cells["Difference"].Value = intHelCalc.ded3.ToString("0.#####");
                                break;
                        }

                        // For item 12, a whole3 larger than r[12] gets " **" appended; e.g. whole3
                        // 0.26 against r[12] 0.25 displays "0.26 **".
                        if (intHelCalc.whole3 > 0 && i == 12)
                        {
                            if (intHelCalc.whole3 > intHelCalc.r[i])
                            {
                                DataGridViewCell thisCell = row.Cells["Difference"];
                                thisCell.Value += " **";
                            }
                        }
                    }

                    //Override this cell if it has an error
                    foreach (KeyValuePair<int, string> kvp in errorList)
                    {
                        // This runs after the Difference value is set, so a validation message for
                        // the item replaces it. If one item has several messages, the last one in
                        // the list wins.
                        if (kvp.Key == i)
                            row.Cells["Difference"].Value = kvp.Value;
                    }

                    i++;
                }

                // Normal rows start at item 19.
                i = 19;
                foreach (DataGridViewRow row in myDataGridViewNormal.Rows)
                {
                    if (intHelCalc.d[i] > 0.0)
                        row.Cells["GivenNormal"].Value = intHelCalc.d[i].ToString("0.#####");
                    else
                        row.Cells["GivenNormal"].Value = string.Empty;

                    if (intHelCalc.r[i] > 0.0)
                        row.Cells["StandardNormal"].Value = intHelCalc.r[i].ToString("0.#####");
                    else
                        row.Cells["StandardNormal"].Value = string.Empty;

                    // Items 23 and 25 get a red style on their name, Given and Std. cells. The
                    // other rows get a fresh default style, which also drops any lock colour on
                    // those cells; CalcButtonClick calls LicenseCheck after this, which reapplies
                    // the colours.
                    if (i == 25 || i == 23)
                    {
                        DataGridViewCellStyle style = new DataGridViewCellStyle();
                        style.ForeColor = Color.Red;
                        row.Cells["Item"].Style = style;
                        row.Cells["Item"].Value = intHelCalc.item[i];
                        row.Cells["StandardNormal"].Style = style;
                        row.Cells["GivenNormal"].Style = style;
                    }
                    else
                    {
                        row.Cells["StandardNormal"].Style = new DataGridViewCellStyle();
                        row.Cells["GivenNormal"].Style = new DataGridViewCellStyle();
                    }

                    i++;
                }

                //Update more info grid
                fillMoreGrid();


                // Button state follows Dep_sys, which may have changed during the edit or depth
                // change that led here.
                setButtonReenterSameDepth();
            }
            catch (Exception err)
            {
                // An exception part way through is shown in a message box instead of being thrown,
                // so rows already written keep their new values.
                MessageBox.Show(err.Message, this.Text);
            }
        }

        private void setButtonReenterSameDepth()
        {
            // Enabled for every depth from 6 to 13, the depths whose setup opens a dialog: stub
            // pitches, custom standard, shaper exact or involute spline. Depths 1–5 and 14–17
            // leave it disabled.
            buttonReenterSameDepth.Enabled = intHelCalc.Dep_sys == 6  //6 Imperial flat root.
                || intHelCalc.Dep_sys == 8                             //8 Shaper Exact
                || intHelCalc.Dep_sys == 7                             //7 No More Lande
                || intHelCalc.Dep_sys == 9
                || intHelCalc.Dep_sys == 10
                || intHelCalc.Dep_sys == 11
                || intHelCalc.Dep_sys == 12
                || intHelCalc.Dep_sys == 13;
        }

        #endregion

        #region Events

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearGear();
        }

        private void ClearGear()
        {
            // Order matters here. InitializeGear resets intHelCalc before ItemsGridSetup reads its
            // item names, and the depth list is reloaded before SelectedIndex is set. Selecting
            // index 0 fires comboBoxDepth_SelectedIndexChanged, which returns at once for that
            // index.
            intHelCalc.InitializeGear();
            ItemsGridSetup();
            DepthComboBoxSetup();

            comboBoxDepth.SelectedIndex = 0;

            // Back to the first-entry phase: Begin Calc is enabled and the export list stays
            // disabled until the next calculation.
            initialDataEntry = true;
            buttonCalc.Enabled = initialDataEntry;

            labelDepthDescription.Text = string.Empty;
            setButtonReenterSameDepth();

            dataGridViewMoreInfo.Rows.Clear();

            // Drops the saved Shaper Exact settings, so the next Shaper Exact dialog starts from a
            // new ShaperData instead of the previous gear's values.
            shaperData = new ShaperData();

            comboBoxDepth.Focus();
            numericUpDownGoto.Value = 1;
            // Setting index 0 fires comboBoxExport_SelectedIndexChanged, which returns immediately
            // for 0.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            // Runs last because it reads initialDataEntry, which is now true, and so applies the
            // first-entry locks.
            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            // row is the item number: 1–18 while walking the transverse grid, then 19–26 for the
            // normal grid.
            int row = 1;

            try
            {
                // Index 0 means no depth was chosen. Throwing sends control to the catch below,
                // which shows the message.
                if (comboBoxDepth.SelectedIndex <= 0)
                {
                    comboBoxDepth.Focus();
                    throw new Exception("Please select a Depth System");
                }

                foreach (DataGridViewRow drow in myDataGridViewTransverse.Rows)
                {
                    // A cell still flagged "Numeric input only" by CellEndEdit stops the
                    // calculation without a message. CellBeginEdit clears the flag when that cell
                    // is edited again.
                    if (drow.Cells["Given"].ErrorText.Length > 0)
                    {
                        return;
                    }

                    // Blank cells are skipped, leaving whatever r1 already holds for that item.
                    if (drow.Cells["Given"].Value != null && drow.Cells["Given"].Value.ToString().Trim().Length > 0)
                    {
                        // Item 18 may hold S or O, which CellEndEdit has already turned into
                        // r1[18] of 0 or -1, so parsing is skipped with continue. Item 18 is the
                        // last transverse row and row is reset to 19 below, so skipping row++
                        // shifts nothing.
                        if (row == 18)
                        {
                            string answer = drow.Cells["Given"].Value.ToString();
                            if ("SO".IndexOf(answer, StringComparison.CurrentCultureIgnoreCase) > -1)
                                continue;  //Not parsable
                        }

                        // Any other non-numeric text makes double.Parse throw, and the catch shows
                        // the parse message; nothing below this point runs.
                        intHelCalc.r1[row] = double.Parse(drow.Cells["Given"].Value.ToString().Trim());
                    }
                    row++;
                }

                row = 19;
                foreach (DataGridViewRow drow in myDataGridViewNormal.Rows)
                {
                    if (drow.Cells["GivenNormal"].ErrorText.Length > 0)
                    {
                        return;
                    }

                    if (drow.Cells["GivenNormal"].Value != null && drow.Cells["GivenNormal"].Value.ToString().Length > 0)
                    {
                        intHelCalc.r1[row] = double.Parse(drow.Cells["GivenNormal"].Value.ToString());
                    }
                    row++;
                }

                // Units and depth are copied in right before entrcalc, so it uses the current
                // radio and combo state.
                intHelCalc.Metric = radioButtonMetric.Checked;
                intHelCalc.Dep_sys = comboBoxDepth.SelectedIndex;

                intHelCalc.entrcalc();

                DisplayResults(false);

                // Switches to the recalculation phase: Begin Calc is disabled, export becomes
                // available and LicenseCheck swaps to the post-calculation locks. None of this
                // runs if parsing or entrcalc throws, so the form then stays in first entry.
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

        private double[] setInputValues()
        {
            double[] BaseInputs = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 30, 0, 0, 0, 0, 0, 20, 0, 0, 0, 0, 10, 0, 20, 0, 0, 0, 0, 0, 0 };
            return BaseInputs;
        }

        private void DebugHelpPrint(double[] column, string variableName, string columnTitle)
        {
            string col = columnTitle + "..." + Environment.NewLine + "  " + variableName + "[";
            StringBuilder sb = new StringBuilder();
            sb.Append(col);
            string c = string.Empty;

            foreach (var itm in column)
            {
                c += string.Join(" {0} ", itm.ToString() + ", ");
            }

            sb.Append(c.Substring(0, c.Length - 2) + "]");
        }

        /// <summary>
        /// When the Enter key is pressed the cursor is positioned at the appropriate column in the grid.
        /// </summary>
        /// <param name="gridRow">The grid row to position in.</param>
        private void RepositionInGrid(int gridRow)
        {
            // gridRow is an item number from 1 to 26. Above 18 it selects the normal grid and
            // becomes a 1-based row within it; e.g. 22 → 4 → row index 3. Otherwise it is
            // transverse row gridRow − 1.
            myDataGridView GridToUse;
            string ColumnName = string.Empty;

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

                // The edit handlers are detached while focus and selection move, because this
                // method is itself called from CellEndEdit. The finally block reattaches them on
                // every path, including the early return.
                GridToUse.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
                GridToUse.CellEndEdit -= new DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);

                GridToUse.ClearSelection();

                // An item number outside the grid, such as 0, throws here and the catch simply
                // returns.
                GridToUse.Rows[gridRow - 1].Cells[ColumnName].Selected = true;

                // BeginEdit(true) opens the cell with its text selected, so typing replaces the
                // old value.
                GridToUse.BeginEdit(true);
            }
            catch
            {
                return;
            }
            finally
            {
                GridToUse.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
                GridToUse.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            }
        }

        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Shared by both grids; the row index is turned into an item number, e.g.
                // transverse row 3 → item 4 and normal row 3 → item 22.
                myDataGridView _gridView = sender as myDataGridView;
                int row = e.RowIndex + 1;

                if ((sender as Control).Name.Equals("myDataGridViewNormal"))
                {
                    row = e.RowIndex + 19;
                }

                // Any earlier error is cleared first, so the flag reflects only this edit.
                _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";

                string txtValue = string.Empty;

                if (_gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    txtValue = _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();

                // An emptied cell changes nothing in intHelCalc.
                if (txtValue.Length == 0)
                    return;

                if (!initialDataEntry)
                {
                    // After calculation, items 9 and 16 cannot be changed and the cell is reset to
                    // d's current value. Only the transverse grid reaches these rows, because the
                    // normal grid has 8 rows.
                    if ((e.RowIndex + 1 == 9) || (e.RowIndex + 1 == 16))
                    {
                        MessageBox.Show("You may not change " + intHelCalc.item[e.RowIndex + 1], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = intHelCalc.d[(e.RowIndex + 1)].ToString("0.#####");
                        return;
                    }
                }

                // Item 18 accepts S or O in either case: S stores 0 and O stores -1 in r1[18].
                // Before calculation nothing more happens. After calculation the value is also
                // copied to d[18], and chg_calc(18) recalculates before the redisplay.
                if ((e.RowIndex + 1) == 18)                    //last item in the grid
                {
                    if (txtValue.Equals("S", StringComparison.CurrentCultureIgnoreCase))
                        intHelCalc.r1[18] = 0.0;
                    if (txtValue.Equals("O", StringComparison.CurrentCultureIgnoreCase))
                        intHelCalc.r1[18] = -1.0;

                    if ("SO".IndexOf(txtValue, StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        if (!initialDataEntry)
                        {
                            intHelCalc.d[18] = intHelCalc.r1[18];
                            intHelCalc.chg_calc(18);
                            errorList = intHelCalc.Validate();
                            DisplayResults(false);
                        }

                        return;
                    }
                }

                double tempVal;
                // TryParse uses the current culture. Text such as "12abc" fails, and the cell is
                // marked with an error instead of changing any value.
                if (Double.TryParse(txtValue, out tempVal))
                {
                    // After calculation, only a value different from d[row] triggers anything, so
                    // committing the same text again does nothing.
                    if (!initialDataEntry && (tempVal != intHelCalc.d[row]))
                    {
                        // Depths 6, 7 and 9–13 lock the givens for items 1–6 and 19–25, and Shaper
                        // Exact (8) locks items 6, 7, 24 and 25. For example, with depth 9,
                        // changing item 22 fails the second test and the old d[22] is written
                        // back.
                        int[] mustUseADifferentDepth = { 6, 7, 9, 10, 11, 12, 13 };
                        if ((mustUseADifferentDepth.Contains(intHelCalc.Dep_sys) && row < 7) || (intHelCalc.Dep_sys == 8 && (row == 6 || row == 7)))
                        {
                            MessageBox.Show("To avoid inconsistency, use a different depth.", intHelCalc.dep_title[intHelCalc.Dep_sys], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Items below 7 exist only in the transverse grid, so the restore
                            // targets that grid directly.
                            myDataGridViewTransverse.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = intHelCalc.d[row].ToString("0.#####");
                            return;
                        }

                        if ((mustUseADifferentDepth.Contains(intHelCalc.Dep_sys) && row > 18 && row < 26) || (intHelCalc.Dep_sys == 8 && (row == 24 || row == 25)))
                        {
                            MessageBox.Show("To avoid inconsistency, use a different depth.", intHelCalc.dep_title[intHelCalc.Dep_sys], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Items 19–25 exist only in the normal grid, so the restore targets
                            // that grid with the same row index.
                            myDataGridViewNormal.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = intHelCalc.d[row].ToString("0.#####");
                            return;
                        }

                        // d and r1 both take the new value before chg_calc(row) recalculates from
                        // that item. Validate and DisplayResults then refresh every cell.
                        intHelCalc.d[row] = tempVal;         //This is the setting of the input value when edited.
                        intHelCalc.r1[row] = tempVal;        //Make sure this is set to the value of this entered.
                        intHelCalc.chg_calc(row);
                        errorList = intHelCalc.Validate();
                        DisplayResults(false);
                    }
                    // Before calculation the value is only stored for entrcalc. A positive value
                    // for item 1 or 2 moves the cursor to item 4, and one for items 19–21 moves it
                    // to item 22.
                    if (initialDataEntry)
                    {
                        intHelCalc.r1[row] = tempVal;
                        if (tempVal > 0.0 && row < 3)   //Positions the cursor at Transverse Pressure Angle once there is data in CP or DP.
                            RepositionInGrid(4);
                        if (tempVal > 0.0 && row > 18 && row < 22)   //Positions the cursor at Normal Pressure Angle once there is data in CP (19) or DP(20)
                            RepositionInGrid(22);
                    }
                }
                else
                {
                    // The cell keeps the bad text, and CalcButtonClick will not run while this
                    // error text is present.
                    _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Numeric input only";
                }
            }
            catch (Exception err)
            {
                // Errors from chg_calc or Validate are reported, then the grids are redrawn from
                // intHelCalc's current values.
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DisplayResults(false);
            }
        }

        private void dataGridViewItems_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Also receives the form's KeyDown. After calculation, Enter moves focus to the
                // go-to box. Before calculation, F3 runs the calculation, PageDown jumps to item
                // 19 (first normal row) and PageUp to item 1.
                if (e.KeyCode == Keys.Enter)
                {
                    if (!initialDataEntry)
                        numericUpDownGoto.Focus();
                }
                if (initialDataEntry && e.KeyCode == Keys.F3)
                {
                    _caller = "F3";
                    CalcButtonClick();
                    numericUpDownGoto.Focus();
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
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        /// <summary>
        /// Using the numericUpDownGoto control, position the cursor on the appropriate line in the grid.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">KeyPress event args.</param>
        private void numericUpDownGoto_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Only after calculation does Enter jump to the chosen item
            // number, and Handled stops further processing of the key.
            if ((e.KeyChar == 13) && !initialDataEntry)
            {
                e.Handled = true;
                RepositionInGrid((int)numericUpDownGoto.Value);
            }
        }

        /// <summary>
        /// Empty the cell error if the cell is being edited.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Eventargs.</param>
        private void dataGridViewItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
        }

        /// <summary>
        /// Fill the more info grid with values.
        /// </summary>
        private void fillMoreGrid()
        {
            // Rebuilt from scratch on each redisplay from getMoreList's pairs, in list order.
            // "Shaper Exact Data" becomes a bold heading row with no value, "Clearance" rows are
            // green and "Interference" rows red; every other pair is added as is.
            List<KeyValuePair<string, string>> moreList = new List<KeyValuePair<string, string>>();
            moreList = intHelCalc.getMoreList();

            dataGridViewMoreInfo.Rows.Clear();

            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

            foreach (KeyValuePair<string, string> itm in moreList)
            {
                if (itm.Key == "Shaper Exact Data")
                {
                    dataGridViewMoreInfo.Rows.Add("Shaper Exact...", "");
                    // GetLastRow finds the row just added, since rows are appended at the end and
                    // all are visible.
                    int currentRow = dataGridViewMoreInfo.Rows.GetLastRow(DataGridViewElementStates.Visible);
                    dataGridViewMoreInfo.Rows[currentRow].Cells["ItemMore"].Style = style;
                }
                else if (itm.Key == "Clearance")
                {
                    dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                    int currentRow = dataGridViewMoreInfo.Rows.GetLastRow(DataGridViewElementStates.Visible);
                    dataGridViewMoreInfo.Rows[currentRow].DefaultCellStyle.ForeColor = Color.Green;
                }
                else if (itm.Key == "Interference")
                {
                    dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                    int currentRow = dataGridViewMoreInfo.Rows.GetLastRow(DataGridViewElementStates.Visible);
                    dataGridViewMoreInfo.Rows[currentRow].DefaultCellStyle.ForeColor = Color.Red;
                }
                else
                {
                    dataGridViewMoreInfo.Rows.Add(itm.Key, itm.Value);
                }
            }
        }

        private void FormInternalHelical_Load(object sender, EventArgs e)
        {
            //Structure used to change the icon if more that one icon is specified in the project properties.
            Icon = (Icon)this.Icon.Clone();

            string prefUofM = Settings.Default.PreferredMeasurementSystem.ToString();
            // ClearGear runs before the unit radio is set, so the radio handler sees
            // initialDataEntry true and only sets intHelCalc.Metric instead of converting values.
            // The saved preference is the name of the radio to check; any other value leaves the
            // designer default, Inches.
            ClearGear();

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
                // Index 0 is the placeholder, and also what ClearGear selects, so nothing happens.
                if (comboBoxDepth.SelectedIndex == 0) return;

                // On rejection the selection goes back to the depth still in Dep_sys. The handler
                // is detached around that assignment so the revert does not run handleDepthChange
                // again.
                if (!handleDepthChange(comboBoxDepth.SelectedIndex))
                {
                    comboBoxDepth.SelectedIndexChanged -= new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    comboBoxDepth.SelectedIndex = intHelCalc.Dep_sys;
                    comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
                    PreviousDepthSystem = intHelCalc.Dep_sys;
                    setButtonReenterSameDepth();
                    return;
                }

                // Before the first calculation there is nothing to redisplay; the chosen depth
                // takes effect when Begin Calc runs.
                if (!initialDataEntry)
                {
                    DisplayResults(false);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Change Depth", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool handleDepthChange(int newDepth)
        {
            // Applies depth newDepth to intHelCalc, opening a dialog where the depth needs extra
            // input. It returns false when the user cancels or the choice is refused, leaving
            // Dep_sys at the previous depth. Depths 1–5 just set Dep_sys and call ChangeDepth with
            // the phase flag. Unmatched values, including 0, reach only the final assignment.
            switch (newDepth)
            {
                case 1: //Stub Teeth (20,20LE or 20,20)
                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    labelDepthDescription.Text = string.Empty;
                    break;
                case 5: //Stub Teeth (18,16)
                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    labelDepthDescription.Text = string.Empty;
                    break;
                case 6: //Std 438 Flat Root Imperial
                    // ComboStubForm supplies the pitches; comboStubEntry sets Dep_sys and the
                    // pitch itself, then ChangeDepth applies the depth.
                    if (!comboStubEntry(newDepth))
                    {
                        //restore
                        newDepth = intHelCalc.Dep_sys;
                        return false;
                    }

                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    break;
                case 7: //No More Lande
                    // HandleCustomStandard sets Dep_sys to 7 itself, and calls ChangeDepth only
                    // after the first calculation.
                    if (HandleCustomStandard())
                        labelDepthDescription.Text = string.Empty;
                    else
                    {
                        newDepth = intHelCalc.Dep_sys;
                        return false;
                    }
                    break;
                case 4: //Metric ISO
                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    labelDepthDescription.Text = string.Empty;
                    break;

                case 3: //Metric Stub
                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    labelDepthDescription.Text = string.Empty;
                    break;

                case 2: //Std 8 Imperial
                    intHelCalc.Dep_sys = newDepth;
                    intHelCalc.ChangeDepth(initialDataEntry);
                    labelDepthDescription.Text = string.Empty;
                    break;

                case 8: //Shaper Exact
                    // Shaper Exact passes d[19], d[22] and d[23] to its dialog, so it is refused
                    // until a first calculation has filled them.
                    if (initialDataEntry)
                    {
                        MessageBox.Show("Shaper Exact can only be selected after first running with any other depth system.", this.Text);
                        newDepth = intHelCalc.Dep_sys;
                        return false;
                    }

                    if (!HandleShaperExact())
                        return false;

                    labelDepthDescription.Text = string.Empty;
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    // Involute spline depths first check the pressure angle, then run the stub
                    // pitch dialog.
                    if (involuteSplinePicked(newDepth))
                    {
                        intHelCalc.Dep_sys = newDepth;
                        intHelCalc.ChangeDepth(initialDataEntry);
                    }
                    else
                    {
                        newDepth = intHelCalc.Dep_sys;
                        return false;
                    }
                    break;
                case 14:  //ANSI B92.1-1970(R1993) Spline
                case 15:
                case 16:
                case 17:
                    // ANSI spline depths only force the pressure angle; no pitch dialog is shown.
                    if (AnsiSplinePicked(newDepth))
                    {
                        intHelCalc.Dep_sys = newDepth;
                        intHelCalc.ChangeDepth(initialDataEntry);
                    }
                    else
                    {
                        newDepth = intHelCalc.Dep_sys;
                        return false;
                    }
                    break;
            }
            // Reached only on success. For the dialog-driven cases Dep_sys already equals
            // newDepth, so this matters mainly for unmatched indices.
            intHelCalc.Dep_sys = newDepth;
            return true;
        }

        /// <summary>
        /// Determine if an involute spline was selected.  if so ensure normal pressure angle is set appropriately then let user make changes.
        /// </summary>
        /// <param name="depthPicked">Depth picked</param>
        /// <returns>True for success</returns>
        private bool involuteSplinePicked(int depthPicked)
        {
            // Each involute spline depth fixes the normal pressure angle, item 22: 30 for depths
            // 9–11, 37.5 for 12 and 45 for 13.
            double presAngle = 0.0;
            switch (depthPicked)
            {
                case 9: case 10: case 11: presAngle = 30.0; break;
                case 12: presAngle = 37.5; break;
                case 13: presAngle = 45.0; break;
            }

            // Refused when an angle is already set and differs by more than 0.001; e.g. d[22] = 20
            // with depth 9 gives |20 − 30| = 10. A d[22] of 0 passes. Unlike AnsiSplinePicked,
            // this check also applies during first entry.
            if (Math.Abs(intHelCalc.d[22] - presAngle) > 0.001 && intHelCalc.d[22] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Involute Spline");
                return false;
            }
            
            // The angle is written only after the pitch dialog succeeds, so a cancel leaves item
            // 22 untouched.
            bool success =  comboStubEntry(depthPicked);
            if (success)
            {
                intHelCalc.d[22] = presAngle;
                // Normal row 3 is item 22. Writing the cell keeps the grid in step, and during
                // first entry CalcButtonClick later parses it into r1[22].
                myDataGridViewNormal.Rows[3].Cells["GivenNormal"].Value = intHelCalc.d[22].ToString("0.#####");
            }

            return success;
        }

        /// <summary>
        /// Determine if an ANSI B92.1 Spline was selected.  if so ensure normal pressure angle is set appropriately then let user make changes.
        /// </summary>
        /// <param name="depthPicked">Depth picked</param>
        /// <returns>True for success</returns>
        private bool AnsiSplinePicked(int depthPicked)
        {
            bool success = false;

            // Depths 14 and 15 use 30, 16 uses 37.5 and 17 uses 45.
            double presAngle = 0.0;
            switch (depthPicked)
            {
                case 11: case 14: case 15: presAngle = 30.0; break;
                case 16: presAngle = 37.5; break;
                case 17: presAngle = 45.0; break;
            }

            // During first entry the check is skipped and the angle is simply overwritten.
            // Afterwards, a different non-zero angle refuses the depth.
            if (!initialDataEntry && Math.Abs(intHelCalc.d[22] - presAngle) > 0.001 && intHelCalc.d[22] > 0.0)
            {
                MessageBox.Show(
                    "To avoid inconsistency please use a different depth." + Environment.NewLine +
                    "This will change the pressure angle and radically alter the gear.", "Helical ANSI Spline");
                return success;
            }

            // Sets d[22] without chg_calc. After calculation, handleDepthChange follows with
            // ChangeDepth.
            intHelCalc.d[22] = presAngle;
            myDataGridViewNormal.Rows[3].Cells["GivenNormal"].Value = intHelCalc.d[22].ToString("0.#####");

            success = true;
            return success;
        }

        private bool comboStubEntry(int depthPicked)
        {
            // Opens ComboStubForm seeded with the pitch for the current units: item 21 when
            // metric, item 20 otherwise. It uses r1 when that is positive and falls back to d.
            // Returns false on cancel or when a locked pitch would change; on success it sets
            // Dep_sys, the pitch, Combo_CP and the depth label.
            ComboStubForm entryForm; //Combo Stub Entry Screen

            if (intHelCalc.Metric)//Flip pitches around if required to enforce consistency
            {
                entryForm = new ComboStubForm(intHelCalc.Metric, (intHelCalc.r1[21] > 0.0) ? intHelCalc.r1[21] : intHelCalc.d[21], initialDataEntry, intHelCalc.dep_title[depthPicked]);
            }
            else
            {
                entryForm = new ComboStubForm(intHelCalc.Metric, (intHelCalc.r1[20] > 0.0) ? intHelCalc.r1[20] : intHelCalc.d[20], initialDataEntry, intHelCalc.dep_title[depthPicked]);
            }

            entryForm.OptionalLabel = "Normal";
            entryForm.StartPosition = FormStartPosition.CenterParent;
            // The dialog is modal, and any result other than OK leaves intHelCalc untouched.
            if (entryForm.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Demo mode: the locked pitch cell keeps its value.
            int pitchRow = intHelCalc.Metric ? 2 : 1;
            // The pitch is compared as text formatted like the grid cell; e.g. FirstPitch 10 gives
            // "10", which matches the locked "10" LicenseCheck puts in item 20.
            if (myDataGridViewNormal.Rows[pitchRow].ReadOnly && entryForm.FirstPitch.ToString("0.#####") != Convert.ToString(myDataGridViewNormal.Rows[pitchRow].Cells["GivenNormal"].Value))
            {
                MessageBox.Show("You may not change " + intHelCalc.item[pitchRow + 19], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            intHelCalc.Dep_sys = depthPicked;

            if (intHelCalc.Metric)
            {
                intHelCalc.d[21] = entryForm.FirstPitch;                  //Normal circular pitch
                intHelCalc.r1[21] = intHelCalc.d[21];                    //Normal circular pitch

                // Metric case, e.g. OverPitch 1.5 gives Combo_CP = 1.5 × π ≈ 4.71239.
                intHelCalc.Combo_CP = entryForm.OverPitch * Math.PI;     //Transverse circular pitch = Over Wires * PI

                // After calculation, chg_calc recalculates from the changed pitch. Before it, only
                // the grid cell is updated, and CalcButtonClick parses that cell into r1 later.
                if (!initialDataEntry)
                {
                    intHelCalc.chg_calc(21);
                }
                else
                {
                    myDataGridViewNormal.Rows[2].Cells["GivenNormal"].Value = intHelCalc.d[21].ToString("0.#####");
                }
            }
            else
            {
                intHelCalc.d[20] = entryForm.FirstPitch;                  //Normal diametral pitch
                intHelCalc.r1[20] = intHelCalc.d[20];

                // Imperial case, e.g. OverPitch 12 gives Combo_CP = π / 12 ≈ 0.2618.
                intHelCalc.Combo_CP = Math.PI / entryForm.OverPitch;      //Transverse circular pitch = Pi / Transverse DP from Over Pins

                if (!initialDataEntry)
                {
                    intHelCalc.chg_calc(20);
                }
                else
                {
                    myDataGridViewNormal.Rows[1].Cells["GivenNormal"].Value = intHelCalc.d[20].ToString("0.#####");
                }
            }

            // During first entry, focus moves to the normal grid. For depth 6 the item-22 cell is
            // also selected; the spline depths fill that cell themselves after this returns.
            if (initialDataEntry)
            {
                myDataGridViewNormal.ClearSelection();
                myDataGridViewNormal.Focus();
                if (depthPicked == 6)
                {
                    myDataGridViewNormal.Rows[3].Cells["GivenNormal"].Selected = true;
                }
            }

            // The label reads e.g. "10 over 12" and is passed to both exports as the depth
            // description.
            labelDepthDescription.Text = string.Format("{0} over {1}", entryForm.FirstPitch.ToString("0.#####"), entryForm.OverPitch.ToString("0.#####"));

            return true;
        }

        private bool HandleCustomStandard()
        {
            // Tip_rad is set to −1 before the dialog opens, so it stays −1 even if the dialog is
            // cancelled.
            intHelCalc.Tip_rad = -1.0; //user customs override auto calcs

            // The dialog is seeded with r[13], r[14] and r[26]. On OK each is replaced only when
            // the dialog returns a positive value, so a zero keeps the current value.
            FormCustomStandard cStandard = new FormCustomStandard(intHelCalc.r[13], intHelCalc.r[14], intHelCalc.r[26], intHelCalc.Tip_rad);
            cStandard.ToothCaption = "Normal Circ. Tooth";
            cStandard.TipRadiusVisable = false;   //user cannot control tip radius

            if (cStandard.ShowDialog() == DialogResult.OK)
            {
                intHelCalc.Tip_rad = -1.0; //user customs override auto calcs

                if (cStandard.Addendum > 0) intHelCalc.r[13] = cStandard.Addendum; //addendum
                if (cStandard.Dedendum > 0) intHelCalc.r[14] = cStandard.Dedendum; //dedendum
                if (cStandard.CircTooth > 0) intHelCalc.r[26] = cStandard.CircTooth; //circ tooth wires over pins

                // During first entry only Dep_sys is set. Afterwards ChangeDepth applies the
                // custom values at once.
                intHelCalc.Dep_sys = 7;
                if (!initialDataEntry)
                {
                    intHelCalc.ChangeDepth(initialDataEntry);
                }

                return true;
            }

            return false;
        }

        private bool HandleShaperExact()
        {
            // Opens the Shaper Exact dialog with the saved shaperData and d[19], d[22] and d[23];
            // Span is cleared on each opening. On OK, Dep_sys becomes 8, the dialog's data is
            // stored in intHelCalc.ShaperData and locally, and ChangeDepth applies it.
            shaperData.Span = false;

            ExtSpurShaperExact shaperForm = new ExtSpurShaperExact(this.Name, false);   //Shaper Exact pass in called from is internal
            shaperForm.PreviousDepthSystem = intHelCalc.Dep_sys;
            shaperForm.StartPosition = FormStartPosition.CenterParent;

            // The wire size is saved before a default is filled in, so a cancel restores the value
            // it had on entry. After a first cancel that value is 0, so the default is recomputed
            // next time.
            double keepWireValue = shaperData.Wires;   //Keep in case the user cancels.
            // When no wire size is saved, the default is 1.92·d[19]/π if the current depth is 9 or
            // above, otherwise 1.728·d[19]/π. For example, d[19] = 0.31416 gives about 0.192 or
            // 0.1728.
            if (intHelCalc.Dep_sys >= 9)
            {
                if (shaperData.Wires == 0)                     //Only calculate the first time through
                    shaperData.Wires = (1.92 * intHelCalc.d[19]) / Math.PI;
            }
            else
            {
                if (shaperData.Wires == 0)                     //Only calculate the first time through
                    shaperData.Wires = (1.728 * intHelCalc.d[19]) / Math.PI;
            }

            shaperForm.Shaper = shaperData;

            shaperForm.CircularPitch = intHelCalc.d[19];
            shaperForm.PressureAngle = intHelCalc.d[22];

            shaperForm.PitchDiameter = intHelCalc.d[23];

            if (shaperForm.ShowDialog(this) == DialogResult.OK)
            {
                intHelCalc.Dep_sys = 8;
                intHelCalc.ShaperData = shaperForm.Shaper;
                intHelCalc.ChangeDepth(initialDataEntry);
                shaperData = shaperForm.Shaper;
                return true;
            }
            else
            {
                shaperData.Wires = keepWireValue;           //restore wire value to calling form.
            }

            return false;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler. The radio being unchecked is ignored, so each switch
            // is handled once.
            RadioButton rb = sender as RadioButton;

            if (!rb.Checked) return;

            // After calculation, intHelCalc converts its own values and shaperData is scaled by
            // 25.4 or 1/25.4. The factor is chosen from Metric as it stands after Convert, then
            // the grids are redrawn. Before calculation only Metric is set, from the radio's Tag,
            // where "2" is the Millimeters radio.
            if (!initialDataEntry)
            {
                intHelCalc.Convert();
                if (intHelCalc.Metric)
                {
                    shaperData.Convert(25.4);
                }
                else
                {
                    shaperData.Convert(1 / 25.4);
                }

                DisplayResults(false);
            }
            else
            {
                intHelCalc.Metric = rb.Tag.ToString().Equals("2");
            }
        }

        private void buttonSpanReset_Click(object sender, EventArgs e)
        {
            // Zeroes r1 for items 27 and 28, which lie beyond both grids' items 1–26.
            intHelCalc.r1[27] = 0.0;
            intHelCalc.r1[28] = 0.0;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonReenterSameDepth_Click(object sender, EventArgs e)
        {
            // Re-runs the current depth's setup, including its dialog if it has one, and
            // redisplays only when that succeeds.
            if (handleDepthChange(intHelCalc.Dep_sys))
            {
                DisplayResults(false);
            }
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            string exportPath = string.Empty;

            // Index 0 is the placeholder, 1 exports text and 2 exports Excel. Every later path
            // resets the list to 0, on cancel or in finally, which re-enters this handler and
            // returns here.
            if (comboBoxExport.SelectedIndex == 0)
                return;

            if (comboBoxExport.SelectedIndex == 1)
                saveFileDialog1.Filter = "Text file|*.txt";
            if (comboBoxExport.SelectedIndex == 2)
                saveFileDialog1.Filter = "Excel file|*.xlsx";

            saveFileDialog1.Title = "Internal Helical Export";
            // The dialog opens in the program's startup folder with a default file name whose
            // extension matches the chosen format.
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = "InternalHelical_Export" + (comboBoxExport.SelectedIndex == 2 ? ".xlsx" : ".txt");

            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                comboBoxExport.SelectedIndex = 0;
                return;
            }

            try
            {
                exportPath = saveFileDialog1.FileName;

                if (comboBoxExport.SelectedIndex == 1)
                {
                    // The text export is written one line per list entry, then Process.Start opens
                    // the file in the program associated with its extension.
                    List<string> txtData = intHelCalc.Export(comboBoxExport.SelectedIndex, labelDepthDescription.Text);
                    System.IO.File.WriteAllLines(exportPath, txtData);
                    Process.Start(exportPath);
                }
                if (comboBoxExport.SelectedIndex == 2)
                {
                    exportExcel(saveFileDialog1.FileName);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, comboBoxExport.SelectedText);
            }
            finally
            {
                comboBoxExport.SelectedIndex = 0;
            }
        }

        private void exportExcel(string excelOutputFileName)
        {
            // Builds ExportData from intHelCalc's arrays and the on-screen depth text.
            List<KeyValuePair<string, string>> moreList = new List<KeyValuePair<string, string>>();
            moreList = intHelCalc.getMoreList();

            // major3, whole3 and ded3 are copied into r2 at items 11, 12 and 14, so the third
            // column matches the Difference values shown on screen.
            intHelCalc.r2[11] = intHelCalc.major3; intHelCalc.r2[12] = intHelCalc.whole3; intHelCalc.r2[14] = intHelCalc.ded3;

            ExportData data = new ExportData
            {
                Item = intHelCalc.item,
                GivenCol = intHelCalc.d,
                StandardCol = intHelCalc.r,
                ThirdCol = intHelCalc.r2,
                Title = "Internal Helical Gear",
                ExcelOutputFilePath = excelOutputFileName,
                SecondColStart = 18,
                LastItemIndex = 26,
                DepthTitle = this.comboBoxDepth.Text + " " + labelDepthDescription.Text,
                Metric = intHelCalc.Metric,
                MoreInfo = moreList,
            };

            // IntHelExport is disposed whether Export returns or throws; exceptions reach the
            // catch in comboBoxExport_SelectedIndexChanged.
            using (IntHelExport exportData = new IntHelExport())
            {
                exportData.ExportData = data;
                exportData.Export();
            }
        }

        private void buttonImperial_Click(object sender, EventArgs e)
        {
            // Checking Inches before calculation only sets Metric, and selecting depth 1 goes
            // through the normal depth handler. The given values are written straight into cells,
            // so they reach intHelCalc only when Begin Calc parses the grid.
            radioButtonInches.Checked = true;
            comboBoxDepth.SelectedIndex = 1;

            myDataGridViewTransverse.Rows[8].Cells[1].Value = "30";
            myDataGridViewTransverse.Rows[14].Cells[1].Value = "20";
            myDataGridViewNormal.Rows[1].Cells[1].Value = "10"; //Normal Diametral Pitch
            myDataGridViewNormal.Rows[3].Cells[1].Value = "20"; //Normal Pressure Angle

            myDataGridViewTransverse.Focus();
        }

        private void buttonMetric_Click(object sender, EventArgs e)
        {
            radioButtonMetric.Checked = true;
            // Index 14 goes through AnsiSplinePicked, which already sets item 22 to 30; the line
            // below writes the same value again.
            comboBoxDepth.SelectedIndex = 14;

            myDataGridViewNormal.Rows[2].Cells[1].Value = "1"; //Normal Circular Pitch
            myDataGridViewNormal.Rows[3].Cells[1].Value = "30"; //Normal Pressure Angle
            myDataGridViewTransverse.Rows[8].Cells[1].Value = "30";
            myDataGridViewTransverse.Rows[14].Cells[1].Value = "15";
        }

        private void FormInternalHelical_Shown(object sender, EventArgs e)
        {
            // LicenseCheck runs again once the form is displayed, using the LicenseFlag value
            // current at that point.
            LicenseCheck();

            // Add a quick switch to change screens on development machine
            if (Environment.MachineName == "devhost.example")
            {
                // The preset buttons are hidden in the designer and shown only when the machine
                // name matches the fixed name above.
                buttonImperial.Visible = true;
                buttonMetric.Visible = true;
            }
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            // A relative file name, so the file goes to the process's current working directory
            // and is overwritten each time.
            string exportPath = "InternalHelical_QuickPrint.txt";

            // Nothing happens before the first calculation.
            if (!initialDataEntry)
            {
                try
                {
                    List<string> txtData = intHelCalc.Export(1, labelDepthDescription.Text); //1 - Export Text
                    System.IO.File.WriteAllLines(exportPath, txtData);
                    Process.Start(exportPath);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, comboBoxExport.SelectedText);
                }
            }
        }

        private void myDataGridViewTransverse_CurrentCellChanged(object sender, EventArgs e)
        {
            if (myDataGridViewTransverse.CurrentCell != null)
            {
                int row = myDataGridViewTransverse.CurrentCell.RowIndex;

                // After calculation, moving onto item 18 (row index 17) puts the S/O hint back in
                // its last column, which DisplayResults blanks on every redraw.
                if (!initialDataEntry && row == 17)
                {
                    if (row == 17)
                    {
                        myDataGridViewTransverse.Rows[row].Cells[3].Value = "S - std., O - optimal";
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the tooltip and error provider, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Transverse grid: rows 0–17 are items 1–18. Its edit and key handlers are shared with the
        /// normal grid.
        /// </summary>
        private NorreTro.CustomControls.myDataGridView myDataGridViewTransverse;
        /// <summary>
        /// Normal grid: rows 0–7 are items 19–26.
        /// </summary>
        private NorreTro.CustomControls.myDataGridView myDataGridViewNormal;
        private System.Windows.Forms.DataGridView dataGridViewMoreInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownGoto;
        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonInches;
        private System.Windows.Forms.Button buttonReenterSameDepth;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelDepthDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDepth;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.ComboBox comboBoxExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonMetric;
        private System.Windows.Forms.Button buttonImperial;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemMore;
        private System.Windows.Forms.DataGridViewTextBoxColumn Measure;
        private System.Windows.Forms.Button buttonQuickPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn GivenNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn StandardNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Items;
        /// <summary>
        /// The column Names (Given, Standard, Difference, GivenNormal, StandardNormal, Item) are
        /// the strings the handlers use to look up cells, so renaming a column breaks those
        /// lookups.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Given;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn Difference;

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and attaches the handlers. Both grids share the
        /// CellBeginEdit, CellEndEdit and KeyUp handlers, the form's KeyDown also goes to
        /// dataGridViewItems_KeyUp, and the go-to box accepts 1–26 to match the item numbers.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInternalHelical));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.numericUpDownGoto = new System.Windows.Forms.NumericUpDown();
            this.buttonReenterSameDepth = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.myDataGridViewTransverse = new NorreTro.CustomControls.myDataGridView();
            this.myDataGridViewNormal = new NorreTro.CustomControls.myDataGridView();
            this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GivenNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StandardNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewMoreInfo = new System.Windows.Forms.DataGridView();
            this.ItemMore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Measure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.labelDepthDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDepth = new System.Windows.Forms.ComboBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.comboBoxExport = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonMetric = new System.Windows.Forms.Button();
            this.buttonImperial = new System.Windows.Forms.Button();
            this.buttonQuickPrint = new System.Windows.Forms.Button();
            this.Items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Given = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Difference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewTransverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMoreInfo)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownGoto
            // 
            this.numericUpDownGoto.Location = new System.Drawing.Point(725, 407);
            this.numericUpDownGoto.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownGoto.Maximum = new decimal(new int[] { 26, 0, 0, 0 });
            this.numericUpDownGoto.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownGoto.Name = "numericUpDownGoto";
            this.numericUpDownGoto.Size = new System.Drawing.Size(67, 22);
            this.numericUpDownGoto.TabIndex = 15;
            this.toolTip1.SetToolTip(this.numericUpDownGoto, "Press <Enter> to go to a line#");
            this.numericUpDownGoto.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownGoto.Visible = false;
            this.numericUpDownGoto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownGoto_KeyPress);
            // 
            // buttonReenterSameDepth
            // 
            this.buttonReenterSameDepth.Location = new System.Drawing.Point(4, 737);
            this.buttonReenterSameDepth.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReenterSameDepth.Name = "buttonReenterSameDepth";
            this.buttonReenterSameDepth.Size = new System.Drawing.Size(144, 28);
            this.buttonReenterSameDepth.TabIndex = 19;
            this.buttonReenterSameDepth.Text = "Re-enter depth";
            this.toolTip1.SetToolTip(this.buttonReenterSameDepth, "Keep the same depth, re-enter data for that depth");
            this.buttonReenterSameDepth.UseVisualStyleBackColor = true;
            this.buttonReenterSameDepth.Visible = false;
            this.buttonReenterSameDepth.Click += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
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
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(703, 389);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 17);
            this.label2.TabIndex = 16;
            this.label2.Text = "Go to line#";
            this.label2.Visible = false;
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
            // buttonMetric
            // 
            this.buttonMetric.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonMetric.Location = new System.Drawing.Point(232, 773);
            this.buttonMetric.Margin = new System.Windows.Forms.Padding(4);
            this.buttonMetric.Name = "buttonMetric";
            this.buttonMetric.Size = new System.Drawing.Size(100, 42);
            this.buttonMetric.TabIndex = 28;
            this.buttonMetric.Text = "Preset Metric";
            this.buttonMetric.UseVisualStyleBackColor = true;
            this.buttonMetric.Visible = false;
            this.buttonMetric.Click += new System.EventHandler(this.buttonMetric_Click);
            // 
            // buttonImperial
            // 
            this.buttonImperial.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonImperial.Location = new System.Drawing.Point(124, 773);
            this.buttonImperial.Margin = new System.Windows.Forms.Padding(4);
            this.buttonImperial.Name = "buttonImperial";
            this.buttonImperial.Size = new System.Drawing.Size(100, 42);
            this.buttonImperial.TabIndex = 27;
            this.buttonImperial.Text = "Preset Imperial";
            this.buttonImperial.UseVisualStyleBackColor = true;
            this.buttonImperial.Visible = false;
            this.buttonImperial.Click += new System.EventHandler(this.buttonImperial_Click);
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
            // FormInternalHelical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1256, 874);
            this.Controls.Add(this.buttonQuickPrint);
            this.Controls.Add(this.buttonMetric);
            this.Controls.Add(this.buttonImperial);
            this.Controls.Add(this.comboBoxExport);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.labelDepthDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDepth);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.buttonReenterSameDepth);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownGoto);
            this.Controls.Add(this.dataGridViewMoreInfo);
            this.Controls.Add(this.myDataGridViewNormal);
            this.Controls.Add(this.myDataGridViewTransverse);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormInternalHelical";
            this.Text = "Internal Helical Gears Screen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormInternalHelical_Load);
            this.Shown += new System.EventHandler(this.FormInternalHelical_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewItems_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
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
