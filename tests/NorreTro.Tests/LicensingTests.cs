/*
 * Tests the licensing pieces: the MonsterMashs line cipher, the activation form writing a request
 * file, the readers for request and licence files, key-segment generation and checking, and the
 * licence admin form editing the customer list. Most of these targets are internal or private, so
 * shared helpers create, call and read them by name through reflection, and the start-up licence
 * tests import those helpers. Message boxes are modal, so a timer closes each one and records its
 * text, and the tests assert on the last recorded message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NorreTro.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Covers public, non-public, instance and static members, so one lookup finds any member
        /// by name.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // ProductLicense, RequestFile, LicenseFile and CustomerList are internal: reached by name.
        internal static object New(string type, params object[] args) =>
            Activator.CreateInstance(typeof(FormActivation).Assembly.GetType("NorreTro." + type), args);

        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Any).Invoke(target, args);

        /// <summary>
        /// If no property has that name, the null from ?. falls through to a field lookup.
        /// </summary>
        internal static object Get(object target, string member) =>
            target.GetType().GetProperty(member, Any)?.GetValue(target) ?? target.GetType().GetField(member, Any).GetValue(target);

        /// <summary>
        /// Each call makes a new randomly named folder under the temp path and returns its full
        /// path. The tests delete it afterwards.
        /// </summary>
        internal static string TempFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Closes each message box as it shows (a modal box would block the run) and keeps its text.
        /// </summary>
        internal static Timer CloseMessageBoxes(List<string> texts)
        {
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside a modal box's own loop, so it can close the box that is blocking the test.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToArray takes a snapshot first, because closing a box changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add((string)Get(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            // The timer is returned so that callers dispose it with using, which stops the polling
            // when the test ends.
            return timer;
        }

        /// <summary>
        /// Reads a request or licence file back through ProductLicense, as the licence check does.
        /// </summary>
        internal static string[] ReadBack(string file)
        {
            // The second slot is filled in by the method. Invoke writes it back into this array,
            // and the lines are read from args[1].
            var args = new object[] { file, null };
            Assert.True((bool)Call(New("ProductLicense"), "DoesLicenseFileExist", args));
            return (string[])args[1];
        }

        [Fact]
        public void EncryptGivesOneLineThatDecryptsBack()
        {
            // The line holds a pipe, a comma and a non-ASCII letter, so the round trip covers each
            // of them.
            string line = "Example Tools| Inc., Zürich 100";
            string encrypted = MonsterMashs.Encrypt(line, true);

            Assert.DoesNotContain("\n", encrypted);
            Assert.DoesNotContain(line, encrypted);
            Assert.Equal(line, MonsterMashs.Decrypt(encrypted, true));
            // The ComputerId names the licence file.
            Assert.Matches("^[A-Z0-9]{25}$", MonsterMashs.RandomString(25));
        }

        [Fact]
        public void ActivationWritesARequestThatRequestFileReads()
        {
            string folder = TempFolder();
            // The request is named after this computer.
            string file = Path.Combine(folder, Environment.MachineName + ".lic");
            var messages = new List<string>();
            using (CloseMessageBoxes(messages))
            using (var form = new FormActivation())
            {
                form.Show();
                form.ExecutionPath = folder;
                foreach (var box in new[] { "ContactName", "Telephone", "Email", "CompanyName", "Address", "ZipCode", "Country" })
                {
                    ((Control)Get(form, "textBox" + box)).Text = box == "Telephone" ? "555,555,0100" : box;
                }
                ((ComboBox)Get(form, "comboBoxState")).SelectedValue = "MA";

                // City is left empty, so the first send stops with a message and writes no file.
                Call(form, "ButtonSend_Click", null, EventArgs.Empty);
                Assert.Equal("City Name is required.", messages.Last());
                Assert.False(File.Exists(file));

                ((Control)Get(form, "textBoxCity")).Text = "Springfield";
                Call(form, "ButtonSend_Click", null, EventArgs.Empty);
            }
            Assert.Contains(Environment.MachineName + ".lic", messages.Last());
            // 31 lines, the same count as the request layout used by the start-up licence tests.
            Assert.Equal(31, File.ReadAllLines(file).Length);

            // The string[] is wrapped in an object[]. Passed alone, it would be taken as the
            // params array itself and spread into separate arguments.
            var request = New("RequestFile", new object[] { ReadBack(file) });
            Directory.Delete(folder, true);
            Assert.Equal("555|555|0100", Get(request, "Telephone"));
            Assert.Equal("MA", Get(request, "State"));
            Assert.Equal(Environment.MachineName, Get(request, "Sys_ComputerName"));
            Assert.NotEqual("", Get(request, "Sys_SerialNumber"));
            var parts = (string[])Get(request, "KeyParts");
            var lines = (int[])Get(request, "Line");
            var positions = (int[])Get(request, "InLine");
            var license = New("ProductLicense");
            // The request key has six dash-separated parts. Each one has a line number and a
            // position, and is checked against the segment at that place.
            Assert.Equal(6, parts.Length);
            for (int i = 0; i < 6; i++)
            {
                Assert.True((bool)Call(license, "CheckKeySegment", lines[i], positions[i], parts[i]));
            }
        }

        [Fact]
        public void LicenseFileReadsTheLayoutProductLicenseWrites()
        {
            string folder = TempFolder();
            var body = new List<string> { "Jane", "555", "jane@mail.example", "Example", "1 Road", "Lansing", "MI", "48900", "USA",
                "OTHERPC", "ID0001", "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF",
                "1,2,3,4,5,6,7,8,9,10,11,12", "0,10,20,30,40,50,60,70,80,90,100,110",
                "OTHERPC", "OS", "Maker", "44", "64-bit", "SERIAL", "6.1", "aaaaa-bbbbb-ccccc-ddddd-eeeee-fffff" };
            // The 22-line body follows the licence layout.
            Assert.True((bool)Call(New("ProductLicense", folder, "ID0001"), "LicenseFileWriteLine", body));

            var licence = New("LicenseFile", new object[] { ReadBack(Path.Combine(folder, "ID0001.lic")) });
            Directory.Delete(folder, true);
            Assert.Equal("OTHERPC", Get(licence, "ComputerName"));
            Assert.Equal("6.1", Get(licence, "Sys_Version"));
            // The parts run from the request key's first part "AAAAA" to the licence key's last
            // part "fffff", which puts twelve parts across the two keys.
            Assert.Equal(new[] { "AAAAA", "fffff" }, ((string[])Get(licence, "KeyParts")).Where((p, i) => i == 0 || i == 11));
            // Line and InLine come from the two comma lists, so index 11 takes their last entries,
            // 12 and 110.
            Assert.Equal(12, ((int[])Get(licence, "Line"))[11]);
            Assert.Equal(110, ((int[])Get(licence, "InLine"))[11]);
            // A made-up licence key does not check against the library.
            Assert.False((bool)Call(New("ProductLicense"), "CheckKeySegment", 7, 60, "aaaaa"));
        }

        [Fact]
        public void CheckKeySegmentRefusesAWrongSegment()
        {
            var license = New("ProductLicense");
            // Both slots are filled by GenKeySeg through Invoke's write-back, giving the line and
            // position that the segment belongs to.
            var args = new object[] { 0, 0 };
            string segment = (string)Call(license, "GenKeySeg", args);

            Assert.Matches("^[A-Z0-9]{5}$", segment);
            Assert.True((bool)Call(license, "CheckKeySegment", args[0], args[1], segment));
            // The first character becomes Z, or Y when it is already Z, so the altered segment
            // always differs from the generated one.
            string wrong = (segment[0] == 'Z' ? "Y" : "Z") + segment.Substring(1);
            Assert.False((bool)Call(license, "CheckKeySegment", args[0], args[1], wrong));
        }

        [Fact]
        public void LicenseAdminOpensWithoutCustomerFileThenListsAndSavesCustomers()
        {
            string folder = TempFolder();
            var messages = new List<string>();
            using (CloseMessageBoxes(messages))
            using (var form = new FormLicenseManager())
            {
                form.Show();
                // With no customer file in the startup folder, opening the form reports that
                // loading failed.
                Assert.Equal("The customer file could not be loaded.", messages.Last());

                var headers = typeof(FormActivation).Assembly.GetType("NorreTro.Properties.Resources");
                File.WriteAllText(Path.Combine(folder, Constant.CustomerListFile), headers.GetProperty("GCPCustomers", Any).GetValue(null)
                    + "\n1000,Acme| Inc.,1 Road,Boston,MA,02100,USA,Joe,555 0100,joe@mail.example,1");
                File.WriteAllText(Path.Combine(folder, Constant.LicenseSeatsFile), headers.GetProperty("LicenseSeats", Any).GetValue(null)
                    + "\n1000,Active,OTHERPC,ID0001");
                // The folder is switched after Show, and the file is then loaded again explicitly.
                form.GetType().GetProperty("ExecutionDirectory", Any).SetValue(form, folder);
                Assert.True((bool)Call(form, "dgvCustomer_LoadCustomerFile"));
                var grid = (DataGridView)Get(form, "dataGridViewCustomers");
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Call(form, "DataGridViewCustomers_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("Acme, Inc.", ((Control)Get(form, "textBoxCompanyName")).Text);
                // The stored code "MA" shows in the combo box as the full state name.
                Assert.Equal("Massachusetts", ((ComboBox)Get(form, "comboBoxState")).Text);
                // One seat row is listed for customer 1000.
                Assert.Single(((ListView)Get(form, "listViewLicenseSeats")).Items);

                ((Control)Get(form, "textBoxTelephone")).Text = "555 0199";
                Call(form, "ButtonSave_Click", null, EventArgs.Empty);
                Assert.Equal("Customer record updated successfully!", messages.Last());
                // The grid lists the saved file again.
                Assert.Equal("555 0199", grid.Rows[0].Cells[8].Value);
            }
            string saved = File.ReadAllText(Path.Combine(folder, Constant.CustomerListFile));
            Directory.Delete(folder, true);
            // The saved record keeps the pipe form, and only the telephone field has changed.
            Assert.Contains("1000,Acme| Inc.,1 Road,Boston,MA,02100,USA,Joe,555 0199,joe@mail.example,1", saved);
        }
    }
}
