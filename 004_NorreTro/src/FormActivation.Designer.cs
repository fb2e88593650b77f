namespace NorreTro
{
    partial class FormActivation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOpenLicenseLocation = new System.Windows.Forms.Button();
            this.labelActivationKey = new System.Windows.Forms.Label();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.textBoxComputerName = new System.Windows.Forms.TextBox();
            this.labelComputerId = new System.Windows.Forms.Label();
            this.textBoxComputerId = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSend = new System.Windows.Forms.Button();
            this.textBoxCountry = new System.Windows.Forms.TextBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.textBoxTelephone = new System.Windows.Forms.TextBox();
            this.labelTelephone = new System.Windows.Forms.Label();
            this.textBoxContactName = new System.Windows.Forms.TextBox();
            this.labelContactName = new System.Windows.Forms.Label();
            this.labelZipCode = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.textBoxZipCode = new System.Windows.Forms.TextBox();
            this.comboBoxState = new System.Windows.Forms.ComboBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.labelCity = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.textBoxProdKeyF = new System.Windows.Forms.TextBox();
            this.textBoxProdKeyE = new System.Windows.Forms.TextBox();
            this.textBoxProdKeyD = new System.Windows.Forms.TextBox();
            this.textBoxProdKeyC = new System.Windows.Forms.TextBox();
            this.textBoxProdKeyB = new System.Windows.Forms.TextBox();
            this.textBoxProdKeyA = new System.Windows.Forms.TextBox();
            this.listViewSystemInfo = new System.Windows.Forms.ListView();
            this.SystemInfo = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelRequestFlag = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOpenLicenseLocation
            // 
            this.buttonOpenLicenseLocation.Location = new System.Drawing.Point(550, 364);
            this.buttonOpenLicenseLocation.Name = "buttonOpenLicenseLocation";
            this.buttonOpenLicenseLocation.Size = new System.Drawing.Size(138, 23);
            this.buttonOpenLicenseLocation.TabIndex = 13;
            this.buttonOpenLicenseLocation.Text = "Open License Location";
            this.buttonOpenLicenseLocation.UseVisualStyleBackColor = true;
            this.buttonOpenLicenseLocation.Click += new System.EventHandler(this.ButtonImport_Click);
            // 
            // labelActivationKey
            // 
            this.labelActivationKey.AutoSize = true;
            this.labelActivationKey.Location = new System.Drawing.Point(52, 11);
            this.labelActivationKey.Name = "labelActivationKey";
            this.labelActivationKey.Size = new System.Drawing.Size(71, 13);
            this.labelActivationKey.TabIndex = 6;
            this.labelActivationKey.Text = "Product Key :";
            // 
            // labelComputerName
            // 
            this.labelComputerName.AutoSize = true;
            this.labelComputerName.Location = new System.Drawing.Point(375, 267);
            this.labelComputerName.Name = "labelComputerName";
            this.labelComputerName.Size = new System.Drawing.Size(89, 13);
            this.labelComputerName.TabIndex = 8;
            this.labelComputerName.Text = "Computer Name :";
            // 
            // textBoxComputerName
            // 
            this.textBoxComputerName.Location = new System.Drawing.Point(372, 282);
            this.textBoxComputerName.Name = "textBoxComputerName";
            this.textBoxComputerName.Size = new System.Drawing.Size(321, 20);
            this.textBoxComputerName.TabIndex = 7;
            // 
            // labelComputerId
            // 
            this.labelComputerId.AutoSize = true;
            this.labelComputerId.Location = new System.Drawing.Point(374, 311);
            this.labelComputerId.Name = "labelComputerId";
            this.labelComputerId.Size = new System.Drawing.Size(72, 13);
            this.labelComputerId.TabIndex = 10;
            this.labelComputerId.Text = "Computer ID :";
            // 
            // textBoxComputerId
            // 
            this.textBoxComputerId.Enabled = false;
            this.textBoxComputerId.Location = new System.Drawing.Point(371, 326);
            this.textBoxComputerId.Name = "textBoxComputerId";
            this.textBoxComputerId.Size = new System.Drawing.Size(321, 20);
            this.textBoxComputerId.TabIndex = 9;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(257, 364);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(67, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(337, 364);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(138, 23);
            this.buttonSend.TabIndex = 11;
            this.buttonSend.Text = "Send License Request";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.ButtonSend_Click);
            // 
            // textBoxCountry
            // 
            this.textBoxCountry.Location = new System.Drawing.Point(151, 326);
            this.textBoxCountry.Name = "textBoxCountry";
            this.textBoxCountry.Size = new System.Drawing.Size(188, 20);
            this.textBoxCountry.TabIndex = 9;
            // 
            // labelCountry
            // 
            this.labelCountry.AutoSize = true;
            this.labelCountry.Location = new System.Drawing.Point(154, 311);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(49, 13);
            this.labelCountry.TabIndex = 40;
            this.labelCountry.Text = "Country :";
            // 
            // textBoxTelephone
            // 
            this.textBoxTelephone.Location = new System.Drawing.Point(18, 117);
            this.textBoxTelephone.Name = "textBoxTelephone";
            this.textBoxTelephone.Size = new System.Drawing.Size(321, 20);
            this.textBoxTelephone.TabIndex = 2;
            // 
            // labelTelephone
            // 
            this.labelTelephone.AutoSize = true;
            this.labelTelephone.Location = new System.Drawing.Point(21, 102);
            this.labelTelephone.Name = "labelTelephone";
            this.labelTelephone.Size = new System.Drawing.Size(64, 13);
            this.labelTelephone.TabIndex = 39;
            this.labelTelephone.Text = "Telephone :";
            // 
            // textBoxContactName
            // 
            this.textBoxContactName.Location = new System.Drawing.Point(18, 77);
            this.textBoxContactName.Name = "textBoxContactName";
            this.textBoxContactName.Size = new System.Drawing.Size(321, 20);
            this.textBoxContactName.TabIndex = 1;
            // 
            // labelContactName
            // 
            this.labelContactName.AutoSize = true;
            this.labelContactName.Location = new System.Drawing.Point(21, 62);
            this.labelContactName.Name = "labelContactName";
            this.labelContactName.Size = new System.Drawing.Size(81, 13);
            this.labelContactName.TabIndex = 38;
            this.labelContactName.Text = "Contact Name :";
            // 
            // labelZipCode
            // 
            this.labelZipCode.AutoSize = true;
            this.labelZipCode.Location = new System.Drawing.Point(21, 310);
            this.labelZipCode.Name = "labelZipCode";
            this.labelZipCode.Size = new System.Drawing.Size(56, 13);
            this.labelZipCode.TabIndex = 37;
            this.labelZipCode.Text = "Zip Code :";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(275, 267);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(38, 13);
            this.labelState.TabIndex = 36;
            this.labelState.Text = "State :";
            // 
            // textBoxZipCode
            // 
            this.textBoxZipCode.Location = new System.Drawing.Point(18, 325);
            this.textBoxZipCode.Name = "textBoxZipCode";
            this.textBoxZipCode.Size = new System.Drawing.Size(116, 20);
            this.textBoxZipCode.TabIndex = 8;
            // 
            // comboBoxState
            // 
            this.comboBoxState.FormattingEnabled = true;
            this.comboBoxState.Location = new System.Drawing.Point(272, 282);
            this.comboBoxState.Name = "comboBoxState";
            this.comboBoxState.Size = new System.Drawing.Size(67, 21);
            this.comboBoxState.TabIndex = 7;
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(18, 281);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(227, 20);
            this.textBoxCity.TabIndex = 6;
            // 
            // labelCity
            // 
            this.labelCity.AutoSize = true;
            this.labelCity.Location = new System.Drawing.Point(21, 266);
            this.labelCity.Name = "labelCity";
            this.labelCity.Size = new System.Drawing.Size(30, 13);
            this.labelCity.TabIndex = 31;
            this.labelCity.Text = "City :";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(18, 237);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(321, 20);
            this.textBoxAddress.TabIndex = 5;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(21, 222);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(51, 13);
            this.labelAddress.TabIndex = 28;
            this.labelAddress.Text = "Address :";
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.Location = new System.Drawing.Point(18, 197);
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Size = new System.Drawing.Size(321, 20);
            this.textBoxCompanyName.TabIndex = 4;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.AutoSize = true;
            this.labelCompanyName.Location = new System.Drawing.Point(21, 182);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(88, 13);
            this.labelCompanyName.TabIndex = 25;
            this.labelCompanyName.Text = "Company Name :";
            // 
            // textBoxProdKeyF
            // 
            this.textBoxProdKeyF.Enabled = false;
            this.textBoxProdKeyF.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyF.Location = new System.Drawing.Point(594, 27);
            this.textBoxProdKeyF.Name = "textBoxProdKeyF";
            this.textBoxProdKeyF.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyF.TabIndex = 48;
            this.textBoxProdKeyF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxProdKeyE
            // 
            this.textBoxProdKeyE.Enabled = false;
            this.textBoxProdKeyE.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyE.Location = new System.Drawing.Point(485, 27);
            this.textBoxProdKeyE.Name = "textBoxProdKeyE";
            this.textBoxProdKeyE.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyE.TabIndex = 47;
            this.textBoxProdKeyE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxProdKeyD
            // 
            this.textBoxProdKeyD.Enabled = false;
            this.textBoxProdKeyD.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyD.Location = new System.Drawing.Point(376, 27);
            this.textBoxProdKeyD.Name = "textBoxProdKeyD";
            this.textBoxProdKeyD.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyD.TabIndex = 46;
            this.textBoxProdKeyD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxProdKeyC
            // 
            this.textBoxProdKeyC.Enabled = false;
            this.textBoxProdKeyC.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyC.Location = new System.Drawing.Point(267, 27);
            this.textBoxProdKeyC.Name = "textBoxProdKeyC";
            this.textBoxProdKeyC.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyC.TabIndex = 45;
            this.textBoxProdKeyC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxProdKeyB
            // 
            this.textBoxProdKeyB.Enabled = false;
            this.textBoxProdKeyB.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyB.Location = new System.Drawing.Point(158, 27);
            this.textBoxProdKeyB.Name = "textBoxProdKeyB";
            this.textBoxProdKeyB.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyB.TabIndex = 44;
            this.textBoxProdKeyB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxProdKeyA
            // 
            this.textBoxProdKeyA.Enabled = false;
            this.textBoxProdKeyA.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProdKeyA.Location = new System.Drawing.Point(49, 27);
            this.textBoxProdKeyA.Name = "textBoxProdKeyA";
            this.textBoxProdKeyA.Size = new System.Drawing.Size(68, 22);
            this.textBoxProdKeyA.TabIndex = 43;
            this.textBoxProdKeyA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // listViewSystemInfo
            // 
            this.listViewSystemInfo.BackColor = System.Drawing.SystemColors.Window;
            this.listViewSystemInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SystemInfo,
            this.Value});
            this.listViewSystemInfo.GridLines = true;
            this.listViewSystemInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSystemInfo.HideSelection = false;
            this.listViewSystemInfo.Location = new System.Drawing.Point(372, 76);
            this.listViewSystemInfo.Name = "listViewSystemInfo";
            this.listViewSystemInfo.Size = new System.Drawing.Size(321, 176);
            this.listViewSystemInfo.TabIndex = 49;
            this.listViewSystemInfo.UseCompatibleStateImageBehavior = false;
            this.listViewSystemInfo.View = System.Windows.Forms.View.Details;
            // 
            // SystemInfo
            // 
            this.SystemInfo.Text = "System";
            this.SystemInfo.Width = 90;
            // 
            // Value
            // 
            this.Value.Text = "Information";
            this.Value.Width = 230;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(18, 157);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(321, 20);
            this.textBoxEmail.TabIndex = 3;
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(20, 142);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(38, 13);
            this.labelEmail.TabIndex = 51;
            this.labelEmail.Text = "Email :";
            // 
            // labelRequestFlag
            // 
            this.labelRequestFlag.AutoSize = true;
            this.labelRequestFlag.ForeColor = System.Drawing.Color.Green;
            this.labelRequestFlag.Location = new System.Drawing.Point(130, 11);
            this.labelRequestFlag.Name = "labelRequestFlag";
            this.labelRequestFlag.Size = new System.Drawing.Size(30, 13);
            this.labelRequestFlag.TabIndex = 52;
            this.labelRequestFlag.Text = "Valid";
            this.labelRequestFlag.Visible = false;
            // 
            // FormActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 404);
            this.Controls.Add(this.labelRequestFlag);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.listViewSystemInfo);
            this.Controls.Add(this.textBoxProdKeyF);
            this.Controls.Add(this.textBoxProdKeyE);
            this.Controls.Add(this.textBoxProdKeyD);
            this.Controls.Add(this.textBoxProdKeyC);
            this.Controls.Add(this.textBoxProdKeyB);
            this.Controls.Add(this.textBoxProdKeyA);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.textBoxCountry);
            this.Controls.Add(this.labelCountry);
            this.Controls.Add(this.textBoxTelephone);
            this.Controls.Add(this.labelTelephone);
            this.Controls.Add(this.textBoxContactName);
            this.Controls.Add(this.labelContactName);
            this.Controls.Add(this.labelZipCode);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.textBoxZipCode);
            this.Controls.Add(this.comboBoxState);
            this.Controls.Add(this.textBoxCity);
            this.Controls.Add(this.labelCity);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textBoxCompanyName);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelComputerId);
            this.Controls.Add(this.textBoxComputerId);
            this.Controls.Add(this.labelComputerName);
            this.Controls.Add(this.textBoxComputerName);
            this.Controls.Add(this.labelActivationKey);
            this.Controls.Add(this.buttonOpenLicenseLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormActivation";
            this.Text = "Activation";
            this.Load += new System.EventHandler(this.FormActivation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOpenLicenseLocation;
        private System.Windows.Forms.Label labelActivationKey;
        private System.Windows.Forms.Label labelComputerName;
        private System.Windows.Forms.TextBox textBoxComputerName;
        private System.Windows.Forms.Label labelComputerId;
        private System.Windows.Forms.TextBox textBoxComputerId;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.TextBox textBoxCountry;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.TextBox textBoxTelephone;
        private System.Windows.Forms.Label labelTelephone;
        private System.Windows.Forms.TextBox textBoxContactName;
        private System.Windows.Forms.Label labelContactName;
        private System.Windows.Forms.Label labelZipCode;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.TextBox textBoxZipCode;
        private System.Windows.Forms.ComboBox comboBoxState;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private System.Windows.Forms.Label labelCompanyName;
        private System.Windows.Forms.TextBox textBoxProdKeyF;
        private System.Windows.Forms.TextBox textBoxProdKeyE;
        private System.Windows.Forms.TextBox textBoxProdKeyD;
        private System.Windows.Forms.TextBox textBoxProdKeyC;
        private System.Windows.Forms.TextBox textBoxProdKeyB;
        private System.Windows.Forms.TextBox textBoxProdKeyA;
        private System.Windows.Forms.ListView listViewSystemInfo;
        private System.Windows.Forms.ColumnHeader SystemInfo;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.Label labelRequestFlag;
    }
}
