/*
 * Describes one registered application as it is read from and written to the registered-apps XML
 * file; the attributes fix the lowercase element names.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace UShared.Objects
{
    [System.Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AppInfo
    {
        [XmlElement("appRootPath")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ApplicationRootPath { get; set; }

        [XmlElement("executable")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Executable { get; set; }

        [XmlElement("softwareID")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SoftwareID { get; set; }

        /// <summary>
        /// Returns the software ID, so a list control bound to these objects shows that ID.
        /// </summary>
        public override string ToString()
        {
            return SoftwareID;
        }

        /// <summary>
        /// Defaults to true, so an entry written without this element reads back as visible.
        /// </summary>
        [XmlElement("visible")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Visible { get; set; } = true;
    }
}
