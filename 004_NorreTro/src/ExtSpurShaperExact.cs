/*
 * Edits one shaper cutter record in two stages of checks. Load copies the current record into the
 * boxes and the radio pair, and the Span radio relabels the last two boxes. OK first parses every
 * box and marks all bad ones at once. It then builds a fresh ShaperData carrying the gear's pitch
 * and angle and runs its Validate, whose errors are shown on the boxes matched by Tag. Only a
 * record with no errors replaces Shaper and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Dialog for the shaper cutter of Shaper Exact. The caller sets Shaper and the gear's
   /// CircularPitch and PressureAngle, shows the dialog, then reads Shaper back after OK.
   /// </summary>
   public class ExtSpurShaperExact : System.Windows.Forms.Form
   {
      /// <summary>
      /// Starts as an empty record, so Load works even when the caller never sets Shaper; its zero
      /// values show as empty boxes.
      /// </summary>
      private ShaperData shaper = new ShaperData();

      /// <param name="callerName">Taken for the callers' signature, as is the flag.</param>
      public ExtSpurShaperExact(string callerName, bool _flag)
      {
         InitializeComponent();
      }

      public int PreviousDepthSystem
      {
         get;
         set;
      }

      public ShaperData Shaper
      {
         set
         {
            shaper = value;
         }

         get
         {
            return shaper;
         }
      }

      public double CircularPitch
      {
         get;
         set;
      }

      public double PressureAngle
      {
         get;
         set;
      }

      public double PitchDiameter
      {
         get;
         set;
      }

      private void ExtSpurShaperExact_Load(object sender, EventArgs e)
      {
         // Values not yet known (zero) leave their box empty.
         textBoxTeeth.Text = shaper.Teeth > 0 ? shaper.Teeth.ToString() : string.Empty;
         textBoxMajor.Text = shaper.Major > 0 ? shaper.Major.ToString("0.#####") : string.Empty;
         textBoxMinor.Text = shaper.Minor > 0 ? shaper.Minor.ToString("0.#####") : string.Empty;
         textBoxWires.Text = shaper.Wires > 0 ? shaper.Wires.ToString("0.#####") : string.Empty;
         textBoxMeasure.Text = shaper.Measure > 0 ? shaper.Measure.ToString("0.#####") : string.Empty;
         // Setting Span true checks radioButtonSpan and so fires its CheckedChanged, which
         // relabels the boxes; with Span false the radios keep their designer state, and the
         // default labels already match.
         radioButtonSpan.Checked = shaper.Span;
         radioButtonWires.Checked = !shaper.Span;

         textBoxTeeth.Focus();
      }

      private void radioButtonSpan_CheckedChanged(object sender, EventArgs e)
      {
         // In span mode the wire box holds the number of teeth spanned.
         labelWires.Text = radioButtonSpan.Checked ? "Teeth Spanned" : "Wire Size";
         labelMeasure.Text = radioButtonSpan.Checked ? "Span Measurement" : "Measure Over Wires";
      }

      private void buttonOK_Click(object sender, EventArgs e)
      {
         errorProvider1.Clear();

         int teeth;
         // int.TryParse refuses decimals such as 24.5, and teeth > 0 is tested only after a good
         // parse, so 0 and -5 are marked as well.
         bool entriesOk = int.TryParse(textBoxTeeth.Text.Trim(), out teeth) && teeth > 0;
         if (!entriesOk)
         {
            errorProvider1.SetError(textBoxTeeth, "Positive whole number only");
         }

         double major, minor, wires, measure;
         // Unlike &&, &= still makes every ReadPositive call after an earlier failure, so each bad
         // box gets its mark in the same click.
         entriesOk &= ComboStubForm.ReadPositive(errorProvider1, textBoxMajor, out major);
         entriesOk &= ComboStubForm.ReadPositive(errorProvider1, textBoxMinor, out minor);
         entriesOk &= ComboStubForm.ReadPositive(errorProvider1, textBoxWires, out wires);
         entriesOk &= ComboStubForm.ReadPositive(errorProvider1, textBoxMeasure, out measure);
         if (!entriesOk)
         {
            return;
         }

         // The entries go into a new ShaperData, so a cancel after a refusal leaves the caller's
         // data untouched.
         ShaperData entered = new ShaperData
         {
            Teeth = teeth,
            Major = major,
            Minor = minor,
            Wires = wires,
            Measure = measure,
            Span = radioButtonSpan.Checked,
            CircPitch = CircularPitch,
            PressureAngle = PressureAngle,
         };

         // Each error is marked at the box whose Tag is the error's control tag; two errors on
         // one box are shown together.
         List<KeyValuePair<int, string>> errorList = entered.Validate();
         foreach (KeyValuePair<int, string> kvp in errorList)
         {
            foreach (Control control in Controls)
            {
               // Tags and keys are compared as text: key 20 marks textBoxMajor (Tag "20") and key
               // 40 marks textBoxMeasure. A key that matches no control's Tag marks nothing but
               // still counts in errorList below.
               if (control.Tag != null && control.Tag.ToString() == kvp.Key.ToString())
               {
                  string shown = errorProvider1.GetError(control);
                  // GetError returns an empty string for a box with no error, so the first message
                  // is set alone and each later one is appended on a new line.
                  errorProvider1.SetError(control, shown.Length > 0 ? shown + Environment.NewLine + kvp.Value : kvp.Value);
               }
            }
         }

         // Shaper changes only here, so after any refused click it still returns the object the
         // caller passed in.
         if (errorList.Count == 0)
         {
            shaper = entered;
            DialogResult = DialogResult.OK;
         }
      }



    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds errorProvider1, so disposing the container disposes the provider as well.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.labelTeeth = new System.Windows.Forms.Label();
      this.textBoxTeeth = new System.Windows.Forms.TextBox();
      this.labelMajor = new System.Windows.Forms.Label();
      this.textBoxMajor = new System.Windows.Forms.TextBox();
      this.labelMinor = new System.Windows.Forms.Label();
      this.textBoxMinor = new System.Windows.Forms.TextBox();
      this.radioButtonWires = new System.Windows.Forms.RadioButton();
      this.radioButtonSpan = new System.Windows.Forms.RadioButton();
      this.labelWires = new System.Windows.Forms.Label();
      this.textBoxWires = new System.Windows.Forms.TextBox();
      this.labelMeasure = new System.Windows.Forms.Label();
      this.textBoxMeasure = new System.Windows.Forms.TextBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // labelTeeth
      // 
      this.labelTeeth.AutoSize = true;
      this.labelTeeth.Location = new System.Drawing.Point(12, 9);
      this.labelTeeth.Name = "labelTeeth";
      this.labelTeeth.Size = new System.Drawing.Size(78, 13);
      this.labelTeeth.TabIndex = 0;
      this.labelTeeth.Text = "Shaper Teeth";
      // 
      // textBoxTeeth
      // 
      this.textBoxTeeth.Location = new System.Drawing.Point(12, 28);
      this.textBoxTeeth.Name = "textBoxTeeth";
      this.textBoxTeeth.Size = new System.Drawing.Size(100, 20);
      this.textBoxTeeth.TabIndex = 1;
      this.textBoxTeeth.Tag = "10";
      // 
      // labelMajor
      // 
      this.labelMajor.AutoSize = true;
      this.labelMajor.Location = new System.Drawing.Point(12, 56);
      this.labelMajor.Name = "labelMajor";
      this.labelMajor.Size = new System.Drawing.Size(78, 13);
      this.labelMajor.TabIndex = 2;
      this.labelMajor.Text = "Major Diameter";
      // 
      // textBoxMajor
      // 
      this.textBoxMajor.Location = new System.Drawing.Point(12, 75);
      this.textBoxMajor.Name = "textBoxMajor";
      this.textBoxMajor.Size = new System.Drawing.Size(100, 20);
      this.textBoxMajor.TabIndex = 3;
      this.textBoxMajor.Tag = "20";
      // 
      // labelMinor
      // 
      this.labelMinor.AutoSize = true;
      this.labelMinor.Location = new System.Drawing.Point(201, 56);
      this.labelMinor.Name = "labelMinor";
      this.labelMinor.Size = new System.Drawing.Size(78, 13);
      this.labelMinor.TabIndex = 4;
      this.labelMinor.Text = "Minor Diameter";
      // 
      // textBoxMinor
      // 
      this.textBoxMinor.Location = new System.Drawing.Point(201, 75);
      this.textBoxMinor.Name = "textBoxMinor";
      this.textBoxMinor.Size = new System.Drawing.Size(100, 20);
      this.textBoxMinor.TabIndex = 5;
      this.textBoxMinor.Tag = "30";
      // 
      // radioButtonWires
      // 
      this.radioButtonWires.AutoSize = true;
      this.radioButtonWires.Checked = true;
      this.radioButtonWires.Location = new System.Drawing.Point(12, 106);
      this.radioButtonWires.Name = "radioButtonWires";
      this.radioButtonWires.Size = new System.Drawing.Size(51, 17);
      this.radioButtonWires.TabIndex = 6;
      this.radioButtonWires.TabStop = true;
      this.radioButtonWires.Text = "Wires";
      this.radioButtonWires.UseVisualStyleBackColor = true;
      // 
      // radioButtonSpan
      // 
      this.radioButtonSpan.AutoSize = true;
      this.radioButtonSpan.Location = new System.Drawing.Point(80, 106);
      this.radioButtonSpan.Name = "radioButtonSpan";
      this.radioButtonSpan.Size = new System.Drawing.Size(50, 17);
      this.radioButtonSpan.TabIndex = 7;
      this.radioButtonSpan.Text = "Span";
      this.radioButtonSpan.UseVisualStyleBackColor = true;
      this.radioButtonSpan.CheckedChanged += new System.EventHandler(this.radioButtonSpan_CheckedChanged);
      // 
      // labelWires
      // 
      this.labelWires.AutoSize = true;
      this.labelWires.Location = new System.Drawing.Point(12, 131);
      this.labelWires.Name = "labelWires";
      this.labelWires.Size = new System.Drawing.Size(54, 13);
      this.labelWires.TabIndex = 8;
      this.labelWires.Text = "Wire Size";
      // 
      // textBoxWires
      // 
      this.textBoxWires.Location = new System.Drawing.Point(12, 150);
      this.textBoxWires.Name = "textBoxWires";
      this.textBoxWires.Size = new System.Drawing.Size(100, 20);
      this.textBoxWires.TabIndex = 9;
      // 
      // labelMeasure
      // 
      this.labelMeasure.AutoSize = true;
      this.labelMeasure.Location = new System.Drawing.Point(201, 131);
      this.labelMeasure.Name = "labelMeasure";
      this.labelMeasure.Size = new System.Drawing.Size(100, 13);
      this.labelMeasure.TabIndex = 10;
      this.labelMeasure.Text = "Measure Over Wires";
      // 
      // textBoxMeasure
      // 
      this.textBoxMeasure.Location = new System.Drawing.Point(201, 150);
      this.textBoxMeasure.Name = "textBoxMeasure";
      this.textBoxMeasure.Size = new System.Drawing.Size(100, 20);
      this.textBoxMeasure.TabIndex = 11;
      this.textBoxMeasure.Tag = "40";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.Location = new System.Drawing.Point(144, 183);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 12;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(225, 183);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 13;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // ExtSpurShaperExact
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(338, 213);
      this.ControlBox = false;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.textBoxMeasure);
      this.Controls.Add(this.labelMeasure);
      this.Controls.Add(this.textBoxWires);
      this.Controls.Add(this.labelWires);
      this.Controls.Add(this.radioButtonSpan);
      this.Controls.Add(this.radioButtonWires);
      this.Controls.Add(this.textBoxMinor);
      this.Controls.Add(this.labelMinor);
      this.Controls.Add(this.textBoxMajor);
      this.Controls.Add(this.labelMajor);
      this.Controls.Add(this.textBoxTeeth);
      this.Controls.Add(this.labelTeeth);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "ExtSpurShaperExact";
      this.Text = "Shaper Exact";
      this.Load += new System.EventHandler(this.ExtSpurShaperExact_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }



    #endregion

    private System.Windows.Forms.Label labelTeeth;
    private System.Windows.Forms.TextBox textBoxTeeth;
    private System.Windows.Forms.Label labelMajor;
    private System.Windows.Forms.TextBox textBoxMajor;
    private System.Windows.Forms.Label labelMinor;
    private System.Windows.Forms.TextBox textBoxMinor;
    private System.Windows.Forms.RadioButton radioButtonWires;
    private System.Windows.Forms.RadioButton radioButtonSpan;
    private System.Windows.Forms.Label labelWires;
    private System.Windows.Forms.TextBox textBoxWires;
    private System.Windows.Forms.Label labelMeasure;
    private System.Windows.Forms.TextBox textBoxMeasure;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.ErrorProvider errorProvider1;

   }
}
