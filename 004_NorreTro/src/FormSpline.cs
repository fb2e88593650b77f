/*
 * Runs a spline screen: an eight-item grid with Given and Original columns, backed by one
 * SplinesCalculation instance that lives as long as the form. Clear, also run on Load,
 * reinitialises that instance and rebuilds the rows. Begin Calc parses the Given cells into r1,
 * runs entrcalc, and shows the class's d values as Given and its r values as Original. Later edits
 * write the new value into d and r1 and call chg_calc for that item. The initialDataEntry flag
 * switches edits and the unit buttons between recording input and recalculating. Export and Quick
 * Print write the class's Export lines to a text file and open it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using NorreTro.Properties;

namespace NorreTro
{
    public class FormSpline : Form
    {
        #region Class Scope Declares
        /// <summary>
        /// True from ClearGear until a successful Calc; it chooses whether edits and unit changes
        /// only record input or recalculate.
        /// </summary>
        private bool initialDataEntry;

        /// <summary>
        /// Read by LicenseCheck at the end of each ClearGear.
        /// </summary>
        public bool LicenseFlag { get; set; }

        /// <summary>
        /// Reused for the life of the form; ClearGear resets it with InitializeGear rather than
        /// replacing it.
        /// </summary>
        SplinesCalculation splineCalc = new SplinesCalculation();
        #endregion

        public FormSpline()
        {
            InitializeComponent();
        }

        #region Form Subroutines

        /// <summary>
        /// Initializes the Item DataGridView grid and populates it with the item names; row index
        /// is item number − 1 (items 1–8).
        /// </summary>
        private void ItemsGridSetup()
        {
            myDataGridViewItems.MultiSelect = false;
            myDataGridViewItems.ClearSelection();
            myDataGridViewItems.Rows.Clear();

            for (int i = 1; i <= 8; i++)
            {
                // Names come from splineCalc.item, so InitializeGear has to run first, as
                // ClearGear does.
                myDataGridViewItems.Rows.Add(splineCalc.item[i], "", "");
            }
        }

        /// <summary>
        /// Determines if available functionality and data entry is based on license status
        /// </summary>
        private void LicenseCheck()
        {
            // Without a license the number of splines (item 1) is pre-filled with 6 and locked.
            if (!LicenseFlag)
            {
                if (initialDataEntry)
                {
                    myDataGridViewItems.Rows[0].Cells[1].Value = "6";
                }
                // The whole row is locked, and only the Given cell, column 1, is greyed.
                myDataGridViewItems.Rows[0].ReadOnly = true;
                myDataGridViewItems[1, 0].Style.BackColor = Color.Gainsboro;
            }
            else
            { /* normal use of functionality */
                myDataGridViewItems.Rows[0].ReadOnly = false;
                myDataGridViewItems[1, 0].Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Display the given (d) and original (r) values in the Item grid
        /// </summary>
        private void DisplayResults()
        {
            // Counts from 1 alongside the rows, pairing row k with d[k + 1] and r[k + 1].
            int i = 1;
            foreach (DataGridViewRow row in myDataGridViewItems.Rows)
            {
                // A value of zero or below shows "*Error*" instead of a number; for example, d[3]
                // = 0 makes row 2's Given cell read "*Error*".
                if (splineCalc.d[i] > 0.0)
                    row.Cells["Given"].Value = splineCalc.d[i].ToString("0.#####");
                else
                    row.Cells["Given"].Value = "*Error*";

                if (splineCalc.r[i] > 0.0)
                    row.Cells["Original"].Value = splineCalc.r[i].ToString("0.#####");
                else
                    row.Cells["Original"].Value = "*Error*";

                i++;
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
            // Resets the calculation before the grid reads item names from it.
            splineCalc.InitializeGear();
            ItemsGridSetup();

            initialDataEntry = true;
            buttonCalc.Enabled = initialDataEntry;

            // Index 0 fires the export handler, which returns at once.
            comboBoxExport.SelectedIndex = 0;
            comboBoxExport.Enabled = false;

            // Runs last because it writes into the rows just built.
            LicenseCheck();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            CalcButtonClick();
        }

        private void CalcButtonClick()
        {
            // r1 is indexed from 1, in the same order as the rows.
            int row = 1;

            try
            {
                // A cell still showing "Numeric input only" stops the calculation without a
                // message, because the cell's error icon already tells the user. An empty cell
                // is not entered (0).
                foreach (DataGridViewRow drow in myDataGridViewItems.Rows)
                {
                    if (drow.Cells["Given"].ErrorText.Length > 0)
                    {
                        return;
                    }

                    string txtValue = (drow.Cells["Given"].Value ?? string.Empty).ToString().Trim();
                    // If double.Parse throws on text that slipped past validation, the catch below
                    // shows it as a message.
                    splineCalc.r1[row] = (txtValue.Length > 0) ? double.Parse(txtValue) : 0.0;
                    row++;
                }

                // The class divides by the number of splines; it may come from the included space
                // angle (item 8) instead.
                if (splineCalc.r1[1] <= 0.0 && splineCalc.r1[8] <= 0.0)
                {
                    // Caught below and shown as a message, and the form stays in initial entry.
                    throw new Exception("Please enter the Number of Splines");
                }

                // Read by entrcalc, so it must be set before the calculation runs.
                splineCalc.Metric = radioButtonMetric.Checked;

                splineCalc.entrcalc();

                DisplayResults();

                initialDataEntry = false;
                buttonCalc.Enabled = initialDataEntry;
                comboBoxExport.Enabled = !initialDataEntry;
                // Setting index 0 fires the export handler, which returns at once.
                comboBoxExport.SelectedIndex = 0;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        private void dataGridViewItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = myDataGridViewItems.Rows[e.RowIndex].Cells[e.ColumnIndex];
                int row = e.RowIndex + 1;

                // Cleared first so that only the current text decides the error.
                cell.ErrorText = "";

                string txtValue = (cell.Value ?? string.Empty).ToString().Trim();

                // An emptied cell is ignored; after the first calculation its value is shown again.
                if (txtValue.Length == 0)
                {
                    if (!initialDataEntry)
                        DisplayResults();
                    return;
                }

                double tempVal;
                // Zero or a negative number is treated like text; for example, "-2" parses but
                // gets "Numeric input only".
                if (Double.TryParse(txtValue, out tempVal) && tempVal > 0.0)
                {
                    // The comparison is exact, so retyping a rounded display recalculates. For
                    // example, d = 0.123456 shows "0.12346", and entering "0.12346" differs from d
                    // and recalculates.
                    if (!initialDataEntry && (tempVal != splineCalc.d[row]))
                    {
                        // The class restores the tool point width from ReverseToolPointWidth when
                        // its dialog is cancelled, and keeping the spline width puts back the
                        // space width at major from NoChangeSplineWidthMajor.
                        splineCalc.ReverseToolPointWidth = splineCalc.d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
                        splineCalc.NoChangeSplineWidthMajor = splineCalc.d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
                        splineCalc.d[row] = tempVal;
                        splineCalc.r1[row] = tempVal;
                        // d and r1 both hold the new value before chg_calc recalculates from that
                        // item.
                        splineCalc.chg_calc(row);
                        DisplayResults();
                    }
                }
                else
                {
                    cell.ErrorText = "Numeric input only";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a failure, the grid is redrawn from whatever the class now holds.
                DisplayResults();
            }
        }

        /// <summary>
        /// Empty the cell error if the cell is being edited.
        /// </summary>
        private void dataGridViewItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
        }

        private void FormSpline_Load(object sender, EventArgs e)
        {
            // ClearGear runs before the radio buttons are set, so CheckedChanged only records the
            // unit.
            string prefUofM = Settings.Default.PreferredMeasurementSystem.ToString();
            ClearGear();

            // Any other stored value leaves the designer default, Inches. Checking Metric fires
            // CheckedChanged while initial entry is true, so only the Metric flag is set.
            if (prefUofM == "radioButtonInches")
                radioButtonInches.Checked = true;
            else if (prefUofM == "radioButtonMetric")
                radioButtonMetric.Checked = true;
        }

        private void radioButtonUnitOfMeasure_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // CheckedChanged fires for both buttons on a switch; only the newly checked one acts.
            if (!rb.Checked) return;

            // After a calculation the existing values are converted; before it only the flag
            // changes, and Tag "2" is Millimeters.
            if (!initialDataEntry)
            {
                splineCalc.Convert();
                DisplayResults();
            }
            else
            {
                splineCalc.Metric = rb.Tag.ToString().Equals("2");
            }
        }

        #endregion

        private void comboBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxExport.SelectedIndex == 0)
                return;

            saveFileDialog1.Filter = "Text file|*.txt";
            saveFileDialog1.Title = "Spline Export";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = "Spline_Export.txt";

            // On cancel the index is reset before returning, so the same export can be picked
            // again.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                comboBoxExport.SelectedIndex = 0;
                return;
            }

            // The selected index is passed as the export kind, so 1 is Export Text.
            WriteAndOpen(saveFileDialog1.FileName, comboBoxExport.SelectedIndex);
            comboBoxExport.SelectedIndex = 0;
        }

        private void buttonQuickPrint_Click(object sender, EventArgs e)
        {
            // A relative path: the file lands in the current working directory and is overwritten
            // on each quick print.
            if (!initialDataEntry)
            {
                WriteAndOpen("Spline_QuickPrint.txt", 1); //1 - Export Text
            }
        }

        /// <summary>
        /// Any failure in Export, the file write or the open is shown as a message and not thrown
        /// again.
        /// </summary>
        private void WriteAndOpen(string exportPath, int exportSelection)
        {
            try
            {
                List<string> txtData = splineCalc.Export(exportSelection);
                System.IO.File.WriteAllLines(exportPath, txtData);
                Process.Start(exportPath);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, this.Text);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent creates this container for toolTip1, so Dispose releases the tooltip
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NorreTro.CustomControls.myDataGridView myDataGridViewItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn Items;
        private System.Windows.Forms.DataGridViewTextBoxColumn Given;
        private System.Windows.Forms.DataGridViewTextBoxColumn Original;
        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonInches;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.ComboBox comboBoxExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonQuickPrint;
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CalcButtonClick and DisplayResults find cells by the column names "Given" and
        /// "Original", and the unit handler reads the radio Tags "1" and "2", so renaming or
        /// retagging them here changes that code's behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.myDataGridViewItems = new NorreTro.CustomControls.myDataGridView();
            this.Items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Given = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Original = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonInches = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.comboBoxExport = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonQuickPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewItems)).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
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
            this.Original});
            this.myDataGridViewItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDataGridViewItems.Location = new System.Drawing.Point(4, 15);
            this.myDataGridViewItems.Margin = new System.Windows.Forms.Padding(4);
            this.myDataGridViewItems.Name = "myDataGridViewItems";
            this.myDataGridViewItems.RowHeadersWidth = 20;
            this.myDataGridViewItems.Size = new System.Drawing.Size(480, 270);
            this.myDataGridViewItems.TabIndex = 0;
            this.myDataGridViewItems.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewItems_CellBeginEdit);
            this.myDataGridViewItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewItems_CellEndEdit);
            // 
            // Items
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Items.DefaultCellStyle = dataGridViewCellStyle1;
            this.Items.HeaderText = "Spline";
            this.Items.MinimumWidth = 6;
            this.Items.Name = "Items";
            this.Items.ReadOnly = true;
            this.Items.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Items.Width = 190;
            // 
            // Given
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Given.DefaultCellStyle = dataGridViewCellStyle2;
            this.Given.HeaderText = "Given";
            this.Given.MinimumWidth = 6;
            this.Given.Name = "Given";
            this.Given.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Given.Width = 110;
            // 
            // Original
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Original.DefaultCellStyle = dataGridViewCellStyle3;
            this.Original.HeaderText = "Original";
            this.Original.MinimumWidth = 6;
            this.Original.Name = "Original";
            this.Original.ReadOnly = true;
            this.Original.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Original.Width = 110;
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Controls.Add(this.radioButtonInches);
            this.groupBoxUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUnits.Location = new System.Drawing.Point(500, 15);
            this.groupBoxUnits.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxUnits.Size = new System.Drawing.Size(176, 89);
            this.groupBoxUnits.TabIndex = 1;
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
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(4, 290);
            this.buttonCalc.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(144, 28);
            this.buttonCalc.TabIndex = 2;
            this.buttonCalc.Text = "&Begin Calc";
            this.toolTip1.SetToolTip(this.buttonCalc, "Perform initial calculations\r\nbased on entered data.");
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(156, 290);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(144, 28);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "&Clear";
            this.toolTip1.SetToolTip(this.buttonClear, "Clear all current data and\r\nstart over with a new spline.");
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // comboBoxExport
            // 
            this.comboBoxExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExport.FormattingEnabled = true;
            this.comboBoxExport.Items.AddRange(new object[] {
            "Export Select",
            "Export Text"});
            this.comboBoxExport.Location = new System.Drawing.Point(500, 120);
            this.comboBoxExport.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxExport.Name = "comboBoxExport";
            this.comboBoxExport.Size = new System.Drawing.Size(143, 24);
            this.comboBoxExport.TabIndex = 4;
            this.comboBoxExport.SelectedIndexChanged += new System.EventHandler(this.comboBoxExport_SelectedIndexChanged);
            // 
            // buttonQuickPrint
            // 
            this.buttonQuickPrint.Location = new System.Drawing.Point(500, 155);
            this.buttonQuickPrint.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuickPrint.Name = "buttonQuickPrint";
            this.buttonQuickPrint.Size = new System.Drawing.Size(144, 28);
            this.buttonQuickPrint.TabIndex = 5;
            this.buttonQuickPrint.Text = "Quick Print";
            this.buttonQuickPrint.UseVisualStyleBackColor = true;
            this.buttonQuickPrint.Click += new System.EventHandler(this.buttonQuickPrint_Click);
            // 
            // FormSpline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 330);
            this.Controls.Add(this.buttonQuickPrint);
            this.Controls.Add(this.comboBoxExport);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.myDataGridViewItems);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormSpline";
            this.Text = "Spline Screen";
            this.Load += new System.EventHandler(this.FormSpline_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myDataGridViewItems)).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
