// Stand-in for the Windows Installer CustomActionData of a deferred custom action.
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class CustomActionData
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public CustomActionData(string keyValueList)
        {
            foreach (string pair in (keyValueList ?? "").Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                    m_values[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
        }

        public string this[string key] => m_values[key];
    }
}
