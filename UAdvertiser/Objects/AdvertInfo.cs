using System.IO;

namespace UAdvertiser.Objects
{
    /// <summary>
    /// An advert meant for this workstation: its image in the Advertises folder.
    /// </summary>
    public class AdvertInfo
    {
        public FileInfo ImageFile { get; set; }

        public override string ToString()
        {
            return ImageFile.Name;
        }
    }
}
