/*
 * Holds one request record, either left with empty defaults or filled from an array of text lines
 * in which each value sits at a fixed index. The parsing constructor reads contact and machine
 * text, splits the request key into parts, converts twelve numeric entries into two arrays and
 * then reads seven system fields.
 */
using System;

namespace NorreTro
{
    class RequestFile
    {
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
        /// The default holds six null entries; parsing replaces it with however many pieces the key
        /// splits into, so its length can differ from six.
        /// </summary>
        public string[] KeyParts { get; set; } = new string[6];
        public int[] Line { get; set; } = new int[6];
        public int[] InLine { get; set; } = new int[6];
        public string Sys_ComputerName { get; set; } = string.Empty;
        public string Sys_OperatingSystem { get; set; } = string.Empty;
        public string Sys_Manufacturer { get; set; } = string.Empty;
        public string Sys_BuildNo { get; set; } = string.Empty;
        public string Sys_Architecture { get; set; } = string.Empty;
        public string Sys_SerialNumber { get; set; } = string.Empty;
        public string Sys_Version { get; set; } = string.Empty;

        public RequestFile()
        {
        }

        /// <summary>
        /// Needs at least 31 entries; a shorter array throws IndexOutOfRangeException, and no entry
        /// is trimmed or validated.
        /// </summary>
        public RequestFile(string[] fileLines)
        {
            ContactName = fileLines[0];
            Telephone = fileLines[1];
            Email = fileLines[2];
            CompanyName = fileLines[3];
            Address = fileLines[4];
            City = fileLines[5];
            State = fileLines[6];
            Zipcode = fileLines[7];
            Country = fileLines[8];
            ComputerName = fileLines[9];
            ComputerId = fileLines[10];
            RequestKey = fileLines[11];
            // Split keeps empty pieces, so "AB--CD" yields three parts with an empty middle one.
            KeyParts = fileLines[11].Split('-');
            Line = new int[6];
            for (int i = 0; i < 6; i++)
            {
                // Entries 12 to 17 fill Line; a non-numeric entry throws FormatException, while a
                // null entry converts to 0.
                Line[i] = Convert.ToInt32(fileLines[i + 12]);
            }
            InLine = new int[6];
            for (int i = 0; i < 6; i++)
            {
                // Entries 18 to 23 fill InLine under the same conversion rules.
                InLine[i] = Convert.ToInt32(fileLines[i + 18]);
            }
            Sys_ComputerName = fileLines[24];
            Sys_OperatingSystem = fileLines[25];
            Sys_Manufacturer = fileLines[26];
            Sys_BuildNo = fileLines[27];
            Sys_Architecture = fileLines[28];
            Sys_SerialNumber = fileLines[29];
            Sys_Version = fileLines[30];
        }
    }
}
