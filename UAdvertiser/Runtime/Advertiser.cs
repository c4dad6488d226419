using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UAdvertiser.Objects;
using UShared.Runtime;

namespace UAdvertiser.Runtime
{
    /// <summary>
    /// Shows the adverts of the Advertises folder (.png with a .grp file of distribution group ids)
    /// that are meant for the applications of this workstation.
    /// </summary>
    public class Advertiser
    {
        private readonly DirectoryInfo _imageDir;
        private FormAdvertise _advertiseForm;

        public Advertiser(DirectoryInfo imageDir)
        {
            _imageDir = imageDir;
        }

        /// <summary>
        /// The adverts of which a distribution group holds a locally registered application.
        /// </summary>
        public List<AdvertInfo> CollectImagesToShow()
        {
            var adverts = new List<AdvertInfo>();
            try
            {
                var commands = new GeneralCommands();
                var groups = commands.DistributionGroups_XmlReadFile();
                var localApps = commands.Get_All_WorkStationLocalApplications_AppCode();

                foreach (var image in _imageDir.GetFiles("*.png").OrderBy(a => a.Name))
                {
                    var groupFile = Path.ChangeExtension(image.FullName, ".grp");
                    if (!File.Exists(groupFile)) continue;

                    var groupIds = File.ReadAllText(groupFile).Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToList();
                    var applications = groups.Where(g => groupIds.Contains(g.GroupID.ToString())).SelectMany(g => g.Applications);
                    if (applications.Any(localApps.Contains)) adverts.Add(new AdvertInfo { ImageFile = image });
                }
            }
            catch
            {
                // No advert folder or no readable group file: nothing to show
            }

            return adverts;
        }

        public void PopupSYRETIAAdvertise(bool performDayCheck, bool autoClose, List<AdvertInfo> adverts)
        {
            if (adverts == null || adverts.Count == 0) return;
            if (performDayCheck && !TakeTodaysTurn()) return;

            _advertiseForm = new FormAdvertise(adverts, autoClose);
            _advertiseForm.Show();
        }

        public void CloseSYRETIAAdvertise()
        {
            _advertiseForm?.Close();
        }

        /// <summary>
        /// True once a day: today's day file (yyMMdd_Advertise.adv in the Daily folder) is written
        /// on the first call and replaces the day files of earlier days.
        /// </summary>
        private static bool TakeTodaysTurn()
        {
            UPathInfo.DailyPath.Create();
            var dayFile = Path.Combine(UPathInfo.DailyPath.FullName, DateTime.Now.ToString("yyMMdd", CultureInfo.InvariantCulture) + "_Advertise.adv");
            if (File.Exists(dayFile)) return false;

            foreach (var file in Directory.GetFiles(UPathInfo.DailyPath.FullName, "*.adv")) File.Delete(file);
            File.Create(dayFile).Close();
            return true;
        }
    }
}
