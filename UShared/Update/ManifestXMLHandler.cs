/*
 * Turns an update package's XML manifest into a list of source and destination file pairs. The
 * constructor fixes the manifest path from the extract folder and the package name.
 * CreateTargetListFromXMLManifest walks the manifest with a forward-only reader: each dir element
 * adds to a relative path, each dir end tag trims it, and each file element becomes an UpdateFile.
 * Sources point into the extract folder, and destinations into the real folder that
 * RestoreSpecialDirName puts in place of the path's bracketed token. Entries that fail the
 * relative-path or file-name checks are skipped.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using UShared.Objects;
using UShared.Properties;

#endregion

namespace UShared.Update
{
    internal class ManifestXMLHandler
    {
        private readonly FileInfo _manifestfile;
        private readonly AppInfo _updaterAppInfo;

        public ManifestXMLHandler(AppInfo updaterAppInfo, string extractPath, string newestPackageName)
        {
            _updaterAppInfo = updaterAppInfo;
            // Example: extractPath C:\Work and package AppPackage_2.zip give
            // C:\Work\AppPackage_2.xml.
            _manifestfile = new FileInfo(Path.Combine(extractPath, newestPackageName.Replace(".zip", ".xml")));
        }

        public List<UpdateFile> CreateTargetListFromXMLManifest()
        {
            var uFiles = new List<UpdateFile>();
            // A missing manifest yields an empty list, which the callers still serialize into a
            // .upd file.
            if (!File.Exists(_manifestfile.FullName))
                return uFiles;

            var xmlDoc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the manifest are not
            // fetched. Load and the reader below throw on malformed XML, and nothing in this
            // method catches that.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_manifestfile.FullName);
            var xSubPath = string.Empty;
            var xSourceFileName = string.Empty;
            // The file is read a second time through its base URI; the loaded document itself is
            // not walked.
            var reader = new XmlTextReader(xmlDoc.BaseURI);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string attrName;
                    if (reader.LocalName.ToLower().Trim().Equals("dir") && reader.HasAttributes)
                    {
                        attrName = reader.GetAttribute("name");
                        if (attrName != null)
                        {
                            // Nested dirs build up the path, e.g. dir "[ PROGRAM DATA ]" then dir
                            // "App" gives "[ PROGRAM DATA ]\App".
                            xSubPath = Path.Combine(xSubPath, attrName);
                        }
                    }
                    else if (reader.LocalName.ToLower().Trim().Equals("file") && reader.HasAttributes)
                    {
                        attrName = reader.GetAttribute("name");
                        if (attrName != null)
                        {
                            // A file element without a name attribute reuses the previous file's
                            // name.
                            xSourceFileName = attrName;
                        }
                        try
                        {
                            // Files outside any dir element are skipped because the path is still
                            // empty.
                            if (string.IsNullOrEmpty(xSubPath) || string.IsNullOrEmpty(xSourceFileName))
                                continue;

                            // Rejects a path that is rooted, holds a colon or has a .. segment,
                            // and a file name that holds a separator or colon.
                            if (!IsRelativeSubPath(xSubPath) || !IsPlainFileName(xSourceFileName))
                                continue;

                            if (_manifestfile.DirectoryName != null)
                            {
                                var srcDir = new DirectoryInfo(Path.Combine(_manifestfile.DirectoryName, xSubPath));
                                // When the path has no known token, RestoreSpecialDirName returns
                                // an empty string. DirectoryInfo throws on that, and the catch
                                // below drops the entry.
                                var destDir = new DirectoryInfo(RestoreSpecialDirName(xSubPath));
                                var uFile = new UpdateFile
                                {
                                    Source = new FileInfo(Path.Combine(srcDir.FullName, xSourceFileName)),
                                    Destination = new FileInfo(Path.Combine(destDir.FullName, xSourceFileName))
                                };
                                uFiles.Add(uFile);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    try
                    {
                        // Only dir end tags shorten the path. A self-closing dir element produces
                        // no end tag, so its name stays on the path for the entries after it.
                        if (!reader.LocalName.ToLower().Trim().Equals("dir"))
                            continue;

                        var maxIndex = xSubPath.LastIndexOf(@"\", StringComparison.Ordinal);
                        // Drops the last segment: "[ PROGRAM DATA ]\App" becomes "[ PROGRAM DATA
                        // ]", and a one-segment path becomes empty.
                        xSubPath = maxIndex <= 0 ? string.Empty : xSubPath.Substring(0, maxIndex);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            reader.Close();
            return uFiles;
        }

        /// <summary>
        /// Checks each segment split on either slash, so "a/../b" fails while "a..b" passes.
        /// </summary>
        private static bool IsRelativeSubPath(string subPath)
        {
            if (Path.IsPathRooted(subPath) || subPath.IndexOf(':') >= 0)
                return false;
            foreach (var part in subPath.Split('\\', '/'))
            {
                if (part.Trim().Equals(".."))
                    return false;
            }
            return true;
        }

        private static bool IsPlainFileName(string fileName)
        {
            var trimmed = fileName.Trim();
            // Also refuses "." and ".." after trimming the surrounding spaces.
            return fileName.IndexOfAny(new[] { '\\', '/', ':' }) < 0 && trimmed != "." && trimmed != "..";
        }

        /// <summary>
        /// Swaps the first matching token, tested in the order below, for its real folder and
        /// returns the result, or an empty string when no token matches. The test is
        /// case-insensitive through upper-casing, and the regex replaces every occurrence of that
        /// token using IgnoreCase. "[ PROGRAM FILES ]" is not a substring of "[ PROGRAM FILES (X86)
        /// ]", so the x86 token reaches its own branch. Only one kind of token is replaced in each
        /// path.
        /// </summary>
        private string RestoreSpecialDirName(string dirPath) // Special Dir : "[ SPECIAL NAME ]"
        {
            var replaceString = string.Empty;
            if (dirPath.ToUpper().Trim().Contains("[ APPLICATIE ROOT FOLDER ]"))
            {
                replaceString = _updaterAppInfo.ApplicationRootPath;
                return Regex.Replace(dirPath, @"[[] APPLICATIE ROOT FOLDER []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ PROGRAM FILES ]"))
            {
                // ExpandEnvironmentVariables leaves "%ProgramW6432%" as literal text when that
                // variable isn't defined.
                replaceString = Environment.ExpandEnvironmentVariables("%ProgramW6432%");
                return Regex.Replace(dirPath, @"[[] PROGRAM FILES []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ PROGRAM FILES (X86) ]"))
            {
                replaceString = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
                return Regex.Replace(dirPath, @"[[] PROGRAM FILES [(]X86[)] []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ PROGRAM DATA ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Regex.Replace(dirPath, @"[[] PROGRAM DATA []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ WINDOWS FOLDER ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                return Regex.Replace(dirPath, @"[[] WINDOWS FOLDER []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ SYSTEM32 ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.System);
                return Regex.Replace(dirPath, @"[[] SYSTEM32 []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ SYSWOW64 ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
                return Regex.Replace(dirPath, @"[[] SYSWOW64 []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ CURRENT USER FOLDER ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                return Regex.Replace(dirPath, @"[[] CURRENT USER FOLDER []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ CURRENT USER DESKTOP ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                return Regex.Replace(dirPath, @"[[] CURRENT USER DESKTOP []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ ALL USER FOLDER ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                // Removes \Desktop from the common desktop path, e.g. C:\Users\Public\Desktop
                // becomes C:\Users\Public.
                replaceString = replaceString.Replace(@"\Desktop", "");
                return Regex.Replace(dirPath, @"[[] ALL USER FOLDER []]", replaceString, RegexOptions.IgnoreCase);
            }
            if (dirPath.ToUpper().Trim().Contains("[ ALL USER DESKTOP ]"))
            {
                replaceString = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                return Regex.Replace(dirPath, @"[[] ALL USER DESKTOP []]", replaceString, RegexOptions.IgnoreCase);
            }
            return replaceString;
        }
    }
}
