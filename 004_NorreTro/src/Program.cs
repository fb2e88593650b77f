using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("ПЗ4 — NorreTro")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("ГОСТ 1643-81 и ГОСТ 21354-87")]
[assembly: AssemblyProduct("ПЗ4 — NorreTro")]
[assembly: AssemblyCopyright("autor — Иванов И. И.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.0.0.1")]
[assembly: AssemblyFileVersion("1.0.0.1")]

namespace NorreTro
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool test_mode = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before MainForm is created, so the form's references to the embedded
            // libraries can be resolved when they are first needed.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Application.Run(new MainForm(test_mode) { StartPosition = FormStartPosition.CenterScreen });
        }
        /// <summary>
        /// Supplies the helper libraries from this program's embedded resources when the runtime
        /// cannot find them on disk.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly.GetExecutingAssembly().GetManifestResourceNames();
            string resource = string.Empty;
            // Matches by substring of the requested full assembly name, so the first key found
            // wins; version, culture and key token are not checked.
            if (args.Name.IndexOf("CustomControls") != -1)
                resource = "NorreTro.Lib.CustomControls.dll";
            else if (args.Name.IndexOf("Calculations") != -1)
                resource = "NorreTro.Lib.Calculations.dll";
            else if (args.Name.IndexOf("DrawInvolute") != -1)
                resource = "NorreTro.Lib.DrawInvolute.dll";
            else if (args.Name.IndexOf("ExcelExport") != -1)
                resource = "NorreTro.Lib.ExcelExport.dll";
            // Names that match no key return null, leaving the runtime to report its normal load
            // failure.
            if (resource.Length == 0)
                return null;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
            {
                // A missing resource also returns null instead of throwing.
                if (stream == null)
                    return null;
                byte[] block = new byte[stream.Length];
                stream.Read(block, 0, block.Length);
                // The library is loaded from the bytes in memory.
                return Assembly.Load(block);
            }
        }
    }
}
