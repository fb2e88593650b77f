/*
 * Loads, edits and saves two comma-separated data files, a customer list and a license-seat list,
 * as ADO.NET DataTables, and reads a States list from an embedded resource. Each load method turns
 * the header line into columns and every later line into a row. The customer load also collects
 * each record's first field into CurrentCustomerIds, which CustomerID_Next uses to pick the next
 * ID. The loaded tables stay in _customerListDT and _allLicenseSeats_DT, so the two NewRecord
 * methods need their load to run first. The save methods write a table back as a header line plus
 * comma-joined rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace NorreTro
{
    class CustomerList
    {
        #region Class Properties

        /// <summary>
        /// Folder that load and save paths are built from; it stays empty under the parameterless
        /// constructor until the property is set.
        /// </summary>
        private string _executionDirectory = string.Empty;
        /// <summary>
        /// File name joined to a folder in CustomerListFile_Load and both SaveCustomerList
        /// overloads, but used on its own by CustomerList_Save.
        /// </summary>
        private string _customerFile = Constant.CustomerListFile;
        /// <summary>
        /// Filled by CreateCustomerDataTable and read by CustomerID_Next. Loading does not clear
        /// it, so a second load adds the same IDs again, which leaves the maximum unchanged.
        /// </summary>
        private List<string> _currentCustomerIds = new List<string>();

        public string ExecutionDirectory
        {
            get { return _executionDirectory; }
            set { _executionDirectory = value; }
        }

        public string CustomerFile
        {
            get { return _customerFile; }
            set { _customerFile = value; }
        }

        public List<string> CurrentCustomerIds
        {
            get { return _currentCustomerIds; }
            set { _currentCustomerIds = value; }
        }

        #endregion

        #region Properties for .NET Environment Version 2


        /// <summary>
        /// Same table that CustomerListFile_Load builds; it is null until a load or a set, and
        /// CustomerList_NewRecord calls NewRow on it.
        /// </summary>
        public DataTable CustomerListDT
        {
            get { return _customerListDT; }
            set
            {
                _customerListDT = value;
            }
        }

        /// <summary>
        /// Exposes the seat table cached by LicenseSeat_LoadAll, which
        /// CustomerLicenseSeat_NewRecord appends to.
        /// </summary>
        public DataTable CustomerLicenseSeats_FileLoad
        {
            get { return _allLicenseSeats_DT; }
            set
            {
                _allLicenseSeats_DT = value;
            }
        }

        private DataTable _customerListDT;
        private DataTable _allLicenseSeats_DT;
        /// <summary>
        /// Seat file name, joined to a folder when loading but used on its own by
        /// CustomerLicenseSeats_Save.
        /// </summary>
        string _customerLicenseSeatFile = Constant.LicenseSeatsFile;

        /// <summary>
        /// Set to the message text just before CustomerListFile_Load throws, so callers can read it
        /// after catching.
        /// </summary>
        public string ExceptionMessage { get; set; }
        #endregion

        #region Class Constructors

        // Default.
        public CustomerList()
        {
        }

        // Class contructor
        public CustomerList(string filePath)
        {
            this.ExecutionDirectory = filePath;
        }
        #endregion


        /// <summary>
        /// Provide the next ascending customer Id number based on the existing Customer file.
        /// </summary>
        /// <returns></returns>
        public string CustomerID_Next()
        {
            // Relies on CurrentCustomerIds, which only a customer load or the setter fills, so
            // call CustomerListFile_Load first or the result is 1000.
            string nextCustomerId = string.Empty;
            int[] currenCustomerIds = new int[CurrentCustomerIds.Count];
            int indx = 0;

            // An empty list gives the starting ID 1000. Otherwise the IDs are parsed as integers
            // and the largest plus one is returned, e.g. 1000, 1004 and 1002 give 1005.
            if (CurrentCustomerIds.Count == 0)
            {
                nextCustomerId = "1000";
            }
            else
            {
                foreach (string id in CurrentCustomerIds)
                {
                    // A non-numeric ID makes Convert.ToInt32 throw FormatException, so every
                    // stored first field must be a whole number.
                    currenCustomerIds[indx] = Convert.ToInt32(id);
                    indx++;
                }
                nextCustomerId = Convert.ToString(currenCustomerIds.Max() + 1);
            }
            return nextCustomerId;
        }

        /// <summary>
        /// Read the Customer file and convert the records into a Data Table type.
        /// </summary>
        /// <param name="executionDirectory"></param>
        /// <returns>Results Data Table</returns>
        public DataTable CustomerListFile_Load(string executionDirectory)
        {
            // A new table on each call; the one held by CustomerListDT is dropped, along with any
            // rows CustomerList_NewRecord added that were not yet saved.
            _customerListDT = new DataTable();
            List<string> customerId = new List<string>();

            // The folder comes from the argument rather than ExecutionDirectory, and the name
            // comes from _customerFile.
            using (StreamReader sr = new StreamReader(executionDirectory + "\\" + _customerFile))
            {
                // The first line must hold exactly 11 comma-separated column names. On an empty
                // file ReadLine returns null and the Split call throws NullReferenceException.
                string[] headers = sr.ReadLine().Split(',');
                if (headers.Length != 11)
                {
                    ExceptionMessage = "Invalid header count found in the customer list.".Replace("$HeaderCount$", headers.Length.ToString());
                    throw new Exception(ExceptionMessage);
                }
                // Columns take the header text as names in file order, so later code can address
                // them by name or by position.
                foreach (string header in headers)
                {
                    _customerListDT.Columns.Add(header);
                }
                string strCustomerRecord = string.Empty;
                while ((strCustomerRecord = sr.ReadLine()) != null)
                {
                    DataRow dr = _customerListDT.NewRow();
                    // Splitting happens before the pipe step, so a pipe stands for a comma inside
                    // a field without adding a field: "a|b" becomes "a,b".
                    string[] customerRecord = strCustomerRecord.Split(',');
                    for (int i = 0; i < customerRecord.Length; i++)
                    {
                        if (customerRecord[i].Contains("|"))
                        {
                            customerRecord[i] = customerRecord[i].Replace("|", ",");
                        }
                    }
                    // Eleven fields are taken as they are. Twelve are repaired by joining fields 1
                    // and 2 with ", " into field 1 and shifting fields 3 to 11 down one place. Any
                    // other count, including a blank line, throws with the record's first field in
                    // the message.
                    if (customerRecord.Length != 11)
                    {
                        if (customerRecord.Length == 12)
                        {
                            // For 1001,Acme,Inc,... the new field 1 is "Acme, Inc" and the new
                            // field 2 is the old field 3.
                            string[] correctedRecord = new string[11];
                            Array.Copy(customerRecord, 0, correctedRecord, 0, 1);
                            correctedRecord[1] = customerRecord[1] + ", " + customerRecord[2];
                            Array.Copy(customerRecord, 3, correctedRecord, 2, 9);
                            _customerListDT.Rows.Add(CreateCustomerDataTable(correctedRecord, ref dr));
                        }
                        else
                        {
                            ExceptionMessage = "Error loading record Customer ID: $CustomerID$.".Replace("$CustomerID$", customerRecord[0]);
                            throw new Exception(ExceptionMessage);
                        }
                    }
                    else
                    {
                        _customerListDT.Rows.Add(CreateCustomerDataTable(customerRecord, ref dr));
                    }
                }                
            }
            return _customerListDT;
        }

        /// <summary>
        /// Transfer the fields to the Data Row and then add the record to the Data Table
        /// </summary>
        /// <param name="customerRecord"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public DataRow CreateCustomerDataTable(string[] customerRecord, ref DataRow dr)
        {
            // Copies fields by position, so the row's table needs at least as many columns as the
            // array has fields; a longer array makes the indexer throw.
            for (int i = 0; i < customerRecord.Length; i++)
            {
                if(i ==0 && customerRecord[i].Length > 0)
                {
                    // Only the first field, and only when it is not empty, is recorded as a
                    // customer ID; this is the list CustomerID_Next reads.
                    CurrentCustomerIds.Add(customerRecord[i]);
                }
                dr[i] = customerRecord[i];
            }
            // The row is returned rather than added; callers add it to the table.
            return dr;
        }

        /// <summary>
        /// Load the license seat file.
        /// </summary>
        /// <param name="executionDirectory"></param>
        /// <returns></returns>
        public DataTable LicenseSeat_LoadAll(string executionDirectory)
        {
            // Replaces the cached seat table on each call, discarding rows that
            // CustomerLicenseSeat_NewRecord added and that were not yet saved.
            _allLicenseSeats_DT = new DataTable();
            using (StreamReader sr = new StreamReader(executionDirectory + "\\" + _customerLicenseSeatFile))
            {
                // There is no header count check here, unlike the customer load; the header alone
                // decides the columns.
                string[] headers = sr.ReadLine().Split(',');
                foreach (string header in headers)
                {
                    _allLicenseSeats_DT.Columns.Add(header);
                }

                string lineRead = string.Empty;
                int lineCount = 0;
                while ((lineRead = sr.ReadLine()) != null)
                {
                    DataRow dr = _allLicenseSeats_DT.NewRow();
                    // No pipe handling here, so every comma splits. A line with fewer fields than
                    // headers leaves the rest DBNull, and one with more fields makes the indexer
                    // throw.
                    string[] record = lineRead.Split(',');

                    for (int i = 0; i < record.Length; i++)
                    {
                        dr[i] = record[i];
                    }
                    _allLicenseSeats_DT.Rows.Add(dr);
                    lineCount++;
                }
            }
            return _allLicenseSeats_DT;
        }

        /// <summary>
        /// Load license seats by customer id
        /// </summary>
        /// <param name="executionDirectory"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public DataTable CustomerLicenseSeats_Load(string executionDirectory, string customerId)
        {
            // Builds a separate table from the file on each call and leaves the cached seat table
            // untouched.
            DataTable dt = new DataTable();
            using (StreamReader sr = new StreamReader(executionDirectory + "\\" + _customerLicenseSeatFile))
            {
                string[] headers = sr.ReadLine().Split(',');
                foreach (string header in headers)
                {
                    dt.Columns.Add(header);
                }

                string lineRead = string.Empty;
                int lineCount = 0;
                while ((lineRead = sr.ReadLine()) != null)
                {
                    DataRow dr = dt.NewRow();
                    string[] record = lineRead.Split(',');

                    // Keeps a line only when its first field equals customerId exactly, case
                    // included. A row is made for every line but added only on a match.
                    if (record[0] == customerId)
                    {
                        for (int i = 0; i < record.Length; i++)
                        {
                            dr[i] = record[i];
                        }
                        dt.Rows.Add(dr);
                    }
                    lineCount++;
                }
            }
            return dt;
        }

        /// <summary>
        /// Load List of matching record by the search criteria.
        /// </summary>
        /// <param name="customerFile"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public DataTable CustomerList_Search(string customerFile, string searchText)
        {
            DataTable dt = new DataTable();
            // A missing file yields an empty table with no columns rather than an exception. The
            // path is used as given, not joined to ExecutionDirectory.
            if (File.Exists(customerFile))
            {
                StreamReader sr = new StreamReader(customerFile);
                string[] headers = sr.ReadLine().Split(',');
                foreach (string header in headers)
                {
                    dt.Columns.Add(header);
                }
                string lineRecord = string.Empty;
                while ((lineRecord = sr.ReadLine()) != null)
                {
                    DataRow dr = dt.NewRow();
                    string[] recordRead = lineRecord.Split(',');
                    // Matches on the second field, case-insensitively and anywhere in the text:
                    // "acme" finds "ACME Corp". An empty searchText matches every line, since
                    // IndexOf of an empty string returns 0. A line with fewer than two fields
                    // makes recordRead[1] throw.
                    if (recordRead[1].ToUpper().IndexOf(searchText.ToUpper(), 0) >= 0)
                    {
                        for (int i = 0; i < recordRead.Length; i++)
                        {
                            if (i == 1 && recordRead[i].ToUpper().IndexOf(searchText.ToUpper(), 0) == -1)
                                break;
                            dr[i] = recordRead[i];
                        }
                        dt.Rows.Add(dr);
                    }
                }
                sr.Close();
            }
            return dt;
        }

        /// <summary>
        /// Add a dataline to the existing file.
        /// </summary>
        /// <returns>true or false</returns>
        public bool CustomerFile_AddLine(string customerFile, string addCustomer)
        {
            bool customerSaved = false;
            // Returns false and writes nothing when the file is missing, so it never creates the
            // file.
            if (File.Exists(customerFile))
            {
                // The line break goes before the record so that it starts on a new line after a
                // last line that lacks one. addCustomer is written as given, already comma-joined.
                File.AppendAllText(customerFile, Environment.NewLine + addCustomer);
                customerSaved = true;
            }
            return customerSaved;
        }

        /// <summary>
        /// Save the list.
        /// </summary>
        /// <returns>true or false</returns>
        public bool SaveCustomerList(List<string> customerList)
        {
            // The placeholder becomes ..\ so the file lands one folder above ExecutionDirectory
            // when that value ends in a separator: C:\App\bin\ gives C:\App\bin\..\ plus the file
            // name, which is in C:\App.
            string customerFileLocation = this.ExecutionDirectory + "$Prod$" + this.CustomerFile;
            customerFileLocation = customerFileLocation.Replace("$Prod$", @"..\");
            // Overwrites the whole file with one line per list entry; the caller must supply the
            // header line if one is needed.
            File.WriteAllLines(customerFileLocation, customerList);
            return true;
        }

        /// <summary>
        /// Save the list.
        /// </summary>
        /// <param name="sb"></param>
        /// <returns>true or false</returns>
        public bool SaveCustomerList(StringBuilder sb)
        {
            // Overwrites the file at the same folder-plus-name path that the customer load reads
            // when it is given ExecutionDirectory.
            File.WriteAllText(ExecutionDirectory + "\\" + CustomerFile, sb.ToString());
            return true;
        }

        /// <summary>
        /// Add a new record to the data table for saving.
        /// </summary>
        /// <param name="customerLicenseData"></param>
        /// <param name="customerId"></param>
        /// <returns>true (success) or false (failure)</returns>
        public bool CustomerList_NewRecord(List<string> customerLicenseData, string customerId)
        {
            bool success = false;
            // CustomerListDT must already hold a loaded table. The row is added to it in memory
            // only, and CustomerList_Save writes it out.
            DataRow newRecord = CustomerListDT.NewRow();
            // Each field goes to its named column when the header has that name, or else to its
            // fixed slot in the 11-column layout. Input order is contact, telephone, email,
            // company, address, city, state, zip code, country, the same order as the first nine
            // lines LicenseFile reads; e.g. index 3 lands in CompanyName or slot 1.
            if (newRecord.Table.Columns.Contains("CustomerId"))
            {
                newRecord["CustomerID"] = customerId;
            }
            else
            {
                newRecord[0] = customerLicenseData[0];
            }
            if (newRecord.Table.Columns.Contains("CompanyName"))
            {
                newRecord["CompanyName"] = customerLicenseData[3];
            }
            else
            {
                newRecord[1] = customerLicenseData[3];
            }
            if (newRecord.Table.Columns.Contains("Address"))
            {
                newRecord["Address"] = customerLicenseData[4];
            }
            else
            {
                newRecord[2] = customerLicenseData[4];
            }
            if (newRecord.Table.Columns.Contains("City"))
            {
                newRecord["City"] = customerLicenseData[5];
            }
            else
            {
                newRecord[3] = customerLicenseData[5];
            }
            if (newRecord.Table.Columns.Contains("State"))
            {
                newRecord["State"] = customerLicenseData[6];
            }
            else
            {
                newRecord[4] = customerLicenseData[6];
            }
            if (newRecord.Table.Columns.Contains("Zipcode"))
            {
                newRecord["ZipCode"] = customerLicenseData[7];
            }
            else
            {
                newRecord[5] = customerLicenseData[7];
            }
            if (newRecord.Table.Columns.Contains("Country"))
            {
                newRecord["Country"] = customerLicenseData[8];
            }
            else
            {
                newRecord[6] = customerLicenseData[8];
            }
            if (newRecord.Table.Columns.Contains("ContactName"))
            {
                newRecord["ContactName"] = customerLicenseData[0];
            }
            else
            {
                newRecord[7] = customerLicenseData[0];
            }
            if (newRecord.Table.Columns.Contains("Telephone"))
            {
                newRecord["Telephone"] = customerLicenseData[1];
            }
            else
            {
                newRecord[8] = customerLicenseData[1];
            }
            if (newRecord.Table.Columns.Contains("Email"))
            {
                newRecord["Email"] = customerLicenseData[2];
            }
            else
            {
                newRecord[9] = customerLicenseData[2];
            }
            // A new customer starts with the text "0" in the seats field.
            if (newRecord.Table.Columns.Contains("Seats"))
            {
                newRecord["Seats"] = "0";
            }
            else
            {
                newRecord[10] = "0";
            }
            _customerListDT.Rows.Add(newRecord);
            return success;
        }

        /// <summary>
        /// Create a new record to be added to the data table for saving.
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="activeFlag"></param>
        /// <param name="computerName"></param>
        /// <param name="computerId"></param>
        /// <returns>true (success) or false (failure)</returns>
        public bool CustomerLicenseSeat_NewRecord(string customerId, string activeFlag, string computerName, string computerId)
        {
            bool success = false;
            // Needs LicenseSeat_LoadAll to have run, since the row is added to that cached table.
            // Positions 0 to 3 back up the named columns CustomerId, ActiveFlag, ComputerName and
            // ComputerId.
            DataRow newRecord = _allLicenseSeats_DT.NewRow();
            if (newRecord.Table.Columns.Contains("CustomerId"))
            {
                newRecord["CustomerID"] = customerId;
            }
            else
            {
                newRecord[0] = customerId;
            }
            if (newRecord.Table.Columns.Contains("ActiveFlag"))
            {
                newRecord["ActiveFlag"] = activeFlag;
            }
            else
            {
                newRecord[1] = activeFlag;
            }
            if (newRecord.Table.Columns.Contains("ComputerName"))
            {
                newRecord["ComputerName"] = computerName;
            }
            else
            {
                newRecord[2] = computerName;
            }
            if (newRecord.Table.Columns.Contains("ComputerId"))
            {
                newRecord["ComputerId"] = computerId;
            }
            else
            {
                newRecord[3] = computerId;
            }
            
            // The row stays in memory until CustomerLicenseSeats_Save writes the table.
            _allLicenseSeats_DT.Rows.Add(newRecord);
            return success;
        }

        /// <summary>
        /// Save the data table as a line data file
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>true or false</returns>
        public bool CustomerList_Save(DataTable dt)
        {
            var sb = new StringBuilder();

            // Writes the column names as the first line, then one comma-joined line per row.
            // DBNull fields become empty text, and the output ends with a line break.
            IEnumerable<string> headerColumns = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
            sb.AppendLine(string.Join(",", headerColumns));

            foreach (DataRow row in dt.Rows)
            {
                IEnumerable<string> fields = row.ItemArray.Select(field => (field.ToString()));
                sb.AppendLine(string.Join(",", fields));
            }
            
            // The path is _customerFile alone, so a relative name resolves against the process's
            // current directory rather than ExecutionDirectory.
            File.WriteAllText(_customerFile, sb.ToString());
            return true;
        }

        /// <summary>
        /// Save the data table as a line data file
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>true or false</returns>
        public bool CustomerLicenseSeats_Save(DataTable dt)
        {
            var sb = new StringBuilder();

            IEnumerable<string> headerColumns = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
            sb.AppendLine(string.Join(",", headerColumns));

            foreach (DataRow row in dt.Rows)
            {
                IEnumerable<string> fields = row.ItemArray.Select(field => (field.ToString()));
                sb.AppendLine(string.Join(",", fields));
            }

            // Like the customer save, the seat file name is used without a folder and resolves
            // against the current directory.
            File.WriteAllText(_customerLicenseSeatFile, sb.ToString());
            return true;
        }

        /// <summary>
        /// Load all license seats and set the active flag (0 inactive, 1 active) of the seat
        /// matching the customer id and computer name, then return the updated Data Table.
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="computerName"></param>
        /// <param name="activeFlag"></param>
        /// <returns></returns>
        private DataTable CustomerLicenseSeat_FlagUpdate(string customerId, string computerName, string activeFlag)
        {
            // Rereads the seat file from disk. LicenseSeat_LoadAll stores the same object in
            // _allLicenseSeats_DT, so unsaved in-memory rows are gone and the flag changes below
            // also show in the cached table.
            DataTable allLicenses = LicenseSeat_LoadAll(this.ExecutionDirectory);
            DataSet ds = new DataSet();
            ds.Tables.Add(allLicenses);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Every row whose customer ID (column 0) and computer name (column 2) both match
                // exactly gets column 1 set; e.g. "1002", "PC-7" and "0" mark each such seat
                // inactive. Nothing is saved here.
                if (dr[0].ToString() == customerId && dr[2].ToString() == computerName)
                {
                    dr[1] = activeFlag;
                }
            }
            return allLicenses;
        }

        /// <summary>
        /// Create the data set for all states
        /// </summary>
        /// <returns></returns>
        public DataTable LoadStates()
        {
            DataTable dt = new DataTable("States");
            Assembly assemLib = Assembly.GetExecutingAssembly();

            string cLib = "NorreTro.Resource.States.txt";
            using (Stream stream = assemLib.GetManifestResourceStream(cLib))
            {
                // A missing resource gives an empty table named States with no columns.
                if (stream != null)
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // Same header-then-rows parsing as the seat load: plain comma splits, and
                        // a line with extra fields throws.
                        string[] headers = sr.ReadLine().Split(',');
                        foreach (string header in headers)
                        {
                            dt.Columns.Add(header);
                        }

                        string lineRead = string.Empty;
                        int lineCount = 0;
                        while ((lineRead = sr.ReadLine()) != null)
                        {
                            DataRow dr = dt.NewRow();
                            string[] record = lineRead.Split(',');

                            for (int i = 0; i < record.Length; i++)
                            {
                                dr[i] = record[i];
                            }
                            dt.Rows.Add(dr);
                            lineCount++;
                        }
                    }
                }
            }
            return dt;
        }

    }
}
