using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The host's fleets with their car types, stamped so an unchanged list need not be replaced.
    /// </summary>
    public class GetHostConfigurationResponseData
    {
        public DataStampedResponse<List<FleetDetails>> Fleets { get; set; }
    }
}
