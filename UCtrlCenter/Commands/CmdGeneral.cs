/*
 * Reads the profile's address file and the local inspector application list. It also hides one
 * listed application by marking it invisible and writing the whole list back through
 * GeneralCommands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UShared.Objects;
using UShared.Runtime;

namespace UCtrlCenter.Commands
{
    internal class CmdGeneral
    {
        public UrlAddresses GetUrlAddresses()
        {
            var pathToFile = UPathInfo.ProfilePath + @"\SYRETIAAddresses.xml";
            // A missing file gives null, while a file that fails to load gives an UrlAddresses
            // built from null, so callers can tell the two apart.
            if (!File.Exists(pathToFile)) return null;
            try
            {
                var doc = new XmlDocument();
                doc.Load(pathToFile);
                return new UrlAddresses(doc);
            }
            catch
            {
                return new UrlAddresses(null);
            }
        }

        public List<AppInfo> ReadLocalInspectorApplicationList()
        {
            var comm = new GeneralCommands();
            return comm.ReadInspectorApplicationList();
        }

        public bool UpdateLocalInspectorApplicationList(AppInfo appInfo)
        {
            var comm = new GeneralCommands();
            var list = comm.ReadInspectorApplicationList();
            // An entry matches only when both Executable and SoftwareID are equal. False means
            // none matched; otherwise the result is that of writing the list.
            var application = list.FirstOrDefault(a => a.Executable.Equals(appInfo.Executable) && a.SoftwareID.Equals(appInfo.SoftwareID));
            if (application == null) return false;
            application.Visible = false;
            return comm.UpdateInspectorApplicationList(list);
        }
    }
}
