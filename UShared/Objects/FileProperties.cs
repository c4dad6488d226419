/*
 * A package file's path, size and modified date, the last two held as text; it displays as its
 * path.
 */
namespace UShared.Objects
{
    [System.Serializable]
    public class FileProperties
    {
        public string DateModified { get; set; }
        public string Path { get; set; }
        public string Size { get; set; }

        public override string ToString()
        {
            return Path;
        }
    }
}
