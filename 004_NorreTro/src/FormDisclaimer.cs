/*
 * Shows a fixed text resource in a read-only, vertically scrolling box that grows with the window;
 * the Close button, Enter and Escape all close it.
 */
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Help > Disclaimer: shows Properties.Resources.Disclaimer read-only.
   /// </summary>
   public class FormDisclaimer : System.Windows.Forms.Form
   {
      public FormDisclaimer()
      {
         InitializeComponent();
         textBoxDisclaimer.Text = Properties.Resources.Disclaimer;
         // Select(0, 0) leaves the caret at the start with nothing selected.
         textBoxDisclaimer.Select(0, 0);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.textBoxDisclaimer = new System.Windows.Forms.TextBox();
         this.buttonClose = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // textBoxDisclaimer
         // 
         this.textBoxDisclaimer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.textBoxDisclaimer.Location = new System.Drawing.Point(12, 12);
         this.textBoxDisclaimer.Multiline = true;
         this.textBoxDisclaimer.Name = "textBoxDisclaimer";
         this.textBoxDisclaimer.ReadOnly = true;
         this.textBoxDisclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.textBoxDisclaimer.Size = new System.Drawing.Size(460, 250);
         this.textBoxDisclaimer.TabIndex = 1;
         // 
         // buttonClose
         // 
         this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.buttonClose.Location = new System.Drawing.Point(397, 272);
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.Size = new System.Drawing.Size(75, 23);
         this.buttonClose.TabIndex = 0;
         this.buttonClose.Text = "Close";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += (s, e) => Close();
         // 
         // FormDisclaimer
         // 
         this.AcceptButton = this.buttonClose;
         this.CancelButton = this.buttonClose;
         this.ClientSize = new System.Drawing.Size(484, 307);
         this.Controls.Add(this.textBoxDisclaimer);
         this.Controls.Add(this.buttonClose);
         this.Name = "FormDisclaimer";
         this.Text = "Disclaimer";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.TextBox textBoxDisclaimer;
      private System.Windows.Forms.Button buttonClose;
   }
}
