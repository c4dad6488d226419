using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UShared.Objects
{
    /// <summary>
    /// A news page and the applications of the distribution groups it is meant for.
    /// </summary>
    public class NewsMsgInfo
    {
        public NewsMsgInfo()
        {
            Applications = new List<string>();
        }

        public List<string> Applications { get; set; }
        public FileInfo FileInfo { get; set; }

        /// <summary>
        /// True when one of the news page's applications is among the given local applications.
        /// </summary>
        public bool IsContaining(List<string> localApplications)
        {
            return Applications.Any(localApplications.Contains);
        }
    }
}
