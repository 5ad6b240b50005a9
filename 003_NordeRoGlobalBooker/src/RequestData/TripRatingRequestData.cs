using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The rating (1 to 5) of the booking's trip; RatingIdentifier is the chosen feedback option,
    /// if any, and Remarks its text. Identifier also goes in the path.
    /// </summary>
    public class TripRatingRequestData
    {
        public BookingIdentifier Identifier { get; set; }

        public int Rating { get; set; }

        public int? RatingIdentifier { get; set; }

        public string Remarks { get; set; }
    }
}
