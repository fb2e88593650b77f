// Stand-in for the Windows WMI service (System.Management), which Mono cannot serve: only the
// members NorreTro calls, answering from this machine. Named in the README.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Answers "SELECT * FROM Win32_OperatingSystem" from this machine; any other class gives no
    /// objects.
    /// </summary>
    public class ManagementObjectSearcher
    {
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public List<ManagementObject> Get()
        {
            var found = new List<ManagementObject>();
            // Any query that contains Win32_OperatingSystem gives the same single object with only
            // these seven properties, read from this machine's files and Environment; real WMI
            // runs the WQL query itself, so its WHERE clause and column list would apply.
            if (_query.IndexOf("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var release = new Dictionary<string, string>();
                if (File.Exists("/etc/os-release"))
                {
                    foreach (string line in File.ReadAllLines("/etc/os-release"))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0)
                        {
                            release[line.Substring(0, eq)] = line.Substring(eq + 1).Trim('"');
                        }
                    }
                }
                Version version = Environment.OSVersion.Version;
                found.Add(new ManagementObject(new List<PropertyData>
                {
                    new PropertyData("CSName", Environment.MachineName),
                    new PropertyData("Name", release.TryGetValue("PRETTY_NAME", out string name) ? name : ""),
                    new PropertyData("Manufacturer", release.TryGetValue("NAME", out string maker) ? maker : ""),
                    new PropertyData("Version", version.ToString()),
                    new PropertyData("BuildNumber", version.Build.ToString()),
                    new PropertyData("OSArchitecture", Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"),
                    new PropertyData("SerialNumber", File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : ""),
                }));
            }
            return found;
        }
    }

    public class ManagementObject
    {
        public ManagementObject(List<PropertyData> properties)
        {
            Properties = properties;
        }

        public List<PropertyData> Properties { get; }

        /// <summary>
        /// No class this stand-in answers has methods.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            throw new NotSupportedException(methodName + " is not available without WMI.");
        }
    }

    public class PropertyData
    {
        public PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
