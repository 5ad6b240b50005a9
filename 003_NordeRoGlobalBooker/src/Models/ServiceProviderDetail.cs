using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The service providers of the home and the roaming systems, from
    /// CustomerApp/GetServiceProviderDetails.
    /// </summary>
    public class ServiceProviderDetail
    {
        public List<ServiceProviderDetails> HomeServiceProviders { get; set; }

        public List<ServiceProviderDetails> RoamingServiceProviders { get; set; }
    }
}
