/*
 * Runs a rack worm screen: a fifteen-row grid of rack elements with Given, standard and difference
 * columns, backed by a WormGear engine. Clear, also run on Load, builds a fresh engine and fresh
 * rows and returns to initial entry. Begin Calc copies the Given cells into a new engine's
 * EnterCalc slots and runs EnterCalculate. After that, each edited Given cell calls the matching
 * Recalculate_ method. The initialDataEntry flag decides whether edits, depth changes and unit
 * changes recalculate at once or wait for Calc. Export and Quick Print write the engine's text
 * export to a file and open it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace NorreTro
{
    public class FormRackworm : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a successful Calc. While it is true, edits, unit changes and
        /// depth changes only record input, and Quick Print does nothing.
        /// </summary>
        private bool initialDataEntry;

        /// <summary>
        /// Read only by LicenseCheck, which runs at the end of each ClearGear, so a change takes
        /// effect at the next Clear.
        /// </summary>
        public bool LicenseFlag { get; set; }

        /// <summary>
        /// Replaced by ClearGear and again by every Calculate, so no reference to an earlier
        /// instance stays valid across those calls.
        /// </summary>
        WormGear rackworm = new WormGear();
        #endregion

        public FormRackworm()
        {
            // The combo is filled before Load runs ClearGear, so ClearGear's SelectedIndex = 0 has
            // an item to select.
            InitializeComponent();
            // Index + 1 is the RackDepth value, Hob = 1.
            comboBoxDepth.Items.AddRange(Enum.GetNames(typeof(Constant.RackDepth)));
        }

        #region Form Subroutines

        /// <summary>
        /// Determines if available functionality and data entry is based on license status
        /// </summary>
        private void LicenseCheck()
        {
            // Without a license the first calculation is made at diametral pitch 10. The rows are
            // rebuilt on Clear, and after the first calculation the pitches cannot be changed.
            if (!LicenseFlag)
            {
                DataGridViewRow row = myDataGridViewRack.Rows[(int)Constant.dgvRackwormRow.DiametralPitch];
                row.Cells[(int)Constant.dgvItemColumn.Given].Value = "10";
                row.ReadOnly = true;
                row.Cells[(int)Constant.dgvItemColumn.Given].Style.BackColor = Color.Gainsboro;
            }
        }

        /// <summary>
        /// Show the Given, Standard and Difference columns of the calculation; grid row + 1 is the
        /// element index.
        /// </summary>
        private void DisplayResults()
        {
            // Walks all grid rows, so the engine's Given, Standard and Difference columns must
            // hold an entry for every element from 1 to the row count (15).
            foreach (DataGridViewRow row in myDataGridViewRack.Rows)
            {
                int element = row.Index + 1;
                // The difference is worked out here, not by the engine, and stored back into it.
                // For example, Given 0.25 and Standard 0.2 give 0.05, which the format shows as
                // "0.05".
                rackworm.DifferenceColumn[element] = rackworm.GivenColumn[element] - rackworm.StandardColumn[element];

                // "0.#####" shows at most five decimals and drops trailing zeros, so 0.250000
                // appears as "0.25".
                row.Cells[(int)Constant.dgvItemColumn.Given].Value = rackworm.GivenColumn[element].ToString("0.#####");
                row.Cells[(int)Constant.dgvItemColumn.Standard].Value = rackworm.StandardColumn[element].ToString("0.#####");
                // A difference within the tolerance is rounding and is left blank.
                row.Cells[(int)Constant.dgvItemColumn.Operating].Value = (Math.Abs(rackworm.DifferenceColumn[element]) > Constant.DifferenceTolerance) ? rackworm.DifferenceColumn[element].ToString("0.#####") : string.Empty;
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
            // The engine is replaced first, so resetting the depth index finds it already at Hob.
            rackworm = new WormGear();

            // Row i - 1 holds element i, which is the row + 1 mapping used by every handler.
            myDataGridViewRack.Rows.Clear();
            for (int i = 1; i <= 15; i++)
            {
                myDataGridViewRack.Rows.Add(rackworm.item[i], "", "", "");
            }

            // This fires comboBoxDepth_SelectedIndexChanged, which returns at once because index 0
            // + 1 equals the new engine's depth.
            comboBoxDepth.SelectedIndex = 0;

            initialDataEntry = true;
            // Calc is enabled exactly while the form is in initial entry.
            buttonCalc.Enabled = initialDataEntry;

            // Setting index 0 fires the export handler, which returns at once for 0.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            // Runs last because it writes into the rows just created.
            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            foreach (DataGridViewRow drow in myDataGridViewRack.Rows)
            {
                // A cell with error text stops Calc without a message; its error icon already
                // shows the problem.
                if (drow.Cells[(int)Constant.dgvItemColumn.Given].ErrorText.Length > 0)
                {
                    return;
                }
            }

            if (!Calculate())
            {
                // On failure the form stays in initial entry, so Calc stays enabled and the cells
                // can be corrected.
                MessageBox.Show(rackworm.ExceptionMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DisplayResults();

            // Only Clear brings Calc back; after this, changes go through CellEndEdit.
            initialDataEntry = false;
            buttonCalc.Enabled = initialDataEntry;
            comboBoxExport.Enabled = !initialDataEntry;
        }

        /// <summary>
        /// Runs the first calculation from the Given cells on a fresh engine, so the pitches of a
        /// refused entry do not remain. The Combo Stub pitches already chosen are kept.
        /// </summary>
        private bool Calculate()
        {
            double value;

            // The initializer reads FirstPitch and OverPitch from the old instance before the new
            // one is assigned to rackworm, which is how the chosen Combo Stub pitches carry over.
            rackworm = new WormGear
            {
                DepthSystem = comboBoxDepth.SelectedIndex + 1,
                MeasurementSystem = radioButtonMetric.Checked ? (int)Constant.MeasurementSystem.Metric : (int)Constant.MeasurementSystem.Imperial,
                FirstPitch = rackworm.FirstPitch,
                OverPitch = rackworm.OverPitch,
            };

            foreach (DataGridViewRow drow in myDataGridViewRack.Rows)
            {
                // An empty cell stays 0, which the engine takes as not given.
                if (double.TryParse(Convert.ToString(drow.Cells[(int)Constant.dgvItemColumn.Given].Value).Trim(), out value))
                {
                    // Row index + 1 is the element slot, matching the row order built in
                    // ClearGear.
                    rackworm.EnterCalc[drow.Index + 1] = value;
                }
            }

            return rackworm.EnterCalculate();
        }

        private void myDataGridViewRack_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = myDataGridViewRack[e.ColumnIndex, e.RowIndex];
            string txtValue = Convert.ToString(cell.Value).Trim();
            // Grid row + 1 is the element index used by the engine's columns and by RackElement.
            int element = e.RowIndex + 1;
            double value;
            // Starts true so the refused-element branch shows only its own message and not the
            // engine's message as well.
            bool done = true;

            // An emptied cell is left as it is and nothing recalculates.
            if (txtValue.Length == 0)
                return;

            if (!double.TryParse(txtValue, out value))
            {
                // The text stays in the cell with its error, which blocks Calc until corrected.
                cell.ErrorText = "Numeric input only";
                return;
            }

            // Before the first calculation Calc reads the cells. Afterwards only a value other
            // than the one shown recalculates.
            if (initialDataEntry || txtValue == rackworm.GivenColumn[element].ToString("0.#####"))
                return;

            // This relies on the RackElement values matching row + 1 for each row.
            switch ((Constant.RackElement)element)
            {
                case Constant.RackElement.WholeDepth: done = rackworm.Recalculate_WholeDepth(value); break;
                case Constant.RackElement.Addendum: done = rackworm.Recalculate_Addendum(value); break;
                case Constant.RackElement.Dedendum: done = rackworm.Recalculate_Dedendum(value); break;
                case Constant.RackElement.CircularToothThickness: done = rackworm.Recalculate_ToothThickness(value); break;
                case Constant.RackElement.SpaceWidth: done = rackworm.Recalculate_SpaceWidth(value); break;
                case Constant.RackElement.SpaceAtTop: done = rackworm.Recalculate_SpaceAtTop(value); break;
                case Constant.RackElement.ToothLand: done = rackworm.Recalculate_ToothLand(value); break;
                // Goes through the form's own method because a narrower width first needs the
                // user's choice.
                case Constant.RackElement.ToolPointWidth: done = ToolPointWidthEntry(value); break;
                case Constant.RackElement.WireOverAddendum: done = rackworm.Recalculate_WireOverAddendum(value); break;
                case Constant.RackElement.WireSize: done = rackworm.Recalculate_WireSize(value); break;
                default:
                    // The pitches, pressure angle and base pitch define the rack; a new one starts
                    // with Clear.
                    MessageBox.Show("You may not change " + rackworm.item[element], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            if (!done)
                MessageBox.Show(rackworm.ExceptionMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Also puts a refused or cancelled entry back to the given value.
            DisplayResults();
        }

        /// <summary>
        /// A tool point width below the tooth thickness asks whether the dedendum or the tooth
        /// thickness takes it up; Cancel keeps the previous width. A wider one keeps the dedendum.
        /// </summary>
        private bool ToolPointWidthEntry(double value)
        {
            // 2 is passed when no dialog is shown, which is when the width is at least the
            // circular tooth thickness.
            int userSelection = 2;

            if (value < rackworm.GivenColumn[(int)Constant.RackElement.CircularToothThickness])
            {
                formToolPointWidthRack formToolPointWidthRack = new formToolPointWidthRack();
                if (formToolPointWidthRack.ShowDialog(this) != DialogResult.OK)
                {
                    // Returns true so that no engine message is shown; the caller's DisplayResults
                    // then shows the earlier width again.
                    return true;
                }

                userSelection = formToolPointWidthRack.UserSelection;
            }

            return rackworm.Recalculate_ToolPointWidth(value, userSelection);
        }

        /// <summary>
        /// Empty the cell error if the cell is being edited.
        /// </summary>
        private void myDataGridViewRack_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // CellEndEdit sets the error again if the finished text still does not parse.
            myDataGridViewRack[e.ColumnIndex, e.RowIndex].ErrorText = "";
        }

        private void FormRackworm_Load(object sender, EventArgs e)
        {
            // Builds the rows, the engine and the initial-entry state before the form is shown.
            ClearGear();
        }

        private void comboBoxDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            int newDepth = comboBoxDepth.SelectedIndex + 1;

            // ClearGear and a cancelled Combo Stub put the index back to the engine's depth.
            if (newDepth == rackworm.DepthSystem)
                return;

            // Choosing Combo Stub needs its pitch dialog. Resetting the index on cancel re-enters
            // this handler, which then returns through the equality check.
            if (newDepth == (int)Constant.RackDepth.ComboStub && !comboStubEntry())
            {
                comboBoxDepth.SelectedIndex = rackworm.DepthSystem - 1;
                return;
            }

            // Before the first Calc this only feeds the equality check above, because Calculate
            // reads the combo itself.
            rackworm.DepthSystem = newDepth;

            if (!initialDataEntry)
            {
                // After a calculation, the engine recalculates its current values under the new
                // depth system.
                if (!rackworm.ChangeDepthSystem())
                    MessageBox.Show(rackworm.ExceptionMessage, "Change Depth", MessageBoxButtons.OK, MessageBoxIcon.Error);

                DisplayResults();
            }
        }

        private bool comboStubEntry()
        {
            // The first pitch is the module in metric and the diametral pitch in inches, as the
            // engine reads it.
            bool metric = radioButtonMetric.Checked;
            // The grid indexer takes column first, then row.
            DataGridViewCell pitchCell = myDataGridViewRack[(int)Constant.dgvItemColumn.Given, (int)(metric ? Constant.dgvRackwormRow.ModulePitch : Constant.dgvRackwormRow.DiametralPitch)];
            double firstPitch;
            // The parse result is not checked, so empty or non-numeric text reaches the dialog as
            // 0.
            double.TryParse(Convert.ToString(pitchCell.Value), out firstPitch);

            ComboStubForm entryForm = new ComboStubForm(metric, firstPitch, initialDataEntry, Constant.RackDepth.ComboStub.ToString());
            entryForm.StartPosition = FormStartPosition.CenterParent;
            if (entryForm.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            // Stored on the current engine; Calculate copies both values into the engine it
            // creates.
            rackworm.FirstPitch = entryForm.FirstPitch;
            rackworm.OverPitch = entryForm.OverPitch;

            // Before the first calculation the first pitch is also the pitch entry Calc reads,
            // unless the demo lock holds that cell.
            if (initialDataEntry && !pitchCell.ReadOnly)
            {
                pitchCell.Value = entryForm.FirstPitch.ToString("0.#####");
            }

            return true;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // CheckedChanged fires for the button being cleared and for the one being checked;
            // only the checked one acts. Before the first calculation Calc reads the buttons.
            if (!rb.Checked || initialDataEntry) return;

            rackworm.MeasurementSystem = radioButtonMetric.Checked ? (int)Constant.MeasurementSystem.Metric : (int)Constant.MeasurementSystem.Imperial;
            // Converts the values the engine already holds, so DisplayResults can show them in the
            // new unit.
            rackworm.ConvertMeasurementSystem(rackworm.MeasurementSystem);
            DisplayResults();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExport.SelectedIndex == 0)
                return;

            // The dialog is set up again on each pick, so the same settings apply every time.
            saveFileDialog1.Filter = "Text file|*.txt";
            saveFileDialog1.Title = "Rackworm Export";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = "Rackworm_Export.txt";

            // If the user cancels, nothing is written and the index is still reset below.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                WriteTextReport(saveFileDialog1.FileName);
            }

            // Reset so the same export can be picked again; this re-enters and returns at once.
            comboBoxExport.SelectedIndex = 0;
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            if (!initialDataEntry)
            {
                // A relative path, so the file goes to the current working directory and replaces
                // any earlier quick print.
                WriteTextReport("Rackworm_QuickPrint.txt");
            }
        }

        private void WriteTextReport(string exportPath)
        {
            try
            {
                // Writes the text export lines and then passes the file to Process.Start to open
                // it.
                System.IO.File.WriteAllLines(exportPath, rackworm.Export(1)); //1 - Export Text
                Process.Start(exportPath);
            }
            catch (Exception err)
            {
                // Any failure to write or open the file is shown as a message and not thrown
                // again.
                MessageBox.Show(err.Message, this.Text);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent here never creates a container, so this stays null and Dispose only
        /// calls the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NorreTro.CustomControls.myDataGridView myDataGridViewRack;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEntry;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStd;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DisplayResults and the handlers reach these columns through dgvItemColumn indices, so
        /// reordering the columns here changes which cells they read and write.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.myDataGridViewRack = new NorreTro.CustomControls.myDataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEntry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStd = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewRack)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDataGridViewRack
            // 
            this.myDataGridViewRack.AllowUserToAddRows = false;
            this.myDataGridViewRack.AllowUserToDeleteRows = false;
            this.myDataGridViewRack.ColumnHeadersHeight = 38;
            this.myDataGridViewRack.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDataGridViewRack.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDescription,
            this.ColumnEntry,
            this.ColumnStd,
            this.ColumnDifference});
            this.myDataGridViewRack.Location = new System.Drawing.Point(12, 12);
            this.myDataGridViewRack.MultiSelect = false;
            this.myDataGridViewRack.Name = "myDataGridViewRack";
            this.myDataGridViewRack.RowHeadersWidth = 20;
            this.myDataGridViewRack.Size = new System.Drawing.Size(535, 375);
            this.myDataGridViewRack.TabIndex = 0;
            this.myDataGridViewRack.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.myDataGridViewRack_CellBeginEdit);
            this.myDataGridViewRack.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDataGridViewRack_CellEndEdit);
            // 
            // ColumnDescription
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnDescription.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnDescription.HeaderText = "Rack";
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
            // ColumnStd
            // 
            this.ColumnStd.HeaderText = "Std.";
            this.ColumnStd.Name = "ColumnStd";
            this.ColumnStd.ReadOnly = true;
            this.ColumnStd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnStd.Width = 110;
            // 
            // ColumnDifference
            // 
            this.ColumnDifference.HeaderText = "Difference";
            this.ColumnDifference.Name = "ColumnDifference";
            this.ColumnDifference.ReadOnly = true;
            this.ColumnDifference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDifference.Width = 110;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(560, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Depth System";
            // 
            // comboBoxDepth
            // 
            this.comboBoxDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDepth.FormattingEnabled = true;
            this.comboBoxDepth.Location = new System.Drawing.Point(560, 32);
            this.comboBoxDepth.Name = "comboBoxDepth";
            this.comboBoxDepth.Size = new System.Drawing.Size(150, 21);
            this.comboBoxDepth.TabIndex = 2;
            this.comboBoxDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDepth_SelectedIndexChanged);
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Controls.Add(this.radioButtonInches);
            this.groupBoxUnits.Location = new System.Drawing.Point(560, 65);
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
            "Export Text"});
            this.comboBoxExport.Location = new System.Drawing.Point(560, 150);
            this.comboBoxExport.Name = "comboBoxExport";
            this.comboBoxExport.Size = new System.Drawing.Size(150, 21);
            this.comboBoxExport.TabIndex = 4;
            this.comboBoxExport.SelectedIndexChanged += new System.EventHandler(this.comboBoxExport_SelectedIndexChanged);
            // 
            // buttonQuickPrint
            // 
            this.buttonQuickPrint.Location = new System.Drawing.Point(560, 180);
            this.buttonQuickPrint.Name = "buttonQuickPrint";
            this.buttonQuickPrint.Size = new System.Drawing.Size(150, 23);
            this.buttonQuickPrint.TabIndex = 5;
            this.buttonQuickPrint.Text = "Quick Print";
            this.buttonQuickPrint.UseVisualStyleBackColor = true;
            this.buttonQuickPrint.Click += new System.EventHandler(this.buttonQuickPrint_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(12, 397);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(110, 23);
            this.buttonCalc.TabIndex = 6;
            this.buttonCalc.Text = "&Begin Calc";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(130, 397);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(110, 23);
            this.buttonClear.TabIndex = 7;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(560, 397);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(150, 23);
            this.buttonExit.TabIndex = 8;
            this.buttonExit.Text = "E&xit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // FormRackworm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 432);
            this.Controls.Add(this.myDataGridViewRack);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDepth);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.comboBoxExport);
            this.Controls.Add(this.buttonQuickPrint);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonExit);
            this.Name = "FormRackworm";
            this.Text = "Rackworm Gears Screen";
            this.Load += new System.EventHandler(this.FormRackworm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewRack)).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
