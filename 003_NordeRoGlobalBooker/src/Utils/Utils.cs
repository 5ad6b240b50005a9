using System;
using Android.Text;
using GeoTimeZone;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Utils
{
    /// <summary>
    /// Time zone and date helpers: times are kept in UTC and shown in the local time of the
    /// pickup's time zone.
    /// </summary>
    public class Utils
    {
        private static readonly Lazy<Utils> Lazy = new Lazy<Utils>(() => new Utils());

        public static Utils Instance => Lazy.Value;

        /// <summary>
        /// The time zone at the location, or null when the location is missing or unset or its
        /// zone is unknown on this device.
        /// </summary>
        public TimeZoneInfo GetTimeZone(GEOLocation location)
        {
            if (location == null || !location.IsValidLocation())
            {
                return null;
            }

            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneLookup.GetTimeZone(location.Latitude, location.Longitude).Result);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The UTC time as local time of the zone.
        /// </summary>
        public DateTime GetLocalTime(TimeZoneInfo timeZone, DateTime utcTime)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), timeZone);
        }

        /// <summary>
        /// The local time of the zone as UTC; the kind of the given time is ignored.
        /// </summary>
        public DateTime GetUtcTime(TimeZoneInfo timeZone, DateTime localTime)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified), timeZone);
        }

        /// <summary>
        /// Local date for the home screen, e.g. "Mon, 5 Aug".
        /// </summary>
        public string HomeScreenDate(TimeZoneInfo timeZone, DateTime utcTime)
        {
            return GetLocalTime(timeZone, utcTime).ToString("ddd, d MMM");
        }

        /// <summary>
        /// Local time of day for the home screen, e.g. "3:45 PM".
        /// </summary>
        public string HomeScreenTime(TimeZoneInfo timeZone, DateTime utcTime)
        {
            return GetLocalTime(timeZone, utcTime).ToString("h:mm tt");
        }

        /// <summary>
        /// Local date and time of a requested pickup, e.g. "Mon, 5 Aug 3:45 PM".
        /// </summary>
        public string FriendlyLocalRequestedDateTime(TimeZoneInfo timeZone, DateTime utcTime)
        {
            return HomeScreenDate(timeZone, utcTime) + " " + HomeScreenTime(timeZone, utcTime);
        }

        /// <summary>
        /// Local date and time of a booking in the history, with the year, e.g.
        /// "5 Aug 2026 3:45 PM".
        /// </summary>
        public string FriendlyLocalBookingDateTime(TimeZoneInfo timeZone, DateTime utcTime)
        {
            return GetLocalTime(timeZone, utcTime).ToString("d MMM yyyy h:mm tt");
        }

        /// <summary>
        /// Styled text from HTML, for messages the server sends as HTML.
        /// </summary>
        public ISpanned FromHtml(string html)
        {
            return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
        }
    }
}
