/*
 * Builds a text description of the motherboard from WMI. It is compared against the copy stored
 * with the workstation GUID, so any change to its format makes stored IDs stop matching and new
 * GUIDs get written.
 */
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
            string boardInfo = "Not found";

            try
            {
                // Parts are joined as "Manufacturer - Model - Name - Serial: S", skipping empty
                // ones. For example, manufacturer M and name Base Board with no model or serial
                // give "M - Base Board -". The trailing dash is then cut, and the final step turns
                // the result into "M - Basiskaart".
                boardInfo = Identifier("Win32_BaseBoard", "Manufacturer");
                if (!String.IsNullOrEmpty(boardInfo))
                    sb.Append($"{boardInfo.Trim()} - ");

                boardInfo = Identifier("Win32_BaseBoard", "Model");
                if (!String.IsNullOrEmpty(boardInfo))
                    sb.Append($"{boardInfo.Trim()} - ");

                boardInfo = Identifier("Win32_BaseBoard", "Name");
                if (!String.IsNullOrEmpty(boardInfo))
                    sb.Append($"{boardInfo.Trim()} - ");

                boardInfo = Identifier("Win32_BaseBoard", "SerialNumber");
                if (!String.IsNullOrEmpty(boardInfo))
                    sb.Append($"Serial: {boardInfo.Trim()}");

                boardInfo = sb.ToString().Trim();
                if (boardInfo.EndsWith("-", StringComparison.Ordinal))
                    boardInfo = boardInfo.Substring(0, (boardInfo.Length - 1));
            }
            catch
            {
                // Any WMI failure discards the parts already collected.
                boardInfo = "Not found";
            }
            finally
            {
                if ((boardInfo != null) && boardInfo.Contains("Base Board"))
                    boardInfo = Regex.Replace(boardInfo, "Base Board", "Basiskaart");
            }

            return boardInfo.Trim();
        }

        private string Identifier(string wmiClass, string wmiProperty)
        {
            var result = string.Empty;

            using var mc = new ManagementClass(wmiClass);
            using var instances = mc.GetInstances();

            // The filter ends the loop once a value is found. An instance whose property is null
            // throws on ToString and is skipped, and if no instance gives a value the result stays
            // empty.
            foreach (var mObject in instances.Cast<ManagementBaseObject>().Where(mObject => string.IsNullOrEmpty(result)))
            {
                try
                {
                    result = mObject[wmiProperty].ToString();
                    break;
                }
                catch
                {
                    // ignored
                }
            }

            return result.Trim();
        }
    }
}
