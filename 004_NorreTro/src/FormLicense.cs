/*
 * Lets an operator review a license request and write a matching license file, or view an existing
 * license file read-only. The caller sets LicenseFile, LicenseLines and LicenseSeatCount before
 * the form loads. With no LicenseFile, Load fills the request fields from LicenseLines, generates
 * six product-key segments through ProductLicense, and checks both keys segment by segment. The
 * results are stored in two flags that the create buttons read. Create_LicenseList then rewrites
 * the request lines into a shorter file layout, and SetRequestFormValues and
 * OSInfo_LoadFromLicense read that same layout back when an existing file is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NorreTro;

namespace NorreTro
{
	public class FormLicense : Form
	{
		private string _executionPath = string.Empty;

		private string _licenseFile = string.Empty;

		private int _licenseCount;

		private List<string> _productKey;

		/// <summary>
		/// Per-segment values passed as the first argument to ProductLicense.CheckKeySegment.
		/// Entries 0-5 belong to the request key and come from LicenseLines. Entries 6-11 belong to
		/// the generated product key, so their order of insertion matters.
		/// </summary>
		private List<int> _line;

		/// <summary>
		/// Companion values to Line with the same index layout: 0-5 for the request key and 6-11
		/// for the product key. They are passed as the second argument to CheckKeySegment.
		/// </summary>
		private List<int> _inLine;

		private string[] _licenseLines;

		private bool _validRequestKey;

		private bool _validProductKey;

		private const int MaxLicenseCount = 3;

		private IContainer components;

		private Label labelProductKey;

		private TextBox textBoxProdKeyA;

		private TextBox textBoxComputerName;

		private Label labelComputerName;

		private TextBox textBoxComputerId;

		private Label labelComputerId;

		private Button buttonCancel;

		private Button buttonAddLIcense;

		private TextBox textBoxProdKeyB;

		private TextBox textBoxProdKeyC;

		private TextBox textBoxProdKeyD;

		private TextBox textBoxProdKeyE;

		private TextBox textBoxProdKeyF;

		private ListView listViewSystemInfo;

		private ColumnHeader SystemInfo;

		private ColumnHeader Value;

		private TextBox textBoxProdKeyFF;

		private TextBox textBoxProdKeyEE;

		private TextBox textBoxProdKeyDD;

		private TextBox textBoxProdKeyCC;

		private TextBox textBoxProdKeyBB;

		private TextBox textBoxProdKeyAA;

		private Label label1;

		private Label labelRequestFlag;

		private Label labelProductFlag;

		private Button buttonOK;

		/// <summary>
		/// Overwritten in Load with Application.StartupPath, so a value set by the caller does not
		/// survive. It is the folder handed to every ProductLicense instance.
		/// </summary>
		public string ExecutionPath { get; set; }

		/// <summary>
		/// A non-empty value makes Load open this file for read-only display instead of building a
		/// new license from LicenseLines.
		/// </summary>
		public string LicenseFile
		{
			get
			{
				return _licenseFile;
			}
			set
			{
				_licenseFile = value;
			}
		}

		/// <summary>
		/// Set only after LicenseFile_Create writes a file, so the caller can read it once the
		/// dialog closes.
		/// </summary>
		public string ComputerName { get; set; } = string.Empty;


		public string ComputerId { get; set; } = string.Empty;


		public string Action { get; set; } = string.Empty;


		public int LicenseCount
		{
			get
			{
				return _licenseCount;
			}
			set
			{
				_licenseCount = value;
			}
		}

		/// <summary>
		/// Supplied by the caller. Load disables creation once this reaches 3.
		/// </summary>
		public int LicenseSeatCount { get; set; }

		public List<int> Line
		{
			get
			{
				return _line;
			}
			set
			{
				_line = value;
			}
		}

		public List<int> InLine
		{
			get
			{
				return _inLine;
			}
			set
			{
				_inLine = value;
			}
		}

		/// <summary>
		/// The request's lines. SetupNewLicense reads indices 9 to 30, so a non-empty array needs
		/// at least 31 entries.
		/// </summary>
		public string[] LicenseLines { get; set; }

		/// <summary>
		/// Both flags start false and are set only by ValidateRequestKey and ValidateProductKey.
		/// The create buttons refuse to write until both are true.
		/// </summary>
		private bool ValidRequestKey { get; set; }

		private bool ValidProductKey { get; set; }

		public FormLicense()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before any button handler. It creates the Line and InLine lists that
		/// SetupNewLicense fills and the validators index.
		/// </summary>
		private void FormLicense_Load(object sender, EventArgs e)
		{
			string arg = "Maximum license seats has been met.";
			Line = new List<int>();
			InLine = new List<int>();
			SetIcon();
			ExecutionPath = Application.StartupPath;
			// A non-empty LicenseFile selects view mode. If DoesLicenseFileExist returns false, no
			// fields are filled and nothing else is set up.
			if (LicenseFile.Length > 0)
			{
				ProductLicense productLicense = new ProductLicense();
				if (productLicense.DoesLicenseFileExist(LicenseFile, out string[] licenseInfo))
				{
					// licenseInfo uses the written file layout, where the request key is at 11,
					// the product key at 21 and the system info at 14-20, not the request layout
					// of LicenseLines.
					SetRequestFormValues(licenseInfo);
					OSInfo_LoadFromLicense(licenseInfo);
					buttonCancel.Text = "Close";
					labelRequestFlag.Text = "Existing License File";
					labelRequestFlag.ForeColor = Color.Red;
					labelRequestFlag.Visible = true;
					buttonOK.Enabled = false;
					buttonAddLIcense.Enabled = false;
					FormActivation_Lock();
				}
			}
			else
			{
				SetupNewLicense();
				// The validators index Line and InLine directly, so SetupNewLicense has to have
				// added all twelve entries first. An invalid request key returns early and skips
				// the product-key and seat checks.
				if (!ValidateRequestKey())
				{
					return;
				}
				if (ValidateProductKey())
				{
					// Seat counts of 3 or more disable the create button after the product key
					// checks out.
					if (LicenseSeatCount >= 3)
					{
						buttonAddLIcense.Enabled = false;
						MessageBox.Show(arg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						buttonAddLIcense.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Only enumerates the embedded resource names of the executing assembly and discards the
		/// result. The form's icon is not changed here.
		/// </summary>
		private void SetIcon()
		{
			_ = Assembly.GetExecutingAssembly().GetManifestResourceNames();
		}

		/// <summary>
		/// Takes the computer name from index 9, the computer ID from 10, and the request key from
		/// 11 as six dash-separated parts. The six Line values come from 12-17, the six InLine
		/// values from 18-23, and the system info rows from 24-30. Each copied field is disabled.
		/// The request key must split into at least six parts or indexing throws.
		/// </summary>
		private void SetupNewLicense()
		{
			if (LicenseLines.Length == 0)
			{
				return;
			}
			textBoxComputerName.Text = LicenseLines[9];
			textBoxComputerName.Enabled = false;
			textBoxComputerId.Text = LicenseLines[10];
			textBoxComputerId.Enabled = false;
			string[] array = LicenseLines[11].Split('-');
			textBoxProdKeyA.Text = array[0];
			textBoxProdKeyA.Enabled = false;
			textBoxProdKeyB.Text = array[1];
			textBoxProdKeyB.Enabled = false;
			textBoxProdKeyC.Text = array[2];
			textBoxProdKeyC.Enabled = false;
			textBoxProdKeyD.Text = array[3];
			textBoxProdKeyD.Enabled = false;
			textBoxProdKeyE.Text = array[4];
			textBoxProdKeyE.Enabled = false;
			textBoxProdKeyF.Text = array[5];
			textBoxProdKeyF.Enabled = false;
			Line.Add(Convert.ToInt32(LicenseLines[12]));
			Line.Add(Convert.ToInt32(LicenseLines[13]));
			Line.Add(Convert.ToInt32(LicenseLines[14]));
			Line.Add(Convert.ToInt32(LicenseLines[15]));
			Line.Add(Convert.ToInt32(LicenseLines[16]));
			Line.Add(Convert.ToInt32(LicenseLines[17]));
			InLine.Add(Convert.ToInt32(LicenseLines[18]));
			InLine.Add(Convert.ToInt32(LicenseLines[19]));
			InLine.Add(Convert.ToInt32(LicenseLines[20]));
			InLine.Add(Convert.ToInt32(LicenseLines[21]));
			InLine.Add(Convert.ToInt32(LicenseLines[22]));
			InLine.Add(Convert.ToInt32(LicenseLines[23]));
			ListViewItem value = new ListViewItem(new string[2] { "Name", LicenseLines[24] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "OS", LicenseLines[25] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Manufacture", LicenseLines[26] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Build", LicenseLines[27] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Architecture", LicenseLines[28] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Serial No.", LicenseLines[29] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Version", LicenseLines[30] });
			listViewSystemInfo.Items.Add(value);
			// Runs last so the six generated product-key entries land at Line and InLine positions
			// 6-11, after the six request-key entries.
			setupProductLicense();
		}

		/// <summary>
		/// Each GenKeySeg call returns one segment's text and reports its two check values through
		/// out parameters. They are appended in box order AA to FF, and that order must match the
		/// indices ValidateProductKey uses.
		/// </summary>
		private void setupProductLicense()
		{
			ProductLicense productLicense = new ProductLicense();
			textBoxProdKeyAA.Text = productLicense.GenKeySeg(out int line, out int inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyAA.Enabled = false;
			textBoxProdKeyBB.Text = productLicense.GenKeySeg(out line, out inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyBB.Enabled = false;
			textBoxProdKeyCC.Text = productLicense.GenKeySeg(out line, out inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyCC.Enabled = false;
			textBoxProdKeyDD.Text = productLicense.GenKeySeg(out line, out inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyDD.Enabled = false;
			textBoxProdKeyEE.Text = productLicense.GenKeySeg(out line, out inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyEE.Enabled = false;
			textBoxProdKeyFF.Text = productLicense.GenKeySeg(out line, out inLine);
			Line.Add(line);
			InLine.Add(inLine);
			textBoxProdKeyFF.Enabled = false;
		}

		/// <summary>
		/// Checks boxes A-F against Line and InLine entries 0-5. All six segments are always
		/// checked, so one failure does not stop the rest. The result is stored in ValidRequestKey
		/// and shown in labelRequestFlag as a green "Valid" or a red "Invalid".
		/// </summary>
		private bool ValidateRequestKey()
		{
			bool result = true;
			string text = string.Empty;
			int[] array = Line.ToArray();
			int[] line = InLine.ToArray();
			ProductLicense productLicense = new ProductLicense(ExecutionPath, LicenseFile);
			if (!productLicense.CheckKeySegment(array[0], line[0], textBoxProdKeyA.Text))
			{
				result = false;
				text = "    - Segment 1" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[1], line[1], textBoxProdKeyB.Text))
			{
				result = false;
				text = text + "    - Segment 2" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[2], line[2], textBoxProdKeyC.Text))
			{
				result = false;
				text = text + "    - Segment 3" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[3], line[3], textBoxProdKeyD.Text))
			{
				result = false;
				text = text + "    - Segment 4" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[4], line[4], textBoxProdKeyE.Text))
			{
				result = false;
				text = text + "    - Segment 5" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[5], line[5], textBoxProdKeyF.Text))
			{
				result = false;
				text = text + "    - Segment 6" + Environment.NewLine;
			}
			if (!result)
			{
				labelRequestFlag.Text = "Invalid";
				labelRequestFlag.ForeColor = Color.Red;
				ValidRequestKey = false;
			}
			else
			{
				ValidRequestKey = true;
				labelRequestFlag.Text = "Valid";
				labelRequestFlag.ForeColor = Color.Green;
			}
			return result;
		}

		/// <summary>
		/// Same check as ValidateRequestKey, but it pairs boxes AA-FF with Line and InLine entries
		/// 6-11 and stores the outcome in ValidProductKey.
		/// </summary>
		private bool ValidateProductKey()
		{
			bool result = true;
			string text = string.Empty;
			int[] array = Line.ToArray();
			int[] line = InLine.ToArray();
			ProductLicense productLicense = new ProductLicense(ExecutionPath, LicenseFile);
			if (!productLicense.CheckKeySegment(array[6], line[6], textBoxProdKeyAA.Text))
			{
				result = false;
				text = "    - Segment 1" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[7], line[7], textBoxProdKeyBB.Text))
			{
				result = false;
				text = text + "    - Segment 2" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[8], line[8], textBoxProdKeyCC.Text))
			{
				result = false;
				text = text + "    - Segment 3" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[9], line[9], textBoxProdKeyDD.Text))
			{
				result = false;
				text = text + "    - Segment 4" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[10], line[10], textBoxProdKeyEE.Text))
			{
				result = false;
				text = text + "    - Segment 5" + Environment.NewLine;
			}
			if (!productLicense.CheckKeySegment(array[11], line[11], textBoxProdKeyFF.Text))
			{
				result = false;
				text = text + "    - Segment 6" + Environment.NewLine;
			}
			if (!result)
			{
				labelRequestFlag.Text = "Invalid";
				labelRequestFlag.ForeColor = Color.Red;
				ValidProductKey = false;
			}
			else
			{
				ValidProductKey = true;
				labelRequestFlag.Text = "Valid";
				labelRequestFlag.ForeColor = Color.Green;
			}
			return result;
		}

		private void ButtonAddLicense_Click(object sender, EventArgs e)
		{
			string text = "License file created successfully!";
			string text2 = "Maximum license limit (3) has been reached.";
			string text3 = "A license file cannot be created with an invalid Request key.";
			string text4 = "A license file cannot be created with an invalid Procuct key.";
			// Counts above 3 stop here before either key flag is read.
			if (LicenseSeatCount > 3)
			{
				MessageBox.Show(text2, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (ValidRequestKey)
			{
				if (ValidProductKey)
				{
					if (LicenseFile_Create())
					{
						MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						// Sets DialogResult to OK so a caller using ShowDialog can tell a file was
						// written.
						base.DialogResult = DialogResult.OK;
						Close();
					}
				}
				else
				{
					MessageBox.Show(text4, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(text3, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// The file is named after the computer ID box, for example ID "PC01" gives "PC01.lic" in
		/// ExecutionPath. A false return from LicenseFileWriteLine shows ProductLicense.Exception's
		/// message, and a thrown exception is caught and shown. In both cases the method returns
		/// false.
		/// </summary>
		private bool LicenseFile_Create()
		{
			bool result = false;
			string licenseFileName = textBoxComputerId.Text + ".lic";
			ProductLicense productLicense = new ProductLicense(ExecutionPath, licenseFileName);
			List<string> data = Create_LicenseList();
			try
			{
				if (productLicense.LicenseFileWriteLine(data))
				{
					result = true;
					// Name and ID are copied only on success, so the caller sees empty strings
					// after a failed attempt.
					ComputerName = textBoxComputerName.Text;
					ComputerId = textBoxComputerId.Text;
				}
				else
				{
					MessageBox.Show(productLicense.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return result;
		}

		/// <summary>
		/// Copies LicenseLines 0-11 as they are. At i == 12 it writes two lines instead: all twelve
		/// Line values and all twelve InLine values, each comma-joined. It then jumps i to 23, so
		/// the loop's increment resumes at 24 and copies 24-30. With the product key appended, the
		/// file has 22 lines: request key at 11, lists at 12-13, system info at 14-20, product key
		/// at 21. Line and InLine need twelve entries each.
		/// </summary>
		private List<string> Create_LicenseList()
		{
			List<string> list = new List<string>();
			int[] array = Line.ToArray();
			int[] array2 = InLine.ToArray();
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = textBoxProdKeyAA.Text + "-" + textBoxProdKeyBB.Text + "-" + textBoxProdKeyCC.Text + "-" + textBoxProdKeyDD.Text + "-" + textBoxProdKeyEE.Text + "-" + textBoxProdKeyFF.Text;
			for (int i = 0; i < 31; i++)
			{
				if (i == 12)
				{
					for (int j = 0; j < 12; j++)
					{
						text = text + array[j] + ",";
						text2 = text2 + array2[j] + ",";
					}
					// Drops the trailing comma from the last append. For example, "4,9," becomes
					// "4,9".
					list.Add(text.Substring(0, text.Length - 1));
					list.Add(text2.Substring(0, text2.Length - 1));
					i = 23;
				}
				else
				{
					list.Add(LicenseLines[i]);
				}
			}
			list.Add(text3);
			return list;
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			string text = "License file was not created.\n\nAre you sure you want to cancel?";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// In view mode nothing can be lost, so the form closes without asking.
			if (labelRequestFlag.Text == "Existing License File")
			{
				Close();
				return;
			}
			DialogResult dialogResult = MessageBox.Show(this, text, Application.ProductName, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
			if (dialogResult == DialogResult.Yes)
			{
				base.DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// The button is created hidden. The checks match ButtonAddLicense_Click, except that
		/// DialogResult is not set before closing.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			string text = "License file created successfully!";
			string text2 = "Maximum license limit (3) has been reached.";
			string text3 = "A license file cannot be created with an invalid Request key.";
			string text4 = "A license file cannot be created with an invalid Procuct key.";
			if (LicenseSeatCount > 3)
			{
				MessageBox.Show(text2, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				if (ValidRequestKey)
				{
					if (ValidProductKey)
					{
						if (LicenseFile_Create())
						{
							MessageBox.Show(text, Application.ProductName);
							Close();
						}
						return;
					}
					MessageBox.Show(text4, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				MessageBox.Show(text3, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Reads the written file layout: request key at 11, product key at 21, computer name at 9
		/// and ID at 10. Each key must split on '-' into at least six parts.
		/// </summary>
		private void SetRequestFormValues(string[] licenseInfo)
		{
			string[] array = licenseInfo[11].Split('-');
			textBoxProdKeyA.Text = array[0];
			textBoxProdKeyB.Text = array[1];
			textBoxProdKeyC.Text = array[2];
			textBoxProdKeyD.Text = array[3];
			textBoxProdKeyE.Text = array[4];
			textBoxProdKeyF.Text = array[5];
			array = licenseInfo[21].Split('-');
			textBoxProdKeyAA.Text = array[0];
			textBoxProdKeyBB.Text = array[1];
			textBoxProdKeyCC.Text = array[2];
			textBoxProdKeyDD.Text = array[3];
			textBoxProdKeyEE.Text = array[4];
			textBoxProdKeyFF.Text = array[5];
			textBoxComputerName.Text = licenseInfo[9];
			textBoxComputerId.Text = licenseInfo[10];
		}

		private void OSInfo_LoadFromLicense(string[] licenseInfo)
		{
			ListViewItem value = new ListViewItem(new string[2] { "Name", licenseInfo[14] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "OS", licenseInfo[15] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Manufacture", licenseInfo[16] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Build", licenseInfo[17] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Architecture", licenseInfo[18] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Serial No.", licenseInfo[19] });
			listViewSystemInfo.Items.Add(value);
			value = new ListViewItem(new string[2] { "Version", licenseInfo[20] });
			listViewSystemInfo.Items.Add(value);
		}

		private void FormActivation_Lock()
		{
			textBoxProdKeyA.Enabled = false;
			textBoxProdKeyB.Enabled = false;
			textBoxProdKeyC.Enabled = false;
			textBoxProdKeyD.Enabled = false;
			textBoxProdKeyE.Enabled = false;
			textBoxProdKeyF.Enabled = false;
			textBoxProdKeyAA.Enabled = false;
			textBoxProdKeyBB.Enabled = false;
			textBoxProdKeyCC.Enabled = false;
			textBoxProdKeyDD.Enabled = false;
			textBoxProdKeyEE.Enabled = false;
			textBoxProdKeyFF.Enabled = false;
			textBoxComputerName.Enabled = false;
			textBoxComputerId.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places every control and wires Load and the three button handlers. The
		/// request-key boxes take tab stops 1-6, followed by computer name and ID at 7-8.
		/// </summary>
		private void InitializeComponent()
		{
			labelProductKey = new Label();
			textBoxProdKeyA = new TextBox();
			textBoxComputerName = new TextBox();
			labelComputerName = new Label();
			textBoxComputerId = new TextBox();
			labelComputerId = new Label();
			buttonCancel = new Button();
			buttonAddLIcense = new Button();
			textBoxProdKeyB = new TextBox();
			textBoxProdKeyC = new TextBox();
			textBoxProdKeyD = new TextBox();
			textBoxProdKeyE = new TextBox();
			textBoxProdKeyF = new TextBox();
			listViewSystemInfo = new ListView();
			SystemInfo = new ColumnHeader();
			Value = new ColumnHeader();
			textBoxProdKeyFF = new TextBox();
			textBoxProdKeyEE = new TextBox();
			textBoxProdKeyDD = new TextBox();
			textBoxProdKeyCC = new TextBox();
			textBoxProdKeyBB = new TextBox();
			textBoxProdKeyAA = new TextBox();
			label1 = new Label();
			labelRequestFlag = new Label();
			labelProductFlag = new Label();
			buttonOK = new Button();
			SuspendLayout();
			labelProductKey.AutoSize = true;
			labelProductKey.Location = new Point(38, 23);
			labelProductKey.Name = "labelProductKey";
			labelProductKey.Size = new Size(74, 13);
			labelProductKey.TabIndex = 0;
			labelProductKey.Text = "Request Key :";
			textBoxProdKeyA.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyA.Location = new Point(35, 39);
			textBoxProdKeyA.Name = "textBoxProdKeyA";
			textBoxProdKeyA.Size = new Size(68, 22);
			textBoxProdKeyA.TabIndex = 1;
			textBoxProdKeyA.TextAlign = HorizontalAlignment.Center;
			textBoxComputerName.Location = new Point(36, 335);
			textBoxComputerName.Name = "textBoxComputerName";
			textBoxComputerName.Size = new Size(493, 20);
			textBoxComputerName.TabIndex = 7;
			labelComputerName.AutoSize = true;
			labelComputerName.Location = new Point(33, 318);
			labelComputerName.Name = "labelComputerName";
			labelComputerName.Size = new Size(89, 13);
			labelComputerName.TabIndex = 2;
			labelComputerName.Text = "Computer Name :";
			textBoxComputerId.Location = new Point(36, 379);
			textBoxComputerId.Name = "textBoxComputerId";
			textBoxComputerId.Size = new Size(493, 20);
			textBoxComputerId.TabIndex = 8;
			labelComputerId.AutoSize = true;
			labelComputerId.Location = new Point(33, 362);
			labelComputerId.Name = "labelComputerId";
			labelComputerId.Size = new Size(72, 13);
			labelComputerId.TabIndex = 4;
			labelComputerId.Text = "Computer ID :";
			buttonCancel.Location = new Point(454, 413);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 23);
			buttonCancel.TabIndex = 10;
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += ButtonCancel_Click;
			buttonAddLIcense.Location = new Point(321, 413);
			buttonAddLIcense.Name = "buttonAddLIcense";
			buttonAddLIcense.Size = new Size(111, 23);
			buttonAddLIcense.TabIndex = 9;
			buttonAddLIcense.Text = "Create License File";
			buttonAddLIcense.UseVisualStyleBackColor = true;
			buttonAddLIcense.Click += ButtonAddLicense_Click;
			textBoxProdKeyB.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyB.Location = new Point(120, 40);
			textBoxProdKeyB.Name = "textBoxProdKeyB";
			textBoxProdKeyB.Size = new Size(68, 22);
			textBoxProdKeyB.TabIndex = 2;
			textBoxProdKeyB.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyC.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyC.Location = new Point(205, 40);
			textBoxProdKeyC.Name = "textBoxProdKeyC";
			textBoxProdKeyC.Size = new Size(68, 22);
			textBoxProdKeyC.TabIndex = 3;
			textBoxProdKeyC.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyD.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyD.Location = new Point(290, 40);
			textBoxProdKeyD.Name = "textBoxProdKeyD";
			textBoxProdKeyD.Size = new Size(68, 22);
			textBoxProdKeyD.TabIndex = 4;
			textBoxProdKeyD.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyE.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyE.Location = new Point(375, 40);
			textBoxProdKeyE.Name = "textBoxProdKeyE";
			textBoxProdKeyE.Size = new Size(68, 22);
			textBoxProdKeyE.TabIndex = 5;
			textBoxProdKeyE.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyF.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyF.Location = new Point(455, 40);
			textBoxProdKeyF.Name = "textBoxProdKeyF";
			textBoxProdKeyF.Size = new Size(68, 22);
			textBoxProdKeyF.TabIndex = 6;
			textBoxProdKeyF.TextAlign = HorizontalAlignment.Center;
			listViewSystemInfo.BackColor = SystemColors.Window;
			listViewSystemInfo.Columns.AddRange(new ColumnHeader[2] { SystemInfo, Value });
			listViewSystemInfo.GridLines = true;
			listViewSystemInfo.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			listViewSystemInfo.Location = new Point(114, 76);
			listViewSystemInfo.Name = "listViewSystemInfo";
			listViewSystemInfo.Size = new Size(331, 176);
			listViewSystemInfo.TabIndex = 50;
			listViewSystemInfo.UseCompatibleStateImageBehavior = false;
			listViewSystemInfo.View = View.Details;
			SystemInfo.Text = "System";
			SystemInfo.Width = 90;
			Value.Text = "Information";
			Value.Width = 230;
			textBoxProdKeyFF.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyFF.Location = new Point(455, 282);
			textBoxProdKeyFF.Name = "textBoxProdKeyFF";
			textBoxProdKeyFF.Size = new Size(68, 22);
			textBoxProdKeyFF.TabIndex = 57;
			textBoxProdKeyFF.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyEE.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyEE.Location = new Point(375, 282);
			textBoxProdKeyEE.Name = "textBoxProdKeyEE";
			textBoxProdKeyEE.Size = new Size(68, 22);
			textBoxProdKeyEE.TabIndex = 56;
			textBoxProdKeyEE.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyDD.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyDD.Location = new Point(290, 282);
			textBoxProdKeyDD.Name = "textBoxProdKeyDD";
			textBoxProdKeyDD.Size = new Size(68, 22);
			textBoxProdKeyDD.TabIndex = 55;
			textBoxProdKeyDD.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyCC.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyCC.Location = new Point(205, 282);
			textBoxProdKeyCC.Name = "textBoxProdKeyCC";
			textBoxProdKeyCC.Size = new Size(68, 22);
			textBoxProdKeyCC.TabIndex = 54;
			textBoxProdKeyCC.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyBB.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyBB.Location = new Point(120, 282);
			textBoxProdKeyBB.Name = "textBoxProdKeyBB";
			textBoxProdKeyBB.Size = new Size(68, 22);
			textBoxProdKeyBB.TabIndex = 53;
			textBoxProdKeyBB.TextAlign = HorizontalAlignment.Center;
			textBoxProdKeyAA.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			textBoxProdKeyAA.Location = new Point(35, 282);
			textBoxProdKeyAA.Name = "textBoxProdKeyAA";
			textBoxProdKeyAA.Size = new Size(68, 22);
			textBoxProdKeyAA.TabIndex = 52;
			textBoxProdKeyAA.TextAlign = HorizontalAlignment.Center;
			label1.AutoSize = true;
			label1.Location = new Point(38, 266);
			label1.Name = "label1";
			label1.Size = new Size(71, 13);
			label1.TabIndex = 51;
			label1.Text = "Product Key :";
			labelRequestFlag.AutoSize = true;
			labelRequestFlag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelRequestFlag.ForeColor = Color.Green;
			labelRequestFlag.Location = new Point(110, 24);
			labelRequestFlag.Name = "labelRequestFlag";
			labelRequestFlag.Size = new Size(35, 13);
			labelRequestFlag.TabIndex = 58;
			labelRequestFlag.Text = "Valid";
			labelProductFlag.AutoSize = true;
			labelProductFlag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelProductFlag.ForeColor = Color.Green;
			labelProductFlag.Location = new Point(107, 266);
			labelProductFlag.Name = "labelProductFlag";
			labelProductFlag.Size = new Size(35, 13);
			labelProductFlag.TabIndex = 59;
			labelProductFlag.Text = "Valid";
			buttonOK.Location = new Point(82, 413);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(106, 23);
			buttonOK.TabIndex = 60;
			buttonOK.Text = "Create License File";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Visible = false;
			buttonOK.Click += ButtonOK_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(561, 457);
			base.Controls.Add(buttonOK);
			base.Controls.Add(labelProductFlag);
			base.Controls.Add(labelRequestFlag);
			base.Controls.Add(textBoxProdKeyFF);
			base.Controls.Add(textBoxProdKeyEE);
			base.Controls.Add(textBoxProdKeyDD);
			base.Controls.Add(textBoxProdKeyCC);
			base.Controls.Add(textBoxProdKeyBB);
			base.Controls.Add(textBoxProdKeyAA);
			base.Controls.Add(label1);
			base.Controls.Add(listViewSystemInfo);
			base.Controls.Add(textBoxProdKeyF);
			base.Controls.Add(textBoxProdKeyE);
			base.Controls.Add(textBoxProdKeyD);
			base.Controls.Add(textBoxProdKeyC);
			base.Controls.Add(textBoxProdKeyB);
			base.Controls.Add(buttonAddLIcense);
			base.Controls.Add(buttonCancel);
			base.Controls.Add(textBoxComputerId);
			base.Controls.Add(labelComputerId);
			base.Controls.Add(textBoxComputerName);
			base.Controls.Add(labelComputerName);
			base.Controls.Add(textBoxProdKeyA);
			base.Controls.Add(labelProductKey);
			base.Name = "FormLicense";
			Text = "License";
			base.Load += FormLicense_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
