/*
 * Holds a date, a time of day and a UTC offset, with the offset split into sign, hours and
 * minutes, as short fields in sequential layout so they can cross the native boundary. It also
 * converts them to and from DateTimeOffset. FromManaged wraps SetFromManaged and turns a missing
 * value into null. ToManaged rebuilds the offset and moves any part beyond 14 hours into whole
 * days.
 */
namespace TalvoDor.Internal
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
    internal class DateNative
    {
        public short Year;
        public short Month;
        public short Day;
        public short Hour;
        public short Minute;
        public short Second;
        public short TZSign;
        public short TZHour;
        public short TZMinute;

        private const int MAX_MINUTES = 14 * 60;
        private const int DAY_MINUTES = 24 * 60;

        public DateTimeOffset ToManaged()
        {
            // Offset in signed minutes; for example sign -1, hour 5 and minute 30 give -330.
            int res = TZSign * ((TZHour * 60) + TZMinute);
            int days = 0;

            // DateTimeOffset rejects offsets beyond 14 hours either way, so each pass moves 24
            // hours from the offset into the date. For example, +15:00 (900) becomes -9:00 with
            // days at -1, and AddDays(-1) then keeps the same instant.
            while (res > MAX_MINUTES)
            {
                res -= DAY_MINUTES;
                days--;
            }

            while (res < -MAX_MINUTES)
            {
                res += DAY_MINUTES;
                days++;
            }

            return new DateTimeOffset(Year, Month, Day, Hour, Minute, Second, TimeSpan.FromMinutes(res)).AddDays(days);
        }

        public static DateNative FromManaged(DateTimeOffset? datetime)
        {
            if (!datetime.HasValue)
                return null;

            DateTimeOffset d = datetime.Value;
            DateNative res = new DateNative();
            res.SetFromManaged(d);
            return res;
        }

        public void SetFromManaged(DateTimeOffset datetime)
        {
            Year = (short) datetime.Year;
            Month = (short) datetime.Month;
            Day = (short) datetime.Day;
            Hour = (short) datetime.Hour;
            Minute = (short) datetime.Minute;
            Second = (short) datetime.Second;
            // A zero offset gets sign -1, which does no harm because its hours and minutes are
            // then 0.
            TZSign = (short) (datetime.Offset.TotalMinutes > 0 ? 1 : -1);
            TZHour = (short)Math.Abs(datetime.Offset.Hours);
            TZMinute = (short)Math.Abs(datetime.Offset.Minutes);
        }

    }
}
