/*
 * Worm gear calculator window: a grid lists the worm items, the user types values in the Given
 * column, picks a depth system and unit, and presses Calc, after which results fill the grid and
 * single-cell edits, depth changes and unit switches recalculate at once. The form's
 * initialDataEntry flag splits the work into two phases: before the first successful Calc, edits
 * are only stored in wormCalc.r1; after it, each change goes to the calculation and DisplayResults
 * redraws the grid from wormCalc's d, r and r2 arrays. Clear swaps in a fresh calculation and
 * returns to the first phase. Results can be exported as text or Excel, or quick-printed to a
 * fixed file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using NorreTro.ExcelExport;

namespace NorreTro
{
    public class FormWorm : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a Calc succeeds; it decides whether cell edits only fill r1 or
        /// recalculate, whether a unit change converts, whether a depth change recalculates,
        /// whether Quick Print works and whether the demo rows lock.
        /// </summary>
        private bool initialDataEntry;

        /// <summary>
        /// Read by LicenseCheck, which ClearGear calls from Load, so it must be set before the form
        /// is shown.
        /// </summary>
        public bool LicenseFlag { get; set; }
        /// <summary>
        /// Constant.MeasurementSystem: 2 opens the window in millimeters. Only MainForm's
        /// default-program path sets it; otherwise it stays 0 and the window opens in inches.
        /// </summary>
        public int MeasurementSystem { get; set; }

        /// <summary>
        /// Holds the item names and the item-number-indexed arrays: r1 the entered values, d the
        /// given column, r the standard column, r2 the third column. ClearGear replaces the
        /// instance, so nothing should keep a reference to it across a Clear.
        /// </summary>
        WormCalculation wormCalc = new WormCalculation();
        /// <summary>
        /// Shown in the ball diameter row's third column whenever that row has no positive third
        /// value.
        /// </summary>
        const string ballHint = "S - std., O - optimal";
        #endregion

        public FormWorm()
        {
            // Only the controls are built here; the rows, depth list and calculation state come
            // from Load through ClearGear.
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Fills the grid with the 22 item names. Row index is item number − 1 (dgvWormRow);
        /// the ball diameter gets the S/O hint because it accepts a letter.
        /// </summary>
        private void ItemsGridSetup()
        {
            myDataGridViewWorm.Rows.Clear();
            // Running from 1 to BallDiameter inclusive makes grid row i−1 hold item i, which is
            // the row.Index + 1 mapping used in DisplayResults, CalcButtonClick and CellEndEdit.
            for (int i = 1; i <= (int)Constant.WormElement.BallDiameter; i++)
            {
                myDataGridViewWorm.Rows.Add(wormCalc.item[i], "", "", i == (int)Constant.WormElement.BallDiameter ? ballHint : "");
            }
        }

        /// <summary>
        /// Without a license, initial entry pre-fills and locks axial DP 4, 2 threads and 40 gear
        /// teeth. After the first calculation those unlock.
        /// </summary>
        private void LicenseCheck()
        {
            // Clear sets initialDataEntry back to true, so an unlicensed Clear re-fills and
            // re-locks the three rows.
            bool demoEntry = !LicenseFlag && initialDataEntry;
            if (demoEntry)
            {
                myDataGridViewWorm[(int)Constant.WormColumnUpdate.Given, (int)Constant.dgvWormRow.AxialDP].Value = "4";
                myDataGridViewWorm[(int)Constant.WormColumnUpdate.Given, (int)Constant.dgvWormRow.NumberOfThreads].Value = "2";
                myDataGridViewWorm[(int)Constant.WormColumnUpdate.Given, (int)Constant.dgvWormRow.NumberOfTeeth].Value = "40";
            }

            // LockRow runs in both cases so that a later call with demoEntry false undoes an
            // earlier lock.
            LockRow(Constant.dgvWormRow.AxialDP, demoEntry);
            LockRow(Constant.dgvWormRow.NumberOfThreads, demoEntry);
            LockRow(Constant.dgvWormRow.NumberOfTeeth, demoEntry);
        }

        private void LockRow(Constant.dgvWormRow row, bool locked)
        {
            // ReadOnly on the row blocks editing of every cell in it, but only the Given cell is
            // greyed.
            myDataGridViewWorm.Rows[(int)row].ReadOnly = locked;
            myDataGridViewWorm[(int)Constant.WormColumnUpdate.Given, (int)row].Style.BackColor = locked ? Color.Gainsboro : Color.White;
        }

        /// <summary>
        /// Display the given (d), standard (r) and third (r2) column of every item, as Export
        /// writes them: a third value only when positive.
        /// </summary>
        private void DisplayResults()
        {
            foreach (DataGridViewRow row in myDataGridViewWorm.Rows)
            {
                // Grid rows are zero-based and the calculation arrays are indexed by item number.
                int i = row.Index + 1;

                // A zero or negative value shows *Error*. The format keeps at most five decimals,
                // e.g. 1.234567 shows as 1.23457 and 2.0 as 2; CellEndEdit compares typed text
                // against this same format.
                row.Cells[Constant.WormColumnInput].Value = (wormCalc.d[i] > 0.0) ? wormCalc.d[i].ToString("0.#####") : "*Error*";
                row.Cells[Constant.WormColumnStandard].Value = (wormCalc.r[i] > 0.0) ? wormCalc.r[i].ToString("0.#####") : "*Error*";

                if (wormCalc.r2[i] > 0.0)
                    row.Cells[Constant.WormColumnDifference].Value = wormCalc.r2[i].ToString("0.#####");
                else
                    row.Cells[Constant.WormColumnDifference].Value = (i == (int)Constant.WormElement.BallDiameter) ? ballHint : string.Empty;
            }
        }

        /// <summary>
        /// Runs entrcalc under the given depth system, as on first entry. False when no pitch can
        /// be derived.
        /// </summary>
        private bool EnterCalc(int depth)
        {
            // Both depth fields, the custom flag and the two entry flags are set on the
            // calculation before entrcalc. Afterwards its initialDataEntry becomes false only when
            // entrcalc succeeded; the form's own flag is separate and is updated by the caller.
            wormCalc.Dep_sys = depth;
            wormCalc.dep_sysEntry = depth;
            wormCalc.CustomDepth = depth == (int)Constant.WormDepth.CustomStandard;
            wormCalc.initialDataEntry = true;
            wormCalc.boolButtonCalc = true;

            bool done = wormCalc.entrcalc();
            wormCalc.initialDataEntry = !done;
            return done;
        }

        #endregion

        #region Events

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearGear();
        }

        private void ClearGear()
        {
            // A new calculation, because InitializeGear leaves many working values of the last
            // gear in place.
            wormCalc = new WormCalculation();
            wormCalc.Metric = radioButtonMetric.Checked;
            ItemsGridSetup();

            // Setting index 0 raises comboBoxDepth_SelectedIndexChanged, which returns at once for
            // 0 before touching wormCalc, so the user has to choose a depth again.
            comboBoxDepth.SelectedIndex = 0;

            initialDataEntry = true;
            buttonCalc.Enabled = initialDataEntry;

            // This raises the export handler, which ignores index 0.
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
            try
            {
                if (comboBoxDepth.SelectedIndex <= 0)
                {
                    comboBoxDepth.Focus();
                    // Thrown rather than shown directly so that the catch below shows it like
                    // every other failure of this pass.
                    throw new Exception("Please select a Depth System");
                }

                foreach (DataGridViewRow drow in myDataGridViewWorm.Rows)
                {
                    DataGridViewCell cell = drow.Cells[Constant.WormColumnInput];

                    // Calc stops without a message and reads no further rows; earlier rows in this
                    // pass have already written their values into r1.
                    if (cell.ErrorText.Length > 0)
                    {
                        return;
                    }

                    // The ball diameter may hold S or O, which CellEndEdit has already stored in
                    // entered. Empty cells leave the previous entry as it is.
                    string answer = Convert.ToString(cell.Value).Trim();
                    // A value here that does not parse makes double.Parse throw, and the catch
                    // shows that message.
                    if (answer.Length > 0 && !(drow.Index + 1 == (int)Constant.WormElement.BallDiameter && IsBallChoice(answer)))
                    {
                        wormCalc.r1[drow.Index + 1] = double.Parse(answer);
                    }
                }

                // Copied before entrcalc so the calculation uses the unit currently checked.
                wormCalc.Metric = radioButtonMetric.Checked;
                // The combo index is used directly as the depth system number, which holds because
                // Load fills the combo from dep_title in order.
                if (!EnterCalc(comboBoxDepth.SelectedIndex))
                    throw new Exception("Enter a pitch, or enough data to find it.");

                DisplayResults();

                // Only a full pass disables Calc, enables export and switches cell edits over to
                // chg_calc.
                initialDataEntry = false;
                // On failure these lines are skipped, so the form stays in the entry phase and the
                // user can correct values and press Calc again.
                buttonCalc.Enabled = initialDataEntry;
                comboBoxExport.Enabled = !initialDataEntry;
                LicenseCheck();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        private static bool IsBallChoice(string text)
        {
            // Either case is accepted, so "s" and "o" work; the digit zero is not the letter O.
            return text.Equals("S", StringComparison.CurrentCultureIgnoreCase) || text.Equals("O", StringComparison.CurrentCultureIgnoreCase);
        }

        private void myDataGridViewWorm_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Item number from the grid row; d, r and r1 are indexed by it.
                int item = e.RowIndex + 1;
                DataGridViewCell cell = myDataGridViewWorm[e.ColumnIndex, e.RowIndex];
                string txtValue = Convert.ToString(cell.Value).Trim();
                double value;

                // Cleared before any check, so a valid retype removes an earlier error mark.
                cell.ErrorText = "";

                // An emptied cell leaves the stored values as they were; after the first
                // calculation the given value is shown again.
                if (txtValue.Length == 0)
                {
                    if (!initialDataEntry)
                        DisplayResults();
                    return;
                }

                // The ball diameter takes S (standard) or O (optimal) as well as a number. Before
                // the first calculation the choice is only stored.
                if (item == (int)Constant.WormElement.BallDiameter && IsBallChoice(txtValue))
                {
                    // Stored in upper case, so "o" is kept as "O".
                    wormCalc.entered = txtValue.ToUpper();
                    if (!initialDataEntry)
                        ChangeEntry(item);
                    return;
                }

                // Parsing follows the current culture's number format.
                if (!double.TryParse(txtValue, out value))
                {
                    cell.ErrorText = "Numeric input only";
                    return;
                }

                // A numeric ball diameter clears any earlier S/O choice.
                if (item == (int)Constant.WormElement.BallDiameter)
                    wormCalc.entered = "";

                if (initialDataEntry)
                {
                    wormCalc.r1[item] = value;
                }
                else if (txtValue != wormCalc.d[item].ToString("0.#####"))
                {
                    // Once calculated, only a value other than the one shown recalculates.
                    wormCalc.r1[item] = value;
                    ChangeEntry(item);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Redraws the grid from the stored arrays, so the cell no longer shows the input
                // that failed.
                DisplayResults();
            }
        }

        private void ChangeEntry(int item)
        {
            // Reached only after the first calculation. Item_chg is set before UserDataEntries and
            // chg_calc run, and the grid is then redrawn from the arrays.
            wormCalc.Item_chg = item;
            wormCalc.UserDataEntries();
            wormCalc.chg_calc(item);
            DisplayResults();
        }

        /// <summary>
        /// Empty the cell error if the cell is being edited.
        /// </summary>
        private void myDataGridViewWorm_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            myDataGridViewWorm[e.ColumnIndex, e.RowIndex].ErrorText = "";
        }

        private void FormWorm_Load(object sender, EventArgs e)
        {
            // Must come before ClearGear, because setting SelectedIndex to 0 on an empty combo box
            // throws.
            comboBoxDepth.Items.AddRange(wormCalc.dep_title);

            // ClearGear runs before the radio button is set. With initialDataEntry true, the
            // resulting CheckedChanged only records the unit and converts nothing.
            ClearGear();

            if (MeasurementSystem == (int)Constant.MeasurementSystem.Metric)
                radioButtonMetric.Checked = true;

            // Maximized only after the grid and unit are set.
            WindowState = FormWindowState.Maximized;
        }

        private void comboBoxDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int newDepth = comboBoxDepth.SelectedIndex;

                // Index 0 is the placeholder set by ClearGear, and a cancelled dialog puts the
                // index back to the calculation's depth; neither is a change.
                if (newDepth <= 0 || newDepth == wormCalc.Dep_sys)
                    return;

                if (newDepth == (int)Constant.WormDepth.CustomStandard && !HandleCustomStandard())
                {
                    // This assignment re-enters this handler, which returns because the index
                    // equals Dep_sys.
                    comboBoxDepth.SelectedIndex = wormCalc.Dep_sys;
                    return;
                }

                // Before the first calculation only the depth is recorded; Calc reads it.
                wormCalc.Dep_sys = newDepth;
                if (initialDataEntry)
                    return;

                // The custom values are applied by entrcalc only, so Custom Standard recalculates
                // the gear, keeping the given throat, which this system takes as entered.
                if (newDepth == (int)Constant.WormDepth.CustomStandard)
                {
                    wormCalc.r1[(int)Constant.WormElement.ThroatDiameterGear] = wormCalc.d[(int)Constant.WormElement.ThroatDiameterGear];
                    // The result of EnterCalc is not checked here; the grid is redrawn either way.
                    EnterCalc(newDepth);
                }
                else
                {
                    // Every other depth goes through ChangeDepth on the existing calculation.
                    wormCalc.ChangeDepth();
                }

                DisplayResults();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Change Depth", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The dialog starts from the standard addendum (r[26]), dedendum (r[27]) and axial tooth
        /// thickness; the tip radius does not apply to the worm. Cancel keeps the previous depth.
        /// </summary>
        private bool HandleCustomStandard()
        {
            // -1.0 goes with the hidden tip radius field.
            FormCustomStandard cStandard = new FormCustomStandard(wormCalc.r[26], wormCalc.r[27], wormCalc.r[(int)Constant.WormElement.AxialToothThickness], -1.0);
            cStandard.ToothCaption = "Axial Tooth Thick.";
            cStandard.TipRadiusVisable = false;

            if (cStandard.ShowDialog(this) != DialogResult.OK)
                return false;

            wormCalc.tempCustomAddendum = cStandard.Addendum;
            // The dialog returns addendum and dedendum separately, and the calculation takes their
            // sum, e.g. 0.25 + 0.3 gives a whole depth of 0.55.
            wormCalc.tempCustomWholeDepth = cStandard.Addendum + cStandard.Dedendum;
            // Only staged on wormCalc; a Clear before Calc discards them with the old instance.
            wormCalc.tempCustomCTT = cStandard.CircTooth;
            return true;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being cleared and for the one being checked;
            // only the checked one acts. Convert switches the calculation's unit itself.
            if (!(sender as RadioButton).Checked) return;

            if (!initialDataEntry)
            {
                wormCalc.Convert();
                DisplayResults();
            }
            else
            {
                // Before the first Calc there are no results to convert, so only the unit is
                // recorded.
                wormCalc.Metric = radioButtonMetric.Checked;
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Export Select", and the reset in finally also lands here.
            if (comboBoxExport.SelectedIndex <= 0)
                return;

            // Index 2 is "Export Excel" and index 1 "Export Text", in the order the items are
            // added in InitializeComponent.
            bool excel = comboBoxExport.SelectedIndex == 2;
            saveFileDialog1.Filter = excel ? "Excel file|*.xlsx" : "Text file|*.txt";
            saveFileDialog1.Title = "Worm Export";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = excel ? "Worm_Export.xlsx" : "Worm_Export.txt";

            try
            {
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

        private void exportText(string exportPath)
        {
            // WriteAllLines replaces any existing file; Process.Start then opens it with the
            // program associated with its extension.
            System.IO.File.WriteAllLines(exportPath, wormCalc.Export(1)); //1 - Export Text
            Process.Start(exportPath);
        }

        private void exportExcel(string excelOutputFileName)
        {
            // Passes the same arrays that DisplayResults shows, and uses BallDiameter as the last
            // item, matching the grid's row count.
            ExportData data = new ExportData
            {
                Item = wormCalc.item,
                GivenCol = wormCalc.d,
                StandardCol = wormCalc.r,
                ThirdCol = wormCalc.r2,
                Title = "Worm Gear",
                ExcelOutputFilePath = excelOutputFileName,
                LastItemIndex = (int)Constant.WormElement.BallDiameter,
                Metric = wormCalc.Metric,
                DepthTitle = wormCalc.dep_title[wormCalc.Dep_sys],
            };

            // The exporter is disposed when Export returns or throws; the error then reaches the
            // caller's catch.
            using (BaseExcelExport exportData = new BaseExcelExport())
            {
                exportData.ExportData = data;
                exportData.Export();
            }
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            // Does nothing before the first calculation. The relative file name is resolved
            // against the process's current directory, and the file is overwritten on each use.
            if (!initialDataEntry)
            {
                try
                {
                    exportText("Worm_QuickPrint.txt");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, this.Text);
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private NorreTro.CustomControls.myDataGridView myDataGridViewWorm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEntry;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStandard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDifference;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDepth;
        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonInches;
        private System.Windows.Forms.ComboBox comboBoxExport;
        private System.Windows.Forms.Button buttonQuickPrint;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// components is disposed only when it was created and disposing is true, before the base
        /// Form releases its own resources.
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
        /// Inches is checked at design time, so the form opens in inches unless Load checks
        /// Millimeters. Only the Given column is left editable; the description, standard and
        /// difference columns are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.myDataGridViewWorm = new NorreTro.CustomControls.myDataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEntry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStandard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDifference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDepth = new System.Windows.Forms.ComboBox();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.comboBoxExport = new System.Windows.Forms.ComboBox();
            this.buttonQuickPrint = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewWorm)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDataGridViewWorm
            // 
            this.myDataGridViewWorm.AllowUserToAddRows = false;
            this.myDataGridViewWorm.AllowUserToDeleteRows = false;
            this.myDataGridViewWorm.ColumnHeadersHeight = 38;
            this.myDataGridViewWorm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDataGridViewWorm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDescription,
            this.ColumnEntry,
            this.ColumnStandard,
            this.ColumnDifference});
            this.myDataGridViewWorm.Location = new System.Drawing.Point(12, 12);
            this.myDataGridViewWorm.MultiSelect = false;
            this.myDataGridViewWorm.Name = "myDataGridViewWorm";
            this.myDataGridViewWorm.RowHeadersWidth = 20;
            this.myDataGridViewWorm.Size = new System.Drawing.Size(565, 545);
            this.myDataGridViewWorm.TabIndex = 0;
            this.myDataGridViewWorm.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.myDataGridViewWorm_CellBeginEdit);
            this.myDataGridViewWorm.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDataGridViewWorm_CellEndEdit);
            // 
            // ColumnDescription
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnDescription.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnDescription.HeaderText = "Worm";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            this.ColumnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDescription.Width = 170;
            // 
            // ColumnEntry
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnEntry.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnEntry.HeaderText = "Given";
            this.ColumnEntry.Name = "ColumnEntry";
            this.ColumnEntry.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEntry.Width = 110;
            // 
            // ColumnStandard
            // 
            this.ColumnStandard.HeaderText = "Std.";
            this.ColumnStandard.Name = "ColumnStandard";
            this.ColumnStandard.ReadOnly = true;
            this.ColumnStandard.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnStandard.Width = 110;
            // 
            // ColumnDifference
            // 
            this.ColumnDifference.HeaderText = "Diff. Produced Using Std.";
            this.ColumnDifference.Name = "ColumnDifference";
            this.ColumnDifference.ReadOnly = true;
            this.ColumnDifference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDifference.Width = 140;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(590, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Depth System";
            // 
            // comboBoxDepth
            // 
            this.comboBoxDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDepth.FormattingEnabled = true;
            this.comboBoxDepth.Location = new System.Drawing.Point(590, 32);
            this.comboBoxDepth.Name = "comboBoxDepth";
            this.comboBoxDepth.Size = new System.Drawing.Size(150, 21);
            this.comboBoxDepth.TabIndex = 2;
            this.comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Controls.Add(this.radioButtonInches);
            this.groupBoxUnits.Location = new System.Drawing.Point(590, 65);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new System.Drawing.Size(150, 70);
            this.groupBoxUnits.TabIndex = 3;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = " Unit of measure";
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.AutoSize = true;
            this.radioButtonMetric.Location = new System.Drawing.Point(9, 44);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.Size = new System.Drawing.Size(76, 17);
            this.radioButtonMetric.TabIndex = 1;
            this.radioButtonMetric.Text = "Millimeters";
            this.radioButtonMetric.UseVisualStyleBackColor = true;
            this.radioButtonMetric.CheckedChanged += new System.EventHandler(this.radioButtonUnitOfMeasure_CheckedChanged);
            // 
            // radioButtonInches
            // 
            this.radioButtonInches.AutoSize = true;
            this.radioButtonInches.Checked = true;
            this.radioButtonInches.Location = new System.Drawing.Point(9, 20);
            this.radioButtonInches.Name = "radioButtonInches";
            this.radioButtonInches.Size = new System.Drawing.Size(57, 17);
            this.radioButtonInches.TabIndex = 0;
            this.radioButtonInches.TabStop = true;
            this.radioButtonInches.Text = "Inches";
            this.radioButtonInches.UseVisualStyleBackColor = true;
            this.radioButtonInches.CheckedChanged += new System.EventHandler(this.radioButtonUnitOfMeasure_CheckedChanged);
            // 
            // comboBoxExport
            // 
            this.comboBoxExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExport.FormattingEnabled = true;
            this.comboBoxExport.Items.AddRange(new object[] {
            "Export Select",
            "Export Text",
            "Export Excel"});
            this.comboBoxExport.Location = new System.Drawing.Point(590, 150);
            this.comboBoxExport.Name = "comboBoxExport";
            this.comboBoxExport.Size = new System.Drawing.Size(150, 21);
            this.comboBoxExport.TabIndex = 4;
            this.comboBoxExport.SelectedIndexChanged += new System.EventHandler(this.comboBoxExport_SelectedIndexChanged);
            // 
            // buttonQuickPrint
            // 
            this.buttonQuickPrint.Location = new System.Drawing.Point(590, 180);
            this.buttonQuickPrint.Name = "buttonQuickPrint";
            this.buttonQuickPrint.Size = new System.Drawing.Size(150, 23);
            this.buttonQuickPrint.TabIndex = 5;
            this.buttonQuickPrint.Text = "Quick Print";
            this.buttonQuickPrint.UseVisualStyleBackColor = true;
            this.buttonQuickPrint.Click += new System.EventHandler(this.buttonQuickPrint_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(12, 567);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(110, 23);
            this.buttonCalc.TabIndex = 6;
            this.buttonCalc.Text = "&Begin Calc";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(130, 567);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(110, 23);
            this.buttonClear.TabIndex = 7;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(590, 567);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(150, 23);
            this.buttonExit.TabIndex = 8;
            this.buttonExit.Text = "E&xit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // FormWorm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 602);
            this.Controls.Add(this.myDataGridViewWorm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDepth);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.comboBoxExport);
            this.Controls.Add(this.buttonQuickPrint);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonExit);
            this.Name = "FormWorm";
            this.Text = "Worm Gears Screen";
            this.Load += new System.EventHandler(this.FormWorm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewWorm)).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
