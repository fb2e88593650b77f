/*
 * Keeps a customer list and the license seats attached to each customer, in a Windows Forms
 * window. On load it fills the state drop-down and the customer grid from CustomerList;
 * double-clicking a grid row copies that row into the edit fields and the seat list and switches
 * Action to "EDIT". The Action property and the text of labelAction together decide what Save,
 * Cancel and Import do, so SetFormAction runs after each change of Action. Importing reads a .lic
 * request file line by line, decodes each line with MonsterMashs.Decrypt, and checks it against
 * existing license files and company names. It then either adds a seat to the loaded customer or
 * creates a new customer and opens FormLicense to issue a seat. Edits are written back by turning
 * the whole grid into comma-separated text, while new customers and seats are appended or saved
 * through CustomerList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Text;
using System.Windows.Forms;
namespace NorreTro
{
	public partial class FormLicenseManager : Form
	{
		private IContainer components = null;

		private DataGridView dataGridViewCustomers;

		private Label labelCompanyName;

		private TextBox textBoxCompanyName;

		private GroupBox groupBoxCustomer;

		private Label labelLicenseSeats;

		private TextBox textBoxTelephone;

		private Label labelTelephone;

		private TextBox textBoxContactName;

		private Label labelContactName;

		private Label labelZipCode;

		private Label labelState;

		private TextBox textBoxZipCode;

		private ComboBox comboBoxState;

		private TextBox textBoxCity;

		private Label labelCity;

		private TextBox textBoxAddress;

		private Label labelAddress;

		private TextBox textBoxCountry;

		private Label labelCountry;

		private Label labelCustomerId;

		private Label labelCustId;

		private Button buttonSave;

		private Button buttonExportList;

		private Button buttonCancel;

		private Label labelAction;

		private TextBox textBoxEmail;

		private Label labelEmail;

		private Button buttonImport;

		private ListView listViewLicenseSeats;

		private ColumnHeader columnHeaderSeatName;

		private ColumnHeader columnHeaderSeatID;

		private Panel panel1;

		private ColumnHeader columnHeaderCustomerId;

		private ColumnHeader columnHeaderActiveFlag;

		private TextBox textBoxSearch;

		private Label labelSearch;

		private Button buttonSearch;

		private Button buttonSearchClear;

		private Label labelSeats;

		private TextBox textBoxSeats;

		private SaveFileDialog saveFileDialog1;

		private ContextMenuStrip licenseContextMenuStrip;

		private ToolStripMenuItem toolStripMenuActiveFlag;

		private ToolStripMenuItem toolStripMenuRequest;

		private ToolStripMenuItem toolStripMenuLicense;

		private Button buttonOpenRequestFile;

		/// <summary>
		/// Current mode of the form, set to "", "ADD" or "EDIT" here. Some checks compare it as is
		/// and others after ToUpper, so values are kept in upper case.
		/// </summary>
		private string Action
		{
			get;
			set;
		}

		/// <summary>
		/// Set from Application.StartupPath on load. It is the base folder for the customer file,
		/// the seat file, existing license files and the file dialogs.
		/// </summary>
		private string ExecutionDirectory
		{
			get;
			set;
		}

		/// <summary>
		/// Refreshed from CustomerList each time the customer file is loaded. GenerateCustomerId
		/// derives the next id from it.
		/// </summary>
		private List<string> CurrentCustomerIds
		{
			get;
			set;
		}

		/// <summary>
		/// To be set by the form to know what seats license
		/// to be used in license creation form.
		/// </summary>
		public int LicenseSeatCount
		{
			get;
			set;
		}

		private string _executionDirectory = string.Empty;

		private string _action = string.Empty;

		private List<string> _currentCustomerIds = new List<string>();

		public FormLicenseManager()
		{
			InitializeComponent();
		}

		private void FormLicenseManager_Load(object sender, EventArgs e)
		{
			string text = "The states file could not be loaded.";
			string text2 = "The customer file could not be loaded.";
			// The window is first sized to MaximumSize and then maximized.
			base.Size = base.MaximumSize;
			base.WindowState = FormWindowState.Maximized;
			Action = "";
			// Must be set before dgvCustomer_LoadCustomerFile, which reads the customer file from
			// this folder.
			ExecutionDirectory = Application.StartupPath;
			// A failed load only shows a message; the form still opens with whatever was bound.
			if (!LoadStates())
			{
				MessageBox.Show(text, Application.ProductName);
			}
			if (!dgvCustomer_LoadCustomerFile())
			{
				MessageBox.Show(text2, Application.ProductName);
			}
			// Column alignment of the seat list is applied before any seats are loaded, so later
			// reloads keep it.
			ListViewLicenseSeats_Format();
			SetFormAction();
		}

		/// <summary>
		/// Fills the edit fields with sample values. The state is chosen with FindString, which
		/// selects the first item whose display text starts with "MI", ignoring case, or clears the
		/// selection when none does.
		/// </summary>
		private void LoadTestRecord()
		{
			textBoxCompanyName.Text = "Example Company, Inc.";
			textBoxAddress.Text = "100 Sample Street";
			textBoxCity.Text = "Sampleton";
			comboBoxState.SelectedIndex = comboBoxState.FindString("MI");
			textBoxZipCode.Text = "12345";
			textBoxCountry.Text = "USA";
			textBoxContactName.Text = "Jane Doe";
			textBoxTelephone.Text = "555.555.0100";
			textBoxEmail.Text = "jane.doe@mail.example";
		}

		/// <summary>
		/// Asks WMI for processes with exactly this name and returns the owner of the first one
		/// whose GetOwner call succeeds, formatted as domain, backslash, user. Returns "NO OWNER"
		/// when no process matches or every GetOwner call fails.
		/// </summary>
		public string GetProcessOwner(string processName)
		{
			// Backslashes and double quotes are escaped so the name stays inside the quoted WQL
			// literal; for example my"app.exe becomes my\"app.exe. A null name is treated as
			// empty.
			string escapedName = (processName ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
			ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select * from Win32_Process Where Name = \"" + escapedName + "\"");
			foreach (ManagementObject item in managementObjectSearcher.Get())
			{
				string[] array = new string[2]
				{
				string.Empty,
				string.Empty
				};
				ManagementObject managementObject = item;
				object[] args = array;
				// GetOwner fills the two-element argument array with user at index 0 and domain at
				// index 1, and returns 0 on success.
				if (Convert.ToInt32(managementObject.InvokeMethod("GetOwner", args)) == 0)
				{
					return array[1] + "\\" + array[0];
				}
			}
			return "NO OWNER";
		}

		/// <summary>
		/// Joins a folder and a file name, adding a backslash only when the folder lacks one:
		/// "C:\data" and "a.csv" give "C:\data\a.csv", and "C:\data\" is left as is. An empty
		/// folder makes Substring throw ArgumentOutOfRangeException.
		/// </summary>
		private string ConditionFileName(string fileDirectory, string fileName)
		{
			string text = fileDirectory;
			if (text.Substring(text.Length - 1, 1) != "\\")
			{
				text += "\\";
			}
			return text + fileName;
		}

		/// <summary>
		/// Binds the table from CustomerList.LoadStates to the state combo, with Code as the stored
		/// value and State as the shown text. DropDownList stops free typing, so only listed codes
		/// can be chosen.
		/// </summary>
		private bool LoadStates()
		{
			bool result = false;
			CustomerList customerList = new CustomerList();
			DataSet dataSet = new DataSet();
			try
			{
				DataTable dataTable = customerList.LoadStates();
				dataSet.Tables.Add(dataTable);
				// The table must be named "States"; otherwise the indexer yields null and the
				// resulting exception is caught below.
				comboBoxState.DataSource = dataSet.Tables["States"].DefaultView;
				comboBoxState.ValueMember = "Code";
				comboBoxState.DisplayMember = "State";
				comboBoxState.BindingContext = base.BindingContext;
				comboBoxState.DropDownStyle = ComboBoxStyle.DropDownList;
				// Success needs more than one item, so a list with a single entry counts as a
				// failure and Load shows its own message as well.
				if (comboBoxState.Items.Count > 1)
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName);
			}
			return result;
		}

		/// <summary>
		/// Replaces the grid's data with a fresh copy of the customer file and refreshes
		/// CurrentCustomerIds. It is called after every save and import so the grid mirrors the
		/// file. Any exception is shown and gives false.
		/// </summary>
		private bool dgvCustomer_LoadCustomerFile()
		{
			bool result = false;
			CustomerList customerList = new CustomerList(ExecutionDirectory);
			try
			{
				DataTable dataTable = customerList.CustomerListFile_Load(ExecutionDirectory);
				CurrentCustomerIds = customerList.CurrentCustomerIds;
				dataGridViewCustomers.DataSource = dataTable;
				result = true;
				DataGridCustomers_Format();
				return result;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName);
				return result;
			}
		}

		/// <summary>
		/// Assumes at least eleven columns in the order used across this form: id, company,
		/// address, city, state, zip, country, contact, telephone, email, seats. Address, zip and
		/// seats are hidden. A file with fewer columns makes the index throw.
		/// </summary>
		private void DataGridCustomers_Format()
		{
			dataGridViewCustomers.Columns[0].Visible = true;
			dataGridViewCustomers.Columns[0].Width = 65;
			dataGridViewCustomers.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCustomers.Columns[1].Width = 180;
			dataGridViewCustomers.Columns[2].Visible = false;
			dataGridViewCustomers.Columns[4].Width = 50;
			dataGridViewCustomers.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCustomers.Columns[5].Visible = false;
			dataGridViewCustomers.Columns[6].Visible = true;
			dataGridViewCustomers.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCustomers.Columns[6].Width = 75;
			dataGridViewCustomers.Columns[7].Width = 115;
			dataGridViewCustomers.Columns[8].Visible = true;
			dataGridViewCustomers.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCustomers.Columns[9].Visible = true;
			dataGridViewCustomers.Columns[9].Width = 160;
			dataGridViewCustomers.Columns[10].Visible = false;
			dataGridViewCustomers.ScrollBars = ScrollBars.Both;
		}

		/// <summary>
		/// Maps Action to the label and the Save caption. Any other value, including "ADD" and "",
		/// hides the label and leaves the button caption unchanged.
		/// </summary>
		private void SetFormAction()
		{
			switch (Action)
			{
			case "IMPORT":
				labelAction.Text = "Action: Import";
				buttonSave.Text = "Import Request File";
				labelAction.Visible = true;
				break;
			case "EDIT":
				labelAction.Text = "Action: Edit";
				buttonSave.Text = "Save";
				labelAction.Visible = true;
				break;
			default:
				labelAction.Visible = false;
				break;
			}
		}

		/// <summary>
		/// Runs only when ValidateForm passes. The new-customer branch is chosen by the label text
		/// that LicenseRequest_Import sets, while the edit branch is chosen by Action.
		/// </summary>
		private void ButtonSave_Click(object sender, EventArgs e)
		{
			string text = string.Empty;
			if (ValidateForm())
			{
				if (labelAction.Text == "Action: Save new Customer")
				{
					// The new id is the highest loaded id plus one, so CurrentCustomerIds must be
					// current, which the last grid load ensures.
					labelCustomerId.Text = GenerateCustomerId();
					CustomerFile_AddCustomer();
					if (dgvCustomer_LoadCustomerFile())
					{
						text = "New customer record added sucessfully!\n\nDo you want to add a license?";
						if (MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							FormLicense formLicense = new FormLicense();
							formLicense.StartPosition = FormStartPosition.CenterParent;
							if (formLicense.ShowDialog(this) == DialogResult.OK)
							{
								string computerName = formLicense.ComputerName;
								string computerId = formLicense.ComputerId;
							}
						}
					}
					else
					{
						MessageBox.Show("An error occured loading customer file.", Application.ProductName);
					}
				}
				else if (Action == "EDIT")
				{
					dgvRow_Update();
					if (dgvCustomer_SaveToFile())
					{
						text = "Customer record updated successfully!";
					}
					else
					{
						MessageBox.Show("An error occured while saving customer file.", Application.ProductName);
					}
				}
				// Both branches end here: ClearCustomerForm resets Action to "ADD", and the grid
				// is reloaded before the message built above is shown.
				ClearCustomerForm();
				if (dgvCustomer_LoadCustomerFile())
				{
					MessageBox.Show(text, Application.ProductName);
				}
			}
		}

		/// <summary>
		/// Only the company name is required; a name of spaces passes because only the length is
		/// checked.
		/// </summary>
		private bool ValidateForm()
		{
			bool result = true;
			if (textBoxCompanyName.Text.Length == 0)
			{
				MessageBox.Show("A Company Name is required.");
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Converts each id with Convert.ToInt32 and returns the maximum plus one; an id that is
		/// not a number throws FormatException. For example, ids "1000", "1003" and "1001" give
		/// "1004", and an empty list gives "1000".
		/// </summary>
		private string GenerateCustomerId()
		{
			string result = string.Empty;
			int[] array = new int[CurrentCustomerIds.Count];
			int num = 0;
			foreach (string currentCustomerId in CurrentCustomerIds)
			{
				array[num] = Convert.ToInt32(currentCustomerId);
				num++;
			}
			if (array.Length != 0)
			{
				result = Convert.ToString(array.Max() + 1);
				return result;
			}
			result = "1000";
			return result;
		}

		/// <summary>
		/// Finds the grid row whose first cell equals the shown customer id and copies the edit
		/// fields into it. The grid is bound, so the change lands in the underlying DataTable that
		/// dgvCustomer_SaveToFile then writes.
		/// </summary>
		private bool dgvRow_Update()
		{
			bool result = false;
			DataGridViewRow dataGridViewRow = new DataGridViewRow();
			string text = string.Empty;
			foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
			{
				if (row.Cells[0].Value.ToString() == labelCustomerId.Text)
				{
					dataGridViewRow = row;
					break;
				}
			}
			// Checks the id again so the copy only happens when the loop found the customer.
			if (dataGridViewRow.Cells[0].Value.ToString() == labelCustomerId.Text)
			{
				foreach (ListViewItem item in listViewLicenseSeats.Items)
				{
					text = text + item.SubItems[0].Text + "," + item.SubItems[1].Text + ",";
				}
				if (text.Length > 0)
				{
					text = text.Substring(0, text.Length - 1);
				}
				dgvRow_SetFromFormValues(ref dataGridViewRow);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Writes all eleven fields of the Customer into the row matching the shown customer id,
		/// using labelCustomerId and not cR.CustomerId to find it. Returns true on the first match
		/// and false when none matches.
		/// </summary>
		private bool dgvCustomer_UpdateRow(Customer cR)
		{
			bool result = false;
			foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
			{
				if (row.Cells[0].Value.ToString() == labelCustomerId.Text)
				{
					row.Cells[0].Value = cR.CustomerId;
					row.Cells[1].Value = cR.CompanyName;
					row.Cells[2].Value = cR.Address;
					row.Cells[3].Value = cR.City;
					row.Cells[4].Value = cR.State;
					row.Cells[5].Value = cR.ZipCode;
					row.Cells[6].Value = cR.Country;
					row.Cells[7].Value = cR.ContactName;
					row.Cells[8].Value = cR.Telephone;
					row.Cells[9].Value = cR.Email;
					row.Cells[10].Value = cR.Seats;
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// The id cell is written only in "ADD" mode, so an edit never changes a customer's id. The
		/// state cell takes the combo's SelectedValue, which is the state code.
		/// </summary>
		private void dgvRow_SetFromFormValues(ref DataGridViewRow dgvRow)
		{
			if (Action == "ADD")
			{
				dgvRow.Cells[0].Value = labelCustomerId.Text;
			}
			dgvRow.Cells[1].Value = textBoxCompanyName.Text;
			dgvRow.Cells[2].Value = textBoxAddress.Text;
			dgvRow.Cells[3].Value = textBoxCity.Text;
			dgvRow.Cells[4].Value = comboBoxState.SelectedValue;
			dgvRow.Cells[5].Value = textBoxZipCode.Text;
			dgvRow.Cells[6].Value = textBoxCountry.Text;
			dgvRow.Cells[7].Value = textBoxContactName.Text;
			dgvRow.Cells[8].Value = textBoxTelephone.Text;
			dgvRow.Cells[9].Value = textBoxEmail.Text;
			dgvRow.Cells[10].Value = textBoxSeats.Text;
		}

		/// <summary>
		/// Builds one comma-separated line for a new customer and appends it to the customer file
		/// through CustomerList. Returns the result of that append.
		/// </summary>
		private bool CustomerFile_AddCustomer()
		{
			bool result = false;
			CustomerList customerList = new CustomerList();
			string text = ExecutionDirectory + "\\" + customerList.CustomerFile;
			string str = string.Empty;
			string empty = string.Empty;
			int num = 0;
			// Cloning the first row gives a row with the same cell layout without adding it to the
			// grid.
			DataGridViewRow dataGridViewRow = (DataGridViewRow)dataGridViewCustomers.Rows[0].Clone();
			dgvRow_SetFromFormValues(ref dataGridViewRow);
			// Cell 0 takes the new id and cells 1 to 9 follow, each with a trailing comma; the
			// loop stops at cell 10, so the seats value is not written. A null cell writes an
			// empty field, keeping the columns aligned.
			for (int i = 0; i < dataGridViewRow.Cells.Count; i++)
			{
				if (i == 0)
				{
					str = str + labelCustomerId.Text + ",";
					continue;
				}
				if (i == 10)
				{
					break;
				}
				if (dataGridViewRow.Cells[i].Value == null)
				{
					str += ",";
				}
				else
				{
					str = str + dataGridViewRow.Cells[i].Value.ToString() + ",";
				}
			}
			str += empty;
			num = (customerList.CustomerFile_AddLine(text, str) ? 1 : 0);
			if (num != 0)
			{
				result = true;
			}
			return result;
		}

		private bool dgvCustomer_Save()
		{
			bool result = false;
			for (int i = 0; i <= dataGridViewCustomers.Columns.Count; i++)
			{
			}
			return result;
		}

		/// <summary>
		/// Writes the whole grid back to the customer file: a header line from the column header
		/// texts, then one line per row. Commas inside values become "|" so that each field stays
		/// one column; SetRequestFormValues and the messages turn "|" back into commas when showing
		/// them.
		/// </summary>
		private bool dgvCustomer_SaveToFile()
		{
			StringBuilder stringBuilder = new StringBuilder();
			bool result = false;
			foreach (DataGridViewColumn column in dataGridViewCustomers.Columns)
			{
				stringBuilder.Append(column.HeaderText + ",");
			}
			// Drops the comma after the last header.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			stringBuilder.Append(Environment.NewLine);
			foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					// Tracks only whether the most recent cell had a value. A row stops at its
					// first null cell and then gets no line break, which keeps the grid's empty
					// entry row out of the file.
					result = false;
					if (cell.Value == null)
					{
						result = false;
						break;
					}
					stringBuilder.Append(cell.Value.ToString().Replace(",", "|") + ",");
					result = true;
				}
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
				if (result)
				{
					stringBuilder.Append(Environment.NewLine);
				}
			}
			CustomerList customerList = new CustomerList(ExecutionDirectory);
			// The result is whatever SaveCustomerList reports; the per-row flag above does not
			// affect it.
			return customerList.SaveCustomerList(stringBuilder);
		}

		/// <summary>
		/// Acts only while an import or an edit is shown. On Yes the form is cleared, which hides
		/// the label, and the label text is reset, so further Cancel clicks do nothing until a new
		/// edit or import starts.
		/// </summary>
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			switch (labelAction.Text)
			{
			case "Action: Import":
			case "Action: Edit":
				if (MessageBox.Show(this, "Any changes you've made will not saved!\n\nDo you want to continue?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
				{
					ClearCustomerForm();
					labelAction.Text = "Action: ";
				}
				break;
			}
		}

		/// <summary>
		/// Resets every field and the seat list, and returns the form to "ADD" mode. The state goes
		/// to the item starting with "-- State --", or to no selection when there is none.
		/// </summary>
		private void ClearCustomerForm()
		{
			labelCustomerId.Text = string.Empty;
			textBoxCompanyName.Text = string.Empty;
			textBoxAddress.Text = string.Empty;
			textBoxCity.Text = string.Empty;
			comboBoxState.SelectedIndex = comboBoxState.FindString("-- State --");
			textBoxZipCode.Text = string.Empty;
			textBoxCountry.Text = string.Empty;
			textBoxContactName.Text = string.Empty;
			textBoxTelephone.Text = string.Empty;
			textBoxEmail.Text = string.Empty;
			textBoxSeats.Text = string.Empty;
			listViewLicenseSeats.Items.Clear();
			Action = "ADD";
			SetFormAction();
		}

		private void ButtonExportList_Click(object sender, EventArgs e)
		{
			if (dataGridViewCustomer_Export(out var exportFile))
			{
				// Opens the written file with the program the shell associates with .txt files.
				Process.Start(exportFile);
			}
			else
			{
				MessageBox.Show("The export file could not be created.");
			}
		}

		/// <summary>
		/// Writes the visible grid rows to a text file chosen by the user. Returns false, with an
		/// empty path, when the dialog is cancelled.
		/// </summary>
		private bool dataGridViewCustomer_Export(out string exportFile)
		{
			bool result = false;
			StringBuilder stringBuilder = new StringBuilder();
			string text = string.Empty;
			string text2 = string.Empty;
			exportFile = string.Empty;
			foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
			{
				int num = 0;
				foreach (DataGridViewCell cell in row.Cells)
				{
					// A row whose first cell is null is skipped whole; this is the grid's empty
					// entry row.
					if (num == 0 && cell.Value == null)
					{
						break;
					}
					// Columns 0 to 9 are written as they are, a null value giving an empty field.
					// From column 10 on, a blank value is written as "0", so a customer with no
					// seats count exports "...,email,0".
					if (num < 10)
					{
						text = text + cell.Value?.ToString() + ",";
					}
					else
					{
						if (cell.Value.ToString().TrimEnd().Length == 0)
						{
							text += "0,";
							num++;
							continue;
						}
						text = text + cell.Value?.ToString() + ",";
					}
					num++;
				}
				// Removes the trailing comma and ends the line.
				if (text.ToString().Length > 0)
				{
					text = text.Substring(0, text.Length - 1);
					text += Environment.NewLine;
					stringBuilder.Append(text);
				}
				text = string.Empty;
			}
			saveFileDialog1.Title = "Customer List Export";
			saveFileDialog1.InitialDirectory = ExecutionDirectory;
			saveFileDialog1.FileName = "CustomerList_Export.txt";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				text2 = saveFileDialog1.FileName;
				// ".txt" is added unless the name already ends with it in any case: "list" becomes
				// "list.txt", while "list.TXT" is kept.
				if (!text2.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
				{
					text2 += ".txt";
				}
				File.WriteAllText(text2, stringBuilder.ToString());
				exportFile = text2;
				result = true;
			}
			return result;
		}


		private void DataGridViewCustomers_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Loads the double-clicked customer into the edit fields and switches to "EDIT". If a
		/// company name is already shown the user is asked first; any answer other than No clears
		/// the form. In every case the current row is then copied in.
		/// </summary>
		private void DataGridViewCustomers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			string text = "A customer record is currently loaded.\n\nDo you want to continue without saving your work?";
			if (textBoxCompanyName.Text.Length > 0 && MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) != DialogResult.No)
			{
				ClearCustomerForm();
			}
			DataGridViewRow currentRow = dataGridViewCustomers.CurrentRow;
			// Every cell of the current row needs a value: DBNull turns into an empty string, but
			// a null Value throws.
			labelCustomerId.Text = currentRow.Cells[0].Value.ToString();
			textBoxCompanyName.Text = currentRow.Cells[1].Value.ToString();
			textBoxAddress.Text = currentRow.Cells[2].Value.ToString();
			textBoxCity.Text = currentRow.Cells[3].Value.ToString();
			// The state is chosen by its code, matching the combo's ValueMember.
			comboBoxState.SelectedValue = currentRow.Cells[4].Value.ToString();
			textBoxZipCode.Text = currentRow.Cells[5].Value.ToString();
			textBoxCountry.Text = currentRow.Cells[6].Value.ToString();
			textBoxContactName.Text = currentRow.Cells[7].Value.ToString();
			textBoxTelephone.Text = currentRow.Cells[8].Value.ToString();
			textBoxEmail.Text = currentRow.Cells[9].Value.ToString();
			textBoxSeats.Text = currentRow.Cells[10].Value.ToString();
			LoadCustomer_LicenseSeats(labelCustomerId.Text);
			Action = "EDIT";
			SetFormAction();
		}

		/// <summary>
		/// Fills the seat list with this customer's seats from the seat file. The flag is
		/// normalised: "ACTIVE" in any case becomes "Active", and anything else, including empty,
		/// becomes "Inactive". Exceptions are shown in a message box.
		/// </summary>
		private bool LoadCustomer_LicenseSeats(string customerId)
		{
			listViewLicenseSeats.Items.Clear();
			bool result = false;
			CustomerList customerList = new CustomerList(ExecutionDirectory);
			string activeFlag = string.Empty;
			DataSet dataSet = new DataSet();
			try
			{
				DataTable dataTable = customerList.CustomerLicenseSeats_Load(ExecutionDirectory, customerId);
				dataSet.Tables.Add(dataTable);
				foreach (DataRow row in dataSet.Tables[0].Rows)
				{
					if (row["ActiveFlag"].ToString().ToUpper() == "ACTIVE")
					{
						activeFlag = "Active";
					}
					else
					{
						activeFlag = "Inactive";
					}
					ListViewLicenseSeats_AddLicenseSeat(row["CustomerId"].ToString(), activeFlag, row["ComputerName"].ToString(), row["ComputerId"].ToString());
				}
				ListViewLicenseSeats_Format();
				return result;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName);
				return result;
			}
		}

		/// <summary>
		/// Copies named columns of a DataRow into the edit fields. Email and seats are left
		/// untouched.
		/// </summary>
		private void LoadCustomerRecord(DataRow dr)
		{
			labelCustomerId.Text = dr["CustomerId"].ToString();
			textBoxCompanyName.Text = dr["CompanyName"].ToString();
			textBoxAddress.Text = dr["Address"].ToString();
			textBoxCity.Text = dr["City"].ToString();
			comboBoxState.FindString(dr["State"].ToString());
			textBoxZipCode.Text = dr["ZipCode"].ToString();
			textBoxTelephone.Text = dr["Telephone"].ToString();
			textBoxCountry.Text = dr["Country"].ToString();
			textBoxContactName.Text = dr["ContactName"].ToString();
		}

		/// <summary>
		/// Decides whether an import may start. In "EDIT" mode a customer id must be shown;
		/// otherwise the user is asked to create a new customer, and Yes switches to "ADD".
		/// </summary>
		private void ButtonImport_Click(object sender, EventArgs e)
		{
			string text = "Customer ID cannot be blank during edit!\n\n Please select a customer to edit.";
			List<string> decodedLicenseData = new List<string>();
			bool flag = false;
			string text2 = "No customer selected.\n\n Create a new customer?";
			if (Action.ToUpper() == "EDIT")
			{
				if (labelCustomerId.Text.Length > 0)
				{
					flag = true;
				}
				else
				{
					MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
				}
			}
			else if (MessageBox.Show(this, text2, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
			{
				flag = true;
				Action = "ADD";
			}
			// The chain short-circuits: the file is checked only if it was read and decoded, and
			// it is imported only if the check passed.
			if (flag && LicenseRequest_Read(ref decodedLicenseData) && CheckImportRequest(decodedLicenseData))
			{
				LicenseRequest_Import(ref decodedLicenseData);
			}
		}

		/// <summary>
		/// Lets the user pick a .lic request file, reads it, and decodes each line into the
		/// caller's list. Returns true only when a file was chosen and read. Exceptions from
		/// reading or decoding are shown and give false.
		/// </summary>
		private bool LicenseRequest_Read(ref List<string> decodedLicenseData)
		{
			bool result = false;
			List<string> list = new List<string>();
			// The label is switched before the dialog opens, so it reads "Action: Import" even
			// when the dialog is cancelled, and that changes what Cancel does.
			labelAction.Text = "Action: Import";
			labelAction.Visible = true;
			string text2 = ExecutionDirectory;
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				InitialDirectory = text2,
				FileName = Path.Combine(text2, "*.lic"),
				Title = "Browse for Request file...",
				CheckFileExists = true,
				CheckPathExists = true,
				DefaultExt = "lic",
				Filter = "License files (*.lic)|*.lic",
				FilterIndex = 2,
				RestoreDirectory = true,
				ReadOnlyChecked = true,
				ShowReadOnly = true
			};
			try
			{
				if (openFileDialog.ShowDialog() == DialogResult.OK && ReadLicenseFile(openFileDialog.FileName, ref list))
				{
					DecodeRequestData(list, ref decodedLicenseData);
					result = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
				return result;
			}
		}

		private bool CheckImportRequest(List<string> decodedLicenseData)
		{
			bool result = false;
			string text = "The license file \n\n '$LIC$' \n\n already exists.";
			string fileName = ExecutionDirectory + "\\" + decodedLicenseData[10] + ".lic";
			string text2 = "This Customer '$Name$' already exist.\n\nPlease search the grid before creating new customer.";
			string text3 = decodedLicenseData[3];
			string text4 = "The 'Company' on the file does not match!\n\n'$NAME1$' Existing Customer Name\n'$NAME2$' request file\n\nDo you want to continue import?".Replace("$NAME1$", textBoxCompanyName.Text.ToUpper()).Replace("$NAME2$", text3.ToUpper());
			// An existing license file blocks the import in every mode and is checked before
			// anything else.
			if (LicenseFileAlreadyExists(fileName))
			{
				text = text.Replace("$LIC$", decodedLicenseData[10] + ".lic");
				MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
			}
			else if (Action.ToUpper() == "ADD")
			{
				if (!CompanyNameAlreadyExist(text3))
				{
					result = true;
				}
				else
				{
					MessageBox.Show(text2.Replace("$Name$", text3), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
				}
			}
			else if (Action.ToUpper() == "EDIT")
			{
				// When editing, a differing company name only asks for confirmation; an equal one,
				// ignoring case, passes. Any mode other than "ADD" or "EDIT" returns false.
				if (textBoxCompanyName.Text.ToUpper() != text3.ToUpper())
				{
					if (MessageBox.Show(this, text4, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Applies a checked request. In "EDIT" it tries to add a seat to the shown customer. In
		/// "ADD" it first creates the customer record, then fills the form from the request and
		/// opens FormLicense for the first seat.
		/// </summary>
		private bool LicenseRequest_Import(ref List<string> decodedLicenseData)
		{
			bool result = false;
			string clearCompanyName = string.Empty;
			string config = "Three (3) license limit per customer has been meet.";
			string config2 = "The new customer '$COMPANY_NAME$' was created sucessfully!\n\nPlease wait while license seat is added...";
			labelAction.Text = "Action: Import";
			labelAction.Visible = true;
			if (Action.ToUpper() == "EDIT")
			{
				Customer customer = new Customer();
				customer.CustomerId = labelCustomerId.Text;
				// The seat limit compares the listed seats with the number in textBoxSeats; with
				// "2", one or two listed seats pass and three show the limit message. An empty or
				// non-numeric seats box makes Convert.ToInt32 throw.
				if (listViewLicenseSeats.Items.Count <= Convert.ToInt32(textBoxSeats.Text))
				{
					if (FormLicense_Open(decodedLicenseData.ToArray(), ref customer))
					{
						dgvCustomer_UpdateRow(customer);
						labelAction.Text = "Action: Save existing Customer";
						if (dgvCustomer_SaveToFile() && dgvCustomer_LoadCustomerFile())
						{
							MessageBox.Show("Customer license seat added successfully!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return result;
						}
					}
				}
				else
				{
					MessageBox.Show(config, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return result;
			}
			// The customer record is written before the license dialog opens, so the customer
			// stays in the file even if that dialog is cancelled.
			if (Action == "ADD" && CustomerList_NewRecord(decodedLicenseData, out var newCustomerId))
			{
				// Restores commas that were stored as "|" so the company name reads normally in
				// the message.
				clearCompanyName = decodedLicenseData[3].Replace("|", ",");
				MessageBox.Show(config2.Replace("$COMPANY_NAME$", clearCompanyName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
				if (dgvCustomer_LoadCustomerFile())
				{
					Customer customer2 = new Customer();
					customer2.CustomerId = newCustomerId;
					string[] license = SetRequestFormValues(decodedLicenseData);
					if (FormLicense_Open(license, ref customer2))
					{
						labelAction.Text = "Action: Save new Customer";
						labelCustomerId.Text = customer2.CustomerId;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// File.Exists gives false both for a missing file and for a path that cannot be checked,
		/// such as an invalid name or one without access.
		/// </summary>
		private bool LicenseFileAlreadyExists(string licenseFileName)
		{
			bool result = false;
			if (File.Exists(licenseFileName))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Looks for grid rows with the same company name, ignoring case and skipping rows with no
		/// name, and asks once for each match. The last match answered Yes is returned in dgvRow.
		/// </summary>
		private bool DoesCompanyNameAlreadyExist(string companyName, out DataGridViewRow dgvRow)
		{
			bool result = false;
			string text = "This Customer Name '$Name$' already exist.\r\nDo you want to add another seat to an the existing customer or create a new one?";
			dgvRow = new DataGridViewRow();
			foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
			{
				if (row.Cells[1].Value != null && row.Cells[1].Value.ToString().ToUpper() == companyName.ToUpper() && MessageBox.Show(text.Replace("$Name$", companyName), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
				{
					result = true;
					dgvRow = row;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the customer file again, not the grid, and compares column 1 with the name,
		/// ignoring case. Exceptions from loading are not caught here.
		/// </summary>
		private bool CompanyNameAlreadyExist(string companyName)
		{
			bool result = false;
			CustomerList customerList = new CustomerList(ExecutionDirectory);
			DataTable dataTable = customerList.CustomerListFile_Load(ExecutionDirectory);
			{
				foreach (DataRow row in dataTable.Rows)
				{
					if (row[1].ToString().ToUpper() == companyName.ToUpper())
					{
						result = true;
						break;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Appends every line of the file, read as UTF-8, to the caller's list. Errors opening or
		/// reading the file go up to LicenseRequest_Read's catch.
		/// </summary>
		private bool ReadLicenseFile(string fileName, ref List<string> licenseData)
		{
			bool result = false;
			using (StreamReader streamReader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.UTF8))
			{
				string text;
				while ((text = streamReader.ReadLine()) != null)
				{
					licenseData.Add(text);
				}
				result = true;
				return result;
			}
		}

		/// <summary>
		/// Adds one decoded line per input line, in the same order, so each index in the decoded
		/// list matches a line of the request file.
		/// </summary>
		private bool DecodeRequestData(List<string> licenseData, ref List<string> clearLines)
		{
			foreach (string licenseDatum in licenseData)
			{
				clearLines.Add(MonsterMashs.Decrypt(licenseDatum, useHashing: true));
			}
			return true;
		}

		/// <summary>
		/// Loads the customer table, takes the next id from the same CustomerList, adds a record
		/// built from the decoded lines, and saves the loaded table. It returns true whenever no
		/// exception is thrown.
		/// </summary>
		private bool CustomerList_NewRecord(List<string> decodedLicenseData, out string newCustomerId)
		{
			CustomerList customerList = new CustomerList();
			DataTable customerListDataTable = customerList.CustomerListFile_Load(ExecutionDirectory);
			string text = customerList.CustomerID_Next();
			customerList.CustomerList_NewRecord(decodedLicenseData, text);
			customerList.CustomerList_Save(customerListDataTable);
			bool result = true;
			newCustomerId = text;
			return result;
		}

		/// <summary>
		/// Maps decoded request lines onto the edit fields: 0 contact, 1 telephone, 2 email, 3
		/// company, 4 address, 5 city, 6 state code, 7 zip, 8 country. Every field but the state
		/// has "|" turned back into commas, and seats start at "0". The raw array is returned
		/// unchanged.
		/// </summary>
		private string[] SetRequestFormValues(List<string> clearLines)
		{
			string[] array = clearLines.ToArray();
			textBoxContactName.Text = array[0].Replace("|", ",");
			textBoxTelephone.Text = array[1].Replace("|", ",");
			textBoxEmail.Text = array[2].Replace("|", ",");
			textBoxCompanyName.Text = array[3].Replace("|", ",");
			textBoxAddress.Text = array[4].Replace("|", ",");
			textBoxCity.Text = array[5].Replace("|", ",");
			comboBoxState.SelectedValue = array[6];
			textBoxZipCode.Text = array[7].Replace("|", ",");
			textBoxCountry.Text = array[8].Replace("|", ",");
			textBoxSeats.Text = "0";
			return array;
		}

		/// <summary>
		/// Joins every cell of a row with the separator, treating null as empty; cells "1000", null
		/// and "MI" with "," give "1000,,MI".
		/// </summary>
		public static string Format(DataGridViewRow row, string separator)
		{
			string[] array = new string[row.Cells.Count];
			for (int i = 0; i < row.Cells.Count; i++)
			{
				array[i] = row.Cells[i].Value?.ToString() ?? "";
			}
			return string.Join(separator, array);
		}

		/// <summary>
		/// Returns each cell's text in column order; a cell with a null Value throws.
		/// </summary>
		public string[] customerInfo(DataGridViewRow dgvRow)
		{
			string[] array = new string[dgvRow.Cells.Count];
			for (int i = 0; i < dgvRow.Cells.Count; i++)
			{
				array[i] = dgvRow.Cells[i].Value.ToString();
			}
			return array;
		}

		/// <summary>
		/// Opens FormLicense in "ADD" mode with the request lines and the current seat count. On OK
		/// it records the new computer as an Active seat for cR.CustomerId and reloads the seat
		/// list. On Cancel it clears the whole form, which returns it to "ADD"; other results
		/// change nothing.
		/// </summary>
		private bool FormLicense_Open(string[] license, ref Customer cR)
		{
			bool result = false;
			string config = "The license file...\n\n'$COMPUTERID$.lic$'\n\n for return to...\n\n'$COMPANY_NAME$'\n\nwas created successfully!\n\n";
			FormLicense formLicense = new FormLicense();
			formLicense.LicenseSeatCount = listViewLicenseSeats.Items.Count;
			formLicense.Action = "ADD";
			formLicense.LicenseLines = license;
			formLicense.StartPosition = FormStartPosition.CenterParent;
			DialogResult dialogResult = formLicense.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				if (LicenseSeat_NewRecord(cR.CustomerId, "Active", formLicense.ComputerName, formLicense.ComputerId))
				{
					string text = textBoxCompanyName.Text.Replace("|", ",");
					config = config.Replace("$COMPUTERID$", formLicense.ComputerId).Replace("$COMPANY_NAME$", text);
					MessageBox.Show(config, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
					LoadCustomer_LicenseSeats(cR.CustomerId);
					return result;
				}
				MessageBox.Show("", Application.ProductName);
				return result;
			}
			if (dialogResult == DialogResult.Cancel)
			{
				ClearCustomerForm();
			}
			return result;
		}

		/// <summary>
		/// The four subitems must stay in this order: customer id, flag, computer name, computer
		/// id. The context-menu handlers read them by these positions.
		/// </summary>
		private bool ListViewLicenseSeats_AddLicenseSeat(string customerId, string activeFlag, string computerName, string computerId)
		{
			ListViewItem value = new ListViewItem(new string[4]
			{
			customerId,
			activeFlag,
			computerName,
			computerId
			});
			listViewLicenseSeats.Items.Add(value);
			return true;
		}

		/// <summary>
		/// Assumes the four seat columns already exist in the list view.
		/// </summary>
		private void ListViewLicenseSeats_Format()
		{
			listViewLicenseSeats.Columns[0].TextAlign = HorizontalAlignment.Center;
			listViewLicenseSeats.Columns[1].TextAlign = HorizontalAlignment.Center;
			listViewLicenseSeats.Columns[2].TextAlign = HorizontalAlignment.Left;
			listViewLicenseSeats.Columns[2].Width = 145;
			listViewLicenseSeats.Columns[3].TextAlign = HorizontalAlignment.Left;
			listViewLicenseSeats.Columns[3].Width = 200;
		}

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			CustomerList_Search();
		}

		/// <summary>
		/// Selects grid rows whose company name contains the search text, ignoring case; each match
		/// becomes the current cell, so the last match ends current. The loop stops at the first
		/// row with no company, which is the empty entry row. An empty search text matches every
		/// row, because IndexOf of an empty string returns 0.
		/// </summary>
		private bool CustomerList_Search()
		{
			bool result = false;
			string text = textBoxSearch.Text;
			try
			{
				foreach (DataGridViewRow row in dataGridViewCustomers.Rows)
				{
					if (row.Cells[1].Value == null)
					{
						break;
					}
					if (row.Cells[1].Value.ToString().ToUpper().IndexOf(text.ToUpper(), 0) != -1)
					{
						dataGridViewCustomers.CurrentCell = row.Cells[1];
						dataGridViewCustomers.Rows[row.Index].Selected = true;
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading customer file: " + ex.Message, Application.ProductName);
			}
			return result;
		}

		private void buttonSearchClear_Click(object sender, EventArgs e)
		{
			// Clearing the box fires TextChanged, which searches with empty text and selects every
			// row; the selection is cleared afterwards, so this order matters.
			textBoxSearch.Text = string.Empty;
			dataGridViewCustomers.ClearSelection();
		}

		/// <summary>
		/// Creates new License Seat
		/// </summary>
		/// <param name="customerId">The customer's id</param>
		/// <param name="activeFlag">The activeFlag</param>
		/// <param name="computerName">The computer's name</param>
		/// <param name="computerId">The computer's id</param>
		private bool LicenseSeat_NewRecord(string customerId, string activeFlag, string computerName, string computerId)
		{
			CustomerList customerList = new CustomerList();
			// Loads the seats of all customers, adds the new seat through the same CustomerList,
			// and saves the whole table back. It returns true whenever no exception is thrown.
			DataTable licenseSeatDataTable = customerList.LicenseSeat_LoadAll(ExecutionDirectory);
			customerList.CustomerLicenseSeat_NewRecord(customerId, activeFlag, computerName, computerId);
			customerList.CustomerLicenseSeats_Save(licenseSeatDataTable);
			return true;
		}

		private void ListViewLicenseSeats_MouseClick(object sender, MouseEventArgs e)
		{
			// The menu opens only on a right click that lands on the focused seat, so menu actions
			// always have a seat to work on.
			if (e.Button == MouseButtons.Right && listViewLicenseSeats.FocusedItem != null && listViewLicenseSeats.FocusedItem.Bounds.Contains(e.Location))
			{
				licenseContextMenuStrip.Show(Cursor.Position);
			}
		}

		/// <summary>
		/// Toggles the first selected seat: "Active" becomes "Inactive", and any other flag becomes
		/// "Active". The seat file is rewritten and the list reloaded, so the list shows the stored
		/// value.
		/// </summary>
		private void ToolStripMenuActiveFlag_Click(object sender, EventArgs e)
		{
			string text = string.Empty;
			string flag = string.Empty;
			string computerName = string.Empty;
			string computerId = string.Empty;
			if (listViewLicenseSeats.SelectedItems.Count <= 0)
			{
				return;
			}
			ListViewItem listViewItem = listViewLicenseSeats.SelectedItems[0];
			text = listViewItem.SubItems[0].Text;
			computerName = listViewItem.SubItems[2].Text;
			computerId = listViewItem.SubItems[3].Text;
			if (listViewItem.SubItems[1].Text == "Active")
			{
				flag = "Inactive";
			}
			else
			{
				flag = "Active";
			}
			CustomerLicenseSeat_FlagUpdate(text, computerName, computerId, flag);
			LoadCustomer_LicenseSeats(text);
		}

		private void ToolStripMenuRequest_Click(object sender, EventArgs e)
		{
			string fileName = string.Empty;
			if (listViewLicenseSeats.SelectedItems.Count <= 0)
			{
				return;
			}
			ListViewItem listViewItem = listViewLicenseSeats.SelectedItems[0];
			// The request file name is the computer name column plus ".lic", while
			// ToolStripMenuLicense_Click uses the computer id column.
			fileName = listViewItem.SubItems[2].Text + ".lic";
			FormActivation formActivation = new FormActivation();
			formActivation.StartPosition = FormStartPosition.CenterParent;
			formActivation.LicenseFile = fileName;
			formActivation.ShowDialog();
			formActivation.BringToFront();
		}

		private void ToolStripMenuLicense_Click(object sender, EventArgs e)
		{
			string fileName = string.Empty;
			if (listViewLicenseSeats.SelectedItems.Count <= 0)
			{
				return;
			}
			ListViewItem listViewItem = listViewLicenseSeats.SelectedItems[0];
			fileName = listViewItem.SubItems[3].Text + ".lic";
			FormLicense formLicense = new FormLicense();
			formLicense.StartPosition = FormStartPosition.CenterParent;
			formLicense.LicenseFile = fileName;
			formLicense.ShowDialog();
			formLicense.BringToFront();
		}

		/// <summary>
		/// Sets the flag on every seat row whose customer id, computer name and computer id
		/// (columns 0, 2 and 3) all match, saves the whole seat table, and returns it.
		/// </summary>
		private DataTable CustomerLicenseSeat_FlagUpdate(string customerId, string computerName, string computerId, string activeFlag)
		{
			CustomerList customerList = new CustomerList(ExecutionDirectory);
			DataTable dataTable = customerList.LicenseSeat_LoadAll(ExecutionDirectory);
			DataSet dataSet = new DataSet();
			dataSet.Tables.Add(dataTable);
			foreach (DataRow row in dataSet.Tables[0].Rows)
			{
				if (row[0].ToString() == customerId && row[2].ToString() == computerName && row[3].ToString() == computerId)
				{
					row[1] = activeFlag;
				}
			}
			customerList.CustomerLicenseSeats_Save(dataTable);
			return dataTable;
		}

		private void TextBoxSearch_TextChanged(object sender, EventArgs e)
		{
			// Runs the search on every keystroke, so the selection follows the text as it is
			// typed.
			CustomerList_Search();
		}

		private void buttonOpenRequestFile_Click(object sender, EventArgs e)
		{
			string text = ExecutionDirectory;
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				InitialDirectory = text,
				FileName = Path.Combine(text, "*.lic*"),
				Title = "Browse for Request file...",
				CheckFileExists = true,
				CheckPathExists = true,
				DefaultExt = "lic",
				Filter = "License files (*.lic)|*.lic",
				FilterIndex = 2,
				RestoreDirectory = true,
				ReadOnlyChecked = true,
				ShowReadOnly = true
			};
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				FormActivation formActivation = new FormActivation();
				formActivation.StartPosition = FormStartPosition.CenterParent;
				// SafeFileName holds only the file name, without its folder.
				formActivation.LicenseFile = openFileDialog.SafeFileName;
				formActivation.ShowDialog();
				formActivation.BringToFront();
			}
		}
	}
}
