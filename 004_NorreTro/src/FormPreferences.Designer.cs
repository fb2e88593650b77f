namespace NorreTro
{
    partial class FormPreferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxMeasurementSystem = new System.Windows.Forms.GroupBox();
            this.radioButtonNoMeasure = new System.Windows.Forms.RadioButton();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonImperial = new System.Windows.Forms.RadioButton();
            this.groupBoxDefaultProgram = new System.Windows.Forms.GroupBox();
            this.radioButtonWorm = new System.Windows.Forms.RadioButton();
            this.radioButtonNoDefaultProgram = new System.Windows.Forms.RadioButton();
            this.radioButtonRack = new System.Windows.Forms.RadioButton();
            this.radioButtonSpline = new System.Windows.Forms.RadioButton();
            this.radioButtonInternalHelical = new System.Windows.Forms.RadioButton();
            this.radioButtonInternalSpur = new System.Windows.Forms.RadioButton();
            this.radioButtonExternalHelical = new System.Windows.Forms.RadioButton();
            this.radioButtonExternalSpur = new System.Windows.Forms.RadioButton();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxClosing = new System.Windows.Forms.GroupBox();
            this.radioButtonClosingNo = new System.Windows.Forms.RadioButton();
            this.radioButtonClosingYes = new System.Windows.Forms.RadioButton();
            this.groupBoxMeasurementSystem.SuspendLayout();
            this.groupBoxDefaultProgram.SuspendLayout();
            this.groupBoxClosing.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMeasurementSystem
            // 
            this.groupBoxMeasurementSystem.Controls.Add(this.radioButtonNoMeasure);
            this.groupBoxMeasurementSystem.Controls.Add(this.radioButtonMetric);
            this.groupBoxMeasurementSystem.Controls.Add(this.radioButtonImperial);
            this.groupBoxMeasurementSystem.Location = new System.Drawing.Point(266, 31);
            this.groupBoxMeasurementSystem.Name = "groupBoxMeasurementSystem";
            this.groupBoxMeasurementSystem.Size = new System.Drawing.Size(176, 153);
            this.groupBoxMeasurementSystem.TabIndex = 0;
            this.groupBoxMeasurementSystem.TabStop = false;
            this.groupBoxMeasurementSystem.Text = "Unit of Measure";
            // 
            // radioButtonNoMeasure
            // 
            this.radioButtonNoMeasure.AutoSize = true;
            this.radioButtonNoMeasure.Location = new System.Drawing.Point(23, 101);
            this.radioButtonNoMeasure.Name = "radioButtonNoMeasure";
            this.radioButtonNoMeasure.Size = new System.Drawing.Size(94, 17);
            this.radioButtonNoMeasure.TabIndex = 2;
            this.radioButtonNoMeasure.Text = "No Preference";
            this.radioButtonNoMeasure.UseVisualStyleBackColor = true;
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.AutoSize = true;
            this.radioButtonMetric.Location = new System.Drawing.Point(23, 66);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.Size = new System.Drawing.Size(73, 17);
            this.radioButtonMetric.TabIndex = 1;
            this.radioButtonMetric.TabStop = true;
            this.radioButtonMetric.Text = "Millimeters";
            this.radioButtonMetric.UseVisualStyleBackColor = true;
            // 
            // radioButtonImperial
            // 
            this.radioButtonImperial.AutoSize = true;
            this.radioButtonImperial.Checked = true;
            this.radioButtonImperial.Location = new System.Drawing.Point(23, 31);
            this.radioButtonImperial.Name = "radioButtonImperial";
            this.radioButtonImperial.Size = new System.Drawing.Size(57, 17);
            this.radioButtonImperial.TabIndex = 0;
            this.radioButtonImperial.TabStop = true;
            this.radioButtonImperial.Text = "Inches";
            this.radioButtonImperial.UseVisualStyleBackColor = true;
            // 
            // groupBoxDefaultProgram
            // 
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonWorm);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonNoDefaultProgram);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonRack);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonSpline);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonInternalHelical);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonInternalSpur);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonExternalHelical);
            this.groupBoxDefaultProgram.Controls.Add(this.radioButtonExternalSpur);
            this.groupBoxDefaultProgram.Location = new System.Drawing.Point(26, 31);
            this.groupBoxDefaultProgram.Name = "groupBoxDefaultProgram";
            this.groupBoxDefaultProgram.Size = new System.Drawing.Size(200, 318);
            this.groupBoxDefaultProgram.TabIndex = 1;
            this.groupBoxDefaultProgram.TabStop = false;
            this.groupBoxDefaultProgram.Text = "Default Program";
            // 
            // radioButtonWorm
            // 
            this.radioButtonWorm.AutoSize = true;
            this.radioButtonWorm.Location = new System.Drawing.Point(21, 217);
            this.radioButtonWorm.Name = "radioButtonWorm";
            this.radioButtonWorm.Size = new System.Drawing.Size(53, 17);
            this.radioButtonWorm.TabIndex = 8;
            this.radioButtonWorm.TabStop = true;
            this.radioButtonWorm.Text = "Worm";
            this.radioButtonWorm.UseVisualStyleBackColor = true;
            // 
            // radioButtonNoDefaultProgram
            // 
            this.radioButtonNoDefaultProgram.AutoSize = true;
            this.radioButtonNoDefaultProgram.Checked = true;
            this.radioButtonNoDefaultProgram.Location = new System.Drawing.Point(21, 283);
            this.radioButtonNoDefaultProgram.Name = "radioButtonNoDefaultProgram";
            this.radioButtonNoDefaultProgram.Size = new System.Drawing.Size(118, 17);
            this.radioButtonNoDefaultProgram.TabIndex = 7;
            this.radioButtonNoDefaultProgram.TabStop = true;
            this.radioButtonNoDefaultProgram.Text = "No Default Program";
            this.radioButtonNoDefaultProgram.UseVisualStyleBackColor = true;
            // 
            // radioButtonRack
            // 
            this.radioButtonRack.AutoSize = true;
            this.radioButtonRack.Location = new System.Drawing.Point(21, 186);
            this.radioButtonRack.Name = "radioButtonRack";
            this.radioButtonRack.Size = new System.Drawing.Size(51, 17);
            this.radioButtonRack.TabIndex = 6;
            this.radioButtonRack.TabStop = true;
            this.radioButtonRack.Text = "Rack";
            this.radioButtonRack.UseVisualStyleBackColor = true;
            this.radioButtonRack.CheckedChanged += new System.EventHandler(this.radioButtonRack_CheckedChanged);
            // 
            // radioButtonSpline
            // 
            this.radioButtonSpline.AutoSize = true;
            this.radioButtonSpline.Location = new System.Drawing.Point(21, 155);
            this.radioButtonSpline.Name = "radioButtonSpline";
            this.radioButtonSpline.Size = new System.Drawing.Size(54, 17);
            this.radioButtonSpline.TabIndex = 5;
            this.radioButtonSpline.TabStop = true;
            this.radioButtonSpline.Text = "Spline";
            this.radioButtonSpline.UseVisualStyleBackColor = true;
            // 
            // radioButtonInternalHelical
            // 
            this.radioButtonInternalHelical.AutoSize = true;
            this.radioButtonInternalHelical.Location = new System.Drawing.Point(21, 124);
            this.radioButtonInternalHelical.Name = "radioButtonInternalHelical";
            this.radioButtonInternalHelical.Size = new System.Drawing.Size(95, 17);
            this.radioButtonInternalHelical.TabIndex = 3;
            this.radioButtonInternalHelical.TabStop = true;
            this.radioButtonInternalHelical.Text = "Internal Helical";
            this.radioButtonInternalHelical.UseVisualStyleBackColor = true;
            this.radioButtonInternalHelical.CheckedChanged += new System.EventHandler(this.RadioButton5_CheckedChanged);
            // 
            // radioButtonInternalSpur
            // 
            this.radioButtonInternalSpur.AutoSize = true;
            this.radioButtonInternalSpur.Location = new System.Drawing.Point(21, 93);
            this.radioButtonInternalSpur.Name = "radioButtonInternalSpur";
            this.radioButtonInternalSpur.Size = new System.Drawing.Size(85, 17);
            this.radioButtonInternalSpur.TabIndex = 2;
            this.radioButtonInternalSpur.TabStop = true;
            this.radioButtonInternalSpur.Text = "Internal Spur";
            this.radioButtonInternalSpur.UseVisualStyleBackColor = true;
            // 
            // radioButtonExternalHelical
            // 
            this.radioButtonExternalHelical.AutoSize = true;
            this.radioButtonExternalHelical.Location = new System.Drawing.Point(21, 62);
            this.radioButtonExternalHelical.Name = "radioButtonExternalHelical";
            this.radioButtonExternalHelical.Size = new System.Drawing.Size(98, 17);
            this.radioButtonExternalHelical.TabIndex = 1;
            this.radioButtonExternalHelical.TabStop = true;
            this.radioButtonExternalHelical.Text = "External Helical";
            this.radioButtonExternalHelical.UseVisualStyleBackColor = true;
            // 
            // radioButtonExternalSpur
            // 
            this.radioButtonExternalSpur.AutoSize = true;
            this.radioButtonExternalSpur.Location = new System.Drawing.Point(21, 31);
            this.radioButtonExternalSpur.Name = "radioButtonExternalSpur";
            this.radioButtonExternalSpur.Size = new System.Drawing.Size(88, 17);
            this.radioButtonExternalSpur.TabIndex = 0;
            this.radioButtonExternalSpur.TabStop = true;
            this.radioButtonExternalSpur.Text = "External Spur";
            this.radioButtonExternalSpur.UseVisualStyleBackColor = true;
            this.radioButtonExternalSpur.CheckedChanged += new System.EventHandler(this.radioButtonExternalSpur_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(272, 385);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(367, 384);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxClosing
            // 
            this.groupBoxClosing.Controls.Add(this.radioButtonClosingNo);
            this.groupBoxClosing.Controls.Add(this.radioButtonClosingYes);
            this.groupBoxClosing.Location = new System.Drawing.Point(266, 199);
            this.groupBoxClosing.Name = "groupBoxClosing";
            this.groupBoxClosing.Size = new System.Drawing.Size(176, 100);
            this.groupBoxClosing.TabIndex = 4;
            this.groupBoxClosing.TabStop = false;
            this.groupBoxClosing.Text = "Prompt Before Closing";
            // 
            // radioButtonClosingNo
            // 
            this.radioButtonClosingNo.AutoSize = true;
            this.radioButtonClosingNo.Location = new System.Drawing.Point(23, 62);
            this.radioButtonClosingNo.Name = "radioButtonClosingNo";
            this.radioButtonClosingNo.Size = new System.Drawing.Size(75, 17);
            this.radioButtonClosingNo.TabIndex = 1;
            this.radioButtonClosingNo.Text = "No Prompt";
            this.radioButtonClosingNo.UseVisualStyleBackColor = true;
            // 
            // radioButtonClosingYes
            // 
            this.radioButtonClosingYes.AutoSize = true;
            this.radioButtonClosingYes.Checked = true;
            this.radioButtonClosingYes.Location = new System.Drawing.Point(23, 31);
            this.radioButtonClosingYes.Name = "radioButtonClosingYes";
            this.radioButtonClosingYes.Size = new System.Drawing.Size(79, 17);
            this.radioButtonClosingYes.TabIndex = 0;
            this.radioButtonClosingYes.TabStop = true;
            this.radioButtonClosingYes.Text = "Yes Prompt";
            this.radioButtonClosingYes.UseVisualStyleBackColor = true;
            // 
            // FormPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.groupBoxClosing);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxDefaultProgram);
            this.Controls.Add(this.groupBoxMeasurementSystem);
            this.Name = "FormPreferences";
            this.Text = "Preferences";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormPreferences_Load);
            this.groupBoxMeasurementSystem.ResumeLayout(false);
            this.groupBoxMeasurementSystem.PerformLayout();
            this.groupBoxDefaultProgram.ResumeLayout(false);
            this.groupBoxDefaultProgram.PerformLayout();
            this.groupBoxClosing.ResumeLayout(false);
            this.groupBoxClosing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMeasurementSystem;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonImperial;
        private System.Windows.Forms.GroupBox groupBoxDefaultProgram;
        private System.Windows.Forms.RadioButton radioButtonInternalHelical;
        private System.Windows.Forms.RadioButton radioButtonInternalSpur;
        private System.Windows.Forms.RadioButton radioButtonExternalHelical;
        private System.Windows.Forms.RadioButton radioButtonExternalSpur;
        private System.Windows.Forms.RadioButton radioButtonRack;
        private System.Windows.Forms.RadioButton radioButtonSpline;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton radioButtonNoDefaultProgram;
        private System.Windows.Forms.RadioButton radioButtonNoMeasure;
        private System.Windows.Forms.RadioButton radioButtonWorm;
        private System.Windows.Forms.GroupBox groupBoxClosing;
        private System.Windows.Forms.RadioButton radioButtonClosingNo;
        private System.Windows.Forms.RadioButton radioButtonClosingYes;
    }
}
