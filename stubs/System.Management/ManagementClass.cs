// Stand-in for Windows WMI's System.Management, for running SuperMultiMode under Mono
// (Mono's own System.Management throws NotImplementedException).
// Put System.Management.dll beside SuperMultiMode.exe with pipettes.txt; only the members
// BaseSettingForm calls exist: ManagementClass("Win32_PnPEntity").GetInstances() gives one
// instance per line of pipettes.txt (the MAC column), Name "Nordic_UART", DeviceID "BTHLE\DEV_" + MAC hex.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        /// <summary>
        /// A property name that is not set gives null in this stub, unlike System.Management, which
        /// throws a ManagementException for an unknown property.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            object value;
            m_Properties.TryGetValue(propertyName, out value);
            return value;
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementClass : ManagementObject
    {
        /// <summary>
        /// The path is ignored in this stub: GetInstances gives the same pipettes.txt entries
        /// whatever class is named, while the real class queries that WMI class.
        /// </summary>
        public ManagementClass(string path)
        {
        }

        // pipettes.txt: "# ..." comment lines, "MAC,ID,class,max volume" (MAC "AA BB CC DD EE FF")
        public ManagementObjectCollection GetInstances()
        {
            List<ManagementBaseObject> list = new List<ManagementBaseObject>();
            string strFile = Path.Combine(Path.GetDirectoryName(typeof(ManagementClass).Assembly.Location), "pipettes.txt");
            if (File.Exists(strFile))
            {
                foreach (string strLine in File.ReadAllLines(strFile))
                {
                    if ((strLine.Trim().Length == 0) || strLine.StartsWith("#"))
                    {
                        continue;
                    }
                    ManagementObject obj = new ManagementObject();
                    obj.m_Properties["Name"] = "Nordic_UART";
                    obj.m_Properties["DeviceID"] = "BTHLE\\DEV_" + strLine.Split(',')[0].Replace(" ", "");
                    list.Add(obj);
                }
            }
            return new ManagementObjectCollection(list);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        List<ManagementBaseObject> m_List;

        internal ManagementObjectCollection(List<ManagementBaseObject> list)
        {
            m_List = list;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(m_List);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            List<ManagementBaseObject> m_List;
            int m_nIndex = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> list)
            {
                m_List = list;
            }

            public ManagementBaseObject Current
            {
                get { return m_List[m_nIndex]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++m_nIndex < m_List.Count;
            }

            public void Reset()
            {
                m_nIndex = -1;
            }

            public void Dispose()
            {
            }
        }
    }
}
