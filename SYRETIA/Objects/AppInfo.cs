namespace SYRETIA.Objects
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// One entry of the registered-apps manifest, read and written by XmlSerializer. The XmlElement
    /// names are the file format on disk, so renaming one makes existing manifests stop supplying
    /// that value. Visible defaults to true, so entries without that element load as visible.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AppInfo
    {
        /// <summary>
        /// The root path of the registered application
        /// </summary>
        [XmlElement("appRootPath")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ApplicationRootPath { get; set; }

        /// <summary>
        /// The name of the executable to compare the software id with.
        /// </summary>
        [XmlElement("executable")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Executable { get; set; }

        /// <summary>
        /// The name of the software to register
        /// </summary>
        [XmlElement("softwareID")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SoftwareID { get; set; }

        /// <summary>
        /// Hold the display property of the update inspector application window
        /// </summary>
        [XmlElement("visible")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Override the string of software id property
        /// </summary>
        /// <returns>The Software id as string</returns>
        public override string ToString() => SoftwareID;

    }

}
