/*
 * Runs MainForm's start-up licence check against a fresh temporary folder in three states: empty,
 * holding a request, or holding a request plus a licence. Each run reads the toolbar label that
 * the check sets. The files are written through the program's own
 * ProductLicense.LicenseFileWriteLine, reached with the reflection helpers imported from
 * LicensingTests, so they have the layout that the check reads back. Every check also asserts that
 * LicenseFlag stays false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static NorreTro.Tests.LicensingTests;

namespace NorreTro.Tests
{
    /// <summary>
    /// MainForm.ValidateLicenseFile against request and licence files in a temporary startup
    /// folder. No licence that checks is ever written: every run stays a demo.
    /// </summary>
    public class LicenseCheckAtStartTests
    {
        static string Check(string folder)
        {
            // A new form is made for each call and disposed afterwards, so no state from an
            // earlier check carries over.
            using (var form = new MainForm(false) { ExecutionPath = folder })
            {
                form.ValidateLicenseFile();
                Assert.False(form.LicenseFlag);
                return ((ToolStripLabel)Get(form, "toolStripLabelLicenseType")).Text;
            }
        }

        /// <summary>
        /// The name becomes the file's base name: the request is written to the machine name plus
        /// .lic, and the licence to ID0001.lic.
        /// </summary>
        static void Write(string folder, string name, IEnumerable<string> lines) =>
            Assert.True((bool)Call(New("ProductLicense", folder, name), "LicenseFileWriteLine", new List<string>(lines)));

        static readonly string[] Customer = { "Jane", "555", "jane@mail.example", "Example", "1 Road", "Lansing", "MI", "48900", "USA" };
        /// <summary>
        /// The first machine entry is this computer's name, as in the request and licence layouts.
        /// </summary>
        static readonly string[] Machine = { Environment.MachineName, "OS", "Maker", "44", "64-bit", "SERIAL", "6.1" };
        const string RequestKey = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF";

        static void WriteRequest(string folder)
        {
            // Request layout is 9 customer lines, then computer name, ID and request key, then 12
            // numbered lines and 7 machine lines, giving 31 lines in all.
            var lines = new List<string>(Customer) { Environment.MachineName, "ID0001", RequestKey };
            for (int i = 0; i < 12; i++) lines.Add(i.ToString());
            lines.AddRange(Machine);
            Write(folder, Environment.MachineName, lines);
        }

        // A licence key in lower case never checks: the library holds capitals and digits only.
        static void WriteLicence(string folder, string computerName, string key = "aaaaa-bbbbb-ccccc-ddddd-eeeee-fffff")
        {
            // Licence layout is the 9 customer lines, then computer name, ID and request key, then
            // two comma lists of 12 numbers and the 7 machine lines, with the licence key last: 22
            // lines.
            var lines = new List<string>(Customer) { computerName, "ID0001", RequestKey,
                "0,1,2,3,4,5,6,7,8,9,10,11", "0,1,2,3,4,5,6,7,8,9,10,11" };
            lines.AddRange(Machine);
            lines.Add(key);
            Write(folder, "ID0001", lines);
        }

        [Fact]
        public void NoFilesGiveDemoAndARequestAloneGivesLicenseRequested()
        {
            string folder = TempFolder();
            Assert.Equal("Demo License", Check(folder));

            WriteRequest(folder);
            // A request file on its own changes the label, but the flag stays false.
            Assert.Equal("License Requested", Check(folder));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ALicenceForAnotherMachineOrWithAChangedKeyStaysDemo()
        {
            string folder = TempFolder();
            WriteRequest(folder);
            WriteLicence(folder, "OTHERPC");
            Assert.Equal("Demo License", Check(folder));

            // This overwrites ID0001.lic with this computer's name. The key is still lower case,
            // so the licence still does not check.
            WriteLicence(folder, Environment.MachineName);
            Assert.Equal("Demo License", Check(folder));
            Directory.Delete(folder, true);
        }
    }
}
