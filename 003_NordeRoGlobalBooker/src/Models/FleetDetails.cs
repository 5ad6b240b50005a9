using System;
using System.Collections.Generic;
using System.Linq;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A fleet of the host configuration with its car types and pricing options.
    /// </summary>
    public class FleetDetails : ICloneable
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public List<CarType> CarTypes { get; set; }

        public CarType DefaultCarType { get; set; }

        public bool PriceQuoteEnabled { get; set; }

        public bool AddTipToQuotedFare { get; set; }

        /// <summary>
        /// The fleet's car type with this identifier, or null.
        /// </summary>
        public CarType FindCarType(string identifier)
        {
            return CarTypes?.FirstOrDefault(ct => string.CompareOrdinal(ct.Identifier, identifier) == 0);
        }

        public object Clone()
        {
            var fleet = (FleetDetails)MemberwiseClone();
            fleet.CarTypes = CarTypes?.Select(ct => (CarType)ct.Clone()).ToList();
            fleet.DefaultCarType = DefaultCarType?.Clone() as CarType;
            return fleet;
        }
    }
}
