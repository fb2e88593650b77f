/*
 * Runs a modal dialog that edits a gear's addendum, dedendum, circular tooth (or space) value and,
 * optionally, a tip radius. The caller passes the starting values to the constructor and sets the
 * other properties before the form loads. The Load handler then copies the fields into the text
 * boxes. Each box is checked as it loses focus, and a changed dedendum recomputes the max tip
 * radius through ExternalHelicalMath.get_max_tiprad. The OK handler parses the non-empty boxes
 * back into the fields, which the caller reads through the properties, while the shared
 * errorOnForm flag keeps the dialog open after a failed check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreTro
{
   public class FormCustomStandard : System.Windows.Forms.Form
   {
      private double addendum;
      private double dedendum;
      private double circTooth;
      /// <summary>
      /// A negative value means the dialog does not edit a tip radius: Load then empties and
      /// disables its box and the Max checkbox.
      /// </summary>
      private double tipRadius;
      private string toothCaption = string.Empty;
      /// <summary>
      /// A value of zero or less means no limit: both the Load label and the tip radius check in
      /// textBox_Leave require it to be positive.
      /// </summary>
      private double maxTipRadius;
      /// <summary>
      /// Set by the most recent textBox_Leave check and read by the OK handler, which will not
      /// close the dialog while it is true.
      /// </summary>
      private bool errorOnForm;
      private bool setToMaxTipRadius;

      /// <summary>
      /// The values are stored before InitializeComponent and only shown once Load runs.
      /// </summary>
      public FormCustomStandard(double _addendum, double _dedendum,
                                double _circTooth, double _tipRadius)
      {
         addendum = _addendum;
         dedendum = _dedendum;
         circTooth = _circTooth;
         tipRadius = _tipRadius;

         InitializeComponent();
         textBoxAddendum.Focus();
      }

      /// <summary>
      /// The setter shows or hides the tip radius label, box and Max checkbox together, and the
      /// getter reports the label's state.
      /// </summary>
      public bool TipRadiusVisable
      {
         set
         {
            labelTipRad.Visible = value;
            textBoxTipRadius.Visible = value;
            checkBoxSetToMaxTipRad.Visible = value;
         }

         get
         {
            return labelTipRad.Visible;
         }
      }
      
      /// <summary>
      /// A non-empty caption set before load keeps Load from replacing the label with its default
      /// text.
      /// </summary>
      public string ToothCaption
      {
         set
         {
            toothCaption = value;
            labelToothOrSpace.Text = toothCaption;
         }

         get
         {
            return toothCaption;
         }
      }

      public double TipRadius
      {
         set
         {
            tipRadius = value;
         }

         get
         {
            return tipRadius;
         }
      }

      public double CircTooth
      {
         set
         {
            circTooth = value;
         }

         get
         {
            return circTooth;
         }
      }

      public double Dedendum
      {
         set
         {
            dedendum = value;
         }

         get
         {
            return dedendum;
         }
      }

      public double Addendum
      {
         set
         {
            addendum = value;
         }

         get
         {
            return addendum;
         }
      }

      public double ToothThickness
      {
         get;
         set;
      }

      public bool SetToMaxTipRadius
      {
         set
         {
            setToMaxTipRadius = value;
         }

         get
         {
            return setToMaxTipRadius;
         }
      }

      public double MaxTipRadius
      {
         set
         {
            maxTipRadius = value;
         }

         get
         {
            return maxTipRadius;
         }
      }

      /// <summary>
      /// NormalCircularPitch, PitchDiameter and NormalPressureAngle are inputs to get_max_tiprad
      /// when the dedendum changes.
      /// </summary>
      public double NormalCircularPitch
      {
         get;
         set;
      }

      public double PitchDiameter
      {
         get;
         set;
      }

      /// <summary>
      /// Recomputed as PitchDiameter minus twice the dedendum when the dedendum box changes.
      /// </summary>
      public double MinorDiameter
      {
         get;
         set;
      }

      public double NormalPressureAngle
      {
         get;
         set;
      }

      /// <summary>
      /// A value of 1 selects the first preset set in buttonPresets_Click, and any other value
      /// selects the second.
      /// </summary>
      public int MeasurementSystem
      {
         get;
         set;
      }


      /// <summary>
      /// The format "0.#####" shows up to five decimals and drops trailing zeros, for example 0.12
      /// gives "0.12" and 1.234567 gives "1.23457".
      /// </summary>
      private void FormCustomStandard_Load(object sender, EventArgs e)
      {
         
         // fill in text boxes
         textBoxAddendum.Text = addendum.ToString("0.#####");
         textBoxDedendum.Text = dedendum.ToString("0.#####");
         textBoxCircTooth.Text = circTooth.ToString("0.#####");

         if (tipRadius >= 0 )
         {
            textBoxTipRadius.Text = tipRadius.ToString("0.#####");

            checkBoxSetToMaxTipRad.Checked = setToMaxTipRadius;
            // The max label stays blank unless a positive limit exists and the tip radius controls
            // are shown.
            if (maxTipRadius > 0 && TipRadiusVisable)
            {
               labelMaxTipRad.Text = "Max Tip Radius:" + maxTipRadius.ToString("0.#####");
            }

            if (toothCaption.Length == 0)
            {
               labelToothOrSpace.Text = "Circular Tooth";
            }
         }
         else
         {
            textBoxTipRadius.Text = string.Empty;
            textBoxTipRadius.Enabled = false;
            checkBoxSetToMaxTipRad.Enabled = false;

            if (toothCaption.Length == 0)
            {
               labelToothOrSpace.Text = "Circular Space";
            }
         }

         textBoxAddendum.Focus();

         // The presets button, hidden by the designer, is only shown when the machine name equals
         // this one value.
         if( System.Environment.MachineName == "DEVHOST.example")
         {
            buttonPresets.Visible = true;
            buttonPresets.Visible = true;
         }

      }

      private void buttonPresets_Click(object sender, EventArgs e)
      {
         if( MeasurementSystem == 1 )
         {
            textBoxAddendum.Text = "0.090";
            textBoxDedendum.Text = "0.120";
            textBoxCircTooth.Text = "0.155";
         }
         else
         {
            textBoxAddendum.Text = "2.54";
            textBoxDedendum.Text = "2.9303";
            textBoxCircTooth.Text = "3.98982";
         }
      }
      /// <summary>
      /// buttonOK carries DialogResult.OK, so the click would close the dialog, and setting
      /// DialogResult.None here cancels that close.
      /// </summary>
      private void button1_Click(object sender, EventArgs e)
      {
         if (errorOnForm)
         {
            this.DialogResult = DialogResult.None;
            return;
         }

         // All four boxes are checked again because Enter fires the accept button without the
         // focused box losing focus, so its Leave check may not have run.
         foreach (TextBox box in new TextBox[] { textBoxAddendum, textBoxDedendum, textBoxCircTooth, textBoxTipRadius })
         {
            double check;
            if (box.Text.Trim().Length > 0 && !double.TryParse(box.Text.Trim(), out check))
            {
               errorProvider1.SetError(box, "Numeric input only");
               this.DialogResult = DialogResult.None;
               return;
            }
         }

         // An empty box leaves its field unchanged, so a disabled tip radius box keeps the
         // negative value passed in.
         if (textBoxAddendum.Text.Trim().Length > 0)
         {
            addendum = double.Parse(textBoxAddendum.Text.Trim());
         }

         if (textBoxDedendum.Text.Trim().Length > 0)
         {
            dedendum = double.Parse(textBoxDedendum.Text.Trim());
         }

         if (textBoxCircTooth.Text.Trim().Length > 0)
         {
            circTooth = double.Parse(textBoxCircTooth.Text.Trim());
         }

         if (textBoxTipRadius.Text.Trim().Length > 0)
         {
            tipRadius = double.Parse(textBoxTipRadius.Text.Trim());
         }

         setToMaxTipRadius = checkBoxSetToMaxTipRad.Checked;

      }

      /// <summary>
      /// The flag is reset on every leave, so only the box left last decides whether OK may close
      /// the dialog.
      /// </summary>
      private void textBox_Leave(object sender, EventArgs e)
      {
         TextBox textBox = sender as TextBox;

         errorOnForm = false;
       
         // An empty box counts as valid and clears every error on the form, since
         // ErrorProvider.Clear is not per control.
         if ( textBox.Text.Trim().Length == 0)
         {
            errorProvider1.Clear();
            return;
         }

         double value;
         // Text that does not parse or gives a negative number is rejected, and focus goes back to
         // the box.
         if( !(double.TryParse(textBox.Text, out value)) || value < 0 )
         {
            errorOnForm = true;
            textBox.Focus();
            errorProvider1.SetError(textBox, "Numeric input only");
            return;
         }
         else
         {
            errorProvider1.Clear();
         }

         // A tip radius above a positive maximum is flagged, but focus is not forced back. For
         // example, 0.05 against a max of 0.04 sets the error.
         if( textBox.Name.Equals("textBoxTipRadius" ))
         {
            if( value > maxTipRadius && maxTipRadius > 0 )
            {
               errorProvider1.SetError(textBox, "Exceeds max tip radius.");
               errorOnForm = true;
            }
         }

         if( textBox.Name == "textBoxDedendum" )
         {
            // The recomputation runs only when the text differs from the stored dedendum formatted
            // the same way and the tip radius controls are shown. For example, PitchDiameter 2.0
            // with a new dedendum of 0.12 gives MinorDiameter 1.76.
            if ( textBox.Text != this.Dedendum.ToString("0.#####" )
               && TipRadiusVisable )
            {
               this.Dedendum = value;
               MinorDiameter = PitchDiameter - 2 * Dedendum;
               // The circular tooth value is parsed from its text box as typed; the stored field is
               // used when the box does not hold a number.
               double circToothValue;
               if (!double.TryParse(textBoxCircTooth.Text, out circToothValue))
               {
                  circToothValue = circTooth;
               }
               maxTipRadius = NorreTro.Calculations.ExternalHelicalMath.get_max_tiprad(
                  NormalCircularPitch,
                  circToothValue,
                  PitchDiameter,
                  MinorDiameter,
                  NormalPressureAngle);
               labelMaxTipRad.Text = "Max Tip Radius:" + maxTipRadius.ToString("0.#####");
            }
         }

      }

      private void FormCustomStandard_FormClosing(object sender, FormClosingEventArgs e)
      {
      }

      /// <summary>
      /// Checking the box writes the max into the tip radius box and zeroes the field. When OK is
      /// pressed, the field is parsed again from that box, and unchecking the box moves focus to it
      /// for manual entry.
      /// </summary>
      private void checkBoxSetToMaxTipRad_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxSetToMaxTipRad.Checked)
         {
            textBoxTipRadius.Text = maxTipRadius.ToString("0.#####");   
            this.tipRadius = 0;
         }
         else
         {
            textBoxTipRadius.Focus();
         }

      }



    /// <summary>
    /// Holds the error provider and tooltip so that Dispose releases them with the form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.textBoxAddendum = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxDedendum = new System.Windows.Forms.TextBox();
      this.labelToothOrSpace = new System.Windows.Forms.Label();
      this.textBoxCircTooth = new System.Windows.Forms.TextBox();
      this.labelTipRad = new System.Windows.Forms.Label();
      this.textBoxTipRadius = new System.Windows.Forms.TextBox();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.checkBoxSetToMaxTipRad = new System.Windows.Forms.CheckBox();
      this.labelMaxTipRad = new System.Windows.Forms.Label();
      this.buttonPresets = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(144, 111);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 4;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.button1_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(225, 111);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // textBoxAddendum
      // 
      this.textBoxAddendum.Location = new System.Drawing.Point(12, 28);
      this.textBoxAddendum.Name = "textBoxAddendum";
      this.textBoxAddendum.Size = new System.Drawing.Size(100, 20);
      this.textBoxAddendum.TabIndex = 1;
      this.textBoxAddendum.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(58, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Addendum";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(201, 9);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(59, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Dedendum";
      // 
      // textBoxDedendum
      // 
      this.textBoxDedendum.Location = new System.Drawing.Point(201, 28);
      this.textBoxDedendum.Name = "textBoxDedendum";
      this.textBoxDedendum.Size = new System.Drawing.Size(100, 20);
      this.textBoxDedendum.TabIndex = 2;
      this.textBoxDedendum.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // labelToothOrSpace
      // 
      this.labelToothOrSpace.AutoSize = true;
      this.labelToothOrSpace.Location = new System.Drawing.Point(12, 66);
      this.labelToothOrSpace.Name = "labelToothOrSpace";
      this.labelToothOrSpace.Size = new System.Drawing.Size(73, 13);
      this.labelToothOrSpace.TabIndex = 7;
      this.labelToothOrSpace.Text = "Circular Tooth";
      // 
      // textBoxCircTooth
      // 
      this.textBoxCircTooth.Location = new System.Drawing.Point(12, 85);
      this.textBoxCircTooth.Name = "textBoxCircTooth";
      this.textBoxCircTooth.Size = new System.Drawing.Size(100, 20);
      this.textBoxCircTooth.TabIndex = 3;
      this.textBoxCircTooth.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // labelTipRad
      // 
      this.labelTipRad.AutoSize = true;
      this.labelTipRad.Location = new System.Drawing.Point(201, 66);
      this.labelTipRad.Name = "labelTipRad";
      this.labelTipRad.Size = new System.Drawing.Size(48, 13);
      this.labelTipRad.TabIndex = 9;
      this.labelTipRad.Text = "Tip Rad.";
      // 
      // textBoxTipRadius
      // 
      this.textBoxTipRadius.Location = new System.Drawing.Point(201, 85);
      this.textBoxTipRadius.Name = "textBoxTipRadius";
      this.textBoxTipRadius.Size = new System.Drawing.Size(100, 20);
      this.textBoxTipRadius.TabIndex = 7;
      this.textBoxTipRadius.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // checkBoxSetToMaxTipRad
      // 
      this.checkBoxSetToMaxTipRad.AutoSize = true;
      this.checkBoxSetToMaxTipRad.Location = new System.Drawing.Point(258, 66);
      this.checkBoxSetToMaxTipRad.Name = "checkBoxSetToMaxTipRad";
      this.checkBoxSetToMaxTipRad.Size = new System.Drawing.Size(46, 17);
      this.checkBoxSetToMaxTipRad.TabIndex = 6;
      this.checkBoxSetToMaxTipRad.Text = "Max";
      this.toolTip1.SetToolTip(this.checkBoxSetToMaxTipRad, "Set the tip radius to the maximum tip radius possible.");
      this.checkBoxSetToMaxTipRad.UseVisualStyleBackColor = true;
      this.checkBoxSetToMaxTipRad.CheckedChanged += new System.EventHandler(this.checkBoxSetToMaxTipRad_CheckedChanged);
      // 
      // labelMaxTipRad
      // 
      this.labelMaxTipRad.AutoSize = true;
      this.labelMaxTipRad.Location = new System.Drawing.Point(204, 52);
      this.labelMaxTipRad.Name = "labelMaxTipRad";
      this.labelMaxTipRad.Size = new System.Drawing.Size(0, 13);
      this.labelMaxTipRad.TabIndex = 11;
      // 
      // buttonPresets
      // 
      this.buttonPresets.Location = new System.Drawing.Point(15, 111);
      this.buttonPresets.Name = "buttonPresets";
      this.buttonPresets.Size = new System.Drawing.Size(75, 23);
      this.buttonPresets.TabIndex = 12;
      this.buttonPresets.Text = "Presets";
      this.buttonPresets.UseVisualStyleBackColor = true;
      this.buttonPresets.Visible = false;
      this.buttonPresets.Click += new System.EventHandler(this.buttonPresets_Click);
      // 
      // FormCustomStandard
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(338, 137);
      this.ControlBox = false;
      this.Controls.Add(this.buttonPresets);
      this.Controls.Add(this.labelMaxTipRad);
      this.Controls.Add(this.checkBoxSetToMaxTipRad);
      this.Controls.Add(this.labelTipRad);
      this.Controls.Add(this.textBoxTipRadius);
      this.Controls.Add(this.labelToothOrSpace);
      this.Controls.Add(this.textBoxCircTooth);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.textBoxDedendum);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.textBoxAddendum);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FormCustomStandard";
      this.Text = "Custom Standard";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCustomStandard_FormClosing);
      this.Load += new System.EventHandler(this.FormCustomStandard_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }



    #endregion

    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxAddendum;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxDedendum;
    private System.Windows.Forms.Label labelToothOrSpace;
    private System.Windows.Forms.TextBox textBoxCircTooth;
    private System.Windows.Forms.Label labelTipRad;
    private System.Windows.Forms.TextBox textBoxTipRadius;
      /// <summary>
      /// Shared by all the text boxes, so clearing it removes the error marks from every box at
      /// once.
      /// </summary>
      private System.Windows.Forms.ErrorProvider errorProvider1;
      private System.Windows.Forms.CheckBox checkBoxSetToMaxTipRad;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.Label labelMaxTipRad;
      private System.Windows.Forms.Button buttonPresets;

   }
}
