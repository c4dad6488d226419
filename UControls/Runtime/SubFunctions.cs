using System;
using System.Globalization;

namespace UControls.Runtime
{
    internal static class SubFunctions
    {
        internal static string SizeSuffix(long kbValue)
        {
            if (kbValue <= 0L)
                return "0 bytes";
            return kbValue <= 1024L ? kbValue.ToString("0kB", (IFormatProvider)CultureInfo.InvariantCulture) : (kbValue < 1048576L ? ((double)kbValue / 1024.0).ToString("0.0#MB", (IFormatProvider)CultureInfo.InvariantCulture) : ((double)kbValue / 1048576.0).ToString("0.0#GB", (IFormatProvider)CultureInfo.InvariantCulture));
        }
    }
}
