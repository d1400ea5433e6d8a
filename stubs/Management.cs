// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException.
// Get() answers one object for this machine's board; the query and the property names are
// hidden strings, so any property reads as this machine's id.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public IEnumerable<ManagementObject> Get()
        {
            return new[] { new ManagementObject() };
        }
    }

    public class ManagementObject
    {
        public object this[string propertyName]
        {
            get
            {
                foreach (string file in new[] { "/sys/class/dmi/id/board_serial", "/etc/machine-id" })
                {
                    try
                    {
                        string id = File.ReadAllText(file).Trim();
                        if (id != "")
                        {
                            return id;
                        }
                    }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
                return Environment.MachineName;
            }
        }
    }
}
