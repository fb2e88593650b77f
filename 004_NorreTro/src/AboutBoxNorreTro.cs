/*
 * Fills a fixed About dialog from the running assembly. The constructor builds the controls first,
 * then reads four attributes through one generic helper and takes the version from the assembly
 * name. Enter and Escape both close the dialog through the single OK button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace NorreTro
{
   /// <summary>
   /// Help > About: the product's title, version, copyright and description, read from the
   /// assembly attributes in Program.cs.
   /// </summary>
   public class AboutBoxNorreTro : System.Windows.Forms.Form
   {
      public AboutBoxNorreTro()
      {
         InitializeComponent();

         // GetExecutingAssembly is the assembly containing this form, so every value shown comes
         // from this program's own build.
         Assembly assembly = Assembly.GetExecutingAssembly();
         Text = "About " + AssemblyAttribute<AssemblyTitleAttribute>(assembly, a => a.Title);
         labelProductName.Text = AssemblyAttribute<AssemblyProductAttribute>(assembly, a => a.Product);
         labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
         labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(assembly, a => a.Copyright);
         textBoxDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(assembly, a => a.Description);
      }

      /// <summary>
      /// Fetches the attribute of type T and hands it to the selector; an assembly without that
      /// attribute yields an empty string, so the label stays blank instead of failing.
      /// </summary>
      private static string AssemblyAttribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
      {
         T attribute = (T)Attribute.GetCustomAttribute(assembly, typeof(T));
         return (attribute == null) ? string.Empty : value(attribute);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.labelProductName = new System.Windows.Forms.Label();
         this.labelVersion = new System.Windows.Forms.Label();
         this.labelCopyright = new System.Windows.Forms.Label();
         this.textBoxDescription = new System.Windows.Forms.TextBox();
         this.buttonOK = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // labelProductName
         // 
         this.labelProductName.Location = new System.Drawing.Point(12, 12);
         this.labelProductName.Name = "labelProductName";
         this.labelProductName.Size = new System.Drawing.Size(330, 20);
         this.labelProductName.TabIndex = 0;
         // 
         // labelVersion
         // 
         this.labelVersion.Location = new System.Drawing.Point(12, 36);
         this.labelVersion.Name = "labelVersion";
         this.labelVersion.Size = new System.Drawing.Size(330, 20);
         this.labelVersion.TabIndex = 1;
         // 
         // labelCopyright
         // 
         this.labelCopyright.Location = new System.Drawing.Point(12, 60);
         this.labelCopyright.Name = "labelCopyright";
         this.labelCopyright.Size = new System.Drawing.Size(330, 20);
         this.labelCopyright.TabIndex = 2;
         // 
         // textBoxDescription
         // 
         this.textBoxDescription.Location = new System.Drawing.Point(12, 86);
         this.textBoxDescription.Multiline = true;
         this.textBoxDescription.Name = "textBoxDescription";
         this.textBoxDescription.ReadOnly = true;
         this.textBoxDescription.Size = new System.Drawing.Size(330, 80);
         this.textBoxDescription.TabIndex = 3;
         this.textBoxDescription.TabStop = false;
         // 
         // buttonOK
         // 
         this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.buttonOK.Location = new System.Drawing.Point(267, 176);
         this.buttonOK.Name = "buttonOK";
         this.buttonOK.Size = new System.Drawing.Size(75, 23);
         this.buttonOK.TabIndex = 4;
         this.buttonOK.Text = "OK";
         this.buttonOK.UseVisualStyleBackColor = true;
         // 
         // AboutBoxNorreTro
         // 
         this.AcceptButton = this.buttonOK;
         this.CancelButton = this.buttonOK;
         this.ClientSize = new System.Drawing.Size(354, 211);
         this.Controls.Add(this.labelProductName);
         this.Controls.Add(this.labelVersion);
         this.Controls.Add(this.labelCopyright);
         this.Controls.Add(this.textBoxDescription);
         this.Controls.Add(this.buttonOK);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AboutBoxNorreTro";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.Label labelProductName;
      private System.Windows.Forms.Label labelVersion;
      private System.Windows.Forms.Label labelCopyright;
      private System.Windows.Forms.TextBox textBoxDescription;
      private System.Windows.Forms.Button buttonOK;
   }
}
