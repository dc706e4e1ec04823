/*
 * Converts between the COM FILETIME struct, split into two signed 32-bit halves, and DateTime
 * through one 64-bit tick count.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

namespace Imapi.Net.Interop.Util
{
    internal static class ComUtilities
    {
        public static DateTime FiletimeToDateTime(FILETIME fileTime)
        {
            // Casting the low half to uint stops sign extension, so a low half of -1 adds
            // 4294967295 instead of subtracting one.
            var fileTimeLong = ((long) fileTime.dwHighDateTime << 32) + (uint) fileTime.dwLowDateTime;
            return DateTime.FromFileTime(fileTimeLong);
        }

        public static FILETIME DateTimeToFiletime(DateTime dateTime)
        {
            FILETIME fileTime;
            var fileTimeLong = dateTime.ToFileTime();
            // The int cast keeps only the low 32 bits.
            fileTime.dwLowDateTime = (int) ((fileTimeLong << 32) >> 32);
            fileTime.dwHighDateTime = (int) (fileTimeLong >> 32);
            return fileTime;
        }
    }
}
