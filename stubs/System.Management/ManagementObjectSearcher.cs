// Stand-in for the System.Management (WMI) members that Program.cs calls, compiled into the
// program in place of Mono's, which throws NotImplementedException. It answers the query
// "Select * From Win32_Process Where ProcessID = N" from the operating system's process table.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>One object when the queried process exists, none when it doesn't.</summary>
        public ManagementObjectCollection Get()
        {
            var found = new List<ManagementObject>();
            Match match = Regex.Match(queryString, @"ProcessID\s*=\s*(\d+)", RegexOptions.IgnoreCase);
            if (match.Success && Directory.Exists("/proc/" + match.Groups[1].Value))
            {
                found.Add(new ManagementObject(int.Parse(match.Groups[1].Value)));
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator() => objects.GetEnumerator();
    }

    public class ManagementObject
    {
        readonly int processId;

        internal ManagementObject(int processId)
        {
            this.processId = processId;
        }

        /// <summary>
        /// "GetOwner" puts the owner's user name and the domain in args and returns 0, or returns
        /// 2 when the owner can't be read.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "GetOwner") throw new NotSupportedException(methodName);
            try
            {
                string uid = null;
                foreach (string line in File.ReadAllLines("/proc/" + processId + "/status"))
                {
                    if (line.StartsWith("Uid:")) uid = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                foreach (string line in File.ReadAllLines("/etc/passwd"))
                {
                    string[] fields = line.Split(':');
                    if (fields.Length > 2 && fields[2] == uid)
                    {
                        args[0] = fields[0];
                        args[1] = Environment.UserDomainName;
                        return 0u;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return 2u;
        }
    }
}
