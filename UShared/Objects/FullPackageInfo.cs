/*
 * Carries one product's display data (title, image, icon bytes and product code) together with the
 * files of its packages.
 */
using System.Collections.Generic;
using System.Drawing;

namespace UShared.Objects
{
    [System.Serializable]
    public class FullPackageInfo
    {
        public bool AllowInternal { get; set; }
        public Image AppImage { get; set; }
        public string DateModified { get; set; }
        public byte[] IconData { get; set; }
        public List<FileProperties> Packages { get; set; }
        public string ProductCode { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers add files without a null check.
        /// </summary>
        public FullPackageInfo()
        {
            Packages = new List<FileProperties>();
        }

        public override string ToString()
        {
            return Packages.ToString();
        }
    }
}
