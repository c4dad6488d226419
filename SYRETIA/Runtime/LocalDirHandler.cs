namespace SYRETIA.Runtime
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>
    /// Builds the folder tree CommonApplicationData\SYRETIAGroup\SYRETIAUpdater\Update Inspector
    /// and changes the group root's access list so users without admin rights can use it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class LocalDirHandler
    {
        /// <summary>
        /// Both parts start with a backslash because the paths are joined by plain string
        /// concatenation.
        /// </summary>
        private readonly string _baseDir = @"\SYRETIAUpdater";
        private readonly string _inspectorDir = @"\Update Inspector";

        private readonly string _rootPath =
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SYRETIAGroup";

        /// <summary>
        /// Create the required folders and return the base folder for the xml storage
        /// </summary>
        /// <returns></returns>
        internal string VerifyDirectoryStructure()
        {
            // Already points at the deepest folder, so when every folder exists the method returns
            // this path unchanged.
            var dirInfo = new DirectoryInfo(_rootPath + _baseDir + _inspectorDir);


            // A missing root is created and then granted rights, and a failed creation fails the
            // whole call. An existing root only gets the rights applied again, and failures there
            // are ignored.
            if (!Directory.Exists(_rootPath))
            {
                /*
                These rights already should be at the directory "Common application data" - but I will leave the control rights code also. 
                */

                try
                {
                    dirInfo = new DirectoryInfo(_rootPath);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;

                    // Rights are set only on the root; their inherit flags carry them to the
                    // subfolders created below. This call catches its own errors, so the catch
                    // here covers only the creation.
                    DirectoryWriteRights_ENABLE(_rootPath);
                }
                catch
                {
                    return string.Empty;
                }
            }
            else if (Directory.Exists(_rootPath))
            {
                try
                {
                    DirectoryWriteRights_ENABLE(_rootPath);
                }
                catch
                {
                }
            }


            // An empty string is the only failure signal callers get.
            if (!Directory.Exists(_rootPath + _baseDir))
                try
                {
                    dirInfo = new DirectoryInfo(_rootPath + _baseDir);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                }
                catch
                {
                    return string.Empty;
                }


            if (!Directory.Exists(_rootPath + _baseDir + _inspectorDir))
                try
                {
                    dirInfo = new DirectoryInfo(_rootPath + _baseDir + _inspectorDir);
                    dirInfo.Create();
                    dirInfo.Attributes |= FileAttributes.Directory;
                }
                catch
                {
                    return string.Empty;
                }

            // Every successful path ends with dirInfo on the Update Inspector folder.
            return dirInfo.FullName;
        }

        /// <summary>
        /// Check the AccessControl Rules if the provided account have modify and write rights ( FULL ACCESS )
        /// </summary>
        /// <param name="destDir">The directory where to look the rights</param>
        /// <returns>True if the account has rights</returns>
        private static bool CheckFolderHasModifyAndWritePermission(String destDir,
            WellKnownSidType wellKnownSidType)
        {
            // A missing folder counts as having no rights, so the caller goes on to add them.
            if (string.IsNullOrEmpty(destDir) || !Directory.Exists(destDir))
                return false;

            try
            {
                var dirInfo = Directory.GetAccessControl(destDir);
                var securityIdentifier = new SecurityIdentifier(wellKnownSidType, null);

                // Inherited rules count too, and identities come back as SIDs so they compare by
                // value with the SID built above.
                foreach (FileSystemAccessRule rule in dirInfo.GetAccessRules(true, true,
                    typeof(SecurityIdentifier)))
                    if (rule.IdentityReference == securityIdentifier)
                        if (rule.AccessControlType == AccessControlType.Allow)
                        {
                            // A single Allow rule must hold every one of these bits. Rights spread
                            // over several rules do not count, and Deny rules are not consulted.
                            long writeAndModify =
                                (long)
                                (FileSystemRights.Modify | FileSystemRights.Write | FileSystemRights.WriteAttributes |
                                 FileSystemRights.WriteData | FileSystemRights.WriteExtendedAttributes);

                            if (((long)rule.FileSystemRights & writeAndModify) == writeAndModify) return true;
                        }

                return false;
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
                // We don't care, about any error here. If not we do not have the rights and we user then needs to start as admin
                return false;
            }
        }

        /// <summary>
        /// Enable the directory access for regular users
        /// </summary>
        /// <param name="directory">The directory for what the rights should be set</param>
        private void DirectoryWriteRights_ENABLE(string directory)
        {
            /*
            The update inspector has to run as admin, and setting the directory and access control rights
            should enable the user to download without administrator privileges.
            */
            try
            {
                // One security object collects both rules, so the second write also carries the
                // first rule.
                var rights = Directory.GetAccessControl(directory);
                SecurityIdentifier securityIdentifier;

                // This passes only if some Everyone rule grants modify and write. The read-only
                // rule added below does not, so this branch runs on every call.
                if (!CheckFolderHasModifyAndWritePermission(directory, WellKnownSidType.WorldSid))
                {
                    // Everyone (guests included) may read; writing is for the signed-in users below
                    securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    rights.AddAccessRule(new FileSystemAccessRule(securityIdentifier,
                        FileSystemRights.ReadData | FileSystemRights.ReadExtendedAttributes |
                        FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.ReadPermissions |
                        FileSystemRights.Synchronize, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow));

                    // Writing the access list needs the right to change permissions; without it
                    // this throws and the catch below leaves the folder as it was.
                    Directory.SetAccessControl(directory, rights);
                }

                if (!CheckFolderHasModifyAndWritePermission(directory, WellKnownSidType.AuthenticatedUserSid))
                {
                    // These rights together cover Modify, so once this rule exists, later calls
                    // skip this branch.
                    securityIdentifier = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                    rights.AddAccessRule(new FileSystemAccessRule(securityIdentifier,
                        FileSystemRights.ReadData | FileSystemRights.WriteData |
                        FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes |
                        FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile |
                        FileSystemRights.ReadAttributes |
                        FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions |
                        FileSystemRights.Synchronize, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow));

                    Directory.SetAccessControl(directory, rights);
                }
            }
            catch (Exception)
            {
                /*
                No error handling is possible, because this method gets executed by the user and the
                user doesn't need to know about the security implications this call has.
                If the error is essential for a user, he'll start to notice something is wrong and can
                take the necessary steps.
                */
            }
        }

        /// <summary>
        /// Restore the directory access rights for not granted users
        /// </summary>
        /// <param name="directory">The folder where to remove the rights from</param>
        private void DirectoryWriteRights_RESTORE(string directory)
        {
            try
            {
                // Only the rights listed below are taken out of the built-in Users group's Allow
                // rules.
                var rights = Directory.GetAccessControl(directory);
                var securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                rights.RemoveAccessRule(new FileSystemAccessRule(securityIdentifier,
                    FileSystemRights.ReadData | FileSystemRights.WriteData |
                    FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes |
                    FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile |
                    FileSystemRights.ReadAttributes |
                    FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions |
                    FileSystemRights.Synchronize, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));

                Directory.SetAccessControl(directory, rights);
            }
            catch (Exception)
            {
            }
        }
    }
}
