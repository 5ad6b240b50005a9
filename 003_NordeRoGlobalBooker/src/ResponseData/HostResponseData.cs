using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The home and roaming host URLs that HostHome and HostRoaming requests go to.
    /// </summary>
    public class HostResponseData
    {
        public HostDetails HostDetails { get; set; }
    }
}
