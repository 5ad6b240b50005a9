/*
 * Plain data class, not a Realm object, that pairs an identifier with rating-submitted and roaming
 * flags.
 */
namespace NordeRo.GlobalBooker.Models
{
    public class BookingRatingStatus
    {
        public string Identifier { get; set; }
        public bool RatingSummitted { get; set; }
        public bool IsRoaming { get; set; }   
    }
}
