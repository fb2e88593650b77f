/*
 * A fixed-size dialog with no control box. Enter acts as OK and Esc as Cancel, and each button
 * closes it with the matching DialogResult. UserSelection is set only in the OK click handler,
 * which Enter also reaches. Cancel and Esc leave it at 0, so a caller should check the
 * DialogResult before reading it.
 */
using System;
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Dialog shown by SplinesCalculation when the tool point width changes. After OK the caller
   /// reads UserSelection: 1 keeps the spline width and recomputes the minor diameter, 2 keeps
   /// the minor diameter and recomputes the spline width.
   /// </summary>
   public class formToolPointWidthSplines : System.Windows.Forms.Form
   {
      public formToolPointWidthSplines()
      {
         InitializeComponent();
      }

      public int UserSelection
      {
         get;
         private set;
      }

      private void buttonOK_Click(object sender, EventArgs e)
      {
         // Keep spline width starts checked, so accepting without a change gives 1. The other
         // radio button is the only other choice and maps to 2.
         UserSelection = radioButtonKeepSplineWidth.Checked ? 1 : 2;
      }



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
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.radioButtonKeepSplineWidth = new System.Windows.Forms.RadioButton();
      this.radioButtonKeepMinorDiameter = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(144, 65);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 2;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(225, 65);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // radioButtonKeepSplineWidth
      // 
      this.radioButtonKeepSplineWidth.AutoSize = true;
      this.radioButtonKeepSplineWidth.Checked = true;
      this.radioButtonKeepSplineWidth.Location = new System.Drawing.Point(12, 12);
      this.radioButtonKeepSplineWidth.Name = "radioButtonKeepSplineWidth";
      this.radioButtonKeepSplineWidth.Size = new System.Drawing.Size(280, 17);
      this.radioButtonKeepSplineWidth.TabIndex = 0;
      this.radioButtonKeepSplineWidth.TabStop = true;
      this.radioButtonKeepSplineWidth.Text = "Keep the spline width, change the minor diameter";
      this.radioButtonKeepSplineWidth.UseVisualStyleBackColor = true;
      // 
      // radioButtonKeepMinorDiameter
      // 
      this.radioButtonKeepMinorDiameter.AutoSize = true;
      this.radioButtonKeepMinorDiameter.Location = new System.Drawing.Point(12, 35);
      this.radioButtonKeepMinorDiameter.Name = "radioButtonKeepMinorDiameter";
      this.radioButtonKeepMinorDiameter.Size = new System.Drawing.Size(280, 17);
      this.radioButtonKeepMinorDiameter.TabIndex = 1;
      this.radioButtonKeepMinorDiameter.Text = "Keep the minor diameter, change the spline width";
      this.radioButtonKeepMinorDiameter.UseVisualStyleBackColor = true;
      // 
      // formToolPointWidthSplines
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(312, 115);
      this.ControlBox = false;
      this.Controls.Add(this.radioButtonKeepMinorDiameter);
      this.Controls.Add(this.radioButtonKeepSplineWidth);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "formToolPointWidthSplines";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Tool Point Width";
      this.ResumeLayout(false);
      this.PerformLayout();

    }



    #endregion

    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.RadioButton radioButtonKeepSplineWidth;
    private System.Windows.Forms.RadioButton radioButtonKeepMinorDiameter;

   }
}
