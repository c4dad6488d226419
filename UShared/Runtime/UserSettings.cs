/*
 * Stores a few per-user preferences in an XML file that DataContractSerializer writes at
 * UPathInfo.UserSetXMLFile. Each getter reads and deserializes the whole file. Each setter reads
 * it, changes one value and writes everything back, so nothing is cached and every access touches
 * the disk. A missing or unreadable file yields defaults, and write failures are swallowed, so a
 * setter can return without saving anything.
 */
using System.IO;
using System.Runtime.Serialization;

using UShared.Objects;

namespace UShared.Runtime
{
    public static class UserSettings
    {
        #region Definition of properties

        /// <summary>
        /// Copied once when this class initializes, which also triggers UPathInfo's static
        /// constructor; a later change to UPathInfo.UserSetXMLFile is not seen here.
        /// </summary>
        private static readonly FileInfo UsrSetXMLFile = UPathInfo.UserSetXMLFile;

        /// <summary>
        /// Gets or sets the app splitter distance setting from the user settings.
        /// </summary>
        /// <value>The app splitter distance.</value>
        public static int AppSplitterDistance
        {
            get { return ReadSettings().AppSplitterDistance; }
            set
            {
                UserSettingsValues usv = ReadSettings();
                usv.AppSplitterDistance = value;
                WriteSettings(usv);
            }
        }

        /// <summary>
        /// Gets or sets the don't show advertisements setting from the user settings.
        /// </summary>
        /// <value>The don't show advertisements.</value>
        public static bool DontShowAdvertisements
        {
            get { return ReadSettings().DontShowAdvertisements; }
            set
            {
                UserSettingsValues usv = ReadSettings();
                usv.DontShowAdvertisements = value;
                WriteSettings(usv);
            }
        }

        /// <summary>
        /// Gets or sets the hide installed updates settings from the user settings.
        /// </summary>
        /// <value>The hide installed updates.</value>
        public static bool HideInstalledUpdates
        {
            get { return ReadSettings().HideInstalledUpdates; }
            set
            {
                UserSettingsValues usv = ReadSettings();
                usv.HideInstalledUpdates = value;
                WriteSettings(usv);
            }
        }

        /// <summary>
        /// Like the other properties, reading gives the stored value, or the
        /// CreateInitialUserSettings default when the file cannot be read.
        /// </summary>
        public static bool ShowNewUpdMessages
        {
            get { return ReadSettings().ShowNewUpdMessages; }
            set
            {
                UserSettingsValues usv = ReadSettings();
                usv.ShowNewUpdMessages = value;
                WriteSettings(usv);
            }
        }

        /// <summary>
        /// Gets or sets the tray autorun setting from the user settings.
        /// </summary>
        /// <value>The tray autorun.</value>
        public static bool TrayAutorun
        {
            get { return ReadSettings().TrayAutorun; }
            set
            {
                UserSettingsValues usv = ReadSettings();
                usv.TrayAutorun = value;
                WriteSettings(usv);
            }
        }

        #endregion

        #region Essential methods

        /// <summary>
        /// These defaults apply whenever the file is missing or unreadable: autorun is on,
        /// advertisements are shown and new-update messages are shown.
        /// </summary>
        private static UserSettingsValues CreateInitialUserSettings()
        {
            return new UserSettingsValues { TrayAutorun = true, DontShowAdvertisements = false, ShowNewUpdMessages = true };
        }

        /// <summary>
        /// Returns null when the file cannot be opened or its content is not a UserSettingsValues,
        /// which lets ReadSettings tell a bad file from a good one.
        /// </summary>
        private static UserSettingsValues File_ReadUserSetting()
        {
            try
            {
                using (FileStream fs = File.Open(UsrSetXMLFile.FullName, FileMode.Open))
                {
                    try
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(UserSettingsValues));
                        return serializer.ReadObject(fs) as UserSettingsValues;
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// File.Create truncates first, so a serialization error leaves an empty or partial file.
        /// The next read then returns null, and because the file exists, ReadSettings will not
        /// overwrite it with defaults.
        /// </summary>
        private static void File_WriteUserSetting(UserSettingsValues userSettingsValues)
        {
            try
            {
                using (FileStream fs = File.Create(UsrSetXMLFile.FullName))
                {
                    try
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(UserSettingsValues));
                        serializer.WriteObject(fs, userSettingsValues);
                    }
                    catch { /*Normal processing aborted*/ }
                }
            }
            catch { /*Normal processing aborted*/ }
        }

        /// <summary>
        /// On a null read it substitutes the defaults, creates the folder if needed and writes the
        /// defaults only when no file exists at all. The defaults are returned even if creating or
        /// writing fails.
        /// </summary>
        private static UserSettingsValues ReadSettings()
        {
            UserSettingsValues userSettingsValues = File_ReadUserSetting();
            try
            {
                if (userSettingsValues == null)
                {
                    userSettingsValues = CreateInitialUserSettings();

                    if (!Directory.Exists(UsrSetXMLFile.DirectoryName) && UsrSetXMLFile.DirectoryName != null) Directory.CreateDirectory(UsrSetXMLFile.DirectoryName);
                    // An existing file that could not be read is kept: the defaults replace no settings
                    if (!File.Exists(UsrSetXMLFile.FullName))
                    {
                        File.Create(UsrSetXMLFile.FullName).Close();
                        WriteSettings(userSettingsValues);
                    }
                }
            }
            catch { /*Normal processing aborted*/ }
            return userSettingsValues;
        }

        private static void WriteSettings(UserSettingsValues usv)
        {
            // A null argument is stored as the defaults rather than as an empty file.
            if (usv == null) usv = CreateInitialUserSettings();
            File_WriteUserSetting(usv);
        }

        #endregion
    }
}
