using System.Runtime.Serialization;

namespace UShared.Objects
{
    /// <summary>
    /// The values of the user settings file, as UserSettings reads and writes them.
    /// </summary>
    [DataContract]
    public class UserSettingsValues
    {
        [DataMember]
        public int AppSplitterDistance { get; set; }

        [DataMember]
        public bool DontShowAdvertisements { get; set; }

        [DataMember]
        public bool HideInstalledUpdates { get; set; }

        [DataMember]
        public bool ShowNewUpdMessages { get; set; }

        [DataMember]
        public bool TrayAutorun { get; set; }
    }
}
