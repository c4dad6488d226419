/*
 * Shared file helpers for the update code. They extract an update archive over an application's
 * files with a rollback, read and rewrite the registered-apps XML file under
 * UPathInfo.InspectorPath, find the newest installed update by version and read distribution
 * groups. DecompressFilesToDirectory renames each existing file to name.BAK before extracting, and
 * RestoreOriginalFilesOnError relies on those names, so both must receive the same file list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using UShared.Objects;
using UShared.UComService;

namespace UShared.Runtime
{
    public class GeneralCommands
    {
        #region General
        /// <summary>
        /// Backs up the listed files and extracts the archive into dirPath. It then deletes every
        /// .bak and .zip file below dirPath, so the backups and the archive go only once extraction
        /// has finished. If extraction throws, the .BAK files remain for
        /// RestoreOriginalFilesOnError.
        /// </summary>
        internal void DecompressFilesToDirectory(List<string> existingFiles, string dirPath, string filename)
        {
            if (existingFiles != null)
            {
                foreach (string f in existingFiles.Where(File.Exists))
                    File.Move(f, f + ".BAK");
            }

            // The base is made absolute and given a trailing separator so the prefix test compares
            // whole folder names: with base C:\App\, an entry resolving to C:\App2\x.dll fails the
            // test, though it would pass against C:\App.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(dirPath) ? "." : dirPath);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                baseDir += Path.DirectorySeparatorChar;

            using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(dirPath, filename)))
            {
                foreach (ZipArchiveEntry file in archive.Entries)
                {
                    // GetFullPath resolves .. segments, so an entry named ..\x.dll ends up outside
                    // the base and is refused.
                    string destination = Path.GetFullPath(Path.Combine(baseDir, file.FullName));
                    if (!destination.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        throw new IOException("Archive entry '" + file.FullName + "' lies outside the target directory.");
                    if (string.IsNullOrEmpty(file.Name))
                        continue; // a folder entry
                    Directory.CreateDirectory(Path.GetDirectoryName(destination));
                    file.ExtractToFile(destination, true);
                }
            }

            // The search is recursive and ignores case in the extension, so .bak or .zip files in
            // subfolders are deleted too, whoever created them.
            foreach (string f in Directory.GetFiles(dirPath, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(".bak", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)).ToList().Where(File.Exists))
                File.Delete(f);
        }

        /// <summary>
        /// Undoes a failed DecompressFilesToDirectory: deletes every non-.BAK file directly in
        /// dirPath, renames each backup to its original name and deletes the archive. Subfolders
        /// are left as they are, and existingFiles must not be null here.
        /// </summary>
        internal void RestoreOriginalFilesOnError(List<string> existingFiles, string dirPath, string filename)
        {
            foreach (FileInfo file in new DirectoryInfo(dirPath).GetFiles().Where(p => p.Extension.ToUpper() != ".BAK").ToList().Where(file => File.Exists(file.FullName)))
                File.Delete(file.FullName);

            foreach (string file in existingFiles.Where(f => File.Exists(f + ".BAK")))
                File.Move(file + ".BAK", file);

            File.Delete(Path.Combine(dirPath, filename));
        }
        #endregion

        #region
        /// <summary>
        /// A missing file, or one that deserializes to null, gives an empty list; a malformed file
        /// throws.
        /// </summary>
        public List<DistributionGroup> DistributionGroups_XmlReadFile()
        {
            var groups = new List<DistributionGroup>();
            string groupsFile = Path.Combine(UPathInfo.ProfilePath.FullName, "DistributionGroups.xml");

            if (File.Exists(groupsFile))
            {
                var groupsSer = new XmlSerializer(typeof(List<DistributionGroup>));
                using (FileStream fs = File.OpenRead(groupsFile))
                {
                    groups = (List<DistributionGroup>)groupsSer.Deserialize(fs);
                }
            }

            return groups ?? new List<DistributionGroup>();
        }
        /// <summary>
        /// Lists the distinct, sorted software IDs of all registered applications, without the
        /// executable check of ReadInspectorApplicationList. The path AppInfo/softwareID matches
        /// what XmlSerializer writes for List&lt;AppInfo&gt;, and any load error gives an empty
        /// list.
        /// </summary>
        public List<string> Get_All_WorkStationLocalApplications_AppCode()
        {
            DirectoryInfo inspectorPath = UPathInfo.InspectorPath;

            List<string> stringList = new List<string>();

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(Path.Combine(inspectorPath.FullName, "SYRETIARegisteredApps.xml"));

                XmlElement documentElement = xmlDocument.DocumentElement;
                if (documentElement == null)
                {
                    return new List<string>();
                }
                XmlNodeList xmlNodeList = documentElement.SelectNodes("AppInfo/softwareID");

                if (xmlNodeList == null)
                {
                    return new List<string>();
                }
                stringList.AddRange(xmlNodeList.Cast<XmlNode>()
                                               .Select(node => node.InnerText));
            }
            catch
            {
                return new List<string>();
            }

            return stringList.Distinct()
                             .OrderBy(x => x)
                             .ToList();
        }
        public string GetLatestInstalledLocalUpdateVersion(string softwareID)
        {
            var localDir = new DirectoryInfo(Path.Combine(UPathInfo.InspectorPath.FullName, softwareID));
            if (!localDir.Exists) return "0.0.0.0";

            var localFiles = localDir.GetFiles("*.upd", SearchOption.TopDirectoryOnly).ToList();
            localFiles = new List<FileInfo>(localFiles.OrderByDescending(a => UpdateFileVersion(a.Name)));
            if (localFiles.Count <= 0) return "0.0.0.0";
            return localFiles[0].Name.Replace("Content_" + softwareID + "_v", "").Replace(".upd", "");
        }
        /// <summary>
        /// The version in the name of an installed update, such as 1.0.10 in
        /// Content_SYRETIA.CONTROLCENTER.APP_v1.0.10.upd, to order updates by; 0.0 when it has none.
        /// </summary>
        public static Version UpdateFileVersion(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            // When the name has no _v, the search gives -1, so parsing starts at the second
            // character and yields 0.0 unless the rest reads as a version.
            return Version.TryParse(name.Substring(name.LastIndexOf("_v", StringComparison.Ordinal) + 2), out var version) ? version : new Version();
        }
        public string GetUpdaterCentralVersionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion

        #region
        /// <summary>
        /// Null fields become empty strings, so an entry without an executable drops out at the
        /// final File.Exists filter, along with entries whose file is gone. The root element name
        /// must match the one UpdateInspectorApplicationList writes, and a missing file or any
        /// error gives an empty list.
        /// </summary>
        public List<AppInfo> ReadInspectorApplicationList()
        {
            try
            {
                var file = new FileInfo(UPathInfo.InspectorPath + "\\SYRETIARegisteredApps.xml");
                var xRoot = new XmlRootAttribute();
                xRoot.ElementName = "SYRETIARegisteredApps";
                List<AppInfo> appInfoList = new List<AppInfo>();

                if (!File.Exists(file.FullName)) return appInfoList;

                var xSerializer = new XmlSerializer(typeof(List<AppInfo>), xRoot);

                using (FileStream fs = File.OpenRead(file.FullName))
                {
                    appInfoList = (List<AppInfo>)xSerializer.Deserialize(fs);
                }

                foreach (AppInfo appInfo in appInfoList)
                {
                    if (string.IsNullOrEmpty(appInfo.Executable)) appInfo.Executable = "";
                    if (string.IsNullOrEmpty(appInfo.ApplicationRootPath)) appInfo.ApplicationRootPath = "";
                    if (string.IsNullOrEmpty(appInfo.SoftwareID)) appInfo.SoftwareID = "";
                }

                return appInfoList.Where(appInfo => File.Exists(appInfo.Executable)).ToList();
            }
            catch
            {
                return new List<AppInfo>();
            }
        }
        /// <summary>
        /// The current file is moved to .bak and deleted only after the new one is fully written.
        /// On failure the partial file is removed, the .bak is restored and false is returned, so
        /// the old list survives. Removing a stale .bak happens outside the try, so an error there
        /// throws.
        /// </summary>
        public bool UpdateInspectorApplicationList(List<AppInfo> applicationList)
        {
            string filename = new FileInfo(UPathInfo.InspectorPath + "\\SYRETIARegisteredApps.xml").FullName;
            string bakFilename = filename.Replace(".xml", ".bak");
            if (File.Exists(bakFilename)) File.Delete(bakFilename);

            try
            {
                if (File.Exists(filename)) File.Move(filename, bakFilename);

                var xRoot = new XmlRootAttribute();
                xRoot.ElementName = "SYRETIARegisteredApps";
                var xSerializer = new XmlSerializer(typeof(List<AppInfo>), xRoot);

                using (FileStream fs = File.Open(filename, FileMode.Create, FileAccess.Write))
                {
                    xSerializer.Serialize(fs, applicationList);
                }

                File.Delete(bakFilename);
                return true;
            }
            catch
            {
                if (File.Exists(filename)) File.Delete(filename);
                if (File.Exists(bakFilename)) File.Move(bakFilename, filename);
                return false;
            }
        }
        #endregion
    }
}
