using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace NorreTro
{
    /// <summary>
    /// Reads operating-system details through WMI, reads and writes encrypted license files line by
    /// line, and checks key segments against the embedded library resource.
    /// </summary>
    class ProductLicense
    {
        #region Class properties

        #region Machine and OS fields

        private Exception _exception;
        private string _computerName = string.Empty;
        private string _computerId = string.Empty;
        private string _osPlatform = string.Empty;
        private string _architecture = string.Empty;
        private string _buildNumber = string.Empty;
        private string _version = string.Empty;
        private string _manufacturer = string.Empty;
        private string _serialNumber = string.Empty;
        private string _executionPath = string.Empty;
        private string _licenseFile = string.Empty;


        /// <summary>
        /// Returns the machine name.
        /// </summary>
        public string ComputerName { get; set; }


        /// <summary>
        /// Returns the operating system.
        /// </summary>
        public string OSPlatform { get; set; }

        /// <summary>
        /// Returns the computer hardware manufacturer.
        /// </summary>
        public string Manufacturer { get; set; }


        /// <summary>
        /// Returns the machine ID.
        /// </summary>
        public string ComputerID { get; set; }

        /// <summary>
        /// Returns the architecture used for the OS: x32, or x64.
        /// </summary>
        public string Architecture { get; set; }

        /// <summary>
        /// Returns up the OS build number.
        /// </summary>
        public string BuildNumber { get; set; }

        /// <summary>
        /// Returns the version of the OS.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// The operating system serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Location of the file: License, Key, or files.
        /// </summary>
        public string ExecutionPath { get; set; }

        /// <summary>
        /// The name of the license file.
        /// </summary>
        public string LicenseFile { get; set; }

        /// <summary>
        /// The last exception caught by this class.
        /// </summary>
        public Exception Exception { get; set; }
        #endregion

        #endregion

        #region Class constructors
        /// <summary>
        /// Constructor for setting the machine or windows information.
        /// </summary>
        public ProductLicense()
        {
            // Get the settings for the operating system.
            this.GetOsInfo();
        }

        #region License file read and write methods

        /// <summary>
        /// Does the license request file exist?
        /// </summary>
        /// <param name="requestFile"></param>
        /// <param name="licenseLines"></param>
        /// <returns></returns>
        public bool DoesRequestFileExist(string requestFile, out string[] licenseLines)
        {
            bool request = false;
            // When the file is missing or has the wrong line count, the out array stays 31 null
            // entries and false is returned.
            licenseLines = new string[31];
            List<string> encryptedData = new List<string>();
            List<string> clearData = new List<string>();

            if (File.Exists(requestFile))
            {
                // The line count is checked before anything is decrypted.
                if (this.ReadLicenseFile(requestFile, ref encryptedData))
                {
                    licenseLines = new string[encryptedData.Count];
                    this.DecodeRequestData(encryptedData, ref clearData);
                    licenseLines = clearData.ToArray();
                    request = true;
                }
            }
            return request;
        }

        /// <summary>
        /// Attempts to read the license file with passed file name.
        /// </summary>
        /// <param name="licenseFile"></param>
        /// <param name="licenseLines"></param>
        public bool DoesLicenseFileExist(string licenseFile, out string[] licenseLines)
        {
            bool response = false;
            licenseLines = new string[31];
            List<string> encryptedData = new List<string>();
            List<string> clearData = new List<string>();

            if (File.Exists(licenseFile))
            {
                if (this.ReadLicenseFile(licenseFile, ref encryptedData))
                {
                    licenseLines = new string[encryptedData.Count];
                    this.DecodeRequestData(encryptedData, ref clearData);
                    licenseLines = clearData.ToArray();
                    response = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Reads the clear(ish) product key license line by line.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="licenseData"></param>
        /// <returns></returns>
        public bool ReadLicenseFile(string fileName, ref List<string> licenseData)
        {
            bool read = false;

            using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.UTF8))
            {
                string line; 
                while ((line = sr.ReadLine()) != null) 
                { 
                    licenseData.Add(line);
                } 
                // Only 31 or 22 lines are accepted. 22 is the number of lines the LicenseFile
                // constructor reads.
                if (licenseData.Count == 31 || licenseData.Count == 22)
                {
                    read = true;
                }
            }
            return read;
        }

        /// <summary>
        /// Decodes the encrypted license file back to clear(ish) for interrogation
        /// </summary>
        /// <param name="licenseData"></param>
        /// <param name="clearLines"></param>
        /// <returns></returns>
        public bool DecodeRequestData(List<string> licenseData, ref List<string> clearLines)
        {
            foreach (string line in licenseData)
            {
                // Each line is decrypted on its own, so the line count and order are the same as
                // in the file.
                clearLines.Add(MonsterMashs.Decrypt(line, true));
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Gets the operating system and system configuration information.
        /// </summary>
        private void GetOsInfo()
        {
            int count = 0;
            string query = "SELECT * FROM Win32_OperatingSystem";

            try
            {
                ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher(query);

                // If WMI returns more than one instance, later values overwrite earlier ones.
                foreach (ManagementObject managementObject in searcher.Get())
                {
                    count++;
                    foreach (PropertyData info in managementObject.Properties)
                    {
                        switch (info.Name)
                        {
                            case ("CSName"):
                                this.ComputerName = info.Value.ToString();
                                break;

                            case ("BuildNumber"):
                                this.BuildNumber = info.Value.ToString();
                                break;

                            case ("Name"):
                                // The Name value holds the product name followed by '|' and
                                // further parts. Only the part before the first '|' is kept.
                                string[] result = info.Value.ToString().Split('|');
                                this.OSPlatform = result[0];
                                break;

                            case ("Version"):
                                this.Version = info.Value.ToString();
                                break;

                            case ("Manufacturer"):
                                this.Manufacturer = info.Value.ToString();
                                break;

                            case ("OSArchitecture"):
                                this.Architecture = info.Value.ToString();
                                break;

                            case ("SerialNumber"):
                                this.SerialNumber = info.Value.ToString();
                                break;
                        }
                    }
                                       
                }
            }
            catch (Exception ex)
            {
                // A WMI failure is stored, not thrown. The properties not yet read remain null.
                this.Exception = ex;
            }
            
            
        }
     
        /// <summary>
        /// Class constructor for setting the properties on file creation.
        /// </summary>
        /// <param name="executionPath"></param>
        /// <param name="licenseFile"></param>
        public ProductLicense(string executionPath, string licenseFile)
        {
            // This constructor does not call GetOsInfo, so the machine properties stay null here.
            this.ExecutionPath = executionPath;
            this.LicenseFile = licenseFile;
        }

        /// <summary>
        /// Writes the encrypted content of the license file.
        /// </summary>
        /// <param name="licenseBody"></param>
        /// <returns></returns>
        public bool LicenseFileWriteLine(List<string> licenseBody)
        {
            bool result = false;

            string lfn = this.ExecutionPath + "\\" + this.LicenseFile;
            // ".lic" is added only when the name contains ".lic" nowhere, not just at the end.
            if (!this.LicenseFile.Contains(".lic"))
            {
                lfn = lfn + ".lic";
            }
            string encryptedLine = string.Empty;
            // The writer is opened outside the try, so a failure to open the file reaches the
            // caller instead of setting Exception.
            TextWriter tw = new StreamWriter(lfn);
            List<string> logData = new List<string>();

            // write a line of encrypted text to the file
            try
            {
                foreach (var line in licenseBody)
                {
                    // Lines are encrypted one at a time, matching the per-line decrypt used when
                    // the file is read.
                    encryptedLine = MonsterMashs.Encrypt(line, true);
                    tw.WriteLine(encryptedLine);
                }

                // close the stream
                tw.Flush();
                tw.Close();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                this.Exception = ex;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Generates the key segment.
        /// </summary>
        /// <param name="line"></param>
        /// <param name="linePos"></param>
        /// <returns>Segment of the decoding key.</returns>
        public string GenKeySeg(out int line, out int linePos)
        {
            string keySeg = string.Empty;
            // The caller must keep line and linePos, because CheckKeySegment needs the same pair
            // to find this segment again. The library line must be at least linePos + 5 characters
            // long, or Substring throws.
            line = MonsterMashs.RandomInt(0, 999);
            linePos = MonsterMashs.RandomInt(0, 294);

            var assemLib = Assembly.GetExecutingAssembly();

            string cLib = "NorreTro.Resource.GCPLib.txt";

            // Used to discover resource.
            string[] names = assemLib.GetManifestResourceNames();

            string lineRead = string.Empty;
            using (Stream stream = assemLib.GetManifestResourceStream(cLib))
            {

                if (stream != null)
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // At most 999 lines are read. A line number beyond the end of the resource
                        // leaves keySeg empty.
                        for (int i = 0; i < 999; i++)
                        {
                            lineRead = sr.ReadLine();
                            if (i == line)
                            {
                                keySeg = lineRead.Substring(linePos, 5);
                                break;
                            }

                        }
                    }
                }
                else
                {
                    // A missing resource throws here, while CheckKeySegment just returns false for
                    // it.
                    throw new Exception("License key error.");
                }
            }
            return keySeg;

        }

        /// <summary>
        /// Check the key segment is correct for the key generated
        /// </summary>
        /// <param name="line"></param>
        /// <param name="linePos"></param>
        /// <param name="keySeg"></param>
        /// <returns></returns>
        public bool CheckKeySegment(int line, int linePos, string keySeg)
        {
            bool keySegCheck = false;

            String checkKeySeg = string.Empty;

            var assemLib = Assembly.GetExecutingAssembly();

            string cLib = "NorreTro.Resource.GCPLib.txt";


            string lineRead = string.Empty;
            using (Stream stream = assemLib.GetManifestResourceStream(cLib))
            {

                if (stream != null)
                {
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // Finds the segment the same way GenKeySeg does, so both must use the same
                        // resource and the same reading rules.
                        for (int i = 0; i < 999; i++)
                        {
                            lineRead = sr.ReadLine();
                            if (i == line)
                            {
                                checkKeySeg = lineRead.Substring(linePos, 5);
                                break;
                            }
                        }
                    }
                }
            }
            // Exact, case-sensitive comparison. Two empty segments, for example when the resource
            // is missing, compare equal.
            if (checkKeySeg == keySeg)
            {
                keySegCheck = true;
            }

            return keySegCheck;
        }
    }
}
