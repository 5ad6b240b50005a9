using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A booking option the app configuration turns on, in display order, with its label.
    /// </summary>
    public class BookingFeature : ICloneable
    {
        public BookingFeatureType BookingFeatureType { get; set; }

        public int Order { get; set; }

        public string Description { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
