/*
 * Turns a size given in kilobytes into short invariant-culture text with a kB, MB or GB suffix.
 */
using System.Globalization;

namespace UControls.Runtime
{
    internal static class SubFunctions
    {
        internal static string SizeSuffix(long kbValue)
        {
            if (kbValue <= 0L)
                return "0 bytes";
            // Values up to 1024 stay in kB ("1024kB"); 1536 gives "1.5MB".
            return kbValue <= 1024L ? kbValue.ToString("0kB", CultureInfo.InvariantCulture) : (kbValue < 1048576L ? (kbValue / 1024.0).ToString("0.0#MB", CultureInfo.InvariantCulture) : (kbValue / 1048576.0).ToString("0.0#GB", CultureInfo.InvariantCulture));
        }
    }
}
