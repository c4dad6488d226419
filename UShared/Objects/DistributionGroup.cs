/*
 * A named, numbered group of application IDs, read from the distribution-groups XML file.
 */
using System.Collections.Generic;

namespace UShared.Objects
{
    [System.Serializable]
    public class DistributionGroup
    {
        public List<string> Applications { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }

        /// <summary>
        /// GroupName must be set before this is called.
        /// </summary>
        public override string ToString()
        {
            return GroupName.Trim();
        }
    }
}
