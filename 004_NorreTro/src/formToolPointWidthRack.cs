/*
 * A fixed-size dialog with no control box. It has two radio buttons, the dedendum one checked at
 * start, and OK and Cancel buttons that close it with the matching DialogResult. Only the OK click
 * handler writes UserSelection, and Enter reaches that handler through AcceptButton. After Cancel
 * or Esc the value stays at its default of 0.
 */
using System;
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Asks how a rack's narrower tool point width is taken up. The caller reads UserSelection
   /// after OK: 1 keeps the tooth thickness and solves the dedendum, 2 widens the tooth thickness.
   /// </summary>
   public class formToolPointWidthRack : System.Windows.Forms.Form
   {
      public formToolPointWidthRack()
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
         // The two radio buttons share one container, so only one is checked at a time, and any
         // state but the dedendum option maps to 2.
         UserSelection = radioButtonDedendum.Checked ? 1 : 2;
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
      this.radioButtonDedendum = new System.Windows.Forms.RadioButton();
      this.radioButtonToothThickness = new System.Windows.Forms.RadioButton();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // radioButtonDedendum
      // 
      this.radioButtonDedendum.AutoSize = true;
      this.radioButtonDedendum.Checked = true;
      this.radioButtonDedendum.Location = new System.Drawing.Point(12, 12);
      this.radioButtonDedendum.Name = "radioButtonDedendum";
      this.radioButtonDedendum.Size = new System.Drawing.Size(330, 17);
      this.radioButtonDedendum.TabIndex = 0;
      this.radioButtonDedendum.TabStop = true;
      this.radioButtonDedendum.Text = "Keep the tooth thickness, change the dedendum (and whole depth)";
      this.radioButtonDedendum.UseVisualStyleBackColor = true;
      // 
      // radioButtonToothThickness
      // 
      this.radioButtonToothThickness.AutoSize = true;
      this.radioButtonToothThickness.Location = new System.Drawing.Point(12, 35);
      this.radioButtonToothThickness.Name = "radioButtonToothThickness";
      this.radioButtonToothThickness.Size = new System.Drawing.Size(330, 17);
      this.radioButtonToothThickness.TabIndex = 1;
      this.radioButtonToothThickness.Text = "Widen the tooth thickness by the difference";
      this.radioButtonToothThickness.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(186, 66);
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
      this.buttonCancel.Location = new System.Drawing.Point(267, 66);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // formToolPointWidthRack
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(354, 101);
      this.ControlBox = false;
      this.Controls.Add(this.radioButtonDedendum);
      this.Controls.Add(this.radioButtonToothThickness);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "formToolPointWidthRack";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Tool Point Width";
      this.ResumeLayout(false);
      this.PerformLayout();

    }



    #endregion

    private System.Windows.Forms.RadioButton radioButtonDedendum;
    private System.Windows.Forms.RadioButton radioButtonToothThickness;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;

   }
}
