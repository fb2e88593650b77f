/*
 * Represents one customer, whose fields are filled from a DataRow or from a positional string
 * array, and reads a comma-separated license-seat file whose first line names the columns and
 * whose first field holds a customer id. The seat count is derived from the LicenseSeats array,
 * which callers assign and CountLicenseSeats reads. CustomerId must already be set before
 * LoadLicenseSeats runs, because that method keeps only the lines whose first field equals it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace NorreTro
{
    class Customer
    {
        public Customer()
        { }
        /// <summary>
        /// Each named column must exist in the row's table or the indexer throws; a DBNull value
        /// becomes an empty string through ToString. Seats is not read here, so it keeps its
        /// empty-string default.
        /// </summary>
        public Customer(DataRow dr)
        {
                CustomerId = dr["CustomerId"].ToString();
                CompanyName = dr["CompanyName"].ToString();
                Address = dr["Address"].ToString();
                City = dr["City"].ToString();
                State = dr["State"].ToString();
                ZipCode = dr["ZipCode"].ToString();
                Country = dr["Country"].ToString();
                ContactName = dr["ContactName"].ToString();
                Telephone = dr["Telephone"].ToString();
                Email = dr["Email"].ToString();
        }

       
        /// <summary>
        /// The array needs at least 11 elements, with Seats at index 10, or an
        /// IndexOutOfRangeException is thrown. The caller's array becomes the CustomerRecord value
        /// itself.
        /// </summary>
        public Customer(string[] customer)
        {
            _customerRecord = customer;
            CustomerId = _customerRecord[0];
            CompanyName = _customerRecord[1];
            Address = _customerRecord[2];
            City = _customerRecord[3];
            State = _customerRecord[4];
            ZipCode = _customerRecord[5];
            Country = _customerRecord[6];
            ContactName = _customerRecord[7];
            Telephone = _customerRecord[8];
            Email = _customerRecord[9];
            Seats = _customerRecord[10];

        }
        private int _licenseSeatCount;
        /// <summary>
        /// Recomputed from LicenseSeats on every read, so it follows any later assignment to that
        /// array.
        /// </summary>
        public int LicensSeatCount
        {
            get { return CountLicenseSeats(); }
        }
        #region customer
        public string CustomerId
        { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
        public string ZipCode { get; set; } = string.Empty;
        public string Country { get; set; } = string.Empty;
        public string ContactName { get; set; } = string.Empty;
        public string Telephone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Seats { get; set; } = string.Empty;

        private string[] _customerRecord = new string[10];
        public string[] CustomerRecord
        {
            set { _customerRecord = CustomerRecord_Set(value); }
            get { return _customerRecord; }
        }
        /// <summary>
        /// Setting this replaces the whole array that CountLicenseSeats scans; the default holds
        /// six null entries, which count as zero seats.
        /// </summary>
        public string[] LicenseSeats
        {
            set { _licenseSeats = value; }
            get { return _licenseSeats; }
        }
        private string[] _licenseSeats = new string[6];
        private string[] CustomerRecord_Set(string[] value)
        {
            for (int i = 10; i <= _customerRecord.Length; i++)
                    LicenseSeats[i] = value[i];
            return _customerRecord;
        }
        private string[] CopyCustomerLicenseSeats()
        {
            string[] licenseSeats = new string[16];
            _customerRecord.CopyTo(licenseSeats, 0);
            return licenseSeats;

        }


        private int CountLicenseSeats()
        {
            int licenseSeats = 0;

            // Counting stops at the first null or empty entry and never looks at the last slot, so
            // a full six-entry array counts 5.
            for (int i = 0; i < _licenseSeats.Length - 1; i++)
            {
                if (string.IsNullOrEmpty(_licenseSeats[i]))
                    break;
                licenseSeats++;
            }
            // Integer division treats entries as pairs, so 4 filled entries give 2 and 5 give 2.
            return licenseSeats / 2;
        }



        public bool LoadLicenseSeats(string executionDirectory)
        {
            bool licenseSeatsFileExists = false;
            // The file name is joined with a literal backslash, so the directory is passed without
            // a trailing separator.
            string licenseSeatsFile = executionDirectory + @"\LicenseSeats.txt";
            StreamReader sr;

            DataTable dtCustomerLicenseSeats = new DataTable("LicenseSeats");

            if (File.Exists(licenseSeatsFile))  // The license File exists. 
            {
                    sr = new StreamReader(licenseSeatsFile);

                    // The header line supplies the column names; an empty file makes ReadLine
                    // return null and Split throw.
                    foreach (string column in sr.ReadLine().Split(','))
                    {
                        dtCustomerLicenseSeats.Columns.Add(column);
                    }
                    string line;
                    string[] row;
                    int lineCounter = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        DataRow dr = dtCustomerLicenseSeats.NewRow();
                        row = line.Split(',');
                        // The comparison is exact and case-sensitive, and fields are split on
                        // every comma with no quote handling.
                        if (row[0] == CustomerId) //We have found the right customer
                        {
                            for (int i = 0; i < row.Length; i++)
                            {
                                dr[i] = row[i];
                            }
                            dtCustomerLicenseSeats.Rows.Add(dr);
                        }
                        lineCounter++;
                    }
                    sr.Close();
            }
            return licenseSeatsFileExists;
        }
        /// <summary>
        /// Returns a table with the file's header columns holding only the lines whose first field
        /// equals customerId; if none match, the table has columns but no rows. The using block
        /// closes the reader even when parsing throws.
        /// </summary>
        public DataTable CustomerLicenseSeats_Load(string licenseFile, string customerId)        
        {
            DataTable dtCustomerLicenseSeats = new DataTable("LicenseSeats");
            using (StreamReader sr = new StreamReader(licenseFile))
            {
                foreach (string column in sr.ReadLine().Split(','))
                {
                    dtCustomerLicenseSeats.Columns.Add(column);
                }
                string line;
                string[] row;
                int lineCounter = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    DataRow dr = dtCustomerLicenseSeats.NewRow();
                    row = line.Split(',');
                    if (row[0] == customerId) //We have found the right customer
                    {
                        // A line with more fields than header columns throws on the extra index,
                        // while a shorter line leaves the remaining columns as DBNull. For
                        // example, with the header CustomerId,Product,Seats and customerId C42,
                        // the line C42,X,3 adds one row and D7,X,1 is skipped.
                        for (int i = 0; i < row.Length; i++)
                        {
                            dr[i] = row[i];
                        }
                        dtCustomerLicenseSeats.Rows.Add(dr);
                    }
                    lineCounter++;
                }
            }
            return dtCustomerLicenseSeats;
        }

    }
        #endregion
}
