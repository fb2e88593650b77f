/*
 * Collects two positive pitch values for a two-pitch depth. The constructor stores the units flag
 * and starting first pitch, builds the controls, then sets the captions, because the OptionalLabel
 * setter needs both the flag and labelFirstPitch. Load shows the starting pitch. OK parses both
 * boxes with ReadPositive, which ExtSpurShaperExact also calls, and sets DialogResult only when
 * both pass; setting it closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Dialog for a two-pitch depth (e.g. "10 over 8"): the first pitch sets the tooth size and the
   /// "over" pitch the depth. Both are diametral pitches in inches and modules in metric. The
   /// caller reads FirstPitch and OverPitch after OK.
   /// </summary>
   public class ComboStubForm : System.Windows.Forms.Form
   {
      private bool metric;
      private double firstPitch;
      private double overPitch;

      /// <param name="initialDataEntry">Taken for the callers' signature; the dialog works alike
      /// before and after the first calculation.</param>
      public ComboStubForm(bool _metric, double _firstPitch, bool initialDataEntry, string depthTitle)
      {
         metric = _metric;
         firstPitch = _firstPitch;

         InitializeComponent();
         labelDepthTitle.Text = depthTitle;
         // Runs after InitializeComponent, which creates labelFirstPitch; an empty word still sets
         // the unit caption.
         OptionalLabel = string.Empty;
      }

      /// <summary>
      /// Word put before the pitch captions, e.g. "Normal" gives "Normal Diametral Pitch".
      /// </summary>
      public string OptionalLabel
      {
         set
         {
            // An empty value leaves a leading space, which Trim removes: with inches that gives
            // "Diametral Pitch", and with metric "Module".
            labelFirstPitch.Text = (value + (metric ? " Module" : " Diametral Pitch")).Trim();
         }
      }

      public double FirstPitch
      {
         get
         {
            return firstPitch;
         }
      }

      public double OverPitch
      {
         get
         {
            return overPitch;
         }
      }

      private void ComboStubForm_Load(object sender, EventArgs e)
      {
         // A pitch not yet known (zero) leaves the box empty.
         if (firstPitch > 0)
         {
            // The 0.##### format shows at most five decimals and no trailing zeros, so 8.0 appears
            // as "8" and 2.54 as "2.54".
            textBoxFirstPitch.Text = firstPitch.ToString("0.#####");
         }

         textBoxFirstPitch.Focus();
      }

      private void buttonOK_Click(object sender, EventArgs e)
      {
         errorProvider1.Clear();

         // Both boxes are checked so each one in error shows its mark; the dialog stays open
         // until both hold a positive number.
         bool firstOk = ReadPositive(errorProvider1, textBoxFirstPitch, out firstPitch);
         // The out arguments write straight into the fields on every click, so after a refused
         // click they hold the parsed number, or 0 where parsing failed.
         if (ReadPositive(errorProvider1, textBoxOverPitch, out overPitch) && firstOk)
         {
            DialogResult = DialogResult.OK;
         }
      }

      /// <summary>
      /// Reads a positive number from the box; otherwise marks the box and returns false.
      /// </summary>
      internal static bool ReadPositive(ErrorProvider errorProvider, TextBox textBox, out double value)
      {
         // TryParse follows the current culture and sets value to 0 when it fails; zero and
         // negative numbers are refused too, so "0", "-3" and "abc" all mark the box.
         if (!double.TryParse(textBox.Text.Trim(), out value) || value <= 0)
         {
            errorProvider.SetError(textBox, "Positive numeric input only");
            return false;
         }

         return true;
      }



    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds errorProvider1, which InitializeComponent creates with it, so disposing
      // the container disposes the provider.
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
      this.labelDepthTitle = new System.Windows.Forms.Label();
      this.labelFirstPitch = new System.Windows.Forms.Label();
      this.textBoxFirstPitch = new System.Windows.Forms.TextBox();
      this.labelOverPitch = new System.Windows.Forms.Label();
      this.textBoxOverPitch = new System.Windows.Forms.TextBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // labelDepthTitle
      // 
      this.labelDepthTitle.AutoSize = true;
      this.labelDepthTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDepthTitle.Location = new System.Drawing.Point(12, 9);
      this.labelDepthTitle.Name = "labelDepthTitle";
      this.labelDepthTitle.Size = new System.Drawing.Size(0, 13);
      this.labelDepthTitle.TabIndex = 0;
      // 
      // labelFirstPitch
      // 
      this.labelFirstPitch.AutoSize = true;
      this.labelFirstPitch.Location = new System.Drawing.Point(12, 34);
      this.labelFirstPitch.Name = "labelFirstPitch";
      this.labelFirstPitch.Size = new System.Drawing.Size(82, 13);
      this.labelFirstPitch.TabIndex = 1;
      this.labelFirstPitch.Text = "Diametral Pitch";
      // 
      // textBoxFirstPitch
      // 
      this.textBoxFirstPitch.Location = new System.Drawing.Point(12, 53);
      this.textBoxFirstPitch.Name = "textBoxFirstPitch";
      this.textBoxFirstPitch.Size = new System.Drawing.Size(100, 20);
      this.textBoxFirstPitch.TabIndex = 2;
      // 
      // labelOverPitch
      // 
      this.labelOverPitch.AutoSize = true;
      this.labelOverPitch.Location = new System.Drawing.Point(160, 34);
      this.labelOverPitch.Name = "labelOverPitch";
      this.labelOverPitch.Size = new System.Drawing.Size(30, 13);
      this.labelOverPitch.TabIndex = 3;
      this.labelOverPitch.Text = "Over";
      // 
      // textBoxOverPitch
      // 
      this.textBoxOverPitch.Location = new System.Drawing.Point(160, 53);
      this.textBoxOverPitch.Name = "textBoxOverPitch";
      this.textBoxOverPitch.Size = new System.Drawing.Size(100, 20);
      this.textBoxOverPitch.TabIndex = 4;
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.Location = new System.Drawing.Point(144, 87);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 5;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(225, 87);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 6;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // ComboStubForm
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(312, 117);
      this.ControlBox = false;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.textBoxOverPitch);
      this.Controls.Add(this.labelOverPitch);
      this.Controls.Add(this.textBoxFirstPitch);
      this.Controls.Add(this.labelFirstPitch);
      this.Controls.Add(this.labelDepthTitle);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "ComboStubForm";
      this.Text = "Combo Stub";
      this.Load += new System.EventHandler(this.ComboStubForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }



    #endregion

    private System.Windows.Forms.Label labelDepthTitle;
    private System.Windows.Forms.Label labelFirstPitch;
    private System.Windows.Forms.TextBox textBoxFirstPitch;
    private System.Windows.Forms.Label labelOverPitch;
    private System.Windows.Forms.TextBox textBoxOverPitch;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.ErrorProvider errorProvider1;

   }
}
