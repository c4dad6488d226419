/*
 * Prepares the application's local folders and widens their access rules so that ordinary users
 * can write there. A shared data folder under the machine-wide application-data location, the main
 * application folder and the common desktop's parent get extra allow rules. The other known
 * folders are created when missing and have their read-only flag cleared. Rights are granted by
 * checking three well-known groups and adding a rule for any group that has no rule covering the
 * required set. Most failures are swallowed, except clearing read-only on folders below the main
 * one that already exist.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using UShared.Runtime;

namespace UpdateReflector.Runtime
{
    internal class LocalDirHandler
    {
        internal void SetRightsOnSYRETIAGroupFolder()
        {
            //In location: C:\ProgramData\SYRETIAGroup

            try
            {
                // Resolves to a fixed folder name under the machine-wide application-data
                // location, not a per-user one.
                string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SYRETIAGroup");

                // A missing shared folder stays missing; this method only adjusts one that already
                // exists.
                if (!Directory.Exists(dataDir))
                    return;

                DirectoryInfo dirInfo = new DirectoryInfo(dataDir);

                //Set normal attributes...
                dirInfo.Attributes |= FileAttributes.Directory;
                // Clears the read-only flag and keeps the directory flag, leaving the other
                // attribute bits as they were.
                dirInfo.Attributes &= ~FileAttributes.ReadOnly;

                //Set rights...
                DirectoryWriteRights_ENABLE(dataDir);
            }
            catch
            {
                //Something went wrong
            }
        }

        /// <summary>
        /// Each known path gets the same treatment in turn: create it if absent, otherwise just
        /// clear read-only. Only the main application folder and the desktop parent also receive
        /// access rules.
        /// </summary>
        internal void VerifyDirectoryStructure()
        {
            //main application local path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.ApplicationPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.ApplicationPath.FullName);
                    dirInfo.Create();
                    // Creation, the attribute change and the rights step share one try. A failed
                    // create skips the rest for this folder, but later folders are still checked.
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                    DirectoryWriteRights_ENABLE(UPathInfo.ApplicationPath.FullName);
                }
                catch { }
            }
            else if (Directory.Exists(UPathInfo.ApplicationPath.FullName))
            {
                try
                {
                    // Rights are checked on every run for an existing folder, and only groups
                    // without a qualifying rule get a new one.
                    DirectoryWriteRights_ENABLE(UPathInfo.ApplicationPath.FullName);
                    UPathInfo.ApplicationPath.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }


            //Local path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.LocalPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.LocalPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                // Unlike the creation branches, this line and the matching lines for the later
                // folders are outside any try. An exception here leaves the method, and the
                // remaining folders are not checked.
                UPathInfo.LocalPath.Attributes &= ~FileAttributes.ReadOnly;
            }


            //Download path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.DownloadPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.DownloadPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.DownloadPath.Attributes &= ~FileAttributes.ReadOnly;
            }


            //Profile path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.ProfilePath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.ProfilePath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.ProfilePath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //Manifest path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.ManifestPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.ManifestPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.ManifestPath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //NewsFolder path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.NewsPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.NewsPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.NewsPath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //Temp path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.TempPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.TempPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.TempPath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //Daily path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.DailyPath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.DailyPath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.DailyPath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //Advertise path --> object {DirectoryInfo}
            if (!Directory.Exists(UPathInfo.AdvertisePath.FullName))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(UPathInfo.AdvertisePath.FullName);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                    dirInfo.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch { }
            }
            else
            {
                UPathInfo.AdvertisePath.Attributes &= ~FileAttributes.ReadOnly;
            }



            //Para desktop icon...
            try
            {
                string dirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                // Every "\Desktop" part is removed from the common desktop path, so for example
                // C:\Users\Public\Desktop becomes C:\Users\Public, and that folder gets the
                // rights.
                dirPath = dirPath.Replace("\\Desktop", "");
                // A path that cannot be resolved or changed is ignored; this is the last step, so
                // nothing after it depends on it.
                DirectoryWriteRights_ENABLE(dirPath);
            }
            catch
            {
                //The Para-desktop path is not found
            }
        }








        /// <summary>
        /// Check if a Directory has modify and write permissions for the given WellKnownSidType
        /// </summary>
        /// <param name="destDir">Directory to check</param>
        /// <param name="wellKnownSidType">WellKnownSidType to check</param>
        /// <returns>true if has modify and write permissions, false if not</returns>
        private static bool CheckFolderHasModifyAndWritePermission(string destDir, WellKnownSidType wellKnownSidType)
        {
            // Null, empty or missing paths report false instead of throwing.
            if (string.IsNullOrEmpty(destDir) || !Directory.Exists(destDir))
                return false;

            try
            {
                DirectorySecurity directorySecurity = Directory.GetAccessControl(destDir);
                // A null domain is accepted here because these well-known groups need no domain
                // SID.
                SecurityIdentifier accessControlIdentifier = new SecurityIdentifier(wellKnownSidType, null);

                // Reads both explicit and inherited rules, with identities given as SIDs so they
                // can be compared with the well-known SID.
                AuthorizationRuleCollection accessControlRules = directorySecurity.GetAccessRules(true, true,
                    typeof(SecurityIdentifier));

                foreach (AuthorizationRule rule in accessControlRules)
                {
                    // IdentityReference equality compares the SID value, so rules for other
                    // accounts are skipped.
                    if (rule.IdentityReference != accessControlIdentifier)
                        continue;

                    // Rules read from a DirectorySecurity are file-system rules, so the cast
                    // exposes their FileSystemRights.
                    FileSystemAccessRule accessRule = (FileSystemAccessRule)rule;

                    // Deny rules are not counted either way; only an allow rule can make the
                    // result true.
                    if (accessRule.AccessControlType == AccessControlType.Allow)
                    {
                        // OR-ing the required bits into the rule's rights leaves them unchanged
                        // only if the rule already has every one of them. A rule with FullControl
                        // passes, while one with only read rights does not. Each rule is tested
                        // alone, so bits spread over several rules for the same group do not pass.
                        if (accessRule.FileSystemRights == (accessRule.FileSystemRights
                            | FileSystemRights.ReadData
                            | FileSystemRights.WriteData
                            | FileSystemRights.AppendData
                            | FileSystemRights.ReadExtendedAttributes
                            | FileSystemRights.WriteExtendedAttributes
                            | FileSystemRights.ExecuteFile
                            | FileSystemRights.ReadAttributes
                            | FileSystemRights.WriteAttributes
                            | FileSystemRights.Delete
                            | FileSystemRights.ReadPermissions))
                            return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any failure while reading the rules reports false.
                return false;
            }
        }

        /// <summary>
        /// Gives Everyone read rights, and gives Authenticated Users and the built-in Users group
        /// read, write and delete rights but not permission or ownership changes. All rules are
        /// inherited by subfolders and files.
        /// </summary>
        private void DirectoryWriteRights_ENABLE(string directory)
        {
            try
            {
                // One security object is read first and extended in turn, so each later
                // SetAccessControl call also writes the rules added earlier.
                DirectorySecurity security = Directory.GetAccessControl(directory);

                // A group is given a rule only when the check finds no single allow rule that
                // already covers the required rights.
                if (!CheckFolderHasModifyAndWritePermission(directory, WellKnownSidType.WorldSid))
                {
                    // Everyone (guests included) may read; writing is for the signed-in users below
                    SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    security.AddAccessRule(
                        new FileSystemAccessRule(
                            sid,
                            FileSystemRights.ReadData
                            | FileSystemRights.ReadExtendedAttributes
                            | FileSystemRights.ExecuteFile
                            | FileSystemRights.ReadAttributes
                            | FileSystemRights.ReadPermissions
                            | FileSystemRights.Synchronize,
                            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                            AccessControlType.Allow));
                    // Saving after each group means that a failure for a later group leaves the
                    // earlier rules in place, because the catch below ignores it.
                    Directory.SetAccessControl(directory, security);
                }

                // Same pattern for signed-in users, with write, append, attribute-write and delete
                // rights added to the read set.
                if (!CheckFolderHasModifyAndWritePermission(directory, WellKnownSidType.AuthenticatedUserSid))
                {
                    SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                    security.AddAccessRule(
                        new FileSystemAccessRule(
                            sid,
                            FileSystemRights.ReadData
                            | FileSystemRights.WriteData
                            | FileSystemRights.AppendData
                            | FileSystemRights.ReadExtendedAttributes
                            | FileSystemRights.WriteExtendedAttributes
                            | FileSystemRights.ExecuteFile
                            | FileSystemRights.ReadAttributes
                            | FileSystemRights.WriteAttributes
                            | FileSystemRights.Delete
                            | FileSystemRights.ReadPermissions
                            | FileSystemRights.Synchronize,
                            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                            AccessControlType.Allow));
                    Directory.SetAccessControl(directory, security);
                }

                // Built-in Users get the same rights as authenticated users.
                if (!CheckFolderHasModifyAndWritePermission(directory, WellKnownSidType.BuiltinUsersSid))
                {
                    SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                    security.AddAccessRule(
                        new FileSystemAccessRule(
                            sid,
                            FileSystemRights.ReadData
                            | FileSystemRights.WriteData
                            | FileSystemRights.AppendData
                            | FileSystemRights.ReadExtendedAttributes
                            | FileSystemRights.WriteExtendedAttributes
                            | FileSystemRights.ExecuteFile
                            | FileSystemRights.ReadAttributes
                            | FileSystemRights.WriteAttributes
                            | FileSystemRights.Delete
                            | FileSystemRights.ReadPermissions
                            | FileSystemRights.Synchronize,
                            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                            AccessControlType.Allow));
                    Directory.SetAccessControl(directory, security);
                }
            }
            catch (Exception)
            {
                //Do not mind if failed
            }
        }
    }
}
