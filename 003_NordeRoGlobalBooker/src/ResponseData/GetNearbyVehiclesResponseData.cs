using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The vehicles near the asked point and the estimated minutes until the nearest can arrive.
    /// </summary>
    public class GetNearbyVehiclesResponseData
    {
        public List<VehicleDetails> Vehicles { get; set; }

        public int ETA { get; set; }
    }
}
