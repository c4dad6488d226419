/*
 * Handles general start-up tasks: preparing the local folders, opening the home web address read
 * from a saved XML file, and giving the workstation a lasting GUID. The GUID lives in a three-line
 * file in the local folder: the GUID, the Base64 computer name and the Base64 hardware
 * description. It is reused only while both stored values still match this machine, and it is then
 * registered through the web service.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using UShared.Helpers;
using UShared.Objects;
using UShared.Runtime;
using UpdateReflector.Runtime;


namespace UpdateReflector.Commands
{
    internal class CmdGeneral
    {
        internal void CheckDirectoryStructure()
        {
            LocalDirHandler dirHandler = new LocalDirHandler();
            // This call only adjusts a shared data folder that already exists; folder creation
            // happens in the next call.
            dirHandler.SetRightsOnSYRETIAGroupFolder();
            dirHandler.VerifyDirectoryStructure();
        }

        public void OpenSYRETIAUrl()
        {
            string addressInfoPath = UPathInfo.ProfilePath + @"\SYRETIAAddresses.xml";

            // A missing address file, unreadable XML or a failure to open the browser all end
            // silently.
            if (!File.Exists(addressInfoPath))
                return;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(addressInfoPath);
                UrlAddresses webAddresses = new UrlAddresses(xDoc);
                SubFunctions.OpenUrl(new Uri(webAddresses.SYRETIAHome.OriginalString));
            }
            catch
            {
                //Failed to open website
            }
        }

        public Guid RegisterICCUniqueWorkstationID(bool forceNew = false)
        {
            string iccIdPath = $@"{UPathInfo.LocalPath}\LocalId.icc";
            string workstationsData = new SystemIdentifier().WorkstationInfo();

            string domainName = Environment.UserDomainName.ToUpper().Trim();
            string computerName = Environment.MachineName.ToUpper().Trim();
            
            // When the user domain equals the machine name, as with a local account, the domain is
            // sent as empty text.
            if (domainName.Equals(computerName))
                domainName = String.Empty;

            Guid uniqueWorkstationID = Guid.Empty;
            string[] iccIdFile = new string[0];

            try
            {
                if (!forceNew && File.Exists(iccIdPath))
                {
                    iccIdFile = File.ReadAllLines(iccIdPath);

                    // A file without exactly three lines, or whose stored name or hardware text
                    // differs from this machine, is treated as absent, so a new GUID is written. A
                    // first line that is not a GUID throws, and the method then returns Guid.Empty
                    // without rewriting the file.
                    if (iccIdFile.Length == 3)
                    {
                        if (computerName.Equals(Decode(iccIdFile[1])) && workstationsData.Equals(Decode(iccIdFile[2])))
                            uniqueWorkstationID = new Guid(iccIdFile[0]);
                        else
                            iccIdFile = new string[0];
                    }
                    else
                        iccIdFile = new string[0];
                }

                // With forceNew the read is skipped and uniqueWorkstationID is still Guid.Empty,
                // so a fresh GUID replaces the file.
                if (iccIdFile.Length == 0 || forceNew)
                {
                    if (uniqueWorkstationID == Guid.Empty)
                        uniqueWorkstationID = Guid.NewGuid();

                    using (StreamWriter sw = File.CreateText(iccIdPath))
                    {
                        sw.WriteLine(uniqueWorkstationID);
                        sw.WriteLine(Encode(computerName));
                        sw.WriteLine(Encode(workstationsData));
                        sw.Close();
                    }
                }

                CmdWebService cmdWebService = new CmdWebService();
                // The GUID is returned only when the web service confirms the registration.
                // Otherwise, and on any exception, Guid.Empty is returned.
                return cmdWebService.SQL_RegisterWorkstationUniqueID(uniqueWorkstationID.ToString(), domainName, computerName, workstationsData) ? uniqueWorkstationID : Guid.Empty;
            }
            catch
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Input that is not valid Base64 gives empty text, which then fails the comparison against
        /// this machine.
        /// </summary>
        private string Decode(string data)
        {
            try
            {
                byte[] base64EncodedBytes = Convert.FromBase64String(data);
                return Encoding.Default.GetString(base64EncodedBytes);
            }
            catch
            {
                return String.Empty;
            }
        }

        private string Encode(string data)
        {
            try
            {
                return Convert.ToBase64String(Encoding.ASCII.GetBytes(data));
            }
            catch
            {
                return String.Empty;
            }
        }
    }

}
