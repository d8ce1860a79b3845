// WMI stand-in, not WMI: Mono's System.Management throws NotImplementedException, so this
// unsigned assembly serves the few members that disksn calls. Its instances come from the text
// file named by the WMI_DATA environment variable, one instance a line as
// "Win32_Class Property=Value"; no file, or no line for a class, means no instances.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(className);
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// Only "select * from X" queries: the instances of class X.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string from = queryString.Substring(queryString.IndexOf(" from ", StringComparison.OrdinalIgnoreCase) + 6);
            return new ManagementObjectCollection(from.Trim().Split(' ')[0]);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> instances = new List<ManagementObject>();

        internal ManagementObjectCollection(string className)
        {
            string file = Environment.GetEnvironmentVariable("WMI_DATA");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                int space = line.IndexOf(' ');
                int equals = line.IndexOf('=');
                if (space > 0 && equals > space && string.Equals(line.Substring(0, space), className, StringComparison.OrdinalIgnoreCase))
                    instances.Add(new ManagementObject(line.Substring(space + 1, equals - space - 1).Trim(), line.Substring(equals + 1)));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal ManagementObject(string name, string value)
        {
            Properties = new PropertyDataCollection(name, value);
        }

        public PropertyDataCollection Properties { get; }

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal PropertyDataCollection(string name, string value)
        {
            properties[name] = new PropertyData(value);
        }

        public PropertyData this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
