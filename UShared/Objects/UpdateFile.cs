using System.IO;

namespace UShared.Objects
{
    /// <summary>
    /// One file of an unpacked update: where it was unpacked and the file it replaces.
    /// </summary>
    [System.Serializable]
    public class UpdateFile
    {
        public FileInfo Destination { get; set; }
        public FileInfo Source { get; set; }
    }
}
