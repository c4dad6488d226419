/*
 * Shows advert images from a folder and closes them later. The Advertiser created by the latest
 * popup call is kept in a field so that the close call can reach it.
 */
using System.Collections.Generic;
using System.IO;
using UAdvertiser.Objects;
using UAdvertiser.Runtime;

namespace UpdateReflector.Commands
{
    internal class CmdAdvertise
    {
        private Advertiser _advertiser;

        internal void CloseSYRETIAAdvertisement()
        {
            if (_advertiser != null) 
                _advertiser.CloseSYRETIAAdvertise();
        }

        internal int PopupSYRETIAAdvertisement(DirectoryInfo imageDir, bool performDayCheck, bool autoClose)
        {
            _advertiser = new Advertiser(imageDir);
            List<AdvertInfo> advertList = _advertiser.CollectImagesToShow();

            // A null or empty list never reaches the popup, and zero tells the caller that nothing
            // was shown.
            if (advertList == null || advertList.Count <= 0)
                return 0;

            _advertiser.PopupSYRETIAAdvertise(performDayCheck, autoClose, advertList);
            return advertList.Count;
        }
    }
}
