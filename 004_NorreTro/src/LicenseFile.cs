/*
 * Holds one decoded license or request record by splitting a fixed-order array of text lines into
 * named properties. The array constructor reads entries 0 to 21 by position: customer and contact
 * fields, computer name and ID, the request key, two comma-separated integer lists, seven
 * system-information lines and the license key. It then joins the request and license keys with a
 * hyphen and splits the result into KeyParts.
 */
using System;
using System.Data.SqlClient;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace NorreTro
{
    class LicenseFile
    {

        #region Class Properties

        public string ContactName { get; set; } = string.Empty;

        public string Telephone { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        public string CompanyName { get; set; } = string.Empty;

        public string Address { get; set; } = string.Empty;

        public string City { get; set; } = string.Empty;

        public string State { get; set; } = string.Empty;

        public string Zipcode { get; set; } = string.Empty;

        public string Country { get; set; } = string.Empty;

        public string ComputerName { get; set; } = string.Empty;

        public string ComputerId { get; set; } = string.Empty;

        public string RequestKey { get; set; } = string.Empty;

        /// <summary>
        /// Starts as 12 empty entries; the array constructor replaces it with however many
        /// hyphen-separated parts the two keys hold.
        /// </summary>
        public string[] KeyParts { get; set; } = new string[12];
        /// <summary>
        /// Line number store
        /// </summary>
        public int[] Line { get; set; } = new int[6];
        /// <summary>
        /// Line position store.
        /// </summary>
        public int[] InLine { get; set; } = new int[6];

        public string Sys_ComputerName { get; set; } = string.Empty;

        public string Sys_OperatingSystem { get; set; } = string.Empty;

        public string Sys_Manufacturer { get; set; } = string.Empty;

        public string Sys_BuildNo { get; set; } = string.Empty;

        public string Sys_Architecture { get; set; } = string.Empty;

        public string Sys_SerialNumber { get; set; } = string.Empty;

        public string Sys_Version { get; set; } = string.Empty;

        public string LicenseKey { get; set; } = string.Empty;
        #endregion

        #region Class Constructrors
        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseFile()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileLines"></param>
        public LicenseFile(string[] fileLines)
        {
            // fileLines needs at least 22 entries or an index throws. The first nine come in the
            // same order that CustomerList_NewRecord expects.
            this.ContactName = fileLines[0];
            this.Telephone = fileLines[1];
            this.Email = fileLines[2];
            this.CompanyName = fileLines[3];
            this.Address = fileLines[4];
            this.City = fileLines[5];
            this.State = fileLines[6];
            this.Zipcode = fileLines[7];
            this.Country = fileLines[8];
            this.ComputerName = fileLines[9];
            this.ComputerId = fileLines[10];
            this.RequestKey = fileLines[11];

            // Split and convert the line numbers and in line positions
            string[] split = new string[12];
            split = fileLines[12].Split(',');
            // The array is sized by the split, but the loop reads twelve items. Entries 12 and 13
            // must therefore each hold at least twelve comma-separated whole numbers: fewer throw
            // IndexOutOfRangeException, and non-numbers throw FormatException.
            this.Line = new int[split.Length];
            for (int i = 0; i < 12; i++)
            {
                this.Line[i] = Convert.ToInt32(split[i]);
            }

            split = fileLines[13].Split(',');
            this.InLine = new int[split.Length];
            for (int i = 0; i < 12; i++)
            {
                this.InLine[i] = Convert.ToInt32(split[i]);
            }

            // Point to system information; machine, OS, etc.
            this.Sys_ComputerName = fileLines[14];
            this.Sys_OperatingSystem = fileLines[15];
            this.Sys_Manufacturer = fileLines[16];
            this.Sys_BuildNo = fileLines[17];
            this.Sys_Architecture = fileLines[18];
            this.Sys_SerialNumber = fileLines[19];
            this.Sys_Version = fileLines[20];
            
            this.LicenseKey = fileLines[21];

            // E.g. request key "AB-CD" and license key "EF" give "AB-CD-EF" and KeyParts AB, CD,
            // EF; an empty license key leaves a trailing empty part.
            string key = this.RequestKey + "-" + this.LicenseKey;

            // Split the key into its parts.
            this.KeyParts = key.Split('-');

        }
        #endregion

    }
}
