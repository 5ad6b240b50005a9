using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The taxi on a booking with its last reported position and ETA.
    /// </summary>
    public class VehicleDetails
    {
        public string Name { get; set; }

        public string Registration { get; set; }

        public string Description { get; set; }

        public GEOLocation GEOLocation { get; set; }

        public double? VehicleETAInMinutes { get; set; }

        public DateTime LastContactDateUTC { get; set; }
    }
}
