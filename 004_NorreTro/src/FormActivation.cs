/*
 * A Windows Forms dialog that builds, shows and checks a license request for this machine. On Load
 * it either reopens a saved request file, decrypts it line by line and fills the form read-only,
 * or generates a fresh six-part key and a random computer ID. Each key segment comes from
 * ProductLicense.GenKeySeg, which also returns two numbers that go into the shared Line and InLine
 * lists at the same index. Send validates the inputs, flattens them with ReadCustomerInfo into a
 * fixed-order list and hands it to ProductLicense.LicenseFileWriteLine. Later checks read that
 * same fixed order back by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Management;

namespace NorreTro
{
    public partial class FormActivation : Form
    {
        private string _executionPath = String.Empty;
        private string _licenseFile = String.Empty;
        /// <summary>
        /// Backing store for LicenseData. It starts as an empty list rather than null, so callers
        /// can add to it before assigning their own list.
        /// </summary>
        private List<string> _licenseData = new List<string>();
        private int _licenseCount;
        private List<string> _productKey;
        private List<string> _computerName;
        private List<string> _computerId;
        private List<int> _line;
        private List<int> _inLine;
        private bool _validLicense_RequestKey = false;
        private bool _validLicense_ProductKey = false;

        /// <summary>
        /// When a caller sets this before the form loads, Load opens that request file under the
        /// startup folder in read-only mode instead of creating a new request. The Validate_
        /// methods also pass it to ProductLicense.
        /// </summary>
        public string LicenseFile { get; set; } = String.Empty;


        /// <summary>
        /// InitializeComponent creates every control, so it must run before any code that touches
        /// them. All data loading waits for the Load event.
        /// </summary>
        public FormActivation()
        {
            InitializeComponent();
        }

        public string ExecutionPath { get; set; }

        public int LicenseCount { get; set; }

        public List<string> ProductKey { get; set; }

        public List<string> ComputerName { get; set; }

        public List<string> ComputerId { get; set; }

        /// <summary>
        /// One entry per generated key segment, filled by GenKeySeg's first out value. Index i
        /// belongs to segment i and to InLine[i]. New requests give it 6 entries. A 22-line file
        /// read by SetRequestFormValues gives it 12.
        /// </summary>
        public List<int> Line { get; set; }

        public List<int> InLine { get; set; }

        /// <summary>
        /// Set by Validate_LicenseRequestKey, not by the private field of a similar name.
        /// </summary>
        public bool ValidLicense_RequestKey { get; set; }

        public bool ValidLicense_ProductKey { get; set; }

        /// <summary>
        /// True once a saved request has been loaded. ButtonCancel_Click then closes without
        /// asking.
        /// </summary>
        public bool ExistingLicenseFile { get; set; } = false;

        public List<string> LicenseData
        {
            get { return _licenseData; }
            set { _licenseData = value; }
        }


        private void FormActivation_Load(object sender, EventArgs e)
        {
            // Every request file path below is built from this folder plus a file name.
            ExecutionPath = Application.StartupPath;
            ProductLicense productLicense = new ProductLicense();
            string serialNum = string.Empty;
            // Fresh lists on each load, so segment values appended by SetupNewLicense or
            // SetRequestFormValues start at index 0.
            Line = new List<int>();
            InLine = new List<int>();

            string statesErr = "The states file could not be loaded.";
            // A failed state load only shows a warning. The form still opens, with an empty or
            // unusable state list.
            if (!this.LoadStates())
            {
                MessageBox.Show(statesErr, Application.ProductName);
            }

            string[] licenseFile;
            // A preset file name means "show that request". An empty one means "build or reopen
            // the request for this machine".
            if (this.LicenseFile.Length > 0)
            {
                // The existence check uses the name as given. The load below uses it joined to
                // ExecutionPath, and LoadExistingRequestFile checks that joined path again with
                // File.Exists.
                if (productLicense.DoesLicenseFileExist(this.LicenseFile, out licenseFile))
                {
                    serialNum = ExecutionPath + "\\" + this.LicenseFile;
                    if (this.LoadExistingRequestFile(serialNum, out licenseFile))
                    {
                        // The returned array must hold the seven system values at positions 24 to
                        // 30. In this branch the list view is filled only from the file, never
                        // from the live machine.
                        this.OSInfo_LoadFromLicense(licenseFile);
                        buttonCancel.Text = "Close";
                        labelRequestFlag.Text = "Existing Request";
                        labelRequestFlag.ForeColor = Color.Red;
                        labelRequestFlag.Visible = true;
                        buttonSend.Enabled = false;
                        // Disables every input so the loaded request can be read but not edited.
                        FormActivation_Lock();
                        this.ExistingLicenseFile = true;
                    }
                }
            }
            else
            {
                // The machine name is fixed and not editable, so the request file name below
                // always matches this computer.
                textBoxComputerName.Text = Environment.MachineName;
                textBoxComputerName.Enabled = false;

                // This call always returns true, so the branch below always runs.
                if (this.listViewSystemInfo_Load(productLicense))
                {
                    // For a machine named PC01 this gives "<startup folder>\PC01.lic". The same
                    // name is built again in ButtonSend_Click and ButtonImport_Click.
                    serialNum = ExecutionPath + "\\" + textBoxComputerName.Text + ".lic";
                    if (productLicense.DoesLicenseFileExist(serialNum, out licenseFile))
                    {
                        // Here the list view already holds live values from ProductLicense. The
                        // text fields and key boxes are then overwritten from the file.
                        if (this.LoadExistingRequestFile(serialNum, out licenseFile))
                        {
                            buttonCancel.Text = "Close";
                            labelRequestFlag.Text = "Existing Request";
                            labelRequestFlag.ForeColor = Color.Red;
                            labelRequestFlag.Visible = true;
                            buttonSend.Enabled = false;
                            this.ExistingLicenseFile = true;
                            FormActivation_Lock();
                        }
                    }
                    else
                    {
                        // No saved request exists, so a new key and computer ID are generated. The
                        // flag is shown only if generation did not throw.
                        if (this.SetupNewLicense(productLicense))
                        {
                            labelRequestFlag.Text = "Valid";
                            labelRequestFlag.ForeColor = Color.Green;
                            labelRequestFlag.Visible = true;
                            buttonCancel.Text = "Cancel";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills every customer field with sample values. The state is picked by FindString on the
        /// display text, and SelectedIndex becomes -1 when no entry starts with that text. The
        /// commas in these values are turned into '|' by FormatTextData when a request is written.
        /// </summary>
        private void SetTestLicenseRequestValues()
        {
            textBoxContactName.Text = "Jane Sample, Phd.";
            textBoxTelephone.Text = "555,555,0100";
            textBoxEmail.Text = "jane.sample@mail.example";
            textBoxCompanyName.Text = "Example, Tools, Inc.";
            textBoxAddress.Text = "100 Main St,";
            textBoxCity.Text = "Springfield";
            comboBoxState.SelectedIndex = comboBoxState.FindString("MI");
            textBoxZipCode.Text = "12345";
            textBoxCountry.Text = "USA";
        }


        /// <summary>
        /// Binds the state combo to the table from CustomerList.LoadStates. Values come from its
        /// Code column and display text from its State column. DropDownList style stops free text.
        /// </summary>
        private bool LoadStates()
        {
            bool statesLoaded = false;
            CustomerList customerList = new CustomerList();
            DataSet ds = new DataSet();

            try
            {
                DataTable dt = customerList.LoadStates();
                ds.Tables.Add(dt);
                // The table must be named "States". Otherwise the indexer yields null, the
                // DefaultView access throws, and the catch reports the error and returns false.
                comboBoxState.DataSource = ds.Tables["States"].DefaultView;
                comboBoxState.ValueMember = "Code";
                comboBoxState.DisplayMember = "State";
                // Assigning the form's BindingContext makes the combo join the form's binding
                // context for this data source.
                comboBoxState.BindingContext = this.BindingContext;
                comboBoxState.DropDownStyle = ComboBoxStyle.DropDownList;
                // Success needs at least two items. A table with one row counts as a failed load.
                if (comboBoxState.Items.Count > 1)
                {
                    statesLoaded = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName);
            }
            return statesLoaded;
        }

        /// <summary>
        /// Reads the file, decrypts each line and pushes the values into the form. On success it
        /// returns the decrypted lines through licenseLines.
        /// </summary>
        private bool LoadExistingRequestFile(string licenseFile, out string[] licenseLines)
        {
            bool fileLoaded = false;
            List<string> _encryptedLines = new List<string>();
            List<string> _clearLines = new List<string>();
            // The out parameter must be assigned on every path. A missing or unreadable file
            // leaves a 31-slot array of nulls, and the method returns false.
            licenseLines = new string[31];

            if (File.Exists(licenseFile))
            {
                if (this.ReadLicenseFile(licenseFile, ref _encryptedLines))
                {
                    // Resized to the file's line count. It is then replaced outright by the array
                    // SetRequestFormValues returns.
                    licenseLines = new string[_encryptedLines.Count];

                    if (this.DecodeRequestData(_encryptedLines, ref _clearLines))
                    {
                        licenseLines = this.SetRequestFormValues(_clearLines);
                        fileLoaded = true;
                    }
                }
            }
            return fileLoaded;
        }

        /// <summary>
        /// Used only after a saved request is loaded. The product key boxes are already disabled by
        /// the designer, so they are not listed here.
        /// </summary>
        private void FormActivation_Lock()
        {
            textBoxCompanyName.Enabled = false;
            textBoxAddress.Enabled = false;
            textBoxCity.Enabled = false;
            comboBoxState.Enabled = false;
            textBoxZipCode.Enabled = false;
            textBoxCountry.Enabled = false;
            textBoxContactName.Enabled = false;
            textBoxEmail.Enabled = false;
            textBoxTelephone.Enabled = false;
            textBoxComputerName.Enabled = false;
            textBoxComputerId.Enabled = false;
        }

        /// <summary>
        /// Generates six key segments in order A to F and records each segment's two GenKeySeg out
        /// values. After this, Line[i] and InLine[i] belong to segment i.
        /// </summary>
        private bool SetupNewLicense(ProductLicense productLicense)
        {
            bool licenseSet = false;

            try
            {
                // Each GenKeySeg call yields the segment text plus two integers. The integers are
                // kept because Validate_LicenseRequestKey later passes them back to
                // CheckKeySegment to recheck the text.
                textBoxProdKeyA.Text = productLicense.GenKeySeg(out var line, out var inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyA.Enabled = false;

                textBoxProdKeyB.Text = productLicense.GenKeySeg(out line, out inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyB.Enabled = false;

                textBoxProdKeyC.Text = productLicense.GenKeySeg(out line, out inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyC.Enabled = false;

                textBoxProdKeyD.Text = productLicense.GenKeySeg(out line, out inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyD.Enabled = false;

                textBoxProdKeyE.Text = productLicense.GenKeySeg(out line, out inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyE.Enabled = false;

                textBoxProdKeyF.Text = productLicense.GenKeySeg(out line, out inLine);
                Line.Add(line); InLine.Add(inLine);
                textBoxProdKeyF.Enabled = false;

                textBoxContactName.Focus();

                // The computer ID is a 25-length string from MonsterMashs.RandomString. It is
                // disabled so the user cannot change it after generation.
                textBoxComputerId.Text = MonsterMashs.RandomString(25); 
                textBoxComputerId.Enabled = false;
                licenseSet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return licenseSet;
        }

        /// <summary>
        /// Adds seven rows in a fixed order: Name, OS, Manufacture, Build, Architecture, Serial
        /// No., Version. ValidateLicense_SystemInfo reads rows 0 to 6 by position, and
        /// ReadCustomerInfo copies them in this order. Any reordering changes both.
        /// </summary>
        private bool listViewSystemInfo_Load(ProductLicense pl)
        {

            ListViewItem itm = new ListViewItem(new string[] { "Name", pl.ComputerName });
            this.listViewSystemInfo.Items.Add(itm);

            ListViewItem itm1 = new ListViewItem(new string[] { "OS", pl.OSPlatform });
            this.listViewSystemInfo.Items.Add(itm1);

            ListViewItem itm2 = new ListViewItem(new string[] { "Manufacture", pl.Manufacturer });
            this.listViewSystemInfo.Items.Add(itm2);

            ListViewItem itm3 = new ListViewItem(new string[] { "Build", pl.BuildNumber });
            this.listViewSystemInfo.Items.Add(itm3);

            ListViewItem itm4 = new ListViewItem(new string[] { "Architecture", pl.Architecture });
            this.listViewSystemInfo.Items.Add(itm4);

            ListViewItem itm5 = new ListViewItem(new string[] { "Serial No.", pl.SerialNumber });
            this.listViewSystemInfo.Items.Add(itm5);

            ListViewItem itm6 = new ListViewItem(new string[] { "Version", pl.Version });
            this.listViewSystemInfo.Items.Add(itm6);
            return true;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            string msgPart1 = "Are you sure you want to cancel?";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            // A loaded request cannot be edited, so there is nothing to lose and the form closes
            // without a prompt.
            if (this.ExistingLicenseFile)
            {
                this.Close();
            }
            else
            {
                if (MessageBox.Show(this, msgPart1, Application.ProductName, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Validates the inputs, writes the request through ProductLicense, then shows where the
        /// file is.
        /// </summary>
        private void ButtonSend_Click(object sender, EventArgs e)
        {
            var customerInfo = new List<string>();
            // For machine PC01 this is "PC01.lic". It is placed into the message and into the
            // Explorer path below.
            string licenseRequestFile = textBoxComputerName.Text + ".lic";
            string strMessage = "Your license request file was created successfully!\n\n" +
                                "($FileName$) \n\n" +
                                "To recieve your full license file, please attached the above file and send to...\n\n" +
                                "     licensing@vendor.example";
            strMessage = strMessage.Replace("$FileName$", licenseRequestFile);

            // The && operator means the system checks run, and show their own message, only when
            // the customer checks pass. The user sees at most one error per click.
            if (ValidateRequest_CustomerInfo() && ValidateRequest_SystemInfo())
            {
                ReadCustomerInfo(ref customerInfo);
                // This ProductLicense is built with the machine name, which is where the write is
                // expected to go.
                var productLicense = new ProductLicense(ExecutionPath, textBoxComputerName.Text);
                if (productLicense.LicenseFileWriteLine(customerInfo))
                {
                    buttonCancel.Text = "Close";
                    MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    // "/select," tells Explorer to open the folder with that file highlighted.
                    System.Diagnostics.Process.Start("explorer.exe", "/select, " + ExecutionPath + "\\" + licenseRequestFile);
                }
            }
        }

        /// <summary>
        /// The while loop acts as a breakable block. Each failed check breaks with a message, and
        /// reaching the end sets validEntries and ends the loop. It runs at most once, and only the
        /// first empty field is reported.
        /// </summary>
        private bool ValidateRequest_CustomerInfo()
        {
            bool validEntries = false;
            string errMessage = String.Empty;

            while (!validEntries)
            {
                if (string.IsNullOrEmpty(textBoxContactName.Text))
                {
                    errMessage = "Contact Name is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxTelephone.Text))
                {
                    errMessage = "Telephone is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxEmail.Text))
                {
                    errMessage = "Email is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxCompanyName.Text))
                {
                    errMessage = "Company Name is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxAddress.Text))
                {
                    errMessage = "Address is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxCity.Text))
                {
                    errMessage = "City Name is required.";
                    break;
                }

                // The state check uses SelectedValue, which is the Code column from LoadStates,
                // not the displayed name.
                if (string.IsNullOrEmpty(comboBoxState.SelectedValue.ToString()))
                {
                    errMessage = "State is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxZipCode.Text))
                {
                    errMessage = "Zip code is required.";
                    break;
                }

                if (string.IsNullOrEmpty(textBoxCountry.Text))
                {
                    errMessage = "Country is required.";
                    break;
                }

                validEntries = true;
            }

            if (errMessage != String.Empty)
            {
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return validEntries;
        }


        private bool ValidateLicense_CustomerInfo(string[] licenseLines)
        {
            bool validLicense = false;
            StringBuilder sb = new StringBuilder();
            string msgInvalids = "The following customer information does not match customers request data...\r\n\r\n" +
                                 "$Invalid$";

            if (this.textBoxContactName.Text != licenseLines[0])
            {
                validLicense = false;
                sb.Append(" - Contact Name does not match.");
            }

            if (this.textBoxTelephone.Text != licenseLines[1])
            {
                validLicense = false;
                sb.Append(" - Telephone does not match.");
            }

            if (this.textBoxEmail.Text != licenseLines[2])
            {
                validLicense = false;
                sb.Append(" - Email does not match.");
            }

            if (sb.Length == 0)
            {
                validLicense = true;
            }
            else
            {
                msgInvalids = msgInvalids.Replace("$Invalid$", sb.ToString());
                MessageBox.Show(msgInvalids, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return validLicense;
        }


        /// <summary>
        /// Uses the same breakable-loop pattern as ValidateRequest_CustomerInfo, for the computer
        /// name, computer ID, all six key boxes and every list view value.
        /// </summary>
        private bool ValidateRequest_SystemInfo()
        {
            bool validEntries = false;
            string errMessage = String.Empty;

            while (!validEntries)
            {
                // Validate Computer Name
                if (string.IsNullOrEmpty(textBoxComputerName.Text))
                {
                    errMessage = "Computer Name is empty.";
                    break;
                }

                // Validate ComputerId
                if (string.IsNullOrEmpty(textBoxComputerId.Text))
                {
                    errMessage = "ComputerID is empty.";
                    break;
                }

                // Validate Product Key
                if ((string.IsNullOrEmpty(this.textBoxProdKeyA.Text)) ||
                    (string.IsNullOrEmpty(this.textBoxProdKeyB.Text)) ||
                    (string.IsNullOrEmpty(this.textBoxProdKeyC.Text)) ||
                    (string.IsNullOrEmpty(this.textBoxProdKeyD.Text)) ||
                    (string.IsNullOrEmpty(this.textBoxProdKeyE.Text)) ||
                    (string.IsNullOrEmpty(this.textBoxProdKeyF.Text)))
                {
                    errMessage = "Product Key is incomplete or empty.";
                    break;
                }

                // Validate SystemInfo
                foreach (ListViewItem itm in listViewSystemInfo.Items)
                {
                    // This break leaves only the foreach. The errMessage check below is what then
                    // leaves the outer while.
                    if (string.IsNullOrEmpty(itm.SubItems[1].Text))
                    {
                        errMessage = "System Information is incomplete or empty.";
                        break;
                    }
                }

                if (errMessage != String.Empty)
                {
                    break;
                }

                validEntries = true;
            }

            if (errMessage != String.Empty)
            {
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return validEntries;
        }


        /// <summary>
        /// Compares form values with a decoded request: computer name at 9, computer ID at 10,
        /// product key at 11, and list rows 0 to 6 at positions 14 to 20. Every mismatch is
        /// collected into one message. It needs at least 21 lines and seven list rows.
        /// </summary>
        private bool ValidateLicense_SystemInfo(string[] licenseLines)
        {
            bool validLicense = false;
            StringBuilder sb = new StringBuilder();
            string msgInvalids = "System Information does not match the license request...\r\n\r\n" +
                                 "$Invalid$";

            // Client values 
            if (this.textBoxComputerName.Text != licenseLines[9])
            {
                sb.Append(" - Computer Name '$ComputerName$' does not match.".Replace("$ComputerName$", licenseLines[9]));
            }

            if (this.textBoxComputerId.Text != licenseLines[10])
            {
                sb.Append(" - ComputerID '$ComputerId$' does not match.".Replace("$ComputerId$", licenseLines[10]));
            }

            // The key line must split on '-' into at least six parts. For
            // "AAAA-BBBB-CCCC-DDDD-EEEE-FFFF", part 0 is compared with box A and part 5 with box
            // F.
            string[] productKeySegs = licenseLines[11].Split('-');
            if ((this.textBoxProdKeyA.Text != productKeySegs[0]) ||
                (this.textBoxProdKeyB.Text != productKeySegs[1]) ||
                (this.textBoxProdKeyC.Text != productKeySegs[2]) ||
                (this.textBoxProdKeyD.Text != productKeySegs[3]) ||
                (this.textBoxProdKeyE.Text != productKeySegs[4]) ||
                (this.textBoxProdKeyF.Text != productKeySegs[5]))
            {
                sb.Append(" - Product Key '$ProductKey$' does not match.".Replace("$ProductKey$", licenseLines[11]));
            }

            if (listViewSystemInfo.Items[0].SubItems[1].Text != licenseLines[14])
            {
                sb.Append(" - SystemInfo Computer Name '$ComputerName$' does not match.".Replace("$ComputerName$", licenseLines[14]));
            }

            if (listViewSystemInfo.Items[1].SubItems[1].Text != licenseLines[15])
            {
                sb.Append(" - SystemInfo Computer Name '$OpSystem$' does not match.".Replace("$OpSystem$", licenseLines[15]));
            }

            if (listViewSystemInfo.Items[2].SubItems[1].Text != licenseLines[16])
            {
                sb.Append(" - SystemInfo Computer Name '$Manufacturer$' does not match.".Replace("$Manufacturer$", licenseLines[16]));
            }

            if (listViewSystemInfo.Items[3].SubItems[1].Text != licenseLines[17])
            {
                sb.Append(" - SystemInfo Computer Name '$BuildNo$' does not match.".Replace("$BuildNo$", licenseLines[17]));
            }

            if (listViewSystemInfo.Items[4].SubItems[1].Text != licenseLines[18])
            {
                sb.Append(" - SystemInfo Computer Name '$Architecture$' does not match.".Replace("$Architecture$", licenseLines[18]));
            }

            if (listViewSystemInfo.Items[5].SubItems[1].Text != licenseLines[19])
            {
                sb.Append(" - SystemInfo Computer Name '$SerialNo$' does not match.".Replace("$SerialNo$", licenseLines[19]));
            }

            if (listViewSystemInfo.Items[6].SubItems[1].Text != licenseLines[20])
            {
                sb.Append(" - SystemInfo Computer Name '$Version$' does not match.".Replace("$Version$", licenseLines[20]));
            }

            if (sb.Length == 0)
            {
                validLicense = true;
            }
            else
            {
                msgInvalids = msgInvalids.Replace("$Invalid$", sb.ToString());
                MessageBox.Show(msgInvalids, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return validLicense;
        }

        /// <summary>
        /// Flattens the form into the fixed order the request file uses: nine customer values (0 to
        /// 8), computer name (9), computer ID (10), joined key (11), six Line values (12 to 17),
        /// six InLine values (18 to 23), then the seven system values (24 to 30). That is 31
        /// entries, matching the positions OSInfo_LoadFromLicense reads.
        /// </summary>
        private void ReadCustomerInfo(ref List<string> customerInfo)
        {
            // Customer Information
            customerInfo.Add(FormatTextData(this.textBoxContactName.Text));
            customerInfo.Add(FormatTextData(this.textBoxTelephone.Text));
            customerInfo.Add(FormatTextData(this.textBoxEmail.Text));
            customerInfo.Add(FormatTextData(this.textBoxCompanyName.Text));
            customerInfo.Add(FormatTextData(this.textBoxAddress.Text));
            customerInfo.Add(FormatTextData(this.textBoxCity.Text));
            customerInfo.Add(FormatTextData(this.comboBoxState.SelectedValue.ToString()));
            customerInfo.Add(FormatTextData(this.textBoxZipCode.Text));
            customerInfo.Add(FormatTextData(this.textBoxCountry.Text));

            // Client values 
            customerInfo.Add(FormatTextData(this.textBoxComputerName.Text));
            customerInfo.Add(FormatTextData(this.textBoxComputerId.Text));
            // The key is joined with '-' and skips FormatTextData, so SetRequestFormValues can
            // split it back into six boxes.
            customerInfo.Add((this.textBoxProdKeyA.Text + "-" + this.textBoxProdKeyB.Text + "-" +
                              this.textBoxProdKeyC.Text + "-" + this.textBoxProdKeyD.Text + "-" +
                              this.textBoxProdKeyE.Text + "-" + this.textBoxProdKeyF.Text));
            // Line and InLine must each hold at least six entries, which SetupNewLicense provides.
            // Only the first six of each are written.
            int[] line = this.Line.ToArray();
            customerInfo.Add(line[0].ToString());
            customerInfo.Add(line[1].ToString());
            customerInfo.Add(line[2].ToString());
            customerInfo.Add(line[3].ToString());
            customerInfo.Add(line[4].ToString());
            customerInfo.Add(line[5].ToString());
            int[] inLine = this.InLine.ToArray();
            customerInfo.Add(inLine[0].ToString());
            customerInfo.Add(inLine[1].ToString());
            customerInfo.Add(inLine[2].ToString());
            customerInfo.Add(inLine[3].ToString());
            customerInfo.Add(inLine[4].ToString());
            customerInfo.Add(inLine[5].ToString());

            // System Information
            foreach (ListViewItem itm in listViewSystemInfo.Items)
            {
                customerInfo.Add(itm.SubItems[1].Text);
            }
        }

        /// <summary>
        /// Replaces every comma with '|'. For example, "Example, Tools, Inc." becomes "Example|
        /// Tools| Inc.". The test is IndexOf &gt; 0, so a string whose first comma is at position
        /// 0, such as ",a,b", is returned unchanged. An empty string gets -1 and also passes
        /// through. Loaded values are not converted back, so restored fields show '|'.
        /// </summary>
        private string FormatTextData(string inputString)
        {
            if (inputString.IndexOf(',', 0, inputString.Length) > 0)
            {
                inputString = inputString.Replace(",", "|");
            }
            return inputString;
        }


        /// <summary>
        /// Mails ExecutionPath\&lt;LicenseFile&gt;.lic as an octet-stream attachment over SMTP on
        /// port 587 with SSL.
        /// </summary>
        private bool SendLicenseRequest(ProductLicense productLicense)
        {
            bool success = false;
            string licenseRequestFile = productLicense.LicenseFile + ".lic";
            string licenseRequestFile2 = productLicense.ExecutionPath + "\\" + licenseRequestFile;
            string licenseRequestMsg = "The following is a request for GCP license.";
            MailMessage mail = new MailMessage();
            SmtpClient SmtpServer = new SmtpClient();

            mail.From = new MailAddress("user@gmail.com");
            mail.To.Add("user@gmail.com");
            mail.Subject = "GCP License Request";
            mail.IsBodyHtml = true;
            mail.Body = licenseRequestMsg;

            SmtpServer.Port = 587;
            SmtpServer.Host = "smtp.gmail.com";
            SmtpServer.UseDefaultCredentials = false;
            SmtpServer.Credentials = new NetworkCredential("userd@gmail.com", "password", "smtp.gmail.com");
            SmtpServer.EnableSsl = true;
            SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;

            System.Net.Mime.ContentType contentType = new System.Net.Mime.ContentType();
            contentType.MediaType = System.Net.Mime.MediaTypeNames.Application.Octet;
            // Setting Name makes the attachment carry the bare file name instead of the full path.
            contentType.Name = licenseRequestFile;

            try
            {
                // The attachment is created inside the try, so a missing file is reported in the
                // same message box as a send failure.
                mail.Attachments.Add(new System.Net.Mail.Attachment(licenseRequestFile2, contentType));
                SmtpServer.Send(mail);
                success = true;
            }
            catch (Exception ex)
            {
                string errMessage = ex.Message;
                if (ex.InnerException != null)
                {
                    // The inner exception is preferred when present, since it is usually more
                    // specific than the outer message.
                    errMessage = ex.InnerException.Message;
                }
                MessageBox.Show(errMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }


        /// <summary>
        /// Sends the same request file with a Bcc copy. The using blocks dispose the message, with
        /// its attachment, and the SMTP client. Nothing here catches exceptions, so any failure
        /// from building or sending reaches the caller.
        /// </summary>
        private bool SendLicenseRequest(ProductLicense pl, bool sendBcc)
        {
            bool success = false;
            string licenseRequestFile = pl.LicenseFile + ".lic";
            string licenseRequestFile2 = pl.ExecutionPath + "\\" + licenseRequestFile;
            using (MailMessage mail = new MailMessage())
            {
                mail.From = new MailAddress("specialuser@vendor.example");
                mail.To.Add("specialuser@vendor.example");
                mail.Bcc.Add("user@gmail.com");
                mail.Subject = "GCP4 License Request";
                mail.Body = "<h1>Sample License Request</h1>";
                mail.IsBodyHtml = true;
                mail.Attachments.Add(new Attachment(licenseRequestFile2));

                using (SmtpClient smtp = new SmtpClient("smtp.gmail.com", 587))
                {
                    smtp.Credentials = new NetworkCredential("specialuser@vendor.example", "password");
                    smtp.EnableSsl = true;
                    smtp.Send(mail);
                }
            }
            return success;
        }

        private void ButtonImport_Click(object sender, EventArgs e)
        {
            // Wired to the "Open License Location" button. It selects the file for the current
            // computer name, whether it exists or not.
            System.Diagnostics.Process.Start("explorer.exe", "/select, " + ExecutionPath + "\\" + textBoxComputerName.Text + ".lic");
        }

        /// <summary>
        /// Reads the file as UTF-8, one list entry per line, appending to whatever licenseData
        /// already holds. A missing file throws from FileStream, and the true result only means the
        /// read completed.
        /// </summary>
        private bool ReadLicenseFile(string fileName, ref List<string> licenseData)
        {
            bool success = false;
            using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), System.Text.Encoding.UTF8))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    licenseData.Add(str);
                }
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Passes every line, in order, through MonsterMashs.Decrypt with true. The output has
        /// exactly as many lines as the input, and the method always returns true.
        /// </summary>
        private bool DecodeRequestData(List<string> licenseData, ref List<string> clearLines)
        {
            foreach (string encryptedLine in licenseData)
            {
                clearLines.Add(MonsterMashs.Decrypt(encryptedLine, true));
            }

            return true;
        }

        private string[] SetRequestFormValues(List<string> clearLines)
        {
            string[] lines = clearLines.ToArray();
            this.textBoxContactName.Text = lines[0];                          // line 0 - customer name
            this.textBoxTelephone.Text = lines[1];                            // line 1 - customer phone
            this.textBoxEmail.Text = lines[2];                                // line 2 - customer email
            this.textBoxCompanyName.Text = lines[3];                          // line 3 - customer company name
            this.textBoxAddress.Text = lines[4];                              // line 4 - customer address
            this.textBoxCity.Text = lines[5];                                 // line 5 - customer city
            this.comboBoxState.SelectedValue = lines[6];                      // line 6 - customer state
            this.textBoxZipCode.Text = lines[7];                              // line 7 - customer zip code
            this.textBoxCountry.Text = lines[8];                              // line 8 - customer country
            //Client values 
            this.textBoxComputerName.Text = lines[9];                         // line 9 - customer computer name
            this.textBoxComputerId.Text = lines[10];                          // line 10 - customer computer id

            string[] productKeySegs = lines[11].Split('-');             // line 11 - customer product key
            this.textBoxProdKeyA.Text = productKeySegs[0];                    // prodKeyA
            this.textBoxProdKeyB.Text = productKeySegs[1];                    // prodKeyB
            this.textBoxProdKeyC.Text = productKeySegs[2];                    // prodKeyC
            this.textBoxProdKeyD.Text = productKeySegs[3];                    // prodKeyD
            this.textBoxProdKeyE.Text = productKeySegs[4];                    // prodKeyE
            this.textBoxProdKeyF.Text = productKeySegs[5];                    // prodKeyF

            if (lines.Length == 22)
            {
                string[] lnOne = lines[12].Split(',');                        // line 12 - customer product key line segs
                string[] lnTwo = lines[13].Split(',');                        // line 13 - customer product key inLine segs
                for (int i = 0; i < 12; i++)
                {
                    Line.Add(Convert.ToInt32(lnOne[i]));
                    InLine.Add(Convert.ToInt32(lnTwo[i]));
                }
            }

            return lines;
        }

        /// <summary>
        /// Rechecks each key box with its own pair: Line[0..5] and InLine[0..5] go with boxes A to
        /// F through CheckKeySegment. All six are checked, even after a failure, and the result is
        /// recorded in ValidLicense_RequestKey and the flag label.
        /// </summary>
        private bool Validate_LicenseRequestKey()
        {
            bool success = true;
            var msg = "Invalid Request Key segments..." + Environment.NewLine + Environment.NewLine
                                    + "    $InvalidParts$";

            string invalids = String.Empty;
            int[] line = this.Line.ToArray();
            int[] inLine = this.InLine.ToArray();
            var pl = new ProductLicense(ExecutionPath, LicenseFile);

            if (!pl.CheckKeySegment(line[0], inLine[0], textBoxProdKeyA.Text))
            {
                success = false;
                invalids = "    - Segment 1" + Environment.NewLine;
            }

            if (!pl.CheckKeySegment(line[1], inLine[1], textBoxProdKeyB.Text))
            {
                success = false;
                invalids += "    - Segment 2" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[2], inLine[2], textBoxProdKeyC.Text))
            {
                success = false;
                invalids += "    - Segment 3" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[3], inLine[3], textBoxProdKeyD.Text))
            {
                success = false;
                invalids += "    - Segment 4" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[4], inLine[4], textBoxProdKeyE.Text))
            {
                success = false;
                invalids += "    - Segment 5" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[5], inLine[5], textBoxProdKeyF.Text))
            {
                success = false;
                invalids += "    - Segment 6" + Environment.NewLine;
            }

            if (!success)
            {
                labelRequestFlag.Text = "Invalid!";
                labelRequestFlag.ForeColor = Color.Red;
                ValidLicense_RequestKey = false;
            }
            else
            {
                ValidLicense_RequestKey = true;
                labelRequestFlag.Text = "Valid";
                labelRequestFlag.ForeColor = Color.Green;
            }
            return success;
        }

        private bool Validate_LicenseProductKey(string[] licenseFile)
        {
            bool success = true;

            var msg = "Invalid Product Key segments..." + Environment.NewLine + Environment.NewLine
                                    + "    $InvalidParts$";

            var invalids = String.Empty;
            int[] line = this.Line.ToArray();
            int[] inLine = this.InLine.ToArray();
            var pl = new ProductLicense(ExecutionPath, LicenseFile);

            string[] productKey = licenseFile[21].Split('-');
            if (!pl.CheckKeySegment(line[6], inLine[6], productKey[0]))
            {
                success = false;
                invalids = "    - Segment 1" + Environment.NewLine;
            }

            if (!pl.CheckKeySegment(line[7], inLine[7], productKey[1]))
            {
                success = false;
                invalids += "    - Segment 2" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[8], inLine[8], productKey[2]))
            {
                success = false;
                invalids += "    - Segment 3" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[9], inLine[9], productKey[3]))
            {
                success = false;
                invalids += "    - Segment 4" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[10], inLine[10], productKey[4]))
            {
                success = false;
                invalids += "    - Segment 5" + Environment.NewLine;
            }
            if (!pl.CheckKeySegment(line[11], inLine[11], productKey[5]))
            {
                success = false;
                invalids += "    - Segment 6" + Environment.NewLine;
            }

            if (!success)
            {
                labelRequestFlag.Text = "Invalid!";
                labelRequestFlag.ForeColor = Color.Red;
                ValidLicense_ProductKey = false;
            }
            else
            {
                ValidLicense_ProductKey = true;
                labelRequestFlag.Text = "Valid!";
                labelRequestFlag.ForeColor = Color.Green;
            }
            return success;
        }

        /// <summary>
        /// Fills the list view from positions 24 to 30, in the same row order as
        /// listViewSystemInfo_Load. A shorter array throws, so it suits only files laid out like
        /// ReadCustomerInfo's 31 entries.
        /// </summary>
        private void OSInfo_LoadFromLicense(string[] licenseInfo)
        {

            ListViewItem itm = new ListViewItem(new string[] { "Name", licenseInfo[24] });
            this.listViewSystemInfo.Items.Add(itm);

            ListViewItem itm1 = new ListViewItem(new string[] { "OS", licenseInfo[25] });
            this.listViewSystemInfo.Items.Add(itm1);

            ListViewItem itm2 = new ListViewItem(new string[] { "Manufacture", licenseInfo[26] });
            this.listViewSystemInfo.Items.Add(itm2);

            ListViewItem itm3 = new ListViewItem(new string[] { "Build", licenseInfo[27] });
            this.listViewSystemInfo.Items.Add(itm3);

            ListViewItem itm4 = new ListViewItem(new string[] { "Architecture", licenseInfo[28] });
            this.listViewSystemInfo.Items.Add(itm4);

            ListViewItem itm5 = new ListViewItem(new string[] { "Serial No.", licenseInfo[29] });
            this.listViewSystemInfo.Items.Add(itm5);

            ListViewItem itm6 = new ListViewItem(new string[] { "Version", licenseInfo[30] });
            this.listViewSystemInfo.Items.Add(itm6);
        }
    }
}
