using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace UpdateReflector.Runtime
{
    internal class SystemIdentifier
    {
        internal string WorkstationInfo()
        {
            StringBuilder sb = new StringBuilder();
            string templates = "Not found";

            try
            {
                templates = Identifier("Win32_BaseBoard", "Manufacturer");
                if (!String.IsNullOrEmpty(templates))
                    sb.Append($"{templates.Trim()} - ");

                templates = Identifier("Win32_BaseBoard", "Model");
                if (!String.IsNullOrEmpty(templates))
                    sb.Append($"{templates.Trim()} - ");

                templates = Identifier("Win32_BaseBoard", "Name");
                if (!String.IsNullOrEmpty(templates))
                    sb.Append($"{templates.Trim()} - ");

                templates = Identifier("Win32_BaseBoard", "SerialNumber");
                if (!String.IsNullOrEmpty(templates))
                    sb.Append($"Serial: {templates.Trim()}");

                templates = sb.ToString().Trim();
                if (templates.EndsWith("-", StringComparison.Ordinal))
                    templates = templates.Substring(0, (templates.Length - 1));
            }
            catch
            {
                templates = "Not found";
            }
            finally
            {
                if ((templates != null) && templates.Contains("Base Board"))
                    templates = Regex.Replace(templates, "Base Board", "Basiskaart");
            }

            return templates.Trim();
        }

        private string Identifier(string wmiClass, string wmiProperty)
        {
            string[] result = { string.Empty };

            using var mc = new ManagementClass(wmiClass);
            using var instances = mc.GetInstances();

            foreach (var mObject in instances.Cast<ManagementBaseObject>().Where(mObject => string.IsNullOrEmpty(result[0])))
            {
                try
                {
                    result[0] = mObject[wmiProperty].ToString();
                    break;
                }
                catch
                {
                    // ignored
                }
            }

            return result[0].Trim();
        }
    }
}
